// The host's scenes, built in code in build order: the objects, names and components the scripts look up,
// with blank placeholder sprites and clips.
using System;
using System.Linq;
using DG.Tweening;
using Intro;
using UnityEngine;
using UnityEngine.UI;
using ZombieTiktok;
using ZombieTiktok.Lobby;
using ZombieTiktok.Play;
using ZombieTiktok.Play.Card;

public static class Scenes
{
    public static void Register()
    {
        // Clearing first keeps a second Register from doubling the list; the Add order below fixes
        // the indices LoadScene takes: Intro 0, Lobby 1, Play 2, Examples 3.
        Engine.scenes.Clear();
        Add("Intro", true, BuildIntro);
        Add("Lobby", true, BuildLobby);
        Add("Play", true, BuildPlay);
        Add("Examples", false, BuildExamples);
    }

    /// <summary>The game's scenes use the project's DOTween settings (new tweens wait, completed ones are kept);
    /// the examples use DOTween's defaults.</summary>
    static void Add(string name, bool game, Action build)
    {
        // Taken before the add, the index is the builder's position in Engine.scenes, which the
        // printed header shows.
        int index = Engine.scenes.Count;
        Engine.scenes.Add(() =>
        {
            Console.WriteLine("[scene " + index + ": " + name + "]");
            // Set on every load, before the builder and the Awake calls that follow it, since the
            // DOTween defaults are static and would otherwise carry over from the last scene
            // loaded.
            DOTween.defaultAutoPlay = game ? AutoPlay.None : AutoPlay.All;
            DOTween.defaultAutoKill = !game;
            build();
        });
    }

