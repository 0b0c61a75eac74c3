using UnityEngine;

/// <summary>
/// Holds no behaviour; it does nothing when attached.
/// </summary>
public class ColorFrom : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
