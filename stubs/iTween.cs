// Small working replacement for the tween library iTween, with only the members the scripts call.
// Each call adds an iTween component to the object; it interpolates linearly in Update on scaled
// time after the delay (a From tween runs from the given values to the current ones), then sends
// oncomplete to oncompletetarget (its own object by default) and removes itself. Disabling the
// component stops it.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	Action<float> mApply;
	float mTime, mDelay, mElapsed;
	string mOnComplete;
	GameObject mTarget;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable mHash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			mHash[args[i]] = args[i + 1];
		return mHash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Move (target, args, 'T'); }

	public static void MoveBy (GameObject target, Hashtable args) { Move (target, args, 'B'); }

	public static void MoveFrom (GameObject target, Hashtable args) { Move (target, args, 'F'); }

	public static void ScaleTo (GameObject target, Hashtable args) { Scale (target, args, 'T'); }

	public static void ScaleBy (GameObject target, Hashtable args) { Scale (target, args, 'B'); }

	public static void ScaleFrom (GameObject target, Hashtable args) { Scale (target, args, 'F'); }

	public static void FadeTo (GameObject target, Hashtable args)
	{
		Fade (target, args, c => new Color (c.r, c.g, c.b, Get (args, "alpha", c.a)));
	}

	public static void ColorTo (GameObject target, Color color, float time)
	{
		Fade (target, Hash ("time", time), c => color);
	}

	// A missing axis keeps its current value; MoveBy adds the given values, ScaleBy multiplies by them.
	static void Move (GameObject target, Hashtable args, char mode)
	{
		Transform t = target.transform;
		bool mLocal = args["islocal"] is bool b && b;
		Vector3 mNow = mLocal ? t.localPosition : t.position;
		Vector3 mGiven = Given (args, mode == 'B' ? Vector3.zero : mNow);
		Tween (target, args, mode, mNow, mode == 'B' ? mNow + mGiven : mGiven, v => {
			if (mLocal)
				t.localPosition = v;
			else
				t.position = v;
		});
	}

	static void Scale (GameObject target, Hashtable args, char mode)
	{
		Transform t = target.transform;
		Vector3 mNow = t.localScale;
		Vector3 mGiven = Given (args, mode == 'B' ? Vector3.one : mNow);
		Vector3 mEnd = mode == 'B' ? new Vector3 (mNow.x * mGiven.x, mNow.y * mGiven.y, mNow.z * mGiven.z) : mGiven;
		Tween (target, args, mode, mNow, mEnd, v => t.localScale = v);
	}

	static void Fade (GameObject target, Hashtable args, Func<Color, Color> to)
	{
		TextMesh mMesh = target.GetComponent<TextMesh> ();
		Text mText = target.GetComponent<Text> ();
		SpriteRenderer mSprite = target.GetComponent<SpriteRenderer> ();
		Color mFrom = mMesh ? mMesh.color : mText ? mText.color : mSprite.color;
		Color mTo = to (mFrom);
		Launch (target, args, k => {
			Color c = Color.Lerp (mFrom, mTo, k);
			if (mMesh)
				mMesh.color = c;
			else if (mText)
				mText.color = c;
			else
				mSprite.color = c;
		});
	}

	static Vector3 Given (Hashtable args, Vector3 missing)
	{
		return new Vector3 (Get (args, "x", missing.x), Get (args, "y", missing.y), Get (args, "z", missing.z));
	}

	static float Get (Hashtable args, string key, float missing)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : missing;
	}

	// A From tween runs from the given values to the current ones.
	static void Tween (GameObject target, Hashtable args, char mode, Vector3 now, Vector3 end, Action<Vector3> set)
	{
		Vector3 mFrom = mode == 'F' ? end : now, mTo = mode == 'F' ? now : end;
		Launch (target, args, k => set (Vector3.Lerp (mFrom, mTo, k)));
	}

	static void Launch (GameObject target, Hashtable args, Action<float> apply)
	{
		iTween mTween = target.AddComponent<iTween> ();
		mTween.mApply = apply;
		mTween.mTime = Get (args, "time", 1f);
		mTween.mDelay = Get (args, "delay", 0f);
		mTween.mOnComplete = args["oncomplete"] as string;
		mTween.mTarget = args["oncompletetarget"] as GameObject ?? target;
		// A From tween is at its given values at once.
		apply (0f);
	}

	void Update ()
	{
		mElapsed += Time.deltaTime;
		if (mElapsed < mDelay)
			return;
		float k = mTime > 0f ? (mElapsed - mDelay) / mTime : 1f;
		mApply (k);
		if (k >= 1f) {
			Destroy (this);
			if (mOnComplete != null)
				mTarget.SendMessage (mOnComplete);
		}
	}
}
