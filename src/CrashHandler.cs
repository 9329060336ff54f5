/*
 * Watches the shared crash flag each frame and, one second after a crash, freezes game time, shows
 * an ad and swaps the in-race HUD for the game-over panel.
 */
using UnityEngine;
using System.Collections;

public class CrashHandler : MonoBehaviour {

	public GameObject gameOver;
	public GameObject pauseButton;
	public GameObject lap;
	public GameObject position;
	public GameObject bikeUI;

	/// <summary>
	/// Keeps Update from starting a second coroutine while BikeAnimation.crashed stays set.
	/// </summary>
	private bool isCalled ;

	void Start()
	{
		isCalled = false;
		// CrashWait leaves the time scale at zero, and the value persists across scene loads.
		Time.timeScale = 1f;
	}

	void Update () 
	{
		if (BikeAnimation.crashed && !isCalled) 
		{
			isCalled = true;
			StartCoroutine (CrashWait()); 
		}
	}

	IEnumerator CrashWait()
	{
		// WaitForSeconds runs on scaled time, so this delay has to finish before timeScale is set
		// to 0.
		yield return new WaitForSeconds (1f);
		Time.timeScale = 0f;
		GameObject.Find ("UnityAds").GetComponent<UnityAdHandler> ().ShowAd ();

		gameOver.SetActive (true);
		pauseButton.SetActive (false);
		lap.SetActive(false);
		position.SetActive(false);
		bikeUI.SetActive (false);
	}
}
