using UnityEngine;

/// <summary>
/// One weapon of the player. WeaponManager switches between them with the selectWeapon and
/// deselectWeapon messages; the pickups, AmmoDisplay and CharacterAnimation read its ammo.
/// </summary>
[System.Serializable]
public class WeaponScript : MonoBehaviour
{
	public enum gunType { MACHINE_GUN, SHOTGUN, GRENADE_LAUNCHER, KNIFE }

	[System.Serializable]
	public class MachineGun
	{
		public int clips;
		public int bulletsPerClip = 30;
		public int bulletsLeft;
	}

	[System.Serializable]
	public class Shotgun
	{
		public int clips;
		public int bulletsPerClip = 8;
		public int bulletsLeft;
	}

	[System.Serializable]
	public class GrenadeLauncher
	{
		public int ammoCount;
	}

	public string weaponName;
	public gunType GunType;
	public MachineGun machineGun = new MachineGun();
	public Shotgun ShotGun = new Shotgun();
	public GrenadeLauncher grenadeLauncher = new GrenadeLauncher();
	public bool isReload;

	// Drawn by WeaponManager: a weapon taken in hand is not half-way through a reload.
	void selectWeapon ()
	{
		isReload = false;
	}

	// Put away by WeaponManager: a reload it was doing is dropped.
	void deselectWeapon ()
	{
		isReload = false;
	}
}
