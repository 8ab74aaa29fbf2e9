/*
 * LoadLevel stores the target scene in the static level field and opens the "loading" scene. When
 * this component starts there, it loads the stored level. The other static helpers spawn or remove
 * an overlay from Resources named "loading", and that name is how DestroyLoadingCaver finds it.
 */
using UnityEngine;

public class DoadingCaver : MonoBehaviour
{
	public static string level;
	// Use this for initialization
	void Start ()
	{
		StartLoad ();
	}
	void StartLoad ()
	{
            Application.LoadLevel(level);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public static void LoadLevel (string levelname)
	{
		level = levelname;
		Application.LoadLevel ("loading");
	}
    public static void ShowLoadingCaver(Vector3 vec) {
        GameObject prefab = Instantiate(Resources.Load("Thing/loading")) as GameObject;
        prefab.transform.position = vec;
        prefab.name = "loading";
    }
    /// <summary>
    /// Same as ShowLoadingCaver, but tints the tk2dSprite to half-transparent black.
    /// </summary>
    public static void ShopAlphLoadingCaver(Vector3 vec)
    {
        GameObject prefab = Instantiate(Resources.Load("Thing/loading")) as GameObject;
        prefab.transform.position = vec;
        prefab.GetComponent<tk2dSprite>().color = new Color(0,0,0,0.5f);
        prefab.name = "loading";
    }
    public static void DestroyLoadingCaver() {
        // Find returns one matching object, so each call removes at most one overlay.
        if (GameObject.Find("loading")) {
            Destroy(GameObject.Find("loading"));
        }
    }
}
