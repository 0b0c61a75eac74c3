// Plain stand-in for the Unity engine's built-in components: sprites, text meshes, sound, canvas,
// camera (a 1280 by 720 pixel screen, 100 pixels to a unit) and 2D physics. Physics is not
// simulated: bodies keep what they are given, and the host reports contacts through Contact.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A blank sprite, 1 by 1 unit.</summary>
	public class Sprite : Object
	{
		public Bounds bounds { get { return new Bounds (Vector3.zero, Vector3.one); } }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public void PlayOneShot (AudioClip clip)
		{
			if (!mute)
				Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				foreach (Component c in Player.components)
					if (c is Camera cam && cam.isActiveAndEnabled && cam.tag == "MainCamera")
						return cam;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 mCam = transform.position;
			return new Vector3 (mCam.x + (position.x - 640f) / 100f, mCam.y + (position.y - 360f) / 100f, mCam.z + position.z);
		}
	}

	public enum RigidbodyType2D
	{
		Dynamic,
		Kinematic,
		Static
	}

	public class Rigidbody2D : Component
	{
		Vector2 mVelocity;
		public float angularVelocity;
		public float mass = 1f;
		public RigidbodyType2D bodyType;

		public Vector2 velocity {
			get { return mVelocity; }
			set {
				mVelocity = value;
				Physics2D.Moved (gameObject);
			}
		}

		public void AddForce (Vector2 force)
		{
			velocity += force / mass * 0.02f;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		static readonly List<GameObject[]> mContacts = new List<GameObject[]> ();

		/// <summary>The first enabled circle on an active object that holds the point.</summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction)
		{
			foreach (Component c in Player.components)
				if (c is CircleCollider2D circle && circle.isActiveAndEnabled && (origin - (Vector2) circle.transform.position).magnitude <= circle.radius)
					return new RaycastHit2D { collider = circle };
			return new RaycastHit2D ();
		}

		/// <summary>
		/// Stand-in only: the host reports that a touches b. A trigger tells both at once; a solid
		/// contact tells both, then stays at each fixed step until either is moved or has its
		/// velocity set.
		/// </summary>
		public static void Contact (GameObject a, GameObject b)
		{
			Collider2D mA = a.GetComponent<Collider2D> (), mB = b.GetComponent<Collider2D> ();
			if (mA.isTrigger || mB.isTrigger) {
				a.SendMessage ("OnTriggerEnter2D", mB);
				b.SendMessage ("OnTriggerEnter2D", mA);
				return;
			}
			mContacts.Add (new[] { a, b });
			a.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = b });
			b.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = a });
		}

		internal static void Step ()
		{
			foreach (GameObject[] c in mContacts.ToArray ()) {
				c[0].SendMessage ("OnCollisionStay2D", new Collision2D { gameObject = c[1] });
				c[1].SendMessage ("OnCollisionStay2D", new Collision2D { gameObject = c[0] });
			}
		}

		internal static void Moved (GameObject go)
		{
			mContacts.RemoveAll (c => c[0] == go || c[1] == go);
		}
	}
}
