/*
 * Sell button for one doll. A click reads the doll record named by dollKey and, if more than one
 * copy is owned, opens a confirm popup with its price and big icon. The popup gets this GameObject
 * and the method name "sellYes". That method removes one copy, pays the price out as coins from
 * this spot, hides the price label at one copy, and plays a coin sound.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class SellDollItem : MonoBehaviour
{

    public Button selfButton;
    public Text priceText;
    public Text dollNum;
    public string dollKey;

    GDEDollData dollData;

    // Use this for initialization
    void Start()
    {
        selfButton.onClick.AddListener(onSell);

        if(dollNum)
        {

            dollNum.transform.parent.gameObject.SetActive(false);

        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    private void onSell()
    {

        MainData.Sington().GetGameData().TryGetCustom(dollKey, out dollData);
        Debug.Log("Selling" + dollData.Key);
        if(dollData.playDollNum >1 )
        {
            int _price = dollData.dollPrice;

            Sprite _sp = Resources.Load<Sprite>("DollIMG/" + dollData.iconResouceBig);
            PopWIN_w.AddInfoDollSell(this.gameObject, "Do you wanna sell this Doll?", _price,_sp, "sellYes", false);
        }
    }


    private void sellYes()
    {
        dollData.playDollNum--;

        CoinCount.AddCoinWithTarget(transform , dollData.dollPrice);

        priceText.transform.parent.gameObject.SetActive(dollData.playDollNum>1);

        MasterAudio.PlaySound("CoinSound");

    }



}
