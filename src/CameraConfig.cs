using UnityEngine;

public class CameraConfig : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Forces a width/height ratio of 0.6 whatever the screen, e.g. 480 wide by 800 tall.
        this.GetComponent<Camera>().aspect = 0.6f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
