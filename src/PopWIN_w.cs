/*
 * Pushes the popup on the WidgetManager and fills it through open, which stores the target and
 * method name on the pushed instance until a button is pressed. The two public entry points differ
 * only in what fills the second text line and whether a picture is shown. A press of yes or no
 * always pops the widget.
 */
using UnityEngine;
using UnityEngine.UI;
using eeGames.Widget;

/// <summary>
/// The yes/no popup: a message, maybe a price and a doll picture. Yes sends the remembered
/// method to the remembered target, then closes; no just closes.
/// </summary>
public class PopWIN_w : Widget
{
    public Text messageText;
    public Text priceText;
    public Image dollImage;
    public Button yesButton;
    public Button noButton;
    GameObject target;
    string method;

    void Awake()
    {
        yesButton.onClick.AddListener(onYes);
        noButton.onClick.AddListener(onNo);
    }

    static PopWIN_w open(GameObject target, string message, string text, Sprite sprite, string method)
    {
        PopWIN_w pop = (PopWIN_w)WidgetManager.Instance.Push(WidgetName.POPWIN, true, false, false, false);
        pop.target = target;
        pop.method = method;
        pop.messageText.text = message;
        pop.priceText.text = text;
        pop.dollImage.sprite = sprite;
        // The picture is hidden when no sprite is given, as AddInfoWatchAD always does, so no
        // empty image is shown.
        pop.dollImage.gameObject.SetActive(sprite != null);
        return pop;
    }

    public static void AddInfoDollSell(GameObject target, string message, int price, Sprite sprite, string method, bool flag)
    {
        // The price is shown as a plain number, for example 150 becomes "150".
        open(target, message, price.ToString(), sprite, method);
    }

    public static void AddInfoWatchAD(GameObject target, string message, string text, bool flag, string method)
    {
        open(target, message, text, null, method);
    }

    void onYes()
    {
        // A destroyed target or an empty method name skips the call, but the popup still closes.
        if (target && !string.IsNullOrEmpty(method))
        {
            // SendMessage with no argument reaches every component on the target that has a method
            // of this name.
            target.SendMessage(method);
        }
        WidgetManager.Instance.Pop();
    }

    void onNo()
    {
        WidgetManager.Instance.Pop();
    }
}
