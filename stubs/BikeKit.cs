// Stand-in for the motorbike kit (its physics, camera and rider): it only holds the readings that the game's
// scripts read. The example's ride and crash commands set them, as the kit does while the bike is ridden.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    public static float speedTemp;
    public static int gearTemp;
    public bool activeControl = true;
}

public class BikeCamera : MonoBehaviour
{
    public static float angleTemp;
}

public class BikeAnimation : MonoBehaviour
{
    public static bool crashed;
    public static bool watched;

    // A new bike starts not crashed.
    void Start()
    {
        crashed = false;
    }
}
