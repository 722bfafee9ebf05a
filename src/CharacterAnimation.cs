/*
 * Drives an Animator's bool parameters every frame from keyboard and mouse input, the
 * FPScontroller's grounded, crouch and prone flags, the weapon selected in WeaponManager, and
 * string flags polled from PlayerPrefs. Other code requests a stop, reload, weapon switch or
 * ladder change by storing "true" under a PlayerPrefs key; Update reads those keys, and each
 * handler writes "false" back so the request runs once. Timed actions are coroutines that raise a
 * bool, wait, lower it and set PunchAnimation back to true, which blocks new attacks until then.
 * Update also mirrors animator state outward by renaming two helper GameObjects and writing
 * PlayerPrefs keys. Start must run first, since Update uses the references it resolves.
 */
using UnityEngine;
using System.Collections;

// ************************************************** //

public enum Action 
{ 
	/// <summary>
	/// Chosen in Update from the controller's crouch and prone flags; only Stand and Crouch have
	/// animation branches.
	/// </summary>
	Stand, 
	Crouch, 
	Prone 
}

// ************************************************** //

[System.Serializable]
public class CharacterAnimation : MonoBehaviour 
{
	/// <summary>
	/// Its name is overwritten every frame with the highest-priority active locomotion bool, or
	/// "Null", so the name itself carries the current state.
	/// </summary>
	public GameObject animationSyncHelper;
	/// <summary>
	/// Renamed every frame like animationSyncHelper, but for hand, weapon and crouch bools,
	/// including combined names such as "Crouch+RifleHand".
	/// </summary>
	public GameObject animationSyncHelper2;
	/// <summary>
	/// Renamed every frame to the selected weapon's weaponName; every weapon check in Update
	/// compares this name, so it must be assigned.
	/// </summary>
	public GameObject activeWeapon;

	private FPScontroller fpsController;
	private WeaponManager weapManager;		

	/// <summary>
	/// Refreshed every frame from the selected weapon; isReload gates the hand-pose logic and
	/// grenadeLauncher.ammoCount blocks grenade and "Power" attacks at zero.
	/// </summary>
	public WeaponScript weaponScript;

	public Animator animator;
	private bool JumpInAir = false;
	
	private bool endCrouch;

	/// <summary>
	/// True while no timed action runs; cleared when an attack or reload starts and set again when
	/// its coroutine ends, and published every frame under the PlayerPrefs key "PunchAnimation".
	/// </summary>
	public bool PunchAnimation = true;	
	private Action action;
	
	/// <summary>
	/// These copies are refreshed from PlayerPrefs at the top of every Update, and only the exact
	/// string "true" triggers an action.
	/// </summary>
	public string			StopAll;
	public string			Reload_Prefs;
	public string			PistolSwitch_Prefs;
	public string			RifleSwitch_Prefs;
	
	public string			LadderEnable_Prefs;
	public string			LadderDisable_Prefs;

	/// <summary>
	/// When set, Update skips sprinting, the weapon hand-pose logic and most of the second helper's
	/// names.
	/// </summary>
	public bool isZombie = false;
	
	// ************************************************** //
	
	public virtual void Start() 
	{
		// The Animator must be on this same GameObject.
		animator = (Animator) GetComponent("Animator");
		// FindWithTag returns null when no object has the tag, and the chained GetComponent then
		// throws.
		fpsController = GameObject.FindWithTag("Player").GetComponent<FPScontroller>();
		// Update null-checks weapManager, but this line still needs an object tagged
		// WeaponManager.
		weapManager = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>();
	}
	
	// ************************************************** //	
	
