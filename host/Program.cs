// The start: does the Unity player's part. Builds the scene, keeps PlayerPrefs in a file, runs the
// frames, and reads typed commands from standard input, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = "game.prefs";
        string server = "http://127.0.0.1:5080/";
        // The arguments are read in pairs, so a final flag with no value is skipped, unknown flags
        // are ignored, and a repeated flag keeps its last value.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs") prefs = args[i + 1];
            if (args[i] == "--server") server = args[i + 1];
        }
        Start(prefs, server);
        string line;
        // Reading stops at the end of input, when the game requests quit, or when Run returns
        // false for "quit".
        while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Run(line)) break;
        }
    }

    /// <summary>Loads the scene with PlayerPrefs kept in the file given, and runs its first half second.</summary>
    public static void Start(string prefsPath, string serverUrl)
    {
        // The loop is cleared before the prefs path changes, so nothing from a previous scene runs
        // against the new prefs file.
        EngineLoop.Clear();
        PlayerPrefs.path = prefsPath;
        PlayerPrefs.Reload();
        Time.timeScale = 1f;
        // The loader ignores the scene index, so any scene load the game asks for rebuilds this
        // one scene with the same server address.
        EngineLoop.sceneLoader = index => Scene.Build(serverUrl);
        Scene.Build(serverUrl);
        EngineLoop.Wait(0.5f);
    }

    static GameObject Find(string name)
    {
        // The lookup only reports a missing object; callers must check the result, which is null
        // when no active object has that name.
        GameObject g = GameObject.Find(name);
        if (!g) Console.WriteLine("no active object '" + name + "'");
        return g;
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same on every machine locale.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one typed command; false after quit.</summary>
    public static bool Run(string line)
    {
        // A quoted run becomes one word without its quotes, and anything else splits on
        // whitespace; for example, click "Online Root" registerNickName gives ["click", "Online
        // Root", "registerNickName"].
        List<string> w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(x => x.Groups[1].Success ? x.Groups[1].Value : x.Value).ToList();
        if (w.Count == 0) return true;
        GameObject g;
        switch (w[0])
        {
            case "click" when w.Count >= 3:
                if ((g = Find(w[1])) != null)
                {
                    // An optional fourth word is passed as an int when it parses as one and as a
                    // string otherwise: "3" sends 3, "red" sends "red".
                    object arg = w.Count > 3 ? (int.TryParse(w[3], out int n) ? n : w[3]) : null;
                    g.SendMessage(w[2], arg);
                    EngineLoop.Frame();
                }
                break;
            // A word that is not a KeyCode name fails the guard and falls through to the help
            // text.
            case "key" when w.Count == 2 && Enum.TryParse(w[1], out KeyCode key):
                EngineLoop.Frame(key);
                break;
            case "wait" when w.Count == 2:
                EngineLoop.Wait(F(w[1]));
                break;
            case "touch" when w.Count == 3:
                // Both names are looked up before the check, so each missing one is reported.
                GameObject other = Find(w[2]);
                if ((g = Find(w[1])) != null && other != null)
                {
                    EngineLoop.Touch(g, other);
                    EngineLoop.Frame();
                }
                break;
            case "move" when w.Count == 5:
                if ((g = Find(w[1])) != null) g.transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4]));
                // A frame runs even when the object was not found.
                EngineLoop.Frame();
                break;
            case "type" when w.Count >= 2:
                // The remaining words are joined with single spaces; a quoted word keeps its inner
                // spacing. No frame runs, so the new value is only read by a later command.
                if ((g = Find(w[1])) != null) g.GetComponent<UIInput>().value = string.Join(" ", w.Skip(2));
                break;
            case "show":
                Console.WriteLine(Scene.Show());
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: click OBJECT METHOD [ARG] | key KEYCODE | wait SECONDS | touch OBJECT OTHER | move OBJECT X Y Z | type OBJECT TEXT | show | quit");
                break;
        }
        // The quit flag is checked after every command, because the frame a command runs can
        // itself request quit.
        if (EngineLoop.quitRequested) Console.WriteLine("Application.Quit: the game has quit");
        return !EngineLoop.quitRequested;
    }
}
