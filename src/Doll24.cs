/*
 * Swings f0 and f1 about their local X axes between -50 and 50 degrees, at 50 degrees per second.
 */
using UnityEngine;

public class Doll24 : MonoBehaviour {
    public GameObject f0;
    public GameObject f1;
    /// <summary>
    /// The two directions start opposite, so the parts swing against each other.
    /// </summary>
    int d0=-1;
    int d1 = 1;
    public float a0;
    public float a1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        a0 += d0 * 50 * Time.deltaTime;
        // Clamps at the limit and reverses. For example, a0 at 49 plus a 2-degree frame step gives
        // 51, which is set to 50, and then it decreases.
        if (a0 > 50) {
            a0 = 50;
            d0 = -1;
        }
        if (a0 < -50) {
            d0 = 1;
            a0 = -50;
        }
        f0.transform.localRotation = Quaternion.Euler(new Vector3(a0,0,0));
        a1 += d1 * 50 * Time.deltaTime;
        if (a1 > 50) {
            a1 = 50;
            d1 = -1;
        }
        if (a1 < -50) {
            d1 = 1;
            a1 = -50;
        }
        f1.transform.localRotation = Quaternion.Euler(new Vector3(a1, 0, 0));
	}
}
