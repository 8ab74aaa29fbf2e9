using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// One scene's page of the scene select: its levels, in data order, on its level icons.
/// </summary>
public class SceneItem : MonoBehaviour
{
    public string sceneKey;
    public List<_LevelIcon> levelIcons = new List<_LevelIcon>();

    public void SceneRepaint()
    {
        int index = 0;
        foreach (string key in MainData.Sington().GetKeysBySchema("LevelData"))
        {
            GDELevelDataData level = (GDELevelDataData)MainData.Sington().GetGameData()[key];
            if (level.belongscene == sceneKey && index < levelIcons.Count)
            {
                levelIcons[index].LoadData(level);
                index++;
            }
        }
    }
}
