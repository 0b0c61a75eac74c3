/*
 * On each enable, the object starts at (x, y, z) and tweens back to where it was.
 */
using UnityEngine;

public class MoveFrom : Tween {

	public float x;
	public float y;
	public float z;

	void OnEnable()
	{
		Move();
	}
	void Move( )
	{
		iTween.MoveFrom( gameObject, iTween.Hash("x", x, "y", y, "z", z, "easeType", easeType , "delay",delay , "time", time , "islocal" , islocal  ));
	}
}
