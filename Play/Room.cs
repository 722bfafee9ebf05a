// The room: a scene for each map the room accepts, the network players the room's menu spawns, their
// ragdoll and the weapons a dying player drops.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// A new 45-name array is built on each read: knives, launchers, shotguns, then guns.
	/// </summary>
	static string[] AllWeapons { get { return Knives.Concat(Launchers).Concat(Shotguns).Concat(Guns).ToArray(); } }

	// The weapon a field is named after: "Pickup_AKS74U" and "AKS74U" are "AKS-74U".
	static string WeaponOf(string field)
	{
		// With no underscore LastIndexOf gives -1, so the whole name is kept.
		// "Original_Pickup_AKS74U" becomes "AKS74U".
		string bare = field.Substring(field.LastIndexOf('_') + 1);
		// Dashes are dropped and case is ignored: "AKS-74U" becomes "aks74u" and matches. A field
		// that names no weapon gives null.
		return AllWeapons.FirstOrDefault(w => w.Replace("-", "").ToLowerInvariant() == bare.ToLowerInvariant());
	}

	static void RegisterRoom()
	{
		// The copy m gives each scene's lambda its own map name, not the loop variable.
		foreach (string map in Maps) { string m = map; StandIn.RegisterScene(m, () => Map(m)); }
		StandIn.RegisterScene("LoadGame", () =>
		{
			GameObject download = new GameObject("Download");
			AssetBundleSample2 loader = download.AddComponent<AssetBundleSample2>();
			Dress(loader);
			loader.guitext = Child(download, "Percent", Vector3.zero, typeof(GUIText)).GetComponent<GUIText>();
			loader.guitext2 = Child(download, "Status", Vector3.zero, typeof(GUIText)).GetComponent<GUIText>();
			loader.loadUrl = "Game.unity3d";
		});
		// NetworkPlayer1 to 6 all build the same human, and NetworkZombie1 to 6 the same zombie.
		for (int i = 1; i <= 6; i++)
		{
			StandIn.RegisterPrefab("NetworkPlayer" + i, () => NetworkPlayer(false));
			StandIn.RegisterPrefab("NetworkZombie" + i, () => NetworkPlayer(true));
		}
		StandIn.RegisterPrefab("NetworkPlayerStaff1", () => NetworkPlayer(false));
		StandIn.RegisterPrefab("Ragdoll", () =>
		{
			Ragdoll body = new GameObject("Ragdoll").AddComponent<Ragdoll>();
			// The death camera sits 2 up and 3 behind the body.
			body.deathCamera = Child(body.gameObject, "DeathCamera", new Vector3(0, 2, -3), typeof(Camera));
			return body.gameObject;
		});
		foreach (string weapon in AllWeapons)
		{
			string w = weapon;
			StandIn.RegisterPrefab(w, () =>
			{
				// Each of the 45 weapon names is also a prefab: a 1x1x1 trigger tagged PickUp, the
				// kind WeaponPickUp takes with F.
				GameObject dropped = Box(w, Vector3.zero, new Vector3(1, 1, 1), true);
				dropped.tag = "PickUp";
				dropped.AddComponent<PhotonView>();
				dropped.AddComponent<DestroyPickup>();
				return dropped;
			});
		}
	}

	// A map: the room's menu on the "Network" object with both teams' spawn points, the cameras with
	// their effects, the bomb of the BOMB mode, the map bundle's download, the sky's brightness and a
	// smoke cloud fading away.
	static void Map(string name)
	{
		Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100), false);
		GameObject roomCamera = Effects(new GameObject("RoomCamera", typeof(Camera)));
		roomCamera.tag = "MainCamera";
		roomCamera.transform.position = new Vector3(0, 20, -30);
		// Together with the position 20 up and 30 back, a 30-degree pitch points the camera down
		// toward the floor's middle.
		roomCamera.transform.rotation = Quaternion.Euler(30, 0, 0);
		Effects(new GameObject("Camera2", typeof(Camera))).tag = "Camera2";
		Effects(new GameObject("SpectCamera", typeof(Camera))).tag = "SpectCamera";
		new GameObject("EnableHelper").tag = "EnableHelper";
		// BombTrigger is found by the "BombGameMode" tag.
		new GameObject("Bomb", typeof(BombTrigger)).tag = "BombGameMode";

		GameObject network = new GameObject("Network", typeof(AudioSource), typeof(PhotonView), typeof(WhoKilledWho), typeof(MultiplayerChat));
		network.tag = "Network";
		// The Network object's PhotonView gets the fixed viewID 1.
		network.GetComponent<PhotonView>().viewID = 1;
		Dress(network.GetComponent<WhoKilledWho>());
		RoomMultiplayerMenu menu = network.AddComponent<RoomMultiplayerMenu>();
		Dress(menu);
		menu.team_1.teamName = "Team Red";
		menu.team_2.teamName = "Team Blue";
		for (int i = 0; i < 3; i++)
		{
			menu.team_1.spawnPoints.Add(new GameObject("RedSpawn" + i).transform);
			// i * 4 - 4 gives x at -4, 0 and 4. Red spawns at z -20 and blue at z 20.
			menu.team_1.spawnPoints[i].position = new Vector3(i * 4 - 4, 1, -20);
			menu.team_2.spawnPoints.Add(new GameObject("BlueSpawn" + i).transform);
			menu.team_2.spawnPoints[i].position = new Vector3(i * 4 - 4, 1, 20);
			// Blue is turned 180 degrees to face red.
			menu.team_2.spawnPoints[i].rotation = Quaternion.Euler(0, 180, 0);
		}
		menu.roomCamera = roomCamera;
		menu.NightSkybox = StandIn.Blank<Material>("NightSkybox");
		// Every public GameObject field of the menu whose name starts with "Network" gets the
		// prefab of that name, such as NetworkZombie3. Where Prefab gives null, the field keeps
		// its value.
		foreach (FieldInfo f in typeof(RoomMultiplayerMenu).GetFields())
			if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("Network") && StandIn.Prefab(f.Name) != null)
				f.SetValue(menu, StandIn.Prefab(f.Name));

		GameObject download = new GameObject("DownloadMap");
		AssetBundleSample bundle = download.AddComponent<AssetBundleSample>();
		Dress(bundle);
		bundle.guitext = Child(download, "Percent", Vector3.zero, typeof(GUIText)).GetComponent<GUIText>();
		bundle.guitext2 = Child(download, "Status", Vector3.zero, typeof(GUIText)).GetComponent<GUIText>();
		// "4 Towers" loads "4Towers.unity3d".
		bundle.loadUrl = name.Replace(" ", "") + ".unity3d";

		BrightnessCorrection sky = new GameObject("Sky").AddComponent<BrightnessCorrection>();
		sky.MyTexture = StandIn.Blank<Material>("SkyMaterial");
		new GameObject("SmokeCloud").AddComponent<DestroySmokeGrenade>();
	}

	// A camera's image effects, which BloomEffectActive turns on and off with the "BloomEffect" pref.
	static GameObject Effects(GameObject camera)
	{
		camera.AddComponent<FastBloom>();
		camera.AddComponent<ColorCorrectionCurves>();
		camera.AddComponent<BloomEffectActive>();
		return camera;
	}

	// A player the room spawns: the player of the weapons with his PhotonView, PlayerDamage, hit boxes,
	// the loadout he is given as boxes to touch (Pickup_*), the weapons he drops (Original_Pickup_*),
	// a spectator camera and a third-person model that shows only the weapon in hand.
	static GameObject NetworkPlayer(bool zombie)
	{
		// The names are also the held order: a zombie holds Punch then Power, a human only Punch.
		GameObject player = Player(zombie ? new[] { "Punch", "Power" } : new[] { "Punch" });
		player.AddComponent<PhotonView>();
		player.GetComponent<WeaponPickUpTwo>().pickUpStyle = PickUpStyle.Add;
		((CharacterAnimation)player.GetComponentInChildren(typeof(CharacterAnimation))).isZombie = zombie;

		PlayerDamage damage = player.AddComponent<PlayerDamage>();
		Dress(damage);
		damage.ragdoll = StandIn.Prefab("Ragdoll");
		// The spectator camera sits 3 up and 4 behind the player, and starts inactive.
		damage.SpectCamera = Effects(Child(player, "SpectCamera", new Vector3(0, 3, -4), typeof(Camera)));
		damage.SpectCamera.tag = "SpectCamera";
		damage.SpectCamera.SetActive(false);
		// The head box spans local y 0.5 to 0.9 and is given 100. The body box spans -0.6 to 0.6
		// and is given 35.
		damage.hitBoxes.Add(new PlayerDamage.HitBoxes(HitBox(player, "Head", 0.7f, 0.4f), 100));
		damage.hitBoxes.Add(new PlayerDamage.HitBoxes(HitBox(player, "Body", 0, 1.2f), 35));
		foreach (FieldInfo f in typeof(PlayerDamage).GetFields())
		{
			// Fields of other types, or named after no weapon, are left alone.
			if (f.FieldType != typeof(GameObject) || WeaponOf(f.Name) == null) continue;
			// Original_Pickup_ fields get the weapon's dropped-pickup prefab registered in
			// RegisterRoom.
			if (f.Name.StartsWith("Original_Pickup_")) f.SetValue(damage, StandIn.Prefab(WeaponOf(f.Name)));
			else if (f.Name.StartsWith("Pickup_"))
			{
				// Pickup_ fields get an inactive 1x2x1 trigger tagged PickUpTwo at the player's
				// own position, one for each field.
				GameObject given = Box(WeaponOf(f.Name), Vector3.zero, new Vector3(1, 2, 1), true);
				given.transform.parent = player.transform;
				given.transform.localPosition = Vector3.zero;
				given.tag = "PickUpTwo";
				given.SetActive(false);
				f.SetValue(damage, given);
			}
		}

		GameObject model = Child(player, "Model", Vector3.zero);
		foreach (string weapon in AllWeapons)
			if (zombie || (weapon != "Punch" && weapon != "Power")) Child(model, weapon + "Model", Vector3.zero);
		foreach (WeaponScript weapon in player.GetComponent<WeaponPickUp>().playerWeapons)
		{
			if (weapon.weaponName == "Punch" || weapon.weaponName == "Power") continue;
			// Every weapon except Punch and Power gets an ActiveWeapon. Its weapon-named fields
			// point at the matching models, and WeaponToActive points at its own model.
			ActiveWeapon only = weapon.gameObject.AddComponent<ActiveWeapon>();
			foreach (FieldInfo f in typeof(ActiveWeapon).GetFields())
				if (WeaponOf(f.Name) != null) f.SetValue(only, model.transform.Find(WeaponOf(f.Name) + "Model").gameObject);
			only.WeaponToActive = model.transform.Find(weapon.weaponName + "Model").gameObject;
		}
		if (zombie)
		{
			// On a zombie, Punch and Power each get an ActiveWeaponZombie with both models,
			// showing its own.
			foreach (string power in new[] { "Punch", "Power" })
			{
				ActiveWeaponZombie hands = player.GetComponent<WeaponPickUp>().playerWeapons.Find(w => w.weaponName == power).gameObject.AddComponent<ActiveWeaponZombie>();
				hands.Punch = model.transform.Find("PunchModel").gameObject;
				hands.Power = model.transform.Find("PowerModel").gameObject;
				hands.WeaponToActive = power == "Punch" ? hands.Punch : hands.Power;
			}
		}
		return player;
	}

	static Collider HitBox(GameObject player, string name, float y, float height)
	{
		BoxCollider box = Child(player, name, new Vector3(0, y, 0), typeof(BoxCollider)).GetComponent<BoxCollider>();
		// Both hit boxes are 0.6 wide and deep; only their heights differ.
		box.size = new Vector3(0.6f, height, 0.6f);
		return box;
	}
}
