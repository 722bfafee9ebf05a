/*
 * Shows an account login window with username and password fields bound to the "Player1 Name" and
 * "Player1 Pass" prefs. OnGUI saves edits to prefs, and Update reloads the fields from them every
 * frame. Login posts the stored credentials. A "login-SUCCESS" reply returns to MainMenu; any
 * other reply is shown in the message box.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Login : MonoBehaviour
{
	private string password = string.Empty;
	private string rePass = string.Empty;
	private string message = string.Empty;
	private string message2 = string.Empty;
	private string message3 = "Loading..";
	public AudioClip Button;
	public Texture2D fpsKitLogo;

	public static string user = string.Empty;
	public static string name = string.Empty;
	private bool playerTest = false;
	private bool connectingToRoom = false;
	private float fadeValue;
	private int fadeDir;
	private Vector2 scroll = Vector2.zero;

	private string playerName;
	private string playerPass;
	private string name1;
	private string pass1;
	public GUISkin guiSKin;

	void Start()
	{	
		playerTest = true;
	}
	void Update()
	{
		
		if(GUI.changed)
		{
			PlayerPrefs.SetString("Player1 Name", playerName);
			PlayerPrefs.SetString("Player1 Pass", playerPass);
		}
				
		// Overwrites the fields from prefs every frame. Typed text persists only because OnGUI
		// saves it under GUI.changed before this runs again.
		name1 = PlayerPrefs.GetString("Player1 Name");
		playerName = name1;
		pass1 = PlayerPrefs.GetString("Player1 Pass");
        playerPass = pass1;
	}
	void OnGUI()
	{
		GUI.color = Color.white;
		GUI.DrawTexture(new Rect((Screen.width/2) -100,10,200,100), fpsKitLogo, ScaleMode.ScaleToFit);
		
		GUI.color = Color.white;
		GUI.skin = guiSKin;
		
		GUILayout.BeginArea(new Rect((Screen.width/2) - 126, (Screen.height/2) -70, 250,165), "Account Login", GUI.skin.GetStyle("window"));
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();
		
		
		
		GUILayout.BeginArea(new Rect(10,25, Screen.width/2, 400));
		
		
		GUILayout.Label("Username: ", GUILayout.Height(43));
		// Each field is limited to 18 characters.
		playerName = GUI.TextField(new Rect(70,10,157,22), string.Empty + playerName, 18);
		GUILayout.Space(10);
		GUILayout.Label("Password: ", GUILayout.Height(11), GUILayout.Width(4));
		playerPass = GUI.TextField(new Rect(70,45,157,22), string.Empty + playerPass, 18);
		
		GUILayout.Box(message2, GUILayout.Width(212), GUILayout.Height(28));

		
		
		GUILayout.Space(0);
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button("Back to Lobby", GUILayout.Width(132),GUILayout.Height(25)))
		{
			
			audio.clip = Button;
			audio.Play();
			
			PlayerPrefs.SetString("Player1 Name", playerName);
			PlayerPrefs.SetString("Player1 Pass", playerPass);

			StartCoroutine(buttonPress());
			
			
		}
		
		GUILayout.Space(8);
		
		if (GUILayout.Button("Login", GUILayout.Width(83),GUILayout.Height(25)))
		{
			audio.clip = Button;
			audio.Play();
			
			PlayerPrefs.SetString("Player1 Name", playerName);
			PlayerPrefs.SetString("Player1 Pass", playerPass);
			
			
			
			// An empty name sends nothing and leaves the message unchanged. "Guest" is refused
			// with a message, and no request is made.
			if(playerName != string.Empty)
			{
				if(playerName == "Guest")
				{
					
					message2 = "Use other username";
				}
				else
				{
					//login user to site
					WWWForm form = new WWWForm();
					// name1 and pass1 are the prefs values read in the last Update, which match
					// the fields once earlier edits have been saved.
					form.AddField("user", name1);
					form.AddField("password", pass1);
					WWW w = new WWW("https://game-server.example/login5.php",form);
					StartCoroutine(login(w));
				}
			}
			
		}
		
		
		// Persists edits made this frame, so the next Update does not revert them.
		if(GUI.changed)
		{
			PlayerPrefs.SetString("Player1 Name", playerName);
			PlayerPrefs.SetString("Player1 Pass", playerPass);
		}
		
		
		GUILayout.EndHorizontal();
		
		
		GUILayout.EndArea();
		
		GUILayout.EndArea();
	}
	
	IEnumerator buttonPress()
	{
		yield return new WaitForSeconds(.15f);
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync("MainMenu");
	}
	/// <summary>
	/// A non-success reply replaces the previous message with the server's text as it is. Success
	/// shows a confirmation and returns to MainMenu after 0.15 s.
	/// </summary>
	IEnumerator login(WWW w)
	{
		yield return w;
		if (w.error == null)
		{
			if(w.text == "login-SUCCESS")
			{
				message2 = "Successfully Logged";
				StartCoroutine(buttonPress());
			}
			else
			{
				message2 = w.text;
			}
		}
		else
		{
			message2 = "Database Problem, Try later..";
		}
	}
}
