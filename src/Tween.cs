using UnityEngine;

/// <summary>
/// Shared settings that each subclass passes to iTween.
/// </summary>
public class Tween : MonoBehaviour {
	public iTween.EaseType easeType;
	public float delay;
	public float time;
	public bool islocal;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
