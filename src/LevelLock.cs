using UnityEngine;

/// <summary>
/// Holds references only. It has no logic of its own.
/// </summary>
public class LevelLock : MonoBehaviour {
    public tk2dButton unlockButton;
    public EasyFontTextMesh cointext;
    public tk2dSprite unolcksucceed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
