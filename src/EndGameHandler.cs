/*
 * Handles the end-screen buttons, resetting static mode and level flags before loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGameHandler : MonoBehaviour {

    /// <summary>
    /// Clears the start flags so the reloaded level waits for its start trigger again. The mode
    /// flags are kept, so the same mode reloads.
    /// </summary>
    public void OnRestartClick() {
        Level1Start.level1Start = false;
        Level2Start.level2Start = false;
        Level3Start.level3Start = false;
        RaceTimerHandler.raceStart = false;
        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// Also clears the mode and menu-routing flags, so the main menu opens with no mode chosen.
    /// </summary>
    public void OnMainMenuClick() {
        MinCanvasHandler.race = false;
        MinCanvasHandler.timeAttack = false;
        MinCanvasHandler.freeRun = false;
        Level1Start.level1Start = false;
        Level2Start.level2Start = false;
        Level3Start.level3Start = false;
        RaceTimerHandler.raceStart = false;
        LevelCompleteHandler.levelSelectLoad = false;
        RaceScreenHandler.raceLevelLoad = false;

        SceneManager.LoadScene("Main Menu");
    }
}
