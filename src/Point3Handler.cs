/*
 * Checkpoint that, on player entry, sets point3Yes, hides itself and opens point 2 in level 1 or
 * point 1 in level 2.
 */
using UnityEngine;

public class Point3Handler : MonoBehaviour {

	public GameObject point1;
	public GameObject point2;

	public static bool point3Yes = false;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			point3Yes = true;
			this.gameObject.SetActive(false);

			if(MinCanvasHandler.levelIndex == 1)
			{
				point2.SetActive(true);
			}
			if(MinCanvasHandler.levelIndex == 2)
			{
				point1.SetActive(true);
			}
		}
	}
}
