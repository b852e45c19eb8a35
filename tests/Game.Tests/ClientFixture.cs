using System;
using System.Collections.Generic;
using FantasyNeverDie.unity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game server stand-in and the client once for the whole run, as the player does.
/// </summary>
public class ClientFixture
{
    public static readonly GameServerStub Server;
    public static List<string> Log { get { return LogWriter.Lines; } }

    static ClientFixture()
    {
        // Sent as the client connects, before its tables are loaded.
        Server = new GameServerStub("[{\"msg\": \"MSGS2C_MOYIN_DECOMPOSITION\", \"fields\": {\"msgtype\": 3, \"addMoYinExp\": 70}}]");
        Server.Start(0);
        Console.SetOut(new LogWriter(Console.Out));
        // The base config names the stand-in's port while the client connects.
        string config = Application.streamingAssetsPath + "/BaseConfig.unity3d";
        string original = System.IO.File.ReadAllText(config);
        System.IO.File.WriteAllText(config, System.Text.RegularExpressions.Regex.Replace(original, "GameServer=\"[^\"]*\"", "GameServer=\"127.0.0.1:" + Server.Port + "\""));
        try
        {
            new GameObject("Boot").AddComponent<AppStart>();
            Engine.RunUntil(() => AppState.CurState == EAppState._02_DataInitialize, 300);
            Engine.RunFrames(30);
        }
        finally
        {
            System.IO.File.WriteAllText(config, original);
        }
    }

    /// <summary>Runs frames in real time until cond holds (the sockets and the web stand-in answer on
    /// their own threads); false when ms pass first.</summary>
    public static bool Until(Func<bool> cond, int ms = 3000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (!cond())
        {
            if (DateTime.Now > end)
                return false;
            Engine.RunFrames(1);
            System.Threading.Thread.Sleep(2);
        }
        return true;
    }

    /// <summary>Runs frames until the stand-in has printed a message of that name, and returns it.</summary>
    public static string WaitSent(string name, int ms = 3000)
    {
        string found = null, line;
        Until(() =>
        {
            while (found == null && Server.Received.TryDequeue(out line))
            {
                if (line.StartsWith(name + " "))
                    found = line;
            }
            return found != null;
        }, ms);
        return found;
    }

    /// <summary>True when a line of the client's log since mark contains text.</summary>
    public static bool Logged(int mark, string text)
    {
        lock (Log)
        {
            for (int i = mark; i < Log.Count; i++)
                if (Log[i].Contains(text))
                    return true;
        }
        return false;
    }

    public static int Mark
    {
        get { lock (Log) return Log.Count; }
    }

    public static void ClearSent()
    {
        string line;
        while (Server.Received.TryDequeue(out line)) { }
    }
}

/// <summary>Keeps each line the client writes to the console.</summary>
class LogWriter : System.IO.TextWriter
{
    public static readonly List<string> Lines = new List<string>();
    readonly System.IO.TextWriter inner;

    public LogWriter(System.IO.TextWriter inner)
    {
        this.inner = inner;
    }

    public override System.Text.Encoding Encoding
    {
        get { return inner.Encoding; }
    }

    public override void WriteLine(string value)
    {
        lock (Lines)
            Lines.Add(value);
    }
}

[CollectionDefinition("Client")]
public class ClientCollection : ICollectionFixture<ClientFixture>
{
}
