/*
 * Shows each listed button while it is inside this object's trigger, scaling it to one on entry
 * and to zero on exit.
 */
using UnityEngine;

public class ShowCube : MonoBehaviour {

    public GameObject[] buttons;
    private int dir = 1;

    void Start () {
	
	}
	
    	
	void Update () {

        // Nudges the object a tiny step in alternating directions each frame; the steps cancel
        // only when consecutive frame times match.
        transform.Translate(new Vector3(dir * 0.0001f * Time.deltaTime, 0, 0));
        dir = -dir;
	}

    void OnTriggerEnter(Collider other) {
        for (int i = 0; i < buttons.Length; i++) 
        {
            if (buttons[i] == other.gameObject) 
            {
                other.gameObject.transform.localScale = Vector3.one;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        for (int i = 0; i < buttons.Length; i++) {
            if (buttons[i] == other.gameObject) 
            {
                other.gameObject.transform.localScale = Vector3.zero;
            }
        }
    }
}
