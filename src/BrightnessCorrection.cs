/*
 * Sets the _Brightness value of a shared material each frame from the MapName preference, falling
 * back to 1 for unlisted maps, and removes itself after time seconds.
 */
using System.Collections;
using UnityEngine;

public class BrightnessCorrection : MonoBehaviour
{
	public Material MyTexture;
	public string MapName;
	public int time = 1; 

	void Start ()
	{
		StartCoroutine(Destroy());
	}
	
	void Update ()
	{
		MapName = PlayerPrefs.GetString("MapName");
		
		if(MapName == "Thunder Clap")
		{
			MyTexture.SetFloat("_Brightness", 0.5f);
		}else if(MapName == "Byku")
		{
			MyTexture.SetFloat("_Brightness", 1.5f);
		}else if(MapName == "Korv World")
		{
			MyTexture.SetFloat("_Brightness", 1.5f);
		}else if(MapName == "Dead City")
		{
			MyTexture.SetFloat("_Brightness", 1.3f);
		}else if(MapName == "Anubis")
		{
			MyTexture.SetFloat("_Brightness", 1.3f);
		}else if(MapName == "Ultimate Fun")
		{
			MyTexture.SetFloat("_Brightness", 1.3f);
		}else{
			MyTexture.SetFloat("_Brightness", 1f);
		}
		
	}
	
	IEnumerator Destroy()
	{
		yield return new WaitForSeconds(time);
		
		Debug.Log("BrightnessCorrection Destroyed");
		// Only this component is destroyed; the GameObject and the material's last brightness
		// remain.
		Destroy(GetComponent<BrightnessCorrection>());
	}
}
