/*
 * Checkpoint trigger. When the player enters, it sets point2Yes, hides itself and opens the finish
 * in level 1; in level 3 it opens that level's finish and moves the barriers to the next set.
 */
using UnityEngine;

public class Point2Handler : MonoBehaviour {
	
	public GameObject finish1;
	public GameObject finish3;
	public GameObject restrictions2;
	public GameObject restrictions3;

	public static bool point2Yes = false;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
				point2Yes = true;
				this.gameObject.SetActive(false);

				if (MinCanvasHandler.levelIndex == 1) {
						finish1.SetActive (true);
				}
				if (MinCanvasHandler.levelIndex == 3) {
						finish3.SetActive (true);
						restrictions2.SetActive (false);
						restrictions3.SetActive (true);
				}
		}
	}
}
