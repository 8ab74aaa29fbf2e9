/*
 * Trigger volume that keeps a list of layer-9 objects inside it, with no duplicates, and keeps
 * hasTarget true while the list is non-empty. The list is reset every frame while Main.step is 7.
 * GetNearestDoll picks the highest object.
 */
using System.Collections.Generic;
using UnityEngine;
//娃娃探测
public class Dolldetect : MonoBehaviour
{
    public bool hasTarget;
    public System.Collections.ArrayList colliderList = new System.Collections.ArrayList();
    void Start()
    {
    }
    void Update()
    {
        // Searches for Main every frame. At step 7 the list is replaced with an empty one, and the
        // check below then clears hasTarget.
        if (GameObject.FindObjectOfType<Main>().step == 7)
        {
            colliderList = new System.Collections.ArrayList();
        }
        if (colliderList.Count == 0)
        {
            hasTarget = false;
        }
    }
    
    void OnTriggerEnter(Collider other)
    {  
        if (other.gameObject.layer == 9)
        {
            AddList(other.gameObject);
        }
    }
    void AddList(GameObject tObj)
    {
        bool isSameDoll = false;
        // A linear scan keeps each object in the list at most once.
        foreach (GameObject g in colliderList)
        {
            if (g == tObj)
            {
                isSameDoll = true;
                break;
            }
        }
        if (!isSameDoll)
        {
            colliderList.Add(tObj);
            if (colliderList.Count > 0)
            {
                hasTarget = true;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == 9)
        {
            RemoveList(other.gameObject);
        }
       
    }
    void RemoveList(GameObject tObj)
    {
        foreach (GameObject g in colliderList)
        {
            if (g == tObj)
            {
                // The loop breaks right after Remove, so the ArrayList enumerator is not advanced
                // after the list changes, which would throw.
                colliderList.Remove(g);
                break;
            }
        }
        if (colliderList.Count == 0)
        {
            hasTarget = false;
        }
    }
    /// <summary>
    /// "Nearest" means highest Y, and ties keep the earlier entry: Y values 1.2, 1.5, 1.5 return
    /// the second. Callers are expected to check hasTarget, because with an empty list indexing
    /// element 0 throws after the log.
    /// </summary>
    public GameObject GetNearestDoll()
    {
        if (colliderList.Count == 0)
        {
            Debug.Log("error no target");
        }
        GameObject target = (GameObject)colliderList[0];
        foreach (GameObject g in colliderList)
        {
            if (g.transform.position.y > target.transform.position.y)
            {
                target = g;
            }
        }
        return target;
    }
}
