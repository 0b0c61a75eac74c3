/*
 * Shows a "+score" label at a given point that drifts up 2 units, scales and fades out after a
 * short delay, and destroys itself after 2.5 seconds.
 */
using UnityEngine;

public class ScoreEffect : MonoBehaviour
{
	void Start ()
	{
	}

	public void SetScore(int score, Vector3 pos, int fontsize)
	{
		transform.position = pos;
		GetComponent<TextMesh> ().text = "+" + score;
		GetComponent<TextMesh> ().fontSize = fontsize;
		iTween.MoveBy (gameObject, iTween.Hash ("y", 2, "easeType", iTween.EaseType.linear, "delay", 0.1f, "time", 2, "islocal", true));
		iTween.ScaleBy (gameObject, iTween.Hash ("x", 1f, "y", 1f, "easeType", iTween.EaseType.linear, "delay", 0.1f, "time", 2, "islocal", true));
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0, "easeType", iTween.EaseType.linear, "delay", 0.5f, "time", 1, "islocal", true));
		Destroy (this.gameObject, 2.5f);
	}
}
