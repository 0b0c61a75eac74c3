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
}
