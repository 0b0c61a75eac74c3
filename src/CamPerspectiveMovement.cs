using UnityEngine;

/// <summary>
/// A background layer that follows the camera's x at a fraction of its movement (parallax).
/// </summary>
public class CamPerspectiveMovement : MonoBehaviour
{
	public Transform _Camera;
	[Range(0f, 1f)]
	public float _Fraction;

	Vector3 mStartPos;

	void Start ()
	{
		mStartPos = transform.position;
	}

	void Update ()
	{
		Vector3 mPos = mStartPos;
		mPos.x += _Camera.position.x * _Fraction;
		transform.position = mPos;
	}
}
