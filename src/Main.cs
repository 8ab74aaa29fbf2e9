/*
 * Runs one scene of a doll-grabbing game. Awake builds a hidden icon for each doll the level
 * needs, tints the jia renderers and subscribes to "cacullateMoveXZ"; Start wires the buttons and,
 * past level 1, fills the field with dolls. Each frame, Update uses nowGameState to gate coin
 * insertion (START, WAITCION, RUN), while the integer step takes clipCtrl and jia through descend,
 * close, rise, return, open, wait and result in JiaDeal. A caught doll updates its owned count,
 * lights its icon and triggers a refill; once every icon shows, the reward is paid and the next
 * level or the cover scene loads. At step 0, RotateDeal lets a drag turn this object between -90
 * and 90 degrees, snapping to -90, 0 or 90, which sets ctrl's type and drives the guide sequence.
 */
using UnityEngine;
using System.Collections;
using eeGames.Widget;
using UnityEngine.UI;
using VascoGames.Rateme;
using System.Collections.Generic;
using DG.Tweening;

public class Main : MonoBehaviour
{
    public GameObject congratulationParticle;
    public MeshRenderer mathineBgRender;

    /// <summary>
    /// Awake writes MainData.jiaRootColor and MainData.jiaBodyColor through sharedMaterial, so
    /// every renderer sharing these materials changes too, not only the listed ones.
    /// </summary>
    public List<MeshRenderer> jiaRootRenderList = new List<MeshRenderer>();
    public List<MeshRenderer> jiaBodyRenderList = new List<MeshRenderer>();

    public GameObject clipCtrl;
    public Button jiaButton;
    public Button guideJiaButton;
    public Button startButton;
    public Button guideStartBUtton;
    public Button refreshButton;

    /// <summary>
    /// Static, so its contents outlive this instance; step 3 takes the first entry that still
    /// exists and has a Rigidbody, and step 5 clears the list.
    /// </summary>
    public static List<GameObject> objOnJia = new List<GameObject>();
    public Jia jia;
    public DirCtrl ctrl;
    public Dolldetect dollDetect;
    /// <summary>
    /// These speeds are multiplied by Time.deltaTime, so they are units per second; fallSpeed is
    /// used both for descending in step 1 and rising in step 3.
    /// </summary>
    public float moveSpeed = 0.01f;
    public float fallSpeed = 0.05f;
    public float clipSpeed = 0.05f;

    /// <summary>
    /// Bounds on clipCtrl's local x and z, enforced at the end of MoveDeal and used to clamp the
    /// picked target in cacullateMoveXZ.
    /// </summary>
    public float xMin = -16f;
    public float xMax = 15.593765f;
    public float zMin = -15.456425f;
    public float zMax = 14.825828f;

    /// <summary>
    /// If clipCtrl's local x is at most inSideXmax and its local z at most inSideZmax when a grab
    /// starts, OnJia descends only to insideyMax, overriding any doll target.
    /// </summary>
    public float inSideXmax = 6.2f;
    public float inSideZmax = 4.2f;
    public float yMax = 8.5f;
    public float insideyMax = 5.7f;
    /// <summary>
    /// Overwritten in Start from the user data; step 2 keeps closing until jia.angle reaches
    /// -maxJiaAngle.
    /// </summary>
    public float maxJiaAngle = 70f;

    /// <summary>
    /// World point of the mouse when a rotation drag starts; release sets its y to 0, so a nonzero
    /// y marks a drag in progress.
    /// </summary>
    Vector3 savePoint = Vector3.zero;

    public int dir = 5;

    public int xdir = 0;

    public int zdir = 0;
    public int fdir = 0;

    /// <summary>
    /// Local x and z that step 4 moves clipCtrl back to at half moveSpeed before opening.
    /// </summary>
    public float targetX = 0f;
    public float targetZ = 0f;

    /// <summary>
    /// Snap speed in degrees per second after a drag is released; reset to 100 on release and
    /// reduced by 150 per second while above 30.
    /// </summary>
    float aSpeed = 90f;

    //是否可以生成动态娃娃
    public int maxDynamicDolls = 1;
    /// <summary>
    /// Shared by step 2, which counts down from 0.7 before closing, and step 6, which counts up
    /// from 0 to 2.
    /// </summary>
    public float timer = 0;

    public int nowDynamicDolls = 0;

    bool isRotate = false;
    /// <summary>
    /// Rolled once per grab at the top of the rise; with 0.1, about one grab in ten sets isLoosen
    /// and drops its doll early.
    /// </summary>
    public float loosenChance = 0.1f;
    public bool isLoosen = false;

    /// <summary>
    /// currentAngle follows the mouse while dragging; saveAngle is the resting angle that snaps
    /// after release and becomes currentAngle on mouse-up.
    /// </summary>
    float currentAngle = 0f;
    float saveAngle = 0f;
    /// <summary>
    /// 0 is idle and steerable, 1 descend, 2 pause then close, 3 rise, 4 travel to targetX/targetZ,
    /// 5 open, 6 wait two seconds, 7 handle the result and return to 0.
    /// </summary>
    public int step;
    /// <summary>
    /// World position step 1 descends to; set in OnJia.
    /// </summary>
    Vector3 jiaPoint;

