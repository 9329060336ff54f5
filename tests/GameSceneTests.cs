/*
 * Covers one part of the game scene per test: free-run setup, the speedometer, a full time attack
 * run, crashes, the race countdown and finish, pause, the end panels, rider effects and the
 * mouse-look camera. Each test starts from a fresh launch provided by GameTest, reaches the scene
 * through FreeRun or StartLevel, and then plays text commands and inspects objects by name, by tag
 * or by child index. Results show up as active objects, label texts, Time.timeScale, saved
 * preferences and printed lines.
 */
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each part of the game scene.</summary>
public class GameSceneTests : GameTest
{
    [Fact]
    public void FreeRunSetsUpItsBikeWithoutTimerOrRaceHud()
    {
        FreeRun();
        Assert.True(Shown("Free Run"));
        // FindWithTag returns the free-run bike, so its tag must read back as Player Master.
        Assert.Equal("Player Master", GameObject.FindWithTag("Player Master").tag);
        // The first child of the Free Run root has to be active in the hierarchy.
        Assert.True(Find("Free Run").transform.GetChild(0).gameObject.activeInHierarchy);
        Assert.True(Shown("Bike UI"));
        // Free run turns off the TimerHandler component, so no time limit applies.
        Assert.False(Find("Canvas Timer").GetComponent<TimerHandler>().enabled);
        Assert.False(Shown("Time") || Shown("Race Timer") || Shown("Lap") || Shown("Position"));
    }

    [Fact]
    public void SpeedometerShowsSpeedGearAndNeedle()
    {
        FreeRun();
        Play("ride 42.7 3 30");
        // The speed label drops the fraction: 42.7 is shown as 42, not rounded to 43.
        Assert.Equal("42", TextOf("Speed"));
        Assert.Equal("3", TextOf("Gear"));
        Assert.Equal(Color.green, Find("Gear").GetComponent<Text>().color);
        // Unity reports localEulerAngles in the range 0 to 360, so 330 is a turn of -30 degrees;
        // the last argument is the number of decimal places compared.
        Assert.Equal(330f, Find("Needle").GetComponent<Image>().rectTransform.localEulerAngles.z, 3);
    }

