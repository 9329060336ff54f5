/*
 * Checkpoint trigger. When the player enters, it sets point1Yes, hides itself and opens the next
 * step of the current level: the finish in level 2, or point 2 plus swapped restriction barriers
 * in level 3.
 */
using UnityEngine;

public class Point1Handler : MonoBehaviour {

	public GameObject point2;
	public GameObject finish2;
	public GameObject restrictions1;
	public GameObject restrictions2;

	public static bool point1Yes = false;

	void OnTriggerEnter(Collider other)
	{
				if (other.gameObject.tag == "Player") {
						point1Yes = true;
						this.gameObject.SetActive (false);

						if (MinCanvasHandler.levelIndex == 2) {
								finish2.SetActive (true);
						}
						if (MinCanvasHandler.levelIndex == 3) {
								point2.SetActive (true);
								restrictions1.SetActive (false);
								restrictions2.SetActive (true);
						}
				}
		}
}
