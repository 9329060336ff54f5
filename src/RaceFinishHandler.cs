/*
 * Finish-line trigger for races. Any opponent that crosses is stopped by disabling its
 * SplineController. On the player's first crossing the race ends: the bike is frozen and the place
 * from lastPoint's PositionCalculation picks the outcome. A win shows fireworks and the win text,
 * unlocks the next race level, adds 500 coins and opens the finish screen after 3 seconds. Any
 * other place shows the game-over panel after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class RaceFinishHandler : MonoBehaviour {

	public static bool raceFinished;
	public GameObject RaceFinishScreen;
	public GameObject winText;
	public GameObject lapText;
	public GameObject position;
	public GameObject pauseButton;
	public GameObject gameOver;
	public GameObject lastPoint;
	public GameObject bikeUI;
	public GameObject fireworks;

	void Start()
	{
		raceFinished = false;
		// Replaces the inspector value with child 5 of LevelHandler.playerTemp, so that player
		// must already exist when Start runs.
		fireworks = LevelHandler.playerTemp.transform.GetChild (5).gameObject;
	}

	void OnTriggerEnter (Collider other) {

		if(other.gameObject.tag == "Opponent2")
		{
			other.gameObject.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = false;
		}
		if(other.gameObject.tag == "Opponent1")
		{
			other.gameObject.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = false;
		}
		// raceFinished stops a second contact from restarting the sequence. Making the rigidbody
		// kinematic stops physics from moving the bike.
		if(other.gameObject.tag == "Player" && !raceFinished)
		{
			raceFinished = true;
			lapText.SetActive(false);
			position.SetActive(false);
			LevelHandler.playerTemp.GetComponent<Rigidbody>().isKinematic = true;
			RaceTimerHandler.raceStart = false;
			LevelHandler.playerTemp.GetComponent<BikeControl>().activeControl = false;
			StartCoroutine(Waiting());
		}	
	}

	IEnumerator Waiting()
	{
		if (lastPoint.GetComponent<PositionCalculation> ().GetPosition () == 1)
		{
			fireworks.SetActive(true);
			GameObject.Find ("UnityAds").GetComponent<UnityAdHandler> ().ShowAd ();

			winText.SetActive (true);
			yield return new WaitForSeconds(3);
			fireworks.SetActive(true);
			LevelUnlocker();
			bikeUI.SetActive(false);
			winText.SetActive(false);
			RaceFinishScreen.SetActive(true);
		} 
		else 
		{
			yield return new WaitForSeconds(2);
			GameObject.Find ("UnityAds").GetComponent<UnityAdHandler> ().ShowAd ();
			gameOver.SetActive(true);
			pauseButton.SetActive(false);
		}
	}

	void LevelUnlocker()
	{   // 500 coins earned on finishing levels
		// Unlocks only when the saved count has not already passed this level and the level is
		// below 5. For example, finishing race 2 with 2 saved writes 3, while race 5 writes
		// nothing. Cash is added on every win.
		if (PlayerPrefs.GetInt ("UnlockRaceLevels") <= MinCanvasHandler.raceLevelIndex && MinCanvasHandler.raceLevelIndex < 5) {
						PlayerPrefs.SetInt ("UnlockRaceLevels", MinCanvasHandler.raceLevelIndex + 1);
				} 

		PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt("TotalCash") + 500);
	}

}
