/*
 * On each enable, moves the object by (x, y, z) using the inherited ease, delay, time and islocal.
 */
using UnityEngine;

public class MoveBy : Tween {
	public float x;
	public float y;
	public float z;

	void OnEnable()
	{
		Move();
	}
	void Move( )
	{
		iTween.MoveBy( gameObject, iTween.Hash("x", x, "y", y, "z", z, "easeType", easeType , "delay",delay , "time", time , "islocal" , islocal ));
	}
}
