/*
 * Runs xUnit scenarios over the Cover, scene-select and in-game scenes through the Play harness.
 * Each scenario starts a scene, sometimes with a setup callback that edits saved data, then
 * advances time and clicks, drags or calls menu items by object name. It then checks scene names,
 * the widget stack, user and doll records and printed log lines. The helpers share the
 * WidgetManager singleton and the MainData records: Select starts a returning player's Cover and
 * clicks Play, and Path samples the loaded scene every 0.03 s to record scene changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using eeGames.Widget;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoverTests
{
    /// <summary>
    /// The name of the scene-select widget's instance, which On, Get and drag commands use to look
    /// it up.
    /// </summary>
    const string Sel = "SCENESELECT(Clone)";
    static WidgetManager W { get { return WidgetManager.Instance; } }
    static bool On(string name) { return Play.Find(name) != null; }
    static string Txt(string name) { return Play.Get<Text>(name).text; }
    static string Sp(string name) { return Play.Get<Image>(name).sprite.name; }
    static T Rec<T>(string key) { return (T)MainData.Sington().GetGameData()[key]; }
    /// <summary>
    /// Counts the printed lines that contain the fragment, so a message printed twice gives 2.
    /// </summary>
    static int Lines(string part) { return Play.Printed().Split('\n').Count(l => l.Contains(part)); }
    /// <summary>
    /// GetWidget gives null for a widget not yet made and GetTopWidget gives null on an empty
    /// stack, so this is also true when neither exists.
    /// </summary>
    static bool Top(WidgetName n) { return W.GetTopWidget() == W.GetWidget(n); }
    static SelectType1 Pager { get { return Play.Get<SelectType1>(Sel); } }
    /// <summary>
    /// A zero here marks a player who has been in the world before; PlayButton shows that such a
    /// player gets scene select instead of going straight to the game.
    /// </summary>
    static void Returning() { PlayerPrefs.SetInt("isYouFirstTravalInTheWorld", 0); }
    /// <summary>
    /// Both rotations are unit quaternions, so their dot product is ±1 exactly when they are the
    /// same rotation; the absolute value accepts q and -q, which describe the same turn.
    /// </summary>
    static void Turned(Quaternion e, GameObject go)
    {
        Quaternion q = go.transform.localRotation;
        Assert.True(Math.Abs(e.x * q.x + e.y * q.y + e.z * q.z + e.w * q.w) > 0.9999f, go.name);
    }

    // A returning player's scene select, opened from the Cover.
    static void Select(Action setup = null)
    {
        // Returning runs before the caller's setup, so a setup can still override that pref.
        Play.Start("Cover", () => { Returning(); if (setup != null) setup(); });
        Play.Do("wait 0.5", "click Play", "wait 1.5");
        Assert.True(Top(WidgetName.SCENESELECT));
    }

    // Frame by frame for s seconds: the scenes passed through.
    static List<string> Path(float s)
    {
        List<string> p = new List<string> { Application.loadedLevelName };
        // Runs s * 30 steps of 0.03 s, so Path(1.5f) covers 45 steps, about 1.35 s; a scene that
        // lasts less than one step can be missed.
        for (int i = 0; i < s * 30; i++)
        {
            Play.Do("wait 0.03");
            // Only changes are recorded, so staying in one scene for many frames adds one entry.
            if (p.Last() != Application.loadedLevelName) p.Add(Application.loadedLevelName);
        }
        return p;
    }

    /// <summary>
    /// The scene path that a first Play click, or a level pick, is expected to take.
    /// </summary>
    static readonly string[] ToGame = { "Cover", "LoadingScene", "ingame" };

    /// <summary>
    /// After 3 s the first scene must still be LoadGame at full scale, with nothing printed.
    /// </summary>
    [Fact]
    public void Start_DateCheckKeepsLoadGameShown()
    {
        Play.Start(Scenes.First);
        Play.Do("wait 3");
        Assert.Equal("LoadGame", Application.loadedLevelName);
        Assert.Equal(Vector3.one, Play.Find("LoadGame").transform.localScale);
        Assert.Empty(Play.Printed());
    }

    [Fact]
    public void SceneChanges()
    {
        Play.Start("Cover");
        // A queued load plus StartChange must create exactly one "changer" and go from Cover
        // straight to ingame, without passing through LoadingScene.
        Loading.LoadScene("ingame");
        ChangeScene.StartChange("LoadingScene");
        Assert.Single(Host.Objects, g => g.name == "changer");
        Assert.Equal(new[] { "Cover", "ingame" }, Path(1.5f));
        Assert.False(On("changer"));
        // With LoadingScene as the second argument, the path passes through it before reaching
        // Cover.
        Loading.LoadScene("Cover", "LoadingScene");
        Assert.Equal(new[] { "ingame", "LoadingScene", "Cover" }, Path(1.5f));
        DoadingCaver.ShowLoadingCaver(new Vector3(1, 2, 3));
        DoadingCaver.ShopAlphLoadingCaver(Vector3.zero);
        // The overlays are taken in creation order: the first sits at the given position and the
        // second is half-transparent black.
        GameObject[] overlays = Host.Objects.Where(g => g.name == "loading").ToArray();
        Assert.Equal(new Vector3(1, 2, 3), overlays[0].transform.position);
        Assert.Equal(new Color(0, 0, 0, 0.5f), overlays[1].GetComponent<tk2dSprite>().color);
        // Each destroy call removes one overlay, and this shows after one 0.03 s step; two calls
        // clear both.
        DoadingCaver.DestroyLoadingCaver();
        Play.Do("wait 0.03");
        Assert.Single(Host.Objects, g => g.name == "loading");
        DoadingCaver.DestroyLoadingCaver();
        Play.Do("wait 0.03");
        Assert.False(On("loading"));
    }

    /// <summary>
    /// The Cover widget alone sits on the stack, and the Cover playlist starts once. Ads appear
    /// only when isFirstEnterCover is 0, and then one interstitial is printed.
    /// </summary>
    [Fact]
    public void CoverOpens()
    {
        Play.Start("Cover");
        Play.Do("wait 1");
        Assert.Equal(1, W.nowStackSize);
        Assert.True(Top(WidgetName.COVER));
        Assert.True(On("onPlay"));
        string p = Play.Printed();
        Assert.Single(p.Split('\n'), l => l.Contains("[audio] playlist Cover"));
        Assert.DoesNotContain("[ads]", p);
        Play.Start("Cover", () => PlayerPrefs.SetInt("isFirstEnterCover", 0));
        Assert.Equal(1, Lines("[ads] ZallalinSDK interstitial"));
    }

    [Fact]
    public void DailyBonus()
    {
        Play.Start("Cover");
        // The bonus is not shown at 4.5 s but must be clickable 0.6 s later.
        Play.Do("wait 4.5");
        Assert.False(On("DailyBonus(Clone)"));
        Play.Do("wait 0.6", "click Get", "wait 0.5");
        // The Get click adds 10 to the 20 coins a fresh player has, as CoinCount also expects. The
        // Money label counts up, reading between 21 and 29 after 0.5 s and 30 a second later.
        Assert.Equal(30, Play.User.money);
        Assert.Equal("+10", Txt("AddMoney"));
        Assert.InRange(int.Parse(Txt("Money")), 21, 29);
        Play.Do("wait 1");
        Assert.Equal("30", Txt("Money"));
        Assert.False(On("DailyBonus(Clone)"));
        // A reload of Cover must not show the daily bonus again within 7 s.
        Loading.LoadScene("Cover");
        Play.Do("wait 7");
        Assert.False(On("DailyBonus(Clone)"));
    }

    [Fact]
    public void PlayButton()
    {
        // A first-time player's Play goes through LoadingScene into the game at level 1. A
        // returning player stays on Cover, and scene select must appear between 0.9 s and 1.1 s
        // after the click.
        Play.Start("Cover");
        Play.Do("wait 0.5", "click Play");
        Assert.Equal(ToGame, Path(1.5f));
        Assert.Equal(1, Play.User.nowlevel);
        Assert.False(On(Sel));
        Play.Start("Cover", Returning);
        Play.Do("wait 0.5", "click Play", "wait 0.9");
        Assert.False(On(Sel));
        Play.Do("wait 0.2");
        Assert.True(Top(WidgetName.SCENESELECT));
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void ScenePages()
    {
        Select();
        // The printed output is read and discarded here so that Lines below counts only what the
        // drag prints.
        Play.Printed();
        Play.Do("drag " + Sel + " -300 -600", "wait 1");
        // The drag moves to page 1: scene2 is chosen, the second dot is highlighted, and the pager
        // settles within 10 of x = -1280. Scene2's Summer playlist, as in BGMStayCtrl, plays once.
        Assert.Equal(1, Pager.nowPage);
        Assert.Equal("scene2", Play.User.nowScene);
        Assert.Equal("dot", Sp("Dot1"));
        Assert.Equal("dotChosen", Sp("Dot2"));
        Assert.Equal("scene2", Sp("Title"));
        Assert.InRange(Pager.rectTransfrom.anchoredPosition.x, -1290, -1270);
        Assert.Equal(1, Lines("[audio] playlist Summer"));
    }

    [Fact]
    public void LevelIcons()
    {
        // Only Level2 and Level4 are unlocked in the records before the scene starts.
        Select(() => { Rec<GDELevelDataData>("Level2").isunlcok = true; Rec<GDELevelDataData>("Level4").isunlcok = true; });
        Assert.Equal("1", Txt("Level1"));
        Assert.Equal("level1", Play.Find("Level1").transform.Find("Icon").GetComponent<Image>().sprite.name);
        // A locked level shows no number and a hidden icon.
        Assert.Equal("", Txt("Level3"));
        Assert.False(Play.Find("Level3").transform.Find("Icon").gameObject.activeSelf);
        Assert.Equal("4", Txt("Level4"));
        // Neither click changes the level or leaves Cover within a second; Level2 sets level 2 and
        // starts the ToGame path.
        Play.Do("click Level3", "click Level4", "wait 1");
        Assert.Equal("Cover", Application.loadedLevelName);
        Assert.Equal(1, Play.User.nowlevel);
        Play.Do("click Level2");
        Assert.Equal(2, Play.User.nowlevel);
        Assert.Equal(ToGame, Path(1.5f));
    }

    [Fact]
    public void AchievementBook()
    {
        // Doll counts are set before Cover starts. Sell buttons are expected only for dolls
        // counted 2, so Sell1_1 (count 1) stays hidden.
        Play.Start("Cover", () => { Play.Doll("Doll1").playDollNum = 1; Play.Doll("Doll2").playDollNum = 2; Play.Doll("Doll5").playDollNum = 2; });
        Play.Do("wait 0.5");
        Assert.False(On("Back"));
        Play.Do("click Book");
        Assert.True(On("Back"));
        // Reading material goes through the renderer stub's per-renderer copy. Doll0 keeps white,
        // Doll2 is dimmed to (0.2, 0.2, 0.2, 0), and Doll6 lands on Page2.
        Assert.Equal(Color.white, Play.Find("Doll0(Clone)").GetComponent<Renderer>().material.color);
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 0), Play.Find("Doll2(Clone)").GetComponent<Renderer>().material.color);
        Assert.Equal("Page2", Play.Find("Doll6(Clone)").transform.parent.parent.name);
        Assert.False(On("Sell1_1"));
        Assert.True(On("Sell1_2"));
        Assert.True(On("Sell1_5"));
        Play.Do("click Back");
        Assert.False(On("Back"));
    }

    [Fact]
    public void SellFromBook()
    {
        Play.Start("Cover", () => Play.Doll("Doll2").playDollNum = 2);
        Play.Do("wait 0.5", "click Book", "click Sell1_2");
        // Selling Doll2 opens the POPWIN widget on top, offering 8 coins and showing Doll2's
        // sprite.
        PopWIN_w pop = Play.Get<PopWIN_w>("POPWIN(Clone)");
        Assert.True(Top(WidgetName.POPWIN));
        Assert.Equal("Do you wanna sell this Doll?", pop.messageText.text);
        Assert.Equal("8", pop.priceText.text);
        Assert.Equal("Doll2", pop.dollImage.sprite.name);
        Play.Printed();
        // Yes takes Doll2 from 2 to 1 and money from 20 to 28, and plays one coin sound. The Sell
        // button hides because one doll is left, and the achievement page returns to the top.
        Play.Do("click Yes", "wait 0.5");
        Assert.Equal(1, Play.Doll("Doll2").playDollNum);
        Assert.Equal(28, Play.User.money);
        Assert.Equal("+8", Txt("AddMoney"));
        Assert.Equal(1, Lines("[audio] sound CoinSound"));
        Assert.False(On("Sell1_2"));
        Assert.True(Top(WidgetName.ACHIEVEMENT));
    }

    [Fact]
    public void SoundSettings()
    {
        // A music volume of 0 saved before start must show the Music toggle off. Sound clicks flip
        // the mixer volume between 0 and 1, and Music clicks restore music to 0.5 or set it back
        // to 0.
        Play.Start("Cover", () => PersistentAudioSettings.MusicVolume = 0);
        Play.Do("wait 0.5");
        Assert.True(Play.Get<Toggle>("Sound").isOn);
        Assert.False(Play.Get<Toggle>("Music").isOn);
        Play.Do("click Sound");
        Assert.Equal(0, PersistentAudioSettings.MixerVolume);
        Play.Do("click Sound", "click Music");
        Assert.Equal(1, PersistentAudioSettings.MixerVolume);
        Assert.Equal(0.5f, PersistentAudioSettings.MusicVolume);
        Play.Do("click Music");
        Assert.Equal(0, PersistentAudioSettings.MusicVolume);
    }

    [Fact]
    public void ClawColours()
    {
        Play.Start("Cover");
        Play.Do("wait 0.5");
        ClipBuyInstall c2 = Play.Get<ClipBuyInstall>("Color2"), c3 = Play.Get<ClipBuyInstall>("Color3");
        Assert.True(c2.buyObj.activeSelf && c3.buyObj.activeSelf);
        // Unlocking colour 3 and posting initButtonState must hide only Color3's buy button.
        Play.User.clipColor3Unlock = 1;
        NotificationCenter.DefaultCenter.PostNotification(null, "initButtonState");
        Assert.False(c3.buyObj.activeSelf);
        Assert.True(c2.buyObj.activeSelf);
        // A successful purchase sets colour 2's unlock flag and hides its button at once.
        c2.BuySucceeded();
        Assert.Equal(1, Play.User.clipColor2Unlock);
        Assert.False(c2.buyObj.activeSelf);
    }

    [Fact]
    public void ClawParts()
    {
        Play.Start("Cover");
        Jia jia = Play.Get<Jia>("Jia");
        Play.Do("wait 0.5");
        // The claw starts near 0 and after 1.5 s has opened to between -40 and -39. Its three
        // parts sit 0, 120 and 240 degrees around y, each tilted by that angle about z.
        Assert.InRange(jia.angle, -1, 1);
        Play.Do("wait 1");
        Assert.InRange(jia.angle, -40, -39);
        Turned(Quaternion.Euler(0, 0, jia.angle), jia.j1);
        Turned(Quaternion.Euler(0, 120, jia.angle), jia.j2);
        Turned(Quaternion.Euler(0, 240, jia.angle), jia.j3);
    }

    [Fact]
    public void Decorations()
    {
        Select();
        // The decoration's y angle must track 10 × Time.time within 0.1 degrees.
        Assert.Equal(10 * Time.time, Play.Find("Decoration").transform.eulerAngles.y, 0.1);
        Assert.Equal("dotChosen", Sp("Dot1"));
        Assert.Equal("dot", Sp("Dot2"));

        Play.Start("ingame");
        Doll24 d = Play.Get<Doll24>("Doll24");
        GoldBoxCtrl g = Play.Get<GoldBoxCtrl>("GoldBox");
        Play.Do("wait 1.5");
        // Doll24's two parts swing in opposite directions, a1 = -a0, with a0 between -30 and -20
        // after 1.5 s.
        Assert.InRange(d.a0, -30, -20);
        Assert.Equal(-d.a0, d.a1, 0.01);
        Turned(Quaternion.Euler(d.a0, 0, 0), d.f0);
        Turned(Quaternion.Euler(d.a1, 0, 0), d.f1);
        Play.Do("wait 0.5");
        // By 2 s the gold box glass is fading down, changeDir is -1, and its yellow colour carries
        // the same alpha.
        Assert.Equal(-1, g.changeDir);
        Assert.InRange(g.alpha, 0.3f, 0.5f);
        Assert.Equal(new Color(1, 1, 0, g.alpha), Play.Find("Glass").GetComponent<Renderer>().material.color);
        // Box follows clipCtrl 6 units above it: (3, 15, -4) gives (3, 21, -4) after one step.
        Play.Find("clipCtrl").transform.position = new Vector3(3, 15, -4);
        Play.Do("wait 0.03");
        Assert.Equal(new Vector3(3, 21, -4), Play.Find("Box").transform.position);
        GameObject shown = Play.Find("ShowButton");
        Assert.Equal(Vector3.one, shown.transform.localScale);
        // Moving ShowButton off its local origin must shrink it to zero scale within 0.1 s.
        shown.transform.localPosition = new Vector3(5, 0, 0);
        Play.Do("wait 0.1");
        Assert.Equal(Vector3.zero, shown.transform.localScale);
    }

    [Fact]
    public void CameraAndLayers()
    {
        // A screen width of 600 must give an aspect of 0.6. The menu item sets the "model" layer
        // with order 2 and prints one line saying so.
        Play.Start("ingame", () => Screen.width = 600);
        Assert.Equal(0.6f, Camera.main.aspect);
        Play.Printed();
        Play.Do("menu SortingLayer 设置层级");
        MeshRenderer r = Play.Get<MeshRenderer>("SortingLayer");
        Assert.Equal("model", r.sortingLayerName);
        Assert.Equal(2, r.sortingOrder);
        Assert.Equal(1, Lines("model -> Order 2"));
    }

    [Fact]
    public void NumberedItems()
    {
        Play.Start("ingame");
        // The menu choice on Item2 must survive a reload of ingame, leaving only Item2 active.
        Play.Do("menu Item2 setatrue");
        Loading.LoadScene("ingame");
        Play.Do("wait 1");
        Assert.Equal(new[] { false, true, false }, new[] { "Item1", "Item2", "Item3" }.Select(n => Play.Get<TestStaticValue>(n).isActive));
        GetAndSortItems s = Play.Get<GetAndSortItems>("GetAndSortItems");
        Play.Do("menu GetAndSortItems getItems_初次获取");
        Assert.Equal(new[] { "isActiveKey0", "isActiveKey1", "isActiveKey2" }, s.testLists.Select(t => t.name));
        TestStaticValue b = s.testLists[1], c = s.testLists[2];
        // The first item is destroyed and a new one is added. The 0.03 s step lets the Destroy
        // take effect before addItems runs.
        UnityEngine.Object.Destroy(s.testLists[0].gameObject);
        c.inndex = 1;
        TestStaticValue n2 = new GameObject("New").AddComponent<TestStaticValue>();
        Play.Do("wait 0.03", "menu GetAndSortItems addItems_添加");
        // addItems drops the destroyed item, appends the new one, and names it isActiveKey2. The
        // indexes end up 1, 0, 2, so sortItems orders them c, b, n2.
        Assert.Equal(new[] { b, c, n2 }, s.testLists);
        Assert.Equal(new[] { 1, 0, 2 }, s.testLists.Select(t => t.inndex));
        Assert.Equal("isActiveKey2", n2.name);
        s.sortItems();
        Assert.Equal(new[] { c, b, n2 }, s.testLists);
    }

    [Fact]
    public void DollSetUp()
    {
        Play.Start("ingame");
        // fillDollKEY on the Doll1 object is expected to yield the key "Doll2".
        Play.Do("menu Doll1 fillDollKEY");
        Assert.Equal("Doll2", Play.Get<DollItem>("Doll1").dollKey);
        // Every doll's prefab, named by its resource, keeps its own key.
        foreach (string key in MainData.Sington().GetKeysBySchema("Doll"))
        {
            DollItem d = new GameObject(Play.Doll(key).dollResource).AddComponent<DollItem>();
            d.setKey();
            Assert.Equal(key, d.dollKey);
        }
        // The shader change is made on the shared material, so the same Material object m must
        // carry the new shader name afterwards.
        Material m = Play.Get<Renderer>("Doll1").sharedMaterial;
        m.shader = Shader.Find("Standard");
        Play.Do("menu Doll1 更改Shader：Shader Forge_ShaderForgeOutLine");
        Assert.Equal("Shader Forge/ShaderForgeOutLine", m.shader.name);
        // The Machine menu item must leave money at 1000.
        Play.Do("menu Machine 加1000");
        Assert.Equal(1000, Play.User.money);
    }

    [Fact]
    public void TestMOve_SlidesAndMovesToTarget()
    {
        Play.Start("ingame");
        Transform t = Play.Find("TestMOve").transform;
        Vector3 p = t.position;
        // The object slides 1 unit along x per second. After startMove, z must not change for the
        // first second and must reach the target's z within 7 s. Meanwhile x keeps sliding, ending
        // at target.x plus the elapsed time.
        Play.Do("wait 1");
        Assert.Equal(p.x + 1, t.position.x, 0.01);
        float start = Time.time;
        Vector3 target = Play.Find("MoveTarget").transform.position, from = t.position;
        Play.Get<TestMOve>("TestMOve").startMove();
        Play.Do("wait 1");
        Assert.Equal(from.z, t.position.z);
        Play.Do("wait 6");
        Assert.Equal(target.z, t.position.z, 0.05);
        Assert.Equal(target.x + Time.time - start, t.position.x, 0.1);

        // Turned, with the slide off: either axis order ends on the target.
        TestMOve m = Play.Get<TestMOve>("TestMOve");
        m.enabled = false;
        t.rotation = Quaternion.Euler(0, 90, 0);
        foreach (bool xFirst in new[] { true, false })
        {
            t.position = from;
            // The private coroutine moveTwoSingleDirection is reached by reflection and run with
            // the target, the transform and the axis-order flag.
            m.StartCoroutine((System.Collections.IEnumerator)typeof(TestMOve).GetMethod("moveTwoSingleDirection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(m, new object[] { m.target, t, xFirst }));
            Play.Do("wait 6");
            Assert.True((target - t.position).magnitude < 0.1f, xFirst + " " + t.position);
        }
    }

    [Fact]
    public void SelectType1_PageFromDragAndFlick()
    {
        Select();
        // The first drag and a +60 drag both leave page 0; a -60 drag reaches page 1.
        Play.Do("drag " + Sel + " -200 -600", "wait 1");
        Assert.Equal(0, Pager.nowPage);
        Play.Do("drag " + Sel + " 60 0", "wait 1");
        Assert.Equal(0, Pager.nowPage);
        Play.Do("drag " + Sel + " -60 0", "wait 1");
        Assert.Equal(1, Pager.nowPage);
        Assert.Equal("scene2", Play.User.nowScene);
        // With scene4 unlocked, the pager opens on page 3, and a further drag cannot go past it.
        // No error must be printed.
        Select(() => Rec<GDESceneDataData>("scene4").isunlcok = true);
        Play.Do("drag " + Sel + " -60 0", "wait 1");
        Assert.Equal(3, Pager.nowPage);
        Play.Do("drag " + Sel + " -300 -600", "wait 1");
        Assert.Equal(3, Pager.nowPage);
        Assert.Equal("scene4", Play.User.nowScene);
        Assert.DoesNotContain("Error", Play.Printed());
    }

    [Fact]
    public void PageInit_OpensOnTheFurthestUnlockedScene()
    {
        // With scene3 unlocked, the pager opens on page 2, the furthest unlocked scene.
        Select(() => Rec<GDESceneDataData>("scene3").isunlcok = true);
        Assert.Equal(2, Pager.nowPage);
        Assert.Equal("scene3", Play.User.nowScene);
    }

    [Fact]
    public void ClipBuyInstall_ColourIndexMapping()
    {
        // Each pass unlocks exactly one colour. For example, i = 2 sets only clipColor3Unlock, so
        // only Color3's buy button hides.
        for (int i = 0; i < 5; i++)
        {
            Play.Start("Cover", () =>
            {
                UserData u = Play.User;
                u.clipColor1Unlock = i == 0 ? 1 : 0;
                u.clipColor2Unlock = i == 1 ? 1 : 0;
                u.clipColor3Unlock = i == 2 ? 1 : 0;
                u.clipColor4Unlock = i == 3 ? 1 : 0;
                u.clipColor5Unlock = i == 4 ? 1 : 0;
            });
            Play.Do("wait 0.1");
            for (int j = 0; j < 5; j++) Assert.Equal(j != i, Play.Get<ClipBuyInstall>("Color" + (j + 1)).buyObj.activeSelf);
        }
        ClipBuyInstall c = Play.Get<ClipBuyInstall>("Color5");
        // An index of 7, outside the five colour flags, must leave the buy button shown.
        c.colorIndex = 7;
        NotificationCenter.DefaultCenter.PostNotification(null, "initButtonState");
        Assert.True(c.buyObj.activeSelf);
    }

    [Fact]
    public void BGMStayCtrl_SeasonByScene_NoRestart()
    {
        // scene1 to scene4 must each start their season's playlist once. The last pass leaves
        // Winter playing, so changeBGM("Winter") prints nothing, and two changes to Clip print it
        // once.
        string[] seasons = { "Spring", "Summer", "Autumn", "Winter" };
        for (int s = 0; s < 4; s++)
        {
            Play.Start("ingame", () => Play.User.nowScene = "scene" + (s + 1));
            Play.Do("wait 0.1");
            Assert.Equal(1, Lines("[audio] playlist " + seasons[s]));
        }
        BGMStayCtrl.changeBGM("Winter");
        BGMStayCtrl.changeBGM("Clip");
        BGMStayCtrl.changeBGM("Clip");
        string p = Play.Printed();
        Assert.DoesNotContain("Winter", p);
        Assert.Single(p.Split('\n'), l => l.Contains("[audio] playlist Clip"));
    }

    [Fact]
    public void CoinCount_RecoveryNotPaidTwiceAcrossScenes()
    {
        // With a 2 s recovery, one coin arrives between 1.9 s and 2.1 s. After the reload, the
        // next coin must not come within 1.7 s but must come by 2 s, so the reload neither pays
        // twice nor restarts the wait.
        Play.Start("Cover", () => Play.User.recoverCoinDuration = 2);
        Play.Do("wait 1.9");
        Assert.Equal(20, Play.User.money);
        Play.Do("wait 0.2");
        Assert.Equal(21, Play.User.money);
        Loading.LoadScene("Cover");
        Play.Do("wait 1.7");
        Assert.Equal(21, Play.User.money);
        Play.Do("wait 0.3");
        Assert.Equal(22, Play.User.money);
    }

    [Fact]
    public void Sell_OnlyAboveOneDoll()
    {
        Play.Start("Cover", () => { Play.Doll("Doll1").playDollNum = 2; Play.Doll("Doll2").playDollNum = 3; Play.Doll("Doll3").playDollNum = 1; });
        Play.Do("wait 0.5", "click Book");
        // Doll3 has one doll, so it has no Sell button. No leaves the count and money unchanged
        // and returns to the achievement page.
        Assert.False(On("Sell1_3"));
        Play.Do("click Sell1_2", "click No");
        Assert.Equal(3, Play.Doll("Doll2").playDollNum);
        Assert.Equal(20, Play.User.money);
        Assert.True(Top(WidgetName.ACHIEVEMENT));
        // Yes sells one of three dolls for 8; with two left, the button stays.
        Play.Do("click Sell1_2", "click Yes");
        Assert.Equal(2, Play.Doll("Doll2").playDollNum);
        Assert.Equal(28, Play.User.money);
        Assert.True(On("Sell1_2"));
        // Dropping Doll1 to one doll after the book is open makes its Sell click open no popup.
        Play.Doll("Doll1").playDollNum = 1;
        Play.Do("click Sell1_1");
        Assert.True(Top(WidgetName.ACHIEVEMENT));
    }
}
