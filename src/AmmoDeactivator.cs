/*
 * Each frame, while the sibling WeaponScript is a grenade launcher, hides every listed object when
 * its ammo count is zero and shows them otherwise; Start caches that script first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AmmoDeactivator : MonoBehaviour
{
	public List<GameObject> objectsToDeactivate;
	private WeaponScript weapScript;

	public virtual void Start()
	{
		weapScript = GetComponent<WeaponScript>();
	}

	public virtual void Update()
	{
		if (weapScript.GunType == WeaponScript.gunType.GRENADE_LAUNCHER)
		{
			for (int index = 0; index < objectsToDeactivate.Count; ++index)
				if (weapScript.grenadeLauncher.ammoCount == 0)
					objectsToDeactivate[index].SetActive(false);
				else
					objectsToDeactivate[index].SetActive(true);
		}
	}

}
