using UnityEngine;

/// <summary>
/// Keeps the camera on the target's x; Gilli puts it back on each reset and turns it off at the
/// max distance.
/// </summary>
public class CameraHandler : MonoBehaviour
{
	public Transform _Target;

	void Update ()
	{
		Vector3 mPos = transform.position;
		mPos.x = _Target.position.x;
		transform.position = mPos;
	}
}
