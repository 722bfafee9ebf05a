// The scenes and prefabs of the game as the Unity editor would hold them: each object with its scripts,
// the fields the Inspector gives them, and blank placeholder art.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		StandIn.RegisterScene("Login", () => { Login s = Menu<Login>("Login"); s.Button = Click(); s.fpsKitLogo = Logo(); s.guiSKin = Skin(); });
		StandIn.RegisterScene("Register", () => { Register s = Menu<Register>("Register"); s.Button = Click(); s.fpsKitLogo = Logo(); s.guiSKin = Skin(); });
		StandIn.RegisterScene("Clan", () => { Clan s = Menu<Clan>("Clan"); s.Button = Click(); s.fpsKitLogo = Logo(); s.guiSKin = Skin(); });
		StandIn.RegisterScene("Donate", () =>
		{
			Donate s = Menu<Donate>("Donate");
			s.Button = Click(); s.fpsKitLogo = Logo(); s.guiSKin = Skin(); s.donateImage = StandIn.Blank<Texture2D>("donate");
		});
		StandIn.RegisterScene("ResourceNotFound", () =>
		{
			ResourceNotFound s = Menu<ResourceNotFound>("ResourceNotFound");
			s.Button = Click(); s.fpsKitLogo = Logo(); s.guiSKin = Skin(); s.donateImage = StandIn.Blank<Texture2D>("donate");
		});
		StandIn.RegisterScene("CreateUser", () => Menu<CreateUser>("CreateUser"));
	}

	// A menu scene: one object with the script and the AudioSource its buttons play through.
	static T Menu<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name, typeof(AudioSource));
		return go.AddComponent<T>();
	}

	static AudioClip Click() { return StandIn.Blank<AudioClip>("button"); }
	static Texture2D Logo() { return StandIn.Blank<Texture2D>("logo"); }
	static GUISkin Skin() { return StandIn.Blank<GUISkin>("skin"); }
}
