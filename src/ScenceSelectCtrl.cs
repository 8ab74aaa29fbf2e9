using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scene select: each time it opens it asks the pager to open on its page and repaints
/// the scenes' level icons.
/// </summary>
public class ScenceSelectCtrl : MonoBehaviour
{
    public List<SceneItem> sceneItemList = new List<SceneItem>();

    void OnEnable()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "PageInit");
        foreach (SceneItem item in sceneItemList)
        {
            item.SceneRepaint();
        }
    }
}
