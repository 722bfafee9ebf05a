using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene of Play's from a fresh engine, and reads what the player would see.
static class Game
{
	// prefs: key, value, key, value... saved before the scene starts.
	public static void Start(string scene, params string[] prefs)
	{
		StandIn.Reset();
		StandIn.Output = null;
		System.Environment.SetEnvironmentVariable("GAME_WEB_HOST", "127.0.0.1:1");
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		Scenes.Register();
		StandIn.LoadScene(scene);
	}

	public static bool Shows(string text) { return StandIn.Controls.Any(c => c.Text == text); }
	public static void Type(int field, string text) { Assert.True(StandIn.Type(StandIn.Field(field), text)); }
	public static void Click(string button) { Assert.True(StandIn.Click(button), "no button " + button); }
	public static bool Logged(string start) { return StandIn.Log.Any(l => l.StartsWith(start)); }
	// A load of this scene was asked for: it loaded, or the engine said it isn't in the build.
	public static bool Asked(string scene) { return Logged("[scene] " + scene) || Logged("[error] Level '" + scene + "'"); }
}