    public DropCoin coin;
    public GameObject dropUI;
    public GameObject ctrlUI;
    public string bgMicName;
    public string clipBgMicName;
    public GameState nowGameState = GameState.START;
    public DropDetect dropDetect;
    public ShowDollCtrl showDoll;
    public GameObject[] SpecialPoint;
    public static int nowLevel = 0;
    public ArrayList clipDollData = new ArrayList();
    public List<GameObject> normalPoints = new List<GameObject>();
    public List<GameObject> specialPoints = new List<GameObject>();
    /// <summary>
    /// Number of dolls kept on the field; startOrRefresh spawns this many and addAfterCatcher tops
    /// back up to it.
    /// </summary>
    public int dollCreateNum = 10;
    public List<GameObject> currentDollList = new List<GameObject>();
    public List<LevelDollShowImg> currentLevelShowList = new List<LevelDollShowImg>();
    public Transform dollsImgParent;
    public GameObject canvasGuide;
    bool isComplete = false;
    public Button sellButton;
    public UnityEngine.UI.Text rewardCountText;

    /// <summary>
    /// Body carried from step 3 until step 5 releases it; null when the grab found nothing, and
    /// each use checks it first.
    /// </summary>
    Rigidbody nowJiaRigidbody;

    /// <summary>
    /// True means ctrl.xdir and ctrl.zdir steer directly; false means MoveDeal walks toward pickPos
    /// and sets this back to true on arrival.
    /// </summary>
    public static bool isDirectlyCtrl = true;
    GameDataEditor.GDEDollData dropDollData;
    /// <summary>
    /// Lower and upper limits on the mouse's world y under UICamera; a drag only starts strictly
    /// between 9.3 and 15.
    /// </summary>
    Vector2 rotationMouseLimit = new Vector2(9.3f, 15);
    GameObject moveTargetPoint;
    Vector3 pickPos;
    public float currentMousePositionHeight;

    /// <summary>
    /// Sets isComplete only when there is at least one icon and every icon's checkShow is true;
    /// returns at the first hidden one, and an empty list never completes.
    /// </summary>
    public void checkComplete()
    {

        if (currentLevelShowList.Count > 0)
        {
            foreach (LevelDollShowImg item in currentLevelShowList)
            {
                if (!item.checkShow())
                {
                    return;
                }
            }
            isComplete = true;
        }
    }

    void initBGTex()
    {
        // Looks up the scene entry by the user's nowScene key; the texture path is "Icon/" plus
        // its viewImage, and writing through sharedMaterial changes every renderer using that
        // material.
        GameDataEditor.GDESceneDataData lSceneEditorData;
        GameDataEditor.DictionaryExtensions.TryGetCustom(MainData.Sington().GetGameData(), MainData.Sington().GetUserData().nowScene, out lSceneEditorData);
        if (mathineBgRender)
        {
            mathineBgRender.sharedMaterial.SetTexture("_MainTex", Resources.Load<Texture>("Icon/" + lSceneEditorData.viewImage));
        }

    }
    public void initDollImg()
    {
        // Builds one DollIMG under dollsImgParent per needed doll, resetting scale to one after
        // parenting, starting hidden and keyed by the doll's Key so step 7 can light it.
        currentLevelShowList.Clear();
        LevelDollShowImg dollItem;
        foreach (GameDataEditor.GDEDollData item in DollsManager.Sington().currentLevelNeedDollList)
        {

            GameObject go = Instantiate(Resources.Load<GameObject>("DollIMG"));
            go.transform.SetParent(dollsImgParent);
            go.transform.localScale = Vector3.one;

            dollItem = go.GetComponent<LevelDollShowImg>();
            dollItem.dollKey = item.Key;
            dollItem.setShow(false);
            currentLevelShowList.Add(dollItem);


        }
    }

    void Awake()
    {
        // updateDolls and the clearing of currentLevelGotDollList run before initDollImg, which
        // reads currentLevelNeedDollList to build the icons.
        PlayerPrefs.SetInt("isFirstEnterCover", 0);
        DollsManager.Sington().updateDolls();
        DollsManager.Sington().currentLevelGotDollList.Clear();
        initDollImg();
        initBGTex();
        NotificationCenter.DefaultCenter.AddObserver(this, "cacullateMoveXZ");
        TrimcoSDK.Instance().change_priority(1);
        TrimcoSDK.Instance().ShowInterstisialAdmob();
        sellButton.onClick.AddListener(sellDoll);
        // iTween is initialised on this object and the main camera, the two objects later tweened
        // by LookTo and RotateTo.
        iTween.Init(this.gameObject);
        iTween.Init(Camera.main.gameObject);
        eeGames.Widget.UITween.SetTweenHide("congratulation");
        if (jiaRootRenderList.Count > 0)
        {
            foreach (MeshRenderer item in jiaRootRenderList)
            {
                item.sharedMaterial.color = MainData.jiaRootColor;
            }

        }
        if (jiaBodyRenderList.Count > 0)
        {
            foreach (MeshRenderer item in jiaBodyRenderList)
            {
                item.sharedMaterial.color = MainData.jiaBodyColor;
            }

        }
    }
    void OnDestroy()
    {
        AdmobAd.Instance().HideBannerAd();
    }

