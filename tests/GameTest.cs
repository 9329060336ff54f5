using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch: nothing saved, the statics at their first values and the main
/// menu awake; it then plays the example's commands and reads the scene, the saved values and the output.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        foreach (var type in typeof(LevelHandler).Assembly.GetTypes()
            .Concat(new[] { typeof(BikeControl), typeof(BikeCamera), typeof(BikeAnimation), typeof(Advertisement) }))
        {
            ResetStatics(type);
        }
        Time.timeScale = 1f;
        Console.SetOut(output);
        Program.Launch();
    }

    protected static void ResetStatics(Type type)
    {
        foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsInitOnly && !f.IsLiteral))
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
    }

    protected static void Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Run(line);
        }
    }

    protected static void StartLevel(string mode, int level, int bike = 1)
    {
        Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler." + mode);
        for (int i = 1; i < bike; i++)
        {
            Play("click BikeScreenHandler.OnNextBike");
        }
        Play("click MinCanvasHandler.OnNextClick",
            (mode == "OnRace" ? "click MinCanvasHandler.RaceLevelHandler " : "click MinCanvasHandler.LevelHandler ") + level,
            "click MinCanvasHandler.OnOkClick", "wait 2");
    }

    /// <summary>Time attack level 1 from its start line to the level-complete panel.</summary>
    protected static readonly string[] WinLevel1 =
        { "enter Start Line Player", "enter Point 3 Player", "enter Point 2 Player", "enter Finish Player", "wait 3" };

    /// <summary>A race from its countdown to first place and the race finish screen.</summary>
    protected static readonly string[] WinRace =
        { "wait 3", "enter Lap Point Player", "enter Last Point Player", "enter Finish Line Player", "wait 3.1" };

    protected static void FreeRun() => Play("click MinCanvasHandler.OnPlayClick", "click ModeHandler.OnFreeMode", "wait 2");

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
    protected static GameObject Child(string name, int index) => Find(name).transform.GetChild(index).gameObject;
    protected static bool Locked(int bike)
    {
        var shown = Find("Bike Select").GetComponent<BikeScreenHandler>().bikes[bike - 1].transform;
        return shown.GetChild(2).gameObject.activeSelf || shown.GetChild(3).gameObject.activeSelf || shown.GetChild(4).gameObject.activeSelf;
    }
    protected static float TimeLeft => float.Parse(TextOf("Time Left"));
    protected int Printed(string line) => output.ToString().Split('\n').Count(l => l.Trim() == line);
}
