/*
 * Each frame shows the objective for the chosen mode and level: race level n uses objective[n +
 * 2], and time-attack level n uses objective[n - 1].
 */
using UnityEngine;

public class ObjectiveHandler : MonoBehaviour 
{
	public GameObject[] objective;

	void Update () 
	{
		if (ModeHandler.isRace) {
						objective [MinCanvasHandler.raceLevelIndex - 1 + 3].SetActive (true);
				} else if (MinCanvasHandler.timeAttack) {

						objective [MinCanvasHandler.levelIndex - 1].SetActive (true);
				}
	}

}
