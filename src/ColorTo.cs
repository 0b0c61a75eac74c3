/*
 * Tweens the object to color over time each time it is enabled.
 */
using UnityEngine;

public class ColorTo : Tween {

	public Color color;

	void OnEnable()
	{
		Color();
	}

	void Color( )
	{
		iTween.ColorTo( gameObject, color, time);
	}

}
