/*
 * Runs the race countdown. Start freezes both opponents' spline controllers and shows 3. The first
 * Update then starts TimerWait, which counts 2 and 1 a second apart, gives control to the player,
 * releases the opponents, shows the go message for two seconds and clears the text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class RaceTimerHandler : MonoBehaviour {

	public Text raceTimer;
	private bool notCalled;
	public static bool raceStart = false;

	void Start () 
	{
		LevelHandler.opp1Temp.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController> ().enabled = false;
		LevelHandler.opp2Temp.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController> ().enabled = false;
		raceTimer.text = "3";
		notCalled = true;
	}

	void Update () 
	{
		if (!raceStart && notCalled) 
		{
			StartCoroutine(TimerWait());
		}
	}

	IEnumerator TimerWait()
	{
		// Both flags are set before the first yield, so the next frame's Update cannot start a
		// second countdown. raceStart also lets the lap handlers show lap 1.
		notCalled = false;
		raceStart = true;
		yield return new WaitForSeconds(1);
		raceTimer.text = "2";

		yield return new WaitForSeconds(1);
		raceTimer.text = "1";

		yield return new WaitForSeconds(1);
		LevelHandler.playerTemp.GetComponent<BikeControl>().activeControl = true;
		LevelHandler.opp1Temp.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = true;
		LevelHandler.opp2Temp.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = true;
		raceTimer.text = "Go Go Go...!!";
		yield return new WaitForSeconds(2);

		raceTimer.text = string.Empty;

	}
}