	public virtual void StopAllF() 
	{
		// Clears every animator bool this class uses, Ladder included.
		animator.SetBool("Bool_Up", false);
		animator.SetBool("Extra_Run", false);
		animator.SetBool("Bool_Left", false);
		animator.SetBool("Bool_Right", false);
		animator.SetBool("Bool_Down", false);
		animator.SetBool("Jump", false);
		animator.SetBool("Crouch", false);
		animator.SetBool("Crouch_Move", false);
		animator.SetBool("Gangnam_Style", false);
		animator.SetBool("Knife", false);
		animator.SetBool("Grenade", false);
		animator.SetBool("Reload", false);
		animator.SetBool("PistolHand", false);
		animator.SetBool("RifleHand", false);
		animator.SetBool("OnlyHand", false);
		animator.SetBool("RifleSwitch", false);
		animator.SetBool("PistolSwitch", false);
		animator.SetBool("Ladder", false);
		
		// Writing "false" consumes the request so Update does not call this again next frame.
		PlayerPrefs.SetString("StopAll", "false");
	}
	
	// ************************************************** //
	
	public virtual void TriggerAnimatorBool(string name) 
	{
		// Only the final value within a frame matters, so on the ground the bool ends false and
		// only while airborne it ends true; from the grounded Stand branch this always leaves Jump
		// false.
		animator.SetBool(name, true);
		if (fpsController.grounded)
			animator.SetBool(name, false);
		else
			animator.SetBool(name, true);
	}

	// ************************************************** //
	
	public virtual IEnumerator Punch(string name) 
	{
		// Clears Jump before the attack; Update passes "Knife", so punches reuse the Knife
		// animator bool for 1.5 seconds.
		animator.SetBool("Jump", false);
		animator.SetBool(name, true);
		yield return new WaitForSeconds(1.5f);
		animator.SetBool(name, false);
		
		PunchAnimation = true;
	}
	
	// ************************************************** //
	
	public virtual IEnumerator Knife(string name) 
	{
		// Lowering then raising in the same frame leaves the bool true, held for 0.7 seconds.
		animator.SetBool(name, false);
		animator.SetBool(name, true);
		
		yield return new WaitForSeconds(0.7f);
		animator.SetBool(name, false);
		
		PunchAnimation = true;
	}
	
	/// <summary>
	/// Same pattern as Knife, held for 1.9 seconds.
	/// </summary>
	public virtual IEnumerator Grenade(string name) 
	{
		animator.SetBool(name, false);
		animator.SetBool(name, true);
		
		yield return new WaitForSeconds(1.9f);
		animator.SetBool(name, false);
		
		PunchAnimation = true;
	}
	
	// ************************************************** //
	
	public virtual IEnumerator Reload(string name) 
	{
		// Consumes the request key first so the next Update does not start a second coroutine
		// while this one waits.
		PlayerPrefs.SetString("Reload_Prefs", "false");
		
		animator.SetBool(name, false);
		animator.SetBool(name, true);
		
		yield return new WaitForSeconds(2.0f);
		animator.SetBool(name, false);
		
		PunchAnimation = true;
	}
	
	
	// ************************************************** //
	
	public virtual IEnumerator RifleSwitch(string name) 
	{
		// Same pattern, held for 1.0 second; PunchAnimation is set true at the end whatever its
		// earlier value.
		PlayerPrefs.SetString("RifleSwitch_Prefs", "false");
		
		animator.SetBool(name, false);
		animator.SetBool(name, true);	
		
		yield return new WaitForSeconds(1.0f);
		animator.SetBool(name, false);
		
		PunchAnimation = true;
	}
	
	// ************************************************** //
	
	public virtual IEnumerator PistolSwitch(string name) 
	{
		// Same pattern, held for 0.7 seconds.
		PlayerPrefs.SetString("PistolSwitch_Prefs", "false");
		
		animator.SetBool(name, false);
		animator.SetBool(name, true);	
		
		yield return new WaitForSeconds(0.7f);
		animator.SetBool(name, false);

		PunchAnimation = true;
	}
	
	// ************************************************** //
	
	public virtual void LadderEnable() 
	{
		// Ladder stays raised until LadderDisable or StopAllF; while it is true the airborne
		// branch of Update clears every other bool.
		PlayerPrefs.SetString("LadderEnable_Prefs", "false");
		animator.SetBool("Ladder", true);
	}
	
	public virtual void LadderDisable() 
	{
		PlayerPrefs.SetString("LadderDisable_Prefs", "false");
		animator.SetBool("Ladder", false);
	}
	
	// ************************************************** //
	
