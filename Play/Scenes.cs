// The scenes and prefabs of the game as the Unity editor would hold them: each object with its scripts,
// the fields the Inspector gives them, and blank placeholder art.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The maps that Create Room offers, in the order RoomMultiplayerMenu knows them.</summary>
	public static readonly string[] Maps = { "4 Towers", "Thunder Clap", "Byku", "Korv World", "Dead City", "Anubis", "Ultimate Fun" };

	public static void Register()
	{
		StandIn.RegisterScene("SelectRegion", () => Menu<SelectRegion>("SelectRegion"));
		StandIn.RegisterScene("LeaveRoom", () => Menu<LeaveRoom>("LeaveRoom"));
		StandIn.RegisterScene("MainMenu", () =>
		{
			ConnectMenu menu = Menu<ConnectMenu>("MainMenu");
			menu.version = "5.7";
			foreach (string map in Maps)
				menu.allMaps.Add(new ConnectMenu.AllMaps { mapName = map, mapPreview = StandIn.Blank<Texture2D>(map) });
		});
		StandIn.RegisterScene("Reconnect", () => Menu<Reconnect>("Reconnect"));
		StandIn.RegisterScene("Login", () => Menu<Login>("Login"));
		StandIn.RegisterScene("Register", () => Menu<Register>("Register"));
		StandIn.RegisterScene("Clan", () => Menu<Clan>("Clan"));
		StandIn.RegisterScene("Donate", () => Menu<Donate>("Donate"));
		StandIn.RegisterScene("ResourceNotFound", () => Menu<ResourceNotFound>("ResourceNotFound"));
		StandIn.RegisterScene("CreateUser", () => Menu<CreateUser>("CreateUser"));
		StandIn.RegisterScene("PhotonHelpers", PhotonHelpers);
		StandIn.RegisterScene("Level", Level);
		StandIn.RegisterScene("Effects", EffectsDemo);
		RegisterRoom();
		StandIn.RegisterPrefab("Player", Player);
		StandIn.RegisterPrefab("Explosion", () => new GameObject("Explosion", typeof(CFX_AutoDestructShuriken)));
		StandIn.RegisterPrefab("Box", () =>
		{
			GameObject box = new GameObject("Box", typeof(BoxCollider), typeof(OnClickDestroy), typeof(OnAwakePhysicsSettings));
			return box;
		});
	}

	// The Photon helper scripts together: TestBase connects and makes a room; clicking the floor drops a box
	// above the point clicked, clicking a box takes it away; the signs load the lobby or open the game's page.
	static void PhotonHelpers()
	{
		GameObject cam = new GameObject("Main Camera", typeof(Camera), typeof(InputToEvent), typeof(PointedAtGameObjectInfo));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 10, -15);
		cam.transform.rotation = Quaternion.Euler(30, 0, 0);

		TestBase connect = new GameObject("Connect", typeof(ServerTime)).AddComponent<TestBase>();
		connect.AutoConnect = true;

		GameObject floor = new GameObject("Floor", typeof(BoxCollider), typeof(ManualPhotonViewAllocator));
		floor.transform.position = new Vector3(0, -0.5f, 0);
		floor.GetComponent<BoxCollider>().size = new Vector3(20, 1, 20);
		floor.GetComponent<PhotonView>().viewID = 1;
		floor.GetComponent<ManualPhotonViewAllocator>().Prefab = StandIn.Prefab("Box");

		GameObject remote = new GameObject("RemoteBox", typeof(BoxCollider), typeof(OnAwakePhysicsSettings));
		remote.transform.position = new Vector3(-6, 0.5f, 4);
		remote.GetComponent<PhotonView>().viewID = 2001;

		GameObject crate = new GameObject("Crate", typeof(BoxCollider), typeof(OnClickDestroy));
		crate.transform.position = new Vector3(6, 0.5f, 4);
		crate.GetComponent<PhotonView>().viewID = 2;

		new GameObject("Button", typeof(BoxCollider), typeof(MouseButton)).transform.position = new Vector3(0, 1, -8);
		new GameObject("Kept", typeof(TestDontDestroyOnLoad));

		Sign("LobbySign", new Vector3(-4, 1, -4), OnClickLoadSomething.ResourceTypeOption.Scene, "MainMenu");
		Sign("WebSign", new Vector3(4, 1, -4), OnClickLoadSomething.ResourceTypeOption.Web, "http://game-site.example/play-game");
	}

	// The particle effects' demo: the camera turns around the middle, where each effect plays once and goes away
	// (or out) when its particles have died; the sparks fly off and fall, and their holder goes when they are gone.
	static void EffectsDemo()
	{
		GameObject center = new GameObject("Center");
		GameObject cam = new GameObject("Main Camera", typeof(Camera), typeof(CFX_Demo_RotateCamera));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 10, -15);
		cam.transform.rotation = Quaternion.Euler(30, 0, 0);
		cam.GetComponent<CFX_Demo_RotateCamera>().rotationCenter = center.transform;
		BoxCollider ground = new GameObject("Ground", typeof(DisableCollision)).AddComponent<BoxCollider>();
		ground.transform.position = new Vector3(0, -0.5f, 0);
		ground.size = new Vector3(20, 1, 20);

		new GameObject("Explosion", typeof(CFX_Demo_RandomDir), typeof(CFX_ShurikenThreadFix), typeof(CFX_AutoDestructShuriken));
		GameObject vortex = new GameObject("Vortex", typeof(CFX_AutoRotate));
		vortex.GetComponent<CFX_AutoRotate>().rotation = new Vector3(0, 90, 0);
		vortex.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		GameObject sparks = new GameObject("Sparks", typeof(CFX_AutodestructWhenNoChildren));
		for (int i = 0; i < 3; i++)
			Child(sparks, "Spark", Vector3.up, typeof(CFX_Demo_RandomDirectionTranslate), typeof(CFX_AutoDestructShuriken)).GetComponent<CFX_Demo_RandomDirectionTranslate>().gravity = true;
	}

	static void Sign(string name, Vector3 at, OnClickLoadSomething.ResourceTypeOption type, string resource)
	{
		OnClickLoadSomething sign = new GameObject(name, typeof(BoxCollider)).AddComponent<OnClickLoadSomething>();
		sign.transform.position = at;
		sign.ResourceTypeToLoad = type;
		sign.ResourceToLoad = resource;
	}

	// A menu scene: one object with the script, the AudioSource its buttons play through and blank art.
	static T Menu<T>(string name) where T : MonoBehaviour
	{
		GameObject go = new GameObject(name, typeof(AudioSource));
		T script = go.AddComponent<T>();
		Dress(script);
		return script;
	}

	// Gives every art field of a script (textures, sounds, skins, fonts) a blank placeholder named after it.
	static void Dress(MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if ((f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D) || f.FieldType == typeof(AudioClip) || f.FieldType == typeof(GUISkin) || f.FieldType == typeof(Font)) && f.GetValue(script) == null)
				f.SetValue(script, StandIn.Blank(f.FieldType, f.Name));
	}
}
