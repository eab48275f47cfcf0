/*
 * Tests for assorted helpers and scene scripts, all run against one static engine. Each test first
 * clears it, then builds GameObjects or loads a scene through World. Engine.Frame lets new
 * components start, and Engine.Run advances simulated seconds so tweens move. Near checks the
 * resulting float vectors within a tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GeneralTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test and clears
    /// whatever the previous test left in the static engine.
    /// </summary>
    public GeneralTests() { Engine.Reset(); }

    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        // Each axis is compared on its own with a strict absolute tolerance, and the failure
        // message shows both vectors.
        Assert.True(Math.Abs(expected.x - actual.x) < tolerance && Math.Abs(expected.y - actual.y) < tolerance
            && Math.Abs(expected.z - actual.z) < tolerance, "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void U1_Atlas_GivesTheSpriteByName_AndThrowsForAnUnknownName()
    {
        var atlas = new GameObject("Atlas").AddComponent<Atlas>();
        atlas.sprite = new[] { new Sprite("a"), new Sprite("b") };
        // One frame runs before the lookup so the component's startup code has run on the assigned
        // sprites.
        Engine.Frame();
        Assert.Same(atlas.sprite[1], atlas.Get("b"));
        // ThrowsAny also accepts subclasses, so an unknown name must fail with an index error
        // rather than return null.
        Assert.ThrowsAny<IndexOutOfRangeException>(() => atlas.Get("c"));
    }

    [Fact]
    public void U2_Basics_MovesBothCubesOutAndBackForever()
    {
        DOTween.defaultAutoPlay = AutoPlay.All;
        DOTween.defaultAutoKill = true;
        var basics = new GameObject("Basics").AddComponent<Basics>();
        basics.cubeA = new GameObject("A").transform;
        basics.cubeB = new GameObject("B").transform;
        basics.cubeB.position = new Vector3(1, 0, 0);
        Engine.Frame();
        // Each tuple is one simulated second and cube A's expected position after it: out to
        // (-2,2,0), back to zero, then out again, so the motion repeats. Cube B keeps the same
        // offset plus its start of (1,0,0).
        foreach (var (seconds, offset) in new[] { (1, new Vector3(-2, 2, 0)), (1, Vector3.zero), (1, new Vector3(-2, 2, 0)) })
        {
            Engine.Run(seconds);
            Near(offset, basics.cubeA.position);
            Near(offset + new Vector3(1, 0, 0), basics.cubeB.position);
        }
    }

    [Fact]
    public void U3_CameraSet_KeepsA17To10View()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("Canvas").AddComponent<CameraSet>();
        Engine.Frame();
        var rect = Camera.main.rect;
        // At 1920x1080 the screen is wider than 17:10, so the view is letterboxed at the sides:
        // width 1.7/1.778 = 0.956 and x = (1 - 0.956)/2 = 0.022.
        Assert.Equal(0.022f, rect.x, 3);
        Assert.Equal(0.956f, rect.width, 3);
        // A square screen is narrower than 17:10, so the bars move to top and bottom: height 1/1.7
        // = 0.588 and y = 0.206. The old resolution is restored before the asserts, so a failing
        // assert cannot skip the restore.
        Screen.SetResolution(1000, 1000, false);
        rect = Camera.main.rect;
        Screen.SetResolution(1920, 1080, false);
        Assert.Equal(0f, rect.x);
        Assert.Equal(0.206f, rect.y, 3);
        Assert.Equal(0.588f, rect.height, 3);
    }

    [Fact]
    public void U4_IsSameOrSubclassOf()
    {
        Assert.True(typeof(Text).IsSameOrSubclassOf(typeof(Text)));
        Assert.True(typeof(Text).IsSameOrSubclassOf(typeof(Graphic)));
        Assert.False(typeof(Graphic).IsSameOrSubclassOf(typeof(Text)));
    }

    [Fact]
    public void U5_Extensions_ShuffleKeepsTheItems_ExistFindsAValue()
    {
        var items = Enumerable.Range(0, 30).ToList();
        var shuffled = new List<int>(items);
        shuffled.shuffle();
        Assert.Equal(items, shuffled.OrderBy(i => i));
        // A shuffle of 30 items returns the original order with a chance of only 1 in 30!.
        Assert.NotEqual(items, shuffled);
        Assert.True(shuffled.Exist(29));
        Assert.False(shuffled.Exist(30));
        // Longer than 255: the rejection limit must not fall to zero and spin forever.
        var longList = Enumerable.Range(0, 300).ToList();
        var longArray = longList.ToArray();
        // Wait(5000) returns false if the shuffles have not finished, so a hang fails the test
        // instead of blocking it.
        Assert.True(System.Threading.Tasks.Task.Run(() => { longList.shuffle(); longArray.shuffle<int>(); }).Wait(5000));
        Assert.Equal(Enumerable.Range(0, 300), longList.OrderBy(i => i));
        Assert.Equal(Enumerable.Range(0, 300), longArray.OrderBy(i => i));
    }

    [Fact]
    public void U7_Sequences_StepsThenYoyosFourTimes()
    {
        DOTween.defaultAutoPlay = AutoPlay.All;
        DOTween.defaultAutoKill = true;
        var target = new GameObject("Target").transform;
        new GameObject("Sequences").AddComponent<Sequences>().target = target;
        Engine.Frame();
        // After 1 s the target is at (3,2,0) and turned 135 degrees. After 2 s it is at (4,2,0)
        // and squashed to 0.2. At 4 s it is back at the start, and at 6 s and 10 s it is out and
        // back again.
        Engine.Run(1);
        Near(new Vector3(3, 2, 0), target.position);
        Near(new Vector3(0, 135, 0), target.eulerAngles);
        Engine.Run(1);
        Near(new Vector3(4, 2, 0), target.position);
        Assert.Equal(0.2f, target.localScale.y, 2);
        Engine.Run(2);
        Near(Vector3.zero, target.position);
        Near(Vector3.zero, target.eulerAngles);
        Assert.Equal(1f, target.localScale.y, 2);
        Engine.Run(2);
        Near(new Vector3(4, 2, 0), target.position);
        Engine.Run(4);
        Near(Vector3.zero, target.position);
    }

    [Fact]
    public void U8_Singleton_IsMadeOnceOnFirstUse()
    {
        var first = Singleton<List<string>>.instance;
        Assert.NotNull(first);
        Assert.Same(first, Singleton<List<string>>.instance);
    }

    class Keeper : SingletonGameObject<Keeper> { }

    [Fact]
    public void U9_SingletonGameObject_MakesItsObject_AndIsNullAfterQuit()
    {
        Assert.False(Keeper.HasInstance());
        var keeper = Keeper.instance;
        // The instance lives on an object named after its type with a leading underscore.
        Assert.Same(keeper, GameObject.Find("_Keeper").GetComponent<Keeper>());
        Assert.Same(keeper, Keeper.instance);
        Assert.True(Keeper.HasInstance());
        Application.Quit();
        // After Application.Quit the getter returns null instead of creating a new object.
        Assert.Null(Keeper.instance);
    }

    [Fact]
    public void U10_SliderText_ShowsTheSlidersValue()
    {
        World.Load(3);
        var text = GameObject.Find("Slider/Slider Text").GetComponent<Text>();
        Assert.Equal("0.5", text.text);
        // slide sets the slider's value, and send calls UpdateText, which is what refreshes the
        // label.
        World.Play("slide Slider 0.75", "send Slider UpdateText");
        Assert.Equal("0.75", text.text);
    }

    [Fact]
    public void U11_SpriteGrid_LaysChildrenOutInACentredGrid()
    {
        World.Load(3);
        var grid = GameObject.Find("SpriteGrid").GetComponent<SpriteGrid>();
        // row 3, spacing 0.5, collider width 1: a step of 1.5; 7 children make 2 full rows.
        Near(new Vector3(-1.5f, -0.75f, 0), grid.transform.GetChild(0).localPosition);
        Near(new Vector3(0, 0.75f, 0), grid.transform.GetChild(4).localPosition);
        // At scale 2 the step becomes 2 + 0.5 = 2.5, so the two rows sit at plus or minus 1.25.
        grid.scale = 2;
        Engine.Frame();
        Near(new Vector3(0, 1.25f, 0), grid.transform.GetChild(4).localPosition);
        Near(new Vector3(2, 2, 1), grid.transform.GetChild(6).localScale);
        // Added with row left as it starts: one column instead of a division by zero.
        var column = new GameObject("Column").AddComponent<SpriteGrid>();
        for (int i = 0; i < 2; i++) new GameObject("Cell").AddComponent<Collider2D>().transform.SetParent(column.transform);
        column.Reset();
        Near(new Vector3(0, 0.5f, 0), column.transform.GetChild(1).localPosition);
    }

    [Fact]
    public void U12_Colors_MatchTheirNames()
    {
        // The expected values are byte channels divided by 255, for example 128/255 = 0.5019608
        // for green.
        Assert.Equal(new Color(0.6901961f, 0.7686275f, 0.8705882f), Colors.lightsteelblue);
        Assert.Equal(new Color(0.6784314f, 0.8470588f, 0.9019608f), Colors.lightblue);
        Assert.Equal(new Color(0, 0.5019608f, 0), Colors.green);
    }

    class Thing { }

    [Fact]
    public void U13_WeakReference_ConvertsBothWays()
    {
        var thing = new Thing();
        WeakReference<Thing> reference = thing;
        Thing back = reference;
        Assert.Same(thing, reference.Target);
        Assert.Same(thing, back);
        Thing none = null;
        // Converting a null object throws, while converting a null reference back below gives
        // null.
        Assert.Throws<ArgumentNullException>(() => { WeakReference<Thing> r = none; });
        WeakReference<Thing> nothing = null;
        Thing fromNull = nothing;
        Assert.Null(fromNull);
    }
}
