/*
 * Checks the weapon system in Play's Level scene. Level starts that scene with given prefs, waits
 * 1.2 s and looks up the player, its WeaponManager, the selected weapon name and the Arms
 * animator, plus key helpers. WeaponTests drive switching, pickups, ammo, animation, footsteps,
 * projectiles, slow motion and the teleport zone through key presses, walks into triggers and
 * direct field changes. They read the results back from the manager's list, the prefs the game
 * writes, the animator's bools and the log. WeaponRulesTests cover slot and swap edge cases, such
 * as a shortened weapon list or a pickup that leaves reach in the same frame. The loadout comes
 * from *_Prefs keys set to True before the scene starts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Play's scene "Level": the player with the weapon system alone.
static class Level
{
	public static void Start(params string[] prefs)
	{
		Game.Start("Level", prefs);
		StandIn.Wait(1.2f);
	}

	public static GameObject Player { get { return GameObject.Find("Player"); } }
	/// <summary>
	/// Looked up from the current Player on every access, so these keep working after Level.Start
	/// reloads the scene.
	/// </summary>
	public static WeaponManager Manager { get { return (WeaponManager)Player.GetComponentInChildren(typeof(WeaponManager)); } }
	public static string Selected { get { return Manager.SelectedWeapon.weaponName; } }
	/// <summary>
	/// Searches the pickup component's full list, so it also finds weapons missing from the
	/// manager's list, such as the AK47 after it is swapped out.
	/// </summary>
	public static WeaponScript Weapon(string name) { return Player.GetComponent<WeaponPickUp>().playerWeapons.Find(w => w.weaponName == name); }
	public static Animator Animator { get { return GameObject.Find("Arms").GetComponent<Animator>(); } }

	public static void Walk(KeyCode key, float seconds)
	{
		// After the release one more frame passes before the caller asserts.
		StandIn.Hold(key);
		StandIn.Wait(seconds);
		StandIn.Release(key);
		StandIn.Frame();
	}

	public static void Press(KeyCode key)
	{
		StandIn.Key(key);
		// Switch tests allow 0.3 s after each key for the draw to finish.
		StandIn.Wait(0.3f);
	}
}

public class WeaponTests
{
	[Fact]
	public void Number_keys_and_the_wheel_switch_between_the_loadout_slots_with_the_draw_sound()
	{
		Level.Start("Knife_Prefs", "True", "ColtSSP_Prefs", "True", "AK47_Prefs", "True", "M34Grenade_Prefs", "True");
		// The draw clip plays on the manager's own AudioSource: takeInAudio for the pistol and
		// knifetakeInAudio for the knife.
		AudioSource draw = Level.Manager.audio;
		Level.Press(KeyCode.Alpha2);
		Assert.Equal("Colt-SSP", Level.Selected);
		Assert.Equal("takeInAudio", draw.clip.name);
		Assert.True(draw.isPlaying);
		// Switching also sets the PistolSwitch and RifleSwitch prefs to true.
		Assert.Equal("true", PlayerPrefs.GetString("PistolSwitch"));
		Level.Press(KeyCode.Alpha3);
		Assert.Equal("AK47", Level.Selected);
		Assert.Equal("true", PlayerPrefs.GetString("RifleSwitch"));
		Level.Press(KeyCode.Alpha4);
		Assert.Equal("M34Grenade", Level.Selected);
		Level.Press(KeyCode.Alpha1);
		Assert.Equal("Knife", Level.Selected);
		Assert.Equal("knifetakeInAudio", draw.clip.name);

		// The wheel steps through the slots: +1 from the knife gives the Colt-SSP, and -1 returns
		// to the knife.
		StandIn.Wheel(1);
		StandIn.Wait(0.3f);
		Assert.Equal("Colt-SSP", Level.Selected);
		StandIn.Wheel(-1);
		StandIn.Wait(0.3f);
		Assert.Equal("Knife", Level.Selected);

		// SNIPER mode refuses slot 2, so key 2 keeps the knife and Slot2_Prefs reads False.
		PlayerPrefs.SetString("gameMode", "SNIPER");
		StandIn.Frame();
		Level.Press(KeyCode.Alpha2);
		Assert.Equal("Knife", Level.Selected);
		Assert.Equal("False", PlayerPrefs.GetString("Slot2_Prefs"));
	}

	[Fact]
	public void F_takes_the_weapon_in_reach_in_place_of_the_one_of_its_slot_or_as_one_more_and_tops_up_an_owned_one()
	{
		Level.Start("AK47_Prefs", "True");
		// Walking forward 0.72 s brings the M16 pickup in reach. The default style replaces the
		// weapon of the same slot, so the count stays the same and the AK47 leaves the list.
		Level.Walk(KeyCode.W, 0.72f);
		Assert.True(Game.Shows("PRESS  F  TO PICKUP  M16"));
		int held = Level.Manager.allWeapons.Count;
		Level.Press(KeyCode.F);
		Assert.Equal("M16", Level.Selected);
		Assert.Equal(held, Level.Manager.allWeapons.Count);
		Assert.DoesNotContain(Level.Weapon("AK47"), Level.Manager.allWeapons);
		// The expected clips are written as 4 plus three clips of 30, 94 in all. Both the pickup
		// notice and the ammo notice appear.
		Assert.Equal(4 + 30 * 3, Level.Weapon("M16").machineGun.clips);
		Assert.True(Game.Shows("Picked | M16"));
		Assert.True(Game.Shows("Picked ammo for | M16"));
		// No more than five Picked notices show at once.
		Assert.True(StandIn.Controls.Count(c => c.Text.StartsWith("Picked")) <= 5);

		// With PickUpStyle.Add the Magnum357 joins as one more weapon instead, and 5.2 s later
		// every notice has gone.
		Level.Player.GetComponent<WeaponPickUp>().pickUpStyle = PickUpStyle.Add;
		Level.Walk(KeyCode.W, 1.67f);
		Level.Press(KeyCode.F);
		Assert.Equal("Magnum357", Level.Selected);
		Assert.Equal(held + 1, Level.Manager.allWeapons.Count);
		StandIn.Wait(5.2f);
		Assert.DoesNotContain(StandIn.Controls, c => c.Text.StartsWith("Picked"));
	}

	[Fact]
	public void Touching_a_box_refills_an_empty_owned_weapon_or_takes_a_new_one_into_the_slot()
	{
		Level.Start();
		WeaponScript grenade = Level.Weapon("M34Grenade");
		// The grenade starts without ammo. Touching the box on the left sets it to 10 and leaves
		// one PickUpTwo box.
		Assert.Equal(0, grenade.grenadeLauncher.ammoCount);
		Level.Walk(KeyCode.A, 0.72f);
		Assert.Equal(10, grenade.grenadeLauncher.ammoCount);
		Assert.Single(GameObject.FindGameObjectsWithTag("PickUpTwo"));

		// The second box gives an MP5, which takes index 0 of the manager's list and is selected.
		// That box is removed too.
		Level.Walk(KeyCode.W, 0.9f);
		StandIn.Wait(0.3f);
		Assert.Equal("MP5", Level.Selected);
		Assert.Same(Level.Weapon("MP5"), Level.Manager.allWeapons[0]);
		Assert.Empty(GameObject.FindGameObjectsWithTag("PickUpTwo"));
	}

	[Fact]
	public void The_ammo_readout_follows_the_weapon_in_hand_and_the_held_weapons_are_flagged()
	{
		Level.Start("ColtSSP_Prefs", "True", "M34Grenade_Prefs", "True");
		// With the knife in hand the readout is 0. The _In prefs flag ColtSSP and AK47 as held and
		// M16 as not held.
		Assert.Equal("0", PlayerPrefs.GetString("AmmoPrefs"));
		Assert.Equal("True", PlayerPrefs.GetString("ColtSSP_In"));
		Assert.Equal("True", PlayerPrefs.GetString("AK47_In"));
		Assert.Equal("False", PlayerPrefs.GetString("M16_In"));

		Level.Press(KeyCode.Alpha2);
		// The pistol reads magazine over clips, 12/4. With 600 clips only the 12 is left.
		Assert.Equal("12/4", PlayerPrefs.GetString("AmmoPrefs"));
		Level.Weapon("Colt-SSP").machineGun.clips = 600;
		StandIn.Frame();
		Assert.Equal("12", PlayerPrefs.GetString("AmmoPrefs"));

		Level.Press(KeyCode.Alpha4);
		WeaponScript grenade = Level.Weapon("M34Grenade");
		// The grenade's first child follows its ammo: it is inactive at 0 and active once
		// ammoCount is 2, when the readout also says 2.
		Transform ammo = grenade.transform.GetChild(0);
		Assert.Equal("0", PlayerPrefs.GetString("AmmoPrefs"));
		Assert.False(ammo.gameObject.activeSelf);
		grenade.grenadeLauncher.ammoCount = 2;
		StandIn.Frame();
		Assert.Equal("2", PlayerPrefs.GetString("AmmoPrefs"));
		Assert.True(ammo.gameObject.activeSelf);
	}

	[Fact]
	public void Movement_keys_and_stance_set_the_animator_and_the_sync_helpers_carry_the_state()
	{
		Game.Fresh();
		// The scene is loaded without Level.Start's wait so the manager can be disabled before its
		// first frame.
		Application.LoadLevel("Level");
		Animator animator = Level.Animator;
		// The arms' frames before the weapon manager's first, which selects a weapon.
		Level.Manager.enabled = false;
		StandIn.Hold(KeyCode.W);
		StandIn.Frames(2);
		// The arms must set Bool_Up without logging an error while no weapon has been selected
		// yet.
		Assert.True(animator.GetBool("Bool_Up"));
		Assert.False(Game.Logged("[error]"));
		StandIn.Release(KeyCode.W);
		Level.Manager.enabled = true;
		StandIn.Wait(1.2f);

		CharacterAnimation arms = GameObject.Find("Arms").GetComponent<CharacterAnimation>();
		StandIn.Hold(KeyCode.W);
		StandIn.Frames(2);
		Assert.True(animator.GetBool("Bool_Up"));
		// The sync helper carries the name of the active movement bool.
		Assert.Equal("Bool_Up", arms.animationSyncHelper.name);
		StandIn.Hold(KeyCode.LeftShift);
		StandIn.Frames(2);
		// Holding LeftShift while moving replaces Bool_Up with Extra_Run.
		Assert.True(animator.GetBool("Extra_Run"));
		Assert.False(animator.GetBool("Bool_Up"));
		StandIn.Release(KeyCode.LeftShift);
		StandIn.Release(KeyCode.W);
		StandIn.Hold(KeyCode.A);
		StandIn.Frames(2);
		Assert.True(animator.GetBool("Bool_Left"));
		StandIn.Release(KeyCode.A);

		// crouch is set directly on the controller, and moving with it sets both Crouch and
		// Crouch_Move.
		Level.Player.GetComponent<FPScontroller>().crouch = true;
		StandIn.Hold(KeyCode.D);
		StandIn.Frames(2);
		Assert.True(animator.GetBool("Crouch"));
		Assert.True(animator.GetBool("Crouch_Move"));
		// With crouch on, the second helper joins the active names with + in the order Crouch,
		// OnlyHand, Crouch_Move.
		Assert.Equal("Crouch+OnlyHand+Crouch_Move", arms.animationSyncHelper2.name);
		StandIn.Release(KeyCode.D);
		Level.Player.GetComponent<FPScontroller>().crouch = false;

		StandIn.Key(KeyCode.Space);
		StandIn.Frame();
		// Space sets Jump by the next frame, and it is cleared within 1 s.
		Assert.True(animator.GetBool("Jump"));
		StandIn.Wait(1);
		Assert.False(animator.GetBool("Jump"));
	}

	[Fact]
	public void A_left_click_swings_the_knife_throws_a_grenade_with_ammo_or_punches_and_the_prefs_play_their_animations()
	{
		Level.Start("M34Grenade_Prefs", "True");
		Animator animator = Level.Animator;
		// With the knife a left click sets Knife, which is cleared 0.8 s later.
		StandIn.Key(KeyCode.Mouse0);
		StandIn.Frame();
		Assert.True(animator.GetBool("Knife"));
		StandIn.Wait(0.8f);
		Assert.False(animator.GetBool("Knife"));

		Level.Press(KeyCode.Alpha4);
		StandIn.Key(KeyCode.Mouse0);
		StandIn.Frame();
		// Without grenade ammo the click leaves Grenade off. After ammoCount is set to 1 the click
		// sets it.
		Assert.False(animator.GetBool("Grenade"));
		Level.Weapon("M34Grenade").grenadeLauncher.ammoCount = 1;
		StandIn.Key(KeyCode.Mouse0);
		StandIn.Frame();
		Assert.True(animator.GetBool("Grenade"));
		StandIn.Wait(2);

		// From the grenade the wheel lands on Punch, whose click reuses the Knife bool.
		StandIn.Wheel(1);
		StandIn.Wait(0.3f);
		Assert.Equal("Punch", Level.Selected);
		StandIn.Key(KeyCode.Mouse0);
		StandIn.Frame();
		Assert.True(animator.GetBool("Knife"));
		StandIn.Wait(1.6f);

		// The Reload and LadderEnable prefs set their bools within two frames, and the helper is
		// named Ladder. LadderDisable clears Ladder, and Reload is also off by 2.1 s.
		PlayerPrefs.SetString("Reload_Prefs", "true");
		PlayerPrefs.SetString("LadderEnable_Prefs", "true");
		StandIn.Frames(2);
		Assert.True(animator.GetBool("Reload"));
		Assert.True(animator.GetBool("Ladder"));
		Assert.Equal("Ladder", GameObject.Find("Arms").GetComponent<CharacterAnimation>().animationSyncHelper.name);
		PlayerPrefs.SetString("LadderDisable_Prefs", "true");
		StandIn.Wait(2.1f);
		Assert.False(animator.GetBool("Reload"));
		Assert.False(animator.GetBool("Ladder"));
	}

	[Fact]
	public void Footsteps_keep_the_walking_running_and_crouching_pace_and_prone_is_silent()
	{
		Level.Start();
		List<float> steps = new List<float>();
		// Every output line starting with [sound] step records the game time, so the gaps between
		// steps can be measured.
		StandIn.Output = line => { if (line.StartsWith("[sound] step")) steps.Add(Time.time); };
		FPScontroller controller = Level.Player.GetComponent<FPScontroller>();

		Level.Walk(KeyCode.S, 1.5f);
		// The gap between the second and third steps is measured. Walking keeps about 0.46 s,
		// running and crouching about 0.40 s, and prone gives no step at all.
		Assert.InRange(steps[2] - steps[1], 0.44f, 0.48f);
		steps.Clear();
		StandIn.Hold(KeyCode.LeftShift);
		Level.Walk(KeyCode.S, 1.5f);
		StandIn.Release(KeyCode.LeftShift);
		Assert.InRange(steps[2] - steps[1], 0.38f, 0.42f);
		steps.Clear();
		controller.crouch = true;
		Level.Walk(KeyCode.S, 1.5f);
		Assert.InRange(steps[2] - steps[1], 0.38f, 0.42f);
		steps.Clear();
		controller.crouch = false;
		controller.prone = true;
		Level.Walk(KeyCode.S, 1.5f);
		Assert.Empty(steps);
	}

	[Fact]
	public void A_projectile_explodes_where_it_hits_turned_to_the_surface_or_when_its_time_is_out()
	{
		// Game.Start is used without Level's wait. By 0.6 s the rocket has already exploded,
		// leaving its trail unparented and no longer emitting.
		Game.Start("Level");
		StandIn.Wait(0.6f);
		Assert.Null(GameObject.Find("Rocket"));
		Assert.Null(GameObject.Find("RocketSmoke"));
		GameObject trail = GameObject.Find("RocketTrail");
		Assert.Null(trail.transform.parent);
		Assert.False(trail.GetComponent<ParticleEmitter>().emit);
		GameObject explosion = GameObject.Find("Explosion(Clone)");
		// The explosion lies between x 13 and 13.5, and its local up points along -x to three
		// decimals.
		Assert.InRange(explosion.transform.position.x, 13, 13.5f);
		Assert.Equal(-1, (explosion.transform.rotation * Vector3.up).x, 3);

		// The flare hits nothing and is gone after 2.5 s, its trail unparented, and two
		// auto-destruct effects remain.
		Assert.NotNull(GameObject.Find("Flare"));
		StandIn.Wait(2.5f);
		Assert.Null(GameObject.Find("Flare"));
		Assert.Null(GameObject.Find("FlareSmoke"));
		Assert.Null(GameObject.Find("FlareTrail").transform.parent);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(CFX_AutoDestructShuriken)).Length);
	}

	[Fact]
	public void Q_toggles_slow_motion_for_time_physics_and_sound()
	{
		Level.Start();
		StandIn.Key(KeyCode.Q);
		// Slow motion halves the time scale and sets the fixed step to 0.005 instead of 0.02. It
		// also sets the pitch of every AudioSource to 0.5.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(0.005f, Time.fixedDeltaTime);
		Assert.All(Object.FindObjectsOfType(typeof(AudioSource)), a => Assert.Equal(0.5f, ((AudioSource)a).pitch));
		Assert.True(Game.Shows("Slow Mo: True"));
		StandIn.Key(KeyCode.Q);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime);
		Assert.All(Object.FindObjectsOfType(typeof(AudioSource)), a => Assert.Equal(1f, ((AudioSource)a).pitch));
		Assert.True(Game.Shows("Slow Mo: False"));
		// The pitch is only written on the toggle, so a pitch set afterwards survives the next
		// frame.
		Level.Manager.audio.pitch = 1.2f;
		StandIn.Frame();
		Assert.Equal(1.2f, Level.Manager.audio.pitch);
	}

	[Fact]
	public void The_zone_teleports_the_player_to_more_guns_once_and_H_plays_the_solo()
	{
		Level.Start();
		Assert.True(RenderSettings.fog);
		// Outside the zone F leaves finishedGame false, and H logs the guitar solo sound.
		Level.Press(KeyCode.F);
		Assert.False(GameObject.Find("Game").GetComponent<GameProgress>().finishedGame);
		Level.Press(KeyCode.H);
		Assert.True(Game.Logged("[sound] Epic_Guitar_Solo"));

		Level.Walk(KeyCode.D, 0.72f);
		Assert.True(Game.Shows("Press ´F´ for MORE GUNS!        "));
		Level.Press(KeyCode.F);
		// Inside the zone F moves the player to (0, 1, 30), shows MoreGuns, marks the game
		// finished, turns fog off and removes the zone, so it works once.
		Assert.Equal(new Vector3(0, 1, 30), Level.Player.transform.position);
		Assert.True(GameObject.Find("MoreGuns").activeSelf);
		Assert.True(GameObject.Find("Game").GetComponent<GameProgress>().finishedGame);
		Assert.False(RenderSettings.fog);
		Assert.Null(GameObject.Find("TeleportZone"));
	}
}

// The rules the pickups and the switching rest on.
public class WeaponRulesTests
{
	[Fact]
	public void A_slot_the_loadout_leaves_empty_does_not_switch_and_each_weapon_of_a_slot_fills_it()
	{
		Level.Start("ColtSSP_Prefs", "True");
		Level.Press(KeyCode.Alpha3);
		Level.Press(KeyCode.Alpha4);
		// With no weapon for slots 3 and 4 those keys keep the knife, and Slot3_Prefs reads False.
		Assert.Equal("Knife", Level.Selected);
		Assert.Equal("False", PlayerPrefs.GetString("Slot3_Prefs"));

		Level.Start("M24_Prefs", "True");
		Level.Press(KeyCode.Alpha3);
		// With M24_Prefs set, key 3 is accepted and selects the AK47.
		Assert.Equal("AK47", Level.Selected);
	}

	[Fact]
	public void F_swaps_the_last_weapon_of_the_list_too_and_a_dropped_target_stops_the_swap()
	{
		Level.Start("AK47_Prefs", "True");
		// RemoveRange(3, 2) drops the entries at indices 3 and 4, so the AK47 at index 2 becomes
		// the last, and the M16 must take that same index.
		Level.Manager.allWeapons.RemoveRange(3, 2);
		Level.Walk(KeyCode.W, 0.72f);
		Level.Press(KeyCode.F);
		Assert.Equal("M16", Level.Selected);
		Assert.Same(Level.Weapon("M16"), Level.Manager.allWeapons[2]);

		Level.Start("M34Grenade_Prefs", "True");
		// RemoveAt(4) drops the fifth entry. The frag trigger is placed on the player with the
		// PickUp tag, and F must swap it in without logging an error.
		Level.Manager.allWeapons.RemoveAt(4);
		Level.Press(KeyCode.Alpha4);
		Assert.Equal("M34Grenade", Level.Selected);
		BoxCollider frag = new GameObject("Frag-Grenade").AddComponent<BoxCollider>();
		frag.isTrigger = true;
		frag.tag = "PickUp";
		frag.transform.position = Level.Player.transform.position;
		StandIn.Frame();
		Level.Press(KeyCode.F);
		Assert.Equal("Frag-Grenade", Level.Selected);
		Assert.False(Game.Logged("[error]"));

		Level.Start("AK47_Prefs", "True");
		Level.Walk(KeyCode.W, 0.72f);
		StandIn.Key(KeyCode.F);
		// The height changes in the same frame as F. 0.3 s later no error is logged and the AK47
		// is still held.
		Level.Player.GetComponent<CharacterController>().height = 1;
		StandIn.Wait(0.3f);
		Assert.False(Game.Logged("[error]"));
		Assert.Contains(Level.Weapon("AK47"), Level.Manager.allWeapons);
	}

	[Fact]
	public void An_owned_weapon_at_its_ammo_limit_takes_no_more()
	{
		Level.Start();
		WeaponScript ak = Level.Weapon("AK47");
		// 90 clips is the AK47's limit here, so walking 1.55 s over its ammo leaves 90 and shows
		// no notice.
		ak.machineGun.clips = 90;
		Level.Walk(KeyCode.W, 1.55f);
		Assert.Equal(90, ak.machineGun.clips);
		Assert.DoesNotContain(StandIn.Controls, c => c.Text.StartsWith("Picked"));
	}
}
