using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The dolls of the scene and level being played, and the needed ones caught so far.
/// </summary>
public class DollsManager
{
    private static DollsManager instance;
    public List<GDEDollData> currentSceneDollList = new List<GDEDollData>();
    public List<GDEDollData> currentLevelNeedDollList = new List<GDEDollData>();
    public List<GDEDollData> currentLevelGotDollList = new List<GDEDollData>();

    public static DollsManager Sington()
    {
        if (instance == null)
        {
            instance = new DollsManager();
        }
        return instance;
    }

    /// <summary>
    /// Fills the dolls of nowScene in data order, and the dolls that nowlevel needs.
    /// </summary>
    public void updateDolls()
    {
        MainData data = MainData.Sington();
        currentSceneDollList.Clear();
        currentLevelNeedDollList.Clear();
        foreach (string key in data.GetKeysBySchema("Doll"))
        {
            GDEDollData doll = (GDEDollData)data.GetGameData()[key];
            if (doll.belongScene == data.GetUserData().nowScene)
            {
                currentSceneDollList.Add(doll);
            }
        }
        foreach (string key in data.GetNowLevelData(data.GetUserData().nowlevel).needDolls)
        {
            GDEDollData doll;
            if (data.GetGameData().TryGetCustom(key, out doll))
            {
                currentLevelNeedDollList.Add(doll);
            }
        }
    }

    public void addCurrentLevelDoll(GDEDollData doll)
    {
        if (!currentLevelGotDollList.Contains(doll))
        {
            currentLevelGotDollList.Add(doll);
        }
    }
}
