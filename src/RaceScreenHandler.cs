/*
 * Buttons on the race result screen. Next sets raceLevelLoad before loading the main menu, so
 * MinCanvasHandler opens the mode panel instead of the main menu. Main Menu clears that flag and
 * the other return and mode flags. Restart reloads the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RaceScreenHandler : MonoBehaviour {

	public GameObject bikeUI;

	public static bool raceLevelLoad;

	public AudioClip buttonClip;

	void Start () 
	{
		// Reset when this scene starts; OnNext sets it again just before loading the menu, where
		// MinCanvasHandler reads it.
		raceLevelLoad = false;
	}
	
	public void OnNext()
	{
		GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		raceLevelLoad = true;
		LevelCompleteHandler.levelSelectLoad = false;
		
		SceneManager.LoadScene ("Main Menu");

	}
	
	public void OnMainMenu()
	{
		GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		raceLevelLoad = false;
		LevelCompleteHandler.levelSelectLoad = false;
		MinCanvasHandler.race = false;
		MinCanvasHandler.timeAttack = false;
		GameObject.Find ("Adcalling").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		SceneManager.LoadScene ("Main Menu");
	}
	
	public void OnRestart()
	{
		GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		bikeUI.SetActive (true);

		SceneManager.LoadScene ("Game");
	}
}
