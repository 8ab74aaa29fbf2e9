using UnityEngine;

/// <summary>
/// The level-1 tutorial: Main calls each hint in turn; each shows its own object and hides the
/// last. The pointer hint marks the big doll image as shown; a tap on a doll after it lets the
/// catch hint come. "hideShowGuide" hides them all.
/// </summary>
public class GuideShow : MonoBehaviour
{
    public GameObject rightGuide;
    public GameObject leftGuide;
    public GameObject coinGuide;
    public GameObject pointerGuide;
    public GameObject catchGuide;
    public static bool isCatchGuide;
    GameObject nowGuide;

    void Awake()
    {
        isCatchGuide = false;
        NotificationCenter.DefaultCenter.AddObserver(this, "hideShowGuide");
        NotificationCenter.DefaultCenter.AddObserver(this, "cacullateMoveXZ");
        hideShowGuide();
    }

    void show(GameObject guide)
    {
        if (nowGuide)
        {
            nowGuide.SetActive(false);
        }
        nowGuide = guide;
        if (guide)
        {
            guide.SetActive(true);
        }
    }

    public void playRightGuide()
    {
        show(rightGuide);
    }

    public void playLeftGuide()
    {
        show(leftGuide);
    }

    public void putCoin()
    {
        show(coinGuide);
    }

    public void playPointerGuide()
    {
        show(pointerGuide);
        FindObjectOfType<Main>().setDollImgBigShowed();
    }

    public void playCatchGuide()
    {
        show(catchGuide);
    }

    // DollItem posts it when a doll is tapped; the claw then travels to that doll.
    void cacullateMoveXZ()
    {
        isCatchGuide = true;
    }

    void hideShowGuide()
    {
        nowGuide = null;
        foreach (GameObject guide in new GameObject[] { rightGuide, leftGuide, coinGuide, pointerGuide, catchGuide })
        {
            if (guide)
            {
                guide.SetActive(false);
            }
        }
    }
}
