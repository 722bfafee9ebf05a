using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	ParticleSystem[] systems;
	
	void Awake()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		
		//Disable and then restart every particle system as a fix for the Unity 3.5 multithreading bug
		foreach(ParticleSystem ps in systems)
			ps.enableEmission = false;
		
		//Wait for the structure changes (caused by GetComponentsInChildren) to be applied
		StartCoroutine("WaitFrame");
	}
	
	/// <summary>
	/// Emission stays off for one frame, then every system found in Awake restarts.
	/// </summary>
	IEnumerator WaitFrame()
	{
		yield return null;
		
		foreach(ParticleSystem ps in systems)
		{
			ps.enableEmission = true;
			// Play(true) also plays child systems.
			ps.Play(true);
		}
	}
}
