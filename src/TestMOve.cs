/*
 * Test mover. Update slides the object along its local X axis at one unit per second. startMove
 * runs a coroutine that walks toward target one world axis at a time, X then Z, or Z then X, also
 * at one unit per second.
 */
using UnityEngine;
using System.Collections;

public class TestMOve : MonoBehaviour
{


    
    public Transform target;

    Transform self;

    // Use this for initialization
    void Start()
    {
        self = transform;
    }

    // Update is called once per frame

    void Update()
    {
        self.Translate(new Vector3(Time.deltaTime, 0, 0));
    }



    public void startMove()
    {

        StartCoroutine(moveTwoSingleDirection(target, transform));

    }


    /// <summary>
    /// startMove leaves moveXFirst at its default, so it takes the X-then-Z route.
    /// </summary>
    IEnumerator moveTwoSingleDirection(Transform targetTransform, Transform selfTransform, bool moveXFirst = true )
    {
        Vector3 moveVec = targetTransform.position - selfTransform.position;


        // Only the X and Z parts of the gap are used, so any height difference is ignored.
        float offsetX = Vector3.Dot(moveVec, Vector3.right);

        float offsetZ = Vector3.Dot(moveVec, Vector3.forward);

        if (moveXFirst)
        {
            float _moveDistance = 0;

            // Each frame adds one deltaTime step until the total passes the gap, so the move can
            // overshoot by up to one step. A 2.0 gap with 0.3 steps ends at 2.1, and even a zero
            // gap takes one step.
            while (_moveDistance <= Mathf.Abs(offsetX))
            {
                _moveDistance += new Vector3(Time.deltaTime * (offsetX > 0 ? 1 : -1), 0, 0).magnitude;

                selfTransform.Translate(new Vector3(Time.deltaTime * (offsetX > 0 ? 1 : -1), 0, 0), Space.World);

                yield return null;
            }

            _moveDistance = 0;


            while (_moveDistance <= Mathf.Abs(offsetZ))
            {
                _moveDistance += new Vector3(0, 0, Time.deltaTime * (offsetZ > 0 ? 1 : -1)).magnitude;

                selfTransform.Translate(new Vector3(0, 0, Time.deltaTime * (offsetZ > 0 ? 1 : -1)), Space.World);

                yield return null;
            }
        }
        else
        {
            float _moveDistance = 0;

            while (_moveDistance <= Mathf.Abs(offsetZ))
            {
                // In this branch the count grows by deltaTime per frame.
                _moveDistance += (selfTransform.forward.magnitude) * Time.deltaTime;

                selfTransform.Translate(Vector3.forward * Time.deltaTime * (offsetZ > 0 ? 1 : -1), Space.World);

                yield return null;
            }

            _moveDistance = 0;


            while (_moveDistance <= Mathf.Abs(offsetX))
            {
                _moveDistance += (selfTransform.right.magnitude) * Time.deltaTime;

                selfTransform.Translate(Vector3.right * Time.deltaTime * (offsetX > 0 ? 1 : -1), Space.World);

                yield return null;
            }

        }


    }



}