    [Fact]
    public void TimeAttackLevel1RunsFromStartLineThroughCheckpointsToTheFinish()
    {
        StartLevel("OnTimeAttack", 1);
        Assert.Equal("60.0", TextOf("Time Left"));
        Play("wait 1");
        // The clock does not run before the start line: a second into the level it still reads
        // 60.0.
        Assert.Equal("60.0", TextOf("Time Left"));

        Play("enter Start Line Player", "wait 1");
        Assert.False(Shown("Start Line"));
        Assert.InRange(TimeLeft, 58.9f, 59.1f);
        Play("enter Point 3 Player", "wait 1");
        // Point 3 adds 10 s: 59 - 1 + 10 = 68.
        Assert.InRange(TimeLeft, 67.9f, 68.1f);
        Assert.False(Shown("Point 3"));
        // Point 3 is passed first, yet the finish stays hidden until Point 2 is entered too.
        Assert.False(Shown("Finish"));
        Play("enter Point 2 Player");
        Assert.True(Shown("Finish"));

        Play("enter Finish Player", "enter Finish Player");
        // Entering the finish twice still yields one win text, 500 coins on top of the 1000 from
        // launch, UnlockLevels 2 and one ad.
        Assert.Equal("Congratulations, You completed the level", TextOf("Win Text"));
        Assert.True(Shown("Finish Fireworks"));
        Assert.False(Shown("Time"));
        Assert.True(GameObject.FindWithTag("Player Master").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockLevels"));
        Assert.Equal(1, Printed("Unity Ads: video shown"));
        Play("wait 3");
        Assert.True(Shown("Level Complete"));
        // Three seconds after the win, the level complete panel takes over and the win HUD,
        // fireworks, Bike UI and pause button are hidden.
        Assert.False(Shown("Win Text") || Shown("Finish Fireworks") || Shown("Bike UI") || Shown("Pause Button"));
    }

    [Fact]
    public void TimeAttackCrashEndsInAnAdAndGameOver()
    {
        StartLevel("OnTimeAttack", 1);
        Play("enter Start Line Player", "crash");
        // The ad shows at the moment of the crash, while the game over panel only appears between
        // 0.9 and 1.1 s later.
        Assert.Equal(1, Printed("Unity Ads: video shown"));
        Play("wait 0.9");
        Assert.False(Shown("Game Over"));
        Play("wait 0.2");
        Assert.True(Shown("Game Over"));
        Assert.False(Shown("Pause Button") || Shown("Bike UI"));
    }

    [Fact]
    public void RaceCountsDownThenLapTwoAndPlaceFollowArrival()
    {
        StartLevel("OnRace", 1);
        var opponent = Find("Opponent 1").GetComponent<SplineController>();
        Assert.Equal("3", TextOf("Race Timer"));
        Assert.Equal("1", TextOf("Lap Number"));
        // Before the countdown the player's position shows 3, and neither opponent nor the player
        // can move.
        Assert.Equal("3", TextOf("Position"));
        Assert.False(opponent.enabled || Find("Opponent 2").GetComponent<SplineController>().enabled);
        Assert.False(LevelHandler.playerTemp.GetComponent<BikeControl>().activeControl);
        Play("wait 1");
        Assert.Equal("2", TextOf("Race Timer"));
        Play("wait 1");
        Assert.Equal("1", TextOf("Race Timer"));
        Play("wait 1");
        Assert.Equal("Go Go Go...!!", TextOf("Race Timer"));
        // At "Go Go Go...!!" both opponents' spline followers and the player's control switch on
        // together.
        Assert.True(opponent.enabled && Find("Opponent 2").GetComponent<SplineController>().enabled);
        Assert.True(LevelHandler.playerTemp.GetComponent<BikeControl>().activeControl);
        Play("wait 2");
        // Two seconds after Go the countdown label is cleared.
        Assert.Equal("", TextOf("Race Timer"));

        Play("enter Start Gate Player");
        Assert.False(Shown("Start Gate"));
        Play("enter Lap Point Player");
        Assert.Equal("2", TextOf("Lap Number"));
        Assert.False(Shown("Lap Point"));
        Assert.True(Shown("Finish Line"));

        Play("enter Last Point Opponent1", "enter Last Point Player");
        // Opponent 1 arriving first puts the player second.
        Assert.Equal("2", TextOf("Position"));
    }

    [Fact]
    public void RaceWonInFirstPlaceUnlocksTheNextAndOpensTheFinishScreen()
    {
        StartLevel("OnRace", 1);
        Play("wait 3", "enter Lap Point Player", "enter Finish Line Opponent2");
        // An opponent crossing the finish disables only its own spline follower; the other keeps
        // running until it finishes.
        Assert.False(Find("Opponent 2").GetComponent<SplineController>().enabled);
        Assert.True(Find("Opponent 1").GetComponent<SplineController>().enabled);
        Play("enter Finish Line Opponent1");
        Assert.False(Find("Opponent 1").GetComponent<SplineController>().enabled);

        Play("enter Last Point Player", "enter Finish Line Player", "enter Finish Line Player");
        // Child 5 of the player bike is switched on at the win.
        Assert.True(LevelHandler.playerTemp.transform.GetChild(5).gameObject.activeSelf);
        Assert.True(Shown("Win Text"));
        Assert.False(Shown("Lap") || Shown("Position"));
        Assert.False(LevelHandler.playerTemp.GetComponent<BikeControl>().activeControl);
        // The player loses control and is made kinematic, which freezes the bike at the finish.
        Assert.True(LevelHandler.playerTemp.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, Printed("Unity Ads: video shown"));
        Play("wait 3");
        Assert.True(Shown("Race Finish"));
        Assert.False(Shown("Win Text") || Shown("Bike UI") || Shown("Game Over"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockRaceLevels"));
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void RaceCrashEndsTheGameASecondLaterWithTimeStopped()
    {
        StartLevel("OnRace", 2);
        Play("wait 3", "crash", "wait 0.9");
        Assert.False(Shown("Game Over"));
        Play("wait 0.2");
        Assert.True(Shown("Game Over"));
        // The race game over stops the game by setting the time scale to 0.
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Shown("Pause Button") || Shown("Lap") || Shown("Position") || Shown("Bike UI"));
        Assert.Equal(1, Printed("Unity Ads: video shown"));
    }

    [Fact]
    public void PauseStopsTimeAndResumesRestartsOrLeaves()
    {
        StartLevel("OnTimeAttack", 1);
        // Lines printed earlier in the launch are counted first, so the pause is checked to add
        // exactly one more failed interstitial attempt.
        int interstitials = Printed("Interstitial not loaded yet");
        Play("enter Start Line Player", "click PauseHandler.OnPauseClick");
        Assert.True(Shown("Pause Menu"));
        Assert.False(Shown("Bike UI") || Shown("Coins"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(interstitials + 1, Printed("Interstitial not loaded yet"));
        var paused = TimeLeft;
        Play("wait 2");
        // With the time scale at 0, two seconds of waiting leave the clock unchanged.
        Assert.Equal(paused, TimeLeft);

        Play("click PauseHandler.OnResumeClickPause", "wait 1");
        Assert.False(Shown("Pause Menu"));
        Assert.True(Shown("Bike UI") && Shown("Coins"));
        Assert.True(TimeLeft < paused);

        Play("click PauseHandler.OnPauseClick", "click PauseHandler.OnRestartClickPause", "wait 1");
        Assert.Equal("60.0", TextOf("Time Left"));
        // Restarting from pause puts the time scale back to 1 and reloads Time Attack 1 with a
        // full 60.0.
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("Pause Menu"));
        Assert.True(Shown("Time Attack 1"));
        Play("click PauseHandler.OnPauseClick", "click PauseHandler.OnMainMenuClickPause");
        Assert.True(Shown("Main Panel"));
    }

    [Fact]
    public void LevelCompleteNextReturnsToModeSelectAndRaceFinishMainMenuToTheMainPanel()
    {
        StartLevel("OnTimeAttack", 1);
        Play(WinLevel1);
        Play("click LevelCompleteHandler.OnNext");
        // Next on the level complete panel opens mode select, not the main panel.
        Assert.True(Shown("Mode Select"));
        Assert.False(Shown("Main Panel"));
        StartLevel("OnRace", 1);
        Play(WinRace);
        Play("click RaceScreenHandler.OnMainMenu");
        Assert.True(Shown("Main Panel"));
    }

    [Fact]
    public void DustAndSplashFollowTheRidersAndRidersFollowTheirSplines()
    {
        StartLevel("OnRace", 1);
        var bike = LevelHandler.playerTemp.transform;
        // At speed 60 both player effects are active and reach size 2; leaving the zones turns
        // them off.
        Play("ride 60 4 0", "stay Dust Zone Player", "stay Water Zone Player");
        Assert.Equal(2f, bike.GetChild(1).GetComponent<ParticleSystem>().startSize);
        Assert.Equal(2f, bike.GetChild(3).GetComponent<ParticleSystem>().startSize);
        Assert.True(bike.GetChild(1).gameObject.activeSelf && bike.GetChild(3).gameObject.activeSelf);
        Play("exit Dust Zone Player", "exit Water Zone Player");
        Assert.False(bike.GetChild(1).gameObject.activeSelf || bike.GetChild(3).gameObject.activeSelf);

        // Opponents use child 1 for dust, like the player, but child 0 for water, while the player
        // uses child 3.
        foreach (var (zone, child) in new[] { ("Dust Zone", 1), ("Water Zone", 0) })
        {
            Play($"stay {zone} Opponent1", $"stay {zone} Opponent2");
            Assert.True(Child("Opponent 1 Master", child).activeSelf && Child("Opponent 2 Master", child).activeSelf);
            // Only the sum of the two opponents' sizes is fixed at 2, not either size alone.
            Assert.Equal(2f, Child("Opponent 1 Master", child).GetComponent<ParticleSystem>().startSize
                + Child("Opponent 2 Master", child).GetComponent<ParticleSystem>().startSize);
            Play($"exit {zone} Opponent1", $"exit {zone} Opponent2");
            Assert.False(Child("Opponent 1 Master", child).activeSelf || Child("Opponent 2 Master", child).activeSelf);
        }

        // The spline follower changes its speed along the track.
        Find("Opponent 2").GetComponent<SplineController>().Speed = 25f;
        Play("wait 0.1");
        // Each opponent's animator speed float follows its spline speed: opponent 1 keeps 20 and
        // opponent 2 takes the 25 set above.
        Assert.Equal(20f, Find("Opponent 1").transform.GetChild(0).GetComponent<Animator>().GetFloat("speed"));
        Assert.Equal(25f, Find("Opponent 2").transform.GetChild(0).GetComponent<Animator>().GetFloat("speed"));
    }

    [Fact]
    public void MouseLookTurnsTheCameraWithPitchWithinLimits()
    {
        FreeRun();
        var camera = Find("Main Camera").transform;
        Play("look 1 2");
        // The numbers fit 15 degrees per unit of input: x 1 turns the yaw to 15, and y 2 tilts the
        // pitch to -30, read as 330.
        Assert.Equal(15f, camera.localEulerAngles.y, 3);
        Assert.Equal(330f, camera.localEulerAngles.x, 3);
        Play("look 0 10");
        // Ten more units would go far past -60, yet the pitch stops at 300, that is -60.
        Assert.Equal(300f, camera.localEulerAngles.x, 3);
        Play("look 0 -1");
        // One unit back from the limit gives -45, read as 315, so the pitch builds on its clamped
        // value.
        Assert.Equal(315f, camera.localEulerAngles.x, 3);
    }
}
