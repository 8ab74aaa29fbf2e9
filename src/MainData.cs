using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The game data of the whole run: the records of Resources/GameData.json by key, and the
/// player's UserData. One instance, made on first use and kept across scene loads.
/// </summary>
public class MainData
{
    private static MainData instance;
    public static Color jiaRootColor = Color.white;
    public static Color jiaBodyColor = new Color(0.85f, 0.15f, 0.15f, 1f);

    UserData userData = new UserData();
    Dictionary<string, object> gameData = new Dictionary<string, object>();
    Dictionary<string, List<string>> schemaKeys = new Dictionary<string, List<string>>();

    public static MainData Sington()
    {
        if (instance == null)
        {
            instance = new MainData();
        }
        return instance;
    }

    MainData()
    {
        GameDataFile file = JsonUtility.FromJson<GameDataFile>(Resources.Load<TextAsset>("GameData").text);
        foreach (GDESceneDataData item in file.scenes)
        {
            addRecord("SceneData", item.Key, item);
        }
        foreach (GDELevelDataData item in file.levels)
        {
            addRecord("LevelData", item.Key, item);
        }
        foreach (GDEDollData item in file.dolls)
        {
            addRecord("Doll", item.Key, item);
        }
    }

    void addRecord(string schema, string key, object record)
    {
        gameData[key] = record;
        GetKeysBySchema(schema).Add(key);
    }

    public UserData GetUserData()
    {
        return userData;
    }

    public Dictionary<string, object> GetGameData()
    {
        return gameData;
    }

    /// <summary>
    /// The keys of one schema ("SceneData", "LevelData", "Doll") in the data file's order.
    /// </summary>
    public List<string> GetKeysBySchema(string schema)
    {
        if (!schemaKeys.ContainsKey(schema))
        {
            schemaKeys[schema] = new List<string>();
        }
        return schemaKeys[schema];
    }

    /// <summary>
    /// The level whose levelInt is level; after the last level an empty record, which belongs
    /// to no scene.
    /// </summary>
    public GDELevelDataData GetNowLevelData(int level)
    {
        foreach (string key in GetKeysBySchema("LevelData"))
        {
            GDELevelDataData data = (GDELevelDataData)gameData[key];
            if (data.levelInt == level)
            {
                return data;
            }
        }
        return new GDELevelDataData();
    }
}
