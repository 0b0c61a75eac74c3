// The host: plays the engine player's part for the game's scripts, and no more. It makes the
// shared assets, registers the scenes' builders (Scenes.cs), runs the frames, takes one command a
// line from standard input and prints what the screen shows: each visible Text and TextMesh as
// `Name: text`, then the active buttons.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Host
{
	/// <summary>
	/// Set by the Application.quitting handler. Once it is true, Main stops reading, Frames stops
	/// stepping and Run skips the screen print.
	/// </summary>
	static bool mQuit;

	static Host ()
	{
		Application.quitting += () => mQuit = true;
	}

	public static void Main ()
	{
		Boot ();
		string line;
		while (!mQuit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>A new run: the world and clocks emptied, the shared assets made, the splash loaded.</summary>
	public static void Boot ()
	{
		Player.Reset ();
		ExternalInterfaceHandler.Instance.receivedStatus = "true";
		// Cleared here so that a run started after a quit in the same process is not cut short by
		// the old flag.
		mQuit = false;
		MakeAssets ();
		SceneManager.Register ("SplashScene", SplashScene);
		SceneManager.Register ("MainMenuScene", MainMenuScene);
		SceneManager.Register ("GameScene", GameScene);
		SceneManager.LoadScene ("SplashScene");
		Player.Frame ();
	}

	public static void Run (string line)
	{
		// Repeated spaces give no empty words, so a blank or all-space line returns at once and
		// prints nothing, not even the echo.
		string[] a = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		Console.WriteLine ("> " + string.Join (" ", a));
		GameObject go = null, other = null;
		if (a[0] == "click" || a[0] == "put" || a[0] == "touch") {
			// Only click reads an index after the name, counting from 0: `click Pack 1` takes the
			// second object named Pack. put and touch always take the first.
			go = Find (a[1], a[0] == "click" && a.Length > 2 ? int.Parse (a[2]) : 0);
			// For click and put, other is the same object as go, so the test below only matters
			// for touch's second name.
			other = a[0] == "touch" ? Find (a[2]) : go;
			if (!go || !other) {
				Console.WriteLine ("not found: " + string.Join (" ", a, 1, a.Length - 1));
				return;
			}
		}
		switch (a[0]) {
		case "click":
			Button button = go.GetComponent<Button> ();
			// The button must be active in hierarchy, enabled and interactable. Either way, one
			// frame passes and the screen is printed.
			if (button && button.isActiveAndEnabled && button.interactable)
				button.onClick.Invoke ();
			else
				Console.WriteLine ("not clickable: " + a[1]);
			Frames (1);
			break;
		case "swipe":
			Vector3 mFrom = new Vector3 (Number (a[1]), Number (a[2])), mTo = new Vector3 (Number (a[3]), Number (a[4]));
			// The step count is seconds times 60, rounded, and at least 1. A swipe over 0.25 s
			// gives 15 steps, each moving 1/15 of the way. One frame at the start and one at the
			// end frame them, 17 frames in all.
			int n = Math.Max (1, (int) Math.Round (Number (a[5]) * 60));
			Input.Set (mFrom, true, false, false);
			Frames (1);
			for (int i = 1; i <= n; i++) {
				Input.Set (Vector3.Lerp (mFrom, mTo, (float) i / n), false, false, false);
				Frames (1);
			}
			Input.Set (mTo, false, true, false);
			Frames (1);
			break;
		case "key":
			// The pointer stays where it is. Only the word escape sets the last flag, so any other
			// key word just passes a frame.
			Input.Set (Input.mousePosition, false, false, a[1] == "escape");
			Frames (1);
			break;
		case "put":
			go.transform.position = new Vector3 (Number (a[2]), Number (a[3]), go.transform.position.z);
			Frames (1);
			break;
		case "touch":
			Physics2D.Contact (go, other);
			Frames (1);
			break;
		case "video":
			ExternalInterfaceHandler.Instance.receivedStatus = a[1];
			Frames (1);
			break;
		case "wait":
			// `wait 1.5` runs 90 frames. `wait 0` runs none but still prints the screen.
			Frames ((int) Math.Round (Number (a[1]) * 60));
			break;
		default:
			Console.WriteLine ("unknown command: " + a[0]);
			return;
		}
		if (!mQuit)
			Print ();
	}

	static float Number (string s)
	{
		// The invariant culture makes 0.5 parse with a dot whatever the machine's locale.
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count && !mQuit; i++)
			Player.Frame ();
	}

	/// <summary>The n-th object of that name in hierarchy order, among those whose parent is shown.</summary>
	public static GameObject Find (string name, int n = 0)
	{
		foreach (GameObject root in SceneManager.GetActiveScene ().GetRootGameObjects ()) {
			GameObject found = Find (root.transform, name, ref n);
			if (found)
				return found;
		}
		return null;
	}

	static GameObject Find (Transform t, string name, ref int n)
	{
		// n counts down over every match in depth-first order, an object before its children. An
		// inactive object can itself match, but its children are never searched.
		if (t.name == name && n-- == 0)
			return t.gameObject;
		for (int i = 0; t.gameObject.activeSelf && i < t.childCount; i++) {
			GameObject found = Find (t.GetChild (i), name, ref n);
			if (found)
				return found;
		}
		return null;
	}

	static void Print ()
	{
		List<string> buttons = new List<string> ();
		foreach (GameObject root in SceneManager.GetActiveScene ().GetRootGameObjects ())
			Print (root.transform, buttons);
		if (buttons.Count > 0)
			Console.WriteLine ("  buttons: " + string.Join (", ", buttons));
	}

	static void Print (Transform t, List<string> buttons)
	{
		if (!t.gameObject.activeSelf)
			return;
		Text text = t.GetComponent<Text> ();
		TextMesh mesh = t.GetComponent<TextMesh> ();
		Button button = t.GetComponent<Button> ();
		// A Text wins over a TextMesh on the same object. The Text must be enabled, with color
		// alpha times crossFadeAlpha above 0.
		string shown = text && text.enabled && text.color.a * text.crossFadeAlpha > 0f ? text.text : mesh && mesh.color.a > 0f ? mesh.text : "";
		// A line break after a space is dropped and any other becomes a space, so each object
		// prints on one line.
		if (shown != "")
			Console.WriteLine ("  " + t.name + ": " + shown.Replace (" \n", " ").Replace ('\n', ' '));
		// Disabled buttons are left out, and non-interactable ones are listed with (off).
		if (button && button.enabled)
			buttons.Add (button.interactable ? t.name : t.name + " (off)");
		for (int i = 0; i < t.childCount; i++)
			Print (t.GetChild (i), buttons);
	}
}
