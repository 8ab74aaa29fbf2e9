/*
 * Stores one on/off flag per object in PlayerPrefs under isActiveKey plus inndex. Start reads the
 * flag, with a missing key meaning false, and the SetTrue context-menu action sets it. Each inndex
 * must therefore be unique; GetAndSortItems assigns them.
 */
using UnityEngine;

public class TestStaticValue : MonoBehaviour
{

    public bool isActive;


    public static string isActiveKey = "isActiveKey";


    public int inndex;


    // Use this for initialization
    void Start()
    {
        Debug.Log(name + inndex);
        if (PlayerPrefs.GetInt(isActiveKey + inndex, 0) == 1)
        {
            isActive = true;
        }
        else
        {
            isActive = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    [ContextMenu("setatrue")]
    public void SetTrue()
    {
        isActive = true;
        Debug.Log(isActiveKey + inndex);
        PlayerPrefs.SetInt(isActiveKey + inndex, 1);
    }

}
