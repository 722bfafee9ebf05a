/*
 * Shows a clan editor window where the stored player's clan tag is typed and saved. Name, password
 * and clan live in PlayerPrefs under the "Player1 ..." keys; OnGUI writes them whenever the GUI
 * changes, and Update reads them back into the fields every frame, so the prefs are the state both
 * methods share. Save first posts the stored credentials to a login endpoint. Only a
 * "login-SUCCESS" reply leads to a second post carrying the clan, followed by a return to
 * MainMenu. For a name of "Guest" the reply is never awaited.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Clan : MonoBehaviour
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
	public static string clan = string.Empty;
	private bool playerTest = false;
	private bool connectingToRoom = false;
	private float fadeValue;
	private int fadeDir;
	private Vector2 scroll = Vector2.zero;

	private string playerClan;
	private string playerName;
	private string playerPass;
	private string clan1;
	private string name1;
	private string pass1;
	public GUISkin guiSKin;

	/// <summary>
	/// Marks the first Update so that an empty stored name can be defaulted to "Guest" once.
	/// </summary>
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
			
			PlayerPrefs.SetString("Player1 Clan", playerClan);
		}
		// This runs only on the first Update after Start. An empty stored name becomes "Guest",
		// which login later treats as not registered.
		if(playerTest && PlayerPrefs.GetString("Player1 Name") == string.Empty)
		{
			PlayerPrefs.SetString("Player1 Name", "Guest");
		}
		if(playerTest)
		{
			playerTest = false;
			if(PlayerPrefs.GetString("Player1 Name") == string.Empty)
			{
				PlayerPrefs.SetString("Player1 Name", "Guest");
			}
		}
				
		// Reloads all three values from prefs every frame and overwrites the fields. Edits survive
		// only because OnGUI saves them under GUI.changed before the next Update runs.
		name1 = PlayerPrefs.GetString("Player1 Name");
		playerName = name1;
		pass1 = PlayerPrefs.GetString("Player1 Pass");
        playerPass = pass1;
		
		clan1 = PlayerPrefs.GetString("Player1 Clan");
        playerClan = clan1;
		
	}
	/// <summary>
	/// Replaces the clan field with the reply text, or with "Score Error" when the request fails.
	/// </summary>
	IEnumerator displayUserFunc(WWW w3)//clan
	{
		
		
		yield return w3;
		if (w3.error == null)
		{

			playerClan = string.Empty + w3.text;
			
		}
		else
		{
			playerClan = "Score Error";
		}
	}
		/// <summary>
		/// Appends a successful reply to the status box. A failed request leaves the box unchanged.
		/// </summary>
		IEnumerator addClanFunc(WWW w2)
	{
		yield return w2;
		if (w2.error == null)
		{
			message2 += w2.text;
		}
		
	}
	IEnumerator login(WWW w)
	{
		// For "Guest" the request built in OnGUI is still sent, but its reply is never awaited.
		if(playerName == "Guest")
		{
			message2 = "Not Registred";
		}
		else
		{
		yield return w;
		if (w.error == null)
		{

			
			if(w.text == "login-SUCCESS")
			{
				message2 = "Clan Saved";
				
				// The clan post uses name1, pass1 and clan1, the prefs values read in the last
				// Update, under the field names userx, password and clanx.
				WWWForm form = new WWWForm();
				form.AddField("userx", name1);
				form.AddField("password", pass1);
				form.AddField("clanx", clan1);
				WWW w2 = new WWW("https://game-server.example/addClan.php",form);
				StartCoroutine(addClanFunc(w2));
				// Started alongside addClanFunc, so the scene change after 0.15 s does not wait
				// for the clan reply. "Clan Saved" is shown before the server has answered.
				StartCoroutine(buttonPress());
			}
			else
			{
				message2 = "Login Error, Account is Required";

			}
			
			
		}
		else
		{
			
			message2 = "Database Problem, Try later..";
		}
		}
		
	}
	void OnGUI()
	{
		GUI.color = Color.white;
		GUI.DrawTexture(new Rect((Screen.width/2) -100,10,200,100), fpsKitLogo, ScaleMode.ScaleToFit);
		
		GUI.color = Color.white;
		GUI.skin = guiSKin;
		
		playerName = GUI.TextField(new Rect(6170, 10, 1, 1), string.Empty + playerName,18);
		playerPass = GUI.TextField(new Rect(6170, 45, 1, 1), string.Empty + playerPass,18);
		
		GUILayout.BeginArea(new Rect((Screen.width/2) - 126, (Screen.height/2) -70, 250,131), "Clan", GUI.skin.GetStyle("window"));
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();
		
		
		
		GUILayout.BeginArea(new Rect(10,25, Screen.width/2, 400));
		
		
		GUILayout.Label("Your Clan: ", GUILayout.Height(43));

		
		// The text field limits the clan tag to 5 characters.
		playerClan = GUI.TextField(new Rect(70,10,157,22), string.Empty + playerClan, 5);
		
		GUILayout.BeginArea(new Rect(0,35, Screen.width/2, 400));
		GUILayout.Box(message2, GUILayout.Width(212), GUILayout.Height(28));

		
		
		GUILayout.Space(0);
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button("Back to Lobby", GUILayout.Width(132),GUILayout.Height(25)))
		{
			
			audio.clip = Button;
			audio.Play();
			
			PlayerPrefs.SetString("Player1 Name", playerName);
			PlayerPrefs.SetString("Player1 Pass", playerPass);
			
			
			PlayerPrefs.SetString("Player1 Clan", playerClan);

			StartCoroutine(buttonPress());
			
			
		}
		
		GUILayout.Space(8);
		
		if (GUILayout.Button("Save", GUILayout.Width(83),GUILayout.Height(25)))
		{
			audio.clip = Button;
			audio.Play();
			
			PlayerPrefs.SetString("Player1 Name", playerName);
			PlayerPrefs.SetString("Player1 Pass", playerPass);
			
			
			PlayerPrefs.SetString("Player1 Clan", playerClan);

			
			//login user to site
			WWWForm form = new WWWForm();
			form.AddField("user", name1);
			form.AddField("password", pass1);
			WWW w = new WWW("https://game-server.example/login5.php",form);
			StartCoroutine(login(w));
			
		}

		
		GUILayout.EndArea();
		
		// Saves edits in the same frame, so Update's reload reads back the typed text instead of
		// the old prefs.
		if(GUI.changed)
		{
			PlayerPrefs.SetString("Player1 Name", playerName);
			PlayerPrefs.SetString("Player1 Pass", playerPass);
			PlayerPrefs.SetString("Player1 Clan", playerClan);
		}
		
		
		GUILayout.EndHorizontal();
		
		
		GUILayout.EndArea();
		
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Waits 0.15 s after the click sound starts, raises the background loading priority to High,
	/// then loads MainMenu asynchronously.
	/// </summary>
	IEnumerator buttonPress()
	{
		yield return new WaitForSeconds(.15f);
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync("MainMenu");
	}
}
