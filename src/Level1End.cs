/*
 * Ends level 1 when the player reaches this trigger after Level1Start set its flag. The bike is
 * frozen by making its Rigidbody kinematic. A coroutine then shows an ad, a win message and
 * fireworks, unlocks the next level and adds 500 coins. After three seconds it swaps the racing UI
 * for the level-finish panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level1End : MonoBehaviour {

    public GameObject levelFinish, pauseButton, timer, bikeUI, winText, fireworks;
    GameObject player;


    void OnTriggerEnter(Collider other)
    {


        // Requiring the start flag means passing through before the start does nothing.
        if (other.gameObject.tag == "Player" && Level1Start.level1Start)
        {
           
            // The start flag is cleared so timing logic reading it stops and the finish runs once.
            Level1Start.level1Start = false;
            player = GameObject.FindWithTag("Player Master");
            player.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine(WaitAfterFinish());
            
        }

    }

    IEnumerator WaitAfterFinish()
    {       
        GameObject.Find("UnityAds").GetComponent<UnityAdHandler>().ShowAd();
        winText.GetComponent<Text>().text = "Congratulations, You completed the level";
        winText.SetActive(true);
        timer.SetActive(false);
        fireworks.SetActive(true);
        // Only ever raises the unlock count. With levelIndex 1 and a stored 1 it becomes 2; a
        // stored 3 stays 3.
        if (PlayerPrefs.GetInt("UnlockLevels") <= MinCanvasHandler.levelIndex) {
            PlayerPrefs.SetInt("UnlockLevels", MinCanvasHandler.levelIndex + 1);
        }
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 500);

        yield return new WaitForSeconds(3);
        winText.SetActive(false);
        fireworks.SetActive(false);
        bikeUI.SetActive(false);
        levelFinish.SetActive(true);
        pauseButton.SetActive(false);
    }
}
