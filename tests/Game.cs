/*
 * Drives scenes for the xUnit tests through shared static state, so tests run one at a time.
 * Before any test, a module initializer points PlayerPrefs at a per-process temporary file and
 * calls Scenes.Register; Start then clears or keeps the prefs, saves the given pairs, captures
 * console output in Log, loads the scene and calls Engine.Frame once, and Run checks each
 * command's reply.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts scenes as the player does, on PlayerPrefs in a file of the tests' own.</summary>
static class Game
{
    public static StringWriter Log = new StringWriter();

    [ModuleInitializer]
    internal static void Setup()
    {
        string prefs = Path.Combine(Path.GetTempPath(), "tests-" + Environment.ProcessId + ".prefs");
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => File.Delete(prefs);
        Environment.SetEnvironmentVariable("PROMO_URL", "http://127.0.0.1:9/ads.json");
        Scenes.Register();
    }

    /// <summary>Starts the scene; prefs ("key=value") are saved first, on fresh PlayerPrefs unless kept.</summary>
    public static void Start(string scene = "loading", bool fresh = true, params string[] prefs)
    {
        if (fresh) PlayerPrefs.DeleteAll();
        // Splits at the first '=', so "k=a=b" saves "a=b" under "k"; a pair with no '=' throws.
        foreach (string p in prefs) PlayerPrefs.SetString(p.Substring(0, p.IndexOf('=')), p.Substring(p.IndexOf('=') + 1));
        Log = new StringWriter();
        Console.SetOut(Log);
        Engine.errors.Clear();
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>A later start of the game, with the first egg chosen.</summary>
    public static void Later(params string[] prefs)
    {
        // The caller's pairs are saved after these three, so one with the same key overrides its
        // default.
        Start("loading", true, new[] { "firstLoad=1", "starts_count=2", "eggMaterial=egg_free1" }.Concat(prefs).ToArray());
    }

    public static void Run(params string[] commands)
    {
        // Stops at the first reply other than "ok"; engine errors are checked only after all
        // commands.
        foreach (string command in commands) Assert.Equal("ok", Program.Run(command));
        Assert.Empty(Engine.errors);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static T Get<T>(string name) { return Engine.Roots().SelectMany(r => r.GetComponentsInChildren<T>(true)).First(c => ((Component)(object)c).name == name); }
    public static string Text(string name) { return Get<Text>(name).text; }
    public static string Ago(double minutes) { return DateTime.Now.AddMinutes(-minutes).ToString(); }
    public static gameScript Script { get { return Get<gameScript>("game"); } }
}
