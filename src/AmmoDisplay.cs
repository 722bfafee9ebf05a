/*
 * Mirrors the selected weapon's ammo and the weapon list into PlayerPrefs strings. Awake finds the
 * manager by tag. Update copies the selected weapon's bullet and clip counts into fields and, on a
 * weapon change, fades a shared alpha toward 0.3 before adopting the new weapon. OnGUI formats
 * those counts into the AmmoPrefs key and resets every weapon's _In flag to False. It then sets
 * True for each name found in the manager's weapon list while tinting the GUI alpha per weapon.
 */
using System;
using UnityEngine;

[Serializable]
public class AmmoDisplay : MonoBehaviour
{
	public GUISkin guiStyle;
	/// <summary>
	/// When false, OnGUI returns before writing any PlayerPrefs key, so the stored ammo and flags
	/// keep their last values.
	/// </summary>
	public bool display = true;
	/// <summary>
	/// Copied in Update from the selected weapon; for a grenade launcher only clips is refreshed,
	/// holding its ammo count, and bulletsLeft keeps the previous weapon's value.
	/// </summary>
	private int bulletsLeft;
	private int clips;
	/// <summary>
	/// Last WeaponScript found on the selected weapon; it is kept from earlier frames while no
	/// weapon is selected.
	/// </summary>
	private WeaponScript weaponscript;
	private WeaponManager weaponManager;
	/// <summary>
	/// Weapon the tab highlight follows; it changes only after the fade in Update drops color below
	/// 0.32.
	/// </summary>
	private WeaponScript currentWeapon;
	/// <summary>
	/// Alpha shared by Update, which fades it toward 0.3, and OnGUI, which fades it toward 0.9 for
	/// the highlighted entry; starts at 0.
	/// </summary>
	private float color;

	public virtual void Awake()
	{
		// Needs an object tagged WeaponManager that carries a WeaponManager; Update uses the
		// result without a null check.
		weaponManager = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>();
	}

	public virtual void Update()
	{
		if (weaponManager.SelectedWeapon)
			weaponscript = weaponManager.SelectedWeapon.GetComponent<WeaponScript>();
		if (!weaponscript)
			return;
		// Machine guns and shotguns keep their counts in different members, so each type is read
		// separately; a knife matches none and leaves both counts unchanged.
		if (weaponscript.GunType == WeaponScript.gunType.MACHINE_GUN)
		{
			bulletsLeft = weaponscript.machineGun.bulletsLeft;
			clips = weaponscript.machineGun.clips;
		}
		if (weaponscript.GunType == WeaponScript.gunType.SHOTGUN)
		{
			bulletsLeft = weaponscript.ShotGun.bulletsLeft;
			clips = weaponscript.ShotGun.clips;
		}
		if (weaponscript.GunType == WeaponScript.gunType.GRENADE_LAUNCHER)
			clips = weaponscript.grenadeLauncher.ammoCount;
		// Each frame color moves a fraction deltaTime*20 of the way toward 0.3, with Lerp clamping
		// that fraction at 1. At 60 fps, starting from 0.9, the 0.6 gap shrinks by a third per
		// frame and falls under 0.02 after about nine frames; only then is currentWeapon updated.
		// Starting from 0, the switch completes on the first frame.
		if (currentWeapon != weaponManager.SelectedWeapon)
		{
			color = Mathf.Lerp(color, 0.3f, Time.deltaTime * 20f);
			if (!(color < 0.32f))
				return;
			currentWeapon = weaponManager.SelectedWeapon;
		}
	}

