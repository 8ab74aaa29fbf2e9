/*
 * Spins the object about its own axes each frame, by x, y and z times speed in degrees per second.
 */
using UnityEngine;

public class RotateCtrl : MonoBehaviour {

    public float x;
    public float y;
    public float z;
    public float speed = 10.0f;

    void Start () {
	
	}
	
	void Update () {
        transform.Rotate(new Vector3(x * speed * Time.deltaTime, y * speed * Time.deltaTime, z * speed * Time.deltaTime));
	}
}
