/*
 * Ends level 2 when the player arrives after Level2Start set its flag. It freezes the bike, then
 * shows an ad, a win message and fireworks. After three seconds it raises UnlockLevels, adds 500
 * coins and shows the level-finish panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level2End : MonoBehaviour {

    public static bool level2Finish = false;

    public GameObject levelFinish, pauseButton, timer, bikeUI, winText, fireworks;
    GameObject player;

    void OnTriggerEnter(Collider other)
    {
        // Without the start flag, touching this trigger does nothing.
        if (other.gameObject.tag == "Player" && Level2Start.level2Start)
        {
            
            // The start flag is cleared so timing logic reading it stops and the finish runs once.
            Level2Start.level2Start = false;
            player = GameObject.FindWithTag("Player Master");
            player.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine(WaitAfterFinish());
        }
    }


    IEnumerator WaitAfterFinish()
    {
        GameObject.Find("UnityAds").GetComponent<UnityAdHandler>().ShowAd();
        winText.GetComponent<Text>().text = "Congratulations, You comleted the level";
        winText.SetActive(true);
        timer.SetActive(false);
        fireworks.SetActive(true);
        yield return new WaitForSeconds(3);
        winText.SetActive(false);        
        fireworks.SetActive(false);

        // Unlike Level1End, the unlock and the reward come after the three-second wait, not before
        // it. A stored value at or below levelIndex becomes levelIndex + 1.
        if (PlayerPrefs.GetInt("UnlockLevels") <= MinCanvasHandler.levelIndex)
        {
            PlayerPrefs.SetInt("UnlockLevels", MinCanvasHandler.levelIndex + 1);
        }
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 500);
        bikeUI.SetActive(false);
        levelFinish.SetActive(true);
        pauseButton.SetActive(false);
    }
}
