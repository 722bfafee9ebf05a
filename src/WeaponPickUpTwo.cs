/*
 * Lets the player pick up weapon objects tagged "PickUpTwo" that they stand in. The trigger
 * callbacks store the touched object in WeaponToPick, and Update acts on it once a short delay
 * after Awake has set ready. Update matches the object's name to a WeaponScript in playerWeapons.
 * If the player already owns that weapon and its ammo is empty, Update refills it; otherwise
 * Update puts it into the WeaponManager's allWeapons. Each time a pickup is used, Update destroys
 * it and adds an entry to timer, and OnGUI draws actionsList as boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[AddComponentMenu("FPS system/Weapon System/WeaponPickUp")]
public class WeaponPickUpTwo : MonoBehaviour
{
	public GUISkin guiStyle;

	public PickUpStyle pickUpStyle;
	/// <summary>
	/// Number of clips added when an owned, empty gun is refilled, so bulletsPerClip 30 with a
	/// value of 1 takes bulletsLeft from 0 to 30.
	/// </summary>
	public int pickAmmoMultiply = 1;
	/// <summary>
	/// Refill cap in clips, or in raw rounds for the grenade launcher; with 8 shells per clip and a
	/// value of 3, the refill check needs fewer than 24 shells.
	/// </summary>
	public int reserveAmmoLimit = 3;
	public float throwForce = 500f;

	public Transform spawnObject;
	int actionsToDisplay = 5;

	[HideInInspector]
	public List<string> actionsList = new List<string>();
	[HideInInspector]
	public List<float> timer = new List<float>();
	float messageTimeOut = 5f;

	public List<GameObject> weapons;
	public List<WeaponScript> playerWeapons;


	string weapName;
	GameObject weaponToThrow;
	WeaponScript newWeapon;
	GameObject WeaponToPick;
	WeaponManager weapManager;
	float color;

	private string text;
	private string gameMode;
	CharacterController controller;
	private float prevHeight;
	public bool isFullAmmo = false;
	public bool firstReplace = false;
	public int weaponBullet = 0;
	public bool ready = false;

	/// <summary>
	/// Saves the starting controller height, so Update can detect a later change in height.
	/// </summary>
	public virtual void Awake()
    {
		StartCoroutine(GetReady());
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		prevHeight = controller.height;
    }

	public virtual void Update ()
	{
		if (ready == true)
        {
			// Looked up by tag every frame; this throws if no object tagged "WeaponManager"
			// exists.
			weapManager = GameObject.FindWithTag ("WeaponManager").GetComponent<WeaponManager> ();

			controller = (CharacterController)GetComponent(typeof(CharacterController));
			gameMode = PlayerPrefs.GetString("gameMode");

			// A change in height (for example, from crouching) drops the current target; the next
			// OnTriggerStay sets it again.
			if (prevHeight != controller.height)
			{
				WeaponToPick = null;
				prevHeight = controller.height;
			}
			
			if (WeaponToPick)
			{
				// Takes the last entry whose weaponName equals the pickup's object name; if no
				// entry matches, newWeapon keeps its earlier value.
				for (int i = 0; i < playerWeapons.Count; i++)
					if (playerWeapons[i].weaponName == WeaponToPick.name)
						newWeapon = playerWeapons[i];
				for (int i = 0; i < weapons.Count; i++)
					if (weapons[i].name == weapManager.SelectedWeapon.weaponName)
						weaponToThrow = weapons[i];

				// Owned weapons only take ammo when their ammo is empty: shotgun 0 rounds with 8
				// per clip becomes 8, and grenade launcher 0 becomes 10.
				if (weapManager.allWeapons.Contains(newWeapon) == true) {
					if ((newWeapon.GunType == WeaponScript.gunType.MACHINE_GUN) && (newWeapon.machineGun.bulletsLeft < newWeapon.machineGun.bulletsPerClip * reserveAmmoLimit))
						if (newWeapon.machineGun.bulletsLeft == 0)
                        {
							newWeapon.machineGun.bulletsLeft = newWeapon.machineGun.bulletsLeft + (newWeapon.machineGun.bulletsPerClip * pickAmmoMultiply);
							Destroy(WeaponToPick);
							timer.Add(messageTimeOut);
						}
					if ((newWeapon.GunType == WeaponScript.gunType.GRENADE_LAUNCHER) && (newWeapon.grenadeLauncher.ammoCount < reserveAmmoLimit))
						if (newWeapon.grenadeLauncher.ammoCount == 0)
                        {
							newWeapon.grenadeLauncher.ammoCount = newWeapon.grenadeLauncher.ammoCount + 10;
							Destroy(WeaponToPick);
							timer.Add(messageTimeOut);
						}
					if ((newWeapon.GunType == WeaponScript.gunType.SHOTGUN) && (newWeapon.ShotGun.bulletsLeft < (newWeapon.ShotGun.bulletsPerClip * reserveAmmoLimit)))
						if (newWeapon.ShotGun.bulletsLeft == 0)
                        {
							newWeapon.ShotGun.bulletsLeft = newWeapon.ShotGun.bulletsLeft + (newWeapon.ShotGun.bulletsPerClip * pickAmmoMultiply);
							Destroy(WeaponToPick);
							timer.Add(messageTimeOut);
						}
				}

				// Replace overwrites the currently selected slot (index) and starts the manager's
				// switch coroutine from the old weapon to the new one.
				if (pickUpStyle == PickUpStyle.Replace){
					if (weapManager.allWeapons.Contains (newWeapon) == true)
						return;
					StartCoroutine (weapManager.SwitchWeapons (weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
					weapManager.allWeapons[weapManager.index] = newWeapon;
					Destroy (WeaponToPick);
					timer.Add(messageTimeOut);
				}

				if(pickUpStyle == PickUpStyle.Add) {
					if (weapManager.allWeapons.Contains (newWeapon) == true)
						return;

					// Multiplies the clip size by ten, so 5 becomes 50.
					if(gameMode == "SNIPER" && weapManager.SelectedWeapon.weaponName != "M110-SASS")
						newWeapon.machineGun.bulletsPerClip = newWeapon.machineGun.bulletsPerClip + (newWeapon.machineGun.bulletsPerClip*9);

					if (gameMode == "ROCKET")
					{
						if (weapManager.SelectedWeapon.weaponName != "RPG7")
							newWeapon.grenadeLauncher.ammoCount = newWeapon.grenadeLauncher.ammoCount + (newWeapon.grenadeLauncher.ammoCount * 7);

						else if (weapManager.SelectedWeapon.weaponName != "M79")
							newWeapon.grenadeLauncher.ammoCount = newWeapon.grenadeLauncher.ammoCount + (newWeapon.grenadeLauncher.ammoCount * 7);

						else if (weapManager.SelectedWeapon.weaponName != "M84Grenade")
							newWeapon.grenadeLauncher.ammoCount = newWeapon.grenadeLauncher.ammoCount + (newWeapon.grenadeLauncher.ammoCount * 7);
					}

					// In Add mode, the first pickup replaces the current slot and every later
					// pickup is appended to allWeapons.
					if (firstReplace == false) { 
					StartCoroutine (weapManager.SwitchWeapons (weapManager.allWeapons[weapManager.index].gameObject, newWeapon.gameObject));
					weapManager.allWeapons[weapManager.index] = newWeapon;
						}

					else
						weapManager.allWeapons.Add (newWeapon);

					firstReplace = true;
					Destroy (WeaponToPick);
					timer.Add(messageTimeOut);
				}
			}
		}
	}

	public virtual void AW50ExtraAmmo () {
	}

	/// <summary>
	/// Runs each physics step while the player overlaps a trigger, so the most recent tagged
	/// collider becomes the target.
	/// </summary>
	public virtual void OnTriggerStay(Collider weapon){
		if (weapon.gameObject.tag == "PickUpTwo")
			WeaponToPick = weapon.gameObject;
	}

	public virtual void OnTriggerExit(Collider weapon){
		if (weapon.gameObject.tag == "PickUpTwo")
			WeaponToPick = null;
	}

	public virtual void OnGUI(){
		GUI.skin = guiStyle;
		if (WeaponToPick) {
			weapName = WeaponToPick.name;
			// The alpha value eases toward 0.9 while a pickup is targeted and toward 0 otherwise,
			// closing part of the gap each frame at a rate of deltaTime×10.
			color = Mathf.Lerp (color, 0.9f, Time.deltaTime * 10);
		} else {
			color = Mathf.Lerp (color, 0, Time.deltaTime * 10);
		}
		int i;
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, color);
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, 0.6f);
		// Anchored to the bottom edge with 33 px per 30 px box plus a 10 px margin, so three
		// entries start at Screen.height−109.
		GUILayout.BeginArea (new Rect (10, Screen.height-(actionsList.Count * 33 + 10), 300, Screen.height));
		GUILayout.BeginVertical ();
		for (i = 0; i < actionsList.Count; i++)
			GUILayout.Box (actionsList[i], GUILayout.Width (300), GUILayout.Height (30));
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
	}


	/// <summary>
	/// Waits 0.15 s before setting ready, so Update skips every frame until then.
	/// </summary>
	public virtual IEnumerator GetReady()
	{
		yield return new WaitForSeconds(0.15f);
		ready = true;
		Debug.Log("Ready");
	}
}
