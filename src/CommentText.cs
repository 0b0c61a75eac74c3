using UnityEngine;

/// <summary>
/// Shows a comment on its TextMesh and scales it in from 0.
/// </summary>
public class CommentText : MonoBehaviour
{
	public void SetComment (string comment)
	{
		GetComponent<TextMesh> ().text = comment;
		transform.localScale = Vector3.zero;
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f, "time", 0.5f));
	}
}
