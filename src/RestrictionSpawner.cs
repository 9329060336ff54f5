/*
 * Lap checkpoint read by Race3Handler. When the player enters, it raises cPointReached3, enables
 * the finish activator, shows restriction, hides restriction2 and hides itself so it fires only
 * once per scene load.
 */
using UnityEngine;

public class RestrictionSpawner : MonoBehaviour {

	public static bool cPointReached3;
	public GameObject finishActivator;
	public GameObject restriction;
	public GameObject restriction2;

	void Start()
	{
		cPointReached3 = false;
	}

	void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.tag == "Player") 
		{
			cPointReached3 = true;
			finishActivator.SetActive (true);
			restriction.SetActive (true);
			restriction2.SetActive (false);
			this.gameObject.SetActive(false);
		}
	}
}
