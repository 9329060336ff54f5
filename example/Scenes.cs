// The game's two scenes, "Main Menu" and "Game", as the engine would load them from their scene files: every
// object that the scripts reach, with the names, tags and child order that they expect, each script on the
// object that it serves, with its fields wired. There is no art: the button clip is a blank placeholder.
using System.Collections.Generic;
using System.Linq;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void MainMenu()
    {
        // One blank clip serves as buttonClip for every handler in this scene.
        var click = new AudioClip();
        Make("Main Camera").AddComponent<AudioSource>();
        Make("Adcalling").AddComponent<GoogleMobileAdsDemoScript>();
        Make("UnityAds").AddComponent<UnityAdHandler>();

        // Every panel is a child of Canvas made inactive, so Find, FindObjectsOfType and the show
        // command skip it and all beneath it, and the engine awakes none of its scripts, until it
        // is activated.
        var canvas = Make("Canvas");
        var menu = canvas.AddComponent<MinCanvasHandler>();
        menu.buttonClip = click;
        menu.mainMenu = Make("Main Panel", canvas, false);
        // Coins sits under Main Panel, so its CoinsHandler wakes only once Main Panel is active.
        var coins = Label("Coins", menu.mainMenu);
        coins.gameObject.AddComponent<CoinsHandler>().coins = coins;
        menu.exitScreen = Make("Exit Prompt", canvas, false);
        menu.modeSelect = Make("Mode Select", canvas, false);
        menu.bikeSelect = Make("Bike Select", canvas, false);
        menu.levelSelect = Make("Level Select", canvas, false);
        menu.levels = Entries(menu.levelSelect, "Level", 3);
        menu.raceLevelSelect = Make("Race Level Select", canvas, false);
        menu.raceLevels = Entries(menu.raceLevelSelect, "Race Level", 5);
        menu.objectiveScreen = Make("Objective Screen", canvas, false);
        // Eight objectives in a fixed order: index 0 to 2 are "Time Attack 1 Objective" to "Time
        // Attack 3 Objective", and index i from 3 to 7 is "Race i−2 Objective", so index 3 is Race
        // 1 and index 7 is Race 5.
        menu.objectiveScreen.AddComponent<ObjectiveHandler>().objective = Enumerable.Range(0, 8)
            .Select(i => Make(i < 3 ? $"Time Attack {i + 1} Objective" : $"Race {i - 2} Objective", menu.objectiveScreen, false))
            .ToArray();
        menu.loadingScreen = Make("Loading Screen", canvas, false);
        menu.loadingScreen.AddComponent<LoadingBarHandler>().loadingBar = Make("Loading Bar", menu.loadingScreen).AddComponent<Image>();

        // ModeHandler sits on Mode Select itself and gets the same panel objects that
        // MinCanvasHandler holds, so both act on one set of panels.
        var mode = menu.modeSelect.AddComponent<ModeHandler>();
        mode.buttonClip = click;
        mode.bikeSelect = menu.bikeSelect;
        mode.modeSelect = menu.modeSelect;
        mode.loadingScreen = menu.loadingScreen;
        mode.mainMenu = menu.mainMenu;

        // Children 2 to 4 of a bike are its lock overlay; the first bike is owned from the start.
        var shop = menu.bikeSelect.AddComponent<BikeScreenHandler>();
        shop.buttonClip = click;
        shop.coins = Label("Shop Coins", menu.bikeSelect);
        // A bike's children are Model 0, Specs 1, Lock 2, Price 3 and Buy Button 4; i runs from 1
        // to 3.
        shop.bikes = Enumerable.Range(1, 3).Select(i =>
        {
            var bike = Make("Bike " + i, menu.bikeSelect);
            Make("Model", bike);
            Make("Specs", bike);
            Make("Lock", bike, i != 1);
            Make("Price", bike, i != 1);
            Make("Buy Button", bike, i != 1);
            return bike;
        }).ToArray();
        shop.nextButton = Make("Next Button", menu.bikeSelect);
        shop.lowCash = Make("Low Cash", menu.bikeSelect, false);
        shop.videoBox = Make("Video Box", menu.bikeSelect, false);
        shop.noVideo = Make("No Video", menu.bikeSelect, false);

        // The panel is a child of the object holding SettingsHandler, and starts inactive under an
        // active parent.
        var settings = Make("Settings", canvas).AddComponent<SettingsHandler>();
        settings.buttonClip = click;
        settings.settings = Make("Settings Panel", settings.gameObject, false);
    }

    public static void Game()
    {
        var click = new AudioClip();
        Make("Master").AddComponent<AudioSource>();
        Make("Main Camera").AddComponent<MouseLook>();
        Make("Adcalling").AddComponent<GoogleMobileAdsDemoScript>();
        Make("UnityAds").AddComponent<UnityAdHandler>();
        Make("Video Offer", Make("Video Master"), false);
        Make("Dust Zone").AddComponent<DustParticlesHandler>();
        Make("Water Zone").AddComponent<PlayerWaterEffectHandler>();

        // Bike UI is one inactive root; its BikeUIHandler and every handler given bikeUI below
        // share this object.
        var bikeUI = Make("Bike UI", null, false);
        var speedometer = bikeUI.AddComponent<BikeUIHandler>();
        speedometer.speed = Label("Speed", bikeUI);
        speedometer.gear = Label("Gear", bikeUI);
        speedometer.needle = Make("Needle", bikeUI).AddComponent<Image>();
        speedometer.buttons = new[] { Make("Left Button", bikeUI), Make("Right Button", bikeUI) };

        var raceTimer = Label("Race Timer", null);
        // Lap holds Lap Label (child 0, text "Lap") and Lap Number (child 1, empty); this one Lap
        // object goes to the pause handler, the level handler and each race's handlers.
        var lap = Make("Lap");
        Label("Lap Label", lap, "Lap");
        Label("Lap Number", lap);
        var position = Label("Position", null);
        position.gameObject.AddComponent<PositionMasterHandler>().position = position;
        var winText = Label("Win Text", null, "", false).gameObject;
        var gameOver = Make("Game Over", null, false);
        gameOver.AddComponent<EndGameHandler>();
        var levelComplete = Make("Level Complete", null, false);
        levelComplete.AddComponent<LevelCompleteHandler>().buttonClip = click;
        var raceFinish = Make("Race Finish", null, false);
        var raceScreen = raceFinish.AddComponent<RaceScreenHandler>();
        raceScreen.buttonClip = click;
        raceScreen.bikeUI = bikeUI;

        var pauseButton = Make("Pause Button");
        var pause = pauseButton.AddComponent<PauseHandler>();
        pause.buttonClip = click;
        pause.pauseMenu = Make("Pause Menu", null, false);
        pause.lapText = lap;
        pause.positionText = position.gameObject;
        pause.bikeUI = bikeUI;
        pause.coins = Make("Coins");

        // The three checkpoints serve every time attack level, each level in its own order.
        var point1 = Make("Point 1", null, false).AddComponent<Point1Handler>();
        var point2 = Make("Point 2", null, false).AddComponent<Point2Handler>();
        var point3 = Make("Point 3", null, false).AddComponent<Point3Handler>();
        point1.point2 = point2.gameObject;
        point3.point1 = point1.gameObject;
        point3.point2 = point2.gameObject;

        var canvasTimer = Make("Canvas Timer");
        var timer = canvasTimer.AddComponent<TimerHandler>();
        timer.buttonClip = click;
        // Sixty seconds; Time starts inactive, with Time Label (child 0, text "Time") and Time
        // Left (child 1).
        timer.timeLimit = 60f;
        timer.timeText = Make("Time", canvasTimer, false);
        Label("Time Label", timer.timeText, "Time");
        Label("Time Left", timer.timeText);
        timer.point1 = point1.gameObject;
        timer.point2 = point2.gameObject;
        timer.point3 = point3.gameObject;
        timer.gameOver = gameOver;
        timer.pauseButton = pauseButton;
        timer.bikeUI = bikeUI;

        var levels = Make("Levels");
        var handler = levels.AddComponent<LevelHandler>();
        handler.canvasTimer = canvasTimer;
        handler.bikeUI = bikeUI;
        handler.raceTmer = raceTimer.gameObject;
        handler.lapText = lap;
        handler.position = position.gameObject;
        handler.checkPoint1 = point1.gameObject;
        handler.checkPoint2 = point2.gameObject;
        handler.checkPoint3 = point3.gameObject;
        // Levels' children end up as Free Run 0, Time Attack 1 to 3 at 1 to 3 and Race 1 to 5 at 4
        // to 8; the free run bike is made active but stays inactive in the hierarchy until Free
        // Run is.
        Bike("Bike", Make("Free Run", levels, false), true);
        // Player bikes are added three per level in creation order, time attacks 1 to 3 then races
        // 1 to 5, so handler.player holds 24 and bike i of time attack n sits at 3(n−1)+i−1, race
        // n counting as level n+3; the free run bike is not in it.
        var players = new List<GameObject>();
        // Two per race, so race n's opponent k sits at 2(n−1)+k−1 among ten.
        var opponents = new List<GameObject>();

        // A time attack level's child 2 is its return point; its three bikes follow its other parts.
        GameObject TimeAttack(int number, out GameObject start, out GameObject finish, out GameObject fireworks)
        {
            var level = Make("Time Attack " + number, levels, false);
            start = Make("Start Line", level);
            finish = Make("Finish", level, false);
            Make("Return Point", level);
            fireworks = Make("Finish Fireworks", level, false);
            players.AddRange(Enumerable.Range(1, 3).Select(i => Bike("Bike " + i, level, false)));
            return level;
        }

        // Level1End, Level2End and Level3End take the same parts.
        void Finish(dynamic end, GameObject fireworks)
        {
            // end is dynamic, so each assignment binds by field name at run time: a field the end
            // class lacks throws RuntimeBinderException when the scene is built, not at compile
            // time.
            end.levelFinish = levelComplete;
            end.pauseButton = pauseButton;
            end.timer = timer.timeText;
            end.bikeUI = bikeUI;
            end.winText = winText;
            end.fireworks = fireworks;
        }

        handler.level1 = TimeAttack(1, out var start1, out var finish1, out var fireworks1);
        // The start lines of time attacks 1 and 2 hold Point 3; time attack 3's holds Point 1.
        start1.AddComponent<Level1Start>().checkPoint3 = point3.gameObject;
        Finish(finish1.AddComponent<Level1End>(), fireworks1);

        handler.level2 = TimeAttack(2, out var start2, out var finish2, out var fireworks2);
        start2.AddComponent<Level2Start>().checkPoint3 = point3.gameObject;
        Finish(finish2.AddComponent<Level2End>(), fireworks2);

        handler.level3 = TimeAttack(3, out var start3, out var finish3, out var fireworks3);
        start3.AddComponent<Level3Start>().checkPoint1 = point1.gameObject;
        Finish(finish3.AddComponent<Level3End>(), fireworks3);

        // These links come after the third TimeAttack call, since finish2 and finish3 exist only
        // once their levels are made.
        point1.finish2 = finish2;
        point2.finish1 = finish1;
        point2.finish3 = finish3;
        // The barriers hang under Time Attack 3: Barriers 1 starts active, 2 and 3 inactive, and
        // Point 1 and Point 2 hold the one Barriers 2 object.
        point1.restrictions1 = Make("Barriers 1", handler.level3);
        point1.restrictions2 = point2.restrictions2 = Make("Barriers 2", handler.level3, false);
        point2.restrictions3 = Make("Barriers 3", handler.level3, false);

        var races = new GameObject[5];
        for (int number = 1; number <= 5; number++)
        {
            var race = races[number - 1] = Make("Race " + number, levels, false);
            // Race Control carries RaceTimerHandler, CrashHandler and one lap handler, so a
            // message sent to it reaches all three.
            var control = Make("Race Control", race);
            control.AddComponent<RaceTimerHandler>().raceTimer = raceTimer;
            var crash = control.AddComponent<CrashHandler>();
            crash.gameOver = gameOver;
            crash.pauseButton = pauseButton;
            crash.lap = lap;
            crash.position = position.gameObject;
            crash.bikeUI = bikeUI;
            Make("Start Gate", race).AddComponent<RaceStartHandler>();
            var finish = Make("Finish Line", race, false);
            var lapPoint = Make("Lap Point", race);
            // Only race 3 uses Race3Handler and two barrier sets, A active and B inactive, both
            // held by the switch and by the lap point's spawner together with the finish line.
            if (number == 3)
            {
                var laps = control.AddComponent<Race3Handler>();
                laps.lapText = lap;
                laps.position = position.gameObject;
                var barriers = Make("Barriers A", race);
                var otherBarriers = Make("Barriers B", race, false);
                var remover = Make("Barrier Switch", race).AddComponent<RestrictionRemover>();
                remover.restriction = barriers;
                remover.restriction2 = otherBarriers;
                var spawner = lapPoint.AddComponent<RestrictionSpawner>();
                spawner.finishActivator = finish;
                spawner.restriction = barriers;
                spawner.restriction2 = otherBarriers;
            }
            else
            {
                // In the other races the lap point's LapCPointHandler holds the finish line and
                // the lap handler holds the lap point.
                var laps = control.AddComponent<RaceHandler>();
                laps.lapText = lap;
                laps.position = position.gameObject;
                laps.lapcheckPoint = lapPoint;
                lapPoint.AddComponent<LapCPointHandler>().finishActivator = finish;
            }
            var lastPoint = Make("Last Point", race);
            lastPoint.AddComponent<PositionCalculation>().position = position;
            var line = finish.AddComponent<RaceFinishHandler>();
            line.RaceFinishScreen = raceFinish;
            line.winText = winText;
            line.lapText = lap;
            line.position = position.gameObject;
            line.pauseButton = pauseButton;
            line.gameOver = gameOver;
            line.lastPoint = lastPoint;
            line.bikeUI = bikeUI;

            // An opponent's master holds its splash (child 0) and dust (child 1); the rider follows its spline speed.
            for (int k = 1; k <= 2; k++)
            {
                // The tags repeat in every race; FindWithTag returns the first match active in the
                // hierarchy, so with one race active a tag picks that race's opponent.
                var master = Make($"Opponent {k} Master", race, true, $"Opp{k}Master");
                Make("Splash", master, false).AddComponent<ParticleSystem>();
                Make("Dust", master, false).AddComponent<ParticleSystem>();
                var opponent = Make("Opponent " + k, master, true, "Opponent" + k);
                opponent.AddComponent<Collider>();
                // 22 − 2k gives opponent 1 speed 20 and opponent 2 speed 18.
                opponent.AddComponent<SplineController>().Speed = 22f - 2f * k;
                var rider = Make("Rider", opponent);
                rider.AddComponent<Animator>();
                rider.AddComponent<EnemyAnimationHandler>().oppPlayer = opponent;
                opponents.Add(opponent);
            }
            players.AddRange(Enumerable.Range(1, 3).Select(i => Bike("Bike " + i, race, false)));
        }
        handler.raceLevel1 = races[0];
        handler.raceLevel2 = races[1];
        handler.raceLevel3 = races[2];
        handler.raceLevel4 = races[3];
        handler.raceLevel5 = races[4];
        handler.player = players.ToArray();
        handler.opponent = opponents.ToArray();
    }

    /// <summary>A player bike: child 0 its collider, 1 dust, 3 water splash, 5 fireworks.</summary>
    static GameObject Bike(string name, GameObject parent, bool active)
    {
        // The root is tagged "Player Master" and its collider "Player"; Body and Wheels, the
        // children the summary leaves out, sit at 2 and 4.
        var bike = Make(name, parent, active, "Player Master");
        bike.AddComponent<BikeControl>();
        bike.AddComponent<BikeAnimation>();
        bike.AddComponent<Rigidbody>();
        Make("Bike Collider", bike, true, "Player").AddComponent<Collider>();
        Make("Dust", bike, false).AddComponent<ParticleSystem>();
        Make("Body", bike);
        Make("Water Splash", bike, false).AddComponent<ParticleSystem>();
        Make("Wheels", bike);
        Make("Fireworks", bike, false);
        return bike;
    }

    /// <summary>A level list: each entry's child 0 is its playable button and child 1 its locked overlay; the first is playable.</summary>
    static GameObject[] Entries(GameObject list, string name, int count) =>
        Enumerable.Range(1, count).Select(i =>
        {
            var entry = Make(name + " " + i, list);
            Make("Play", entry, i == 1);
            Make("Locked", entry, i != 1);
            return entry;
        }).ToArray();

    /// <summary>
    /// Parts join the parent's child list in call order, so call order sets every child index that
    /// the scripts and summaries rely on; each object joins the engine's object list when
    /// constructed, before it is parented or deactivated.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent?.transform);
        made.SetActive(active);
        return made;
    }

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        var label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
