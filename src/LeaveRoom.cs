/*
 * Runs when a match is left. Start sets every listed per-weapon flag to "False" and clears the
 * game mode and map name prefs. It uploads the stored kill count unless that count is "0", then
 * disconnects from Photon. OnGUI shows "CONNECTING...", sets the Photon server address for the
 * stored region, and on its first call connects with the AppID for the stored server. MainMenu is
 * loaded either 0.24 s after the upload finishes or by a 3 s fallback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LeaveRoom : MonoBehaviour {
	
	public AudioClip Button;

	private string serverSelect;
	private string name1;
	
	private string kills;
	private string regionSelect;
	private bool connecting;
	
	public Texture2D backgroundImage;
	public Texture2D fpsKitLogo;
	public GUISkin guiSKin;
	public GUISkin Connecting;
	
	void Start()
	{
    
	    // Sets each per-weapon "_In" flag listed here to "False".
	    PlayerPrefs.SetString("ColtSSP_In", "False");
	    PlayerPrefs.SetString("Remington51_In", "False");
        PlayerPrefs.SetString("M1911_In", "False");
        PlayerPrefs.SetString("BerettaM9_In", "False");
        PlayerPrefs.SetString("DesertEagle_In", "False");
		PlayerPrefs.SetString("Magnum357_In", "False");
		PlayerPrefs.SetString("M110SASS_In", "False");
        PlayerPrefs.SetString("SVDDragunov_In", "False");
        PlayerPrefs.SetString("AWM_In", "False");
		PlayerPrefs.SetString("M90_In", "False");
		PlayerPrefs.SetString("M24_In", "False");
        PlayerPrefs.SetString("M79_In", "False");
        PlayerPrefs.SetString("RPG7_In", "False");
        PlayerPrefs.SetString("Sawedoff_In", "False");
		PlayerPrefs.SetString("SPAS12_In", "False");
        PlayerPrefs.SetString("BenelliM4_In", "False");
        PlayerPrefs.SetString("P90_In", "False");
		PlayerPrefs.SetString("UMP45_In", "False");
		PlayerPrefs.SetString("MP5_In", "False");
        PlayerPrefs.SetString("MP7_In", "False");
        PlayerPrefs.SetString("CPW_In", "False");
        PlayerPrefs.SetString("SA80_In", "False");
        PlayerPrefs.SetString("PKMachinegun_In", "False");
        PlayerPrefs.SetString("M249_In", "False");
        PlayerPrefs.SetString("MG4_In", "False");
        PlayerPrefs.SetString("Minimi_In", "False");
        PlayerPrefs.SetString("M60_In", "False");
        PlayerPrefs.SetString("ArmselStriker_In", "False");
        PlayerPrefs.SetString("Saiga12_In", "False");
        PlayerPrefs.SetString("XM8_In", "False");
        PlayerPrefs.SetString("MG36_In", "False");
        PlayerPrefs.SetString("SteyrAUG_In", "False");
        PlayerPrefs.SetString("Famas_In", "False");
        PlayerPrefs.SetString("M16_In", "False");
        PlayerPrefs.SetString("QBZ95_In", "False");
        PlayerPrefs.SetString("AK47_In", "False");
        PlayerPrefs.SetString("AKS74U_In", "False");
        PlayerPrefs.SetString("M84Grenade_In", "False");
        PlayerPrefs.SetString("M34Grenade_In", "False");
        PlayerPrefs.SetString("FragGrenade_In", "False");
		PlayerPrefs.SetString("SmokeGrenade_In", "False");
		
		
		

		name1 = PlayerPrefs.GetString("Player1 Name");
		kills = PlayerPrefs.GetString("kills");
		serverSelect = PlayerPrefs.GetString("serverSelect");
		PlayerPrefs.SetString("gameMode", string.Empty);
		regionSelect = PlayerPrefs.GetString("regionSelect");
		PlayerPrefs.SetString("MapName", string.Empty);

		// The count is compared as a string. "0" skips the upload and returns to MainMenu after
		// 0.24 s. An unset key reads as empty, which is not "0", so it is uploaded.
		if(kills == "0")
		{
			Debug.Log("0 Detected");
			StartCoroutine(buttonPress());
		}
		else
		{

			WWWForm form = new WWWForm();
			form.AddField("user", name1);
			form.AddField("kills", kills);
			WWW w = new WWW("http://game-server.example/game_php/addscore.php", form);
			StartCoroutine(addscoreFunc(w));
			
			Debug.Log ("Detected " + kills);
			// The pref is zeroed as soon as the upload starts. If the upload fails, addscoreFunc
			// writes the old count back so it can be sent again later.
			PlayerPrefs.SetString("kills", "0");
		}
		
		// Photon disconnects here while the score upload, a separate web request, carries on.
		PhotonNetwork.Disconnect();
		
		
	}
	void Update()
	{
	}
	void OnGUI ()
	{
		GUI.skin = guiSKin;
		GUI.DrawTexture(new Rect((Screen.width/2) -100,(Screen.height/2)-273,285,125), fpsKitLogo, ScaleMode.ScaleToFit);
		GUI.skin = Connecting;
		GUI.color = Color.white;
		GUI.Box(new Rect((Screen.width/2) -75,(Screen.height/2) - 15,150,25), "CONNECTING...");
		GUI.skin = guiSKin;
		// This runs on every OnGUI call, before the guard. An unknown region leaves the server
		// address unchanged.
		if(regionSelect == "America")
		{
			PhotonNetwork.PhotonServerSettings.ServerAddress = "app-us.exitgamescloud.com";
		}
		else if(regionSelect == "Europe")
		{
			PhotonNetwork.PhotonServerSettings.ServerAddress = "app-eu.exitgamescloud.com";
		}
		else if(regionSelect == "Asia")
		{
			PhotonNetwork.PhotonServerSettings.ServerAddress = "app-asia.exitgamescloud.com";
		}
		
		// The guard makes the connect, the kills reset and the 3 s fallback happen only on the
		// first OnGUI call.
		if(connecting)
			return;
		connecting = true;
		// Each server name picks its own AppID. Any other value skips connecting but still resets
		// kills and starts the fallback.
		if(serverSelect == "Server 1")
		{
			PlayerPrefs.SetString("serverSelect", "Server 1");
			PhotonNetwork.PhotonServerSettings.AppID = "YOUR_PHOTON_APP_ID_1";
			PhotonNetwork.ConnectUsingSettings("5.27");
			
		}
		else if(serverSelect == "Server 2")
		{
			PlayerPrefs.SetString("serverSelect", "Server 2");
			PhotonNetwork.PhotonServerSettings.AppID = "YOUR_PHOTON_APP_ID_2";
			PhotonNetwork.ConnectUsingSettings("5.27");
		}
		
		else if(serverSelect == "Server 3")
		{
			PlayerPrefs.SetString("serverSelect", "Server 3");
			PhotonNetwork.PhotonServerSettings.AppID = "YOUR_PHOTON_APP_ID_3";
			PhotonNetwork.ConnectUsingSettings("5.27");
		}
		
		
		// Zeroes kills again. A failed upload reported later still restores the count through
		// addscoreFunc.
		PlayerPrefs.SetString("kills", "0");
		StartCoroutine(forcebuttonPress());

	}
	/// <summary>
	/// Both outcomes return to MainMenu after 0.24 s. On error, the count read in Start is first
	/// put back into prefs.
	/// </summary>
	IEnumerator addscoreFunc(WWW w)
	{
		yield return w;
		if (w.error == null)
		{
			StartCoroutine(buttonPress());
		}
		else
		{
			PlayerPrefs.SetString("kills", kills);
			StartCoroutine(buttonPress());

		}
	}
	/// <summary>
	/// Fallback that loads MainMenu after 3 s even if the upload has not finished. Both loaders
	/// here use synchronous LoadLevel.
	/// </summary>
	IEnumerator forcebuttonPress()
	{
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("MainMenu");
	}
	IEnumerator buttonPress()
	{
		yield return new WaitForSeconds(.24f);
		Application.LoadLevel("MainMenu");
	}



}
