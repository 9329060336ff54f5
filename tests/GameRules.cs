/*
 * Checks the game scene's rules across modes, levels and bikes by driving a fresh launch with text
 * commands, then reading the scene, the saved values and the printed lines. StartLevel clicks from
 * the main menu to a loaded level, Play runs commands such as enter, stay, ride, wait, crash and
 * click in the given order, and Shown, TextOf and Printed read back the outcome. The saved keys
 * TotalCash, UnlockLevels and UnlockRaceLevels, together with statics on LevelHandler,
 * BikeAnimation and MinCanvasHandler, carry results from one screen to the next, so each assertion
 * depends on the commands before it.
 */
using System.Linq;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the game scene's jobs rest on.</summary>
public class GameRules : GameTest
{
    [Fact]
    public void EachLevelAndBikeSetsUpItsOwnPlayerOpponentsAndHud()
    {
        // Each tuple is the mode's click name, its number of levels and the index of its first
        // player slot: time attack uses slots 0 to 8 and race uses slots 9 to 23.
        foreach (var (mode, levels, first) in new[] { ("OnTimeAttack", 3, 0), ("OnRace", 5, 9) })
        {
            bool race = mode == "OnRace";
            for (int level = 1; level <= levels; level++)
            {
                for (int bike = 1; bike <= 3; bike++)
                {
                    // Relaunching puts the menu back at the main panel before each mode, level and
                    // bike combination, so each pass starts from the same screen.
                    Program.Launch();
                    StartLevel(mode, level, bike);
                    var handler = Find("Levels").GetComponent<LevelHandler>();
                    // Three bikes per level, laid out level by level: race level 2 with bike 3
                    // gives 9 + 3 + 2 = 14, and time attack level 3 with bike 1 gives 0 + 6 + 0 =
                    // 6.
                    int player = first + 3 * (level - 1) + bike - 1;
                    for (int i = 0; i < handler.player.Length; i++)
                    {
                        // Exactly one slot, the computed one, may be active; every other player
                        // object must stay inactive.
                        Assert.Equal(i == player, handler.player[i].activeSelf);
                    }
                    // The level root is named by mode and number, for example "Race 4" or "Time
                    // Attack 2".
                    Assert.True(Shown((race ? "Race " : "Time Attack ") + level) && Shown("Bike UI"));
                    Assert.Equal(!race, Find("Canvas Timer").GetComponent<TimerHandler>().enabled);
                    Assert.Equal(!race, Shown("Time"));
                    // Count(Shown) counts how many of the three race HUD objects are found: all
                    // three in a race and none in time attack.
                    Assert.Equal(race ? 3 : 0, new[] { "Lap", "Position", "Race Timer" }.Count(Shown));
                    if (race)
                    {
                        // Races record the chosen player object in LevelHandler.playerTemp, and
                        // its control stays off until the countdown ends.
                        Assert.Equal(handler.player[player], LevelHandler.playerTemp);
                        Assert.False(LevelHandler.playerTemp.GetComponent<BikeControl>().activeControl);
                        // Opponents come in pairs per race level: level 3 takes opponent slots 4
                        // and 5.
                        Assert.Equal((handler.opponent[2 * level - 2], handler.opponent[2 * level - 1]), (LevelHandler.opp1Temp, LevelHandler.opp2Temp));
                    }
                    else
                    {
                        // Time attack keeps the Return Point object hidden.
                        Assert.False(Shown("Return Point"));
                    }
                }
            }
        }
    }

    [Fact]
    public void GearShowsReverseWhenMovingInGearZeroOrLessAndNeutralUpToSpeedOne()
    {
        FreeRun();
        var gear = Find("Gear").GetComponent<Text>();
        Play("ride 20 0 0");
        // Speed 20 in gear 0 must read as reverse, in red.
        Assert.Equal(("R", Color.red), (gear.text, gear.color));
        Play("ride 1 3 0");
        // Speed 1 in gear 3 still reads as neutral, in white, which sets the upper end of the
        // neutral band.
        Assert.Equal(("N", Color.white), (gear.text, gear.color));
    }

