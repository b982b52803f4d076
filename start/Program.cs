/*
 * Runs the game without a window. Main parses option pairs, registers the scenes, queues scripted
 * input, loads the first scene, and steps frames until quit is set or the frame limit is reached,
 * then saves the preferences. ReadScript turns each script line of the form "frame command
 * arguments", with # starting a comment, into planned key, mouse, touch, axis or action events.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// ゲームの起動。シーンを登録し、入力スクリプトを読んで、フレームを回します。
/// </summary>
public static class Program
{
    public static bool quit;

    public static int Main(string[] args)
    {
        string scene = "rogo", input = null, prefs = "playerprefs.txt";
        int frames = -1;
        Application.platform = RuntimePlatform.LinuxPlayer;
        // Options come in pairs, and the loop stops before a lone last word, which the check below
        // rejects. An unknown option is reported first, and a repeated option keeps its last
        // value.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--scene": scene = args[i + 1]; break;
                case "--input": input = args[i + 1]; break;
                case "--frames": frames = int.Parse(args[i + 1]); break;
                case "--prefs": prefs = args[i + 1]; break;
                case "--platform": Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]); break;
                // Seeding happens during parsing, before any scene runs.
                case "--seed": UnityEngine.Random.InitState(int.Parse(args[i + 1])); break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        // Exit code 2 marks bad usage, and 0 marks a normal finish.
        if (args.Length % 2 != 0) { Console.Error.WriteLine("usage: Start [--scene NAME] [--input FILE] [--frames N] [--prefs FILE] [--platform NAME] [--seed N]"); return 2; }
        PlayerPrefs.UseFile(prefs);
        Scenes.Register();
        if (input != null) ReadScript(File.ReadAllLines(input));
        // After the first scene loads, frames step until quit is set or Host.frame reaches
        // --frames. A negative limit, which is the default, runs until quit.
        Host.LoadNow(scene);
        while (!quit && (frames < 0 || Host.frame < frames)) Host.Step();
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>入力スクリプト: 一行一命令 "FRAME press KEY" など。</summary>
    public static void ReadScript(string[] lines)
    {
        foreach (string raw in lines)
        {
            // Text after # is dropped, and blank lines are skipped.
            string l = raw.Split('#')[0].Trim();
            if (l == "") continue;
            // Splitting on null splits on any whitespace, and empty words are removed.
            string[] w = l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            int f = int.Parse(w[0]);
            switch (w[1])
            {
                // press passes 1 where hold passes its fourth word, as in "120 hold Space 30".
                case "press": Input.PlanKey(f, Enum.Parse<KeyCode>(w[2]), 1); break;
                case "hold": Input.PlanKey(f, Enum.Parse<KeyCode>(w[2]), int.Parse(w[3])); break;
                // click uses mouse button 0 and rclick uses 1. Coordinates parse with the
                // invariant culture, so "1.5" reads the same in every locale.
                case "click": Input.PlanMouse(f, 0, Num(w[2]), Num(w[3]), 1); break;
                case "rclick": Input.PlanMouse(f, 1, Num(w[2]), Num(w[3]), 1); break;
                case "touch": Input.PlanTouch(f, Num(w[2]), Num(w[3]), int.Parse(w[4])); break;
                case "axis": Input.PlanAxis(f, w[2], Num(w[3])); break;
                case "dump": Input.PlanAction(f, Host.Dump); break;
                case "quit": Input.PlanAction(f, () => quit = true); break;
                // An unknown command stops the run with the offending line in the message, and a
                // bad number throws from its parse.
                default: throw new FormatException("input script: unknown command in \"" + raw + "\"");
            }
        }
    }

    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
