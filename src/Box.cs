/*
 * Each frame, moves this object to the target's X and Z while keeping its own height.
 */
using UnityEngine;
public class Box : MonoBehaviour
{
    public GameObject followTarget;
    void Start()
    {
    }
    void Update()
    {
        this.gameObject.transform.position = new Vector3(followTarget.transform.position.x, this.gameObject.transform.position.y, followTarget.transform.position.z);
    }
}
