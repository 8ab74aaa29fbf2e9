/*
 * Drag-to-page scroller for the scene-select screen, built on PageSelect's nowPage and maxPage.
 * OnDrag moves rectTransfrom with the pointer and works out nowPage from its offset to the
 * Awake-time start. OnEndDrag turns a fast final flick into one page step. When the page changed,
 * OnEndDrag writes the matching "sceneN" key to user data, posts "play", and refreshes the music
 * and the scene items. Update eases the content to the page's rest spot, and the indicators, title
 * sprite and optional twin scroller follow nowPage.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using GameDataEditor;

public class SelectType1 : PageSelect,IPointerDownHandler ,IPointerUpHandler,IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Multiplier on the pointer delta. With screenScale 1, a 10 px drag moves the content 30
    /// units.
    /// </summary>
    public float moveScale = 3;

    /// <summary>
    /// Used in Update as a per-second Lerp factor, so larger values snap back faster.
    /// </summary>
    public float moveSpeed = 5;//回拉的速度
    /// <summary>
    /// Compared with the raw pointer delta of the last drag frame in pixels, before moveScale or
    /// screenScale.
    /// </summary>
    public float movePageByDragSpeed = 50;////拖动到足够速度可以自动翻页

    public bool draging;
    public RectTransform rectTransfrom;
    Vector2 vec = Vector2.zero;
    public bool moveY;
    public bool moveX = true;

    /// <summary>
    /// Content offset for one page: page n rests at -n * pageDistance from the start position.
    /// </summary>
    public float pageDistance = 1280;

    /// <summary>
    /// When set, OnDrag holds the content between the first and last page positions instead of
    /// letting it overshoot.
    /// </summary>
    public bool fixLimit;
    Vector2 oldPosition;

    /// <summary>
    /// Rest spot of page 0, captured in Awake. Every page position and offset is measured from it.
    /// </summary>
    Vector2 oldAnchoredPosition;

    /// <summary>
    /// The page at pointer-down. OnEndDrag compares against it to tell whether the drag already
    /// crossed into another page.
    /// </summary>
    int oldPage;

    float screenScale;

    void Awake()
    {
        // Optional twin scroller taken from the Cover object. Update copies this scroller's
        // nowPage into it.
        if(FindObjectOfType<Cover>())
        {
            extraType = FindObjectOfType<Cover>().extra;
        }

        // Scales pixel deltas to an 800-pixel-high reference: on a 1600 px tall screen this is
        // 0.5, so drags move half as far per pixel.
        screenScale = 800/ (float)Screen.height;
        oldAnchoredPosition = rectTransfrom.anchoredPosition;

        // Subscribes to the "PageInit" notification, whose name matches the method below.
        NotificationCenter.DefaultCenter.AddObserver(this, "PageInit");
    }

    public void PageInit()
    {
        int _pageInt = 0;

        List<string> list = MainData.Sington().GetKeysBySchema("SceneData");

        // Each unlocked scene overwrites nowScene, so the last unlocked one in schema order wins.
        // If none is unlocked, the stored value stays as it was.
        foreach(string str in list)
        {
            GDESceneDataData sceneData;
            MainData.Sington().GetGameData().TryGetCustom(str, out sceneData);
            if(sceneData.isunlcok)
            {
                MainData.Sington().GetUserData().nowScene = sceneData.Key;
            }
        }

        // A scene key outside scene1 to scene4 leaves _pageInt at 0.
        switch(MainData.Sington().GetUserData().nowScene)
        {
            case "scene1":
                {
                    _pageInt = 0;
                }
                break;
            case "scene2":
                {
                    _pageInt = 1;
                }
                break;
            case "scene3":
                {
                    _pageInt = 2;
                }
                break;
            case "scene4":
                {
                    _pageInt = 3;
                }
                break;
        }

        SkipPageInt(_pageInt);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        oldPage = nowPage;
    }

    /// <summary>
    /// Page indicator buttons. Update marks only the one at nowPage as chosen.
    /// </summary>
    public List<ChooseUnchooseBtn> POINTLIST = new List<ChooseUnchooseBtn>();

    public List<GameObject> pointObjList = new List<GameObject>();

    public List<Sprite> titleImgList = new List<Sprite>();


    public void OnEndDrag(PointerEventData eventData)
    {  
        draging = false;
        // The drag itself already settled on a new page, so the new scene is committed at once.
        if (nowPage != oldPage)
        {
            switch (nowPage)
            {
                case 0:
                    {
                        MainData.Sington().GetUserData().nowScene = "scene1";
                    }
                    break;
                case 1:
                    {
                        MainData.Sington().GetUserData().nowScene = "scene2";
                    }
                    break;
                case 2:
                    {
                        MainData.Sington().GetUserData().nowScene = "scene3";
                    }
                    break;
                case 3:
                    {
                        MainData.Sington().GetUserData().nowScene = "scene4";
                    }
                    break;
            }
            NotificationCenter.DefaultCenter.PostNotification(this, "play");
            BGMStayCtrl.changeBGMWithSeasons();

            if (this.GetComponent<ScenceSelectCtrl>())
            {
                foreach (SceneItem item in this.GetComponent<ScenceSelectCtrl>().sceneItemList)
                {
                    item.SceneRepaint();
                }
            }
            // Returning here skips the clamp below, which OnDrag has already applied to nowPage.
            return;
        }
        else
        {
            // The drag stayed on its start page. A last-frame delta faster than
            // movePageByDragSpeed turns one page: right or up goes back, left or down goes
            // forward.
            if (moveX)
            {
                if (vec.x > movePageByDragSpeed)
                {
                    nowPage--;
                }

                if (vec.x < -movePageByDragSpeed)
                {
                    nowPage++;
                }
            }

            if (moveY)
            {
                if (vec.y > movePageByDragSpeed)
                {
                    nowPage--;
                }

                if (vec.y < -movePageByDragSpeed)
                {
                    nowPage++;
                }
            }
        }

        // A flick can push past either end, for example a left flick on the last page. Clamping
        // brings it back.
        if(nowPage < 0)
        {
            nowPage = 0;
        }

        if(nowPage > maxPage-1)
        {
            nowPage = maxPage - 1;
        }

        // A flick that turned the page goes once more through the branch above, which sets the
        // scene, the music and the scene items for it.
        if (nowPage != oldPage)
        {
            OnEndDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Offset from the page-0 rest spot. An offset of -1900 with pageDistance 1280 gives
        // -RoundToInt(-1.48) = page 1.
        var newOffset = rectTransfrom.anchoredPosition - oldAnchoredPosition;
        
        if (moveX)
        {
            nowPage = -Mathf.RoundToInt(newOffset.x / pageDistance);
        }

        if (moveY)
        {
            // If both axes are enabled, the Y result replaces the X one.
            nowPage = -Mathf.RoundToInt(newOffset.y / pageDistance);
        }


        if (nowPage < 0)
        {
            nowPage = 0;
        }

        if (nowPage > maxPage - 1)
        {
            nowPage = maxPage - 1;
        }

        // nowPage above comes from the position before this frame's movement is added.
        var _vector = eventData.delta*moveScale*screenScale;

        if(!moveX)
        {
            _vector.x = 0;
        }

        if (!moveY)
        {
            _vector.y = 0;
        }

        rectTransfrom.anchoredPosition += _vector;


        // Holds the offset between 0 (page 0) and -(maxPage-1)*pageDistance. With 4 pages of 1280,
        // that is -3840 to 0.
        if (fixLimit)
        {
            if (moveX)
            {
                if (rectTransfrom.anchoredPosition.x - oldAnchoredPosition.x < -((maxPage - 1) * pageDistance))
                {
                    var _vec = rectTransfrom.anchoredPosition;
                    _vec.x = -(maxPage - 1) * pageDistance + oldAnchoredPosition.x;
                    rectTransfrom.anchoredPosition = _vec;
                }

                if (rectTransfrom.anchoredPosition.x - oldAnchoredPosition.x > 0)
                {
                    var _vec = rectTransfrom.anchoredPosition;
                    _vec.x = 0 + oldAnchoredPosition.x;
                    rectTransfrom.anchoredPosition = _vec;
                }
            }

            if (moveY)
            {
                if (rectTransfrom.anchoredPosition.y - oldAnchoredPosition.y < -((maxPage-1) * pageDistance))
                {
                    var _vec = rectTransfrom.anchoredPosition;
                    _vec.y = -(maxPage - 1) * pageDistance + oldAnchoredPosition.y;
                    rectTransfrom.anchoredPosition = _vec;
                }

                if (rectTransfrom.anchoredPosition.y - oldAnchoredPosition.y > 0)
                {
                    var _vec = rectTransfrom.anchoredPosition;
                    _vec.y = 0 + oldAnchoredPosition.y;
                    rectTransfrom.anchoredPosition = _vec;
                }

            }
        }


        draging = eventData.dragging;

        // This frame's delta is what OnEndDrag reads as the flick speed.
        vec = eventData.delta;
    }

    public Image titleIMG;
    public SelectType1 extraType;

    /// <summary>
    /// Jumps to a page with no tween of its own. The page is clamped, and the scene key and "play"
    /// are written only when it differs. The music is re-chosen on every call, and Update then
    /// glides the content to the page.
    /// </summary>
    public void SkipPageInt(int toPage)
    {
        if (nowPage != toPage)
        {
            nowPage = Mathf.Clamp(toPage, 0, maxPage - 1);
            switch (nowPage)
            {
                case 0:
                    {
                        MainData.Sington().GetUserData().nowScene = "scene1";
                    }
                    break;
                case 1:
                    {
                        MainData.Sington().GetUserData().nowScene = "scene2";
                    }
                    break;
                case 2:
                    {
                        MainData.Sington().GetUserData().nowScene = "scene3";
                    }
                    break;
                case 3:
                    {
                        MainData.Sington().GetUserData().nowScene = "scene4";
                    }
                    break;
            }
            NotificationCenter.DefaultCenter.PostNotification(this, "play");


        }
        BGMStayCtrl.changeBGMWithSeasons();
    }


    void Update()
    {
        if (titleIMG)
        {
            // titleImgList needs an entry for every page index, since it is indexed directly by
            // nowPage.
            titleIMG.sprite = titleImgList[nowPage];
        }


        // Indicators are updated only when there are enough of them: at least maxPage-1 buttons,
        // or more than maxPage-1 objects.
        if (POINTLIST.Count >= maxPage - 1)
        {
            for (int i = 0; i < POINTLIST.Count; i++)
            {
                if (i == nowPage)
                {
                    POINTLIST[i].setChoose(true);
                }
                else
                {
                    POINTLIST[i].setChoose(false);
                }
            }
        }
        if (pointObjList.Count > maxPage - 1)
        {
            for (int i = 0; i < pointObjList.Count; i++)
            {
                if (i == nowPage)
                {
                    pointObjList[i].SetActive(true);
                }
                else
                {
                    pointObjList[i].SetActive(false);
                }
            }
        }

        if (extraType)
        {
            extraType.nowPage = nowPage;
        }





        // Each idle frame covers a moveSpeed*deltaTime fraction of the gap to the page's rest
        // spot. With moveSpeed 5 at 60 fps, that is about 8% per frame.
        if (!draging)
        {
         
            if (moveX )
            {
                rectTransfrom.anchoredPosition = Vector2.Lerp(rectTransfrom.anchoredPosition, new Vector2(-nowPage* pageDistance + oldAnchoredPosition.x, oldAnchoredPosition.y), moveSpeed * Time.deltaTime);
            }

            if (moveY)
            {
                rectTransfrom.anchoredPosition = Vector2.Lerp(rectTransfrom.anchoredPosition, new Vector2(oldAnchoredPosition.x, -nowPage * pageDistance + oldAnchoredPosition.y), moveSpeed * Time.deltaTime);
            }
        }
    }

}
