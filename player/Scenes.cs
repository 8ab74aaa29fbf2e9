// The scenes and prefabs, assembled in code as Unity's player would load them from the build:
// only the objects and fields the scripts use, named as the scripts and a player name them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using eeGames.Widget;
using GameDataEditor;

/// <summary>
/// Pairs each scene name with a method that builds its objects, and each resource path with a
/// function returning a new object. The objects carry only the fields and names the scripts and the
/// command reader use.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The scene loaded when no command-line argument names another.
    /// </summary>
    public const string First = "LoadGame";

    public static void Register()
    {
        Host.RegisterScene("LoadGame", LoadGameScene);
        Host.RegisterScene("Cover", CoverScene);
        Host.RegisterScene("ingame", Ingame);
        Host.RegisterScene("LoadingScene", LoadingScene);
        // Both names build the same loading scene.
        Host.RegisterScene("loading", LoadingScene);

        Host.RegisterPrefab("changer", () => Add<ChangeScene>(Obj("changer", null), c => c.image = new Texture2D()).gameObject);
        Host.RegisterPrefab("Thing/loading", () => Add<tk2dSprite>(Obj("loading", null)).gameObject);
        Host.RegisterPrefab("DollIMG", () =>
        {
            GameObject go = Ui("DollIMG", null);
            Add<LevelDollShowImg>(go, l => l.img = go.AddComponent<Image>());
            return go;
        });
        Host.RegisterPrefab("DailyBonus", () =>
        {
            GameObject go = Txt("DailyBonus", null, "Daily bonus: +10 coins").gameObject;
            Add<DailyBonusCtrl>(go, d => d.getButton = Btn("Get", go.transform, "Get"));
            return go;
        });
        // The GameData text asset is read as JSON. Each doll gets a ClipDoll and a ShowDollAchi
        // prefab, both keyed by its dollResource.
        GameDataFile data = JsonUtility.FromJson<GameDataFile>(Resources.Load<TextAsset>("GameData").text);
        foreach (GDEDollData doll in data.dolls)
        {
            GDEDollData d = doll;
            // The builders capture d, so each call builds that doll afresh.
            Host.RegisterPrefab("ClipDoll/" + d.dollResource, () => ClipDoll(d));
            Host.RegisterPrefab("ShowDollAchi/" + d.dollResource, () => Mesh(d.dollResource, null, Vector3.zero).gameObject);
        }
        Host.RegisterPrefab("Widgets/COVER", CoverWidget);
        Host.RegisterPrefab("Widgets/SCENESELECT", SceneSelectWidget);
        Host.RegisterPrefab("Widgets/ACHIEVEMENT", AchievementWidget);
        Host.RegisterPrefab("Widgets/POPWIN", PopWidget);
    }

    // ---- helpers for the repeated shapes ----

    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        // With a null parent the object is a root, and the local position is its world position.
        return Place(new GameObject(name), parent, new Vector3(x, y, z));
    }

    static GameObject Ui(string name, Transform parent, float x = 0, float y = 0)
    {
        return Place(new GameObject(name, typeof(RectTransform)), parent, new Vector3(x, y, 0));
    }

    static GameObject Place(GameObject go, Transform parent, Vector3 local)
    {
        // Parenting with worldPositionStays false, then setting localPosition, places the object
        // relative to the parent whatever the parent's own transform is.
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = local;
        return go;
    }

    static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        // The setter runs at once, inside Add, so it sees the values of any loop variables at that
        // moment.
        if (set != null) set(c);
        return c;
    }

    static Transform T(GameObject go) { return go.transform; }
    /// <summary>
    /// A null path loads nothing and leaves the sprite null.
    /// </summary>
    static Sprite Sp(string path) { return path == null ? null : Resources.Load<Sprite>(path); }

    static Text Txt(string name, Transform parent, string text, float x = 0, float y = 0)
    {
        return Add<Text>(Ui(name, parent, x, y), t => t.text = text);
    }

    static Image Img(string name, Transform parent, string sprite, float x = 0, float y = 0)
    {
        return Add<Image>(Ui(name, parent, x, y), i => i.sprite = Sp(sprite));
    }

    // A button carries its label on its own object, so the screen shows the button's name and label.
    static Button Btn(string name, Transform parent, string label, UnityAction onClick = null, float x = 0, float y = 0)
    {
        GameObject go = Ui(name, parent, x, y);
        // Because the label and the Button share the object, the command reader's "click NAME"
        // finds the Button by the same name Look prints.
        go.AddComponent<Text>().text = label;
        Button b = go.AddComponent<Button>();
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    static Toggle Tog(string name, Transform parent, UnityAction<bool> onChange, float y)
    {
        GameObject go = Ui(name, parent, 0, y);
        go.AddComponent<Text>().text = name;
        Toggle t = go.AddComponent<Toggle>();
        t.isOn = true; // as saved in the scene, before the listener is wired
        t.onValueChanged.AddListener(onChange);
        return t;
    }

    static MeshRenderer Mesh(string name, Transform parent, Vector3 local)
    {
        return Add<MeshRenderer>(Place(new GameObject(name), parent, local));
    }

    static BoxCollider Col(GameObject go, Vector3 center, Vector3 size, bool trigger)
    {
        return Add<BoxCollider>(go, c => { c.center = center; c.size = size; c.isTrigger = trigger; });
    }

    /// <summary>
    /// Only the main camera gets the MainCamera tag, a 60-degree field of view and CameraConfig.
    /// Other cameras are left as created.
    /// </summary>
    static Camera Cam(string name, Vector3 position, bool main)
    {
        GameObject go = Obj(name, null, position.x, position.y, position.z);
        Camera c = go.AddComponent<Camera>();
        if (main)
        {
            go.tag = "MainCamera";
            c.fieldOfView = 60;
            go.AddComponent<CameraConfig>();
        }
        return c;
    }

    static UITween Tween(GameObject go, string tweenName, bool shown)
    {
        UITween t = Add<UITween>(go, u => u.tweenName = tweenName);
        // An object built hidden can't be found by name, and Look doesn't show it until a script
        // activates it.
        go.SetActive(shown);
        return t;
    }

    /// <summary>
    /// The three fingers j1 to j3 sit at the claw's origin. When a list is given, their renderers
    /// are appended to it: Ingame passes Main's body list, and the cover passes null.
    /// </summary>
    static Jia MakeJia(Transform parent, Vector3 local, List<MeshRenderer> fingers)
    {
        GameObject go = Place(new GameObject("Jia"), parent, local);
        Jia jia = go.AddComponent<Jia>();
        GameObject[] f = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            MeshRenderer r = Mesh("j" + (i + 1), go.transform, Vector3.zero);
            if (fingers != null) fingers.Add(r);
            f[i] = r.gameObject;
        }
        jia.j1 = f[0];
        jia.j2 = f[1];
        jia.j3 = f[2];
        return jia;
    }

    static CoinCount Coins(Transform parent)
    {
        // The counter sits top right on the canvas. Its recovery item lives under a tween object
        // that starts hidden.
        GameObject go = Ui("CoinCount", parent, 150, 370);
        CoinCount cc = go.AddComponent<CoinCount>();
        cc.moneyTex = Txt("Money", go.transform, "0");
        cc.addMoneyItem = MoneyItem("AddMoney", go.transform);
        GameObject recover = Ui("recoverUiTween", go.transform, 0, -40);
        // The field name is used exactly as the script declares it.
        cc.addMonetItemRecovery = MoneyItem("AddMoneyRecover", recover.transform);
        Tween(recover, "recoverUiTween", false);
        return cc;
    }

    static AddMoneyAniItem MoneyItem(string name, Transform parent)
    {
        Text t = Txt(name, parent, "+0");
        return Add<AddMoneyAniItem>(t.gameObject, a => a.text = t);
    }

    static WidgetManager Widgets(Transform parent) { return Add<WidgetManager>(Ui("WidgetManager", parent)); }

    /// <summary>
    /// Needs the scene's WidgetManager, which Widgets adds to the Cover and ingame canvases.
    /// </summary>
    static void Push(WidgetName name) { WidgetManager.Instance.Push(name, true, false, false, false); }

    // ---- scenes ----

    static void LoadGameScene()
    {
        Cam("Main Camera", new Vector3(0, 0, -10), true);
        // The title text carries the LoadGame script.
        Add<LoadGame>(Txt("LoadGame", null, "Claw Machine").gameObject);
    }

    static void LoadingScene()
    {
        Cam("Main Camera", new Vector3(0, 0, -10), true);
        // The loader text carries the loading script, for both loading scene names.
        Add<DoadingCaver>(Txt("Loader", null, "Loading...").gameObject);
    }

    static void CoverScene()
    {
        // The cover camera sits higher and farther back than the loading cameras.
        Cam("Main Camera", new Vector3(0, 10, -30), true);
        Transform canvas = T(Ui("Canvas", null));
        Widgets(canvas);
        Coins(canvas);
        // The "Let's play!" text starts hidden.
        Tween(Txt("onPlay", canvas, "Let's play!", 0, -200).gameObject, "onPlay", false);

        // The book: the back canvas holds Back; the pages of each scene's dolls stand in the scene,
        // active (the book's widget finds their renderers), turned by the extra pager.
        GameObject book = Ui("BookCanvas", canvas);
        Btn("Back", book.transform, "Back", () => WidgetManager.Instance.Pop(), -180, 360);
        // The pager is a root object, outside the canvas, as the book's comment describes.
        GameObject pager = Ui("BookPages", null, 0, -20);
        SelectType1 extra = pager.AddComponent<SelectType1>();
        // Four pages, one per scene.
        extra.maxPage = 4;
        extra.rectTransfrom = (RectTransform)T(Ui("BookContent", pager.transform));
        List<AchievementBG> pages = new List<AchievementBG>();
        for (int s = 1; s <= 4; s++)
        {
            // Pages are 25 units apart on x: 0, 25, 50 and 75.
            GameObject page = Ui("Page" + s, extra.rectTransfrom, 25 * (s - 1));
            AchievementBG bg = page.AddComponent<AchievementBG>();
            for (int n = 1; n <= 4; n++)
            {
                // The four doll points sit at x -7.5, -2.5, 2.5 and 7.5, at height 2. Each sell
                // item shares its point's x at height 0, named Sell<page>_<n>.
                bg.normalDollPointList.Add(T(Obj("Point" + n, page.transform, -7.5f + 5 * (n - 1), 2, 0)));
                bg.normalSellDollList.Add(SellItem("Sell" + s + "_" + n, page.transform, -7.5f + 5 * (n - 1)));
            }
            bg.specialDollPoint = T(Obj("SpecialPoint", page.transform, 0, 6, 0));
            // The special doll's point sits at (0, 6), and its sell item beside it at (2.5, 6).
            bg.specialSellDoll = SellItem("Sell" + s + "_5", page.transform, 2.5f, 6);
            pages.Add(bg);
        }
        Add<Cover>(Obj("Cover", null), c =>
        {
            c.canvasButon = book;
            c.extra = extra;
            c.achievementBGList = pages;
        });

        // The cover's claw and a turning decoration.
        GameObject claw = Obj("CoverClaw", null, 0, 8, 0);
        Jia jia = MakeJia(claw.transform, Vector3.zero, null);
        // limitAddAngle is 20 on the cover's claw, which has no finger list.
        Add<CoverCatchControl>(claw, c => { c._jia = jia; c.limitAddAngle = 20; });
        // The decoration carries RotateCtrl with y set to 1, five units behind the origin.
        Add<RotateCtrl>(Mesh("Decoration", null, new Vector3(0, 0, 5)).gameObject, r => r.y = 1);
    }

    static SellDollItem SellItem(string name, Transform parent, float x, float y = 0)
    {
        Image img = Img(name, parent, "ui/sell", x, y);
        Button b = img.gameObject.AddComponent<Button>();
        SellDollItem s = img.gameObject.AddComponent<SellDollItem>();
        s.selfButton = b;
        s.priceText = Txt("Price", img.transform, "sell");
        img.gameObject.SetActive(false); // the book shows it for a doll owned more than once
        return s;
    }

    static GameObject ClipDoll(GDEDollData d)
    {
        GameObject go = new GameObject(d.dollResource);
        // Layer 9 and a material named after the resource are set on every clip doll.
        go.layer = 9;
        go.AddComponent<MeshRenderer>().sharedMaterial.name = d.dollResource;
        go.AddComponent<DollItem>().dollKey = d.Key; // brings its MeshCollider, a unit box
        // The Rigidbody starts with gravity off.
        go.AddComponent<Rigidbody>().useGravity = false;
        return go;
    }

    static void Ingame()
    {
        Cam("Main Camera", new Vector3(0, 20, -40), true);
        Camera uiCam = Cam("UICamera", Vector3.zero, false);
        uiCam.orthographic = true;
        // The UI camera is orthographic with size 16 and sits at the origin.
        uiCam.orthographicSize = 16;

        // The machine: Main on the root, whose rotation is the machine's turn.
        GameObject machine = Obj("Machine", null);
        Main main = machine.AddComponent<Main>();
        main.moveSpeed = 5;
        main.fallSpeed = 5;
        // The drop point (12, -12) lies over the chute placed below at x 12, z -12.
        main.targetX = 12;
        main.targetZ = -12;
        main.clipBgMicName = "Clip";
        main.mathineBgRender = Mesh("MachineBG", machine.transform, new Vector3(0, 5, 16));

        // The claw carrier starts at (10, 19, 10) in the machine. The Box follows it.
        GameObject clip = Obj("clipCtrl", machine.transform, 10, 19, 10);
        main.clipCtrl = clip;
        main.jiaRootRenderList.Add(Mesh("JiaRoot", clip.transform, new Vector3(0, -3, 0)));
        main.jia = MakeJia(clip.transform, new Vector3(0, -7.5f, 0), main.jiaBodyRenderList);
        // The claw's trigger is 2 by 2.5 by 2 around the claw, 7.5 below the carrier.
        Col(main.jia.gameObject, Vector3.zero, new Vector3(2, 2.5f, 2), true);
        Obj("Grip", clip.transform, 0, -7.5f, 0).AddComponent<ParticleEffects>();
        GameObject detect = Obj("Dolldetect", clip.transform);
        main.dollDetect = detect.AddComponent<Dolldetect>();
        // The detector trigger is centred 12 below the carrier and is 20 tall. With the carrier at
        // y 19 it spans y -3 to 17 in the machine, reaching the dolls lying at y -1.
        Col(detect, new Vector3(0, -12, 0), new Vector3(2, 20, 2), true);
        Add<Box>(Mesh("Box", null, new Vector3(10, 21, 10)).gameObject, b => b.followTarget = clip);

        // Spawn points over the floor (y -1), inside and outside the inner box; the special ones.
        GameObject points = Obj("Points", machine.transform);
        int p = 1;
        // Twelve points, z-major: Point1 is at (-9, -1, -8), Point4 at (9, -1, -8) and Point12 at
        // (9, -1, 8).
        foreach (float z in new[] { -8f, 0f, 8f })
            foreach (float x in new[] { -9f, -3f, 3f, 9f })
                main.normalPoints.Add(Obj("Point" + p++, points.transform, x, -1, z));
        main.specialPoints.Add(Obj("Special1", points.transform, -12, -1, 12));
        main.specialPoints.Add(Obj("Special2", points.transform, 0, -1, 12));
        // The array copies the two special points in order.
        main.SpecialPoint = main.specialPoints.ToArray();

        // Level 1's placed dolls: two of each needed doll and one more.
        Transform dolls = T(Obj("Doll", machine.transform));
        // placed and at are parallel arrays and must stay the same length. Each position is one of
        // the normal points, such as (9, -1, 8) for Point12 and (-3, -1, 0) for Point6.
        string[] placed = { "Doll0", "Doll0", "Doll1", "Doll1", "Doll2" };
        Vector3[] at = { new Vector3(9, -1, 8), new Vector3(-3, -1, 0), new Vector3(3, -1, 8), new Vector3(-9, -1, -8), new Vector3(3, -1, 0) };
        for (int i = 0; i < placed.Length; i++)
        {
            // Loads the ClipDoll prefab registered above for that resource name.
            GameObject d = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("ClipDoll/" + placed[i]), at[i], Quaternion.identity);
            // Instantiate names the copy with "(Clone)" added, so the plain name is restored for
            // the scripts and the command reader.
            d.name = placed[i];
            d.transform.SetParent(dolls);
            main.currentDollList.Add(d);
        }

        // The chute under the drop point targetX/targetZ.
        GameObject chute = Obj("DropDetect", machine.transform, 12, -8, -12);
        main.dropDetect = chute.AddComponent<DropDetect>();
        Col(chute, Vector3.zero, new Vector3(4, 2, 4), true);

        // The floor under the dolls (y -1), open over the chute (x 10..14, z -14..-10): square
        // tiles, as the stand-in's boxes keep their size when the machine turns.
        foreach ((float x, float z, float side) in new[] { (0f, 8f, 36f), (-4f, -24f, 28f), (-2f, -30f, 32f), (32f, 0f, 36f) })
            Col(Obj("Floor", machine.transform, x, -2.5f, z), Vector3.zero, new Vector3(side, 2, side), false);

        // The screen.
        Transform canvas = T(Ui("Canvas", null));
        // The level bar is at the top, and the drop and control panels share the same spot at the
        // bottom.
        main.dollsImgParent = T(Ui("LevelBar", canvas, 0, 340));
        main.dropUI = Ui("DropUI", canvas, 0, -300);
        // Start and Refresh are created with no listener.
        main.startButton = Btn("Start", T(main.dropUI), "Start (1 coin)", null, -100);
        main.refreshButton = Btn("Refresh", T(main.dropUI), "Refresh (10 coins)", null, 100);
        main.ctrlUI = Ui("CtrlUI", canvas, 0, -300);
        main.jiaButton = Btn("Catch", T(main.ctrlUI), "Catch");
        DirCtrl dir = Add<DirCtrl>(Ui("DirCtrl", canvas, -150, -250));
        // The arrows sit 40 units around the centre stick image.
        dir.imgUp = Img("Up", T(dir.gameObject), "ui/arrowUp", 0, 40);
        dir.imgDown = Img("Down", T(dir.gameObject), "ui/arrowDown", 0, -40);
        dir.imgLeft = Img("Left", T(dir.gameObject), "ui/arrowLeft", -40);
        dir.imgRight = Img("Right", T(dir.gameObject), "ui/arrowRight", 40);
        dir.imgCenter = Img("Center", T(dir.gameObject), "ui/stick");
        dir.UIcamera = uiCam;
        main.ctrl = dir;
        main.coin = Add<DropCoin>(Img("DropCoin", canvas, "ui/coin", 150, -200).gameObject);
        main.sellButton = Btn("Sell", canvas, "Sell", null, 0, -200);
        // The price text is a child of the Sell button, so Look lists it under Sell.
        Text price = Txt("BtnText", T(main.sellButton.gameObject), "0");
        Add<BtnText>(price.gameObject, b => b.endText = price);

        GameObject pause = Ui("PausePanel", canvas);
        // Pause sits on the canvas, while Resume and Home sit in the pause panel, which starts
        // hidden. Their listeners are Main's methods, bound as the buttons are built.
        Btn("Pause", canvas, "Pause", main.showPause, 200, 370);
        Btn("Resume", pause.transform, "Resume", main.hidePause, 0, 40);
        Btn("Home", pause.transform, "Home", main.goHome, 0, -40);
        Tween(pause, "Pause", false);
        GameObject congratulation = Txt("Congratulation", canvas, "Congratulations!", 0, 100).gameObject;
        main.rewardCountText = Txt("Reward", congratulation.transform, "", 0, -40);
        // The congratulation text starts active, unlike the other tweened parts.
        Tween(congratulation, "congratulation", true);
        Tween(Txt("InsertCoin", canvas, "Coin in!", 150, -150).gameObject, "insertCoin", false);

        // The level-1 tutorial: each hint hidden until GuideShow shows it.
        GameObject guide = Ui("CanvasGuide", canvas);
        GuideShow gs = guide.AddComponent<GuideShow>();
        gs.rightGuide = Txt("RightGuide", guide.transform, "Swipe right along the top to turn the machine").gameObject;
        gs.leftGuide = Txt("LeftGuide", guide.transform, "Swipe left to turn it the other way").gameObject;
        gs.coinGuide = Txt("CoinGuide", guide.transform, "Insert a coin").gameObject;
        // The guide buttons are children of their hint texts, so they show and hide with them.
        main.guideStartBUtton = Btn("GuideStart", gs.coinGuide.transform, "Insert coin", null, 0, -40);
        gs.pointerGuide = Txt("PointerGuide", guide.transform, "Tap a doll").gameObject;
        gs.catchGuide = Txt("CatchGuide", guide.transform, "Catch it!").gameObject;
        main.guideJiaButton = Btn("GuideCatch", gs.catchGuide.transform, "Catch", null, 0, -40);
        main.canvasGuide = guide;

        Coins(canvas);
        // The ingame scene has its own coin counter and widget manager, like the cover.
        Widgets(canvas);

        // The caught doll's display, the effects and the decorations.
        GameObject show = Obj("ShowDoll", null, 0, 20, -30);
        main.showDoll = Add<ShowDollCtrl>(show, s =>
        {
            s.dollPoint = T(Obj("DollPoint", show.transform));
            s.firstMark = Txt("FirstMark", show.transform, "New!", 0, 2).gameObject;
            // Three stars at x -1, 0 and 1, below the doll point.
            for (int i = 1; i <= 3; i++) s.stars.Add(Img("Star" + i, show.transform, "ui/star", i - 2, -2).gameObject);
        });
        main.congratulationParticle = Mesh("CongratulationParticle", null, new Vector3(0, 25, -20)).gameObject;
        main.congratulationParticle.SetActive(false);
        GameObject fire = Obj("FireWork", null);
        Add<FireWorkPlay>(fire, f => f.fireworks = Mesh("Fireworks", fire.transform, new Vector3(0, 30, 0)).gameObject);
        GameObject gold = Obj("GoldBox", machine.transform, -12, 10, 14);
        // The gold box holds a single glass mesh.
        Add<GoldBoxCtrl>(gold, g => g.glasss = new[] { Mesh("Glass", gold.transform, Vector3.zero).gameObject });

        Extras();
    }

    // Parts that no scene list names: the decorations, test scripts and editor menu items; far from the machine.
    static void Extras()
    {
        // All the extras sit under a root at x 100, away from the machine.
        Transform ex = T(Obj("Extras", null, 100, 0, 0));
        GameObject doll24 = Obj("Doll24", ex);
        Add<Doll24>(doll24, d =>
        {
            d.f0 = Mesh("f0", doll24.transform, new Vector3(-0.5f, 0, 0)).gameObject;
            d.f1 = Mesh("f1", doll24.transform, new Vector3(0.5f, 0, 0)).gameObject;
        });
        GameObject cube = Mesh("ShowCube", ex, new Vector3(0, 0, 5)).gameObject;
        Col(cube, Vector3.zero, Vector3.one, false);
        GameObject shown = Mesh("ShowButton", cube.transform, new Vector3(0.3f, 0, 0)).gameObject;
        Col(shown, Vector3.zero, Vector3.one, true);
        // At zero scale, Look skips the button and everything under it.
        shown.transform.localScale = Vector3.zero;
        Add<ShowCube>(cube, s => s.buttons = new[] { shown });
        GameObject sorting = Mesh("SortingLayer", ex, new Vector3(0, 0, 10)).gameObject;
        Add<SetRenderSortingLayer>(sorting, s => { s.meshRender = sorting.GetComponent<MeshRenderer>(); s.sortId = 2; });
        // Each setter runs inside Add during its own pass of the loop, so the items get 0, 1 and
        // 2. All three stand at the same spot.
        for (int i = 0; i < 3; i++) Add<TestStaticValue>(Obj("Item" + (i + 1), ex, 0, 0, 15), t => t.inndex = i);
        Obj("GetAndSortItems", ex).AddComponent<GetAndSortItems>();
        Transform target = T(Obj("MoveTarget", ex, 3, 0, 22));
        // The mover starts at z 20 and its target is at (3, 0, 22).
        Add<TestMOve>(Mesh("TestMOve", ex, new Vector3(0, 0, 20)).gameObject, t => t.target = target);
    }

    // ---- widgets ----

    static GameObject CoverWidget()
    {
        GameObject root = Ui("COVER", null);
        CoverPanel_w panel = root.AddComponent<CoverPanel_w>();
        // Play calls the panel's onPlay, and Book pushes the collection widget.
        Btn("Play", root.transform, "Play", panel.onPlay, 0, -100);
        Btn("Book", root.transform, "Book", () => Push(WidgetName.ACHIEVEMENT), 0, -200);
        GameObject sound = Ui("SoundSetting", root.transform, 180, 300);
        SoundSetting ss = sound.AddComponent<SoundSetting>();
        // Both toggles start on, Sound at the top and Music 40 below it.
        ss.sound = Tog("Sound", sound.transform, ss.onSound, 0);
        ss.music = Tog("Music", sound.transform, ss.onMusic, -40);
        for (int i = 0; i < 5; i++)
        {
            // Five colour buttons, 80 apart from x -160 to 160, each with a Buy button and an
            // Install label under it.
            Button color = Btn("Color" + (i + 1), root.transform, "Colour " + (i + 1), null, -160 + 80 * i, -300);
            ClipBuyInstall c = color.gameObject.AddComponent<ClipBuyInstall>();
            c.colorIndex = i;
            c.buyObj = Btn("Buy", color.transform, "Buy", null, 0, -30).gameObject;
            c.installObj = Txt("Install", color.transform, "Install", 0, -60).gameObject;
        }
        return root;
    }

    static GameObject SceneSelectWidget()
    {
        GameObject root = Ui("SCENESELECT", null);
        root.AddComponent<Widget>();
        SelectType1 sel = root.AddComponent<SelectType1>();
        ScenceSelectCtrl ctrl = root.AddComponent<ScenceSelectCtrl>();
        sel.maxPage = 4;
        // Pages are 1280 apart, matching their local x of 1280 * (s - 1).
        sel.pageDistance = 1280;
        sel.moveX = true;
        sel.rectTransfrom = (RectTransform)T(Ui("Pages", root.transform));
        // The title starts on the first scene's image. titleImgList below holds the images for all
        // four scenes.
        sel.titleIMG = Img("Title", root.transform, "title/scene1", 0, 300);
        Transform dots = T(Ui("Dots", root.transform, 0, -350));
        for (int s = 1; s <= 4; s++)
        {
            sel.titleImgList.Add(Sp("title/scene" + s));
            Image dot = Img("Dot" + s, dots, "ui/dot", -60 + 40 * (s - 1));
            Add<ChooseUnchooseBtn>(dot.gameObject, c => { c.normalSP = Sp("ui/dot"); c.choosedSP = Sp("ui/dotChosen"); });
            sel.POINTLIST.Add(dot.GetComponent<ChooseUnchooseBtn>());
            GameObject page = Ui("Scene" + s, sel.rectTransfrom, 1280 * (s - 1));
            SceneItem item = Add<SceneItem>(page, i => i.sceneKey = "scene" + s);
            for (int k = 1; k <= 3; k++)
            {
                // Scene s holds levels 3(s-1)+1 to 3s, so scene 2 holds levels 4, 5 and 6, placed
                // at x -150, 0 and 150.
                int level = 3 * (s - 1) + k;
                Button b = Btn("Level" + level, page.transform, "", null, -150 + 150 * (k - 1));
                item.levelIcons.Add(Add<_LevelIcon>(b.gameObject, l =>
                {
                    // The level text is the empty label the button carries.
                    l.levelText = b.GetComponent<Text>();
                    l.showImg = Img("Icon", b.transform, "levelIcon/level" + level);
                }));
            }
            ctrl.sceneItemList.Add(item);
        }
        return root;
    }

    static GameObject AchievementWidget()
    {
        GameObject root = Txt("ACHIEVEMENT", null, "Collection", 0, 300).gameObject;
        AchievemenrPanel_w w = root.AddComponent<AchievemenrPanel_w>();
        for (int n = 1; n <= 4; n++) w.normalDollPointList.Add(T(Obj("Point" + n, root.transform)));
        w.specialDollPoint = T(Obj("SpecialPoint", root.transform));
        // The collection widget has no sell items.
        w.sellItems = new SellDollItem[0];
        return root;
    }

    static GameObject PopWidget()
    {
        GameObject root = Ui("POPWIN", null);
        PopWIN_w w = root.AddComponent<PopWIN_w>();
        w.messageText = Txt("Message", root.transform, "", 0, 80);
        w.priceText = Txt("Price", root.transform, "", 0, 40);
        // A null path leaves the doll image without a sprite, which Look shows as "image none".
        w.dollImage = Img("DollImage", root.transform, null, 0, 0);
        w.yesButton = Btn("Yes", root.transform, "Yes", null, -80, -60);
        w.noButton = Btn("No", root.transform, "No", null, 80, -60);
        return root;
    }
}
