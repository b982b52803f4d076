using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start program does, from a scene and an input script, and keeps the log.</summary>
public class Play
{
    /// <summary>
    /// Each Play writes its settings to its own temporary file.
    /// </summary>
    public readonly List<string> log = new List<string>();
    public readonly string prefs = Path.GetTempFileName();

    public Play(string scene, string script = "", RuntimePlatform platform = RuntimePlatform.LinuxPlayer, string prefsText = "")
    {
        // Host, PlayerPrefs and the game statics are process-wide, so tests must not run in
        // parallel. The assembly attribute above turns that off.
        Host.Reset();
        Host.output = log.Add;
        Program.quit = false;
        // A fixed seed makes random spawns and picks repeat from run to run.
        UnityEngine.Random.InitState(1);
        Application.platform = platform;
        // Settings are written before the scene loads so the game reads them at start.
        File.WriteAllText(prefs, prefsText);
        PlayerPrefs.UseFile(prefs);
        Scenes.Register();
        Program.ReadScript(script.Split('\n'));
        Host.LoadNow(scene);
    }

    public Play Run(int frames)
    {
        // Stops early once the game quits, and returns this so runs can be chained.
        for (int i = 0; i < frames && !Program.quit; i++) Host.Step();
        return this;
    }

    /// <summary>Runs until the log has a line containing text (at most limit frames).</summary>
    public Play Until(string text, int limit = 2000)
    {
        for (int i = 0; i < limit && !Has(text); i++) Host.Step();
        // On failure the message carries the last 30 log lines.
        Assert.True(Has(text), "never logged: " + text + "\n" + string.Join("\n", log.TakeLast(30)));
        return this;
    }

    public bool Has(string text) { return log.Any(l => l.Contains(text)); }
    public string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
    public static GameObject Find(string name) { return GameObject.Find(name); }
}
