/*
 * Lets the player pick up weapons from trigger zones tagged PickUp, and tops up ammo for weapons
 * already carried. Each frame, Update strips the "(Clone)" suffix from spawned weapon objects so
 * their names equal the weaponName strings the rest of the code compares. It also reads the game
 * mode and slot flags from PlayerPrefs and, while OnTriggerStay keeps WeaponToPick set, resolves
 * the target to a WeaponScript in playerWeapons. Pressing F either appends that weapon to the
 * WeaponManager's allWeapons, or, in Replace style with the matching slot flag "True", starts a
 * repeating PistolChange, RiffleChange or GrenadeChange call that swaps it in once the selected
 * weapon's name is in the same group. OnTriggerExit and any change in controller height clear the
 * target and cancel those repeats, while OnGUI draws a fading pickup prompt and timed messages
 * held in actionsList and timer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Needs a CharacterController on the same GameObject and a scene object tagged WeaponManager that
/// carries a WeaponManager component. Awake dereferences both, so it throws if either is absent.
/// The trigger callbacks need a collider setup that reports trigger contacts with pickups.
/// </summary>
[AddComponentMenu("FPS system/Weapon System/WeaponPickUp")]
[Serializable]
public class WeaponPickUp : MonoBehaviour
{
	//GUI Style
 	public GUISkin guiStyle;
	//How to pick up weapon
	public PickUpStyle pickUpStyle;
	//How magny times to give player ammo, when he picks magazines and grenades
	public int pickAmmoMultiply = 1;
	//If weapons clip ammo is less than clip capacity * limit, player will get ammo
	public int reserveAmmoLimit = 3;
	//Throw force of weapon 
	public float throwForce = 500;
	//Object to spawn when to show with inspector
	public Transform spawnObject;
	//Number of actions to display
	private int actionsToDisplay = 5;
	/// <summary>
	/// Seconds each new message lives. Update stores it in timer and subtracts Time.deltaTime each
	/// frame, and drops the message once the value goes below zero.
	/// </summary>
	private float messageTimeOut = 5;
	//List of all weapons to choose from
	public List<GameObject> weapons;
	//List of all default weapons
	public List<WeaponScript> playerWeapons;
	//List of picked weapons
	[HideInInspector]
	public List<string> actionsList;
	//List of messages timers
	[HideInInspector]
	public List<float> timer;
	//Weapon name
	private string weapName;
	//Weapon to throw on F key
	private GameObject weaponToThrow;
	//Weapon to give on F key
	private WeaponScript newWeapon;
	//Weapon to pick
	private GameObject WeaponToPick;
	
	/// <summary>
	/// Found once in Awake by tag. Every pickup reads and changes its allWeapons list, its index
	/// and, through SwitchWeapons, the weapon shown.
	/// </summary>
	private WeaponManager weapManager;
	/// <summary>
	/// Current alpha of the pickup prompt, eased toward 0.9 while a target is set and toward 0
	/// otherwise.
	/// </summary>
	private float color;
	/// <summary>
	/// Written by Update and OnGUI. The prompt label does not use it; it builds its own string from
	/// weapName.
	/// </summary>
	private string text;
	
	/// <summary>
	/// Watched each frame for height changes, which cancel any pending pickup.
	/// </summary>
	private CharacterController controller;
	/// <summary>
	/// Height seen on the previous frame. It starts from the value read in Awake, so the first
	/// Update sees no change.
	/// </summary>
	private float prevHeight;
	public int wait = 1;
	/// <summary>
	/// Set true when a Replace swap writes the new weapon into allWeapons, and set back to false by
	/// OnTriggerExit.
	/// </summary>
	public bool weaponchanged = false;
	
	/// <summary>
	/// One field per spawnable weapon, reassigned every Update by a name lookup. Each holds the
	/// clone found this frame (after renaming it) or null, so anything assigned in the inspector is
	/// overwritten on the first frame.
	/// </summary>
	public GameObject AK47;
	public GameObject AKS74U;
	public GameObject ArmselStriker;
	public GameObject AWM;
	public GameObject BenelliM4;
	public GameObject BerettaM9;
	public GameObject ColtSSP;
	public GameObject CPW;
	public GameObject DesertEagle;
	public GameObject Famas;
	public GameObject FragGrenade;
	public GameObject M16;
	public GameObject M24;
	public GameObject M34Grenade;
	public GameObject M60;
	public GameObject M79;
	public GameObject M84Grenade;
	public GameObject M90;
	public GameObject M110SASS;
	public GameObject M249;
	public GameObject M1911;
	public GameObject Magnum357;
	public GameObject MG4;
	public GameObject MG36;
	public GameObject Minimi;
	public GameObject MP5;
	public GameObject MP7;
	public GameObject P90;
	public GameObject PKMachinegun;
	public GameObject QBZ95;
	public GameObject Remington51;
	public GameObject RPG7;
	public GameObject SA80;
	public GameObject Saiga12;
	public GameObject Sawedoff;
	public GameObject SmokeGrenade;
	public GameObject SPAS12;
	public GameObject SteyrAUG;
	public GameObject SVDDragunov;
	public GameObject UMP45;
	public GameObject XM8;
	public bool WeaponWasPickUp;
	/// <summary>
	/// Copies of PlayerPrefs strings, refreshed at the top of every Update. Slot2, Slot3 and Slot4
	/// are compared against the exact strings True and False.
	/// </summary>
	public string Slot1_Prefs;
	public string Slot2_Prefs;
	public string Slot3_Prefs;
	public string Slot4_Prefs;
	/// <summary>
	/// Image drawn inside the pickup box at the bottom of the screen.
	/// </summary>
	public Texture2D PickUpGUI;
	/// <summary>
	/// Style used for both the pickup box and its label.
	/// </summary>
	public GUIStyle DefaultFont;
	/// <summary>
	/// PlayerPrefs gameMode string, re-read each frame; only ROCKET and SNIPER change anything.
	/// </summary>
	private string gameMode;
	
	
	/// <summary>
	/// Caches the manager and the controller before any Update runs. Every later method reaches the
	/// weapon list through weapManager, so this must succeed first.
	/// </summary>
	public virtual void  Awake (){
		//Get weapon manager
		weapManager = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>(); 
		controller = GetComponent("CharacterController") as CharacterController;
		prevHeight = controller.height;
	}
	
	
	/// <summary>
	/// Runs in a fixed order each frame: rename clones, refresh prefs, react to a height change,
	/// handle the current target (ammo top-up, then F), age the messages, and finally set the
	/// mode's ammo limit. The early returns in the F branch end the whole frame, so on those frames
	/// messages are not aged and the mode limit is not applied.
	/// </summary>
	public virtual void  Update (){
		
		gameMode = PlayerPrefs.GetString("gameMode");
		
		// Instantiate names copies with a (Clone) suffix; stripping it makes the object name equal
		// the weaponName strings used for matching and for the group checks. GameObject.Find
		// returns a single active object, so with several clones of one weapon one is renamed per
		// frame. Once none remain, the field becomes null.
		AK47 = GameObject.Find("AK47(Clone)");
		if (AK47 && AK47.name == "AK47(Clone)")
			AK47.name = "AK47";
		
		AKS74U = GameObject.Find("AKS-74U(Clone)");
		if (AKS74U && AKS74U.name == "AKS-74U(Clone)")
			AKS74U.name = "AKS-74U";
		
		ArmselStriker = GameObject.Find("Armsel-Striker(Clone)");
		if (ArmselStriker && ArmselStriker.name == "Armsel-Striker(Clone)")
			ArmselStriker.name = "Armsel-Striker";
		
		AWM = GameObject.Find("AWM(Clone)");
		if (AWM && AWM.name == "AWM(Clone)")
			AWM.name = "AWM";
		
		BenelliM4 = GameObject.Find("Benelli-M4(Clone)");
		if (BenelliM4 && BenelliM4.name == "Benelli-M4(Clone)")
			BenelliM4.name = "Benelli-M4";
		
		BerettaM9 = GameObject.Find("Beretta-M9(Clone)");
		if (BerettaM9 && BerettaM9.name == "Beretta-M9(Clone)")
			BerettaM9.name = "Beretta-M9";
		
		ColtSSP = GameObject.Find("Colt-SSP(Clone)");
		if (ColtSSP && ColtSSP.name == "Colt-SSP(Clone)")
			ColtSSP.name = "Colt-SSP";
		
		CPW = GameObject.Find("CPW(Clone)");
		if (CPW && CPW.name == "CPW(Clone)")
			CPW.name = "CPW";
		
		DesertEagle = GameObject.Find("DesertEagle(Clone)");
		if (DesertEagle && DesertEagle.name == "DesertEagle(Clone)")
			DesertEagle.name = "DesertEagle";
		
		Famas = GameObject.Find("Famas(Clone)");
		if (Famas && Famas.name == "Famas(Clone)")
			Famas.name = "Famas";
		
		FragGrenade = GameObject.Find("Frag-Grenade(Clone)");
		if (FragGrenade && FragGrenade.name == "Frag-Grenade(Clone)")
			FragGrenade.name = "Frag-Grenade";
		
		M16 = GameObject.Find("M16(Clone)");
		if (M16 && M16.name == "M16(Clone)")
			M16.name = "M16";
		
		M24 = GameObject.Find("M24(Clone)");
		if (M24 && M24.name == "M24(Clone)")
			M24.name = "M24";
		
		M34Grenade = GameObject.Find("M34Grenade(Clone)");
		if (M34Grenade && M34Grenade.name == "M34Grenade(Clone)")
			M34Grenade.name = "M34Grenade";
		
		M60 = GameObject.Find("M60(Clone)");
		if (M60 && M60.name == "M60(Clone)")
			M60.name = "M60";
		
		M79 = GameObject.Find("M79(Clone)");
		if (M79 && M79.name == "M79(Clone)")
			M79.name = "M79";
		
		M84Grenade = GameObject.Find("M84Grenade(Clone)");
		if (M84Grenade && M84Grenade.name == "M84Grenade(Clone)")
			M84Grenade.name = "M84Grenade";
		
		M90 = GameObject.Find("M90(Clone)");
		if (M90 && M90.name == "M90(Clone)")
			M90.name = "M90";
		
		M110SASS = GameObject.Find("M110-SASS(Clone)");
		if (M110SASS && M110SASS.name == "M110-SASS(Clone)")
			M110SASS.name = "M110-SASS";
		
		M249 = GameObject.Find("M249(Clone)");
		if (M249 && M249.name == "M249(Clone)")
			M249.name = "M249";
		
		M1911 = GameObject.Find("M1911(Clone)");
		if (M1911 && M1911.name == "M1911(Clone)")
			M1911.name = "M1911";
		
		Magnum357 = GameObject.Find("Magnum357(Clone)");
		if (Magnum357 && Magnum357.name == "Magnum357(Clone)")
			Magnum357.name = "Magnum357";
		
		MG4 = GameObject.Find("MG4(Clone)");
		if (MG4 && MG4.name == "MG4(Clone)")
			MG4.name = "MG4";
		
		MG36 = GameObject.Find("MG36(Clone)");
		if (MG36 && MG36.name == "MG36(Clone)")
			MG36.name = "MG36";
		
		Minimi = GameObject.Find("Minimi(Clone)");
		if (Minimi && Minimi.name == "Minimi(Clone)")
			Minimi.name = "Minimi";
		
		MP5 = GameObject.Find("MP5(Clone)");
		if (MP5 && MP5.name == "MP5(Clone)")
			MP5.name = "MP5";
		
		MP7 = GameObject.Find("MP7(Clone)");
		if (MP7 && MP7.name == "MP7(Clone)")
			MP7.name = "MP7";
		
		P90 = GameObject.Find("P90(Clone)");
		if (P90 && P90.name == "P90(Clone)")
			P90.name = "P90";
		
		PKMachinegun = GameObject.Find("PK-Machinegun(Clone)");
		if (PKMachinegun && PKMachinegun.name == "PK-Machinegun(Clone)")
			PKMachinegun.name = "PK-Machinegun";
		
		QBZ95 = GameObject.Find("QBZ-95(Clone)");
		if (QBZ95 && QBZ95.name == "QBZ-95(Clone)")
			QBZ95.name = "QBZ-95";
		
		Remington51 = GameObject.Find("Remington51(Clone)");
		if (Remington51 && Remington51.name == "Remington51(Clone)")
			Remington51.name = "Remington51";
		
		RPG7 = GameObject.Find("RPG7(Clone)");
		if (RPG7 && RPG7.name == "RPG7(Clone)")
			RPG7.name = "RPG7";
		
		SA80 = GameObject.Find("SA80(Clone)");
		if (SA80 && SA80.name == "SA80(Clone)")
			SA80.name = "SA80";
		
		Saiga12 = GameObject.Find("Saiga-12(Clone)");
		if (Saiga12 && Saiga12.name == "Saiga-12(Clone)")
			Saiga12.name = "Saiga-12";
		
		Sawedoff = GameObject.Find("Sawed-off(Clone)");
		if (Sawedoff && Sawedoff.name == "Sawed-off(Clone)")
			Sawedoff.name = "Sawed-off";
		
		SmokeGrenade = GameObject.Find("Smoke-Grenade(Clone)");
		if (SmokeGrenade && SmokeGrenade.name == "Smoke-Grenade(Clone)")
			SmokeGrenade.name = "Smoke-Grenade";
		
		SPAS12 = GameObject.Find("SPAS-12(Clone)");
		if (SPAS12 && SPAS12.name == "SPAS-12(Clone)")
			SPAS12.name = "SPAS-12";
		
		SteyrAUG = GameObject.Find("SteyrAUG(Clone)");
		if (SteyrAUG && SteyrAUG.name == "SteyrAUG(Clone)")
			SteyrAUG.name = "SteyrAUG";
		
		SVDDragunov = GameObject.Find("SVD-Dragunov(Clone)");
		if (SVDDragunov && SVDDragunov.name == "SVD-Dragunov(Clone)")
			SVDDragunov.name = "SVD-Dragunov";
		
		UMP45 = GameObject.Find("UMP45(Clone)");
		if (UMP45 && UMP45.name == "UMP45(Clone)")
			UMP45.name = "UMP45";
		
		// Every name renamed above appears in exactly one of the pistol, slot 3 and grenade name
		// lists further down, so each renamed pickup falls into one Replace group.
		XM8 = GameObject.Find("XM8(Clone)");
		if (XM8 && XM8.name == "XM8(Clone)")
			XM8.name = "XM8";
		
		// GetString returns an empty string for a missing key. An empty string matches neither
		// True nor False, so in Replace style F then adds no weapon but still logs the pick
		// message.
		Slot1_Prefs = PlayerPrefs.GetString("Slot1_Prefs");
		Slot2_Prefs = PlayerPrefs.GetString("Slot2_Prefs");
		Slot3_Prefs = PlayerPrefs.GetString("Slot3_Prefs");
		Slot4_Prefs = PlayerPrefs.GetString("Slot4_Prefs");
		
		// A change in controller height drops the target and cancels any pending repeat. While the
		// player still overlaps the pickup, the next OnTriggerStay sets WeaponToPick again, but a
		// new F press is needed to restart a Replace swap.
		if (prevHeight != controller.height)
		{
			WeaponToPick = null;
			CancelAllInvoke();
			prevHeight = controller.height;
		}
		
		// Unity objects test false when null or destroyed, so a pickup destroyed while targeted
		// also skips this block.
		if (WeaponToPick)
		{
			//Find weapon to pick
			for (var w = 0; w < playerWeapons.Count; w++)
				if (playerWeapons[w].weaponName == WeaponToPick.name)
					newWeapon = playerWeapons[w];
			
			//Find weapon to throw
			for (var p = 0; p < weapons.Count; p++) 
				if (weapons[p].name == weapManager.SelectedWeapon.weaponName)
					weaponToThrow = weapons[p];
			
			// The top-up runs every frame the player stands on a pickup of a weapon already in
			// allWeapons, with no key press, until the threshold is reached. The loops above set
			// newWeapon and weaponToThrow to the last name match. With no match, newWeapon keeps
			// whatever an earlier target left there.
			if (weapManager.allWeapons.Contains(newWeapon))
			{
				//Give max ammo to machine gun
				if (newWeapon.GunType == WeaponScript.gunType.MACHINE_GUN)
				{
					// Example: bulletsPerClip 30 and reserveAmmoLimit 3 give a threshold of 90.
					// With clips at 60 and pickAmmoMultiply 1, this frame adds 30 to reach 90, and
					// the next frame fails the check and sets Full Ammo. With clips at 80 the add
					// still happens, landing on 110, because only the value before adding is
					// checked.
					if (newWeapon.machineGun.clips < newWeapon.machineGun.bulletsPerClip * reserveAmmoLimit)
					{
						newWeapon.machineGun.clips += newWeapon.machineGun.bulletsPerClip * pickAmmoMultiply;
						// Each message is added together with its timer, so actionsList and timer
						// grow in step and index x of one belongs to index x of the other.
						actionsList.Add("Picked ammo for | " + newWeapon.weaponName);
						timer.Add(messageTimeOut);
					}
					
					else
						text = "Full Ammo    ";
				}
				
				//Give max ammo to grenade laucher
				if (newWeapon.GunType == WeaponScript.gunType.GRENADE_LAUNCHER)
				{
					// Unlike the clip-based types, the limit is compared with ammoCount itself.
					// With limit 3, ammoCount 1 and multiplier 1, it takes two frames to reach 3.
					// In ROCKET mode the limit becomes 30.
					if (newWeapon.grenadeLauncher.ammoCount < reserveAmmoLimit)
					{
						newWeapon.grenadeLauncher.ammoCount += pickAmmoMultiply;
						actionsList.Add("Picked ammo for | " + newWeapon.weaponName);
						timer.Add(messageTimeOut);
					}
					
					else
						text = "Full Ammo    ";
				}
				
				//Give max ammo to shotgun
				if (newWeapon.GunType == WeaponScript.gunType.SHOTGUN)
				{
					// Same clip-based rule as the machine gun: with bulletsPerClip 8 and limit 3,
					// top-ups stop once clips reaches 24 or more.
					if (newWeapon.ShotGun.clips < newWeapon.ShotGun.bulletsPerClip * reserveAmmoLimit)
					{
						newWeapon.ShotGun.clips += newWeapon.ShotGun.bulletsPerClip * pickAmmoMultiply;
						actionsList.Add("Picked ammo for | " + newWeapon.weaponName);
						timer.Add(messageTimeOut);
					}
					
					else
						text = "Full Ammo    ";
				}
			}
			
			// GetKeyDown is true only on the frame F goes down, so holding F starts at most one
			// pickup.
			if (Input.GetKeyDown(KeyCode.F))
			{
				
				//Replace weapon
				if (pickUpStyle == PickUpStyle.Replace)
				{
					//If player already picked up this weapon
					if (weapManager.allWeapons.Contains(newWeapon))
						return;
				
					// Slot 2 group. The name test uses newWeapon, resolved from playerWeapons
					// above, not the ground object.
					if (newWeapon.weaponName == "Magnum357" || newWeapon.weaponName == "DesertEagle" || newWeapon.weaponName == "Beretta-M9" || newWeapon.weaponName == "M1911" || newWeapon.weaponName == "Remington51" || newWeapon.weaponName == "Colt-SSP")
					{
						// With True the weapon goes through the repeating replace path. With False
						// the manager's Slot2_Prefs flag is set and the weapon is appended. This
						// class refreshes the local string only from PlayerPrefs at the top of
						// Update.
						if (Slot2_Prefs == "True")
						{
							// InvokeRepeating keeps firing until CancelAllInvoke is reached. That
							// happens inside a branch of Pistols that matches the selected
							// weapon's name, or when the target is dropped. Until then the call
							// repeats every 0.05 s, even after F is released.
							InvokeRepeating("PistolChange",0,0.05F);
						}
						else if (Slot2_Prefs == "False")
						{
							weapManager.Slot2_Prefs = true;
							weapManager.allWeapons.Add(newWeapon);
							// The appended weapon is the last entry, so the switch goes from the
							// selected weapon to allWeapons[Count - 1], and index is set to match.
							// With 2 weapons before the pick, the new one sits at index 2.
							StartCoroutine(weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
							weapManager.index = weapManager.allWeapons.Count - 1;
						}
					}
					
					// Slot 3 group, handled the same way as slot 2 above but repeating
					// RiffleChange and setting the manager's Slot3_Prefs.
					if (newWeapon.weaponName == "M110-SASS" || newWeapon.weaponName == "SVD-Dragunov" || newWeapon.weaponName == "AWM" || newWeapon.weaponName == "M90" || newWeapon.weaponName == "M24" || newWeapon.weaponName == "RPG7" || newWeapon.weaponName == "M79" || newWeapon.weaponName == "Sawed-off" || newWeapon.weaponName == "SPAS-12" || newWeapon.weaponName == "Benelli-M4" || newWeapon.weaponName == "P90" || newWeapon.weaponName == "UMP45" || newWeapon.weaponName == "MP5" || newWeapon.weaponName == "MP7" || newWeapon.weaponName == "CPW" || newWeapon.weaponName == "SA80" || newWeapon.weaponName == "PK-Machinegun" || newWeapon.weaponName == "M249" || newWeapon.weaponName == "MG4" || newWeapon.weaponName == "Minimi" || newWeapon.weaponName == "M60" || newWeapon.weaponName == "Armsel-Striker" || newWeapon.weaponName == "Saiga-12" || newWeapon.weaponName == "XM8" || newWeapon.weaponName == "MG36" || newWeapon.weaponName == "SteyrAUG" || newWeapon.weaponName == "Famas" || newWeapon.weaponName == "M16" || newWeapon.weaponName == "QBZ-95" || newWeapon.weaponName == "AK47" || newWeapon.weaponName == "AKS-74U")
					{
						if (Slot3_Prefs == "True")
						{
							// A second F press before cancellation schedules another repeat.
							// CancelInvoke by name stops all repeats of that method at once.
							InvokeRepeating("RiffleChange",0,0.05F);
						}
						else if (Slot3_Prefs == "False")
						{
							weapManager.Slot3_Prefs = true;
							weapManager.allWeapons.Add(newWeapon);
							StartCoroutine(weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
							weapManager.index = weapManager.allWeapons.Count - 1;
						}
					}
					
					// Grenade group, handled like the two slots above with GrenadeChange and
					// Slot4_Prefs.
					if (newWeapon.weaponName == "M84Grenade" || newWeapon.weaponName == "M34Grenade" || newWeapon.weaponName == "Frag-Grenade" || newWeapon.weaponName == "Smoke-Grenade")
					{
						if (Slot4_Prefs == "True")
						{
							InvokeRepeating("GrenadeChange",0,0.05F);
						}
						else if (Slot4_Prefs == "False")
						{
							weapManager.Slot4_Prefs = true;
							weapManager.allWeapons.Add(newWeapon);
							StartCoroutine(weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
							weapManager.index = weapManager.allWeapons.Count - 1;
						}
					}
					
					// Added whenever this branch gets past the ownership check. That includes a
					// slot string that is neither True nor False, and a replace that has only been
					// scheduled.
					actionsList.Add("Picked | " + newWeapon.weaponName );
					timer.Add(messageTimeOut);
				}
				
				//Add weapon
				if (pickUpStyle == PickUpStyle.Add)
				{
					//If player already picked up this weapon
					if (weapManager.allWeapons.Contains(newWeapon))
						return;
					
					// Add style has no slot limit: any weapon not already owned is appended and
					// selected.
					weapManager.allWeapons.Add(newWeapon);
					// Count - 1 is read after Add, so it points at the weapon just appended.
					StartCoroutine(weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
					actionsList.Add("Picked | " + newWeapon.weaponName);
					timer.Add(messageTimeOut);
				}
			}
		}
		
		//Units of time elapsed
		if (timer.Count > 0)
		{
			// Each timer counts down by the frame time. At a 5 second timeout and 60 frames per
			// second, a message lasts about 300 frames.
			for (var x = 0; x < timer.Count; x++)
			{
				//Count timer
				timer[x] -= Time.deltaTime;	
				
				//When Time is out
				if (timer[x] < 0)
				{
					// Removing one entry from each list keeps the two lists the same length. The
					// loop does not step back after a removal, so the entry that slides into slot
					// x is checked on the next frame.
					timer.Remove(timer[x]);
					actionsList.Remove(actionsList[x]);
				}
			}
			
			//If there is more timers and messages in the list then defined actions to display
			if (timer.Count > actionsToDisplay && actionsList.Count > actionsToDisplay)
			{
				// Only the oldest message is dropped per frame, so a burst of 7 messages shrinks
				// back to 5 over two frames.
				timer.Remove(timer[0]);
				actionsList.Remove(actionsList[0]);
			}
		}
		
		//Set reserve ammo limit for game mode
		if (gameMode == "ROCKET")
			reserveAmmoLimit = 30;
		// These checks run after all pickup handling, so a changed limit first applies on the next
		// frame. Other modes keep whatever value the field last had.
		if (gameMode == "SNIPER")
			reserveAmmoLimit = 1;
	}
	
	/// <summary>
	/// Stops every pending call of the three replace repeats. It is called wherever WeaponToPick is
	/// cleared and inside each successful swap.
	/// </summary>
	public virtual void CancelAllInvoke()
	{
		CancelInvoke("PistolChange");
		CancelInvoke("RiffleChange");
		CancelInvoke("GrenadeChange");
	}
	
	/// <summary>
	/// Called every 0.05 s by InvokeRepeating. Every place in this class that sets WeaponToPick to
	/// null also calls CancelAllInvoke, so these repeats do not run after those clears.
	/// </summary>
	public virtual void PistolChange(){
		
		// Guards on the ground object's name. If the player now stands on a pickup from another
		// group, the repeat keeps firing but does nothing until it is cancelled.
		if (WeaponToPick.name == "Magnum357" || WeaponToPick.name == "DesertEagle" || WeaponToPick.name == "Beretta-M9" || WeaponToPick.name == "M1911" || WeaponToPick.name == "Remington51" || WeaponToPick.name == "Colt-SSP")
		{
					Pistols();
		}
	}
	
	/// <summary>
	/// Same guard as PistolChange, for the 31 slot 3 names.
	/// </summary>
	public virtual void RiffleChange(){
		
		if (WeaponToPick.name == "M110-SASS" || WeaponToPick.name == "SVD-Dragunov" || WeaponToPick.name == "AWM" || WeaponToPick.name == "M90" || WeaponToPick.name == "M24" || WeaponToPick.name == "RPG7" || WeaponToPick.name == "M79" || WeaponToPick.name == "Sawed-off" || WeaponToPick.name == "SPAS-12" || WeaponToPick.name == "Benelli-M4" || WeaponToPick.name == "P90" || WeaponToPick.name == "UMP45" || WeaponToPick.name == "MP5" || WeaponToPick.name == "MP7" || WeaponToPick.name == "CPW" || WeaponToPick.name == "SA80" || WeaponToPick.name == "PK-Machinegun" || WeaponToPick.name == "M249" || WeaponToPick.name == "MG4" || WeaponToPick.name == "Minimi" || WeaponToPick.name == "M60" || WeaponToPick.name == "Armsel-Striker" || WeaponToPick.name == "Saiga-12" || WeaponToPick.name == "XM8" || WeaponToPick.name == "MG36" || WeaponToPick.name == "SteyrAUG" || WeaponToPick.name == "Famas" || WeaponToPick.name == "M16" || WeaponToPick.name == "QBZ-95" || WeaponToPick.name == "AK47" || WeaponToPick.name == "AKS-74U")
		{
					Riffles();
		}
	}
	
	/// <summary>
	/// Same guard, for the four grenade names.
	/// </summary>
	public virtual void GrenadeChange(){
		
		if (WeaponToPick.name == "M84Grenade" || WeaponToPick.name == "M34Grenade" || WeaponToPick.name == "Frag-Grenade" || WeaponToPick.name == "Smoke-Grenade")
		{
					Grenade();
		}
	}
	
	/// <summary>
	/// Two passes. The first pass matches the selected weapon's name. If it is a pistol, the pickup
	/// replaces that entry in allWeapons at index, the repeat is cancelled, and the selection moves
	/// forward one, wrapping from the last entry to 0. The second pass matches the ground weapon's name and moves the selection
	/// back one, wrapping from 0 to the last entry. Together these leave the new weapon selected.
	/// If the selected weapon is not a pistol, only the second pass runs, and the method runs again
	/// 0.05 s later.
	/// </summary>
	public virtual void Pistols()
	{
		
			// The first-pass blocks differ only in the name tested. Each replaces
			// allWeapons[index], the entry index points at, rather than searching the list for
			// SelectedWeapon.
			if (weapManager.SelectedWeapon.weaponName == "Colt-SSP")
			{
				// The switch is started before the list write, so it receives the outgoing entry's
				// object and the new weapon's object.
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				// After this write the picked weapon holds the old pistol's position, and the old
				// WeaponScript is no longer in allWeapons.
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				// Cancelling stops later repeats only; this call still continues through the
				// second pass below.
				CancelAllInvoke();
				// Forward one, from the last entry to the first.
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				// Example with 3 entries and index 2: forward goes to (2 + 1) % 3 = 0. The second
				// pass, finding index 0, wraps back to 2, the slot holding the new weapon.
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Remington51")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "M1911")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Beretta-M9")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "DesertEagle")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Magnum357")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			
			// Runs on every repeat. While no pistol is selected, this moves index back one every
			// 0.05 s: with 4 entries starting at 3, it visits 2, 1, 0, then 3 again.
			if (WeaponToPick.name == "Colt-SSP")
			{	
				// Index 0 has no previous entry, so it wraps to the last one.
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					// Uses allWeapons[0] as the outgoing object, which is the current entry
					// because index is 0 here.
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Remington51")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "M1911")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Beretta-M9")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "DesertEagle")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Magnum357")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			
		}
	
	/// <summary>
	/// Same two-pass swap as Pistols, driven by RiffleChange, for the slot 3 names. The first-pass
	/// name list here must match the lists in Update and RiffleChange; a selected weapon missing
	/// from it would only be stepped past, never replaced.
	/// </summary>
	public virtual void Riffles()
	{
		
			// Any selected weapon whose name is in the slot 3 list is replaced, even when the
			// pickup has a different gun type, such as SPAS-12 replacing AWM.
			if (weapManager.SelectedWeapon.weaponName == "M110-SASS")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				// Steps to the next entry so the second pass can step back onto the replaced one.
				// With a single entry, both steps stay at index 0.
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "SVD-Dragunov")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "AWM")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "M90")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "M24")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "M79")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "RPG7")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Sawed-off")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "SPAS-12")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Benelli-M4")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "P90")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "UMP45")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "MP5")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "MP7")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "CPW")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "SA80")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "PK-Machinegun")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "M249")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "MG4")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Minimi")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "M60")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Armsel-Striker")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Saiga-12")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "XM8")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "MG36")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "SteyrAUG")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Famas")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "M16")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "QBZ-95")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "AK47")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "AKS-74U")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			
			// Steps back one from the step forward above. With index 0 it wraps to allWeapons.Count
			// - 1.
			if (WeaponToPick.name == "M110-SASS")
			{	
				// The branch taken depends on index after any forward step above, not on its value
				// when the method started.
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					// With a single entry, this switches entry 0 to itself.
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "SVD-Dragunov")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "AWM")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "M90")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "M24")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "RPG7")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "M79")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Sawed-off")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "SPAS-12")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Benelli-M4")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "P90")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "UMP45")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "MP5")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "MP7")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "CPW")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "SA80")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "PK-Machinegun")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "M249")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "MG4")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Minimi")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "M60")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Armsel-Striker")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Saiga-12")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "XM8")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "MG36")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "SteyrAUG")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Famas")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "M16")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "QBZ-95")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "AK47")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "AKS-74U")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
		}
	
	/// <summary>
	/// Two-pass swap for the four grenade names, invoked through GrenadeChange, with the same
	/// structure as Pistols.
	/// </summary>
	public virtual void Grenade()
	{
		// A selected grenade with any of the four names is replaced by the picked one, whichever
		// of the four it is.
		if (weapManager.SelectedWeapon.weaponName == "M84Grenade")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				// Example with 2 entries and the grenade at index 1: forward goes to (1 + 1) % 2 =
				// 0, then the second pass wraps 0 back to 1.
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "M34Grenade")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Frag-Grenade")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			if (weapManager.SelectedWeapon.weaponName == "Smoke-Grenade")
			{
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
				weapManager.allWeapons[weapManager.index] = newWeapon;
				weaponchanged = true;
				CancelAllInvoke();
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index+1) % weapManager.allWeapons.Count].gameObject));
				weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
			}
			
			// When no grenade is selected, this only moves index back one per repeat, until a
			// grenade is selected or the repeat is cancelled.
			if (WeaponToPick.name == "M84Grenade")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "M34Grenade")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Frag-Grenade")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			if (WeaponToPick.name == "Smoke-Grenade")
			{	
				if (weapManager.index > 0)
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[(weapManager.index-1)].gameObject));
					weapManager.index = weapManager.index - 1;
				}
				else
				{
					StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject, weapManager.allWeapons[(weapManager.allWeapons.Count-1)].gameObject));
					weapManager.index = weapManager.allWeapons.Count - 1;
				}
			}
			
	}
	
	/// <summary>
	/// Called every physics step for each overlapping trigger contact. When several pickups
	/// overlap, whichever is reported last in that step becomes the target.
	/// </summary>
	public virtual void OnTriggerStay(Collider weapon)
	{
		// Other tags are ignored, so other trigger colliders never change the target here.
		if (weapon.gameObject.tag == "PickUp")
			WeaponToPick = weapon.gameObject;
	}
	
	/// <summary>
	/// Leaving any PickUp collider clears the target, even if another pickup still overlaps; the
	/// next OnTriggerStay for that one sets it again.
	/// </summary>
	public virtual void OnTriggerExit(Collider weapon)
	{
		if (weapon.gameObject.tag == "PickUp")
		{
			WeaponToPick = null;
			// Resets the swap flag and stops any pending replace, so it cannot complete after the
			// player walks away.
			weaponchanged = false;
			CancelAllInvoke();
		}
	}
	
	/// <summary>
	/// Draws the pickup prompt and the message list. OnGUI can run several times per frame, once
	/// per GUI event, and each call advances the fade.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = guiStyle;
		
		//Display action text
		if (WeaponToPick)
		{
			// weapName keeps the last target's name after the target is cleared, so the label
			// stays readable while it fades out.
			weapName = WeaponToPick.name;
			// At a delta of 1/60 s the interpolation factor is about 0.167, so starting from 0 the
			// first call gives about 0.15 and later calls close the remaining gap to 0.9 by the
			// same fraction.
			color = Mathf.Lerp(color, 0.9F, Time.deltaTime * 10);
		}
		else
			color = Mathf.Lerp(color, 0, Time.deltaTime * 10);
		
		//Display pick up text
		GUI.backgroundColor = Color.black;
		
		//Fade pick up text
		Color fadeColor = GUI.color;
		// Only the alpha is changed, so the prompt box and label fade while keeping the current
		// GUI color.
		fadeColor.a = color;
		GUI.color = fadeColor;
			
			// Written only while the current newWeapon is not owned. Otherwise text keeps its
			// previous value, such as Full Ammo from Update.
			if (!weapManager.allWeapons.Contains(newWeapon))
				text = "PRESS KEY  F  TO PICKUP  " + weapName;
			
			//Show pick up box at the bottom of the screen
			GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height - 130, 307, 43), PickUpGUI, DefaultFont);
		
		// weapName is null until the first target is seen, so no label is drawn before then. The
		// box above is drawn on every call, at the faded alpha.
		if(weapName == null){
			
		}else GUI.Label(new Rect(Screen.width / 2 - 157, Screen.height - 119, 307, 43), "PRESS  F  TO PICKUP  " + weapName.ToUpper(), DefaultFont);
		
		//Set GUI alpha color
		Color guiColor = GUI.color; 
		// Messages are drawn at a fixed 0.6 alpha, whatever the prompt fade is.
		guiColor.a = 0.6F; 
		GUI.color = guiColor;
		
		//Pick up messages
		GUILayout.BeginArea(new Rect(10, Screen.height - actionsList.Count * 33 - 10, 300, Screen.height));
			// The area above puts its top so the list ends near the bottom edge: with 3 messages
			// on a 720-pixel screen it starts at 720 - 99 - 10 = 611, allowing 33 pixels per
			// 30-pixel box.
			GUILayout.BeginVertical();
				// Oldest message first, since new ones are appended to the end of actionsList.
				for (var i = 0; i < actionsList.Count; i++)
					GUILayout.Box(actionsList[i], GUILayout.Width(300), GUILayout.Height(30)); 
			// Begin and End calls must pair up within each OnGUI call, or Unity's GUI layout
			// reports an error.
			GUILayout.EndVertical();
		GUILayout.EndArea();
		
	}
}
