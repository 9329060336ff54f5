/*
 * Handles the level-complete buttons. Each one plays the click sound from the object named
 * "Master" and then loads a scene. OnNext leaves levelSelectLoad set for the loaded menu.
 * OnMainMenu clears that flag and the race mode flags and shows an interstitial ad. OnRestart
 * reloads "Game" with every flag unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCompleteHandler : MonoBehaviour {

    public static bool levelSelectLoad = false;
    public AudioClip buttonClip;
    
	
	public void OnNext() {
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        levelSelectLoad = true;
        RaceScreenHandler.raceLevelLoad = false;
        SceneManager.LoadScene("Main Menu");
    }

    public void OnMainMenu() {

        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        levelSelectLoad = false;
        RaceScreenHandler.raceLevelLoad = false;
        MinCanvasHandler.race = false;
        MinCanvasHandler.timeAttack = false;
        // The interstitial is requested before the scene load begins.
        GameObject.Find("Adcalling").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
        SceneManager.LoadScene("Main Menu");
    }

    public void OnRestart() {
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Game");
    }
}
