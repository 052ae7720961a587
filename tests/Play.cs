/*
 * Base for every test class here. The constructor points the game's data folder at a fresh
 * temporary directory through an environment variable, wipes PlayerPrefs and captures the console.
 * Dispose gives the console back and deletes the directory. Parallel runs are disabled because the
 * console, PlayerPrefs and Session are static and shared. The helpers wrap Session.Run and look
 * objects up by name in the host.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test gets its own persistentDataPath, cleared PlayerPrefs, and the game's printed output.
/// </summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter ();
    /// <summary>
    /// A new GUID per instance keeps each test's folder apart.
    /// </summary>
    protected readonly string Data = Path.Combine (Path.GetTempPath (), "tapshooter-" + Guid.NewGuid ());

    protected Play ()
    {
        Environment.SetEnvironmentVariable ("TAPSHOOTER_DATA", Data);
        PlayerPrefs.DeleteAll ();
        Console.SetOut (output);
    }

    public void Dispose ()
    {
        Console.SetOut (console);
        if (Directory.Exists (Data)) Directory.Delete (Data, true);
    }

    protected string Output => output.ToString ();

    protected static void Run (params string[] lines)
    {
        foreach (string line in lines) Session.Run (line);
    }

    // Starts the game and presses Play.
    protected static void GamePlay (params string[] lines)
    {
        Session.Start ();
        // A tenth of a second passes after Play before the caller's lines run.
        Run ("send MainGame Play", "wait 0.1");
        Run (lines);
    }

    protected static GameObject Find (string name) => Host.Objects ().FirstOrDefault (o => o.name == name);
    protected static bool Active (string name) => Host.Objects ().Any (o => o.name == name && o.activeInHierarchy);
    /// <summary>
    /// Find yields null when no object matches, so Text then throws.
    /// </summary>
    protected static string Text (string name) => Find (name).GetComponent<Text> ().text;
    protected static int Count (string name) => Host.Objects ().Count (o => o.name == name);
    protected static Player_Script Player => Player_Script.Instance;
}
