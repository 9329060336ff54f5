/*
 * Runs the bike selection screen, showing one of three bikes at a time. The static flags b1, b2
 * and b3 record which bike is on screen, and exactly one of them is true after Start and after
 * each navigation step. Coins and ownership are stored in PlayerPrefs under "TotalCash" and
 * "BikesUnlocked". OnBuy spends coins and raises the owned count; UnlockBikes reads that count on
 * entry, and the navigation methods read it to decide whether nextButton shows. The flags stay set
 * after the scene changes, and LevelHandler reads them to pick the player bike.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BikeScreenHandler : MonoBehaviour {

    public Text coins;
    /// <summary>
    /// True for the bike on screen: first, second or third.
    /// </summary>
    public static bool b1;
    public static bool b2;
    public static bool b3;
    /// <summary>
    /// Needs at least three entries. On each owned bike, children 2, 3 and 4 are hidden.
    /// </summary>
    public GameObject[] bikes;
    public GameObject nextButton;
    public GameObject lowCash, videoBox, noVideo;
    public AudioClip buttonClip;

    // Use this for initialization
    void Start() {

        // Resets the time scale so this screen runs at normal speed even if an earlier scene
        // changed it.
        Time.timeScale = 1;

        coins.text = PlayerPrefs.GetInt("TotalCash").ToString();

        // Every visit opens on the first bike. The flags are reset to match the objects shown
        // below.
        b1 = true;
        b2 = false;
        b3 = false;
        UnlockBikes();
        bikes[0].SetActive(true);
        bikes[1].SetActive(false);
        bikes[2].SetActive(false);

        // Initialises ads only when that hasn't been done, so coming back to this screen skips it.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_GAME_ID", false);
        }
       
    }


    void Update () {
        // Reads the stored balance every frame. The video reward callback only writes PlayerPrefs,
        // so this is what makes the added coins appear.
        CoinFunction();
    }

    public void OnWatchVideo()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        videoBox.SetActive(true);
    }

    public void OnCross()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        videoBox.SetActive(false);
    }

    public void VideoButton()
    {

        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        if (Advertisement.IsReady("rewardedVideo"))   //checking if the video is ready
        {
            // The balance is read and written back once the video has played to its end, so 1000
            // coins becomes 1200.
            GameObject.Find("UnityAds").GetComponent<UnityAdHandler>().ShowRewardedAd(() =>  //calling the function in the script which shows the video
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 200));  //giving 200 coins for the video
        }

        else
        {
            // No video is ready, so a notice is shown and no coins are granted.
            noVideo.SetActive(true);
        }
        videoBox.SetActive(false);  //closing the message box for asking to watch video
    }

    

    /// <summary>
    /// Hides the locked look of the first BikesUnlocked bikes in array order. GetInt returns 0 for
    /// a missing key, so a fresh install changes nothing. With a stored 2, bikes[0] and bikes[1]
    /// lose children 2 to 4.
    /// </summary>
    void UnlockBikes()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("BikesUnlocked"); i++)
        {
            bikes[i].transform.GetChild(2).gameObject.SetActive(false);
            bikes[i].transform.GetChild(3).gameObject.SetActive(false);
            bikes[i].transform.GetChild(4).gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Buys the bike on screen; the first bike has no branch. Example: with 7000 coins on the
    /// second bike, 1000 coins remain and BikesUnlocked becomes at least 2. With 7000 coins on the
    /// third bike, the 8000 check fails and lowCash opens.
    /// </summary>
    public void OnBuy()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        if (b2)
        {
            if (PlayerPrefs.GetInt("TotalCash") >= 6000)
            {
                bikes[1].transform.GetChild(2).gameObject.SetActive(false);
                bikes[1].transform.GetChild(3).gameObject.SetActive(false);
                bikes[1].transform.GetChild(4).gameObject.SetActive(false);
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 6000);
                coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
                // "BikesUnlocked" is set to an absolute count, not incremented, and never lowered, so
                // it records the highest bike bought.
                PlayerPrefs.SetInt("BikesUnlocked", Mathf.Max(2, PlayerPrefs.GetInt("BikesUnlocked")));
                nextButton.SetActive(true);
            }

            else
            {
                lowCash.SetActive(true);
            }
        }
        if (b3)
        {
            if (PlayerPrefs.GetInt("TotalCash") >= 8000)
            {
                bikes[2].transform.GetChild(2).gameObject.SetActive(false);
                bikes[2].transform.GetChild(3).gameObject.SetActive(false);
                bikes[2].transform.GetChild(4).gameObject.SetActive(false);
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 8000);
                coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
                PlayerPrefs.SetInt("BikesUnlocked", 3);
                nextButton.SetActive(true);
            }
            else
            {
                lowCash.SetActive(true);
            }
        }


    }

    void CoinFunction() {
        coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }

    

    /// <summary>
    /// Steps through the bikes in the order 1, 2, 3, 1. nextButton shows only when BikesUnlocked
    /// covers the bike now on screen. With a stored 2, it shows on bikes 1 and 2 and hides on bike
    /// 3.
    /// </summary>
    public void OnNextBike() {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        if (b1)
        {
            bikes[0].SetActive(false);
            bikes[1].SetActive(true);
            if (PlayerPrefs.GetInt("BikesUnlocked") < 2)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
            b1 = false;
            b2 = true;
        }

        else if (b2) {

            bikes[1].SetActive(false);
            bikes[2].SetActive(true);
            if (PlayerPrefs.GetInt("BikesUnlocked") < 3)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
            b2 = false;
            b3 = true;
        }

        else if (b3)
        {
            bikes[2].SetActive(false);
            bikes[0].SetActive(true);
            nextButton.SetActive(true);
            b3 = false;
            b1 = true;
        }
    }

    /// <summary>
    /// Steps backward in the order 1, 3, 2, 1, using the same nextButton rule; the first bike
    /// always shows it.
    /// </summary>
    public void OnPreviousBike() {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        if (b1)
        {
            bikes[0].SetActive(false);
            bikes[2].SetActive(true);
            if (PlayerPrefs.GetInt("BikesUnlocked") < 3)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
            b1 = false;
            b3 = true;
        }

        else if (b2) {

            bikes[1].SetActive(false);
            bikes[0].SetActive(true);
            nextButton.SetActive(true);
            b2 = false;
            b1 = true;
        }

        else if (b3) {

            bikes[2].SetActive(false);
            bikes[1].SetActive(true);
            if (PlayerPrefs.GetInt("BikesUnlocked") < 2)
            {
                nextButton.SetActive(false);
            }
            else {
                nextButton.SetActive(true);
            }
            b3 = false;
            b2 = true;
        }
    }
}
