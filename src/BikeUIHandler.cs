/*
 * Updates the HUD every frame from BikeControl's static speed and gear and BikeCamera's angle. The
 * needle is rotated by the negative of that angle about z. In tilt mode the first two buttons are
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeUIHandler : MonoBehaviour
{

    public Text speed, gear;
    public Image needle;

    int gearst;
    float thisAngle;

    public GameObject[] buttons;

    void Start() {
        
        if (SettingsHandler.isTilt)
        {
            buttons[0].SetActive(false);
            buttons[1].SetActive(false);
        }
        gearst = 0;
    }

    void Update()
    {
        gearst = BikeControl.gearTemp;
        speed.text = ((int)BikeControl.speedTemp).ToString();

        // A positive gear is shown in green only above speed 1. Any other gear above speed 1 shows
        // a red R, and speed 1 or below shows a white N.
        if (gearst > 0 && BikeControl.speedTemp > 1)
        {
            gear.color = Color.green;
            gear.text = gearst.ToString();
        }
        else if (BikeControl.speedTemp > 1)
        {
            gear.color = Color.red;
            gear.text = "R";
        }
        else {
            gear.color = Color.white;
            gear.text = "N";
        }

        needle.rectTransform.rotation = Quaternion.Euler(0, 0, -BikeCamera.angleTemp);
    }
}
