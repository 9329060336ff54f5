/*
 * When the player enters this trigger, marks level 3 as started and disables the trigger so it
 * fires once. It enables checkPoint1, not the checkPoint3 used by the other level starts.
 */
using UnityEngine;

public class Level3Start : MonoBehaviour {

    public GameObject checkPoint1;

    public static bool level3Start = false;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            level3Start = true;            
            gameObject.SetActive(false);
            checkPoint1.SetActive(true);
        }
    }
}
