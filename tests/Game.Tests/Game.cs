using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene of Play's from a fresh engine, and reads what the player would see.
static class Game
{
	static WebServer server;

	// A fresh engine with Play's scenes and no web server reachable; prefs: key, value, ... saved first.
	public static void Fresh(params string[] prefs)
	{
		if (server != null) server.Stop();
		server = null;
		StandIn.Reset();
		StandIn.Output = null;
		System.Environment.SetEnvironmentVariable("GAME_WEB_HOST", "127.0.0.1:1");
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		Scenes.Register();
	}

	public static void Start(string scene, params string[] prefs)
	{
		Fresh(prefs);
		StandIn.LoadScene(scene);
	}

	// The game's web server stand-in, started for this test with an empty store.
	public static void Serve(string version = null, params string[] moderators)
	{
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		if (server != null) server.Stop();
		server = new WebServer(port, version, "", moderators);
		server.Start();
		System.Environment.SetEnvironmentVariable("GAME_WEB_HOST", "127.0.0.1:" + port);
	}

	// What another player or a page of the site posts to the server; fields: name, value, ...
	public static string Post(string file, params string[] fields)
	{
		WWWForm form = new WWWForm();
		for (int i = 0; i < fields.Length; i += 2) form.AddField(fields[i], fields[i + 1]);
		return new WWW("http://game-server.example/game_php/" + file, form).text;
	}

	// An earlier session of this client made a room, which stays on the server once it is left.
	public static void OpenRoom(string name, string map, string mode)
	{
		PhotonNetwork.ConnectUsingSettings("v5.7");
		StandIn.Frames(2);
		ExitGames.Client.Photon.Hashtable props = new ExitGames.Client.Photon.Hashtable { { "MapName", map }, { "RoundDuration", 480 }, { "GameMode", mode } };
		PhotonNetwork.CreateRoom(name, true, true, 12, props, new[] { "MapName", "RoundDuration", "GameMode" });
		StandIn.Frames(2);
		PhotonNetwork.Disconnect();
		StandIn.Frame();
	}

	public static bool Shows(string text) { return StandIn.Controls.Any(c => c.Text == text && !c.Faded); }
	public static void Type(int field, string text) { Assert.True(StandIn.Type(StandIn.Field(field), text)); }
	public static void Click(string button) { Assert.True(StandIn.Click(button), "no button " + button); }
	public static void ClickObject(string name) { Assert.True(StandIn.ClickObject(name), "can't click " + name); }
	public static bool Disabled(string button) { return StandIn.Controls.Any(c => c.Kind == "Button" && c.Text == button && !c.Enabled); }
	// Runs frames until the condition holds, for at most this many seconds; says whether it held.
	public static bool Until(System.Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds && !condition(); t += StandIn.FrameTime) StandIn.Frame();
		return condition();
	}

	public static bool Logged(string start) { return StandIn.Log.Any(l => l.StartsWith(start)); }
	// A load of this scene was asked for: it loaded, or the engine said it isn't in the build.
	public static bool Asked(string scene) { return Logged("[scene] " + scene) || Logged("[error] Level '" + scene + "'"); }
}
