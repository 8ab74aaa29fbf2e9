using UnityEngine;

/// <summary>
/// Spaces three parts 120 degrees apart around y and gives all of them the same z tilt, angle.
/// </summary>
public class Jia : MonoBehaviour {
    public GameObject j1;
    public GameObject j2;
    public GameObject j3;
    public float angle;
    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        j1.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
        j2.transform.localRotation = Quaternion.Euler(new Vector3(0, 120, angle));
        j3.transform.localRotation = Quaternion.Euler(new Vector3(0, 240, angle));
	}

	// Records what the claw's trigger touches, for Main to hold while it lifts.
	void OnTriggerEnter (Collider other) {
        if (!Main.objOnJia.Contains(other.gameObject))
            Main.objOnJia.Add(other.gameObject);
	}

	void OnTriggerExit (Collider other) {
        Main.objOnJia.Remove(other.gameObject);
	}
}
