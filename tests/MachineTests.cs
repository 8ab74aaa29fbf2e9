/*
 * Drives the claw machine through the harness's typed commands (click, tap, wait, stick, swipe,
 * key, drag) and checks Main's state, the user's saved data, which objects exist and the audio
 * lines printed. Every test begins with Ready, which starts a fresh "ingame" run, so nothing
 * carries over between tests. The helpers build on each other: CoinAndCatch pays and grabs, Catch
 * also waits out the whole grab, DropOver stops once the claw halts, and Hold reads DirCtrl for
 * one stick position. Play.Printed empties the output it returns, so a test calls it before an
 * action to discard earlier lines.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Played in the machine, then the rules they rest on.
public class MachineTests
{
    /// <summary>
    /// Main is looked up again on every use, so after Ready or a scene load it refers to the new
    /// run's machine.
    /// </summary>
    static Main M { get { return Play.One<Main>(); } }
    static Vector3 Claw { get { return M.clipCtrl.transform.localPosition; } }
    /// <summary>
    /// Folds eulerAngles.y into -180..180 and rounds it: y = 270 gives (270 + 540) % 360 - 180 =
    /// -90, and y = 90 gives 90.
    /// </summary>
    static int Angle { get { return (int)Math.Round((M.transform.eulerAngles.y + 540) % 360 - 180); } }
    static int Money { get { return Play.User.money; } }
    static bool Shown(string name) { return Play.Find(name) != null; }
    static string Keys() { return string.Join(" ", M.currentDollList.Select(d => d.GetComponent<DollItem>().dollKey)); }
    /// <summary>
    /// One entry per bar image: its sprite name, then "+" if its colour is exactly white and "-"
    /// otherwise. The tests read "+" as lit, so "Doll1+ Doll2-" means only the first image is lit.
    /// </summary>
    static string Bar() { return string.Join(" ", M.currentLevelShowList.Select(l => l.img.sprite.name + (l.img.color.Equals(Color.white) ? "+" : "-"))); }
    /// <summary>
    /// Reads and empties the printed output, keeping the word after each "playlist": "[audio]
    /// playlist Summer" gives "Summer".
    /// </summary>
    static string Playlists() { return string.Join(" ", Regex.Matches(Play.Printed(), @"playlist (\w+)").Select(m => m.Groups[1].Value)); }
    /// <summary>
    /// Null when no "Message" object exists, so asserting on the text also checks that the popup
    /// appeared.
    /// </summary>
    static string Popup() { GameObject m = Play.Find("Message"); return m == null ? null : m.GetComponent<Text>().text; }
    /// <summary>
    /// Sets the level inside the setup, which runs before the scene starts and so before it builds
    /// the dolls and the bar.
    /// </summary>
    static Action Level(int n) { return () => Play.User.nowlevel = n; }

    // A fresh machine, no coin recovery unless the setup asks, sure catches.
    static void Ready(Action setup = null, int seed = 1)
    {
        // The caller's setup runs after recoverCoinDuration is set, so it can override it, as
        // Coins does with 5.
        Play.Start("ingame", () => { Play.User.recoverCoinDuration = 999; if (setup != null) setup(); }, seed);
        Play.Do("wait 0.5");
        // Main exists only once the scene has started, so loosenChance is set here. Tests that
        // need a slip set it again after Ready.
        M.loosenChance = 0;
    }

    static void Light(params string[] keys)
    {
        // Bar images whose dollKey is not in keys are left alone. With no keys, nothing is lit.
        foreach (LevelDollShowImg l in M.currentLevelShowList) if (keys.Contains(l.dollKey)) l.setShow(true);
    }

    // Coin in, the claw to the doll (or left where it is), catch.
    static void CoinAndCatch(string doll)
    {
        // The Catch button appears only about a second after the coin (see InsertCoin), so the
        // wait must come before "click Catch".
        Play.Do("click Start", "wait 1");
        // With null, nobody taps, and the claw grabs from wherever it stands after the coin.
        if (doll != null) Play.Do("tap " + doll, "wait 8");
        Play.Do("click Catch");
    }

    static void Catch(string doll)
    {
        CoinAndCatch(doll);
        // 25 seconds covers the drop, the grab, the return and the end of the turn.
        Play.Do("wait 25");
    }

    // The claw's height once it stops (step 2).
    static float DropOver(string doll)
    {
        CoinAndCatch(doll);
        // Polls every 0.1 s for at most 100 rounds (10 s) until step reaches 2. If it never does,
        // the assert below fails.
        for (int i = 0; i < 100 && M.step < 2; i++) Play.Do("wait 0.1");
        Assert.Equal(2, M.step);
        // Uses the world height, unlike Claw, which reads localPosition, so it can be compared
        // with yMax and insideyMax.
        return M.clipCtrl.transform.position.y;
    }

    // The stick held at h, v: "xdir,zdir,returnCtrl(),lit arrow".
    static string Hold(float h, float v)
    {
        // The 0.2 s wait lets DirCtrl pick up the axes. The lit arrows are listed in the order Up,
        // Down, Left, Right, Center.
        Input.SetAxis("Horizontal", h);
        Input.SetAxis("Vertical", v);
        Play.Do("wait 0.2");
        DirCtrl c = Play.One<DirCtrl>();
        string lit = string.Concat(new[] { "Up", "Down", "Left", "Right", "Center" }.Where(n => Play.Get<Image>(n).enabled));
        string held = c.xdir + "," + c.zdir + "," + c.returnCtrl() + "," + lit;
        // Centres the stick again so the next Hold starts from rest.
        Play.Do("stick 0 0 0.1");
        return held;
    }

    [Fact]
    public void LevelStart()
    {
        // jiaRootColor is static, and Play.Start restores statics, so the yellow lasts only for
        // this run.
        Ready(() => MainData.jiaRootColor = Color.yellow);
        Assert.Equal("Doll1- Doll2-", Bar());
        Assert.Equal("scene1", M.mathineBgRender.sharedMaterial.GetTexture("_MainTex").name);
        Assert.Equal(Color.yellow, Play.Get<Renderer>("JiaRoot").sharedMaterial.color);
        Assert.Equal(MainData.jiaBodyColor, Play.Get<Renderer>("j2").sharedMaterial.color);
        Assert.Equal("Doll1 Doll1 Doll2 Doll2 Doll3", Keys());
        Assert.True(Shown("RightGuide"));
        Assert.Contains("[audio] playlist Spring", Play.Printed());

        // Level 2 shows a different pair on the bar, ten dolls and no guide canvas.
        Ready(Level(2));
        Assert.Equal("Doll2- Doll3-", Bar());
        Assert.Equal(10, M.currentDollList.Count);
        Assert.False(Shown("CanvasGuide"));
    }

    [Fact]
    public void InsertCoin()
    {
        Ready();
        Play.Printed();
        // Two clicks on Start charge one coin only: 19 left.
        Play.Do("click Start", "click Start");
        Assert.Equal(19, Money);
        Assert.Contains("[audio] sound CoinSound", Play.Printed());
        Assert.Equal(Vector3.one, Play.Find("DropCoin").transform.localScale);
        Assert.True(Shown("InsertCoin"));
        Assert.False(Shown("Catch"));
        Play.Do("wait 1");
        Assert.True(Shown("Catch"));
        Assert.False(Shown("Start"));
    }

    [Fact]
    public void Joystick()
    {
        Ready();
        Play.Do("click Start", "wait 1");
        // At (0.4, -1) the vertical axis wins, so the arrow is Down. x stays at 10 and z drops
        // from 10 toward 9.
        Assert.Equal("0,-1,2,Down", Hold(0.4f, -1));
        Assert.Equal(10, Claw.x, 3);
        Assert.InRange(Claw.z, 8.5f, 9.5f);
        Assert.Equal("1,0,6,Right", Hold(1, 0.5f));
        Assert.InRange(Claw.x, 10.5f, 11.5f);
    }

    [Fact]
    public void TurnTheMachine()
    {
        Ready(Level(2));
        // A swipe at screen height 300 doesn't turn the machine, and neither does a 5-pixel swipe
        // at 700. An 8-pixel swipe does turn it.
        Play.Do("swipe 200 300 240 300", "wait 1");
        Assert.Equal(0, Angle);
        Play.Do("swipe 200 700 205 700", "wait 2");
        Assert.Equal(0, Angle);
        Play.Do("swipe 200 700 208 700", "wait 2");
        Assert.Equal(-90, Angle);
        Play.Do("swipe 240 700 200 700", "wait 1");
        Assert.Equal(90, Angle);
        Play.Do("swipe 200 700 400 700", "wait 1");
        Assert.Equal(-90, Angle);
        // Turned to -90, pushing the stick up moves the claw along +x and leaves z alone.
        Play.Do("click Start", "wait 1", "stick 0 1 0.4");
        Assert.InRange(Claw.x, 11.5f, 12.5f);
        Assert.Equal(10, Claw.z, 3);
    }

    [Fact]
    public void TapADoll()
    {
        Ready();
        GameObject doll = M.currentDollList[2];
        Play.Do("click Start", "wait 1", "tap Doll1", "wait 1");
        // Tapping outlines the doll at list index 2 (width 0.02) and lights the Left arrow while
        // the claw travels. Three seconds after the coin it stands at (3, 19, 8).
        Assert.Equal(0.02f, doll.GetComponent<Renderer>().material.GetFloat("_OutlineWidth"));
        Assert.InRange(Claw.x, 4, 6);
        Assert.Equal(10, Claw.z, 3);
        Assert.True(Play.Get<Image>("Left").enabled);
        Play.Do("wait 2");
        Assert.Equal(new Vector3(3, 19, 8), Claw);
        Play.Do("stick 1 0 0.4");
        Assert.InRange(Claw.x, 4, 5.5f);
    }

    [Fact]
    public void CatchADoll()
    {
        Ready();
        Play.Printed();
        // With loosenChance 0 the grab holds. The doll goes under DollPoint, the count for its key
        // Doll1 rises to 1, and that bar image is lit.
        Catch("Doll0");
        Assert.Contains("[audio] playlist Clip", Play.Printed());
        Assert.Equal(1, Play.Find("DollPoint").transform.childCount);
        Assert.True(Shown("FirstMark") && Shown("Star1") && !Shown("Star2"));
        Assert.Equal(1, Play.Doll("Doll1").playDollNum);
        Assert.Equal("Doll1+ Doll2-", Bar());
        Assert.Equal(10, M.currentDollList.Count);
        Play.Do("key Escape", "wait 0.1");
        Assert.False(Shown("FirstMark"));
        // Escape closes the first-catch mark. The next coin takes the money from 19 to 18.
        Play.Do("click Start");
        Assert.Equal(18, Money);
    }

    [Fact]
    public void Catch_SlippedDollRestsOnTheFloor_CaughtOnTheNextTry()
    {
        Ready();
        // With loosenChance 1 the doll slips. It comes to rest at (9, -1, 8), still active, and
        // Start comes back.
        M.loosenChance = 1;
        GameObject doll = Play.Find("Doll0");
        Catch("Doll0");
        Assert.Equal(new Vector3(9, -1, 8), doll.transform.position);
        Assert.True(doll.activeSelf && Shown("Start"));
        M.loosenChance = 0;
        // A grab from where the claw stands misses the fallen doll. Aiming at it again takes it,
        // and the count ends at 1.
        Catch(null);
        Assert.Equal(new Vector3(9, -1, 8), doll.transform.position);
        Catch("Doll0");
        Assert.False(doll.activeSelf);
        Assert.Equal(1, Play.Doll("Doll1").playDollNum);
    }

    [Fact]
    public void SellACatch()
    {
        // The Doll2 count is preset so that the level is finished by this catch. The Sell button
        // then offers 8.
        Ready(() => Play.Doll("Doll2").playDollNum = 1);
        Light("Doll1");
        Catch("Doll1");
        Assert.Equal("8", Play.Get<Text>("BtnText").text);
        Play.Printed();
        Play.Do("click Sell", "wait 0.2");
        // Selling adds 8 to the 19 left, giving 27. Doll2's count stays at 1.
        Assert.Equal(27, Money);
        Assert.Equal(1, Play.Doll("Doll2").playDollNum);
        Assert.Equal("+8", Play.Get<Text>("AddMoney").text);
        Assert.Contains("[audio] sound CoinSound", Play.Printed());
        Play.Do("key Escape", "wait 1");
        Assert.Equal(27, Money);
        Assert.Equal("", M.rewardCountText.text);
        Play.Do("wait 1.5");
        // The level reward of 10 arrives about 2.5 s after Escape: 27 + 10 = 37.
        Assert.Equal(37, Money);
    }

    [Fact]
    public void Refresh()
    {
        Ready(Level(2));
        GameObject[] old = M.currentDollList.ToArray();
        Play.Printed();
        // At level 2 a refresh costs 10, leaving 10 coins. Every old doll is destroyed (Unity's ==
        // null), and ten new ones take their place.
        Play.Do("click Refresh", "wait 0.1");
        Assert.Equal(10, Money);
        Assert.Contains("[audio] sound CoinSound", Play.Printed());
        Assert.All(old, d => Assert.True(d == null));
        Assert.Equal(10, M.currentDollList.Count(d => d != null));
    }

    [Fact]
    public void LevelComplete()
    {
        Ready();
        Light("Doll2");
        // Doll0 has the key Doll1. Catching it with Doll2 already lit fills the level 1 bar, so
        // the reward of 10 gives 19 + 10 = 29.
        Catch("Doll0");
        Play.Printed();
        Play.Do("key Escape", "wait 0.1");
        Assert.Equal("+ 10coins", M.rewardCountText.text);
        Assert.Equal(29, Money);
        Assert.True(Shown("Congratulation") && Shown("CongratulationParticle"));
        Assert.Contains("[audio] sound SuccessInstead", Play.Printed());
        Play.Do("wait 1.2");
        Assert.True(Shown("Fireworks"));
        Play.Do("wait 3");
        Assert.Contains("[rateme] level 1", Play.Printed());
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(2, Play.User.nowlevel);
        // After the fireworks the rate prompt runs for level 1. "ingame" reloads at level 2, and
        // that level is unlocked.
        Assert.True(MainData.Sington().GetNowLevelData(2).isunlcok);

        // Finishing level 3 loads Cover instead of another round.
        Ready(Level(3));
        Light("Doll1", "Doll3", "Doll4");
        Catch(null);
        Assert.Equal("Cover", Application.loadedLevelName);
        Assert.Equal(3, Play.User.nowlevel);
    }

    [Fact]
    public void Pause()
    {
        Ready();
        Play.Do("click Start", "wait 1", "click Pause");
        Assert.Equal(0, Time.timeScale);
        // While the game is paused (timeScale 0), a full second of stick input leaves z at 10.
        Play.Do("stick 0 -1 1");
        Assert.Equal(10, Claw.z, 3);
        Play.Do("click Resume", "stick 0 -1 0.4");
        Assert.Equal(1, Time.timeScale);
        Assert.InRange(Claw.z, 7.5f, 8.5f);
        // Going Home from pause sets timeScale back to 1.
        Play.Do("click Pause", "click Home", "wait 2");
        Assert.Equal("Cover", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Tutorial()
    {
        Ready();
        Assert.True(Shown("RightGuide"));
        // The guides move on with each swipe: right, then left, then coin. A third swipe turns the
        // machine to 90.
        Play.Do("swipe 200 700 240 700", "wait 1");
        Assert.True(Shown("LeftGuide") && !Shown("RightGuide"));
        Play.Do("swipe 240 700 200 700", "wait 1");
        Assert.True(Shown("CoinGuide") && !Shown("LeftGuide"));
        Play.Do("swipe 200 700 240 700", "wait 1");
        Assert.Equal(90, Angle);
        // GuideStart charges a coin like Start does. GuideCatch starts the grab, which moves step
        // to 1.
        Play.Do("click GuideStart", "wait 1");
        Assert.True(Shown("PointerGuide") && !Shown("CoinGuide"));
        Assert.Equal(19, Money);
        Play.Do("tap Doll1", "wait 1");
        Assert.True(Shown("CatchGuide") && !Shown("PointerGuide"));
        Play.Do("click GuideCatch", "wait 0.1");
        Assert.False(Shown("CatchGuide"));
        Assert.Equal(1, M.step);
    }

    [Fact]
    public void Coins()
    {
        // With recovery every 5 s at 10 coins, one period gives 20 + 10 = 30. Part way through,
        // the Money label is still counting up, between 21 and 29.
        Ready(() => { Play.User.recoverCoinDuration = 5; Play.User.recoverCoinCount = 10; });
        Play.Do("wait 5");
        Assert.Equal(30, Money);
        Assert.Equal("+10", Play.Get<Text>("AddMoneyRecover").text);
        Assert.InRange(int.Parse(Play.Get<Text>("Money").text), 21, 29);
        Play.Do("wait 1");
        Assert.Equal("30", Play.Get<Text>("Money").text);
        Play.Do("click Pause", "click Home", "wait 2");
        Assert.Equal("Cover", Application.loadedLevelName);
        Assert.Equal(30, Money);
        // Recovery goes on in the Cover scene: two more seconds reach 40.
        Play.Do("wait 2");
        Assert.Equal(40, Money);

        // A second counter on the screen rolls to the new amount too.
        Text second = new GameObject("Second").AddComponent<Text>();
        second.gameObject.AddComponent<CoinCount>().moneyTex = second;
        Play.Do("wait 0.1");
        // addCoinSingle(5) rolls both counters to 45.
        CoinCount.addCoinSingle(5);
        Play.Do("wait 1.5");
        Assert.Equal("45", Play.Get<Text>("Money").text);
        Assert.Equal("45", second.text);
    }

    [Fact]
    public void Music()
    {
        // Completing level 4 in scene2 moves on to level 5. The music goes Summer, then Clip for
        // the grab, then Summer again.
        Ready(() => { Play.User.nowScene = "scene2"; Play.User.nowlevel = 4; });
        Light("Doll6", "Doll7");
        Catch(null);
        Assert.Equal(5, Play.User.nowlevel);
        Assert.Equal("Summer Clip Summer", Playlists());

        // On the Cover: the book's page leaves Summer; the scene select opens on scene1's Spring.
        Play.Start("Cover", () => PlayerPrefs.SetInt("isYouFirstTravalInTheWorld", 0));
        // Setting this pref to 0 before the Cover starts controls what the first visit there
        // shows. Turning a book page plays Cover and then Summer, and scene select opens on
        // Spring.
        Play.Do("wait 0.5", "click Book", "wait 0.5", "drag BookPages -300 0", "wait 1", "click Back", "click Play", "wait 1.5");
        Assert.Equal("Cover Summer Spring", Playlists());
    }

    [Fact]
    public void DirCtrl_MapsTheThreeLayoutsAndReturnCtrlInvertsThem()
    {
        Ready(Level(2));
        // "wait 0" keeps the starting layout, and each swipe picks another layout. The returnCtrl
        // value and the lit arrow follow the stick (8 up, 2 down, 4 left, 6 right), while xdir and
        // zdir turn with the layout.
        string[] turns = { "wait 0", "swipe 200 700 240 700", "swipe 240 700 200 700" };
        string[] expected =
        {
            "0,1,8,Up 0,-1,2,Down -1,0,4,Left 1,0,6,Right",
            "1,0,8,Up -1,0,2,Down 0,1,4,Left 0,-1,6,Right",
            "-1,0,8,Up 1,0,2,Down 0,-1,4,Left 0,1,6,Right",
        };
        for (int i = 0; i < 3; i++)
        {
            Play.Do(turns[i], "wait 1");
            Assert.Equal(expected[i], string.Join(" ", Hold(0, 1), Hold(0, -1), Hold(-1, 0), Hold(1, 0)));
        }
    }

    [Fact]
    public void MoveDeal_ClampsTheClawToTheBox()
    {
        Ready(Level(2));
        // Three seconds at full stick pin the claw at xMax and then zMax. The way back needs 8
        // seconds to reach xMin and zMin.
        Play.Do("click Start", "wait 1", "stick 1 0 3");
        Assert.Equal(M.xMax, Claw.x);
        Play.Do("stick 0 1 3");
        Assert.Equal(M.zMax, Claw.z);
        Play.Do("stick -1 0 8");
        Assert.Equal(M.xMin, Claw.x);
        Play.Do("stick 0 -1 8");
        Assert.Equal(M.zMin, Claw.z);
    }

    [Fact]
    public void Catch_DropHeight_HighestDoll_YMax_InnerBox()
    {
        Ready();
        // With a doll lifted to y = 0.5 under Doll0's spot, the claw stops at 8. An empty drop
        // stops at yMax and ends with step 0 and Start shown. Aiming at Doll2 stops at insideyMax.
        Play.Find("Doll1").transform.position = new Vector3(9, 0.5f, 8);
        Assert.Equal(8f, DropOver("Doll0"), 3);
        Ready();
        Assert.Equal(M.yMax, DropOver(null), 3);
        Play.Do("wait 25");
        Assert.Equal(0, M.step);
        Assert.True(Shown("Start"));
        Ready();
        Assert.Equal(M.insideyMax, DropOver("Doll2"), 3);
    }

    /// <summary>
    /// An empty grab after lighting the given keys: any reward shows in the money returned.
    /// </summary>
    static int MoneyAfterEmptyCatch(Action setup, params string[] lit)
    {
        Ready(setup);
        Light(lit);
        Catch(null);
        return Money;
    }

    [Fact]
    public void CheckComplete_AllLit_OneMissing_EmptyBar()
    {
        // With both lit, the reward gives 29 and level 2. With one missing, 19 remains. An empty
        // needDolls list shows no bar, pays nothing and keeps level 1.
        Assert.Equal(29, MoneyAfterEmptyCatch(null, "Doll1", "Doll2"));
        Assert.Equal(2, Play.User.nowlevel);
        Assert.Equal(19, MoneyAfterEmptyCatch(null, "Doll2"));
        Assert.Equal(19, MoneyAfterEmptyCatch(() => MainData.Sington().GetNowLevelData(1).needDolls.Clear()));
        Assert.Empty(M.currentLevelShowList);
        Assert.Equal(1, Play.User.nowlevel);
    }

    [Fact]
    public void GetRandomPoint_DistinctPointsIncludingTheLast()
    {
        bool last = false;
        // Seeds 1 to 5 each place ten dolls on distinct points, and at least one seed uses the
        // last normal point.
        for (int seed = 1; seed <= 5; seed++)
        {
            Ready(Level(2), seed);
            Vector3[] at = M.currentDollList.Select(d => d.transform.position).ToArray();
            Assert.Equal(10, at.Distinct().Count());
            last |= at.Contains(M.normalPoints.Last().transform.position);
        }
        Assert.True(last);
    }

    [Fact]
    public void FreshClipDoll_NeededFirstThenByGenerateRate()
    {
        Ready(() =>
        {
            Play.User.nowlevel = 2;
            Play.Doll("Doll1").gernateRate = 0;
            Play.Doll("Doll4").gernateRate = 0;
            Play.Doll("Doll5").gernateRate = 1;
        });
        // The needed keys Doll2 and Doll3 come first, three of each. The other four slots are
        // filled by generate rate, and here every one becomes Doll5.
        Assert.Equal("Doll2 Doll3 Doll2 Doll3 Doll2 Doll3 Doll5 Doll5 Doll5 Doll5", Keys());
    }

    [Fact]
    public void NotEnoughCoins_StartAndRefresh()
    {
        Ready(() => Play.User.money = 0);
        Play.Do("click Start", "wait 1");
        // Without coins, Start shows the popup, charges nothing and brings no Catch button.
        Assert.Equal("No enough money", Popup());
        Assert.Equal(0, Money);
        Assert.False(Shown("Catch"));

        Ready(() => { Play.User.nowlevel = 2; Play.User.money = 9; });
        GameObject[] before = M.currentDollList.ToArray();
        // A refresh costs 10, so with 9 coins it is refused: the popup shows, and the same dolls
        // stay.
        Play.Do("click Refresh", "wait 1");
        Assert.Equal("No enough money", Popup());
        Assert.Equal(9, Money);
        Assert.Equal(before, M.currentDollList);
        Assert.All(before, d => Assert.True(d != null));
    }

    [Fact]
    public void Sell_OnlyAboveOneDoll()
    {
        Ready();
        Catch("Doll0");
        // Sell is hidden after the first catch of a key. The second catch offers 5, and two clicks
        // sell only once: 18 + 5.
        Assert.False(Shown("Sell"));
        Play.Do("key Escape");
        Catch("Doll0");
        Assert.Equal(2, Play.Doll("Doll1").playDollNum);
        Assert.Equal("5", Play.Get<Text>("BtnText").text);
        Play.Do("click Sell", "click Sell", "wait 0.2");
        Assert.Equal(1, Play.Doll("Doll1").playDollNum);
        Assert.Equal(18 + 5, Money);
    }
}