    // Use this for initialization
    IEnumerator Start()
    {
        // Waiting zero seconds defers the rest of Start to the next frame.
        yield return new WaitForSeconds(0);
        PlayerPrefs.SetInt("isYouFirstTravalInTheWorld", 0);
        ctrlUI.SetActive(false);
        jiaButton.onClick.AddListener(OnJia);
        guideJiaButton.onClick.AddListener(onGuideJia);
        startButton.onClick.AddListener(OnStart);
        guideStartBUtton.onClick.AddListener(OnGuideStart);
        refreshButton.onClick.AddListener(OnRefresh);
        // Past level 1 the guide canvas is hidden and the field is filled; on level 1 the canvas
        // keeps its state and no dolls are spawned here.
        if (MainData.Sington().GetUserData().nowlevel != 1)
        {
           
            canvasGuide.SetActive(false);
            startOrRefresh();
        }
        // The right guide plays at most once; playRightGuide being true is what lets RotateDeal
        // start the left guide.
        if(canvasGuide.activeInHierarchy&&!playRightGuide){
			playRightGuide = true;
            canvasGuide.GetComponent<GuideShow>().playRightGuide();
        }
        maxJiaAngle = MainData.Sington().GetUserData().maxAngle;
        BGMStayCtrl.changeBGMWithSeasons();
    }
    void OnRefresh()
    {
        // Costs 10 coins, and exactly 10 is enough; every current doll is destroyed and
        // dollCreateNum new ones spawned.
        if (MainData.Sington().GetUserData().money >= 10)
        {
            CoinCount.addCoinSingle(-10);
            MasterAudio.PlaySound("CoinSound");
            startOrRefresh();
        }
        else
        {
            PopWIN_w.AddInfoWatchAD(this.gameObject, "No enough money", string.Empty, false, string.Empty);
        }
    }
    void goShop()
    {

        eeGames.Widget.WidgetManager.Instance.Push(eeGames.Widget.WidgetName.SHOP, true, false, false, false);
    }

    /// <summary>
    /// Picks pointNum distinct spawn points. If pointNum is larger than the number of points, the
    /// loop never ends.
    /// </summary>
    List<GameObject> getRandomPoint(int pointNum, bool isSpecialPoint = false)
    {
        int nowNum = 0;
        List<GameObject> pointList = isSpecialPoint ? specialPoints : normalPoints;
        List<GameObject> resultList = new List<GameObject>();

        // Picks that repeat an already chosen point are discarded and redrawn, so with 12 normal
        // points and pointNum 10 the loop runs until ten distinct points are found; pointNum 0
        // returns an empty list.
        while (nowNum < pointNum)
        {
            int pickindex = Random.Range(0, pointList.Count);
            if (resultList.Count > 0)
            {
                if (!resultList.Contains(pointList[pickindex]))
                {
                    resultList.Add(pointList[pickindex]);
                    nowNum++;
                }
            }
            else
            {
                resultList.Add(pointList[pickindex]);
                nowNum++;
            }
        }
        return resultList;
    }

    void startOrRefresh()
    {
        // Destroys every doll on the field before respawning, so the field never holds more than
        // one fill.
        foreach (GameObject item in currentDollList)
        {
            Destroy(item);
        }
        currentDollList.Clear();
        FreshClipDoll(dollCreateNum);
    }

    void addAfterCatcher()
    {
        // Tops up to dollCreateNum; with a target of 10 and 9 left, one doll is spawned, and with
        // exactly 10 FreshClipDoll(0) spawns nothing.
        if (currentDollList.Count > dollCreateNum)
        {
            return;

        }
        FreshClipDoll(dollCreateNum - currentDollList.Count);

    }

    void FreshClipDoll(int createNum)
    {
        // nowNum indexes listPoints, so each spawned doll takes its own point.
        int nowNum = 0;

        List<GameObject> listPoints = getRandomPoint(createNum);
        // Guarantees needed dolls first: createNum / Count is integer division, capped at 3 rounds
        // of one of each needed doll. With createNum 10 and 3 needed dolls, 3 rounds place 9
        // needed dolls and 1 filler follows; with createNum 1, 0 rounds run and the only doll is a
        // filler.
        int maxAxisNumInOneType = Mathf.Min(Mathf.FloorToInt(createNum / (DollsManager.Sington().currentLevelNeedDollList.Count)), 3);
        for (int i = 0; i < maxAxisNumInOneType; i++)
        {
            for (int j = 0; j < DollsManager.Sington().currentLevelNeedDollList.Count; j++)
            {
                GameObject obj = Instantiate(Resources.Load("ClipDoll/" + DollsManager.Sington().currentLevelNeedDollList[j].dollResource)
                    , listPoints[nowNum].transform.position, Quaternion.identity) as GameObject;
                // Spawned dolls are parented under the scene object named "Doll".
                obj.transform.SetParent(GameObject.Find("Doll").transform);

                currentDollList.Add(obj);
                nowNum++;

            }


        }
        // Fillers come only from currentSceneDollList entries whose Key is not needed; each draw
        // is accepted with that entry's gernateRate, so low rates mean more retries.
        while (nowNum < createNum)
        {

            List<string> neededDollKey = new List<string>();
            foreach (GameDataEditor.GDEDollData item in DollsManager.Sington().currentLevelNeedDollList)
            {
                neededDollKey.Add(item.Key);
            }

            int randIndex = Random.Range(0, DollsManager.Sington().currentSceneDollList.Count);
            Debug.Log("_nowNum:" + nowNum + "currentDollList:" + currentDollList.Count
                + "_______" + DollsManager.Sington().currentSceneDollList[randIndex].Key +
                    (!neededDollKey.Contains(DollsManager.Sington().currentSceneDollList[randIndex].Key)));

            // A doll passes with the chance gernateRate. The loop retries until enough non-needed
            // dolls are placed.
            if (Random.Range(0f, 1f) < DollsManager.Sington().currentSceneDollList[randIndex].gernateRate &&
                !neededDollKey.Contains(DollsManager.Sington().currentSceneDollList[randIndex].Key))
            {
                GameObject obj = Instantiate(Resources.Load("ClipDoll/" + DollsManager.Sington().currentSceneDollList[randIndex].dollResource)
                , listPoints[nowNum].transform.position, Quaternion.identity) as GameObject;
                obj.transform.parent = GameObject.Find("Doll").transform;

                currentDollList.Add(obj);
                nowNum++;
            }
        }

    }