	public virtual void Update() 
	{
		// StopAll is handled before the other requests, so a reload asked for in the same frame
		// still starts after the clear.
		StopAll					= PlayerPrefs.GetString("StopAll");
		
		Reload_Prefs			= PlayerPrefs.GetString("Reload_Prefs");
		PistolSwitch_Prefs		= PlayerPrefs.GetString("PistolSwitch_Prefs");
		RifleSwitch_Prefs		= PlayerPrefs.GetString("RifleSwitch_Prefs");
		
		LadderEnable_Prefs		= PlayerPrefs.GetString("LadderEnable_Prefs");
		LadderDisable_Prefs		= PlayerPrefs.GetString("LadderDisable_Prefs");
		
		if (StopAll == "true")
			StopAllF();
			
		if (Reload_Prefs == "true")
		{
			// Closing the gate here makes attack clicks ignored for the 2 second reload.
			PunchAnimation = false;
			StartCoroutine(Reload("Reload"));
		}
		
		if (PistolSwitch_Prefs == "true")
			StartCoroutine(PistolSwitch("PistolSwitch"));
			
		if (RifleSwitch_Prefs == "true")
			StartCoroutine(RifleSwitch("RifleSwitch"));
			
		if (LadderEnable_Prefs == "true")
			LadderEnable();
			
		if (LadderDisable_Prefs == "true")
			LadderDisable();
			
			
		if (PunchAnimation)
			PlayerPrefs.SetString("PunchAnimation", "true");
		else
			PlayerPrefs.SetString("PunchAnimation", "false");
		// Uses Unity's object truth test, which is false for null or destroyed objects.
		if (weapManager && weapManager.SelectedWeapon)
		{
			activeWeapon.name = weapManager.SelectedWeapon.weaponName;
			PlayerPrefs.SetString("activeWeapon", weapManager.SelectedWeapon.weaponName);
		}
		
		// These are separate keys from the *_Prefs request keys; each paired check covers both
		// cases, so each key always equals the current animator bool.
		if (!isZombie)
		{
			if (animator.GetBool("PistolSwitch"))
				PlayerPrefs.SetString("PistolSwitch", "true");
				
			if (animator.GetBool("RifleSwitch"))
				PlayerPrefs.SetString("RifleSwitch", "true");
				
			if (animator.GetBool("Reload"))
				PlayerPrefs.SetString("Reload", "true");
				
			if (!animator.GetBool("PistolSwitch"))
				PlayerPrefs.SetString("PistolSwitch", "false");
				
			if (!animator.GetBool("RifleSwitch"))
				PlayerPrefs.SetString("RifleSwitch", "false");
				
			if (!animator.GetBool("Reload"))
				PlayerPrefs.SetString("Reload", "false");
		}

		if (weapManager && weapManager.SelectedWeapon)
			weaponScript = weapManager.SelectedWeapon.GetComponent<WeaponScript>();

		// With both crouch and prone true no branch matches and action keeps its previous value,
		// which starts as Stand.
		if (!fpsController.crouch && !fpsController.prone)
			action = Action.Stand;
		else if (fpsController.crouch && !fpsController.prone)
			action = Action.Crouch;
		else if (!fpsController.crouch && fpsController.prone)
			action = Action.Prone;
					
		fpsController.canControl = true;

		// Later checks overwrite earlier ones, so the priority is Jump, Ladder, Extra_Run,
		// Bool_Up, Bool_Down, Bool_Right, Bool_Left; with Bool_Up and Extra_Run both true the name
		// becomes "Extra_Run".
		if (animator.GetBool("Bool_Left"))
			animationSyncHelper.name = "Bool_Left";
			
		if (animator.GetBool("Bool_Right"))
			animationSyncHelper.name = "Bool_Right";
			
		if (animator.GetBool("Bool_Down"))
			animationSyncHelper.name = "Bool_Down";
			
		if (animator.GetBool("Bool_Up"))
			animationSyncHelper.name = "Bool_Up";
			
		if (animator.GetBool("Extra_Run"))
			animationSyncHelper.name = "Extra_Run";
		
		if (animator.GetBool("Ladder"))
			animationSyncHelper.name = "Ladder";
		
		if (animator.GetBool("Jump"))
			animationSyncHelper.name = "Jump";

		// Same last-wins order for the second helper; Knife, Crouch and Crouch_Move are checked
		// for zombies too and override the hand names.
		if (!isZombie)
		{	
			if (animator.GetBool("RifleHand"))
				animationSyncHelper2.name = "RifleHand";
			
			if (animator.GetBool("PistolHand"))
				animationSyncHelper2.name = "PistolHand";
			
			if (animator.GetBool("OnlyHand"))
				animationSyncHelper2.name = "OnlyHand";
				
			if (animator.GetBool("PistolSwitch"))
				animationSyncHelper2.name = "PistolSwitch";
				
			if (animator.GetBool("RifleSwitch"))
				animationSyncHelper2.name = "RifleSwitch";
			
			if (animator.GetBool("Reload"))
				animationSyncHelper2.name = "Reload";
				
			if (animator.GetBool("Grenade"))
				animationSyncHelper2.name = "Grenade";
		}
			
		if (animator.GetBool("Knife"))
			animationSyncHelper2.name = "Knife";
			
		if (animator.GetBool("Crouch"))
			animationSyncHelper2.name = "Crouch";
			
		if (animator.GetBool("Crouch_Move"))
			animationSyncHelper2.name = "Crouch_Move";
		//=========================================== NULL =========================================//
		if (
			animator.GetBool("Jump") == false 				&&
			animator.GetBool("Bool_Left") == false 		&&
			animator.GetBool("Bool_Right") == false 	&&
			animator.GetBool("Bool_Down") == false 		&&
			animator.GetBool("Bool_Up") == false 			&&
			animator.GetBool("Extra_Run") == false 		&&
			animator.GetBool("Ladder") == false
			)
		{
			// Fallback when no locomotion bool is set.
			animationSyncHelper.name = "Null";
		}
		
		if (!isZombie)
		{
			if (
				animator.GetBool("PistolSwitch") == false 		&&
				animator.GetBool("RifleSwitch") == false 		&&
				animator.GetBool("OnlyHand") == false 				&&
				animator.GetBool("RifleHand") == false 				&&
				animator.GetBool("PistolHand") == false 			&&
				animator.GetBool("Reload") == false 					&&
				animator.GetBool("Grenade") == false 					&&
				animator.GetBool("Knife") == false 						&&
				animator.GetBool("Crouch_Move") == false 			&&
				animator.GetBool("Crouch") == false 							
				)
			{
				// Fallback for non-zombies; zombies use the shorter list below because only those
				// three bools are named for them above.
				animationSyncHelper2.name = "Null";
			}
		}
		else
		if (
			isZombie == true 																&&
			animator.GetBool("Knife") == false 							&&
			animator.GetBool("Crouch_Move") == false 				&&
			animator.GetBool("Crouch") == false							
			)
			{
				animationSyncHelper2.name = "Null";
			}			

		//=========================================== NULL =========================================//
		
		if (animator.GetBool("Crouch_Move") && animator.GetBool("Crouch") && animator.GetBool("RifleHand"))
			animationSyncHelper2.name = "Crouch+RifleHand+Crouch_Move";
		else
			if (animator.GetBool("Crouch") && animator.GetBool("RifleHand"))
				animationSyncHelper2.name = "Crouch+RifleHand";

		// Each combined name overrides the single names set above, and later groups overwrite
		// earlier ones, so the pistol group beats the rifle group and the switch groups come last.
		if (animator.GetBool("Crouch_Move") && animator.GetBool("Crouch") && animator.GetBool("PistolHand"))
			animationSyncHelper2.name = "Crouch+PistolHand+Crouch_Move";
		else
			if (animator.GetBool("Crouch") && animator.GetBool("PistolHand"))
				animationSyncHelper2.name = "Crouch+PistolHand";
				
		if (animator.GetBool("Crouch_Move") && animator.GetBool("Crouch") && animator.GetBool("OnlyHand"))
			animationSyncHelper2.name = "Crouch+OnlyHand+Crouch_Move";
		else
			if (animator.GetBool("Crouch") && animator.GetBool("OnlyHand"))
				animationSyncHelper2.name = "Crouch+OnlyHand";
				
		// With Crouch, OnlyHand and Knife all true, the "Crouch+OnlyHand" name from the previous
		// group is replaced by "Crouch+OnlyHand+Knife".
		if (animator.GetBool("Crouch_Move") && animator.GetBool("Crouch") && animator.GetBool("OnlyHand") && animator.GetBool("Knife"))
			animationSyncHelper2.name = "Crouch+OnlyHand+Knife+Crouch_Move";
		else
			if (animator.GetBool("Crouch") && animator.GetBool("OnlyHand") && animator.GetBool("Knife"))
				animationSyncHelper2.name = "Crouch+OnlyHand+Knife";
		
		if (animator.GetBool("Crouch_Move") && animator.GetBool("Crouch") && animator.GetBool("OnlyHand") && animator.GetBool("Grenade"))
			animationSyncHelper2.name = "Crouch+OnlyHand+Grenade+Crouch_Move";
		else
			if (animator.GetBool("Crouch") && animator.GetBool("OnlyHand") && animator.GetBool("Grenade"))
				animationSyncHelper2.name = "Crouch+OnlyHand+Grenade";
				
		if (animator.GetBool("Crouch_Move") && animator.GetBool("Crouch") && animator.GetBool("Reload"))
			animationSyncHelper2.name = "Crouch+Crouch_Move+Reload";
		else
			if (animator.GetBool("Crouch") && animator.GetBool("Reload"))
				animationSyncHelper2.name = "Crouch+Reload";
				
		if (animator.GetBool("Crouch_Move") && animator.GetBool("Crouch") && animator.GetBool("RifleSwitch"))
			animationSyncHelper2.name = "Crouch+Crouch_Move+RifleSwitch";
		else
			if (animator.GetBool("Crouch") && animator.GetBool("RifleSwitch"))
				animationSyncHelper2.name = "Crouch+RifleSwitch";
				
		if (animator.GetBool("Crouch_Move") && animator.GetBool("Crouch") && animator.GetBool("PistolSwitch"))
			animationSyncHelper2.name = "Crouch+Crouch_Move+PistolSwitch";
		else
			if (animator.GetBool("Crouch") && animator.GetBool("PistolSwitch"))
				animationSyncHelper2.name = "Crouch+PistolSwitch";	
		//=========================================== WEAPONS =========================================//
		
		if (weaponScript && weaponScript.isReload == false)
		{		
			// Runs only while a weaponScript exists and is not reloading; zombies leave hand poses
			// untouched, while the else branch below clears both poses during a reload or with no
			// weaponScript.
			if (!isZombie)
			{	
				// Pistol-grip names; during a Reload, PistolHand is not raised but also not
				// cleared.
				if (
					activeWeapon.name == "CPW" 					|| 
					activeWeapon.name == "Sawed-off" 		|| 
					activeWeapon.name == "P90" 					|| 
					activeWeapon.name == "MP7" 					|| 
					activeWeapon.name == "Magnum357" 		||
					activeWeapon.name == "DesertEagle" 	||
					activeWeapon.name == "Beretta-M9" 	||
					activeWeapon.name == "Remington51" 	||
					activeWeapon.name == "M1911"				||
					activeWeapon.name == "Colt-SSP"
					)
				{
					if (animator.GetBool("Reload") == false)
						animator.SetBool("PistolHand", true);
				}
				else
					animator.SetBool("PistolHand", false);
				
				// Melee and grenade names use the empty-hand pose.
				if (activeWeapon.name == "Knife" 							||
					activeWeapon.name == "Cleaver" 						|| 
					activeWeapon.name == "M84Grenade" 				||
					activeWeapon.name == "M34Grenade" 				||
					activeWeapon.name == "Frag-Grenade" 			||
					activeWeapon.name == "Smoke-Grenade" 
					)
					
					animator.SetBool("OnlyHand", true);
				else
					animator.SetBool("OnlyHand", false);
			
				// RifleHand is the fallback for every name outside both lists, including "Punch"
				// and "Power".
				if (
					activeWeapon.name == "Knife" 							||
					activeWeapon.name == "Cleaver" 						|| 
					activeWeapon.name == "M84Grenade" 				||
					activeWeapon.name == "M34Grenade" 				||
					activeWeapon.name == "Frag-Grenade" 			||
					activeWeapon.name == "Smoke-Grenade" 			||
					
					activeWeapon.name == "CPW" 								|| 
					activeWeapon.name == "Sawed-off" 					|| 
					activeWeapon.name == "P90" 								|| 
					activeWeapon.name == "MP7" 								|| 
					activeWeapon.name == "Magnum357" 					||
					activeWeapon.name == "DesertEagle" 				||
					activeWeapon.name == "Beretta-M9" 				||
					activeWeapon.name == "Remington51" 				||
					activeWeapon.name == "M1911" 							||
					activeWeapon.name == "Colt-SSP" 			
					)
					animator.SetBool("RifleHand", false);
				else
				{
					if (animator.GetBool("Reload") == false)
						animator.SetBool("RifleHand", true);
				}
			}
		}
		else
		{
			animator.SetBool("PistolHand", false);
			animator.SetBool("RifleHand", false);
		}
		
		
		// A left click with a knife or cleaver starts the knife animation only while no timed
		// action runs.
		if (Input.GetMouseButtonDown(0))
		if (activeWeapon.name == "Knife" || activeWeapon.name == "Cleaver")		
		if (PunchAnimation == true)
		{
			PunchAnimation = false;
			StartCoroutine(Knife("Knife"));
		}
		
		if (Input.GetMouseButtonDown(0))
		if (activeWeapon.name == "M84Grenade" 		||
				activeWeapon.name == "M34Grenade" 		||
				activeWeapon.name == "Frag-Grenade" 	||
				activeWeapon.name == "Smoke-Grenade")		
		if (PunchAnimation == true)
		{
			// Since the name is already one of the four grenades, this is true exactly when
			// ammoCount is 0; weaponScript must be non-null here.
			bool outOfGrenades =
				(weaponScript.grenadeLauncher.ammoCount == 0 && activeWeapon.name == "Smoke-Grenade") ||
				(weaponScript.grenadeLauncher.ammoCount == 0 && activeWeapon.name == "Frag-Grenade") ||
				(weaponScript.grenadeLauncher.ammoCount == 0 && activeWeapon.name == "M34Grenade") ||
				(weaponScript.grenadeLauncher.ammoCount == 0 && activeWeapon.name == "M84Grenade");
				
			if (!outOfGrenades)
			{
				PunchAnimation = false;
				StartCoroutine(Grenade("Grenade"));
			}
		}
		// Punch and Power attacks are ignored while LeftShift is held; Power is also blocked at
		// zero ammo, and both play Punch with the Knife bool.
		if (!Input.GetKey(KeyCode.LeftShift))
		if (Input.GetMouseButtonDown(0))
		if (activeWeapon.name == "Punch" || activeWeapon.name == "Power")
		if (PunchAnimation == true)
		{	
			if (!(weaponScript.grenadeLauncher.ammoCount == 0 && activeWeapon.name == "Power"))
			{
				PunchAnimation = false;
				StartCoroutine(Punch("Knife"));
			}
		}
		

		// If grounded
		if (fpsController.grounded)
		{
			// Cleared on every grounded frame; the Crouch branch raises Crouch again in the same
			// frame.
			animator.SetBool("Jump", false);
			animator.SetBool("Crouch", false);
			animator.SetBool("Crouch_Move", false);

			// Stand ******************************/
			if (action == Action.Stand)
			{			
				// Each held direction raises its bool; with LeftShift (non-zombie) it raises
				// Extra_Run and drops that direction instead; holding W, S and Shift ends with
				// Bool_Up false, Bool_Down true and Extra_Run false, since S clears Extra_Run
				// last.
				if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
				{
					animator.SetBool("Bool_Up", true);
					
					if (!isZombie)
					if (Input.GetKey(KeyCode.LeftShift))
					{
						animator.SetBool("Extra_Run", true);
						animator.SetBool("Bool_Up", false);
					}
					else
						animator.SetBool("Extra_Run", false);
				}
				else
				{
					// Releasing W clears Extra_Run as well, whereas releasing A or D clears only
					// their own bool.
					animator.SetBool("Bool_Up", false);
					animator.SetBool("Extra_Run", false);
				}
				
				if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
				{
					animator.SetBool("Bool_Left", true);
					
					if (!isZombie)
					if (Input.GetKey(KeyCode.LeftShift))
					{
						animator.SetBool("Extra_Run", true);
						animator.SetBool("Bool_Left", false);
					}
					else
						animator.SetBool("Extra_Run", false);
				}
				else
					animator.SetBool("Bool_Left", false);
					
				if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
				{
					animator.SetBool("Bool_Right", true);

					if (!isZombie)
					if (Input.GetKey(KeyCode.LeftShift))
					{
						animator.SetBool("Extra_Run", true);
						animator.SetBool("Bool_Right", false);
					}
					else
						animator.SetBool("Extra_Run", false);
				}
				else
					animator.SetBool("Bool_Right", false);
				
				if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
				{
					animator.SetBool("Bool_Down", true);
					animator.SetBool("Extra_Run", false);
				}
				else
				{
					animator.SetBool("Bool_Down", false);
				}
				//==========================================================//
				if (Input.GetKey(KeyCode.Space))
					TriggerAnimatorBool("Jump");
			}
			// Crouch
			if (action == Action.Crouch)
			{
				// Any movement key raises Crouch_Move and clears the four direction bools.
				animator.SetBool("Crouch", true);


				if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
				{
					animator.SetBool("Crouch_Move", true);
					animator.SetBool("Bool_Up", false);
					animator.SetBool("Bool_Left", false);
					animator.SetBool("Bool_Right", false);
					animator.SetBool("Bool_Down", false);
				}
				
				if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
				{
					animator.SetBool("Crouch_Move", true);
					animator.SetBool("Bool_Up", false);
					animator.SetBool("Bool_Left", false);
					animator.SetBool("Bool_Right", false);
					animator.SetBool("Bool_Down", false);
				}

				if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
				{
					animator.SetBool("Crouch_Move", true);
					animator.SetBool("Bool_Up", false);
					animator.SetBool("Bool_Left", false);
					animator.SetBool("Bool_Right", false);
					animator.SetBool("Bool_Down", false);
				}
				
				if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
				{
					animator.SetBool("Crouch_Move", true);
					animator.SetBool("Bool_Up", false);
					animator.SetBool("Bool_Left", false);
					animator.SetBool("Bool_Right", false);
					animator.SetBool("Bool_Down", false);
				}
				
				
					
				// Crouch_Move also needs the controller to report Walking; holding a key while not
				// moving leaves it false.
				if (!fpsController.Walking)
					animator.SetBool("Crouch_Move", false);
			}
		}
		else
		{
			// Extra ******************************/
			if (animator.GetBool("Ladder"))
			{
				// Airborne on a ladder everything but Ladder is cleared; airborne otherwise,
				// TriggerAnimatorBool leaves Jump true because the controller is not grounded.
				animator.SetBool("Bool_Up", false);
				animator.SetBool("Extra_Run", false);
				animator.SetBool("Bool_Left", false);
				animator.SetBool("Bool_Right", false);
				animator.SetBool("Bool_Down", false);
				animator.SetBool("Jump", false);
				animator.SetBool("Crouch", false);
				animator.SetBool("Crouch_Move", false);
				animator.SetBool("Gangnam_Style", false);
				animator.SetBool("Knife", false);
				animator.SetBool("Grenade", false);
				animator.SetBool("Reload", false);
				animator.SetBool("PistolHand", false);
				animator.SetBool("RifleHand", false);
				animator.SetBool("OnlyHand", false);
				animator.SetBool("RifleSwitch", false);
				animator.SetBool("PistolSwitch", false);
			}
			else
			
			//================= Jump =================//
			TriggerAnimatorBool("Jump");
		}
	}
}
