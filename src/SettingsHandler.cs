/*
 * Opens and closes the settings panel and stores the chosen steering input in two static flags,
 * which every handler here sets to opposite values. Start resets the choice to arrows each time
 * the scene starts, and picking either option also closes the panel.
 */
using UnityEngine;

public class SettingsHandler : MonoBehaviour {

	public GameObject settings;
	public static bool isTilt;
	public static bool isArrows;

	public AudioClip buttonClip;

	void Start () 
	{
		isTilt = false;
		isArrows = true;
	}

	public void OnSettings()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		settings.SetActive (true);
	}

	public void OnClose()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		settings.SetActive (false);
	}

	public void OnTilt()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		isTilt = true;
		isArrows = false;
		settings.SetActive(false);
	}

	public void OnArrows()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		isTilt = false;
		isArrows = true;
		settings.SetActive(false);
	}
}