    void OnStart()
    {
        // A press during PAUSE does nothing; with no money a popup shows instead.
        if (nowGameState == GameState.PAUSE)
        {
            return;
        }
        if (MainData.Sington().GetUserData().money <= 0)
        {
            PopWIN_w.AddInfoWatchAD(this.gameObject, "No enough money", string.Empty, false, string.Empty);
            return;
        }
        // Requiring coin.start to be false stops a second press from charging again while the coin
        // is still dropping; Update moves from WAITCION to RUN once coin.start turns false.
        if (MainData.Sington().GetUserData().money > 0 && !coin.start)
        {
            CoinCount.addCoinSingle(-1);
            coin.CoinIn();
            nowGameState = GameState.WAITCION;
        }
    }
    void OnGuideStart()
    {
        if (nowGameState == GameState.PAUSE)
        {
            return;
        }
        if (MainData.Sington().GetUserData().money <= 0)
        {
            PopWIN_w.AddInfoWatchAD(this.gameObject, "No enough money", string.Empty, false, string.Empty);
            return;
        }
        if (MainData.Sington().GetUserData().money > 0 && !coin.start)
        {
            // Same as OnStart, but sets playCoinGuide, which lets RotateDeal start the pointer
            // guide.
            playCoinGuide = true;
            CoinCount.addCoinSingle(-1);
            coin.CoinIn();
            nowGameState = GameState.WAITCION;
        }
    }
    void onGuideJia()
    {
        OnJia();
        NotificationCenter.DefaultCenter.PostNotification(this, "hideShowGuide");
    }
    //点击Jia
    void OnJia()
    {
        // Acts only at step 0. The descent point is 7.5 above the nearest detected doll, or yMax
        // when no doll is detected; inside the zone set by inSideXmax and inSideZmax it becomes
        // insideyMax above clipCtrl. The camera is turned over 2 seconds toward a point 2 below
        // it.
        if (step == 0)
        {
            ctrlUI.SetActive(false);
            dropUI.SetActive(false);
            if (dollDetect.hasTarget)
            {
                jiaPoint = dollDetect.GetNearestDoll().transform.position;
                jiaPoint.y += 7.5f;
            }
            else
            {
                jiaPoint = clipCtrl.transform.position;
                jiaPoint.y = yMax;
            }
            if (clipCtrl.transform.localPosition.z <= inSideZmax)
            {
                if (clipCtrl.transform.localPosition.x <= inSideXmax)
                {
                    jiaPoint = clipCtrl.transform.position;
                    jiaPoint.y = insideyMax;
                }
            }
            Vector3 look = jiaPoint;
            look.y -= 2f;
            iTween.LookTo(Camera.main.gameObject, look, 2);

            // A new grab holds nothing until step 3 finds a body on the claw.
            nowJiaRigidbody = null;
            step = 1;

            BGMStayCtrl.changeBGM(clipBgMicName);
        }
    }

    void Update()
    {
        // A PAUSE state stops steering, rotation, the grab sequence and the reward check alike.
        if (nowGameState == GameState.PAUSE)
        {
            return;
        }
        // At step 0 rotation works in any state, but steering only in RUN, after a coin has been
        // paid.
        if (step == 0)
        {
            if (nowGameState == GameState.RUN)
            {
                MoveDeal();
            }
            RotateDeal();
        }
        // The sell button is hidden on every frame except while a caught doll is shown at step 7,
        // where step 7 may turn it on.
        if (!(showDoll.isShowing && step == 7))
        {
            sellButton.gameObject.SetActive(false);
        }

        JiaDeal();
        if (nowGameState == GameState.WAITCION)
        {
            if (!coin.start)
            {
                nowGameState = GameState.RUN;
                ctrlUI.SetActive(true);
                dropUI.SetActive(false);

            }
        }
        // Waits while a sale is in progress; isComplete is cleared first so the reward is paid
        // once. Fireworks start after 1 second, and after 3 seconds the level is reported to
        // RatemeLevelHandler, whose callback runs showComplete.
        if (isComplete && !isSelling)
        {
            isComplete = false;
            rewardCountText.text = "+ " + MainData.Sington().GetNowLevelData(MainData.Sington().GetUserData().nowlevel).completeReward.ToString() + "coins";
            CoinCount.AddCoinWithTarget(rewardCountText.transform, MainData.Sington().GetNowLevelData(MainData.Sington().GetUserData().nowlevel).completeReward);
            eeGames.Widget.UITween.ShowTween("congratulation");
            MasterAudio.PlaySound("SuccessInstead");
            congratulationParticle.SetActive(true);
            DOVirtual.DelayedCall(1, () =>
            {
                FireWorkPlay.isPlay = true;
            });
            DOVirtual.DelayedCall(3, () =>
            {
                RatemeLevelHandler.GetInstance().CompleteLevel(MainData.Sington().GetUserData().nowlevel.ToString(), () =>
               {
                   showComplete();
               });
            });
            Debug.Log("MainData.Sington().GetUserData().nowlevel.ToString()-------->" + MainData.Sington().GetUserData().nowlevel.ToString());
        }
    }

