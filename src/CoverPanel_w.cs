/*
 * Handles the cover screen's play button. It runs the "onPlay" tween and pushes the scene-select
 * widget one second later, ignoring time scale. While the "isYouFirstTravalInTheWorld" PlayerPrefs
 * flag is 1 (its default when unset), it also loads the in-game scene right away.
 */
using UnityEngine;
using VelraRio.Common;
using DG.Tweening;
using eeGames.Widget;


public class CoverPanel_w : Widget
{
    //// Use this for initialization
    void Start()
    {
    }

    void OnEnable()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onPlay()
    {
        eeGames.Widget.UITween.ShowTween("onPlay");

        DOVirtual.DelayedCall(1,() =>
        {
            wSingleton<WidgetManager>.Instance.Push(WidgetName.SCENESELECT, true, false, false, false);
        }, true
        );

        if(PlayerPrefs.GetInt("isYouFirstTravalInTheWorld",1)==1)
        {
            Loading.LoadScene("ingame", "LoadingScene");
        }
    }
}
