// Stand-in for the Unity player, the host's part and no more: it makes the boot object with the
// project's start component and runs the engine's frame loop at 30 frames a second until the app
// quits (Ctrl+C, or after --seconds N).
using System;
using System.Diagnostics;
using System.Threading;
using FantasyNeverDie.unity;
using UnityEngine;

public static class PlayerMain
{
    public static int Main(string[] args)
    {
        double seconds = double.MaxValue;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--seconds")
                seconds = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
        }
        bool cancel = false;
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; cancel = true; };

        new GameObject("Boot").AddComponent<AppStart>();

        Stopwatch clock = Stopwatch.StartNew();
        while (!Engine.QuitRequested)
        {
            Engine.RunFrames(1);
            if (cancel || clock.Elapsed.TotalSeconds >= seconds)
                Application.Quit();
            int wait = 33 - (int)(clock.ElapsedMilliseconds % 33);
            Thread.Sleep(wait);
        }
        Engine.RunFrames(1);
        return 0;
    }
}
