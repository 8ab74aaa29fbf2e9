using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// A button's price label.
/// </summary>
public class BtnText : MonoBehaviour
{
    public Text endText;
}

/// <summary>
/// The "+N" that flies to the coin counter.
/// </summary>
public class AddMoneyAniItem : MonoBehaviour
{
    public int aniNum;
    public Text text;

    public void setText()
    {
        text.text = "+" + aniNum;
    }
}

/// <summary>
/// A pager's current page and page count.
/// </summary>
public class PageSelect : MonoBehaviour
{
    public int nowPage;
    public int maxPage;
}

/// <summary>
/// One page of the achievement book: slots for the scene's normal dolls and its special doll.
/// </summary>
public class AchievementBG : MonoBehaviour
{
    public List<Transform> normalDollPointList = new List<Transform>();
    public List<SellDollItem> normalSellDollList = new List<SellDollItem>();
    public Transform specialDollPoint;
    public SellDollItem specialSellDoll;
}

/// <summary>
/// Marks the claw's grip point, where a held doll is kept.
/// </summary>
public class ParticleEffects : MonoBehaviour
{
}

/// <summary>
/// Shows the fireworks once each time isPlay is set.
/// </summary>
public class FireWorkPlay : MonoBehaviour
{
    public static bool isPlay;
    public GameObject fireworks;

    void Awake()
    {
        isPlay = false;
        fireworks.SetActive(false);
    }

    void Update()
    {
        if (isPlay)
        {
            isPlay = false;
            fireworks.SetActive(true);
        }
    }
}
