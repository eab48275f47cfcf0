/*
 * Tests the game from its saved settings through the intro, lobby, option panel and play scenes up
 * to clearing a stage. Each case loads a scene with World.Load or a stage with World.Stage, then
 * drives it through the World helper: it advances time with Engine.Run or wait commands, sends
 * messages, presses keys and taps cards. The checks read the text the helper returns, where sounds
 * appear as effect and music lines, along with named objects, text fields, card lists and Base's
 * saved values. Saved data passes through PlayerPrefs keys and the World.ProgramPrefs file, which
 * some cases write or delete first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZombieTiktok;
using ZombieTiktok.Play;

public class GameTests
{
    /// <summary>
    /// xUnit creates a new GameTests for each test, so World.Fresh runs ahead of every one, and
    /// saved values a test needs are set after it.
    /// </summary>
    public GameTests() { World.Fresh(); }

    [Fact]
    public void G1_Base_StageTables_AndSavedData()
    {
        // MaxStage is raised before Init; the last row of the table is stage 80.
        Base.MaxStage = 90;
        Base.Init();
        // stage, row, col, time, hidden, human styles, cops, zombies, items
        int[][] table =
        {
            new[] { 1, 4, 4, 30, 0, 3, 0, 0, 0 },
            new[] { 4, 4, 4, 30, 0, 3, 0, 0, 0 },
            new[] { 5, 5, 4, 40, 0, 4, 0, 1, 0 },
            new[] { 34, 8, 6, 55, 2, 6, 1, 3, 1 },
            new[] { 35, 9, 6, 55, 2, 7, 2, 3, 2 },
            new[] { 80, 9, 6, 70, 7, 10, 3, 6, 2 },
        };
        // Each row sets curStage and reads Base's derived counts back in column order. Stages 4
        // and 5 mark where the board grows from 4 by 4 to 5 by 4 and gains a zombie. Stages 34 and
        // 35 mark where rows go from 8 to 9 and cops from 1 to 2.
        foreach (var row in table)
        {
            Base.curStage = row[0];
            Assert.Equal(row, new[] { row[0], Base.ROW, Base.COL, Base.Count_time, Base.Count_hide, Base.Count_human_style,
                Base.Count_cop, Base.Count_zombie, Base.Count_item });
        }

        Base.LastStage = 6;
        Base.VolSFX = 0.3f;
        // The setters are expected to store at once under these keys: LastStage as an int under
        // 2002 and VolSFX as a float under 1002.
        Assert.Equal(6, PlayerPrefs.GetInt("2002", 0));
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("1002", 0));

        // With 2001=70 and 2002=4 in the file, the lobby should list stage 70, and 66 cells, 70
        // minus the 4 unlocked, should show a Lock. The count is the number of pieces after
        // splitting on Lock, minus one.
        System.IO.File.WriteAllLines(World.ProgramPrefs, new[] { "2001=70", "2002=4" });
        var lobby = World.Run("wait 0.1", "look \"Canvas/Page Stage/Grid\"");
        Assert.Contains("\n  70 ", lobby);
        Assert.Equal(66, lobby.Split("Lock").Length - 1);
    }

    [Fact]
    public void U6_Intro_LoadsTheLobbyAfterTwoDelays()
    {
        World.Load(0);
        // After 1.5 seconds the intro still shows; one more second, 2.5 in all, reaches the lobby
        // at level 1.
        Engine.Run(1.5f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(1);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void G2_Lobby_ListsTheStages_UnlockedUpToLastStage()
    {
        Base.LastStage = 3;
        World.Load(1);
        var grid = World.Find("Canvas/Page Stage/Grid").transform;
        // With LastStage 3 the first three cells have Lock hidden and the fourth and fifth show
        // it; the cell at index 59 is labelled 60.
        Assert.Equal(60, grid.childCount);
        Assert.Equal("60", grid.GetChild(59).GetComponentInChildren<Text>().text);
        Assert.Equal(new[] { false, false, false, true, true }, Enumerable.Range(0, 5).Select(i => grid.GetChild(i).Find("Lock").gameObject.activeSelf));
        Assert.Equal("v1.0", World.Text("Canvas/Version"));
    }

    [Fact]
    public void G3_Lobby_MenuButtonPlaysTheMenuForwardThenBack()
    {
        World.Load(1);
        var menu = World.Find("Canvas/Menu").transform;
        Assert.Contains("effect: lobby", World.Play("send Manager Press", "wait 1"));
        // The last argument is xUnit's decimal precision, so y is compared to one place: the first
        // press moves the menu to -300 and the second back to -500.
        Assert.Equal(-300f, menu.localPosition.y, 1);
        World.Play("send Manager Press", "wait 1");
        Assert.Equal(-500f, menu.localPosition.y, 1);
    }

    [Fact]
    public void G4_Play_ContinuesAtLastStage()
    {
        Base.LastStage = 3;
        World.Load(1);
        // GoPlay with no target opens LastStage in the play scene, level 2.
        World.Play("send Manager GoPlay", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Stage 3", World.Text("Canvas/Text Stage"));
    }

    [Fact]
    public void G5_PickAStage_OpensThatStage()
    {
        World.Load(1);
        // With a grid cell as argument, GoPlay opens the stage that cell is named after, here 7.
        World.Play("send Manager GoPlay \"Canvas/Page Stage/Grid/7\"", "wait 0.1");
        Assert.Equal("Stage 7", World.Text("Canvas/Text Stage"));
    }

    [Fact]
    public void G6_Tutorials_ShowAndGoBack_EscapeGoesBackThenQuits()
    {
        World.Load(1);
        Assert.Contains("music: bgm_tutorial", World.Play("send \"Canvas/Panel Tutorial/Page Main\" Go"));
        Assert.Null(World.Find("Canvas/Page Stage"));
        World.Play("send Manager SelTutor \"Canvas/Panel Tutorial/Page Main/Button Tutorial 3\"",
            "send \"Canvas/Panel Tutorial/Page Tutorials\" Go");
        var tutorial = World.Find("Canvas/Panel Tutorial/Page Tutorials/3");
        Assert.NotNull(tutorial);
        // Each Escape steps back one level: it closes the tutorial page, then leaves the main
        // tutorial page for the lobby and its music, then opens the quit menu.
        World.Play("key Escape");
        Assert.False(tutorial.activeSelf);
        Assert.NotNull(World.Find("Canvas/Panel Tutorial/Page Main"));
        Assert.Contains("music: bgm_lobby", World.Play("key Escape"));
        Assert.NotNull(World.Find("Canvas/Page Stage"));
        World.Play("key Escape");
        Assert.NotNull(World.Find("Canvas/Quit"));
    }

    [Fact]
    public void G7_Quit_ShowsTheMenu_ThenEndsTheProgram()
    {
        World.Load(1);
        World.Play("send Manager MenuQuit");
        Assert.NotNull(World.Find("Canvas/Quit"));
        World.Play("send Manager Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void G8_Options_SetAndSaveVolumes_ClearData()
    {
        // Deleting the saved file first makes the option panel show a BGM value of 0.2.
        System.IO.File.Delete(World.ProgramPrefs);
        const string option = "\"Canvas/Option(Clone)\"";
        Assert.Contains("BGM slider 0.2", World.Run("send Manager OpenOption", "look " + option));
        // This run sets BGM to 0.5 and SFX to 0.3, and closing with MenuQuit plays the click at
        // the new 0.3.
        Assert.Contains("effect: click (volume 0.3)", World.Run("send Manager OpenOption", "send " + option + " SetBGM 0.5",
            "send " + option + " SetSFX 0.3", "send Manager MenuQuit"));
        // This run expects the 0.5 and 0.3 stored by the previous run, and the run after ClearData
        // shows 0.2 again.
        var output = World.Run("send Manager OpenOption", "look " + option, "send " + option + " ClearData");
        Assert.Contains("music: bgm_lobby (volume 0.5)", output);
        Assert.Contains("SFX slider 0.3", output);
        Assert.Contains("BGM slider 0.2", World.Run("send Manager OpenOption", "look " + option));
    }

    [Theory]
    [InlineData(1, 16, 0, 0, 0, 0, 0, 30)]
    [InlineData(20, 28, 2, 4, 2, 0, 1, 40)]
    [InlineData(45, 36, 4, 6, 4, 2, 3, 55)]
    public void G9_AStageStarts_WithItsDeckAndTime(int stage, int humans, int cops, int zombies, int items, int doors, int hidden, int time)
    {
        World.Stage(stage);
        // Counts deck cards whose TYPE is any of the given names. RADIO and HELICOPTER both count
        // as items, and doors is checked against both the DOOR and the C4 counts.
        int Count(params string[] types) { return World.Cards.card.Count(c => types.Contains(c.TYPE)); }
        Assert.Equal(new[] { humans, cops, zombies, items, doors, doors, hidden },
            new[] { Count("HUMAN"), Count("COP"), Count("ZOMBIE"), Count("RADIO", "HELICOPTER"), Count("DOOR"), Count("C4"),
                World.Cards.card.Count(World.FaceDown) });
        // The house is present exactly when the stage has doors, as at stage 45 but not at 1 or
        // 20.
        Assert.Equal(doors > 0, World.Find("Canvas/House") != null);
        Assert.Equal("Stage " + stage, World.Text("Canvas/Text Stage"));
        // One second in, the clock reads two below the stage time: stage 1's 30 shows Time : 28.
        Engine.Run(1);
        Assert.Equal("Time : " + (time - 2), World.Text("Canvas/PlayTime"));
    }

    [Fact]
    public void G10_APair_FliesTogetherVanishesAndScores()
    {
        World.Stage(1);
        var pair = World.Two("HUMAN");
        // The output of the taps and of the two-second wait is joined, so the meet sound counts
        // whenever it is logged; a first pair scores 10.
        Assert.Contains("effect: card meet", World.Tap(pair) + World.Play("wait 2"));
        Assert.All(pair, c => Assert.False(c.gameObject.activeSelf));
        Assert.Equal("Score : 10", World.Text("Canvas/Score/Text"));
        Assert.Equal("+10", World.Text("Canvas/EventScore/Event"));
    }

    [Fact]
    public void G10_AMismatch_FlipsBothBackFaceDown_AndTheyCanBeOpenedAgain()
    {
        World.Stage(1);
        // Takes two HUMAN cards that do not match. After a second both stay in play face down, one
        // tap reopens a card within half a second, and nothing is scored.
        var two = World.Two("HUMAN", same: false);
        World.Tap(two);
        World.Play("wait 1");
        Assert.All(two, c => Assert.True(c.isActive && World.FaceDown(c)));
        World.Tap(two[0]);
        World.Play("wait 0.5");
        Assert.False(World.FaceDown(two[0]));
        Assert.Equal(0, World.Core.score);
    }

    [Fact]
    public void G10_Combos_GrowWithTheSameStyle_AndResetWithAnother()
    {
        World.Stage(1);
        // Styles are ordered by card count so that the first has enough cards for two pairs. Two
        // pairs of one style score 10 then 20, and a pair of another style resets to 10, giving
        // 40.
        var styles = World.Of("HUMAN").GroupBy(c => c.ID).OrderByDescending(g => g.Count()).ToArray();
        var same = styles[0].ToArray();
        World.Tap(same[0], same[1]);
        World.Tap(same[2], same[3]);
        World.Tap(styles[1].Take(2).ToArray());
        World.Play("wait 2");
        Assert.Equal(10 + 20 + 10, World.Core.score);
    }

    [Fact]
    public void G11_GunsAndZombies()
    {
        World.Stage(10);
        var core = World.Core;
        float time = core.time;
        var zombies = World.Two("ZOMBIE");
        World.Tap(zombies);
        World.Play("wait 1");
        Assert.All(zombies, c => Assert.True(c.isActive && World.FaceDown(c)));
        Assert.Equal("-10sec", core.eventTime.text);
        // The band sits about 11 seconds below the start: the 10-second penalty plus the 1-second
        // wait, give or take 0.2.
        Assert.InRange(core.time, time - 11.2f, time - 10.8f);

        // A COP pair yields a gun; tapping the zombie pair then uses it, which shows the aim and
        // removes the gun.
        World.Tap(World.Two("COP"));
        Assert.NotNull(World.Find("Canvas/Grid Gun/Gun"));
        Assert.Contains("effect: explosion", World.Tap(zombies));
        Assert.NotNull(World.Find("Canvas/Aim/aim"));
        Assert.Null(World.Find("Canvas/Grid Gun/Gun"));
        World.Play("wait 2");
        Assert.All(zombies, c => Assert.False(c.gameObject.activeSelf));
        Assert.Equal(2, core.zombieKill);

        time = core.time;
        // A zombie tapped with a human costs 5 seconds; there is no wait here, so the band is only
        // 0.1 wide.
        World.Tap(World.Of("ZOMBIE")[0], World.Of("HUMAN")[0]);
        Assert.Equal("-5sec", core.eventTime.text);
        Assert.InRange(core.time, time - 5.1f, time - 4.9f);
    }

    [Fact]
    public void G11_TwoDifferentZombies_CostAGunAndTenSeconds()
    {
        World.Stage(10);
        World.Tap(World.Two("COP"));
        float time = World.Core.time;
        // With a gun held, a mismatched zombie pair still uses up the gun, shows Miss and costs 10
        // seconds.
        World.Tap(World.Two("ZOMBIE", same: false));
        Assert.Null(World.Find("Canvas/Grid Gun/Gun"));
        Assert.Equal("Miss", World.Text("Canvas/EventScore/Event"));
        Assert.InRange(World.Core.time, time - 10.1f, time - 9.9f);
    }

    [Fact]
    public void G12_Items_AndTheHouse()
    {
        World.Stage(45);
        var cards = World.Cards;
        // The mismatched zombies are flipped face down first, so the RADIO pair can be seen
        // revealing every zombie.
        var zombies = World.Two("ZOMBIE", same: false);
        World.Tap(zombies);
        World.Play("wait 1");
        Assert.All(zombies, c => Assert.True(World.FaceDown(c)));
        World.Tap(World.Two("RADIO"));
        World.Play("wait 1");
        Assert.All(World.Of("ZOMBIE"), c => Assert.False(World.FaceDown(c)));

        int humans = cards.card_human.Count;
        World.Tap(World.Two("HELICOPTER"));
        // A HELICOPTER pair takes two humans out of card_human.
        Assert.Equal(humans - 2, cards.card_human.Count);

        // The doors are copied to an array before the C4 tap, so the checks still see them if
        // card_Door changes.
        var doors = cards.card_Door.ToArray();
        Assert.Contains("effect: explosion", World.Tap(World.Two("C4")));
        World.Play("wait 1.5");
        Assert.All(doors, d => Assert.False(d.gameObject.activeSelf));
        Assert.Null(World.Find("Canvas/Roof"));

        var two = World.Two("HUMAN", same: false);
        World.Tap(two);
        World.Play("wait 1");
        // The two mismatched humans are face down after a second; Dog logs its sound, and a second
        // later both are face up.
        Assert.Contains("effect: dog", World.Capture(cards.Dog));
        World.Play("wait 1");
        Assert.All(two, c => Assert.False(World.FaceDown(c)));

        float time = World.Core.time;
        cards.Meal();
        Assert.InRange(World.Core.time, time + 14.9f, time + 15.1f);
        Assert.Equal("+15sec", World.Core.eventTime.text);

        // Stage 45 deals six zombies (see G9) and none has been killed yet. Nuclear leaves two and
        // Tank removes those, so zombieKill reaches 6.
        cards.Nuclear();
        Assert.Equal(2, cards.card_zombie.Count);
        cards.Tank();
        Assert.Empty(cards.card_zombie);
        Assert.Equal(6, World.Core.zombieKill);
    }

    [Fact]
    public void G13_ZombiePhase_MovesNeighboursRound_BoardFollows_TapsIgnored()
    {
        World.Stage(5);
        var cards = World.Cards;
        // Slot positions and card order are recorded before the zombie phase so they can be
        // compared afterwards.
        var slots = cards.card.Select(c => c.transform.position).ToArray();
        var before = cards.card.ToArray();
        // By 20.2 seconds idle is 1 and taps give no select sound; 1.5 seconds later idle is back
        // to 0.
        Engine.Run(20.2f);
        Assert.Equal(1, World.Core.idle);
        Assert.DoesNotContain("card select", World.Tap(World.Of("HUMAN")[0]));
        Engine.Run(1.5f);
        Assert.Equal(0, World.Core.idle);
        // At least two slots must hold a different card, yet each card's INDEX must match its slot
        // and its position must match that slot's old one. Positions are compared as one-decimal
        // strings, which absorbs float rounding.
        Assert.True(Enumerable.Range(0, slots.Length).Count(i => cards.card[i] != before[i]) >= 2);
        for (int i = 0; i < slots.Length; i++)
        {
            Assert.Equal(i, cards.card[i].INDEX);
            Assert.Equal(slots[i].ToString(), cards.card[i].transform.position.ToString());
        }
    }

    [Fact]
    public void G14_Night_ThenGameOver()
    {
        World.Stage(1);
        var bg = World.Find("Canvas/BG").transform;
        // Stage 1 has 30 seconds. Night falls at 17.5, and 13 seconds later, past the end, the
        // game is over with the clock at 0 and taps ignored.
        Assert.Contains("music: bgm_night", World.Play("wait 17.5"));
        Assert.NotNull(World.Find("Canvas/Zombie/Zombie"));
        Assert.NotNull(World.Find("Canvas/Blood2"));
        Assert.True(bg.localPosition.y > 0);
        Assert.Contains("music: bgm_gameover", World.Play("wait 13"));
        Assert.NotNull(World.Find("Canvas/GameOver/Text"));
        Assert.Equal("Time : 0", World.Text("Canvas/PlayTime"));
        Assert.DoesNotContain("card select", World.Tap(World.Of("HUMAN")[0]));
    }

    [Fact]
    public void G15_StageClear_WalksIn_ShowsTheResult_UnlocksTheNext_AndCounts()
    {
        World.Stage(1);
        while (World.Of("HUMAN").Length > 0) World.Tap(World.Two("HUMAN"));
        Assert.Contains("music: bgm_clear2", World.Play("wait 4"));
        Assert.Equal(2, Base.LastStage);
        Assert.Null(World.Find("Canvas/Player"));
        Assert.NotNull(World.Find("Canvas/BunkerDoor/Open"));
        var core = World.Core;
        Assert.Equal(core.score.ToString(), World.Text("Canvas/GameClear/Panel/Clear Score"));
        // Clear Time is the remaining time truncated to an int. After DoCount and two seconds the
        // total is score plus that value: a score of 80 and 21 seconds give 101.
        Assert.Equal(((int)core.time).ToString(), World.Text("Canvas/GameClear/Panel/Clear Time"));
        World.Play("send GameClear DoCount", "wait 2");
        Assert.Equal((core.score + (int)core.time).ToString(), World.Text("Canvas/GameClear/Panel/Clear Total"));
    }

    [Fact]
    public void G15_Clear_UnlocksOnlyFromTheLastStage_AndAddsTenAtTheCap()
    {
        Base.LastStage = 5;
        // Clearing stage 3 while LastStage is 5 leaves it at 5; LastStage only moves on when the
        // cleared stage is the last unlocked one.
        World.Stage(3);
        World.Find("GameClear").GetComponent<Clear>().DoClear();
        Assert.Equal(5, Base.LastStage);
        Base.LastStage = 59;
        // Clearing stage 59 at LastStage 59 unlocks 60 and raises MaxStage to 70, ten more than
        // the 60 stages G2 lists.
        World.Stage(59);
        World.Find("GameClear").GetComponent<Clear>().DoClear();
        Assert.Equal(new[] { 60, 70 }, new[] { Base.LastStage, Base.MaxStage });
    }

    [Fact]
    public void G16_InPlayMenu_EscapeToggles_RetryNextLobby()
    {
        World.Stage(3);
        // Escape opens and then closes the in-play quit menu. GoPlay restarts the same stage,
        // GoNextStage goes from 3 to 4, and GoLobby returns to level 1.
        World.Play("key Escape");
        Assert.NotNull(World.Find("Canvas/Quit/Text"));
        World.Play("key Escape");
        Assert.Null(World.Find("Canvas/Quit/Text"));
        World.Play("send Manager GoPlay", "wait 0.1");
        Assert.Equal("Stage 3", World.Text("Canvas/Text Stage"));
        World.Play("send Manager GoNextStage", "wait 0.1");
        Assert.Equal("Stage 4", World.Text("Canvas/Text Stage"));
        World.Play("send Manager GoLobby");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Theory]
    [InlineData(1, "HUMAN", "rescue_human_", 4)]
    [InlineData(10, "COP", "rescue_cop_", 3)]
    public void G17_Rescue_ShowsTheStylesPicture_AfterItsLastPair(int stage, string type, string picture, int firstSoundStyles)
    {
        World.Stage(stage);
        // Takes every card of the first style and taps them two at a time, in order, so each
        // tapped pair matches.
        var style = World.Of(type).GroupBy(c => c.ID).First().ToArray();
        var output = "";
        for (int i = 0; i < style.Length; i += 2) output += World.Tap(style[i], style[i + 1]);
        output += World.Play("wait 2");
        // n is the ID's last two digits. An ID ending in 05 expects the picture rescue_human_05
        // for humans, and since 5 is above 4 it expects the effect rescue02.
        int n = style[0].ID % 100;
        Assert.Equal(picture + n.ToString("00"), World.Find("Canvas/Rescue/Panel/Unit").GetComponent<Image>().sprite.name);
        Assert.Contains(n <= firstSoundStyles ? "effect: rescue01" : "effect: rescue02", output);
    }

    [Fact]
    public void G18_Sound_MusicEffectsAndDelays()
    {
        Base.VolSFX = 0.5f;
        World.Load(1);
        var sound = World.Find("Audio").GetComponent<Sound>();
        // ChangeBGM logs the music at 0.2 even though VolSFX is 0.5. PlaySnd with 1 logs nothing
        // at once, and the click appears, at 0.5, only within the next second.
        Assert.Equal("music: bgm_tutorial (volume 0.2)", World.Capture(() => sound.ChangeBGM("bgm_tutorial")).Trim());
        Assert.Equal("", World.Capture(() => sound.PlaySnd("click", 1)));
        Assert.Equal("effect: click (volume 0.5)", World.Play("wait 1").Trim());
    }
}
