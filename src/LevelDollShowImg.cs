using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

/// <summary>
/// One needed doll in the level bar: its icon, lit once caught, grey until then.
/// </summary>
public class LevelDollShowImg : MonoBehaviour
{
    public string dollKey;
    public Image img;
    bool isShow;

    public void setShow(bool show)
    {
        isShow = show;
        if (!img)
        {
            img = GetComponent<Image>();
        }
        GDEDollData doll;
        if (MainData.Sington().GetGameData().TryGetCustom(dollKey, out doll))
        {
            img.sprite = Resources.Load<Sprite>("DollIMG/" + doll.iconResouceBig);
        }
        img.color = show ? Color.white : Color.gray;
    }

    public bool checkShow()
    {
        return isShow;
    }
}
