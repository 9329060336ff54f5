using UnityEngine;

/// <summary>
/// Drives an opponent rider's animation from the speed of its spline controller.
/// </summary>
public class EnemyAnimationHandler :MonoBehaviour {

    public GameObject oppPlayer;
    float temp;


	// Use this for initialization
	void Start () {
        temp = oppPlayer.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed;
	}
	
	// Update is called once per frame
	void Update () {
        // Speed is read every frame because the controller's speed can change during the race.
        temp = oppPlayer.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed;
        GetComponent<Animator>().SetFloat("speed", temp);


	}
}
