using UnityEngine;
using Xunit;

// The engine stand-in keeps one static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	/// <summary>Builds a scene as the start does, with nothing saved, and plays its first frame.</summary>
	public static void Load(int buildIndex) {
		PlayerPrefs.DeleteAll();
		Program.Register();
		Engine.Load(buildIndex);
		Engine.Frame();
	}
}
