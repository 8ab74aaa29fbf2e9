using UnityEngine;
using UnityEngine.UI;

public class ChooseUnchooseBtn : MonoBehaviour {
    public bool isChosed;
    public Sprite normalSP;
    public Sprite choosedSP;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Swaps the sprite for the chosen state; does nothing visible when there is no Image
    /// component.
    /// </summary>
    public void setChoose(bool flag = true)
    {
        isChosed = flag;
        if (GetComponent<Image>())
        {
            GetComponent<Image>().sprite = isChosed ? choosedSP : normalSP;
            GetComponent<Image>().SetNativeSize();
        }
    }
}
