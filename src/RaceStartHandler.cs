/*
 * Trigger that hides itself when the player enters it.
 */
using UnityEngine;

public class RaceStartHandler : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			this.gameObject.SetActive(false);
		}
	}
}
