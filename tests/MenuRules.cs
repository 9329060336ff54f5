/*
 * Each test seeds PlayerPrefs where needed, replays a scripted sequence of menu clicks through
 * Play, then checks which objects are shown, which bikes are locked, what cash is left or what was
 * printed. Play, Shown, Locked, Printed, Find and FreeRun come from GameTest, and these tests only
 * combine them.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the main menu's jobs rest on.</summary>
public class MenuRules : GameTest
{
    [Fact]
    public void ArrowsAfterTiltKeepTheSteeringButtons()
    {
        Play("click SettingsHandler.OnTilt", "click SettingsHandler.OnSettings", "click SettingsHandler.OnArrows");
        Assert.False(Shown("Settings Panel"));
        FreeRun();
        Assert.True(Shown("Left Button") && Shown("Right Button"));
    }

    [Fact]
    public void TheThirdBikeNeeds8000()
    {
        // 7999 is one short of the 8000 price in the test name, so Buy must fail and leave the
        // cash unchanged.
        PlayerPrefs.SetInt("TotalCash", 7999);
        // Going back from the first bike is expected to wrap around to bike 3, the one Locked(3)
        // checks.
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnRace", "click BikeScreenHandler.OnPreviousBike", "click BikeScreenHandler.OnBuy");
        Assert.True(Shown("Low Cash"));
        Assert.Equal(7999, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(Locked(3));
    }

    [Fact]
    public void OwnedBikesShowUnlockedAtTheNextVisit()
    {
        // With two bikes owned, bike 2 must show as unlocked and bike 3 as still locked.
        PlayerPrefs.SetInt("BikesUnlocked", 2);
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnRace", "click BikeScreenHandler.OnNextBike");
        Assert.False(Locked(2));
        Assert.True(Shown("Next Button"));
        Play("click BikeScreenHandler.OnNextBike");
        Assert.True(Locked(3));
    }

    [Fact]
    public void NextWithNoModeOpensNoPanel()
    {
        // Back is expected to clear the Race choice, so Next has no mode and must open none of the
        // three select panels.
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnRace", "click MinCanvasHandler.OnBackClick", "click MinCanvasHandler.OnNextClick");
        Assert.False(Shown("Level Select") || Shown("Race Level Select") || Shown("Bike Select"));
    }

    [Fact]
    public void RaceLevelOneShowsTheFourthObjectiveAndBackHidesIt()
    {
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnRace", "click MinCanvasHandler.OnNextClick",
            "click MinCanvasHandler.RaceLevelHandler 1");
        // Index 3 is the fourth objective, which race level 1 must activate.
        Assert.True(Find("Objective Screen").GetComponent<ObjectiveHandler>().objective[3].activeSelf);
        Assert.False(Shown("Race Level Select"));
        Assert.False(Shown("Time Attack 1 Objective"));
        // Opening the level prints the interstitial message exactly once.
        Assert.Equal(1, Printed("Interstitial not loaded yet"));
        Play("click MinCanvasHandler.OnBackObjClick");
        Assert.True(Shown("Race Level Select"));
        Assert.False(Shown("Objective Screen"));
        // Back must also deactivate that fourth objective; the check goes through the parent
        // MinCanvasHandler's objectiveScreen field.
        Assert.False(Find("Race Level Select").transform.parent.GetComponent<MinCanvasHandler>().objectiveScreen
            .GetComponent<ObjectiveHandler>().objective[3].activeSelf);
    }
}
