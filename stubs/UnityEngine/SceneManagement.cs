// Plain stand-in for the Unity engine's scene loading. There are no scene files: the host
// registers a builder for each scene name, which does what the scene file would hold.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }

		/// <summary>The roots in creation order; those kept by DontDestroyOnLoad are not the scene's.</summary>
		public GameObject[] GetRootGameObjects ()
		{
			return Player.roots.FindAll (go => !go.kept).ToArray ();
		}
	}

	public static class SceneManager
	{
		static readonly Dictionary<string, Action> mBuilders = new Dictionary<string, Action> ();
		static string mActive;

		/// <summary>Stand-in only: the host's builder for a scene.</summary>
		public static void Register (string sceneName, Action builder)
		{
			mBuilders[sceneName] = builder;
		}

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadScene (string sceneName)
		{
			Player.pendingScene = sceneName;
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { name = mActive };
		}

		internal static void Build (string sceneName)
		{
			mActive = sceneName;
			mBuilders[sceneName] ();
		}
	}
}
