/*
 * Destroys its GameObject time seconds after Start, twelve by default, through a coroutine.
 */
using System.Collections;
using UnityEngine;

public class DestroyPickup : MonoBehaviour
{
	public int time = 12; 

	void Start ()
	{
		StartCoroutine(Destroy());
	}
	
	void Update ()
	{


		
	}
	
	IEnumerator Destroy()
	{
		yield return new WaitForSeconds(time);
		
		Destroy(gameObject);
	}
}
