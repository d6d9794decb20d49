using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts scenes as the player does, on fresh PlayerPrefs in a file of the tests' own.</summary>
static class Game
{
    [ModuleInitializer]
    internal static void Setup()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "tests-" + Environment.ProcessId + ".prefs"));
        Environment.SetEnvironmentVariable("PROMO_URL", "http://127.0.0.1:9/ads.json");
        Scenes.Register();
    }

    public static void Start(string scene = "loading", bool fresh = true)
    {
        if (fresh) PlayerPrefs.DeleteAll();
        Engine.errors.Clear();
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands) Assert.Equal("ok", Program.Run(command));
        Assert.Empty(Engine.errors);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }
}
