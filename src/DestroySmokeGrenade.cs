/*
 * Destroys its GameObject 26 seconds after Start through a coroutine.
 */
using System.Collections;
using UnityEngine;

public class DestroySmokeGrenade : MonoBehaviour
{
	void Start ()
	{
		StartCoroutine(Destroy());
	}
	
	void Update ()
	{
		
		
	}
	
	IEnumerator Destroy()
	{
		yield return new WaitForSeconds(26);
		
		Destroy(gameObject);
	}
}
