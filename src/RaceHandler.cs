/*
 * Lap and scoring state for a race. Start zeroes the static lap count and the four point totals.
 * Update shows lap 1 and the position panel once the countdown sets raceStart. When
 * LapCPointHandler raises cPointReached, it switches to lap 2, clears the flag and deactivates the
 * lap checkpoint so it cannot trigger again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RaceHandler : MonoBehaviour {

	public int laps;
	public static int currentLap;

	public GameObject lapText;
	public GameObject position;

	private bool raceFinished;

	public GameObject lapcheckPoint;

	private bool once;
	/// <summary>
	/// Static so other scripts can read them; Start resets them because statics keep their values
	/// when the scene reloads.
	/// </summary>
	public static int playerPoints, opp1Points, opp2Points, opp3Points;
	
	// Use this for initialization
	void Start () 
	{
		once = true;
		currentLap = 0;

		playerPoints = 0;
		opp1Points = 0;
		opp2Points = 0;
		opp3Points = 0;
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
		
		if(LapCPointHandler.cPointReached)
		{
			currentLap = 1;
			lapText.transform.GetChild(1).gameObject.GetComponent<Text>().text = "2";
			LapCPointHandler.cPointReached = false;

			StartCoroutine(WaitASecond());
			lapcheckPoint.SetActive(false);
		}

	}

	IEnumerator WaitASecond()
	{
		yield return new WaitForSeconds (1f);
	}

}