    void showComplete()
    {
        // Priority 3 is used after level 1 and 1 otherwise, set before the interstitial is shown.
        if (MainData.Sington().GetUserData().nowlevel == 1)
        {
            TrimcoSDK.Instance().change_priority(3);
        }
        else
        {
            TrimcoSDK.Instance().change_priority(1);
        }
        TrimcoSDK.Instance().ShowInterstisialAdmob();
        // If the next level belongs to the current scene, nowlevel is increased, that level is
        // marked unlocked and "ingame" reloads; otherwise the game returns to "Cover".
        int nextLevel = MainData.Sington().GetUserData().nowlevel + 1;

        GameDataEditor.GDELevelDataData nowLevelData = MainData.Sington().GetNowLevelData(nextLevel);
        if (nowLevelData.belongscene == MainData.Sington().GetUserData().nowScene)
        {
            MainData.Sington().GetUserData().nowlevel++;
            nowLevelData.isunlcok = true;
            Loading.LoadScene("ingame");
        }
        else
        {
            Loading.LoadScene("Cover");
        }
    }

    void FixedUpdate()
    {

    }
    //夹子爪子的FSM
    void JiaDeal()
    {
        // Step 1 lowers clipCtrl at fallSpeed and snaps it exactly to jiaPoint.y on arrival,
        // starting the 0.7-second pause; the field of view narrows by 30 per second while it is 30
        // or more.
        if (step == 1)
        {
            clipCtrl.transform.Translate(new Vector3(0, -fallSpeed * Time.deltaTime, 0));
            if (clipCtrl.transform.position.y <= jiaPoint.y)
            {
                clipCtrl.transform.position = new Vector3(clipCtrl.transform.position.x, jiaPoint.y, clipCtrl.transform.position.z);
                step = 2;
                timer = 0.7f;
            }
            if (Camera.main.fieldOfView >= 30)
            {
                Camera.main.fieldOfView -= 30 * Time.deltaTime;
            }
        }
        // Closes at maxJiaAngle degrees per second, so from 0 it reaches -maxJiaAngle in about one
        // second; with 70 that is 70 degrees in one second.
        if (step == 2)
        {
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                jia.angle -= maxJiaAngle * Time.deltaTime;
                if (jia.angle <= -maxJiaAngle)
                {
                    step = 3;
                    iTween.RotateTo(Camera.main.gameObject, new Vector3(14.8f, 0f, 0f), 2);
                }
            }
        }
        // Every frame of the rise, the first live entry in objOnJia with a Rigidbody has gravity
        // turned off and is moved to the ParticleEffects object, which carries it up with
        // clipCtrl.
        if (step == 3)
        {
            if (objOnJia.Count > 0)
            {
                foreach (GameObject item in objOnJia)
                {
                    if (item && item.GetComponent<Rigidbody>())
                    {
                        nowJiaRigidbody = item.GetComponent<Rigidbody>();
                        nowJiaRigidbody.useGravity = false;
                        nowJiaRigidbody.transform.position = FindObjectOfType<ParticleEffects>().transform.position;
                        break;
                    }
                }
            }
            clipCtrl.transform.Translate(new Vector3(0, fallSpeed * Time.deltaTime, 0));
            if (Camera.main.fieldOfView <= 60)
            {
                Camera.main.fieldOfView += 30 * Time.deltaTime;
            }

            // At height 19 the rise stops, this object is tweened back to 0 degrees over 2 seconds
            // and the loosen roll is made.
            if (clipCtrl.transform.position.y >= 19f)
            {
                iTween.RotateTo(this.gameObject, Vector3.zero, 2);
                // Resetting both angles keeps RotateDeal from turning the object away again once
                // step 0 returns.
                currentAngle = 0f;
                saveAngle = 0f;
                clipCtrl.transform.position = new Vector3(clipCtrl.transform.position.x, 19f, clipCtrl.transform.position.z);
                step = 4;
                if (Random.Range(0f, 1f) < loosenChance)
                {
                    isLoosen = true;
                }
                else
                {
                    isLoosen = false;
                }
            }
        }
        if (step == 4)
        {
            // Unless loosened, the held body is pinned to the ParticleEffects position every frame
            // of the trip.
            if (nowJiaRigidbody && !isLoosen)
            {
                nowJiaRigidbody.transform.position = FindObjectOfType<ParticleEffects>().transform.position;
            }
            // Loosening opens jia toward -45 at 170 degrees per second and gives the body back
            // gravity with rotation frozen, so it falls during the trip.
            if (isLoosen)
            {
                jia.angle += 170 * Time.deltaTime;
                if (jia.angle >= -45)
                {
                    jia.angle = -45;
                }
                if (nowJiaRigidbody)
                {
                    nowJiaRigidbody.useGravity = true;
                    nowJiaRigidbody.constraints = RigidbodyConstraints.FreezeRotation;
                }
            }
            if (targetX > clipCtrl.transform.localPosition.x)
            {
                clipCtrl.transform.Translate(new Vector3(moveSpeed * 0.5f * Time.deltaTime, 0, 0));
            }
            if (targetX < clipCtrl.transform.localPosition.x)
            {
                clipCtrl.transform.Translate(new Vector3(-moveSpeed * 0.5f * Time.deltaTime, 0, 0));
            }
            if (targetZ > clipCtrl.transform.localPosition.z)
            {
                clipCtrl.transform.Translate(new Vector3(0, 0, moveSpeed * 0.5f * Time.deltaTime));
            }
            if (targetZ < clipCtrl.transform.localPosition.z)
            {
                clipCtrl.transform.Translate(new Vector3(0, 0, -moveSpeed * 0.5f * Time.deltaTime));
            }
            // Snapping within 0.2 lets the exact equality test below pass; e.g. x 0.15 away is set
            // to targetX instead of stepping past it.
            if (Mathf.Abs(targetZ - clipCtrl.transform.localPosition.z) < 0.2)
            {
                Vector3 tempPos = clipCtrl.transform.localPosition;
                tempPos.z = targetZ;
                clipCtrl.transform.localPosition = tempPos;
            }
            if (Mathf.Abs(targetX - clipCtrl.transform.localPosition.x) < 0.2)
            {
                Vector3 tempPos = clipCtrl.transform.localPosition;
                tempPos.x = targetX;
                clipCtrl.transform.localPosition = tempPos;

            }
            if (clipCtrl.transform.localPosition.x == targetX)
            {
                if (clipCtrl.transform.localPosition.z == targetZ)
                {
                    step = 5;
                }
            }


        }
        // Releases the body with rotation still frozen, clears objOnJia, and opens jia at 70
        // degrees per second up to -20.
        if (step == 5)
        {
            if (nowJiaRigidbody)
            {
                nowJiaRigidbody.useGravity = true;
                nowJiaRigidbody.constraints = RigidbodyConstraints.FreezeRotation;
            }
            objOnJia.Clear();
            jia.angle += 70 * Time.deltaTime;
            if (jia.angle >= -20)
            {
                jia.angle = -20;
                step = 6;
                timer = 0;
                // Constraints are removed only once jia is fully open, so the doll can tumble
                // freely from then on.
                if (nowJiaRigidbody)
                {
                    nowJiaRigidbody.constraints = RigidbodyConstraints.None;
                }
            }
        }

