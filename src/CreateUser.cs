/*
 * Shows a name field and a button that posts the stored player name to a register endpoint. Every
 * response or error is appended to message, which is never cleared here. Update refreshes the name
 * from PlayerPrefs each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreateUser : MonoBehaviour {
	
	public static string user = string.Empty;
	public static string name = string.Empty;
	private string playerName;
	private string password = string.Empty;
	private string rePass = string.Empty;
	private string message = string.Empty;
	private bool register = false;
	
	
	// Use this for initialization
	void Start () {
		
		
		
	}
	
		void Update () {
		// Because this runs each frame, the posted user is always the current "Player1 Name" pref,
		// and the field shows that value.
		user = PlayerPrefs.GetString("Player1 Name");
		playerName = user;
	}
	
	void OnGUI ()
	{
		
		playerName = GUI.TextField(new Rect(110,258,380,22), string.Empty + playerName,18);
		
		// The button sends only the user field to the register endpoint and hands the reply to
		// registerFunc.
		if (GUILayout.Button ("Add +1 Kill"))
		{	
				WWWForm form = new WWWForm();
				form.AddField("user", user);
				WWW w = new WWW("http://game-server.example/unitytest/register.php",form);
				StartCoroutine(registerFunc(w));
				
		}

	}
	
	IEnumerator login(WWW w)
	{
		
		yield return w;
		if (w.error == null)
		{
			if(w.text == "login-SUCCESS")
			{
				print("WOOOOOOOOOOOOOOO!");
			}
			else
			{
				message += w.text;
			}
			
		}
		else
		{
			// Errors are appended with a newline, so repeated failures build up in message one
			// line each.
			message += "ERROR: " + w.error + "\n";
		}
	}
	IEnumerator registerFunc(WWW w)
	{
		yield return w;
		if (w.error == null)
		{
			message += w.text;
			
		}
		else
		{
			message += "ERROR: " + w.error + "\n";
			
		}
	}
	IEnumerator addscoreFunc(WWW w)
	{
		yield return w;
		if (w.error == null)
		{
			
			message += w.text;

		}
		else
		{

			message += "ERROR: " + w.error + "\n";
			
		}
	}
	
}
