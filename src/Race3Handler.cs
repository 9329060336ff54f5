/*
 * Lap display driven by RestrictionSpawner. Once the countdown sets raceStart, it shows lap 1 and
 * the position panel a single time. When cPointReached3 is raised, it sets currentLap to 1 and
 * shows lap 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Race3Handler : MonoBehaviour {

	public int laps;
	public static int currentLap;

	public GameObject lapText;
	public GameObject position;

	private bool raceFinished;

	public GameObject lapcheckPoint;

	private bool once;
	// Use this for initialization
	void Start () 
	{
		once = true;
		currentLap = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(RaceTimerHandler.raceStart && once)
		{
			lapText.transform.GetChild(1).gameObject.GetComponent<Text>().text = "1";
			position.SetActive(true);
			once = false;
		}
		
		if(RestrictionSpawner.cPointReached3)
		{
			currentLap = 1;
			lapText.transform.GetChild(1).gameObject.GetComponent<Text>().text = "2";
			// Clearing the flag means each checkpoint hit changes the lap only once.
			RestrictionSpawner.cPointReached3 = false;
		}
		
	}
}
