/*
 * Trigger that, when an object listed in Main.currentDollList enters, records it in dolls and
 * deactivates it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropDetect : MonoBehaviour {
    //计数器
    public List<GameObject> dolls = new List<GameObject>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
 
	}
    void OnTriggerEnter(Collider collision)
    {
        Debug.Log("haha");
            // Checks every entry, so a reference that appears twice in the list is added twice.
            foreach (GameObject g in GameObject.FindObjectOfType<Main>().currentDollList)
            {
                if (g == collision.gameObject)
                {
                    dolls.Add(g);
                    g.SetActive(false);
                    Debug.Log("destroy" + g.name);
                }
            }
    }
}
