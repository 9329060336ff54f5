/*
 * When the player enters this trigger, marks level 2 as started, disables the trigger so it fires
 * once, and enables checkPoint3.
 */
using UnityEngine;

public class Level2Start : MonoBehaviour {

    public static bool level2Start = false;
    public GameObject checkPoint3;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            level2Start = true;
            gameObject.SetActive(false);
            checkPoint3.SetActive(true);

        }
    }
}
