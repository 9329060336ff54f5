/*
 * Ends level 3 when the player arrives after Level3Start set its flag. It freezes the bike, shows
 * an ad, win text and fireworks, and adds 500 coins. Three seconds later it shows the level-finish
 * panel. Unlike the level 1 and 2 ends, it leaves UnlockLevels unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level3End : MonoBehaviour {

    public static bool level3Finish = false;

    public GameObject levelFinish, pauseButton, timer, bikeUI, winText, fireworks;
    GameObject player;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && Level3Start.level3Start)
        {
            // The start flag is cleared to stop timing logic that reads it and to run the finish once.
            Level3Start.level3Start = false;
            player = GameObject.FindWithTag("Player Master");
            player.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine(WaitAfterFinish());

        }
    }

    IEnumerator WaitAfterFinish()
    {
        GameObject.Find("UnityAds").GetComponent<UnityAdHandler>().ShowAd();
        winText.GetComponent<Text>().text = "Congratulations, You comleted the level";
        // The reward is granted before the wait.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 500);
        winText.SetActive(true);
        fireworks.SetActive(true);
        timer.SetActive(false);
        yield return new WaitForSeconds(3);
        fireworks.SetActive(false);
        winText.SetActive(false);
        bikeUI.SetActive(false);
        levelFinish.SetActive(true);
        pauseButton.SetActive(false);
    }
}
