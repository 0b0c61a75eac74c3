// Plain stand-in for the Unity engine's platform services: PlayerPrefs (in memory for one run),
// Input (set by the host for a frame), Application, Resources (blank placeholders),
// ScriptableObject and the inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> mValues = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return mValues.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			return mValues.TryGetValue (key, out object v) && v is float f ? f : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return mValues.TryGetValue (key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetInt (string key, int value) { mValues[key] = value; }

		public static void SetFloat (string key, float value) { mValues[key] = value; }

		public static void SetString (string key, string value) { mValues[key] = value; }

		public static void DeleteAll () { mValues.Clear (); }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		static bool mDown, mUp, mEscapeUp;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown (int button) { return button == 0 && mDown; }

		public static bool GetMouseButtonUp (int button) { return button == 0 && mUp; }

		public static bool GetKeyUp (KeyCode key) { return key == KeyCode.Escape && mEscapeUp; }

		/// <summary>Stand-in only: the host's input for the next frame (the pointer is button 0).</summary>
		public static void Set (Vector3 mouse, bool buttonDown, bool buttonUp, bool escapeUp)
		{
			mousePosition = mouse;
			mDown = buttonDown;
			mUp = buttonUp;
			mEscapeUp = escapeUp;
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static event Action quitting;

		public static void Quit ()
		{
			quitting?.Invoke ();
		}
	}

	public static class Resources
	{
		/// <summary>There are no assets here: every load is a blank placeholder.</summary>
		public static T Load<T> (string path) where T : Object, new()
		{
			return new T { name = path };
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T> () where T : ScriptableObject, new()
		{
			return new T ();
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class CreateAssetMenuAttribute : Attribute
	{
		public string fileName, menuName;
		public int order;
	}
}
