// Does the engine's part for the game: registers both scenes, loads "Main Menu", then runs each line of
// standard input as one command followed by one frame. The commands are listed in README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Set by the Application.quitting handler that Main adds; Application.Quit raises it, and Main
    /// tests the flag before reading each line, so input after the quitting command is never read.
    /// </summary>
    static bool quit;

    public static void Main()
    {
        Application.quitting += () => quit = true;
        Launch();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // A malformed line, such as "click" alone or a number that will not parse, throws out
            // of Run; printing it keeps the loop reading, and a throw from the command skips that
            // line's frame.
            try
            {
                Run(line);
            }
            catch (Exception error)
            {
                Console.WriteLine(error);
            }
        }
    }

    /// <summary>Starts the game on the main menu, awake, as a launch does.</summary>
    public static void Launch()
    {
        SceneManager.Register("Main Menu", Scenes.MainMenu);
        SceneManager.Register("Game", Scenes.Game);
        // Boot builds the scene at once but runs no frame; the RunFrame after it gives the menu's
        // scripts their Awake, Start and first Update before any command is read.
        Engine.Boot("Main Menu");
        Engine.RunFrame();
    }

    /// <summary>Runs one command, then one frame.</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "click":
                Click(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "enter":
            case "stay":
            case "exit":
                // Every word between the command and the last is the object name, so names with
                // spaces work: "enter Start Line Player" sends OnTriggerEnter to "Start Line" from
                // the collider tagged "Player".
                Trigger(words[0], string.Join(" ", words.Skip(1).SkipLast(1)), words.Last());
                break;
            case "wait":
                // Counting the frame at the end of Run, round(seconds × 60) frames run: "wait 2"
                // gives 120, so this loop runs 119 and the last one follows; "wait 0" still runs
                // one frame. Each frame is 1/60 second at time scale 1.
                for (int frame = 1; frame < Math.Round(Number(words[1]) * 60); frame++)
                {
                    Engine.RunFrame();
                }
                break;
            case "ride":
                // These statics stay set for every later frame until the next ride; the gear is
                // truncated to int, so "2.7" becomes 2.
                BikeControl.speedTemp = Number(words[1]);
                BikeControl.gearTemp = (int)Number(words[2]);
                BikeCamera.angleTemp = Number(words[3]);
                break;
            case "crash":
                BikeAnimation.crashed = true;
                break;
            case "look":
                // The engine clears every axis at the end of each frame, so this look lasts only
                // for the one frame that follows.
                Input.SetAxis("Mouse X", Number(words[1]));
                Input.SetAxis("Mouse Y", Number(words[2]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                // Returning here skips the frame, so an unknown command leaves the game untouched.
                return;
        }
        Engine.RunFrame();
    }

    /// <summary>
    /// Parsing with the invariant culture reads "1.5" the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static string Number(float value) => Math.Round(value, 3).ToString(CultureInfo.InvariantCulture);

    /// <summary>A button: calls the method, with an int or a string argument, on the named component of an active object.</summary>
    static void Click(string target, string argument)
    {
        // The target reads "Type.Method": names[0] is compared with the short class name of every
        // MonoBehaviour on active objects, and the first match wins.
        var names = target.Split('.');
        var behaviour = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == names[0]);
        var method = behaviour?.GetType().GetMethod(names[1]);
        if (method == null)
        {
            Console.WriteLine("No active button for " + target);
            return;
        }
        var parameters = method.GetParameters();
        // Only the first parameter gets an argument: an int parameter parses the word, any other
        // type takes the word itself, which is null when none was given.
        object[] arguments = parameters.Length == 0 ? null
            : new[] { parameters[0].ParameterType == typeof(int) ? int.Parse(argument) : (object)argument };
        method.Invoke(behaviour, arguments);
    }

    /// <summary>A collision: the trigger message on the active object, from the active collider with the tag.</summary>
    static void Trigger(string kind, string objectName, string tag)
    {
        var target = GameObject.Find(objectName);
        var collider = GameObject.FindWithTag(tag)?.GetComponent<Collider>();
        if (target == null || collider == null)
        {
            Console.WriteLine("No active " + (target == null ? "object " + objectName : "collider tagged " + tag));
            return;
        }
        target.SendMessage(kind == "enter" ? "OnTriggerEnter" : kind == "stay" ? "OnTriggerStay" : "OnTriggerExit", collider);
    }

    /// <summary>Every active object, indented under its parent, with its text where it has one and what the
    /// screen would show of its components.</summary>
    static void Show()
    {
        // Roots are objects with no parent; FindObjectsOfType already leaves out inactive ones, so
        // an inactive root hides its whole subtree.
        foreach (var root in Object.FindObjectsOfType<GameObject>().Where(o => o.transform.parent == null))
        {
            Show(root.transform, "");
        }
    }

    static void Show(Transform shown, string indent)
    {
        var text = shown.GetComponent<Text>();
        var state = new List<string>();
        var angles = shown.localEulerAngles;
        if (angles.x != 0f || angles.y != 0f || angles.z != 0f)
        {
            state.Add($"rotation {Number(angles.x)} {Number(angles.y)} {Number(angles.z)}");
        }
        if (text != null && !text.color.Equals(Color.white))
        {
            state.Add($"colour {Number(text.color.r)} {Number(text.color.g)} {Number(text.color.b)}");
        }
        var particles = shown.GetComponent<ParticleSystem>();
        if (particles != null)
        {
            state.Add("size " + Number(particles.startSize));
        }
        var spline = shown.GetComponent<SplineController>();
        if (spline != null)
        {
            state.Add((spline.enabled ? "moving" : "stopped") + ", speed " + Number(spline.Speed));
        }
        var animator = shown.GetComponent<Animator>();
        if (animator != null)
        {
            state.Add("animation speed " + Number(animator.GetFloat("speed")));
        }
        var bike = shown.GetComponent<BikeControl>();
        if (bike != null && !bike.activeControl)
        {
            state.Add("control off");
        }
        var body = shown.GetComponent<Rigidbody>();
        if (body != null && body.isKinematic)
        {
            state.Add("frozen");
        }
        Console.WriteLine(indent + shown.gameObject.name + (text == null ? "" : ": " + text.text)
            + (state.Count == 0 ? "" : " (" + string.Join(", ", state) + ")"));
        for (int i = 0; i < shown.childCount; i++)
        {
            if (shown.GetChild(i).gameObject.activeSelf)
            {
                Show(shown.GetChild(i), indent + "  ");
            }
        }
    }
}
