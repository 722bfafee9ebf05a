/*
 * Every frame, Update hides all the weapon objects listed below and then shows the one
 * WeaponToActive points to. Changing WeaponToActive therefore switches the visible weapon on the
 * next frame.
 */
using UnityEngine;

public class ActiveWeapon : MonoBehaviour {

	/// <summary>
	/// The object shown each frame. It may be one of the fields below, because it is switched on
	/// only after they are all switched off.
	/// </summary>
	public GameObject WeaponToActive;
	/// <summary>
	/// Each weapon field must be assigned. If one is unassigned, Update throws at that line, so the
	/// lines after it, including the final activation, do not run that frame.
	/// </summary>
	public GameObject Knife;
	public GameObject Cleaver;
	public GameObject AK47;
	public GameObject AKS74U;
	public GameObject QBZ95;
	public GameObject M16;
	public GameObject Famas;
	public GameObject SteyrAUG;
	public GameObject MG36;
	public GameObject XM8;
	public GameObject ArmselStriker;
	public GameObject Saiga12;
	public GameObject Sawedoff;
	public GameObject SPAS12;
	public GameObject BenelliM4;
	public GameObject Magnum357;
	public GameObject DesertEagle;
	public GameObject BerettaM9;
	public GameObject M1911;
	public GameObject Remington51;
	public GameObject ColtSSP;
	public GameObject SA80;
	public GameObject PKMachinegun;
	public GameObject M249;
	public GameObject MG4;
	public GameObject Minimi;
	public GameObject M60;
	public GameObject P90;
	public GameObject UMP45;
	public GameObject MP5;
	public GameObject MP7;
	public GameObject CPW;
	public GameObject M110SASS;
	public GameObject SVDDragunov;
	public GameObject AWM;
	public GameObject M90;
	public GameObject M24;
	public GameObject M84Grenade;
	public GameObject M34Grenade;
	public GameObject FragGrenade;
	public GameObject SmokeGrenade;
	public GameObject RPG7;
	public GameObject M79;

	
	// Update is called once per frame
	void Update ()
	{
		// Hiding every weapon first turns off whichever one was shown before, without having to
		// track what it was.
		Knife.SetActive (false);
		Cleaver.SetActive (false);
		AK47.SetActive (false);
		AKS74U.SetActive (false);
		QBZ95.SetActive (false);
		M16.SetActive (false);
		Famas.SetActive (false);
		SteyrAUG.SetActive (false);
		MG36.SetActive (false);
		XM8.SetActive (false);
		ArmselStriker.SetActive (false);
		Saiga12.SetActive (false);
		Sawedoff.SetActive (false);
		SPAS12.SetActive (false);
		BenelliM4.SetActive (false);
		Magnum357.SetActive (false);
		DesertEagle.SetActive (false);
		BerettaM9.SetActive (false);
		M1911.SetActive (false);
		Remington51.SetActive (false);
		ColtSSP.SetActive (false);
		SA80.SetActive (false);
		PKMachinegun.SetActive (false);
		M249.SetActive (false);
		MG4.SetActive (false);
		Minimi.SetActive (false);
		M60.SetActive (false);
		P90.SetActive (false);
		UMP45.SetActive (false);
		MP5.SetActive (false);
		MP7.SetActive (false);
		CPW.SetActive (false);
		M110SASS.SetActive (false);
		SVDDragunov.SetActive (false);
		AWM.SetActive (false);
		M90.SetActive (false);
		M24.SetActive (false);
		M84Grenade.SetActive (false);
		M34Grenade.SetActive (false);
		FragGrenade.SetActive (false);
		SmokeGrenade.SetActive (false);
		RPG7.SetActive (false);
		M79.SetActive (false);
		// This runs last so that, when WeaponToActive is also one of the fields above, it ends the
		// frame active even though it was set inactive a few lines earlier.
		WeaponToActive.SetActive(true);
	}
}
