/*
 * Drives the game from standard input, turning each command line into one or more Engine.Frame
 * calls until the game quits or input ends. Start must run first, because it fills the scene table
 * and its frame builds the first scene. A missing argument, a bad number, an unknown key, object
 * or command throws, and Main prints the message with a usage line and reads on.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: starts at a scene and runs frames from typed commands, one a line.
/// </summary>
public static class Game
{
    public static void Main(string[] args)
    {
        // With no argument the game starts at build index 0, which Scenes.Register fills with
        // MainMenu.
        Start(args.Length > 0 ? args[0] : "0");
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine(e.Message + " Commands: click X Y, key NAME, wait S, send OBJECT METHOD, show");
            }
        }
    }

    /// <summary>Fills the scene table and plays the first frame of SCENE (a name or build index).</summary>
    public static void Start(string scene)
    {
        Scenes.Register();
        Engine.Quit = false;
        if (int.TryParse(scene, out int index))
        {
            Application.LoadLevel(index);
        }
        else
        {
            Application.LoadLevel(scene);
        }
        // LoadLevel only requests the scene, and this frame is what switches it in and starts its
        // objects.
        Engine.Frame();
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank or all-space line splits into no words and falls to the empty case.
        switch (words.Length > 0 ? words[0] : string.Empty)
        {
            case "click":
                Engine.Frame(null, (Number(words[1]), Number(words[2])));
                break;
            case "key":
                Engine.Frame(Enum.Parse<KeyCode>(words[1]));
                break;
            case "wait":
                // Seconds become whole frames at the fixed step, so wait 1 runs 50 frames, and the
                // loop stops early if the game quits.
                for (int frame = 0; frame < Math.Round(Number(words[1]) / Engine.TimeStep) && !Engine.Quit; frame++)
                {
                    Engine.Frame();
                }
                break;
            case "send":
                GameObject target = GameObject.Find(words[1]) ?? throw new ArgumentException("No object named " + words[1] + ".");
                target.transform.SendMessage(words[2], null);
                Engine.Frame();
                break;
            case "show":
                Engine.Draws.ForEach(Console.WriteLine);
                break;
            case "":
                break;
            default:
                throw new FormatException("Unknown command.");
        }
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
