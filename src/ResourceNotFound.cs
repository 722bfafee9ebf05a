/*
 * Shows a Game Resource Not Found window: Start reads the text stored under resourceFound and
 * opens an external web page, OnGUI shows that text under the logo, and the Return to Lobby button
 * plays a click then loads LeaveRoom after 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class ResourceNotFound : MonoBehaviour {	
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
	
	private string resourceFound;
	
	public static string user = string.Empty;
	public static string name = string.Empty;
	
	// Use this for initialization
	void Start () {
		
		// The empty default leaves the label blank when no earlier scene stored a value.
		resourceFound = PlayerPrefs.GetString("resourceFound", string.Empty);
		
		// The page opens once each time this component starts, before the first GUI pass.
		Application.OpenURL ("http://game-site.example/play-game");
    }
	
	void OnGUI () {
		
		GUI.color = Color.white;
		GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 273, 285, 125),fpsKitLogo,ScaleMode.ScaleToFit, true);
		GUI.color = Color.white;
		
		GUI.skin = guiSKin;
		
		
		GUILayout.BeginArea(new Rect(Screen.width / 2 - 126, Screen.height / 2 - 60, 250, 100),"Game Resource Not Found",GUI.skin.GetStyle("window"));
			GUILayout.Space(30);
			GUI.Label (new Rect (15,30,100,20),resourceFound);
			GUILayout.Space (10);
			if (GUILayout.Button("Return to Lobby")){
				audio.clip = Button;
				audio.Play();
				StartCoroutine (buttonPress());
			}
			GUILayout.Space (10);
		GUILayout.EndArea();	
		
		
	}
	
	private IEnumerator buttonPress(){
		yield return new WaitForSeconds (0.1f);
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync ("LeaveRoom");
	}
}
