/*
 * Pulses the yellow colour's alpha on every glasss renderer between 0 and alphaMax, at 0.3 per
 * second, reversing at each end.
 */
using UnityEngine;

public class GoldBoxCtrl : MonoBehaviour {
    public GameObject[] glasss;
    public float alpha;
    public float alphaMax = 0.5f;
    public int changeDir = 1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        alpha += changeDir * 0.3f * Time.deltaTime;

        if (alpha < 0) {
            alpha = 0;
            changeDir = 1;
        }
        if (alpha > alphaMax)
        {
            alpha = alphaMax;
            changeDir = -1;
        }
        // Renderer.material gives each renderer its own material instance, so the shared asset
        // stays unchanged.
        for (int i = 0; i < glasss.Length; i++) {
            glasss[i].GetComponent<Renderer>().material.color = new Color(1, 1, 0, alpha);
        }
	}
}