        // Two seconds for a dropped doll to reach dropDetect before the result is read.
        if (step == 6)
        {
            timer += Time.deltaTime;
            if (timer > 2)
            {
                step = 7;
            }
        }
        if (step == 7)
        {
            // Posted every frame of step 7, not just once.
            NotificationCenter.DefaultCenter.PostNotification(this, "unSelected");
            // A tap or Escape hides the shown doll, which lets the reset below run.
            if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(0)))
            {
                showDoll.Hide();
            }
            if (dropDetect.dolls.Count > 0)
            {
                // Only the first dropped doll is handled, and only while nothing is shown; more
                // dropped dolls are handled on later frames after each show is hidden.
                if (!showDoll.isShowing)
                {
                    GameObject dollgo = dropDetect.dolls[0];

                    // playDollNum counts how many of that doll the player owns, and only repeats
                    // above one can be sold.
                    string dollKey = dollgo.GetComponent<DollItem>().dollKey;
                    GameDataEditor.DictionaryExtensions.TryGetCustom(MainData.Sington().GetGameData()
                    , dollKey, out dropDollData);
                    // First catch gives 1 and marks the show as first, with no sell button; a
                    // second catch gives 2 and shows the sell button with dollPrice.
                    dropDollData.playDollNum++;
                    if (dropDollData.playDollNum > 1)
                    {
                        sellButton.gameObject.SetActive(true);
                        sellButton.transform.GetComponentInChildren<BtnText>().endText.text = dropDollData.dollPrice.ToString();
                    }
                    bool isFirst = false;
                    if (dropDollData.playDollNum == 1)
                    {
                        isFirst = true;
                    }
                    // The doll leaves both lists before being destroyed, so addAfterCatcher counts
                    // the field correctly when it refills.
                    dropDetect.dolls.Remove(dollgo);
                    currentDollList.Remove(dollgo);

                    DollsManager.Sington().addCurrentLevelDoll(dropDollData);
                    Destroy(dollgo);
                    addAfterCatcher();
                    showDoll.ShowDoll(dropDollData.dollResource, isFirst, dropDollData.starNum);

                    // Lights every icon whose key is in currentLevelGotDollList, not just the doll
                    // just caught.
                    if (DollsManager.Sington().currentLevelGotDollList.Count > 0)
                    {

                        foreach (GameDataEditor.GDEDollData item in DollsManager.Sington().currentLevelGotDollList)
                        {
                            foreach (LevelDollShowImg item2 in currentLevelShowList)
                            {
                                if (item.Key == item2.dollKey)
                                {
                                    item2.setShow(true);
                                }
                            }
                        }
                    }

                }
            }
            else
            {
                //抓取失败
            }
            // Runs right away when nothing dropped, or once the shown doll is hidden: it checks
            // completion, restores music and controls, returns to step 0 and START, and gives
            // dollDetect a fresh collider list.
            if (!showDoll.isShowing)
            {
                checkComplete();

                BGMStayCtrl.changeBGMWithSeasons();
                ctrl.clean();
                ctrlUI.SetActive(false);
                dropUI.SetActive(true);
                step = 0;
                nowGameState = GameState.START;
                dollDetect.colliderList = new ArrayList();
            }

        }
    }

    void cacullateMoveXZ(NotificationCenter.Notification note)
    {
        // The marker object is created on the first notification and reused.
        if (moveTargetPoint == null)
        {
            moveTargetPoint = new GameObject("moveTargetPoint");
        }
        pickPos = note.sender.transform.position;
        moveTargetPoint.transform.position = pickPos;
        Debug.Log(" --> WORLDpickPos______" + pickPos);
        // The sender's world position is turned into clipCtrl's parent space and clamped with y
        // set to 0; e.g. local (20, y, -3) becomes (15.593765, 0, -3).
        pickPos = clipCtrl.transform.parent.InverseTransformPoint(pickPos);

        pickPos = new Vector3(Mathf.Clamp(pickPos.x, xMin, xMax), 0, pickPos.z = Mathf.Clamp(pickPos.z, zMin, zMax));

    }

    void MoveDeal()
    {
        // Direct steering translates clipCtrl along its own axes by ctrl.xdir and ctrl.zdir times
        // moveSpeed per second.
        if (isDirectlyCtrl)
        {
            clipCtrl.transform.Translate(new Vector3(ctrl.xdir * moveSpeed * Time.deltaTime, 0, 0));
            clipCtrl.transform.Translate(new Vector3(0, 0, ctrl.zdir * moveSpeed * Time.deltaTime));
        }
        else
        {
            float targetX = clipCtrl.transform.localPosition.x;
            float targetZ = clipCtrl.transform.localPosition.z;

            // Moves along x until it equals pickPos.x, then z, one axis per frame; MoveTowards
            // never overshoots, so exact equality is reached and direct control comes back.
            if (pickPos.x - clipCtrl.transform.localPosition.x != 0)
            {
                ctrl.xdir = pickPos.x - clipCtrl.transform.localPosition.x > 0 ? 1 : -1;
                targetX = Mathf.MoveTowards(clipCtrl.transform.localPosition.x, pickPos.x, moveSpeed * Time.deltaTime);
            }
            else if (pickPos.z - clipCtrl.transform.localPosition.z != 0)
            {
                ctrl.xdir = 0;
                ctrl.zdir = pickPos.z - clipCtrl.transform.localPosition.z > 0 ? 1 : -1;
                targetZ = Mathf.MoveTowards(clipCtrl.transform.localPosition.z, pickPos.z, moveSpeed * Time.deltaTime);
            }
            else
            {
                ctrl.zdir = 0;
                isDirectlyCtrl = true;
            }
            ctrl.showSingle(ctrl.returnCtrl());
            clipCtrl.transform.localPosition = new Vector3(targetX, clipCtrl.transform.localPosition.y, targetZ);


        }
        // Clamps clipCtrl's local x and z to the bounds after either kind of movement.
        if (xMin > clipCtrl.transform.localPosition.x)
        {
            Vector3 tempPos = clipCtrl.transform.localPosition;
            tempPos.x = xMin;
            clipCtrl.transform.localPosition = tempPos;
        }
        if (xMax < clipCtrl.transform.localPosition.x)
        {
            Vector3 tempPos = clipCtrl.transform.localPosition;
            tempPos.x = xMax;
            clipCtrl.transform.localPosition = tempPos;
        }
        if (zMin > clipCtrl.transform.localPosition.z)
        {
            Vector3 tempPos = clipCtrl.transform.localPosition;
            tempPos.z = zMin;
            clipCtrl.transform.localPosition = tempPos;
        }
        if (zMax < clipCtrl.transform.localPosition.z)
        {
            Vector3 tempPos = clipCtrl.transform.localPosition;
            tempPos.z = zMax;
            clipCtrl.transform.localPosition = tempPos;
        }
    }
    /// <summary>
    /// True freezes every doll with a Rigidbody; false sets constraints to None, which also drops
    /// any constraints they had before.
    /// </summary>
    void FreezeDolls(bool isFreeze)
    {
        foreach (GameObject item in currentDollList)
        {
            if (item && item.GetComponent<Rigidbody>())
            {
                item.GetComponent<Rigidbody>().constraints = isFreeze ? RigidbodyConstraints.FreezeAll : RigidbodyConstraints.None;
            }
        }
    }
    bool freezeRotate = false;
    bool playLeftGuide = false;
    bool playRightGuide = false;
    bool playCoinGuide = false;
    bool playPointerGuide = false;
    bool playCatchGuide = false;
    void RotateDeal()
    {
        // UICamera is looked up by name every frame RotateDeal runs.
        Camera camera = GameObject.Find("UICamera").GetComponent<Camera>();
        if (Input.GetMouseButtonDown(0))
        {
            if (!freezeRotate)
            {
                currentMousePositionHeight = camera.ScreenToWorldPoint(Input.mousePosition).y;
                // A drag starts only if rotation is not frozen by the coin guide and the mouse's
                // world y is strictly between the limits in rotationMouseLimit.
                if (currentMousePositionHeight > rotationMouseLimit.x &&
                    currentMousePositionHeight < rotationMouseLimit.y)
                {
                    isRotate = true;
                    savePoint = camera.ScreenToWorldPoint(Input.mousePosition);
                    FreezeDolls(true);
                }
            }
        }
        if (isRotate)
        {
            // Each world unit of horizontal drag turns 180 degrees, clamped to ±90; from 0, moving
            // the mouse 0.3 units left gives 54.
            currentAngle = saveAngle + 180 * (savePoint.x - camera.ScreenToWorldPoint(Input.mousePosition).x);

            if (currentAngle > 90)
            {
                currentAngle = 90;
            }
            if (currentAngle < -90)
            {
                currentAngle = -90;
            }

            transform.rotation = Quaternion.Euler(new Vector3(0, currentAngle, 0));
        }
        else
        {
            
            // After release, angles strictly between 45 and 90 snap up to 90, those between -45
            // and -90 snap down to -90, and those inside ±45 return to 0, set exactly once
            // truncation gives 0 (magnitude below 1); exactly ±45 stays put.
            if (saveAngle > 45 && saveAngle < 90)
            {
                saveAngle += aSpeed * Time.deltaTime;
                if (saveAngle >= 90)
                {
                    saveAngle = 90;
                }
            }
            if (saveAngle < -45 && saveAngle > -90)
            {
                saveAngle -= aSpeed * Time.deltaTime;
                if (saveAngle <= -90)
                {
                    saveAngle = -90;
                }
            }
            if (saveAngle > -45 && saveAngle < 45 && saveAngle != 0)
            {
                if (saveAngle > 0)
                {
                    saveAngle -= aSpeed * Time.deltaTime;
                }
                if (saveAngle < 0)
                {
                    saveAngle += aSpeed * Time.deltaTime;
                }
                if ((int)saveAngle == 0)
                {
                    saveAngle = 0;
                }
            }
            if (aSpeed > 30)
            {
                aSpeed -= 150 * Time.deltaTime;
            }

            transform.rotation = Quaternion.Euler(new Vector3(0, saveAngle, 0));


            // Only the exact snapped values set ctrl's type (-1, 0, 1) and advance the guides:
            // right, then left at -90, then coin at 90 (which freezes rotation), pointer after
            // playCoinGuide, and catch once setDollImgBigShowed has run.
            if (saveAngle == -90)
            {
                if(canvasGuide.activeInHierarchy&&!playLeftGuide &&playRightGuide){
					playLeftGuide = true;
                    canvasGuide.GetComponent<GuideShow>().playLeftGuide();
                }
                ctrl.SetType(-1);
            }
            if (saveAngle == 0)
            {
                ctrl.SetType(0);
            }
            if (saveAngle == 90)
            {
                ctrl.SetType(1);
                if (canvasGuide.activeInHierarchy && !playCoinGuide && playLeftGuide)
                {
                    freezeRotate = true;
                    canvasGuide.GetComponent<GuideShow>().putCoin();
                }
                if (canvasGuide.activeInHierarchy && !playPointerGuide && playCoinGuide)
                {
                    playPointerGuide = true;
                    canvasGuide.GetComponent<GuideShow>().playPointerGuide();
                }
                if (canvasGuide.activeInHierarchy && !playCatchGuide && playPointerGuide && GuideShow.isCatchGuide && dollImgBigShowed)
                {
                    playCatchGuide = true;
                    canvasGuide.GetComponent<GuideShow>().playCatchGuide();
                }

            }

        }


        if (Input.GetMouseButtonUp(0))
        {
            // savePoint.y is nonzero only after a drag started, so releases without a drag change
            // nothing.
            if (savePoint.y != 0)
            {
                isRotate = false;
                // The angle reached becomes the resting angle that the snapping above then moves
                // from, starting at 100 degrees per second.
                saveAngle = currentAngle;
                aSpeed = 100f;
                savePoint.y = 0;
                FreezeDolls(false);
            }
        }

    }
    bool dollImgBigShowed = false;
    /// <summary>
    /// Sets the flag the catch guide needs and clears GuideShow.isCatchGuide, which the catch guide
    /// also checks.
    /// </summary>
    public void setDollImgBigShowed()
    {
        dollImgBigShowed = true;
        GuideShow.isCatchGuide = false;
    }
    /// <summary>
    /// Sets money to 1000 rather than adding to it.
    /// </summary>
    [ContextMenu("加1000")]
    public void setCoin1000()
    {
        MainData.Sington().GetUserData().money = 1000;
    }
    public void showPause()
    {
        eeGames.Widget.UITween.ShowTween("Pause");
        // Pausing sets TimeManager.scale to 0; hidePause and goHome set it back to 1, goHome
        // before loading "Cover".
        TimeManager.scale = 0f;
    }
    public void hidePause()
    {
        eeGames.Widget.UITween.HideTween("Pause");
        TimeManager.scale = 1f;
    }
    public void goHome()
    {
        TimeManager.scale = 1f;
        Loading.LoadScene("Cover");
    }
    /// <summary>
    /// True for 2 seconds after a sale, during which Update holds back the completion reward.
    /// </summary>
    bool isSelling = false;
    /// <summary>
    /// Sells the doll last handled in step 7, and only while at least two are owned, so one is
    /// always kept.
    /// </summary>
    void sellDoll()
    {
        Debug.Log("selling__________________________" + dropDollData.Key);
        if (dropDollData.playDollNum > 1)
        {
            sellYes();
        }
    }
    void sellYes()
    {
        // Lowers the owned count by one and pays dollPrice, with isSelling cleared by a 2-second
        // delayed call.
        isSelling = true;
        dropDollData.playDollNum--;
        CoinCount.AddCoinWithTarget(sellButton.transform, dropDollData.dollPrice);
        Debug.Log("dropDollData.dollPricedropDollData.dollPricedropDollData.dollPricedropDollData.dollPricedropDollData.dollPrice" + dropDollData.dollPrice);
        MasterAudio.PlaySound("CoinSound");
        DOVirtual.DelayedCall(2, () =>
        {
            isSelling = false;
        });

    }
}
