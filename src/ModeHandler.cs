/*
 * Handles the mode-select panel. Each choice sets exactly one of the three MinCanvasHandler mode
 * flags. Free run then goes straight to the loading screen, while time attack and race go on to
 * bike select and show an ad. The class's own isRace and isTimeMode tell MinCanvasHandler and
 * ObjectiveHandler which level list and objective to use, and Start clears all five flags so a
 * fresh menu scene begins with no mode chosen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
	
public class ModeHandler : MonoBehaviour 
{
	public GameObject bikeSelect;
	public GameObject specsBike1;
	public GameObject modeSelect;
	public GameObject loadingScreen;
	public GameObject mainMenu;

	public static bool isRace = false;
	/// <summary>
	/// Has no initializer, so it starts false; Start resets it along with isRace.
	/// </summary>
	public static bool isTimeMode;

	public AudioClip buttonClip;
	
	void Start () 
	{
		MinCanvasHandler.freeRun = false;
		MinCanvasHandler.timeAttack = false;
		MinCanvasHandler.race = false;

		ModeHandler.isRace = false;
		ModeHandler.isTimeMode = false;
	} 

	public void OnBack()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		GameObject.Find ("Adcalling").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();

		mainMenu.SetActive (true);
		modeSelect.SetActive (false);
	}

	/// <summary>
	/// Free run skips bike and level selection, so isRace and isTimeMode are left as Start or
	/// OnBackClick last set them.
	/// </summary>
	public void OnFreeMode()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);

		MinCanvasHandler.freeRun = true;
		MinCanvasHandler.timeAttack = false;
		MinCanvasHandler.race = false;
		modeSelect.SetActive (false);
		loadingScreen.SetActive (true);
	}

	public void OnTimeAttack()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		MinCanvasHandler.freeRun = false;
		MinCanvasHandler.timeAttack = true;
		MinCanvasHandler.race = false;
		modeSelect.SetActive (false);
		bikeSelect.SetActive (true);
		isTimeMode = true;

		GameObject.Find ("UnityAds").GetComponent<UnityAdHandler> ().ShowAd ();

	}

	public void OnRace()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		MinCanvasHandler.freeRun = false;
		MinCanvasHandler.timeAttack = false;
		MinCanvasHandler.race = true;
		modeSelect.SetActive (false);
		bikeSelect.SetActive (true);
		isRace = true;

		GameObject.Find ("UnityAds").GetComponent<UnityAdHandler> ().ShowAd ();
	}

}
