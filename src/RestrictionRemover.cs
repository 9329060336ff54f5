/*
 * On player entry, hides restriction and shows restriction2.
 */
using UnityEngine;

public class RestrictionRemover : MonoBehaviour {

	public GameObject restriction;
	public GameObject restriction2;

	void OnTriggerEnter (Collider other) 
	{
		if (other.tag == "Player") 
		{
			restriction.SetActive (false);
			restriction2.SetActive(true);
		}
	}
}
