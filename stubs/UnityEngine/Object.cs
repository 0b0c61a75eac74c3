// Plain stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the engine's lifecycle, Instantiate and Destroy (see Player).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		// A destroyed object equals null, as in the engine.
		public static bool operator == (Object a, Object b)
		{
			return Alive (a) ? ReferenceEquals (a, b) : !Alive (b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return Alive (o);
		}

		static bool Alive (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public override bool Equals (object other)
		{
			return base.Equals (other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			// Only a GameObject or a component can be copied here, and anything else fails at the
			// cast. Unity also clones other objects, such as ScriptableObjects.
			GameObject mSource = original as GameObject ?? ((Component) (Object) original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject mClone = GameObject.Copy (mSource, null, map);
			mClone.name = mSource.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type t = pair.Key.GetType (); t != typeof (Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue (pair.Value, Remap (f.GetValue (pair.Key), map));
			if (Player.loading == 0 && mClone.activeInHierarchy)
				Player.Activate (mClone);
			return (T) map[original];
		}

		// References into the cloned hierarchy point at the copies; arrays, lists and events are copied.
		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out Object copy))
				return copy;
			if (value is Array a) {
				Array b = (Array) a.Clone ();
				for (int i = 0; i < a.Length; i++)
					b.SetValue (Remap (a.GetValue (i), map), i);
				return b;
			}
			if (value is IList l && value.GetType ().IsGenericType) {
				IList m = (IList) Activator.CreateInstance (value.GetType ());
				foreach (object x in l)
					m.Add (Remap (x, map));
				return m;
			}
			if (value is Events.UnityEvent e)
				return e.Copy (x => (Object) Remap (x, map));
			return value;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			Player.DestroyLater (obj, t);
		}

		/// <summary>
		/// Any object gets the flag here, root or not. Unity keeps only root objects and warns for
		/// others.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject ?? ((Component) target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool mActive = true;
		/// <summary>
		/// Any string is accepted as a tag here. Unity throws for a tag that is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform) Attach (Array.IndexOf (components, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ());
			Player.roots.Add (this);
			foreach (Type t in components)
				if (t != typeof (RectTransform))
					AddComponent (t);
		}

		public Transform transform { get; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return mActive; } }

		public bool activeInHierarchy { get { return mActive && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			bool mWas = activeInHierarchy;
			mActive = value;
			if (!mWas && activeInHierarchy && Player.loading == 0)
				Player.Activate (this);
			else if (mWas && !value)
				Player.StopRoutines ();
		}

		public Component AddComponent (Type type)
		{
			Component c = Attach ((Component) Activator.CreateInstance (type, true));
			if (Player.loading == 0 && activeInHierarchy)
				Player.Wake (c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T) AddComponent (typeof (T));
		}

		Component Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			Player.components.Add (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default (T);
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ())
				Player.Send (c, methodName, value);
		}

		// Builds the copy's hierarchy and components, mapping each original to its copy.
		internal static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject (source.name, source.transform is RectTransform ? new[] { typeof (RectTransform) } : new Type[0]);
			go.mActive = source.mActive;
			go.tag = source.tag;
			if (parent != null)
				go.transform.SetParent (parent, false);
			go.transform.CopyFrom (source.transform);
			map[source] = go;
			foreach (Component c in source.components)
				map[c] = c is Transform ? go.transform : go.Attach ((Component) Activator.CreateInstance (c.GetType (), true));
			foreach (Transform child in source.transform.children)
				Copy (child.gameObject, go.transform, map);
			return go;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		public bool enabled {
			get { return mEnabled; }
			set {
				bool mWas = mEnabled;
				mEnabled = value;
				// Setting enabled to false sends no OnDisable in this stub, unlike Unity, which
				// calls it.
				if (value && !mWas && awoken && gameObject.activeInHierarchy)
					Player.Send (this, "OnEnable");
			}
		}

		public bool isActiveAndEnabled { get { return mEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			Player.Schedule (this, methodName, time, -1f);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Player.Schedule (this, methodName, time, repeatRate);
		}

		public void CancelInvoke (string methodName)
		{
			Player.Cancel (this, methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Player.StartRoutine (this, routine);
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	/// <summary>Position is the parent's position plus localPosition; rotation and scale are not summed.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform mParent;
		Vector3 mLocalPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Vector3 localPosition {
			get { return mLocalPosition; }
			set {
				mLocalPosition = value;
				Physics2D.Moved (gameObject);
			}
		}

		public Vector3 position {
			get { return mParent is null ? mLocalPosition : mParent.position + mLocalPosition; }
			set { localPosition = mParent is null ? value : value - mParent.position; }
		}

		public Transform parent { get { return mParent; } set { SetParent (value); } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children[index];
		}

		public void SetAsFirstSibling ()
		{
			mParent.children.Remove (this);
			mParent.children.Insert (0, this);
		}

		public void SetParent (Transform p, bool worldPositionStays = true)
		{
			Vector3 mWorld = position;
			if (mParent is null)
				Player.roots.Remove (gameObject);
			else
				mParent.children.Remove (this);
			mParent = p;
			if (p is null)
				Player.roots.Add (gameObject);
			else
				p.children.Add (this);
			if (worldPositionStays)
				mLocalPosition = p is null ? mWorld : mWorld - p.position;
		}

		internal void CopyFrom (Transform source)
		{
			mLocalPosition = source.mLocalPosition;
			localScale = source.localScale;
			eulerAngles = source.eulerAngles;
			if (this is RectTransform r)
				r.rect = ((RectTransform) source).rect;
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// A plain settable field here. In Unity, rect is read-only and worked out from the anchors
		/// and size.
		/// </summary>
		public Rect rect;
	}
}
