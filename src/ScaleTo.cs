/*
 * On each enable, tweens the object's scale to (x, y, z) using the inherited settings.
 */
using UnityEngine;

public class ScaleTo : Tween {

	public float x;
	public float y;
	public float z;

	void OnEnable()
	{
		Scale();
	}
	void Scale( )
	{
		iTween.ScaleTo( gameObject, iTween.Hash("x", x, "y", y, "z", z, "easeType", easeType , "delay",delay , "time", time , "islocal" , islocal ));
	}
}
