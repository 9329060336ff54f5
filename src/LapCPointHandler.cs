/*
 * When the player touches this checkpoint, sets the static cPointReached (cleared on each Start)
 * and enables finishActivator.
 */
using UnityEngine;

public class LapCPointHandler : MonoBehaviour
{

    public static bool cPointReached;

    public GameObject finishActivator;

    void Start() {

        cPointReached = false;
    
    
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            cPointReached = true;
            finishActivator.SetActive(true);
        }
    }
}
