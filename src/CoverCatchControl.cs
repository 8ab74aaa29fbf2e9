using UnityEngine;

public class CoverCatchControl : MonoBehaviour {
    public Jia _jia;
	// Use this for initialization
	void Start () {
        
	}
    private float time;
    public float limitAddAngle;
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        // Swings the angle around -20 by up to limitAddAngle, one full swing every 2 seconds.
        _jia.angle= -20+Mathf.Sin(time*Mathf.PI)*limitAddAngle;
	}
}
