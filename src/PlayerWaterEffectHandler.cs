/*
 * Drives water splash particles for riders inside this trigger. The player's splash is child 3 of
 * the "Player Master" object and is sized by bike speed. Each opponent's splash is child 0 of its
 * master object and always uses size 1. Splashes switch on while a tagged collider stays in the
 * trigger and off when it leaves.
 */
using UnityEngine;

public class PlayerWaterEffectHandler : MonoBehaviour {
	
	private GameObject waterEffect;
	private GameObject player;
	private GameObject opp1;
	private GameObject opp2;
	
	void Start () 
	{
		player = GameObject.FindWithTag ("Player Master");
		waterEffect = player.transform.GetChild (3).gameObject;
		opp1 = GameObject.FindWithTag ("Opp1Master");
		opp2 = GameObject.FindWithTag ("Opp2Master");
	}

	void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player") 
		{
			if (!waterEffect.activeSelf) {

				waterEffect.SetActive (true);
			}
			// adjust the size of the water splash depending upon bike speed

			if (BikeControl.speedTemp > 50) 
			{
					waterEffect.GetComponent<ParticleSystem> ().startSize = 2;
			}
			if (BikeControl.speedTemp < 50) 
			{
					waterEffect.GetComponent<ParticleSystem> ().startSize = 1.6f;
			}
			if (BikeControl.speedTemp < 30) 
			{
					waterEffect.GetComponent<ParticleSystem> ().startSize = 1;
			}
			if (BikeControl.speedTemp < 10) 
			{
					waterEffect.GetComponent<ParticleSystem> ().startSize = 0;
			}
				
		}

		if (other.tag == "Opponent1") 
		{
			opp1.transform.GetChild(0).gameObject.SetActive(true);
			opp1.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startSize =1;
		}

		if (other.tag == "Opponent2") 
		{
				opp2.transform.GetChild(0).gameObject.SetActive(true);
			opp2.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startSize =1;
		}
		
	}

	void OnTriggerExit(Collider other)
	{
				if (other.tag == "Player") {

						waterEffect.SetActive (false);
				}

				if (other.tag == "Opponent1") {
						opp1.transform.GetChild (0).gameObject.SetActive (false);
				}

				if (other.tag == "Opponent2") {
						opp2.transform.GetChild (0).gameObject.SetActive (false);
				}
				
		}
}
