/*
 * Level button that shows one level record. LoadData takes either a key or a record, then
 * freshLevel shows the level number and icon if the level is unlocked, or hides both if it is
 * locked. A click stores the level number in user data and starts the in-game scene through the
 * loading scene. This happens only when both the level and the scene it belongs to are unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class _LevelIcon : MonoBehaviour {

    public Text levelText;
    public int level;
    public bool islock;
    public Image showImg;

    public GDELevelDataData data;
    // Use this for initialization
    void Start () {
        // The listener is attached only when a Button is on the same object, so the icon also
        // works display-only.
        if(GetComponent<Button>())
        {
            GetComponent<Button>().onClick.AddListener(OnClick);
        }
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    public void LoadData(string key)
    {
        MainData.Sington().GetGameData().TryGetCustom(key , out data);
        freshLevel();
    }

    public void LoadData(GDELevelDataData _data)
    {
        data = _data;
        freshLevel();
    }

    private void freshLevel()
    {
        level = data.levelInt;

        // The sprite is loaded from Resources/levelIcon by the record's view name and resized to
        // its native pixel size.
        showImg.sprite = Resources.Load<Sprite>("levelIcon/" + data.view);
        showImg.SetNativeSize();

        if (data.isunlcok)
        {
            setUnlock();
        }
        else
        {
            setLock();
        }
    }

    public void setLock()
    {
        levelText.text = string.Empty;
        islock = true;
        showImg.gameObject.SetActive(false);
    }

    public void setUnlock()
    {
        levelText.text = level.ToString();
        islock = false;
        showImg.gameObject.SetActive(true);
        levelText.text = level.ToString();
    }

    public void OnClick()
    {
        GDESceneDataData sceData;
        MainData.Sington().GetGameData().TryGetCustom(data.belongscene, out sceData);

        if (!islock && sceData.isunlcok)
        {
            MainData.Sington().GetUserData().nowlevel = level;

            Loading.LoadScene("ingame", "LoadingScene");
        }
    }

}
