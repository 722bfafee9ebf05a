/*
 * Shows a disconnection screen: Start drops the Photon connection, OnGUI draws the logo and a
 * window giving inactivity as the reason, and its button plays a click and then loads the
 * LeaveRoom scene in the background.
 */
using UnityEngine;
using System.Collections;

public class Reconnect : MonoBehaviour {	
	public AudioClip Button;
	public Texture2D fpsKitLogo;
	public Texture donateImage;
	private string password = string.Empty;
	private string rePass = string.Empty;
	private string message = string.Empty;
	
	private bool connectingToRoom = false;
	private float fadeValue = 0;
	private int fadeDir = 0;
	private Vector2 scroll;
	public GUISkin guiSKin;
	
	public static string user = string.Empty;
	public static string name = string.Empty;
	
	// Use this for initialization
	void Start () {
		PhotonNetwork.Disconnect();
    }
	
	void OnGUI () {
		
		GUI.color = Color.white;
		GUI.DrawTexture(new Rect(Screen.width / 2 - 100, 10, 200, 100),fpsKitLogo,ScaleMode.ScaleToFit, true);
		GUI.color = Color.white;
		
		GUI.skin = guiSKin;
		
		GUILayout.BeginArea(new Rect(Screen.width / 2 - 126, Screen.height / 2 - 60, 250, 100),"Disconnected",GUI.skin.GetStyle("window"));
			GUILayout.Space(30);
			GUI.Label(new Rect (15,30,100,20),"Reason: Inactivity, Please reconnect again");
			GUILayout.Space (10);
			if (GUILayout.Button("Reconnect again")){
				// Needs an AudioSource on this GameObject; the clip is swapped in before each
				// play.
				audio.clip = Button;
				audio.Play();
				StartCoroutine (buttonPress());
			}
			GUILayout.Space (10);
		GUILayout.EndArea();	
	}
	
	private IEnumerator buttonPress(){
		// The short wait gives the click sound time to start before the level load takes over.
		yield return new WaitForSeconds (0.15f);
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync ("LeaveRoom");
	}
}
