/*
 * Drives the title screen. When the widget stack is empty, it pushes the COVER widget, starts the
 * cover music and shows the onPlay tween, and it shows canvasButon only while the achievement
 * widget is on top. Five seconds after Awake, it spawns the DailyBonus prefab unless
 * DailyBonusCtrl.IsGot reports it taken.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using eeGames.Widget;
public class Cover : MonoBehaviour
{
	public GameObject canvasButon;
	
	
	public SelectType1 extra;

	public List<AchievementBG> achievementBGList = new List<AchievementBG>();
    private void Awake()
    {
        DG.Tweening.DOVirtual.DelayedCall(5, () =>
        {
            showDailyBonus();
        });
    }
    void showDailyBonus()
    {
        if (!DailyBonusCtrl.IsGot())
        {
            Instantiate(Resources.Load("DailyBonus"));
        }
    }
	// Use this for initialization
	void Start ()
	{
        // GetInt falls back to 1, so no interstitial is shown while the key is unset or stored as
        // 1.
        if (PlayerPrefs.GetInt("isFirstEnterCover", 1) != 1)
        {
            ZallalinSDK.Instance().change_priority(3);
            ZallalinSDK.Instance().ShowInterstisialAdmob("");
        }

    }
	
	// Update is called once per frame
    void Update()
    {
        if (eeGames.Widget.WidgetManager.Instance.nowStackSize == 0)
        {
            eeGames.Widget.WidgetManager.Instance.Push(WidgetName.COVER, true, false, false, false);
            BGMStayCtrl.PlayBGM();
            UITween.SetTweenShow("onPlay");
        }
        if (WidgetManager.Instance.GetTopWidget() == WidgetManager.Instance.GetWidget(WidgetName.ACHIEVEMENT))
        {
            canvasButon.SetActive(true);
        }
        else
        {
            canvasButon.SetActive(false);
        }
    }

	void OnGUI()
	{

	}
}
