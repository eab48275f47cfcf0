using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using ZombieTiktok;
using ZombieTiktok.Play;
using ZombieTiktok.Play.Card;

// The engine is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the host's scenes and plays them as a player would.</summary>
static class World
{
    static World()
    {
        PlayerPrefs.file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ZombieTiktok-tests-" + Environment.ProcessId + ".txt");
        Scenes.Register();
    }

    public static void Load(int scene)
    {
        Engine.Reset();
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>The play scene at a stage, after its deck is dealt.</summary>
    public static void Stage(int stage)
    {
        Base.curStage = stage;
        Load(2);
        Engine.Frame();
    }

    /// <summary>Runs host commands and returns what they printed.</summary>
    public static string Play(params string[] commands)
    {
        return Capture(() => { foreach (var c in commands) Host.Execute(c); });
    }

    /// <summary>What the action printed: the sounds, scene loads and looks.</summary>
    public static string Capture(Action action)
    {
        var saved = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(saved); }
        return output.ToString();
    }

    /// <summary>Base's saved data and tables as on a first start.</summary>
    public static void Fresh()
    {
        PlayerPrefs.DeleteAll();
        Base.MaxStage = 60;
        Base.LastStage = 1;
        Base.VolBGM = 0.2f;
        Base.VolSFX = 1;
        Base.Init();
    }

    /// <summary>The program's own saved data, beside it.</summary>
    public static readonly string ProgramPrefs = System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

    /// <summary>Starts the program at the lobby, types the commands and returns what it printed.</summary>
    public static string Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", "\"" + typeof(Host).Assembly.Location + "\" 1")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using (var program = Process.Start(start))
        {
            foreach (var c in commands) program.StandardInput.WriteLine(c);
            program.StandardInput.Close();
            var output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            return output;
        }
    }

    public static string Text(string path) { return Find(path).GetComponent<UnityEngine.UI.Text>().text; }

    public static GameObject Find(string path) { return GameObject.Find(path); }
    public static PlayCore Core { get { return Find("Manager").GetComponent<PlayCore>(); } }
    public static CardCore Cards { get { return Find("Cards").GetComponent<CardCore>(); } }

    /// <summary>The live cards of a type, in board order.</summary>
    public static Card[] Of(string type)
    {
        return Cards.card.Where(c => c.TYPE == type && c.isActive).ToArray();
    }

    /// <summary>Two live cards of a type: a pair when same is true, else two different ones.</summary>
    public static Card[] Two(string type, bool same = true)
    {
        var cards = Of(type);
        foreach (var a in cards)
            foreach (var b in cards)
                if (a != b && (a.ID == b.ID) == same) return new[] { a, b };
        throw new InvalidOperationException("no two " + type);
    }

    public static string Tap(params Card[] cards)
    {
        return Play(cards.Select(c => "tap \"" + Path(c.transform) + "\"").ToArray());
    }

    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

    /// <summary>Face down: the front image is drawn under the back.</summary>
    public static bool FaceDown(Card c) { return c.image.transform.GetSiblingIndex() == 0; }
}
