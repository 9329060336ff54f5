/*
 * Works out the player's place from the order in which riders cross this trigger. The fields first
 * and second act as a three-state counter, and GetPosition returns the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class PositionCalculation : MonoBehaviour {

	public Text position;
	private bool first;
	private int finalPosition;
	private bool second = true;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") 
		{
			// Every crossing, by the player or an opponent, advances the state from (!first,
			// second) to (first, !second) to (first, second) and back. The player's place is the
			// state on arrival; for example, one opponent ahead gives "2".
			if (!first && second) 
			{
				first = true;
				second = false;
				position.text = "1";
				finalPosition = 1;
			} 
			else if (!second && first) 
			{
				second = true;
				position.text = "2";
				finalPosition = 2;
			} 
			else if (first && second) 
			{
				position.text = "3";
				finalPosition = 3;
				first = false;
				second = true;
			}
		}
		if (other.tag == "Opponent1" || other.tag == "Opponent2") 
		{
			if (!first && second) {
				first = true;
				second = false;
			} else if (!second && first) {
				second = true;
			} else if (first && second) {
				first = false;
				second = true;
			}
		}
	}

	public int GetPosition()
	{
		return finalPosition;
	}

}
