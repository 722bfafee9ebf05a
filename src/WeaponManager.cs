/*
 * Manages a first-person weapon set held as a list of weapon scripts, showing one at a time and
 * switching between them with the scroll wheel or number keys 1 to 4. Each frame, Update reloads
 * loadout and game-mode strings from PlayerPrefs, folds them into four slot flags, and writes
 * those flags back. SwitchWeapons is a coroutine that does each switch: it deactivates the current
 * object, activates the next, plays a take-in sound, and locks number-key input for a short time
 * through canSwitch. A number key starts a repeating invoke (Knife, Pistols, Riffles or Grenade)
 * that steps the shared index backward until the selected weapon's name belongs to that group,
 * then cancels all four invokes. These group methods and SwitchWeapons work on weapManager, the
 * instance found by tag in Start, rather than directly on this instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// RequireComponent guarantees the AudioSource that TakeFirstWeapon and SwitchWeapons play clips
/// through with the audio shortcut.
/// </summary>
[System.Serializable]
[RequireComponent (typeof(AudioSource))]
[AddComponentMenu("FPS system/Weapon System/WeaponManager")]
public class WeaponManager : MonoBehaviour
{
	/// <summary>
	/// Refreshed in Update from weapManager's selected weapon whenever both exist.
	/// </summary>
	private WeaponScript weaponScript;
	/// <summary>
	/// Assigned in Start by tag lookup, so it is still null during Awake. The group methods and
	/// SwitchWeapons read and move its list, index and SelectedWeapon, which are this component's
	/// own only if the tagged object holds this component.
	/// </summary>
	private WeaponManager weapManager;
	/// <summary>
	/// Ordered weapon list. index points into it, and both scroll and slot stepping wrap around its
	/// ends. Awake indexes it at once, so it must hold more than index entries or Awake throws.
	/// </summary>
	public List<WeaponScript> allWeapons = new List<WeaponScript>();
	/// <summary>
	/// Seconds added after the fixed 0.05 s wait in SwitchWeapons before canSwitch is restored and
	/// number keys work again.
	/// </summary>
	public float SwitchTime = 0.15f;
	[HideInInspector]
	public WeaponScript SelectedWeapon;
	/// <summary>
	/// Shared cursor into allWeapons. Its Inspector value picks the weapon Awake shows first. After
	/// that, scroll handling and the group methods change it and keep it in 0..Count-1 by wrapping.
	/// </summary>
	public int index;
	/// <summary>
	/// Played by TakeFirstWeapon, and by SwitchWeapons for every weapon not named Knife or Cleaver.
	/// </summary>
	public AudioClip takeInAudio;
	public AudioClip knifetakeInAudio;

	GameObject defaultPrimaryWeap;
	GameObject defaultSecondaryWeap;
	/// <summary>
	/// Gates number-key switching only. SwitchWeapons clears it when it starts and sets it again
	/// after its waits; TakeFirstWeapon also sets it. Scroll-wheel switching does not read it.
	/// </summary>
	bool canSwitch;
	/// <summary>
	/// Set true whenever a scroll or group switch is made; nothing in this class clears it.
	/// </summary>
	public bool weaponchanged;
	/// <summary>
	/// Becomes true one second of scaled time after Awake, through WaitToContinue.
	/// </summary>
	public bool cancontinue;

	//Weapon Preference Settings
	public string PunchAnimation;
	public string activeWeapon;
	public Animator animator;
	/// <summary>
	/// Set true on every switch request made from Update.
	/// </summary>
	public bool DisableMultiSound;
	/// <summary>
	/// One-sound gate for SwitchWeapons. Each switch request sets it false. The first SwitchWeapons
	/// coroutine to reach its sound step plays one clip and sets it true, so several coroutines
	/// started by one request play a single sound.
	/// </summary>
	public bool DisableMultiSound_Temp = true;
	/// <summary>
	/// Mirrors of PlayerPrefs strings, reloaded every Update. A weapon counts as owned only when
	/// its string equals "True" exactly, with a capital T.
	/// </summary>
	public string CurrentWeapons; 
	public string Knife_Prefs;
	public string Cleaver_Prefs;
	public string AK47_Prefs;
	public string AKS74U_Prefs;
	public string ArmselStriker_Prefs;
	public string AWM_Prefs;
	public string BenelliM4_Prefs;
	public string BerettaM9_Prefs;
	public string ColtSSP_Prefs;
	public string CPW_Prefs;
	public string DesertEagle_Prefs;
	public string Famas_Prefs;
	public string FragGrenade_Prefs;
	public string M16_Prefs;
	public string M24_Prefs;
	public string M34Grenade_Prefs;
	public string M60_Prefs;
	public string M79_Prefs;
	public string M84Grenade_Prefs;
	public string M90_Prefs;
	public string M110SASS_Prefs;
	public string M249_Prefs;
	public string M1911_Prefs;
	public string Magnum357_Prefs;
	public string MG4_Prefs;
	public string MG36_Prefs;
	public string Minimi_Prefs;
	public string MP5_Prefs;
	public string MP7_Prefs;
	public string P90_Prefs;
	public string PKMachinegun_Prefs;
	public string QBZ95_Prefs;
	public string Remington51_Prefs;
	public string RPG7_Prefs;
	public string SA80_Prefs;
	public string Saiga12_Prefs;
	public string Sawedoff_Prefs;
	public string SmokeGrenade_Prefs;
	public string SPAS12_Prefs;
	public string SteyrAUG_Prefs;
	public string SVDDragunov_Prefs;
	public string UMP45_Prefs;
	public string XM8_Prefs;
	/// <summary>
	/// Slot flags derived in Update from the owned-weapon strings and the game mode. When Update
	/// gets past its early returns, the human branch writes all four back to PlayerPrefs as "True"
	/// or "False", and the zombie branch writes slots 1 and 2.
	/// </summary>
	public bool Slot1_Prefs;
	public bool Slot2_Prefs;
	public bool Slot3_Prefs;
	public bool Slot4_Prefs;
	/// <summary>
	/// Read from PlayerPrefs each frame. The values ROCKET and SNIPER override the slot flags.
	/// </summary>
	public string gameMode;
	/// <summary>
	/// Compared with "True" to choose the zombie branch, which handles only slots 1 and 2.
	/// </summary>
	public string playerZombie;

	/// <summary>
	/// Runs after every Awake, so weapManager is not yet available to Awake or TakeFirstWeapon. If
	/// no object carries the WeaponManager tag, the GetComponent call on the lookup result fails.
	/// </summary>
	void Start ()
	{  
		// String-based GetComponent with an as cast; animator stays null when no Animator is
		// attached.
		animator = GetComponent ("Animator") as Animator;
		weapManager = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>();
	}
    
	/// <summary>
	/// Starts from a known state. Every child object and every listed weapon is deactivated, then
	/// only allWeapons[index] is activated and selected. Deactivation must come first; if the order
	/// were reversed, a listed weapon that is also a child would be switched off again. An empty
	/// list or an out-of-range index throws here.
	/// </summary>
	void Awake ()
	{
		//Deactivate all weapons
		for(int j = 0; j<transform.childCount; j++)
			transform.GetChild(j).gameObject.SetActive(false);
		// Also covers listed weapons that are not direct children of this transform.
		for(int i =0;i < allWeapons.Count;i++)
			allWeapons[i].gameObject.SetActive(false);

		//Take the first weapon
		TakeFirstWeapon(allWeapons[index].gameObject);
		// Starts the one-second delay that raises cancontinue.
		StartCoroutine(WaitToContinue());
	}

	/// <summary>
	/// Runs every frame in a fixed order: reload preference strings, derive slot flags, apply
	/// game-mode overrides, then handle scroll and number-key input. Input is handled only while
	/// time is running and at least two weapons exist. Preference reading and slot derivation still
	/// happen while paused.
	/// </summary>
	void Update ()
	{	
		// Every key is read again each frame, so changes written to PlayerPrefs elsewhere apply on
		// the next frame. A missing key reads as an empty string and counts as not owned.
		playerZombie = PlayerPrefs.GetString("PlayerIsZombie");
		gameMode = PlayerPrefs.GetString("gameMode");
		CurrentWeapons  = PlayerPrefs.GetString("CurrentWeapons");
		Knife_Prefs = PlayerPrefs.GetString("Knife_Prefs");
		Cleaver_Prefs = PlayerPrefs.GetString("Cleaver_Prefs");
		AK47_Prefs = PlayerPrefs.GetString("AK47_Prefs");
		AKS74U_Prefs = PlayerPrefs.GetString("AKS74U_Prefs");
		ArmselStriker_Prefs = PlayerPrefs.GetString("ArmselStriker_Prefs");
		AWM_Prefs = PlayerPrefs.GetString("AWM_Prefs");
		BenelliM4_Prefs = PlayerPrefs.GetString("BenelliM4_Prefs");
		BerettaM9_Prefs = PlayerPrefs.GetString("BerettaM9_Prefs");
		ColtSSP_Prefs = PlayerPrefs.GetString("ColtSSP_Prefs");
		CPW_Prefs = PlayerPrefs.GetString("CPW_Prefs");
		DesertEagle_Prefs = PlayerPrefs.GetString("DesertEagle_Prefs");
		Famas_Prefs = PlayerPrefs.GetString("Famas_Prefs");
		FragGrenade_Prefs = PlayerPrefs.GetString("FragGrenade_Prefs");
		M16_Prefs = PlayerPrefs.GetString("M16_Prefs");
		M24_Prefs = PlayerPrefs.GetString("M24_Prefs");
		M34Grenade_Prefs = PlayerPrefs.GetString("M34Grenade_Prefs");
		M60_Prefs = PlayerPrefs.GetString("M60_Prefs");
		M79_Prefs = PlayerPrefs.GetString("M79_Prefs");
		M84Grenade_Prefs = PlayerPrefs.GetString("M84Grenade_Prefs");
		M90_Prefs = PlayerPrefs.GetString("M90_Prefs");
		M110SASS_Prefs = PlayerPrefs.GetString("M110SASS_Prefs");
		M249_Prefs = PlayerPrefs.GetString("M249_Prefs");
		M1911_Prefs = PlayerPrefs.GetString("M1911_Prefs");
		Magnum357_Prefs = PlayerPrefs.GetString("Magnum357_Prefs");
		MG4_Prefs = PlayerPrefs.GetString("MG4_Prefs");
		MG36_Prefs = PlayerPrefs.GetString("MG36_Prefs");
		Minimi_Prefs = PlayerPrefs.GetString("Minimi_Prefs");
		MP5_Prefs = PlayerPrefs.GetString("MP5_Prefs");
		MP7_Prefs = PlayerPrefs.GetString("MP7_Prefs");
		P90_Prefs = PlayerPrefs.GetString("P90_Prefs");
		PKMachinegun_Prefs = PlayerPrefs.GetString("PKMachinegun_Prefs");
		QBZ95_Prefs = PlayerPrefs.GetString("QBZ95_Prefs");
		Remington51_Prefs = PlayerPrefs.GetString("Remington51_Prefs");
		RPG7_Prefs = PlayerPrefs.GetString("RPG7_Prefs");
		SA80_Prefs = PlayerPrefs.GetString("SA80_Prefs");
		Saiga12_Prefs = PlayerPrefs.GetString("Saiga12_Prefs");
		Sawedoff_Prefs = PlayerPrefs.GetString("Sawedoff_Prefs");
		SmokeGrenade_Prefs = PlayerPrefs.GetString("SmokeGrenade_Prefs");
		SPAS12_Prefs = PlayerPrefs.GetString("SPAS12_Prefs");
		SteyrAUG_Prefs = PlayerPrefs.GetString("SteyrAUG_Prefs");
		SVDDragunov_Prefs = PlayerPrefs.GetString("SVDDragunov_Prefs");
		UMP45_Prefs = PlayerPrefs.GetString("UMP45_Prefs");
		XM8_Prefs = PlayerPrefs.GetString("XM8_Prefs");   


		//Loadout Preferences
		if(Knife_Prefs == "True") Slot1_Prefs = true;  
		// Each slot flag is an OR over its group, so any one owned weapon sets it. These lines
		// only ever assign true, so a flag keeps a true value from earlier frames even after the
		// strings change. Only the game-mode blocks below assign false.
		if(Cleaver_Prefs == "True") Slot1_Prefs = true;

		// Slot 2 group, six names.
		if(Remington51_Prefs == "True") Slot2_Prefs = true;
		if(M1911_Prefs == "True") Slot2_Prefs = true;
		if(BerettaM9_Prefs == "True") Slot2_Prefs = true;
		if(DesertEagle_Prefs == "True") Slot2_Prefs = true;
		if(Magnum357_Prefs == "True") Slot2_Prefs = true;
		if(ColtSSP_Prefs == "True") Slot2_Prefs = true;
		
		// Slot 3 group. RPG7 and M79 are added to it after the slot 4 checks, and AKS74U is tested
		// twice with the same effect.
		if(XM8_Prefs == "True") Slot3_Prefs = true;
		if(MG36_Prefs == "True") Slot3_Prefs = true;
		if(SteyrAUG_Prefs == "True") Slot3_Prefs = true;
		if(Famas_Prefs == "True") Slot3_Prefs = true;
		if(M16_Prefs == "True") Slot3_Prefs = true;
		if(QBZ95_Prefs == "True") Slot3_Prefs = true;
		if(AK47_Prefs == "True") Slot3_Prefs = true;
		if(AKS74U_Prefs == "True") Slot3_Prefs = true;
		if(AKS74U_Prefs == "True") Slot3_Prefs = true;
		if(SA80_Prefs == "True") Slot3_Prefs = true;
		if(PKMachinegun_Prefs == "True") Slot3_Prefs = true;
		if(M249_Prefs == "True") Slot3_Prefs = true;
		if(MG4_Prefs == "True") Slot3_Prefs = true;
		if(Minimi_Prefs == "True") Slot3_Prefs = true;
		if(M60_Prefs == "True") Slot3_Prefs = true;
		if(ArmselStriker_Prefs == "True") Slot3_Prefs = true;
		if(Saiga12_Prefs == "True") Slot3_Prefs = true;
		if(Sawedoff_Prefs == "True") Slot3_Prefs = true;
		if(SPAS12_Prefs == "True") Slot3_Prefs = true;
		if(BenelliM4_Prefs == "True") Slot3_Prefs = true;
		if(P90_Prefs == "True") Slot3_Prefs = true;
		if(UMP45_Prefs == "True") Slot3_Prefs = true;
		if(MP5_Prefs == "True") Slot3_Prefs = true;
		if(MP7_Prefs == "True") Slot3_Prefs = true;
		if(CPW_Prefs == "True") Slot3_Prefs = true;
		if(M110SASS_Prefs == "True") Slot3_Prefs = true;
		if(SVDDragunov_Prefs == "True") Slot3_Prefs = true;
		if(AWM_Prefs == "True") Slot3_Prefs = true;
		if(M90_Prefs == "True") Slot3_Prefs = true;
		if(M24_Prefs == "True") Slot3_Prefs = true;
		// Slot 4 group, four names.
		if(M84Grenade_Prefs == "True") Slot4_Prefs = true;
		if(M34Grenade_Prefs == "True") Slot4_Prefs = true;
		if(FragGrenade_Prefs == "True") Slot4_Prefs = true;
		if(SmokeGrenade_Prefs == "True") Slot4_Prefs = true;

		// These two feed slot 3, not slot 4.
		if(RPG7_Prefs == "True") Slot3_Prefs = true;
		if(M79_Prefs == "True") Slot3_Prefs = true;

		//Loadout Preferences for Game Modes
		if(gameMode == "ROCKET")
		{
			// Runs after the loadout checks, so the mode wins. ROCKET forces slots 1, 3 and 4 on
			// and slot 2 off, whatever weapons are owned.
			Slot1_Prefs = true;     
			Slot2_Prefs = false;
			Slot3_Prefs = true;
			Slot4_Prefs = true;
		}
		
		// SNIPER keeps only slots 1 and 3. A mode string that matches neither leaves the flags as
		// the loadout set them.
		if(gameMode == "SNIPER")
		{
			Slot1_Prefs = true;    
			Slot2_Prefs = false;
			Slot3_Prefs = true;
			Slot4_Prefs = false;
		}  

		
		// Compared with lowercase "true" below. Both scroll and number-key switching require that
		// exact value, so any other value blocks switching input.
		PunchAnimation = PlayerPrefs.GetString("PunchAnimation");
		activeWeapon = PlayerPrefs.GetString("activeWeapon");

		// Unity's object truthiness covers both cases: a manager not yet found before Start, and a
		// destroyed or missing selected weapon.
		if(weapManager && weapManager.SelectedWeapon)
			weaponScript = weapManager.SelectedWeapon.GetComponent<WeaponScript>();


		//Only if Game is running
		if( Time.timeScale < 0.01f )
			return;
			
			//Pick the selected weapon from the Inspector
			SelectedWeapon = allWeapons[index];


			// With fewer than two weapons nothing can be switched. Scroll, number keys and the
			// Slot PlayerPrefs writes below are then all skipped, just as they are when the pause
			// check above returns early.
			if(allWeapons.Count < 2)
			return;
		
			//Iterate through weapons when using Scroll Wheel
			if(PunchAnimation == "true" && Input.GetAxis("Mouse ScrollWheel") < 0)
			{
				// Scrolling down steps back one weapon and wraps. With 5 weapons and index 0, the
				// else branch switches allWeapons[0] to allWeapons[4] and sets index to 4.
				// canSwitch is not checked, so scrolling can start a switch while an earlier one
				// is still waiting.
				DisableMultiSound = true;
				weaponchanged = true;
				DisableMultiSound_Temp = false;
				if(index > 0)
				{
				     // StartCoroutine runs SwitchWeapons up to its first yield right away, so the
				     // old weapon is hidden before index changes on the next line.
				     StartCoroutine(SwitchWeapons(allWeapons[index].gameObject,allWeapons[index-1].gameObject));
				     index--;
				}
				else
				{
				     StartCoroutine(SwitchWeapons(allWeapons[0].gameObject,allWeapons[allWeapons.Count-1].gameObject));
				     index = allWeapons.Count-1;
				}
			}
			if(PunchAnimation == "true" && Input.GetAxis("Mouse ScrollWheel") > 0)
			{
				// Scrolling up mirrors this forward. With 5 weapons and index 4, the else branch
				// switches allWeapons[4] to allWeapons[0] and sets index to 0.
				DisableMultiSound = true;
				weaponchanged = true;
				DisableMultiSound_Temp = false;
				if(index < allWeapons.Count-1)
				{
				     StartCoroutine(SwitchWeapons(allWeapons[index].gameObject,allWeapons[index+1].gameObject));
				     index++;
				}
				else
				{
				     StartCoroutine(SwitchWeapons(allWeapons[allWeapons.Count-1].gameObject,allWeapons[0].gameObject));
				     index = 0;
				}
			}

			//Switch weapon with number buttons
			///////////////////////////////////
			//ZOMBIE WEAPON SWITCHING
			if(playerZombie == "True")
			{
					// The zombie branch handles only slots 1 and 2. Keys 3 and 4 do nothing here,
					// and the Slot3 and Slot4 keys are not written.
					if (Slot1_Prefs) 
					{
						// Writes the slot state back to PlayerPrefs every frame, "True" here or
						// "False" in the else.
						PlayerPrefs.SetString ("Slot1_Prefs", "True"); 
						if (PunchAnimation == "true" && Input.GetKeyDown ("1") && canSwitch) 
						{ 
							DisableMultiSound = true; 
							// Calls Knife now and every 0.05 s until Knife finds a melee name
							// selected and cancels all group invokes.
							InvokeRepeating ("Knife", 0, 0.05f); 
						}
					}  
					else PlayerPrefs.SetString ("Slot1_Prefs", "False"); 

					//Switch Weapons Slot 2
					if (Slot2_Prefs) 
					{
						PlayerPrefs.SetString ("Slot2_Prefs", "True"); 
						if (PunchAnimation == "true" && Input.GetKeyDown ("2") && canSwitch) 
						{ 
							DisableMultiSound = true; 
							// Pistols repeats the same way until a slot 2 name is selected.
							InvokeRepeating ("Pistols", 0, 0.05f); 
						}
					} 
					else PlayerPrefs.SetString ("Slot2_Prefs", "False"); 
			
			}




			///////////////////////////////////
			//HUMAN WEAPON SWITCHING
			
			else
			{
				
				//Switch Weapons Slot 1
				if(Slot1_Prefs) 
				{ 
					// The human branch writes all four slot keys and accepts keys 1 to 4, each
					// only while canSwitch is true.
					PlayerPrefs.SetString("Slot1_Prefs","True");  
				if (PunchAnimation == "true" && Input.GetKeyDown("1") && (canSwitch)) 
				{
						DisableMultiSound = true;
						// Same repeating search as in the zombie branch.
						InvokeRepeating("Knife",0f,0.05f);
				}
			}  
			else PlayerPrefs.SetString("Slot1_Prefs","False"); 

			
			//Switch Weapons Slot 2
			if(Slot2_Prefs) 
			{ 
				PlayerPrefs.SetString("Slot2_Prefs","True");  
			if (PunchAnimation == "true" && Input.GetKeyDown("2") && (canSwitch)) 
			{
					DisableMultiSound = true;
					InvokeRepeating("Pistols",0f,0.05f);
	  	    }
			} 
			else PlayerPrefs.SetString("Slot2_Prefs","False"); 
			
			
			//Switch Weapons Slot 3
			if(Slot3_Prefs) 
			{ 
				PlayerPrefs.SetString("Slot3_Prefs","True");
			if (PunchAnimation == "true" && Input.GetKeyDown("3") && (canSwitch)) 
			{
					DisableMultiSound = true;
					// Riffles steps back through the list until a slot 3 name is selected.
					InvokeRepeating("Riffles",0f,0.05f);
			}
			} 
			else PlayerPrefs.SetString("Slot3_Prefs","False"); 
			
			
			//Switch Weapons Slot 4
			if(Slot4_Prefs) 
			{ 
				PlayerPrefs.SetString("Slot4_Prefs","True"); 
			if (PunchAnimation == "true" && Input.GetKeyDown("4") && (canSwitch)) 
			{
			    	DisableMultiSound = true;
			    	// Grenade does the same for the four grenade names.
			    	InvokeRepeating("Grenade",0f,0.05f);
			}
			} 
			else PlayerPrefs.SetString("Slot4_Prefs","False"); 
		}


	}
	/// <summary>
	/// Waits one second of scaled time, so a zero timeScale keeps cancontinue false until time runs
	/// again.
	/// </summary>
	IEnumerator WaitToContinue(){
		yield return new WaitForSeconds(1);
		cancontinue = true;
	}
	
	/// <summary>
	/// Stops every group search at once, so a match in one group also ends any search started by
	/// another key.
	/// </summary>
	public void CancelAllInvoke()
	{
		CancelInvoke("Knife");
		CancelInvoke("Pistols");
		CancelInvoke("Riffles");
		CancelInvoke("Grenade");
	}
	/// <summary>
	/// Called repeatedly by InvokeRepeating. Each call checks the weaponName of weapManager's
	/// SelectedWeapon, which Update copies from allWeapons[index]. On Knife, Cleaver or Punch, it
	/// cancels the search, switches forward one and advances index. The final block then always
	/// switches back one and decrements index. A miss therefore moves one weapon back per call. A
	/// hit's forward and back steps cancel out, leaving index on the matched weapon. Example with 4
	/// weapons and a match at index 2: forward makes index 3, then back returns it to 2.
	/// </summary>
	public void Knife()
	{
		//KNIFE

		
		if(weapManager.SelectedWeapon.weaponName == "Knife")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			
			// Forward one, from the last weapon to the first.
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Cleaver")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Punch")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		// Runs whether or not a name matched. On a miss it is the search step; on a match it
		// undoes the forward step above. At index 0 it wraps to Count-1.
		if(weapManager.index > 0)
		{
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[weapManager.index-1].gameObject));
			weapManager.index = weapManager.index - 1;
		}
		else
		{
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject,weapManager.allWeapons[weapManager.allWeapons.Count-1].gameObject));
			weapManager.index = weapManager.allWeapons.Count-1;
		}
	}
	/// <summary>
	/// Same search as Knife over the slot 2 names plus Power. Each call steps back one weapon until
	/// the selected name matches, then cancels all group invokes and leaves the matched weapon
	/// shown.
	/// </summary>
	public void Pistols()
	{
		//PISTOLS
		
		
		
		if(weapManager.SelectedWeapon.weaponName == "Colt-SSP")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Remington51")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "M1911")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Beretta-M9")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			 
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		
		if(weapManager.SelectedWeapon.weaponName == "DesertEagle")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			 
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Magnum357")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			 
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Power")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;

			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		// Backward step shared by hit and miss, as in Knife.
		if(weapManager.index > 0)
		{
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[weapManager.index-1].gameObject));
			weapManager.index = weapManager.index - 1;
		}
		else
		{
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject,weapManager.allWeapons[weapManager.allWeapons.Count-1].gameObject));
			weapManager.index = weapManager.allWeapons.Count-1;
		}
	}
	
	/// <summary>
	/// Same search as Knife over the slot 3 names, including RPG7 and M79. If no listed weapon
	/// carries one of these names, no call ever matches, and the invoke keeps stepping back around
	/// the list every 0.05 s.
	/// </summary>
	public void Riffles()
	{
		//RIFLES
		
		if(weapManager.SelectedWeapon.weaponName == "M110-SASS")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "SVD-Dragunov")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "AWM")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "M90")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;   
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "M24")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;      
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "M79")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;   
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "RPG7")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;   
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Sawed-off")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;   
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "SPAS-12")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;      
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Benelli-M4")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;   
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "P90")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;      
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "UMP45")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;     
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "MP5")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;      
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "MP7")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;      
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "CPW")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;    
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "SA80")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;      
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		if(weapManager.SelectedWeapon.weaponName == "PK-Machinegun")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;     
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "M249")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;      
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "MG4")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;      
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Minimi")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;     
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "M60")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;      
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Armsel-Striker")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Saiga-12")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;     
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "XM8")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;       
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "MG36")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;     
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "SteyrAUG")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;    
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Famas")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;  
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		if(weapManager.SelectedWeapon.weaponName == "M16")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;  
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		if(weapManager.SelectedWeapon.weaponName == "QBZ-95")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;   
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "AK47")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;   
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		
		if(weapManager.SelectedWeapon.weaponName == "AKS-74U")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;    
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		// Backward step. On a match it returns index to the matched weapon, as in Knife.
		if(weapManager.index > 0)
		{
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[weapManager.index-1].gameObject));
			weapManager.index = weapManager.index - 1;
		}
		else
		{
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject,weapManager.allWeapons[weapManager.allWeapons.Count-1].gameObject));
			weapManager.index = weapManager.allWeapons.Count-1;
		}
	}
	
	/// <summary>
	/// Same search as Knife over the four grenade names.
	/// </summary>
	public void Grenade()
	{
		//GRENADE
		
		if(weapManager.SelectedWeapon.weaponName == "M84Grenade")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;     
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "M34Grenade")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;     
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Frag-Grenade")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;     
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		if(weapManager.SelectedWeapon.weaponName == "Smoke-Grenade")
		{
			weaponchanged = true;
			CancelAllInvoke();
			DisableMultiSound_Temp = false;      
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[(weapManager.index + 1) % weapManager.allWeapons.Count].gameObject));
			weapManager.index = (weapManager.index + 1) % weapManager.allWeapons.Count;
		}
		
		// Backward step shared by every call.
		if(weapManager.index > 0)
		{
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,weapManager.allWeapons[weapManager.index-1].gameObject));
			weapManager.index = weapManager.index - 1;
		}
		else
		{
			StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[0].gameObject,weapManager.allWeapons[weapManager.allWeapons.Count-1].gameObject));
			weapManager.index = weapManager.allWeapons.Count-1;
		}
	}
	/// <summary>
	/// Awake calls this to show the starting weapon. It deactivates nothing and does not use
	/// weapManager, which is still unassigned at that point. It always plays takeInAudio and
	/// enables number-key switching right away.
	/// </summary>
	public void TakeFirstWeapon (GameObject nextWeapon)
	{
		//Play the audio
		audio.clip = takeInAudio;
		audio.Play();
		
		//Activate the new weapon
		nextWeapon.SetActive(true);
		// With the default SendMessage options, Unity logs an error when no component on the
		// weapon has a selectWeapon method.
		nextWeapon.SendMessage("selectWeapon");
		canSwitch = true;
	}
	
	/// <summary>
	/// Hides currentWeapon and shows nextWeapon at once. After 0.05 s it plays the take-in sound
	/// and sets a preference key: PistolSwitch_Prefs for the listed melee, pistol, grenade and
	/// short-gun names, nothing for Punch or Power, and RifleSwitch_Prefs for every other name.
	/// After SwitchTime more it restores canSwitch. It never changes index; callers update that
	/// right after starting it. When a group method starts weapManager's SwitchWeapons, the
	/// coroutine belongs to this component.
	/// </summary>
	public IEnumerator SwitchWeapons (GameObject currentWeapon,GameObject nextWeapon)
	{
		//Set bool to can't switch
		PlayerPrefs.SetString("StopAll","true");
		canSwitch = false;
		
		//Deselect and deactivate the current weapon
		if(currentWeapon.activeSelf)
			currentWeapon.SendMessage("deselectWeapon");
		// Deactivation happens even when deselectWeapon was not sent. When both arguments are the
		// same object, as in a group method with a one-weapon list, the object ends up active
		// because activation comes second.
		currentWeapon.SetActive(false);
		
		//Active and select the next weapon
		nextWeapon.SetActive(true);
		nextWeapon.SendMessage("selectWeapon");
		
		
		// After this wait, Update will normally have copied the new index into SelectedWeapon,
		// whose name then chooses the sound and the preference key below.
		yield return new WaitForSeconds(0.05f);

		//Play the audio      
		if(!DisableMultiSound_Temp)
		{       
			// Knife and Cleaver use knifetakeInAudio; every other name, Punch included, uses
			// takeInAudio.
			if(weapManager.SelectedWeapon.weaponName == "Knife" || weapManager.SelectedWeapon.weaponName == "Cleaver")
			{
				audio.clip = knifetakeInAudio;
				audio.Play();
			}
			else
			{       
				audio.clip = takeInAudio;
				audio.Play();    
			}
			// Closes the gate so other coroutines from the same request stay silent until a new
			// request sets it false.
			DisableMultiSound_Temp = true;
		}
		
		//PRIMARY/SECONDARY WEAPON SWITCH
		if(weapManager.SelectedWeapon.weaponName == "CPW" || weapManager.SelectedWeapon.weaponName == "Sawed-off" || weapManager.SelectedWeapon.weaponName == "P90" || weapManager.SelectedWeapon.weaponName == "MP7" || weapManager.SelectedWeapon.weaponName == "Knife" || weapManager.SelectedWeapon.weaponName == "Cleaver" || weapManager.SelectedWeapon.weaponName == "M84Grenade" || weapManager.SelectedWeapon.weaponName == "M34Grenade" || weapManager.SelectedWeapon.weaponName == "Frag-Grenade" || weapManager.SelectedWeapon.weaponName == "Smoke-Grenade" || weapManager.SelectedWeapon.weaponName == "Magnum357" || weapManager.SelectedWeapon.weaponName == "DesertEagle" || weapManager.SelectedWeapon.weaponName == "Beretta-M9" || weapManager.SelectedWeapon.weaponName == "M1911" || weapManager.SelectedWeapon.weaponName == "Remington51" || weapManager.SelectedWeapon.weaponName == "Colt-SSP")
			PlayerPrefs.SetString("PistolSwitch_Prefs","true"); 
		else
			if(weapManager.SelectedWeapon.weaponName == "Punch" || weapManager.SelectedWeapon.weaponName == "Power")
		{ }
		else    
			PlayerPrefs.SetString("RifleSwitch_Prefs","true");
		
		// canSwitch returns only after 0.05 + SwitchTime seconds, which is 0.2 s with the default
		// 0.15. With overlapping switches, each coroutine restores canSwitch when its own wait
		// ends.
		yield return new WaitForSeconds(SwitchTime);
		canSwitch = true;
	}
}
