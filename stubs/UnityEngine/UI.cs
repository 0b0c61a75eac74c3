// Plain stand-in for the Unity engine's UI (UnityEngine.UI) and events (UnityEngine.Events).
// There is no layout engine: the host sets sizes. A click runs the button's listeners.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float mFillAmount = 1f;
		public Sprite sprite;

		public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01 (value); } }

		public void SetNativeSize ()
		{
		}
	}

	public class Text : Behaviour
	{
		float mFadeFrom = 1f, mFadeTo = 1f, mFadeTime;
		double mFadeStart;
		public string text = "";
		public Color color = Color.white;

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale)
		{
			mFadeFrom = crossFadeAlpha;
			mFadeTo = alpha;
			mFadeStart = Time.now;
			mFadeTime = duration;
		}

		/// <summary>Stand-in only: the alpha that CrossFadeAlpha has reached.</summary>
		public float crossFadeAlpha {
			get { return mFadeTime <= 0f ? mFadeTo : Mathf.Lerp (mFadeFrom, mFadeTo, (float) (Time.now - mFadeStart) / mFadeTime); }
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent : UnityEvent
		{
		}
	}

	public class ContentSizeFitter : Behaviour
	{
	}

	public class HorizontalLayoutGroup : Behaviour
	{
		public RectOffset padding = new RectOffset ();
		public float spacing;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		List<(Object target, Action<Object> call)> mCalls = new List<(Object, Action<Object>)> ();

		public void AddListener (UnityAction call)
		{
			mCalls.Add ((null, target => call ()));
		}

		/// <summary>
		/// Stand-in only: a listener set in a scene or prefab, which Instantiate points at the
		/// copy of its target.
		/// </summary>
		public void AddListener<T> (T target, Action<T> call) where T : Object
		{
			mCalls.Add ((target, o => call ((T) o)));
		}

		public void Invoke ()
		{
			// A listener whose target is destroyed is skipped, as the engine does.
			foreach ((Object target, Action<Object> call) in mCalls.ToArray ()) {
				if (target is null || target) {
					try {
						call (target);
					} catch (Exception e) {
						Player.Report (e);
					}
				}
			}
		}

		internal UnityEvent Copy (Func<Object, Object> remap)
		{
			UnityEvent mCopy = (UnityEvent) MemberwiseClone ();
			mCopy.mCalls = mCalls.ConvertAll (c => (remap (c.target), c.call));
			return mCopy;
		}
	}
}
