using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// One scene of the machine: its key, whether it is open, and its background image.
    /// </summary>
    [System.Serializable]
    public class GDESceneDataData
    {
        public string Key;
        public bool isunlcok;
        public string viewImage;
    }

    /// <summary>
    /// One level: its number, icon, scene, reward and the keys of the dolls it needs.
    /// </summary>
    [System.Serializable]
    public class GDELevelDataData
    {
        public string Key;
        public int levelInt;
        public string view;
        public bool isunlcok;
        public string belongscene;
        public int completeReward;
        public List<string> needDolls = new List<string>();
    }

    /// <summary>
    /// One doll: its scene, resource names, price, stars, generate rate and how many are owned.
    /// </summary>
    [System.Serializable]
    public class GDEDollData
    {
        public string Key;
        public string belongScene;
        public int isSpecialDoll;
        public string dollResource;
        public int playDollNum;
        public int dollPrice;
        public string iconResouceBig;
        public float gernateRate;
        public int starNum;
    }

    /// <summary>
    /// The layout of Resources/GameData.json.
    /// </summary>
    [System.Serializable]
    public class GameDataFile
    {
        public List<GDESceneDataData> scenes = new List<GDESceneDataData>();
        public List<GDELevelDataData> levels = new List<GDELevelDataData>();
        public List<GDEDollData> dolls = new List<GDEDollData>();
    }
}
