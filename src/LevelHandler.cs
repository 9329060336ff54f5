/*
 * Sets up the Game scene for the mode chosen in the menu. It reads MinCanvasHandler's freeRun,
 * timeAttack and race flags and level indices, plus BikeScreenHandler's bike flags. Free run shows
 * the bike UI with no timers. Time attack enables one of three levels and the timer canvas child.
 * Race enables one of five tracks and the race timer, lap and position texts, and stores the
 * player and two opponents in static fields. Each mode is its own if, not else-if, so each block
 * runs whenever its flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour {

    public GameObject canvasTimer;

    public GameObject bikeUI;

    public GameObject level1, level2, level3;

    public GameObject raceLevel1, raceLevel2, raceLevel3, raceLevel4, raceLevel5;

    public GameObject raceTmer, lapText, position;

    /// <summary>
    /// player is laid out in groups of three, one per bike in selection order. Time-attack levels 1
    /// to 3 use indices 0 to 8, and race levels 1 to 5 use 9 to 23. The index is 3 × (level − 1) +
    /// bike − 1, plus 9 for races. opponent holds two entries per race level.
    /// </summary>
    public GameObject[] player, opponent;

    /// <summary>
    /// Set only in race mode; they are static so other scripts can reach the racers after load.
    /// </summary>
    public static GameObject playerTemp, opp1Temp, opp2Temp;

    public GameObject checkPoint1, checkPoint2, checkPoint3;

    /// <summary>
    /// Awake runs before any Start in the scene, so the objects enabled here are in place when
    /// other scripts start.
    /// </summary>
    void Awake() {

        LevelHandling();
    }

    void LevelHandling() {

        // In free run, child 0 of this object is enabled. The TimerHandler component is switched
        // off while its object stays active.
        if (MinCanvasHandler.freeRun) {

            bikeUI.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(true);
            canvasTimer.GetComponent<TimerHandler>().enabled = false;
            raceTmer.SetActive(false);
            lapText.SetActive(false);
            position.SetActive(false);
        }

        if (MinCanvasHandler.timeAttack) {

            // If none of b1 to b3 is true, no player bike is enabled for this level.
            if (MinCanvasHandler.levelIndex == 1)
            {
                bikeUI.SetActive(true);
                level1.SetActive(true);
                level1.transform.GetChild(2).gameObject.SetActive(false); //no return point
                // Child 0 of the timer canvas is the only part of it this mode turns on.
                canvasTimer.transform.GetChild(0).gameObject.SetActive(true);

                if (BikeScreenHandler.b1)
                {
                    player[0].SetActive(true);
                }
                else if (BikeScreenHandler.b2)
                {
                    player[1].SetActive(true);
                }
                else if (BikeScreenHandler.b3)
                {
                    player[2].SetActive(true);
                }

                // The race-only texts stay hidden in time attack.
                raceTmer.SetActive(false);
                lapText.SetActive(false);
                position.SetActive(false);

            }

            // Level 2 uses indices 3 to 5, so the second bike gives player[4].
            if (MinCanvasHandler.levelIndex == 2)
            {
                bikeUI.SetActive(true);
                level2.SetActive(true);
                level2.transform.GetChild(2).gameObject.SetActive(false); //no return point
                canvasTimer.transform.GetChild(0).gameObject.SetActive(true);

                if (BikeScreenHandler.b1)
                {
                    player[3].SetActive(true);
                }
                else if (BikeScreenHandler.b2)
                {
                    player[4].SetActive(true);
                }
                else if (BikeScreenHandler.b3)
                {
                    player[5].SetActive(true);
                }



                raceTmer.SetActive(false);
                lapText.SetActive(false);
                position.SetActive(false);

            }

            // Level 3 uses indices 6 to 8.
            if (MinCanvasHandler.levelIndex == 3)
            {
                bikeUI.SetActive(true);
                level3.SetActive(true);
                level3.transform.GetChild(2).gameObject.SetActive(false); //no return point
                canvasTimer.transform.GetChild(0).gameObject.SetActive(true);

                if (BikeScreenHandler.b1)
                {
                    player[6].SetActive(true);
                }
                else if (BikeScreenHandler.b2)
                {
                    player[7].SetActive(true);
                }
                else if (BikeScreenHandler.b3)
                {
                    player[8].SetActive(true);
                }



                raceTmer.SetActive(false);
                lapText.SetActive(false);
                position.SetActive(false);

            }
        }
        

        // Race levels keep TimerHandler disabled and show the race timer, lap and position texts
        // instead.
        if (MinCanvasHandler.race) {

            // Race 1 uses player[9] to player[11] and opponent[0] and opponent[1].
            if (MinCanvasHandler.raceLevelIndex == 1)
            {

                bikeUI.SetActive(true);
                raceLevel1.SetActive(true);
                canvasTimer.GetComponent<TimerHandler>().enabled = false;


                if (BikeScreenHandler.b1)
                {
                    player[9].SetActive(true);
                    playerTemp = player[9];
                }
                else if (BikeScreenHandler.b2)
                {
                    player[10].SetActive(true);
                    playerTemp = player[10];
                }
                else if (BikeScreenHandler.b3)
                {
                    player[11].SetActive(true);
                    playerTemp = player[11];
                }

                // The chosen bike starts with its control switched off.
                playerTemp.GetComponent<BikeControl>().activeControl = false;
                opp1Temp = opponent[0];
                opp2Temp = opponent[1];
                raceTmer.SetActive(true);
                lapText.SetActive(true);
                position.SetActive(true);
            }

            // Example: race 2 with the third bike gives 9 + 3 + 2 = 14, and opponents 2 and 3.
            if (MinCanvasHandler.raceLevelIndex == 2)
            {

                bikeUI.SetActive(true);
                raceLevel2.SetActive(true);
                canvasTimer.GetComponent<TimerHandler>().enabled = false;


                if (BikeScreenHandler.b1)
                {
                    player[12].SetActive(true);
                    playerTemp = player[12];
                }
                else if (BikeScreenHandler.b2)
                {
                    player[13].SetActive(true);
                    playerTemp = player[13];
                }
                else if (BikeScreenHandler.b3)
                {
                    player[14].SetActive(true);
                    playerTemp = player[14];
                }

                playerTemp.GetComponent<BikeControl>().activeControl = false;
                opp1Temp = opponent[2];
                opp2Temp = opponent[3];
                raceTmer.SetActive(true);
                lapText.SetActive(true);
                position.SetActive(true);
            }

            if (MinCanvasHandler.raceLevelIndex == 3)
            {

                bikeUI.SetActive(true);
                raceLevel3.SetActive(true);
                canvasTimer.GetComponent<TimerHandler>().enabled = false;


                if (BikeScreenHandler.b1)
                {
                    player[15].SetActive(true);
                    playerTemp = player[15];
                }
                else if (BikeScreenHandler.b2)
                {
                    player[16].SetActive(true);
                    playerTemp = player[16];
                }
                else if (BikeScreenHandler.b3)
                {
                    player[17].SetActive(true);
                    playerTemp = player[17];
                }

                playerTemp.GetComponent<BikeControl>().activeControl = false;
                opp1Temp = opponent[4];
                opp2Temp = opponent[5];
                raceTmer.SetActive(true);
                lapText.SetActive(true);
                position.SetActive(true);
            }

            if (MinCanvasHandler.raceLevelIndex == 4)
            {

                bikeUI.SetActive(true);
                raceLevel4.SetActive(true);
                canvasTimer.GetComponent<TimerHandler>().enabled = false;


                if (BikeScreenHandler.b1)
                {
                    player[18].SetActive(true);
                    playerTemp = player[18];
                }
                else if (BikeScreenHandler.b2)
                {
                    player[19].SetActive(true);
                    playerTemp = player[19];
                }
                else if (BikeScreenHandler.b3)
                {
                    player[20].SetActive(true);
                    playerTemp = player[20];
                }

                playerTemp.GetComponent<BikeControl>().activeControl = false;
                opp1Temp = opponent[6];
                opp2Temp = opponent[7];
                raceTmer.SetActive(true);
                lapText.SetActive(true);
                position.SetActive(true);
            }

            // Race 5 uses the last groups: player[21] to player[23] and opponent[8] and
            // opponent[9].
            if (MinCanvasHandler.raceLevelIndex == 5)
            {

                bikeUI.SetActive(true);
                raceLevel5.SetActive(true);
                canvasTimer.GetComponent<TimerHandler>().enabled = false;


                if (BikeScreenHandler.b1)
                {
                    player[21].SetActive(true);
                    playerTemp = player[21];
                }
                else if (BikeScreenHandler.b2)
                {
                    player[22].SetActive(true);
                    playerTemp = player[22];
                }
                else if (BikeScreenHandler.b3)
                {
                    player[23].SetActive(true);
                    playerTemp = player[23];
                }

                playerTemp.GetComponent<BikeControl>().activeControl = false;
                opp1Temp = opponent[8];
                opp2Temp = opponent[9];
                raceTmer.SetActive(true);
                lapText.SetActive(true);
                position.SetActive(true);
            }
        }

    }



}
