/*
 * Keeps at most one doll model under dollPoint. ShowDoll first clears the previous model through
 * Hide, then loads the prefab from ShowDollAchi by the doll's resource name and lights the stars.
 * Hide destroys the model and turns off the mark and every star.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a caught doll's model with its stars, and a mark the first time it is caught.
/// </summary>
public class ShowDollCtrl : MonoBehaviour
{
    public bool isShowing;
    public Transform dollPoint;
    public GameObject firstMark;
    public List<GameObject> stars = new List<GameObject>();
    GameObject model;

    void Awake()
    {
        // Hiding on Awake means no mark or star shows before the first ShowDoll.
        Hide();
    }

    public void ShowDoll(string dollResource, bool isFirst, int starNum)
    {
        Hide();
        model = Instantiate(Resources.Load("ShowDollAchi/" + dollResource)) as GameObject;
        if (model)
        {
            model.transform.SetParent(dollPoint);
            model.transform.localPosition = Vector3.zero;
        }
        if (firstMark)
        {
            firstMark.SetActive(isFirst);
        }
        for (int i = 0; i < stars.Count; i++)
        {
            // Stars are lit from the first one up. For example, starNum 2 with three star objects
            // lights the first two and turns off the third; zero or less lights none.
            stars[i].SetActive(i < starNum);
        }
        isShowing = true;
    }

    public void Hide()
    {
        if (model)
        {
            Destroy(model);
        }
        model = null;
        if (firstMark)
        {
            firstMark.SetActive(false);
        }
        foreach (GameObject star in stars)
        {
            star.SetActive(false);
        }
        isShowing = false;
    }
}
