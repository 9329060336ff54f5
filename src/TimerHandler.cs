/*
 * Runs a countdown while any level-start flag is set and shows it with one decimal. The flags set
 * by the three point handlers each add 10 seconds and are cleared so each one counts once. When
 * time runs out, or the bike crashes with time left, a coroutine shows an ad and then, after a
 * delay, the game-over panel. The button handlers play a click, clear the static level and race
 * flags that survive scene loads, and load another scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimerHandler : MonoBehaviour {
    GameObject player;
    public float timeLimit;
    float timeRemaining;
    public GameObject timeText;
    public GameObject point1;
    public GameObject point2;
    public GameObject point3;
    public GameObject gameOver;
    public GameObject pauseButton;
    public GameObject bikeUI;
    /// <summary>
    /// One-shot guards that keep the crash and time-out coroutines from being restarted on every
    /// later frame.
    /// </summary>
    bool isCalled;
    bool isVideo;
    bool adCalled;
    bool timeOverCalled;
    public AudioClip buttonClip;

    void Start() {
        // Time.timeScale is static and persists across scene loads, so it is reset here.
        Time.timeScale = 1f;
        this.isCalled = false;
        this.isVideo = false;
        this.timeOverCalled = false;
        this.adCalled = false;

        if (MinCanvasHandler.timeAttack) {
            this.timeText.SetActive(true);
        }
        this.timeRemaining = this.timeLimit;
        // Assumes child 1 of timeText carries the Text; a timeLimit of 60 displays "60.0".
        this.timeText.transform.GetChild(1).gameObject.GetComponent<Text>().text = timeRemaining.ToString("F1");
    }

    void Update () {
        if (Level1Start.level1Start || Level2Start.level2Start || Level3Start.level3Start) {
            timeRemaining -= Time.deltaTime;
            this.timeText.transform.GetChild(1).gameObject.GetComponent<Text>().text = timeRemaining.ToString("F1");

            // Time-out is checked before a crash, so running out of time wins when both happen in
            // the same frame.
            if (timeRemaining <= 0 && !timeOverCalled) {
                StartCoroutine(GameEndWait());
            } else if (BikeAnimation.crashed && timeRemaining > 0 && !isCalled) {
                this.isCalled = true;
                StartCoroutine(CrashWait());
            }
            else {
                // Bonuses are only applied in frames where neither end branch runs. For example,
                // 3.2 seconds left plus one reached point becomes 13.2.
                if (Point1Handler.point1Yes) {
                    this.timeRemaining += 10;
                    Point1Handler.point1Yes = false;
                }
                if (Point2Handler.point2Yes) {
                    this.timeRemaining += 10;
                    Point2Handler.point2Yes = false;
                }
                if (Point3Handler.point3Yes) {
                    this.timeRemaining += 10;
                    Point3Handler.point3Yes = false;
                }
            }
        }
    }

    public void OnYes() {
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(this.buttonClip);
        Time.timeScale = 1f;
        // Marks the offer as accepted before hiding the prompt and requesting the rewarded ad.
        BikeAnimation.watched = true;
        GameObject.Find("Video Master").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("UnityAds").GetComponent<UnityAdHandler>().ShowRewardedAd();
    }

    public void OnNo() {
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(this.buttonClip);
        Time.timeScale = 1f;
        GameObject.Find("Video Master").transform.GetChild(0).gameObject.SetActive(false);
        // Setting crashed lets Update's crash branch start CrashWait on a later frame.
        BikeAnimation.crashed = true;
    }

    IEnumerator CrashWait() {
        // adCalled is set only after the one-second wait, so it guards later calls rather than
        // overlapping ones.
        if (!adCalled) {
            GameObject.Find("UnityAds").GetComponent<UnityAdHandler>().ShowAd();
            yield return new WaitForSeconds(1f);
            this.gameOver.SetActive(true);
            this.pauseButton.SetActive(false);
            this.bikeUI.SetActive(false);
            this.adCalled = true;
        }
    }

    IEnumerator GameEndWait() {
        if (!timeOverCalled) {
            this.timeOverCalled = true;
            player = GameObject.FindWithTag("Player Master");
            // Making the player kinematic stops physics from moving it once time is over.
            player.GetComponent<Rigidbody>().isKinematic = true;
            // Clearing the point flags here keeps a late checkpoint from adding time after the
            // game has ended.
            Point3Handler.point3Yes = false;
            Point2Handler.point2Yes = false;
            Point1Handler.point1Yes = false;
            this.timeText.transform.GetChild(1).gameObject.GetComponent<Text>().text = string.Empty;
            GameObject.Find("UnityAds").GetComponent<UnityAdHandler>().ShowAd();
            yield return new WaitForSeconds(2f);
            this.pauseButton.SetActive(false);
            this.gameOver.SetActive(true);
        }
    }

    public void OnRestart() {
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(this.buttonClip);
        // These statics outlive the reload, so without clearing them the new scene's timer would
        // start at once.
        Level1Start.level1Start = false;
        Level2Start.level2Start = false;
        Level3Start.level3Start = false;
        RaceTimerHandler.raceStart = false;
        SceneManager.LoadScene("Game");
    }

    public void OnMainMenu() {
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(this.buttonClip);
        Level1Start.level1Start = false;
        Level2Start.level2Start = false;
        Level3Start.level3Start = false;
        RaceTimerHandler.raceStart = false;
        LevelCompleteHandler.levelSelectLoad = false;
        RaceScreenHandler.raceLevelLoad = false;
        GameObject.Find("Adcalling").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
        SceneManager.LoadScene("Main Menu");
    }
}
