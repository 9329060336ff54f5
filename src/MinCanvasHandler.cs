/*
 * Drives the main-menu canvas. It picks which panel shows on load, seeds the starting cash on a
 * first run, and marks unlocked levels from saved progress. Button presses then move between the
 * main menu, mode, bike, level and objective panels. Static fields carry the chosen mode and level
 * numbers to other scripts and into the game scene, while ModeHandler's isRace and isTimeMode
 * decide which level list Next and Back lead to. Most handlers play buttonClip on the "Main
 * Camera" audio source, and several show an interstitial from the "Adcalling" object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MinCanvasHandler : MonoBehaviour {

	public GameObject mainMenu;
	public GameObject modeSelect;
	public GameObject bikeSelect;
	public GameObject levelSelect;
	public GameObject raceLevelSelect;
	public GameObject objectiveScreen;
	public GameObject loadingScreen;

	public GameObject specsBike1, specsBike2, specsBike3;

	/// <summary>
	/// Mode flags are written by ModeHandler and read in the game scene, for example by
	/// PauseHandler; being static, they keep their values across scene loads.
	/// </summary>
	public static bool race = false;
	public static bool timeAttack = false;
	public static bool freeRun = false;

	/// <summary>
	/// Hold the number passed in by a level button. OnBackObjClick and ObjectiveHandler treat them
	/// as 1-based and subtract 1 before indexing, and race levels are shifted up by 3 more.
	/// </summary>
	public static int raceLevelIndex;
	public static int levelIndex;

	private PlayerPrefs levelsUnlocking;
	
	public GameObject[] levels;
	public GameObject[] raceLevels;

	public GameObject exitScreen;

	public AudioClip buttonClip;
	


	void Awake () 
	{

		GameObject.Find("Adcalling").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();

		ScreenActivation();

		// Any value other than 2, including the default 0 for a missing key, counts as a first
		// run: cash is set to 1000 and the marker to 2, so later launches keep the saved balance.
		if (PlayerPrefs.GetInt ("FirstTime") != 2) {
						// 1000 coins initially

						PlayerPrefs.SetInt ("TotalCash", 1000);

						PlayerPrefs.SetInt ("FirstTime", 2);
				} 
	}
	
	/// <summary>
	/// When either static return flag is set, the mode panel opens instead of the main menu and no
	/// interstitial is shown. RaceScreenHandler.OnNext sets raceLevelLoad just before loading this
	/// scene.
	/// </summary>
	void ScreenActivation()
	{
		//default activation
		if (!LevelCompleteHandler.levelSelectLoad && !RaceScreenHandler.raceLevelLoad) {
						mainMenu.SetActive (true);
						GameObject.Find ("Adcalling").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
				} else if (LevelCompleteHandler.levelSelectLoad) {

						modeSelect.SetActive (true);
				} else if (RaceScreenHandler.raceLevelLoad) {

						modeSelect.SetActive (true);
				}
	}

	/// <summary>
	/// Each of these opens whatever URL the button passes in.
	/// </summary>
	public void OnGame1(string str)
	{
		Application.OpenURL (str);
	}
	public void OnGame2(string str)
	{
		Application.OpenURL (str);
	}

	public void OnGame3(string str)
	{
		Application.OpenURL (str);
	}

	public string str;

	public void OnMoreGames()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void OnRateUs()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.water.dirt.bike.racing");
	}

	void Start()
	{
		LevelState();
		RaceLevelState();
	}

	public void OnExitClick()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);

		GameObject.Find("Adcalling").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

		exitScreen.SetActive (true);
	}

	public void OnYesExit()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		Application.Quit ();
	}

	public void OnNoExit()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		exitScreen.SetActive (false);
	}



	public void OnPlayClick()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		mainMenu.SetActive (false);
		modeSelect.SetActive (true);
	}

	/// <summary>
	/// Returns from bike select to mode select and clears both ModeHandler flags, so the next mode
	/// choice starts with neither set.
	/// </summary>
	public void OnBackClick()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		mainMenu.SetActive (false);
		ModeHandler.isRace = false;
		ModeHandler.isTimeMode = false;
		modeSelect.SetActive (true);
		bikeSelect.SetActive (false);
	}

	/// <summary>
	/// If neither mode flag is set, the bike panel hides and no level panel opens.
	/// </summary>
	public void OnNextClick()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		bikeSelect.SetActive (false);
		if (ModeHandler.isRace) 
		{
			raceLevelSelect.SetActive(true);
		}
		else if (ModeHandler.isTimeMode) 
		{
			levelSelect.SetActive(true);

		}
	}


	public void OnBackLevelClick()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		bikeSelect.SetActive (true);
		levelSelect.SetActive (false);
	}

	void LevelState()
	{
		// For a saved count n, the first n buttons hide child 1 and show child 0. For example, 2
		// updates levels[0] and levels[1]. The saved count must not exceed the array length.
		for(int i=0; i<PlayerPrefs.GetInt("UnlockLevels");i++)
		{
			levels[i].transform.GetChild(1).gameObject.SetActive(false);
			levels[i].transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	void RaceLevelState()
	{
		for(int i=0;i<PlayerPrefs.GetInt("UnlockRaceLevels");i++)
		{
			raceLevels[i].transform.GetChild(1).gameObject.SetActive(false);
			raceLevels[i].transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Stores the chosen level for ObjectiveHandler and the game scene, then replaces level select
	/// with the objective panel.
	/// </summary>
	public void LevelHandler(int levelNumber)
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		levelIndex = levelNumber;

		GameObject.Find ("Adcalling").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();

		levelSelect.SetActive (false);
		objectiveScreen.SetActive (true);
	}

	public void RaceLevelHandler(int levelNumber)
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		raceLevelIndex = levelNumber;
		GameObject.Find ("Adcalling").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();

		raceLevelSelect.SetActive (false);
		objectiveScreen.SetActive (true);
	}

	public void OnBackRaceLevel()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		bikeSelect.SetActive (true);
		raceLevelSelect.SetActive (false);
	}


	public void OnBackObjClick()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);

		// ObjectiveHandler keeps enabling this objective every frame, so it is hidden here before
		// leaving; otherwise it would still show when another level is picked. Race objectives
		// follow the time-attack ones: race level 1 uses objective[3], since 1 - 1 + 3 = 3.
		if(ModeHandler.isRace)
		{
			raceLevelSelect.SetActive(true);
			objectiveScreen.GetComponent<ObjectiveHandler>().objective[raceLevelIndex-1+3].SetActive(false);
		}
		else if(ModeHandler.isTimeMode)
		{
			levelSelect.SetActive(true);
			objectiveScreen.GetComponent<ObjectiveHandler>().objective[levelIndex-1].SetActive(false);	
		}

		objectiveScreen.SetActive (false);
	}

	public void OnOkClick()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		objectiveScreen.SetActive (false);
		loadingScreen.SetActive (true);
	}
}
