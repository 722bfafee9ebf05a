using UnityEngine;

public class ActiveWeaponZombie : MonoBehaviour {
	public GameObject WeaponToActive;
	
	public GameObject Punch;
	public GameObject Power;
	
	/// <summary>
	/// The one of Punch and Power that is not WeaponToActive is hidden, and WeaponToActive shown.
	/// </summary>
	void Update ()
	{
		if (Punch != WeaponToActive) Punch.SetActive (false);
		if (Power != WeaponToActive) Power.SetActive (false);
		WeaponToActive.SetActive(true);
	}
}
