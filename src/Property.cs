/*
 * Pins this body where it lands: touching an object named Ground makes its Rigidbody2D static.
 */
using UnityEngine;

public class Property : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter2D (Collision2D collision){
		if(collision.transform.name == "Ground")
		{
			gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
		}
	}
}
