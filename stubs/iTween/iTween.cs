// Stand-in for iTween: no animation, the object is turned at once to the end rotation.
using UnityEngine;

public class iTween
{
    public static void Init(GameObject go)
    {
    }

    public static void LookTo(GameObject go, Vector3 point, float time)
    {
        go.transform.rotation = Quaternion.LookRotation(point - go.transform.position);
    }

    public static void RotateTo(GameObject go, Vector3 euler, float time)
    {
        go.transform.rotation = Quaternion.Euler(euler);
    }
}
