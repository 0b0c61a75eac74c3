using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test is a new run of the host: empty prefs, then the splash.</summary>
public abstract class HostTest
{
	protected HostTest ()
	{
		PlayerPrefs.DeleteAll ();
		Host.Boot ();
	}

	/// <summary>Types the commands into the host and returns what it printed; a script's exception fails.</summary>
	protected static string Run (params string[] commands)
	{
		TextWriter mConsole = Console.Out;
		StringWriter mOut = new StringWriter ();
		Console.SetOut (mOut);
		try {
			foreach (string c in commands)
				Host.Run (c);
		} finally {
			Console.SetOut (mConsole);
		}
		Assert.DoesNotContain ("Exception", mOut.ToString ());
		return mOut.ToString ();
	}

	protected static string Play ()
	{
		return Run ("click Mode(Clone)", "wait 1", "click GotIt");
	}

	// A turn: tap, the gilli reaches the trigger, a swipe across it, then it lands at x.
	protected static string Shot (float x, string swipe = "swipe 540 300 740 420 0.2")
	{
		return Run ("click Tap", "touch Gilli GilliTrigger", swipe, "put Gilli " + x + " 0", "touch Gilli Ground", "wait 3");
	}

	protected static string Miss ()
	{
		return Run ("click Tap", "touch Gilli GilliTrigger", "touch Gilli Ground", "wait 3");
	}
}
