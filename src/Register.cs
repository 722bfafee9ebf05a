/*
 * Account registration screen that keeps the username and password in PlayerPrefs: Update reads
 * both back into the text fields every frame, OnGUI writes edits to PlayerPrefs, and the Register
 * button posts the stored values to a web form. registerFunc waits for the reply, shows errors in
 * the message box and returns to MainMenu on success.
 */
using UnityEngine;
using System.Collections;

public class Register : MonoBehaviour {	
	
	public AudioClip Button;
	public Texture2D fpsKitLogo;
	private string password = string.Empty;
	private string rePass = string.Empty;
	private string message = string.Empty;
	private string message2 = string.Empty;
	private string message3 = "Loading..";

	private bool playerTest;
	private bool connectingToRoom = false;
	private float fadeValue = 0;
	private int fadeDir = 0;
	private Vector2 scroll;
	
	public static string user = string.Empty;
	public static string name = string.Empty;
	
	private string playerName;
	private string playerPass;
	private string name1;
	private string pass1;
	public GUISkin guiSKin;
	
	// Use this for initialization
	void Start () {
		playerTest = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (GUI.changed) {
			PlayerPrefs.SetString ("Player1 Name",playerName);
			PlayerPrefs.SetString ("Player1 Pass",playerPass);
		}
		
		// On the first frame an empty stored name is replaced with Guest, so the form never starts
		// with a blank username.
		if (playerTest && PlayerPrefs.GetString ("Player1 Name") == string.Empty) {
			PlayerPrefs.SetString ("Player1 Name","Guest");
		}
		
		if (playerTest){
			playerTest = false;
			if (PlayerPrefs.GetString ("Player1 Name") == string.Empty) {
				PlayerPrefs.SetString ("Player1 Name","Guest");
			}
		}
		
		// Every frame the fields are reloaded from PlayerPrefs, so PlayerPrefs, not playerName,
		// holds what the user typed from one frame to the next.
		name1 = PlayerPrefs.GetString ("Player1 Name");
		playerName = name1;
		
		pass1 = PlayerPrefs.GetString ("Player1 Pass");
		playerPass = pass1;
		
	}
	
	void OnGUI () {
		
		GUI.color = Color.white;
		
		GUI.DrawTexture(new Rect(Screen.width / 2 - 100, 10, 200, 100),fpsKitLogo,ScaleMode.ScaleToFit, true);
		GUI.color = Color.white;
		
		GUI.skin = guiSKin;
		
		GUILayout.BeginArea(new Rect(Screen.width / 2 - 126, Screen.height / 2 - 70, 250, 165),"Account Register",GUI.skin.GetStyle("window"));
			GUILayout.Space (10);
			
			GUILayout.BeginHorizontal();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginArea(new Rect(10,25,Screen.width/2,400));
				
			GUILayout.Label("Username: ", GUILayout.Height(43));
			// Input is capped at 18 characters; the "" + prefix turns a null playerName into an
			// empty string.
			playerName = GUI.TextField(new Rect(70,10,157,22), "" + playerName, 18);
			
			GUILayout.Space (10);
				
			GUILayout.Label("Password: ", GUILayout.Height(11), GUILayout.Width(4));
			playerPass = GUI.TextField(new Rect(70,45,157,22), "" + playerPass, 18);
				
			GUILayout.Box(message2, GUILayout.Width(212), GUILayout.Height(28));
			GUILayout.Space(0);
				
				GUILayout.BeginHorizontal();
				if (GUILayout.Button ("Back to Lobby", GUILayout.Width(132),GUILayout.Height(25))){
					audio.clip = Button;
					audio.Play();
					
					PlayerPrefs.SetString ("Player1 Name",playerName);
					PlayerPrefs.SetString ("Player1 Pass",playerPass);
					
					StartCoroutine (buttonPress());
				}
				
				GUILayout.Space(8);
				
				if (GUILayout.Button ("Register",GUILayout.Width(83),GUILayout.Height(25))){
					audio.clip = Button;
					audio.Play();
					
					PlayerPrefs.SetString ("Player1 Name",playerName);
					PlayerPrefs.SetString ("Player1 Pass",playerPass);
					
					if (playerName != string.Empty){
						// Guest is the default name, so it is refused and only the message box
						// changes.
						if (playerName == "Guest"){
							message2 = "Use other username";
						}
						
						else {
							WWWForm form = new WWWForm();
							// The form carries name1 and pass1, the values Update last read from
							// PlayerPrefs.
							form.AddField("user", name1);
							form.AddField("password", pass1); 
							WWW w = new WWW("https://game-site.example/register.php" ,form);
							StartCoroutine (registerFunc(w));
							
						}
					}
				}
				
				// Saving edits here matters because Update reloads both fields from PlayerPrefs
				// each frame; without it a typed character would be overwritten on the next frame.
				if (GUI.changed) {
					PlayerPrefs.SetString ("Player1 Name",playerName);
					PlayerPrefs.SetString ("Player1 Pass",playerPass);
				}
				
				GUILayout.EndHorizontal();
			GUILayout.EndArea();	
		GUILayout.EndArea();	
	}
	
	private IEnumerator buttonPress(){
		yield return new WaitForSeconds (0.15f);
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync ("MainMenu");
	}
	
	//Register Coroutine Function
	private IEnumerator registerFunc (WWW w){
		yield return w;
				
		if (w.error == null){
		message2 = w.text;
				
			// Any other successful reply counts as success; the reply text stays in the message
			// box while MainMenu loads.
			if (w.text == "User not available"){
				message2 = "Username not available";
			}
					
			else {
				StartCoroutine (buttonPress());
			}
		}	
					
		else {
			// Any transfer error reported by WWW ends here, with no retry.
			message2 = "Database Problem, Try later..";
		}
	}
	
}