    static GameObject Node(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name, typeof(RectTransform));
        // The parent is set before the position, so x and y are local to the parent; without a
        // parent they place the object itself.
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static Text Label(string name, GameObject parent, string text, float x = 0, float y = 0)
    {
        var t = Node(name, parent, x, y).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Picture(string name, GameObject parent, string sprite, float x = 0, float y = 0)
    {
        var image = Node(name, parent, x, y).AddComponent<Image>();
        // A null name leaves the image without a sprite, so Look prints no bracketed name for it.
        image.sprite = sprite == null ? null : new Sprite(sprite);
        return image;
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        // Names are numbered from 1 with two digits: Sprites("cop_", 3) gives cop_01, cop_02,
        // cop_03.
        return Enumerable.Range(1, count).Select(i => new Sprite(prefix + i.ToString("00"))).ToArray();
    }

    static void Audio(string music, params string[] effects)
    {
        var go = Node("Audio");
        // The music clip comes first, so Sound's array holds it at index 0 with the effects after
        // it in the order given, and the looping source starts with it.
        var clips = new[] { music }.Concat(effects).Select(n => new AudioClip(n)).ToArray();
        go.AddComponent<Sound>().clip = clips;
        var source = go.AddComponent<AudioSource>();
        source.clip = clips[0];
        source.loop = true;
        source.playOnAwake = true;
    }

    static GameObject CameraAndCanvas()
    {
        // The name matters: Camera.main looks the camera up by the name Main Camera.
        Node("Main Camera").AddComponent<Camera>();
        var canvas = Node("Canvas");
        canvas.AddComponent<CameraSet>();
        return canvas;
    }

    static void BuildIntro()
    {
        CameraAndCanvas();
        Node("Intro").AddComponent<IntroCore>().delay = 1;
    }

    static void BuildLobby()
    {
        Audio("bgm_lobby", "bgm_tutorial", "lobby", "click");
        var core = Node("Manager").AddComponent<LobbyCore>();
        var canvas = CameraAndCanvas();

        var pageStage = Node("Page Stage", canvas).AddComponent<Page>();
        pageStage.isSTART = true;
        var grid = Node("Grid", pageStage.gameObject);
        var layout = grid.AddComponent<GridLayoutGroup>();
        // The cell ITEM, named 1, with its number label and Lock picture, itself sits in the
        // ten-column grid.
        layout.constraintCount = 10;
        core.ITEM = Node("1", grid);
        core.grid = grid;
        Label("Text", core.ITEM, "1");
        Picture("Lock", core.ITEM, "lock");

        var panel = Node("Panel Tutorial", canvas);
        var pageMain = Node("Page Main", panel).AddComponent<Page>();
        // The _PREV links chain Tutorials to Main and Main to Stage.
        pageMain._PREV = pageStage;
        // Buttons stack downward: i = 1 to 5 gives y = 200, 100, 0, -100, -200.
        for (int i = 1; i <= 5; i++) Label("Button Tutorial " + i, pageMain.gameObject, "Tutorial " + i, 0, 300 - i * 100);
        var pageTutorials = Node("Page Tutorials", panel).AddComponent<Page>();
        pageTutorials._PREV = pageMain;
        // Pages 1 to 5 show tutorial_01 to tutorial_05 and all start hidden.
        for (int i = 1; i <= 5; i++) Hidden(Picture(i.ToString(), pageTutorials.gameObject, "tutorial_0" + i).gameObject);

        var menu = Node("Menu", canvas, 0, -500);
        var tween = menu.AddComponent<DOTweenAnimation>();
        // The menu starts at y -500; its tween, made paused by DOTweenAnimation, moves it to y
        // -300 in half a second once played.
        tween.endValue = new Vector3(0, -300, 0);
        tween.duration = 0.5f;
        core.tween = new[] { tween };
        Label("Button Tutorial", menu, "Tutorial", -200);
        Label("Button Option", menu, "Option");
        Label("Button Quit", menu, "Quit", 200);

        Label("Version", canvas, "", 800, -500);
        // The quit dialog is hidden under Canvas, so the host reaches it by the path Canvas/Quit.
        var quit = Hidden(Node("Quit", canvas));
        Label("Text", quit, "Quit the game?");

        // Option has no parent, so it is a hidden root of its own; its BGM and SFX sliders sit at
        // y 50 and -50.
        var option = Hidden(Node("Option"));
        option.AddComponent<Option>();
        Node("BGM", option, 0, 50).AddComponent<Slider>();
        Node("SFX", option, 0, -50).AddComponent<Slider>();
        core.option = option;
    }

    static void BuildPlay()
    {
        Node("Manager").AddComponent<PlayCore>();
        Audio("bgm_play", "bgm_night", "bgm_gameover", "bgm_clear2", "click", "card select", "card hide", "card meet",
            "card away", "card move", "zombieAttack", "explosion", "dog", "bunkerDoor", "pointCount", "rescue01", "rescue02");
        var canvas = CameraAndCanvas();

        // Both backgrounds get a tween toward local position (0, 2, 0) that runs only when played.
        Picture("BG", canvas, "bg").gameObject.AddComponent<DOTweenAnimation>().endValue = new Vector3(0, 2, 0);
        var left = Node("Panel", Node("Panel Left", canvas, -20));
        Picture("BG", left, "panel_bg").gameObject.AddComponent<DOTweenAnimation>().endValue = new Vector3(0, 2, 0);
        Label("PlayTime", canvas, "Time : 0", -20, 8);
        Label("Text", Node("Score", canvas, -20, 6), "Score : 0");
        // Only the innermost Text is hidden; Time and event stay active.
        Hidden(Label("Text", Node("event", Node("Time", canvas, -20, 4)), "").gameObject);
        Label("Text Stage", canvas, "", -20, 10);
        Label("Text", Node("Ready", canvas), "");
        var guns = Node("Grid Gun", canvas, -20, 2);
        for (int i = 0; i < 8; i++) Picture("Gun", guns, "gun", i - 4);

        var house = Node("House", canvas);
        Picture("tile", house, "house_tile");
        Picture("wall", house, "house_wall");
        house.AddComponent<House>();

        var cards = Node("Cards", canvas);
        var layout = cards.AddComponent<GridLayoutGroup>();
        layout.cellSize = new Vector2(2.5f, 2.5f);
        // Cards are laid out in cells 2.5 wide with 0.304 between them.
        layout.spacing = new Vector2(0.304f, 0.304f);
        var core = cards.AddComponent<CardCore>();
        core.TINT_SELECTED = new Color(1, 0.9f, 0.5f);
        cards.AddComponent<Create>();
        cards.AddComponent<Compare>();
        var deck = new[] { "door", "item_c4", "item_dog", "item_radio", "item_meal", "item_nuclear", "item_helicopter", "item_tank" };
        // The order fixes the indices: humans from 0, then cops after MAX_HUMAN_STYLE of them,
        // then zombies, then the eight deck sprites from door to item_tank.
        cards.AddComponent<Atlas>().sprite = Sprites("human_", Base.MAX_HUMAN_STYLE).Concat(Sprites("cop_", Base.MAX_COP_STYLE))
            .Concat(Sprites("zombie_", Base.MAX_ZOMBIE_STYLE)).Concat(deck.Select(n => new Sprite(n))).ToArray();

        Picture("Roof", canvas, "house_roof");
        Hidden(Picture("Blood", canvas, "blood").gameObject);
        Hidden(Picture("Blood2", canvas, "blood2").gameObject);
        var aim = Node("Aim", canvas);
        // Hidden sets made in advance: four aims, four bombs and twenty event labels.
        for (int i = 0; i < 4; i++) Hidden(Picture("aim", aim, "aim").gameObject);
        var bombs = Node("Bombs", canvas);
        for (int i = 0; i < 4; i++) Hidden(Picture("Bomb", bombs, "explosion").gameObject);
        var events = Node("EventScore", canvas);
        for (int i = 0; i < 20; i++) Hidden(Label("Event", events, "").gameObject);

        var door = Picture("BunkerDoor", canvas, "bunker_door", 16, -6).gameObject;
        Hidden(Picture("Open", door, "bunker_door_open").gameObject);
        var player = Picture("Player", canvas, "player", -16, -6).gameObject;
        // The tween target (-16, -5, 0) lies one unit above the player's start at (-16, -6).
        player.AddComponent<DOTweenAnimation>().endValue = new Vector3(-16, -5, 0);
        Node("Target", player, 4);
        Hidden(Picture("Zombie", Node("Zombie", canvas), "zombie_night").gameObject);
        Hidden(Label("Text", Node("GameOver", canvas), "Game Over").gameObject);
        Hidden(Label("Text", Node("Quit", canvas), "Quit?").gameObject);

        var rescue = Node("Rescue", canvas);
        // The Unit picture starts with no sprite; the Rescue atlas below holds humans first, then
        // cops.
        Picture("Unit", Hidden(Node("Panel", rescue)), null);
        rescue.AddComponent<Atlas>().sprite = Sprites("rescue_human_", Base.MAX_HUMAN_STYLE).Concat(Sprites("rescue_cop_", Base.MAX_COP_STYLE)).ToArray();
        rescue.AddComponent<Rescue>();

        var clear = Node("GameClear", canvas);
        var result = Hidden(Node("Panel", clear));
        // txt holds the four result labels in this order: score, time, kill, total.
        clear.AddComponent<Clear>().txt = new[] { "Clear Score", "Clear Time", "Clear Kill", "Clear Total" }
            .Select(n => Label(n, result, "")).ToArray();

        var card = Node("CARD");
        Picture("back", card, "card_back");
        Picture("front", card, null);
        // Disabled, so Frame never gives this Card Start or Update, while AwakeTree still calls
        // its Awake, as waking ignores enabled.
        card.AddComponent<Card>().enabled = false;
    }

    static void BuildExamples()
    {
        CameraAndCanvas();
        var basics = Node("Basics").AddComponent<Basics>();
        // The two cubes sit at x -3 and 3, with the sequence target below them at y -3.
        basics.cubeA = Node("Cube A", null, -3).transform;
        basics.cubeB = Node("Cube B", null, 3).transform;
        Node("Sequences").AddComponent<Sequences>().target = Node("Target", null, 0, -3).transform;

        var grid = Node("SpriteGrid", null, 0, 5).AddComponent<SpriteGrid>();
        grid.row = 3;
        grid.spacing = 0.5f;
        for (int i = 1; i <= 7; i++) Node("Sprite " + i, grid.gameObject).AddComponent<Collider2D>();

        var slider = Node("Slider", null, 0, -6);
        // SliderText's text field gets the label made as the slider's own child.
        slider.AddComponent<Slider>().value = 0.5f;
        slider.AddComponent<SliderText>().text = Label("Slider Text", slider, "");
    }
}
