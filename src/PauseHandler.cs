/*
 * Runs the in-game pause menu. Pausing hides the lap, position, bike and coin HUD and stops time;
 * resuming restores them, showing lap and position only in race mode. Going to the main menu or
 * restarting first sets time back to 1 and clears the static race-start and level-start flags,
 * because statics survive SceneManager.LoadScene and the new scene would otherwise see the old
 * values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseHandler : MonoBehaviour {

	public GameObject pauseMenu;

	public GameObject lapText;
	public GameObject positionText;
	public GameObject bikeUI;
	public GameObject coins;

	public AudioClip buttonClip;

	void Start () 
	{
		// The time scale persists across scene loads, so this keeps a scene entered while paused
		// from starting frozen.
		Time.timeScale = 1f;
	}

	public void OnResumeClickPause()
	{	GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		pauseMenu.SetActive (false);

		if(MinCanvasHandler.race)
		{
			lapText.SetActive(true);
			positionText.SetActive(true);
		}
		bikeUI.SetActive (true);
		coins.SetActive (true);
		Time.timeScale = 1f;
	}

	public void OnMainMenuClickPause()
	{
		GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);

		Time.timeScale = 1f;
		LevelCompleteHandler.levelSelectLoad = false;

		RaceTimerHandler.raceStart = false;
		RaceScreenHandler.raceLevelLoad = false;
		Level1Start.level1Start = false;
		Level2Start.level2Start = false;
		Level3Start.level3Start = false;

		SceneManager.LoadScene ("Main Menu");
		// LoadScene finishes only after this frame, so the ad object in the current scene can
		// still be found here.
		GameObject.Find ("Adcalling").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
	}

	public void OnRestartClickPause()
	{
		GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		Time.timeScale = 1f;
		RaceTimerHandler.raceStart = false;
		Level1Start.level1Start = false;
		Level2Start.level2Start = false;
		Level3Start.level3Start = false;

		SceneManager.LoadScene ("Game");
	}

	public void OnPauseClick()
	{
		GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		
		lapText.SetActive (false);
		positionText.SetActive (false);
		bikeUI.SetActive (false);
		coins.SetActive (false);
		pauseMenu.SetActive (true);
		// A zero time scale stops physics and scaled-time waits until a resume, main-menu or
		// restart handler sets it back to 1.
		Time.timeScale = 0f;
		GameObject.Find ("Adcalling").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
	}

}
