using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily bonus panel: its button adds the coins, marks today as collected and closes it.
/// </summary>
public class DailyBonusCtrl : MonoBehaviour
{
    public Button getButton;
    public int bonus = 10;
    bool isGot;

    public static bool IsGot()
    {
        return PlayerPrefs.GetString("DailyBonusDate", string.Empty) == today();
    }

    static string today()
    {
        return System.DateTime.Now.ToString("yyyy-MM-dd");
    }

    void Start()
    {
        getButton.onClick.AddListener(onGet);
    }

    // Closed one frame later, so the coin counter still finds this panel to fly "+N" from.
    void Update()
    {
        if (isGot)
        {
            Destroy(gameObject);
        }
    }

    void onGet()
    {
        if (isGot)
        {
            return;
        }
        isGot = true;
        CoinCount.AddCoinWithTarget(transform, bonus);
        PlayerPrefs.SetString("DailyBonusDate", today());
    }
}
