/*
 * Shows a dust particle effect on bikes while they stay inside this trigger and hides it when they
 * leave. Each bike's effect is child 1 of its master object, found by tag once in Start. For the
 * player, the particle size follows BikeControl.speedTemp; opponents always get size 1.
 */
using UnityEngine;

public class DustParticlesHandler : MonoBehaviour {

    GameObject dustEffect;
    GameObject player, opp1, opp2;

	// Use this for initialization
	void Start () {
        player = GameObject.FindWithTag("Player Master");
        opp1 = GameObject.FindWithTag("Opp1Master");
        opp2 = GameObject.FindWithTag("Opp2Master");
	}
	

	void OnTriggerStay (Collider other) {
        if (other.tag == "Player")
        {
            // This runs on every physics step while the player is inside, so the effect is
            // activated only when it is hidden.
            if (player.transform.GetChild(1).gameObject.activeSelf == false)
            {
                player.transform.GetChild(1).gameObject.SetActive(true);
            }

            // These checks run in order and later ones overwrite earlier ones, so the lowest
            // matching band wins. Speed 25 gets 1.6 and then 1; speed 5 ends at 0. At exactly 50
            // no check matches and the size stays as it was.
            if (BikeControl.speedTemp > 50f)
            {
                player.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().startSize = 2f;
            }

            if (BikeControl.speedTemp < 50)
            {
                player.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().startSize = 1.6f;
            }

            if (BikeControl.speedTemp < 30)
            {
                player.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().startSize = 1f;
            }

            if (BikeControl.speedTemp < 10)
            {
                player.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().startSize = 0f;
            }

           
        }

        if (other.tag == "Opponent1") {
            opp1.transform.GetChild(1).gameObject.SetActive(true);
            opp1.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().startSize = 1f;
        }


        if (other.tag == "Opponent2")
        {
            opp2.transform.GetChild(1).gameObject.SetActive(true);
            opp2.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().startSize = 1f;
        }
    }

    /// <summary>
    /// Leaving hides the effect; the next OnTriggerStay turns it back on.
    /// </summary>
    void OnTriggerExit(Collider other) {
        if (other.tag == "Player")
        {

            player.transform.GetChild(1).gameObject.SetActive(false);
        }

        if (other.tag == "Opponent1")
        {
            opp1.transform.GetChild(1).gameObject.SetActive(false);
        }


        if (other.tag == "Opponent2")
        {
            opp2.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
}
