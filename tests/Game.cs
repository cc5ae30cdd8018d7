using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The example host on scene 0, started on an empty data folder (or the one given), with
/// the saved values "key=value" in place before the first frame.</summary>
public sealed class Game
{
    public readonly string Data;
    public readonly string Started;

    public Game(params string[] saved) : this(Directory.CreateTempSubdirectory("slingshot").FullName, saved) { }

    Game(string data, string[] saved)
    {
        // A new process would start with the game's own static references empty.
        foreach (FieldInfo f in typeof(Purchaser).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!f.IsLiteral && (f.FieldType.IsInterface || typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))) f.SetValue(null, null);
        Data = data;
        Host host = null;
        Started = Capture(() =>
        {
            host = new Host(data);
            foreach (string[] kv in saved.Select(s => s.Split('='))) PlayerPrefs.SetInt(kv[0], int.Parse(kv[1]));
            host.Run("frames 1");
        });
        this.host = host;
    }
    readonly Host host;

    /// <summary>The same machine started again, with what the game saved.</summary>
    public Game Again() { return new Game(Data, new string[0]); }

    static string Capture(Action action)
    {
        TextWriter before = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(before); }
        return output.ToString();
    }

    public string Do(params string[] commands) { return Capture(() => { foreach (string c in commands) host.Run(c); }); }

    public static GameObject Obj(string name) { return Host.Find(name); }
    public static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    /// <summary>Pulls the stone from the sling and lets it go, then slows it down past the sling.</summary>
    public string Launch(string stone)
    {
        return Do("down " + stone, "touch 250 300", "up " + stone, "speed " + stone + " 10 5", "frames 1", "speed " + stone + " 3 2", "frames 1");
    }
}
