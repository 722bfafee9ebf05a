/*
 * Shows the logo and a donation image inside a centred 250x295 window. Back to Lobby plays the
 * click clip and loads MainMenu after a short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Donate : MonoBehaviour
{
	public AudioClip Button;
	public Texture2D fpsKitLogo;
	public Texture donateImage;

	public static string user = string.Empty;
	public static string name = string.Empty;
	private string password = string.Empty;
	private string rePass = string.Empty;
	private string message = string.Empty;

	private bool connectingToRoom = false;
	private float fadeValue;
	private int fadeDir;
	private Vector2 scroll = Vector2.zero;

	public GUISkin guiSKin;

	// Use this for initialization
	void Start()
	{
		message = "Loading..";
	}
	
	void OnGUI()
	{

		GUI.color = Color.white;
		GUI.DrawTexture(new Rect((Screen.width/2) -100,10,200,100), fpsKitLogo, ScaleMode.ScaleToFit);

		GUI.color = Color.white;
		GUI.skin = guiSKin;
		GUILayout.BeginArea(new Rect((Screen.width/2) - 126, (Screen.height/2) -140, 250,295), "Donate", GUI.skin.GetStyle("window"));
		GUILayout.Space(10);
		
		GUI.DrawTexture(new Rect(10,30,230,217), donateImage, ScaleMode.ScaleToFit);
		
		// The image is drawn with absolute GUI.DrawTexture, which layout does not account for.
		// This 227-pixel space pushes the layout button below the image.
		GUILayout.Space(227);
		if (GUILayout.Button("Back to Lobby"))
		{
			audio.clip = Button;
			audio.Play();
			StartCoroutine(buttonPress());
		}

		
		GUILayout.EndArea();
	}

	/// <summary>
	/// Waits 0.15 s, raises the background loading priority, then loads MainMenu asynchronously.
	/// </summary>
	IEnumerator buttonPress()
	{
		yield return new WaitForSeconds(.15f);
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync("MainMenu");
	}
}
