// The start: loads the scenes, runs frames and takes a player's typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        // Must precede LoadScene, which runs the builder at Engine.scenes[index].
        Scenes.Register();
        Application.version = "1.0";
        // The first argument picks the scene by build order, e.g. 2 opens Play; without one, index
        // 0 loads.
        Engine.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
        // Stops at the end of input or once quit has set Engine.quit.
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Execute(line);
    }

    static readonly string Usage = "commands: look [path] | tap <path> | send <path> <method> [arg] | slide <path> <value> | "
        + "key <KeyCode> | screen <width> <height> | wait <seconds> | quit";

    /// <summary>Runs one command; every command but wait is followed by one frame.</summary>
    public static void Execute(string line)
    {
        var words = Split(line);
        if (words.Count == 0) return;
        try
        {
            switch (words[0])
            {
                case "look": Console.Write(Look(words.Count > 1 ? Find(words[1]) : null)); return;
                // wait runs round(seconds × 60) frames, e.g. 0.5 gives 30, and returns so no extra
                // frame follows.
                case "wait": Engine.Run(Number(words[1])); return;
                case "tap": Find(words[1]).SendMessage("OnPointerDown"); break;
                case "send":
                    // A fourth word goes along as the message argument: a number, or else the
                    // Transform at that path.
                    if (words.Count > 3) Find(words[1]).SendMessage(words[2], Argument(words[3]));
                    else Find(words[1]).SendMessage(words[2]);
                    break;
                case "slide": Find(words[1]).GetComponent<Slider>().value = Number(words[2]); break;
                // The word must be a KeyCode name such as Escape; the key reads as released only
                // during the frame run below.
                case "key": Engine.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); break;
                case "screen": Screen.SetResolution((int)Number(words[1]), (int)Number(words[2]), false); break;
                case "quit": Application.Quit(); return;
                default: Console.WriteLine(Usage); return;
            }
        }
        catch (Exception e)
        {
            // A missing word, a bad number or an unknown path lands here: the message and usage
            // print and no frame runs.
            Console.WriteLine(e.Message);
            Console.WriteLine(Usage);
            return;
        }
        // Lets the command's effects, and any scene load it asked for, happen before the next
        // command is read.
        Engine.Frame();
    }

    static List<string> Split(string line)
    {
        var words = new List<string>();
        // Splitting on quotes first keeps a quoted path whole: odd-indexed parts lie inside
        // quotes, so send "Page Main" Show gives send, Page Main, Show.
        var parts = line.Split('"');
        for (int i = 0; i < parts.Length; i++)
        {
            if (i % 2 == 1) words.Add(parts[i]);
            else words.AddRange(parts[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        return words;
    }

    /// <summary>
    /// Invariant culture makes 0.5 parse as a half under any locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>An active object; else, as a button wired to it in the scene would, a hidden one under a root.</summary>
    static GameObject Find(string path)
    {
        // GameObject.Find sees only active objects; failing that, Canvas/Quit is sought as Quit
        // under the root named Canvas, which finds it even when hidden.
        var go = GameObject.Find(path);
        var parts = path.Split('/', 2);
        foreach (var root in Engine.RootObjects())
            if (go == null && parts.Length == 2 && root.name == parts[0]) go = root.transform.Find(parts[1])?.gameObject;
        if (go == null) throw new ArgumentException("no object " + path);
        return go;
    }

    /// <summary>A number, or the Transform of the object at that path.</summary>
    static object Argument(string word)
    {
        float f;
        // Numbers win, so an object named 1 can't be passed by its path.
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
        return Find(word).transform;
    }

    /// <summary>The renderer's stand-in: the active objects as a tree in drawing order (later siblings over earlier ones).</summary>
    public static string Look(GameObject from)
    {
        var text = new StringBuilder();
        foreach (var go in from != null ? new List<GameObject> { from } : Engine.RootObjects()) Write(text, go, 0);
        return text.ToString();
    }

    static void Write(StringBuilder text, GameObject go, int depth)
    {
        // An inactive object hides its whole subtree, active children included.
        if (!go.activeSelf) return;
        text.Append(' ', depth * 2).Append(go.name);
        var label = go.GetComponent<Text>();
        if (label != null) text.Append(" \"").Append(label.text).Append('"');
        var image = go.GetComponent<Image>();
        if (image != null && image.sprite != null) text.Append(" [").Append(image.sprite.name).Append(']');
        if (image != null && !image.color.Equals(Color.white)) text.Append(' ').Append(image.color);
        var slider = go.GetComponent<Slider>();
        if (slider != null) text.Append(" slider ").Append(slider.value.ToString(CultureInfo.InvariantCulture));
        var camera = go.GetComponent<Camera>();
        if (camera != null) text.Append(" rect ").Append(camera.rect);
        // The world position ends each line; children follow, two spaces deeper.
        text.Append(' ').Append(go.transform.position).AppendLine();
        for (int i = 0; i < go.transform.childCount; i++) Write(text, go.transform.GetChild(i).gameObject, depth + 1);
    }
}
