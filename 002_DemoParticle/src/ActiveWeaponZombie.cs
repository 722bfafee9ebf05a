using UnityEngine;

public class ActiveWeaponZombie : MonoBehaviour {
	public GameObject WeaponToActive;
	
	public GameObject Punch;
	public GameObject Power;
	
	/// <summary>
	/// WeaponToActive is enabled last, so it stays visible if it is Punch or Power.
	/// </summary>
	void Update ()
	{
		Punch.SetActive (false);
		Power.SetActive (false);
		WeaponToActive.SetActive(true);
	}
}
