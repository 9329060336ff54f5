/*
 * Covers the main menu one part per test: the launch grant and interstitial, the main panel
 * buttons, settings, mode select, the bike shop, rewarded videos, the level lists, the objective
 * screen, loading and the coin label. GameTest starts each test from a fresh launch with nothing
 * saved, so TotalCash begins at the 1000 granted on opening. Tests move between panels by clicking
 * handler methods through Play, then check which panels are found, the saved values and the
 * printed ad, URL and quit lines. Program.Launch is called again when a test needs a restart with
 * values saved beforehand.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each part of the main menu.</summary>
public class MainMenuTests : GameTest
{
    [Fact]
    public void OpeningGrantsCoinsOnceAndShowsTheMainPanelWithAnInterstitial()
    {
        // A fresh launch grants 1000 coins and shows one interstitial.
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, Printed("Interstitial shown"));
        Assert.True(Shown("Main Panel"));
        Assert.False(Shown("Mode Select"));

        PlayerPrefs.SetInt("TotalCash", 300);
        Program.Launch();
        // Relaunching with 300 saved keeps 300, so the grant only happens once.
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void MainPanelPlaysExitsAndOpensPages()
    {
        Play("click MinCanvasHandler.OnExitClick");
        Assert.True(Shown("Exit Prompt"));
        // Opening the exit prompt tries an interstitial, which is not loaded at that point.
        Assert.Equal(1, Printed("Interstitial not loaded yet"));
        Play("click MinCanvasHandler.OnNoExit");
        Assert.False(Shown("Exit Prompt"));
        Play("click MinCanvasHandler.OnMoreGames", "click MinCanvasHandler.OnRateUs",
            "click MinCanvasHandler.OnGame1 https://one", "click MinCanvasHandler.OnGame2 https://two", "click MinCanvasHandler.OnGame3 https://three");
        Assert.Equal(1, Printed("Open URL: https://play.google.com/store/apps/developer?id=Example+Studio"));
        Assert.Equal(1, Printed("Open URL: https://play.google.com/store/apps/details?id=com.example.water.dirt.bike.racing"));
        Assert.Equal(1, Printed("Open URL: https://one"));
        Assert.Equal(1, Printed("Open URL: https://two"));
        Assert.Equal(1, Printed("Open URL: https://three"));
        Play("click MinCanvasHandler.OnExitClick", "click MinCanvasHandler.OnYesExit");
        // Choosing yes on the exit prompt prints Quit once.
        Assert.Equal(1, Printed("Quit"));

        // Relaunching after the quit shows the menu again, and Play opens mode select.
        Program.Launch();
        Play("click MinCanvasHandler.OnPlayClick");
        Assert.True(Shown("Mode Select"));
        Assert.False(Shown("Main Panel"));
    }

    [Fact]
    public void SettingsOpenCloseAndTiltHidesTheSteeringButtons()
    {
        Play("click SettingsHandler.OnSettings");
        Assert.True(Shown("Settings Panel"));
        Play("click SettingsHandler.OnClose");
        Assert.False(Shown("Settings Panel"));
        Play("click SettingsHandler.OnSettings", "click SettingsHandler.OnTilt");
        // Choosing tilt also closes the settings panel.
        Assert.False(Shown("Settings Panel"));

        FreeRun();
        Assert.True(Shown("Bike UI"));
        // With tilt chosen, the free-run Bike UI no longer shows the left and right steering
        // buttons.
        Assert.False(Shown("Left Button"));
        Assert.False(Shown("Right Button"));
    }

    [Fact]
    public void ModeSelectGoesToLoadingOrBikeSelectAndBack()
    {
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnRace");
        Assert.True(Shown("Bike Select"));
        Assert.False(Shown("Mode Select"));
        Play("click MinCanvasHandler.OnBackClick", "click ModeHandler.OnTimeAttack");
        Assert.True(Shown("Bike Select"));
        // Race and time attack both lead to bike select, and across both only one video ad line is
        // printed.
        Assert.Equal(1, Printed("Unity Ads: video shown"));

        Play("click MinCanvasHandler.OnBackClick", "click ModeHandler.OnBack");
        Assert.True(Shown("Main Panel"));
        Assert.False(Shown("Mode Select"));
        // Back from mode select returns to the main panel and tries one interstitial.
        Assert.Equal(1, Printed("Interstitial not loaded yet"));

        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnFreeMode");
        // Free mode skips bike select and goes straight to the loading screen.
        Assert.True(Shown("Loading Screen"));
        Assert.False(Shown("Mode Select"));
    }

    [Fact]
    public void BikeShopCyclesBikesAndBuysWithEnoughCoins()
    {
        // Each step: the button, the coins to have before it, the bike then on screen and whether Next shows.
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnTimeAttack");
        Assert.Equal("1000", TextOf("Shop Coins"));
        // On bike 1 Previous wraps to bike 3. Buying bike 2 with 5999 leaves it locked with Next
        // hidden, while 6000 buys it. Bike 3 is bought with 8000, and buying bike 1, which is
        // already open, changes nothing.
        foreach (var (button, cash, bike, next) in new[] {
            ("OnPreviousBike", 1000, "3", false), ("OnPreviousBike", 1000, "2", false), ("OnBuy", 5999, "2", false),
            ("OnPreviousBike", 0, "1", true), ("OnNextBike", 0, "2", false), ("OnNextBike", 0, "3", false),
            ("OnBuy", 8000, "3", true), ("OnNextBike", 0, "1", true), ("OnBuy", 8000, "1", true),
            ("OnNextBike", 0, "2", true), ("OnBuy", 6000, "2", true), ("OnNextBike", 0, "3", true),
            ("OnPreviousBike", 0, "2", true), ("OnPreviousBike", 0, "1", true), ("OnPreviousBike", 0, "3", true) })
        {
            PlayerPrefs.SetInt("TotalCash", cash);
            Play("click BikeScreenHandler." + button);
            // Only one of the three bike objects should be shown, so the joined digits name the
            // bike on screen.
            Assert.Equal(bike, string.Concat(new[] { "1", "2", "3" }.Where(i => Shown("Bike " + i))));
            Assert.Equal(next, Shown("Next Button"));
        }
        Assert.True(Shown("Low Cash"));
        // After bikes 2 and 3 are bought, BikesUnlocked reads 3 and neither bike shows any of its
        // lock children.
        Assert.Equal(3, PlayerPrefs.GetInt("BikesUnlocked"));
        Assert.Equal("0", TextOf("Shop Coins"));
        Assert.False(Locked(2) || Locked(3));
    }

    [Fact]
    public void VideoGivesCoinsWhenReadyElseSaysNoVideo()
    {
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnTimeAttack", "click BikeScreenHandler.OnWatchVideo");
        Assert.True(Shown("Video Box"));
        Play("click BikeScreenHandler.OnCross");
        Assert.False(Shown("Video Box"));

        Play("click BikeScreenHandler.OnWatchVideo", "click BikeScreenHandler.VideoButton");
        // A finished video adds 200 coins, from 1000 to 1200, and refreshes the shop label.
        Assert.Equal(1200, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("1200", TextOf("Shop Coins"));
        Assert.False(Shown("Video Box"));
        Assert.False(Shown("No Video"));

        // A video skipped or closed early gives nothing, and an ad service that is not set up has none ready.
        Advertisement.skipped = true;
        // Skipping sets Advertisement.skipped, so this video gives no coins.
        Play("click BikeScreenHandler.VideoButton");
        // Resetting Advertisement's statics puts the ad service back to not set up, so the next
        // video request finds none ready and shows No Video.
        ResetStatics(typeof(Advertisement));
        Play("click BikeScreenHandler.OnWatchVideo", "click BikeScreenHandler.VideoButton");
        Assert.Equal(1200, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(Shown("No Video"));
        Assert.False(Shown("Video Box"));
    }

    [Fact]
    public void NextOpensTheModesLevelListAndEachBackGoesOnePanelBack()
    {
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnTimeAttack", "click MinCanvasHandler.OnNextClick");
        Assert.True(Shown("Level Select"));
        Assert.False(Shown("Bike Select"));
        // Each back button returns exactly one panel: level select to bike select, then bike
        // select to mode select.
        Play("click MinCanvasHandler.OnBackLevelClick");
        Assert.True(Shown("Bike Select"));
        Assert.False(Shown("Level Select"));

        Play("click MinCanvasHandler.OnBackClick");
        Assert.True(Shown("Mode Select"));
        Assert.False(Shown("Bike Select"));
        Play("click ModeHandler.OnRace", "click MinCanvasHandler.OnNextClick");
        Assert.True(Shown("Race Level Select"));
        // Choosing race after time attack in the same session leaves the video ad line counted
        // once.
        Assert.Equal(1, Printed("Unity Ads: video shown"));
        Play("click MinCanvasHandler.OnBackRaceLevel");
        Assert.True(Shown("Bike Select"));
        Assert.False(Shown("Race Level Select"));
    }

    [Fact]
    public void LevelListsMakeTheUnlockedEntriesPlayable()
    {
        PlayerPrefs.SetInt("UnlockLevels", 2);
        PlayerPrefs.SetInt("UnlockRaceLevels", 3);
        // The relaunch is needed so the level lists are built from the unlock values saved just
        // before.
        Program.Launch();
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnTimeAttack", "click MinCanvasHandler.OnNextClick");
        // Child 0 is active on entries up to the saved unlock and child 1 on entries after it:
        // level 2 of 2 is playable and level 3 is not.
        Assert.True(Child("Level 2", 0).activeSelf);
        Assert.False(Child("Level 2", 1).activeSelf);
        Assert.False(Child("Level 3", 0).activeSelf);
        Assert.True(Child("Level 3", 1).activeSelf);

        Play("click MinCanvasHandler.OnBackLevelClick", "click MinCanvasHandler.OnBackClick", "click ModeHandler.OnRace", "click MinCanvasHandler.OnNextClick");
        Assert.True(Child("Race Level 3", 0).activeSelf);
        Assert.False(Child("Race Level 3", 1).activeSelf);
        // With 3 saved for races, race level 4 shows child 1, the same state as time attack level
        // 3.
        Assert.True(Child("Race Level 4", 1).activeSelf);
    }

    [Fact]
    public void PickingALevelShowsItsObjectiveAndOkLoads()
    {
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnTimeAttack", "click MinCanvasHandler.OnNextClick",
            "click MinCanvasHandler.LevelHandler 2");
        // Picking a level opens that level's objective and tries an interstitial.
        Assert.True(Shown("Time Attack 2 Objective"));
        Assert.False(Shown("Level Select"));
        Assert.Equal(1, Printed("Interstitial not loaded yet"));

        Play("click MinCanvasHandler.OnBackObjClick");
        Assert.False(Shown("Objective Screen"));
        Assert.True(Shown("Level Select"));
        Play("click MinCanvasHandler.LevelHandler 1");
        Assert.True(Shown("Time Attack 1 Objective"));
        // After going back, picking level 1 shows its own objective and not the one for level 2.
        Assert.False(Shown("Time Attack 2 Objective"));

        Play("click MinCanvasHandler.OnOkClick");
        Assert.False(Shown("Objective Screen"));
        Assert.True(Shown("Loading Screen"));
    }

    [Fact]
    public void LoadingFillsTheBarThenLoadsTheGame()
    {
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnFreeMode", "wait 1");
        // One second in, the loading bar is part filled, between 0.6 and 0.99, and the game is not
        // loaded yet.
        Assert.InRange(Find("Loading Bar").GetComponent<Image>().fillAmount, 0.6f, 0.99f);
        Assert.False(Shown("Levels"));

        Play("wait 1");
        // After two seconds in total the level root and the free-run content are loaded.
        Assert.True(Shown("Levels"));
        Assert.True(Shown("Free Run"));
    }

    [Fact]
    public void CoinLabelShowsTheSavedCoinsAndRefreshes()
    {
        Assert.Equal("1000", TextOf("Coins"));
        PlayerPrefs.SetInt("TotalCash", 1500);
        Play("wait 5");
        // The coin label does not pick up a saved change at once: five seconds later it still
        // shows 1000.
        Assert.Equal("1000", TextOf("Coins"));
        Play("wait 6");
        // By eleven seconds in total the label has refreshed to the saved 1500.
        Assert.Equal("1500", TextOf("Coins"));
    }
}
