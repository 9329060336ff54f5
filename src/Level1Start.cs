/*
 * When the player enters this trigger, marks level 1 as started, disables the trigger so it fires
 * once, and enables checkPoint3.
 */
using UnityEngine;

public class Level1Start : MonoBehaviour {

    public GameObject checkPoint3;

    public static bool level1Start = false;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            level1Start = true;
            gameObject.SetActive(false);
            checkPoint3.SetActive(true);
        }
    }
}
