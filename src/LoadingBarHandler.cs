using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Fills the loading bar by a fixed step each frame, then loads the game scene.
/// </summary>
public class LoadingBarHandler : MonoBehaviour
{

    public Image loadingBar;

    // Use this for initialization
    void Start()
    {
        loadingBar.fillAmount += Time.deltaTime;
    }

    // Update is called once per frame
    void Update()
    {
        // At 0.01 per frame the bar needs about 100 frames to fill. That makes the wait depend on
        // frame rate.
        loadingBar.fillAmount += 0.01f;
        if (loadingBar.fillAmount == 1) {
            SceneManager.LoadScene("Game");
        }
    }
}
