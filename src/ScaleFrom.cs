/*
 * On each enable, the object starts at scale (x, y, z) and tweens back to its current scale.
 */
using UnityEngine;

public class ScaleFrom : Tween {

	public float x;
	public float y;
	public float z;

	void OnEnable()
	{
		Scale();
	}
	void Scale( )
	{
		// iTween calls DisableObjectScript on gameObject by name when the scale tween finishes.
		iTween.ScaleFrom( gameObject, iTween.Hash("x", x, "y", y, "z", z, "easeType", easeType , "delay",delay , "time", time ,"oncomplete" , "DisableObjectScript" ,"oncompletetarget" , gameObject ));
	}
	void DisableObjectScript()
	{
    }
}