    [Theory]
    [InlineData("Dust Zone", 1)]
    [InlineData("Water Zone", 3)]
    public void EffectSizeFollowsSpeedBandsAndExactly50KeepsTheLastSize(string zone, int child)
    {
        FreeRun();
        // On the player bike, child 1 holds the dust effect and child 3 holds the water effect.
        var effect = GameObject.FindWithTag("Player Master").transform.GetChild(child).GetComponent<ParticleSystem>();
        // The steps run in order, so each speed is read against the size the step before it left:
        // 50 after 49 stays at 1.6, 50 after 29 stays at 1, 9 gives 0 and 51 gives 2.
        foreach (var (speed, size) in new[] { (49f, 1.6f), (50f, 1.6f), (29f, 1f), (50f, 1f), (9f, 0f), (51f, 2f) })
        {
            Play($"ride {speed} 3 0", $"stay {zone} Player");
            Assert.Equal(size, effect.startSize);
        }
    }

    [Theory]
    [InlineData(2, "Point 3", "Point 1", 3)]
    [InlineData(3, "Point 1", "Point 2", 0)]
    public void LevelsTwoAndThreeTakeTheirOwnCheckpointsToTheirFinish(int level, string first, string second, int unlocked)
    {
        StartLevel("OnTimeAttack", level);
        Play("enter Start Line Player", "wait 0.5");
        // Crossing the start line starts the 60-second clock, so 0.5 s later about 59.5 remains.
        Assert.InRange(TimeLeft, 59.4f, 59.6f);
        Assert.False(Shown("Start Line"));
        Play($"enter {first} Player", $"enter {second} Player", "wait 0.1");
        // Each checkpoint adds 10 s: 59.5 - 0.1 + 20 = 79.4.
        Assert.InRange(TimeLeft, 79.3f, 79.5f);
        Assert.False(Shown(first) || Shown(second));
        // The finish is entered twice, yet TotalCash only reaches 1500 (the 1000 granted at launch
        // plus 500) and the ad shows once, so the second entry must award nothing.
        Play("enter Finish Player", "enter Finish Player");
        Assert.StartsWith("Congratulations", TextOf("Win Text"));
        Assert.True(Shown("Finish Fireworks"));
        Assert.False(Shown("Time"));
        Assert.True(GameObject.FindWithTag("Player Master").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, Printed("Unity Ads: video shown"));
        Play("wait 3.1");
        Assert.True(Shown("Level Complete"));
        Assert.False(Shown("Win Text") || Shown("Finish Fireworks") || Shown("Bike UI") || Shown("Pause Button"));
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalCash"));
        // Winning level 2 sets UnlockLevels to 3, while winning level 3 leaves it at 0 on a fresh
        // save.
        Assert.Equal(unlocked, PlayerPrefs.GetInt("UnlockLevels"));
        Play("click LevelCompleteHandler.OnRestart", "wait 1");
        // After a restart the clock shows 60.0 again, because it stays still until the start line
        // is crossed.
        Assert.Equal("60.0", TextOf("Time Left"));
    }

    [Fact]
    public void LevelThreeMovesTheBarriersAtEachCheckpoint()
    {
        StartLevel("OnTimeAttack", 3);
        Play("enter Start Line Player", "enter Point 1 Player");
        // The tuples read Barriers 1, 2 and 3 in order; after Point 1 only the second set is
        // shown.
        Assert.Equal((false, true, false), (Shown("Barriers 1"), Shown("Barriers 2"), Shown("Barriers 3")));
        Play("enter Point 2 Player");
        Assert.Equal((false, false, true), (Shown("Barriers 1"), Shown("Barriers 2"), Shown("Barriers 3")));
    }

