/*
 * Fills the achievement pages with doll models. On Awake it takes the page list from the scene's
 * Cover object, then spawns one model for each Doll record under the page whose scene key the doll
 * belongs to. Owned dolls (playDollNum above 0) are tinted white and the others dark grey. Each
 * placed doll passes its key to the matching sell slot. Every spawned model is kept in
 * currentShowList, so refreshDolls can destroy them and rebuild from the current data.
 */
using UnityEngine;
using System.Collections.Generic;
using VelraRio.Common;
using eeGames.Widget;
using GameDataEditor;

public class AchievemenrPanel_w : Widget
{

    public Transform specialDollPoint;

    public SellDollItem specialSell;

    public SellDollItem[] sellItems;


    public List<Transform> normalDollPointList = new List<Transform>();


    public List<SellDollItem> normalSell = new List<SellDollItem>();


    public List<AchievementBG> achieveShowPageList = new List<AchievementBG>();

    void Awake()
    {

        init();

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    void init()
    {
        // The page list is shared by reference with the Cover object, so this needs a Cover in the
        // scene before Awake runs.
        achieveShowPageList = FindObjectOfType<Cover>().achievementBGList;

        initDolls();

    }


    public List<GameObject> currentShowList = new List<GameObject>();


    void initDolls()
    {
        // The old models are removed first, so repeated refreshes don't stack copies under the
        // same mount points.
        if (currentShowList.Count > 0)
        {
            foreach (GameObject _shownDoll in currentShowList)
            {
                Destroy(_shownDoll);
            }

            currentShowList.Clear();
        }

        List<string> _keys = MainData.Sington().GetKeysBySchema("SceneData");

        List<GDEDollData> _dollList = new List<GDEDollData>();

        List<string> _dollKeys = MainData.Sington().GetKeysBySchema("Doll");

        foreach (string str in _dollKeys)
        {
            GDEDollData _dollData;

            MainData.Sington().GetGameData().TryGetCustom(str, out _dollData);

            _dollList.Add(_dollData);
        }

        // Page i shows the i-th scene key in the order the SceneData schema returns them. With 4
        // keys and 3 pages, only the first 3 scenes are filled.
        for (int i = 0; i < Mathf.Min(_keys.Count, achieveShowPageList.Count); i++)
        {
            int _normalCount = 0;
            int _specialCount = 0;
            foreach (GDEDollData _dataTemp in _dollList)
            {
                // Normal dolls take the page's mount points in turn, so a page needs at least as
                // many points as it has normal dolls in its scene.
                if (_dataTemp.belongScene == _keys[i])
                {

                    if (_dataTemp.isSpecialDoll == 0)
                    {
                        GameObject _dollObj = Instantiate(Resources.Load("ShowDollAchi/" + _dataTemp.dollResource)) as GameObject;
                        _dollObj.transform.SetParent(achieveShowPageList[i].normalDollPointList[_normalCount]);
                        _dollObj.transform.localPosition = Vector3.zero;

                        currentShowList.Add(_dollObj);

                        if (_dataTemp.playDollNum > 0)
                        {
                            _dollObj.GetComponentInChildren<Renderer>().material.color = Color.white;
                        }
                        else
                        {
                            // Unowned dolls get a dark grey with zero alpha as their locked look.
                            _dollObj.GetComponentInChildren<Renderer>().material.color = new Color(0.2f, 0.2f, 0.2f, 0f);
                        }



                        // Sell slots are checked against their count, unlike mount points, so an
                        // extra normal doll still gets a model but no sell slot.
                        if(_normalCount < achieveShowPageList[i].normalSellDollList.Count)
                        {
                            achieveShowPageList[i].normalSellDollList[_normalCount].priceText.text = "sell";

                            // The label's parent is shown only at two or more copies, matching the
                            // check in SellDollItem.onSell, so the last copy is kept.
                            achieveShowPageList[i].normalSellDollList[_normalCount].priceText.transform.parent.gameObject.SetActive(_dataTemp.playDollNum > 1);
                            achieveShowPageList[i].normalSellDollList[_normalCount].dollKey = _dataTemp.Key;

                        }

                        _normalCount++;
                    }
                    else
                    {
                        GameObject _dollObj = Instantiate(Resources.Load("ShowDollAchi/" + _dataTemp.dollResource)) as GameObject;
                        _dollObj.transform.SetParent(achieveShowPageList[i].specialDollPoint);
                        _dollObj.transform.localPosition = Vector3.zero;

                        currentShowList.Add(_dollObj);

                        if (_dataTemp.playDollNum > 0)
                        {
                            _dollObj.GetComponentInChildren<Renderer>().material.color = Color.white;
                        }
                        else
                        {
                            _dollObj.GetComponentInChildren<Renderer>().material.color = new Color(0.2f, 0.2f, 0.2f, 0f);
                        }


                        achieveShowPageList[i].specialSellDoll.priceText.transform.parent.gameObject.SetActive(_dataTemp.playDollNum > 1);
                        achieveShowPageList[i].specialSellDoll.priceText.text = "sell";
                        achieveShowPageList[i].specialSellDoll.dollKey = _dataTemp.Key;
                        _specialCount++;
                    }

                    // Scanning for this page stops once it holds one more doll than this widget's
                    // own normalDollPointList. Both counters restart at zero for each page.
                    if (_normalCount+_specialCount == normalDollPointList.Count+1)
                    {
                        break;
                    }

                }
            }
        }
    }


    /// <summary>
    /// Rebuilds every model and sell slot from the current doll data.
    /// </summary>
    public void refreshDolls()
    {
        initDolls();
    }





}
