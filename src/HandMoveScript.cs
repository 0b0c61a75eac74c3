/*
 * Moves the object from pointA to pointB over speed seconds, snaps back to pointA and repeats
 * while the object stays enabled; each OnEnable starts a new loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandMoveScript : MonoBehaviour {

    public float speed;
    public GameObject pointA;
    public GameObject pointB;
	void OnEnable () {
        StartCoroutine(MoveToPosition());
    }
	
    IEnumerator MoveToPosition()
    {
        float elapsedTime = 0;
        while (elapsedTime < speed)
        {
            // speed is a duration, not a rate: with 2, the object is halfway at 1 s. Both points
            // are read every frame, so moving markers are followed.
            transform.position = Vector3.Lerp(pointA.transform.position ,pointB.transform.position, (elapsedTime / speed));
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        transform.position = pointA.transform.position;
        StartCoroutine(MoveToPosition());
   }
    
}