    [Fact]
    public void ReplayingAnEarlierLevelNeverLowersTheUnlock()
    {
        PlayerPrefs.SetInt("UnlockLevels", 3);
        StartLevel("OnTimeAttack", 1);
        Play(WinLevel1);
        // A level 1 win on its own would set UnlockLevels to 2, so keeping 3 shows that the value
        // is only ever raised.
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevels"));
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void TimeRunningOutEndsTheRunAndTakesPrecedenceOverACrash()
    {
        StartLevel("OnTimeAttack", 1);
        Play("enter Start Line Player", "wait 60");
        // When the clock runs out, the time text goes empty and the bike turns kinematic.
        Assert.Equal("", TextOf("Time Left"));
        Assert.True(GameObject.FindWithTag("Player Master").GetComponent<Rigidbody>().isKinematic);
        // A crash after the timeout still gives only the one ad. The Bike UI stays shown here,
        // while a crash-only game over hides it, so the timeout path is the one that ran.
        Play("crash", "wait 2");
        Assert.Equal(1, Printed("Unity Ads: video shown"));
        Assert.True(Shown("Game Over"));
        Assert.False(Shown("Pause Button"));
        Assert.True(Shown("Bike UI"));
    }

    [Fact]
    public void VideoOfferYesGoesOnAndNoEndsTheRun()
    {
        StartLevel("OnTimeAttack", 1);
        // OnYes plays a rewarded video and sets BikeAnimation.watched, and the run goes on without
        // a game over.
        Play("enter Start Line Player", "click TimerHandler.OnYes", "wait 2");
        Assert.True(BikeAnimation.watched);
        Assert.Equal(1, Printed("Unity Ads: rewardedVideo shown"));
        Assert.False(Shown("Game Over"));
        Play("click TimerHandler.OnNo", "wait 1.1");
        Assert.True(Shown("Game Over"));
        // Declining the offer ends the run a little over a second later and hides the Bike UI.
        Assert.False(Shown("Bike UI"));
    }

    [Fact]
    public void GameOverRestartStopsTheClockAndMainMenuLeaves()
    {
        StartLevel("OnTimeAttack", 1);
        // The crash needs 1.1 s for the game over panel to appear before its restart button can be
        // clicked.
        Play("enter Start Line Player", "crash", "wait 1.1", "click TimerHandler.OnRestart", "wait 1");
        Assert.Equal("60.0", TextOf("Time Left"));
        Assert.False(Shown("Game Over"));
        Play("click TimerHandler.OnMainMenu");
        Assert.True(Shown("Main Panel"));
    }

    [Fact]
    public void RaceThreeHasItsOwnLapCheckpointAndBarriers()
    {
        StartLevel("OnRace", 3);
        // A three-second countdown must end before lap and barrier triggers count.
        Play("wait 3");
        Assert.Equal("1", TextOf("Lap Number"));
        Play("enter Barrier Switch Player");
        // The tuples read Barriers A and Barriers B; the switch trigger shows B and hides A, and
        // the lap point swaps them back.
        Assert.Equal((false, true), (Shown("Barriers A"), Shown("Barriers B")));
        Play("enter Lap Point Player");
        Assert.Equal((true, false), (Shown("Barriers A"), Shown("Barriers B")));
        Assert.Equal("2", TextOf("Lap Number"));
        Assert.False(Shown("Lap Point"));
        Assert.True(Shown("Finish Line"));
    }

    [Fact]
    public void PlaceCountsEveryArrivalButShowsOnlyThePlayers()
    {
        // Every third arrival starts the count again.
        StartLevel("OnRace", 1);
        // Arrivals run opp1, player, opp2, player, opp1, player. The player's first arrival is the
        // 2nd, so it shows 2. The 3rd arrival restarts the count, making the next player arrival
        // 1. Then opp1 is 2 and the player is 3.
        foreach (var (opponent, place) in new[] { ("Opponent1", "2"), ("Opponent2", "1"), ("Opponent1", "3") })
        {
            Play("enter Last Point " + opponent);
            // An opponent arriving does not change the shown place; only the player's own arrival
            // writes it.
            Assert.NotEqual(place, TextOf("Position"));
            Play("enter Last Point Player");
            Assert.Equal(place, TextOf("Position"));
        }
        Play("enter Lap Point Player", "enter Finish Line Player", "wait 2.1");
        Assert.Equal(1, Printed("Unity Ads: video shown"));
        Assert.True(Shown("Game Over"));
        Assert.False(Shown("Race Finish") || Shown("Pause Button"));
        // Finishing third leads to game over instead of the race finish screen and leaves
        // UnlockRaceLevels at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockRaceLevels"));
    }

    [Theory]
    [InlineData(1, 4, 4)]
    [InlineData(5, 5, 5)]
    public void RaceWinNeverLowersTheUnlockAndStopsAtTheLastLevel(int level, int unlocked, int expected)
    {
        PlayerPrefs.SetInt("UnlockRaceLevels", unlocked);
        StartLevel("OnRace", level);
        // WinRace waits out the countdown, passes the lap point and the last point first, then
        // crosses the finish.
        Play(WinRace);
        Assert.True(Shown("Race Finish"));
        // A race 1 win with 4 already saved stays 4, and a win on race 5, the last level, stays at
        // 5.
        Assert.Equal(expected, PlayerPrefs.GetInt("UnlockRaceLevels"));
    }

    [Fact]
    public void PauseFreezesTheRaceCountdownAndResumeBringsBackTheRaceHud()
    {
        StartLevel("OnRace", 1);
        Play("click PauseHandler.OnPauseClick", "wait 3");
        // While paused the countdown does not advance: after three seconds it still reads 3, and
        // the lap and position HUD is hidden.
        Assert.Equal("3", TextOf("Race Timer"));
        Assert.False(Shown("Lap") || Shown("Position"));
        Play("click PauseHandler.OnResumeClickPause", "wait 1");
        Assert.Equal("2", TextOf("Race Timer"));
        Assert.True(Shown("Lap") && Shown("Position"));
        // One second after resuming the countdown reads 2, so opponent 1's spline follower is
        // still off.
        Assert.False(Find("Opponent 1").GetComponent<SplineController>().enabled);
        Play("click PauseHandler.OnPauseClick", "click PauseHandler.OnRestartClickPause", "wait 1.1");
        Assert.Equal("2", TextOf("Race Timer"));
        Play("click PauseHandler.OnPauseClick", "click PauseHandler.OnMainMenuClickPause");
        // StartLevel's own 2-second wait covers the loading screen, so one more second after it
        // gives countdown 2 on a fresh start too.
        StartLevel("OnRace", 1);
        Play("wait 1");
        Assert.Equal("2", TextOf("Race Timer"));
    }

    [Fact]
    public void RaceFinishNextOpensModeSelectAndRestartReplays()
    {
        StartLevel("OnRace", 2);
        Play(WinRace);
        // Restarting from the race finish screen reloads the same race, and 1.1 s later its
        // countdown is at 2.
        Play("click RaceScreenHandler.OnRestart", "wait 1.1");
        Assert.True(Shown("Race 2"));
        Assert.Equal("2", TextOf("Race Timer"));
        Play(WinRace);
        Play("click RaceScreenHandler.OnNext");
        Assert.True(Shown("Mode Select"));
    }

    [Fact]
    public void LevelCompleteRestartReplaysAndMainMenuOpensTheMainPanel()
    {
        StartLevel("OnTimeAttack", 1);
        Play(WinLevel1);
        Play("click LevelCompleteHandler.OnRestart", "wait 1");
        Assert.Equal("60.0", TextOf("Time Left"));
        Assert.False(Shown("Level Complete"));
        Play(WinLevel1);
        Play("click LevelCompleteHandler.OnMainMenu");
        Assert.True(Shown("Main Panel"));
    }

    [Fact]
    public void EndOfGameRestartReplaysAndMainMenuClearsTheMode()
    {
        StartLevel("OnRace", 1);
        // EndGameHandler's restart reloads the same race with the countdown running again.
        Play("wait 3", "crash", "wait 1.1", "click EndGameHandler.OnRestartClick");
        Assert.True(Shown("Race 1"));
        Assert.False(Shown("Game Over"));
        Play("wait 3");
        Assert.Equal("Go Go Go...!!", TextOf("Race Timer"));
        Play("crash", "wait 1.1", "click EndGameHandler.OnMainMenuClick");
        Assert.True(Shown("Main Panel"));
        // Leaving to the main menu clears the static race flag.
        Assert.False(MinCanvasHandler.race);
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnTimeAttack");
        // A crash leaves the time scale at 0, and starting a new time attack run must bring it
        // back to 1.
        Assert.Equal(1f, Time.timeScale);
    }
}
