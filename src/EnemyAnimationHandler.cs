using UnityEngine;

/// <summary>
/// Drives an opponent rider's animation from the speed of its spline controller.
/// </summary>
public class EnemyAnimationHandler :MonoBehaviour {

    public GameObject oppPlayer;
    float speed;


	// Use this for initialization
	void Start () {
        speed = oppPlayer.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed;
	}
	
	// Update is called once per frame
	void Update () {
        // Speed is read every frame because the controller's speed can change during the race.
        speed = oppPlayer.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed;
        GetComponent<Animator>().SetFloat("speed", speed);


	}
}
