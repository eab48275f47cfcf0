using System;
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
        var saved = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { foreach (var c in commands) Host.Execute(c); }
        finally { Console.SetOut(saved); }
        return output.ToString();
    }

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
