using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the saved coin balance under "TotalCash".
/// </summary>
public class CoinsHandler : MonoBehaviour
{
    public Text coins;

    // Use this for initialization
    void Start()
    {
        coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // The label is refreshed through a delayed call scheduled from Update.
        Invoke("CoinsFunction", 10f);
    }

    void CoinsFunction()
    {
        coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }
}