	public virtual void OnGUI()
	{
		if (!display)
			return;
		GUI.skin = guiStyle;
		Rect rect = new Rect(Screen.width - 110, Screen.height - 55, 100f, 45f);
		Color guiColor = GUI.color;
		guiColor.a = 0.8f;
		GUI.color = guiColor;
		if (weaponscript)
		{
			// Grenade launchers write their ammo count. A clip count above 500 writes bullets
			// alone, so 12 with 999 clips gives "12"; otherwise the format is bullets/clips, so 12
			// and 3 give "12/3". A knife writes "0".
			if (weaponscript.GunType != WeaponScript.gunType.KNIFE)
			{
				if (weaponscript.GunType == WeaponScript.gunType.GRENADE_LAUNCHER)
					PlayerPrefs.SetString("AmmoPrefs", weaponscript.grenadeLauncher.ammoCount.ToString());
				else if (clips > 500)
					PlayerPrefs.SetString("AmmoPrefs", bulletsLeft.ToString());
				else
					PlayerPrefs.SetString("AmmoPrefs", bulletsLeft + "/" + clips);
			}
			else
				PlayerPrefs.SetString("AmmoPrefs", "0");
		}
		// Every flag is reset on each OnGUI call, which Unity makes several times per frame, so a
		// flag is True only while its name is in allWeapons; if the manager is missing, the return
		// below leaves them all False.
		PlayerPrefs.SetString("ColtSSP_In", "False");
		PlayerPrefs.SetString("Remington51_In", "False");
		PlayerPrefs.SetString("M1911_In", "False");
		PlayerPrefs.SetString("BerettaM9_In", "False");
		PlayerPrefs.SetString("DesertEagle_In", "False");
		PlayerPrefs.SetString("Magnum357_In", "False");
		PlayerPrefs.SetString("M110SASS_In", "False");
		PlayerPrefs.SetString("SVDDragunov_In", "False");
		PlayerPrefs.SetString("AWM_In", "False");
		PlayerPrefs.SetString("M90_In", "False");
		PlayerPrefs.SetString("M24_In", "False");
		PlayerPrefs.SetString("M79_In", "False");
		PlayerPrefs.SetString("RPG7_In", "False");
		PlayerPrefs.SetString("Sawedoff_In", "False");
		PlayerPrefs.SetString("SPAS12_In", "False");
		PlayerPrefs.SetString("BenelliM4_In", "False");
		PlayerPrefs.SetString("P90_In", "False");
		PlayerPrefs.SetString("UMP45_In", "False");
		PlayerPrefs.SetString("MP5_In", "False");
		PlayerPrefs.SetString("MP7_In", "False");
		PlayerPrefs.SetString("CPW_In", "False");
		PlayerPrefs.SetString("SA80_In", "False");
		PlayerPrefs.SetString("PKMachinegun_In", "False");
		PlayerPrefs.SetString("M249_In", "False");
		PlayerPrefs.SetString("MG4_In", "False");
		PlayerPrefs.SetString("Minimi_In", "False");
		PlayerPrefs.SetString("M60_In", "False");
		PlayerPrefs.SetString("ArmselStriker_In", "False");
		PlayerPrefs.SetString("Saiga12_In", "False");
		PlayerPrefs.SetString("XM8_In", "False");
		PlayerPrefs.SetString("MG36_In", "False");
		PlayerPrefs.SetString("SteyrAUG_In", "False");
		PlayerPrefs.SetString("Famas_In", "False");
		PlayerPrefs.SetString("M16_In", "False");
		PlayerPrefs.SetString("QBZ95_In", "False");
		PlayerPrefs.SetString("AK47_In", "False");
		PlayerPrefs.SetString("AKS74U_In", "False");
		PlayerPrefs.SetString("M84Grenade_In", "False");
		PlayerPrefs.SetString("M34Grenade_In", "False");
		PlayerPrefs.SetString("FragGrenade_In", "False");
		PlayerPrefs.SetString("SmokeGrenade_In", "False");
		if (!weaponManager)
			return;
		GUILayout.BeginArea(new Rect(0.0f, 0.0f, Screen.width, 30f));
		GUILayout.BeginHorizontal();
		for (int index = 0; index < weaponManager.allWeapons.Count; ++index)
		{
			// The highlighted entry must be both currentWeapon and the selected weapon, so no
			// entry is highlighted during a switch fade; that entry eases toward 0.9 by the same
			// fraction, and the others get 0.6.
			if (weaponManager.allWeapons[index] == currentWeapon && currentWeapon == weaponManager.SelectedWeapon)
			{
				color = Mathf.Lerp(color, 0.9f, Time.deltaTime * 20f);
				Color tabColor = GUI.color;
				tabColor.a = color;
				GUI.color = tabColor;
			}
			else
			{
				Color tabColor = GUI.color;
				tabColor.a = 0.6f;
				GUI.color = tabColor;
			}
			// Each display name maps to a key without hyphens, for example "Beretta-M9" to
			// BerettaM9_In; a name not listed here sets no flag.
			if (weaponManager.allWeapons[index].weaponName == "Colt-SSP")
				PlayerPrefs.SetString("ColtSSP_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Remington51")
				PlayerPrefs.SetString("Remington51_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "M1911")
				PlayerPrefs.SetString("M1911_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Beretta-M9")
				PlayerPrefs.SetString("BerettaM9_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "DesertEagle")
				PlayerPrefs.SetString("DesertEagle_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Magnum357")
				PlayerPrefs.SetString("Magnum357_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "M110-SASS")
				PlayerPrefs.SetString("M110SASS_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "SVD-Dragunov")
				PlayerPrefs.SetString("SVDDragunov_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "AWM")
				PlayerPrefs.SetString("AWM_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "M90")
				PlayerPrefs.SetString("M90_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "M24")
				PlayerPrefs.SetString("M24_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "M79")
				PlayerPrefs.SetString("M79_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "RPG7")
				PlayerPrefs.SetString("RPG7_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Sawed-off")
				PlayerPrefs.SetString("Sawedoff_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "SPAS-12")
				PlayerPrefs.SetString("SPAS12_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Benelli-M4")
				PlayerPrefs.SetString("BenelliM4_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "P90")
				PlayerPrefs.SetString("P90_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "UMP45")
				PlayerPrefs.SetString("UMP45_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "MP5")
				PlayerPrefs.SetString("MP5_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "MP7")
				PlayerPrefs.SetString("MP7_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "CPW")
				PlayerPrefs.SetString("CPW_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "SA80")
				PlayerPrefs.SetString("SA80_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "PK-Machinegun")
				PlayerPrefs.SetString("PKMachinegun_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "M249")
				PlayerPrefs.SetString("M249_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "MG4")
				PlayerPrefs.SetString("MG4_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Minimi")
				PlayerPrefs.SetString("Minimi_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "M60")
				PlayerPrefs.SetString("M60_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Armsel-Striker")
				PlayerPrefs.SetString("ArmselStriker_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Saiga-12")
				PlayerPrefs.SetString("Saiga12_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "XM8")
				PlayerPrefs.SetString("XM8_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "MG36")
				PlayerPrefs.SetString("MG36_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "SteyrAUG")
				PlayerPrefs.SetString("SteyrAUG_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Famas")
				PlayerPrefs.SetString("Famas_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "M16")
				PlayerPrefs.SetString("M16_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "QBZ-95")
				PlayerPrefs.SetString("QBZ95_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "AK47")
				PlayerPrefs.SetString("AK47_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "AKS-74U")
				PlayerPrefs.SetString("AKS74U_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "M84Grenade")
				PlayerPrefs.SetString("M84Grenade_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "M34Grenade")
				PlayerPrefs.SetString("M34Grenade_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Frag-Grenade")
				PlayerPrefs.SetString("FragGrenade_In", "True");
			if (weaponManager.allWeapons[index].weaponName == "Smoke-Grenade")
				PlayerPrefs.SetString("SmokeGrenade_In", "True");
			// Overwritten on every iteration, so after the loop it holds the last name in
			// allWeapons; an empty list leaves the previous value.
			PlayerPrefs.SetString("CurrentWeapons", weaponManager.allWeapons[index].weaponName);
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

}
