/*
 * Gives each test a fresh PlayerPrefs file and captures console output, so scenes can be started,
 * driven by text commands and their printed effects searched. Parallel test runs are turned off
 * because the console writer and Engine settings are shared by the whole process.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays scenes from the example's own table and commands, starting from no PlayerPrefs.
/// Run returns what the stand-in printed during those commands.
/// </summary>
public abstract class Play : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();

    protected Play()
    {
        // A new file name for each test instance keeps saved prefs from leaking between tests;
        // Dispose deletes the file.
        Engine.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "PlayerPrefs-" + Guid.NewGuid() + ".txt");
        Console.SetOut(output);
    }

    protected static void Start(string scene)
    {
        Game.Start(scene);
    }

    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            Game.Command(command);
        }
        return output.ToString();
    }

    protected static T Script<T>(string objectName) where T : Component
    {
        return GameObject.Find(objectName).Get<T>();
    }

    protected static bool Drawn(string name)
    {
        return Engine.Draws.Exists(d => d.EndsWith(" " + name));
    }

    protected static int Count(string text, string part)
    {
        // Split gives one more piece than there are matches: for example, "a-b-c" split on "-"
        // gives 3 pieces, so the count is 2.
        return text.Split(part).Length - 1;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(Engine.PlayerPrefsPath);
    }
}
