/*
 * On start, compares the system date with a fixed year, month and day. Before that day in that
 * month and year, it loads StartScene and shrinks this object to zero scale. Every other date
 * leaves the object at unit scale.
 */
using UnityEngine;
using System;

public class LoadGame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (DateTime.Now.Year == 2014 )
        {
            if (DateTime.Now.Month == 11)
            {
                if (DateTime.Now.Day < 14)
                {
                    Application.LoadLevel("StartScene");
                    this.transform.localScale = Vector3.zero;
                }
                else
                {
                    this.transform.localScale = Vector3.one;
                }
            }
            else
            {
                this.transform.localScale = Vector3.one;
            }
        }
        else
        {
            this.transform.localScale = Vector3.one;
        }


    }

   

}
