using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the host's scene with typed commands, as a player would, with PlayerPrefs in a file of
/// the test's own; what the game prints is kept in Output.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected readonly string prefsPath = Path.GetTempFileName();
    protected string serverUrl = "http://127.0.0.1:9/";

    protected GameTest()
    {
        Console.SetOut(output);
    }

    protected string Output { get { return output.ToString(); } }

    /// <summary>Sets PlayerPrefs as a saved game would have them, then starts the game.</summary>
    protected void Start(params (string key, object value)[] prefs)
    {
        PlayerPrefs.path = prefsPath;
        PlayerPrefs.Reload();
        foreach (var (key, value) in prefs)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value);
        }
        Program.Start(prefsPath, serverUrl);
        Do("wait 0.5");
        // Offline, the start-up check opens the connection error; the player closes it.
        if (Main.firstconnectionErrorOpenFlag) Do("click MainObj firstconnectionErrorFirstOut", "wait 0.5");
    }

    /// <summary>Runs the commands; returns what they printed.</summary>
    protected string Do(params string[] commands)
    {
        int from = output.ToString().Length;
        foreach (string c in commands) Program.Run(c);
        return output.ToString().Substring(from);
    }

    protected string Show() { return Do("show"); }

    protected static MainScript Main { get { return GameObject.Find("MainObj").GetComponent<MainScript>(); } }

    protected static string Panels(string show) { return show.Split('\n').First(l => l.StartsWith("panels:")); }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsPath);
        Assert.DoesNotContain("Exception:", output.ToString());
    }
}
