// The player with the weapon system as one prefab, and the scene "Level" that tries it alone.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Every weapon name the weapon scripts compare, with its kind.</summary>
	static readonly string[] Knives = { "Knife", "Cleaver", "Punch" };
	static readonly string[] Launchers = { "Power", "M79", "RPG7", "M84Grenade", "M34Grenade", "Frag-Grenade", "Smoke-Grenade" };
	static readonly string[] Shotguns = { "Sawed-off", "SPAS-12", "Benelli-M4", "Armsel-Striker", "Saiga-12" };
	static readonly string[] Guns = { "Colt-SSP", "Remington51", "M1911", "Beretta-M9", "DesertEagle", "Magnum357", "M110-SASS", "SVD-Dragunov", "AWM", "M90", "M24",
		"P90", "UMP45", "MP5", "MP7", "CPW", "SA80", "PK-Machinegun", "M249", "MG4", "Minimi", "M60", "XM8", "MG36", "SteyrAUG", "Famas", "M16", "QBZ-95", "AK47", "AKS-74U" };

	/// <summary>The weapons in hand when the player starts: one for each of the four slots, and the fists
	/// after them.</summary>
	static readonly string[] Held = { "Knife", "Colt-SSP", "AK47", "M34Grenade", "Punch" };

	// The player: controller, weapons (a WeaponScript child of "Weapons" for every name), pickups,
	// ammo readout, footsteps, the arms' animation with its sync helpers, and slow motion.
	public static GameObject Player() { return Player(Held); }

	static GameObject Player(string[] held)
	{
		GameObject player = new GameObject("Player", typeof(CharacterController), typeof(FPScontroller), typeof(AudioSource), typeof(AudioSource));
		player.tag = "Player";
		// In Level the floor's top face is at y 0 (a box 1 high centred at -0.5), so the player
		// starts one unit above it.
		player.transform.position = new Vector3(0, 1, 0);
		// The camera sits 0.7 above the player's origin, at y 1.7 in Level.
		GameObject cam = Child(player, "Main Camera", new Vector3(0, 0.7f, 0), typeof(Camera));
		cam.tag = "MainCamera";

		GameObject weapons = Child(player, "Weapons", Vector3.zero, typeof(WeaponManager));
		weapons.tag = "WeaponManager";
		WeaponManager manager = weapons.GetComponent<WeaponManager>();
		// Dress only fills art fields that are still null.
		Dress(manager);
		List<WeaponScript> all = new List<WeaponScript>();
		// Every name in the four arrays gets its own child of "Weapons": 3 + 7 + 5 + 30 = 45
		// WeaponScripts. The array a name is in sets its gunType.
		foreach (string name in Knives) all.Add(Weapon(weapons, name, WeaponScript.gunType.KNIFE));
		// Hand grenades are in Launchers, so they get the GRENADE_LAUNCHER type and the "Ammo"
		// child in Weapon.
		foreach (string name in Launchers) all.Add(Weapon(weapons, name, WeaponScript.gunType.GRENADE_LAUNCHER));
		foreach (string name in Shotguns) all.Add(Weapon(weapons, name, WeaponScript.gunType.SHOTGUN));
		foreach (string name in Guns) all.Add(Weapon(weapons, name, WeaponScript.gunType.MACHINE_GUN));
		// Only the held names go into allWeapons, in the order given. With Held that order is
		// Knife, Colt-SSP, AK47, M34Grenade, Punch. Find gives null for a name that is in none of
		// the arrays.
		foreach (string name in held) manager.allWeapons.Add(all.Find(w => w.weaponName == name));

		WeaponPickUp pickUp = player.AddComponent<WeaponPickUp>();
		// Both pickup scripts get all 45 WeaponScripts, not only the held ones.
		pickUp.playerWeapons.AddRange(all);
		Dress(pickUp);
		WeaponPickUpTwo pickUpTwo = player.AddComponent<WeaponPickUpTwo>();
		pickUpTwo.playerWeapons.AddRange(all);
		Dress(pickUpTwo);
		Dress(player.AddComponent<AmmoDisplay>());
		FPSSoundController steps = player.AddComponent<FPSSoundController>();
		steps.walkSounds = new[] { StandIn.Blank<AudioClip>("step1"), StandIn.Blank<AudioClip>("step2"), StandIn.Blank<AudioClip>("step3"), StandIn.Blank<AudioClip>("step4") };
		Dress(player.AddComponent<SlowMotionEffect>());

		GameObject arms = Child(player, "Arms", Vector3.zero, typeof(Animator));
		CharacterAnimation animation = arms.AddComponent<CharacterAnimation>();
		// The two sync helpers are separate empty objects that share the name "Null", so only
		// these fields tell them apart.
		animation.animationSyncHelper = Child(arms, "Null", Vector3.zero);
		animation.animationSyncHelper2 = Child(arms, "Null", Vector3.zero);
		animation.activeWeapon = Child(arms, "ActiveWeapon", Vector3.zero);
		return player;
	}

	static WeaponScript Weapon(GameObject weapons, string name, WeaponScript.gunType type)
	{
		// The child's name and weaponName are the same string, so the weapon can be found either
		// way.
		WeaponScript w = Child(weapons, name, Vector3.zero).AddComponent<WeaponScript>();
		w.weaponName = name;
		w.GunType = type;
		// Only the six pistol names get 12 rounds: Magnum357 gets 12, AK47 gets 30. Knives,
		// shotguns and launchers also get 30 here, because every weapon fills all three ammo
		// blocks, whatever its type.
		int perClip = name.StartsWith("M1911") || name == "Colt-SSP" || name == "Remington51" || name == "Beretta-M9" || name == "DesertEagle" || name == "Magnum357" ? 12 : 30;
		// The magazine starts full: AK47 has 30 in the clip and 4 clips to spare.
		w.machineGun.bulletsPerClip = w.machineGun.bulletsLeft = perClip;
		w.machineGun.clips = 4;
		// The shotgun block starts full at its bulletsPerClip, which WeaponScript sets to 8.
		w.ShotGun.bulletsLeft = w.ShotGun.bulletsPerClip;
		w.ShotGun.clips = 4;
		// The grenade in hand starts empty: the box of grenades in the level refills it.
		w.grenadeLauncher.ammoCount = name == "M34Grenade" ? 0 : 3;
		// Only launcher-type weapons, grenades among them, get an AmmoDeactivator, and its list
		// holds their own "Ammo" child.
		if (type == WeaponScript.gunType.GRENADE_LAUNCHER)
			w.gameObject.AddComponent<AmmoDeactivator>().objectsToDeactivate.Add(Child(w.gameObject, "Ammo", Vector3.zero));
		return w;
	}

	// The player alone: pickups to walk into (F to take those tagged "PickUp", a touch for "PickUpTwo"),
	// the zone that teleports to more guns, and two projectiles, one flying at a wall.
	static void Level()
	{
		Player();
		Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100), false);
		// The pickup boxes are named exactly as weapons, in a row straight ahead of the player at
		// z 5, 10 and 15.
		Box("M16", new Vector3(0, 1, 5), new Vector3(1, 2, 1), true).tag = "PickUp";
		Box("AK47", new Vector3(0, 1, 10), new Vector3(1, 2, 1), true).tag = "PickUp";
		Box("Magnum357", new Vector3(0, 1, 15), new Vector3(1, 2, 1), true).tag = "PickUp";
		Box("M34Grenade", new Vector3(-5, 1, 0), new Vector3(1, 2, 1), true).tag = "PickUpTwo";
		Box("MP5", new Vector3(-5, 1, 5), new Vector3(1, 2, 1), true).tag = "PickUpTwo";

		// The same GameProgress is handed to the teleport zone below as mm.
		GameProgress game = new GameObject("Game").AddComponent<GameProgress>();
		GameObject moreGuns = new GameObject("MoreGuns");
		// MoreGuns starts inactive and is given to the zone as weaps.
		moreGuns.SetActive(false);
		GameObject zone = Box("TeleportZone", new Vector3(5, 1, 0), new Vector3(1, 2, 1), true);
		zone.AddComponent<AudioSource>().clip = StandIn.Blank<AudioClip>("ambience");
		TriggerActivate teleport = zone.AddComponent<TriggerActivate>();
		teleport.weaps = moreGuns;
		teleport.mm = game;
		// The teleport point is 30 units ahead, past every pickup box.
		teleport.teleportPoint = new GameObject("TeleportPoint").transform;
		teleport.teleportPoint.position = new Vector3(0, 1, 30);
		Dress(teleport);
		RenderSettings.fog = true;

		Box("Wall", new Vector3(14, 1, 0), new Vector3(1, 4, 4), false);
		// The rocket flies at 10 units a second. Its front face starts at x 10.1 and the wall's
		// near face is at 13.5, so it reaches the wall after about 0.34 s.
		Rocket("Rocket", new Vector3(10, 1, 0), new Vector3(10, 0, 0));
		// The flare rises at 2 units a second, and nothing above it in this scene stands in its
		// way.
		Rocket("Flare", new Vector3(-10, 1, 0), new Vector3(0, 2, 0));
	}

	static void Rocket(string name, Vector3 at, Vector3 velocity)
	{
		// A solid box rather than a trigger, so the projectile collides.
		GameObject rocket = Box(name, at, new Vector3(0.2f, 0.2f, 0.2f), false);
		Rigidbody body = rocket.AddComponent<Rigidbody>();
		// Without gravity the body keeps the given velocity in a straight line.
		body.useGravity = false;
		body.velocity = velocity;
		Child(rocket, name + "Trail", Vector3.zero).AddComponent<ParticleEmitter>();
		Projectile projectile = rocket.AddComponent<Projectile>();
		projectile.explosion = StandIn.Prefab("Explosion");
		// The smoke object is a new root object, not a child of the projectile.
		projectile.objectsToDestroy = new[] { new GameObject(name + "Smoke") };
	}

	static GameObject Box(string name, Vector3 at, Vector3 size, bool trigger)
	{
		BoxCollider box = new GameObject(name).AddComponent<BoxCollider>();
		box.transform.position = at;
		box.size = size;
		// A trigger is walked into; a non-trigger box is solid.
		box.isTrigger = trigger;
		return box.gameObject;
	}

	static GameObject Child(GameObject parent, string name, Vector3 local, params System.Type[] components)
	{
		GameObject child = new GameObject(name, components);
		child.transform.parent = parent.transform;
		// The position is set after parenting, so it is relative to the parent.
		child.transform.localPosition = local;
		return child;
	}
}
