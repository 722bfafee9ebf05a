/*
 * Downloads a map asset bundle and instantiates its main asset while the RoomMultiplayerMenu,
 * WhoKilledWho and MultiplayerChat components on the Network-tagged object stay disabled. Start
 * picks the base path from the backupServer preference, appends loadUrl and starts load. OnGUI
 * polls the www field that load assigns to draw a percentage. After the download and a
 * three-second wait, load restores those components, shows the room camera, hides DownloadMap and
 * sets LoadingRoom to False. On error it also sets backupServer to Yes, clears the cache and loads
 * LeaveRoom.
 */
using UnityEngine;
using System.Collections;

public class AssetBundleSample : Photon.MonoBehaviour
{
	
	public GUIText guitext;
	public GUIText guitext2;
	public GUISkin skin;
	
	public GUISkin Connecting;
	public Texture2D fpsKitLogo;
	public Texture donateImage;
	public Texture2D backgroundImage;
	
	
	private string backupServer;
	private string LoadingRoom;
	private RoomMultiplayerMenu rmm;
	
	public string isNormal;
	public Texture2D SplasTexture;
	
	private WWW www;
	private string loadPath ="http://mapserver.example/maps/";
	private string backuploadPath ="http://203.0.113.10/maps/";
	public string loadUrl = string.Empty;
	
	
	
	
	void Start ()
	{
		isNormal = PlayerPrefs.GetString("isNormal");
		
		
		
		
		PlayerPrefs.SetString("LoadingRoom","True");
		
		backupServer = PlayerPrefs.GetString("backupServer");
		rmm = GameObject.FindWithTag("Network").GetComponent<RoomMultiplayerMenu>();
		
		GameObject.FindGameObjectWithTag("Network").GetComponent<RoomMultiplayerMenu>().enabled = false;
		GameObject.FindGameObjectWithTag("Network").GetComponent<WhoKilledWho>().enabled = false;
		GameObject.FindGameObjectWithTag("Network").GetComponent<MultiplayerChat>().enabled = false;
		switch (backupServer)
		{
		case "No":
			Debug.Log("Normal Server");
			StartCoroutine(load(loadPath = loadPath + loadUrl, 1));
			break;
		case "Yes":
			Debug.Log("Backup Server");
			StartCoroutine(load(backuploadPath = backuploadPath + loadUrl, 1));
			break;
		}
		
		
	}
	
	void Update ()
	{
		
		
	}
	void OnGUI()
	{
		
		if(isNormal == "false")
		{
			GUI.DrawTexture(new Rect(0,0,1000,600), SplasTexture);
			
		}
		
		
		// progress runs from 0 to 1 and the cast truncates, so 0.427 shows as 42%.
		int time = (int) (www.progress * 100F);
		guitext.text = time.ToString() + "%";
		
		
		
		
		GUI.skin = skin;
		
		
		GUI.DrawTexture(new Rect(Screen.width/2 -100, Screen.height/2 - 273, 285, 125), fpsKitLogo,ScaleMode.ScaleToFit);
		
		GUI.skin = Connecting;
		
		
		GUI.color = Color.white;
		Connecting.box.padding.left = 1;
		GUI.Box(new Rect(Screen.width/2 -99, Screen.height/2 + 85,200,25),"DOWNLOADING MAP.. "+ time.ToString() + "%");
		
		
		
		// Left padding is 1 only while this Box draws, then -3 for other uses of the Connecting
		// skin.
		Connecting.box.padding.left = -3;
		
		
		GUI.skin = skin;
		
	}
	IEnumerator load(string url, int version)
	{
		while (!Caching.ready)
		{
			yield return null;
		}
		// Version 1 lets a cached bundle for this URL be reused without downloading again.
		www = WWW.LoadFromCacheOrDownload(url, version);
		yield return www;
		
		
		yield return new WaitForSeconds(3F);
		
		
		GameObject.FindGameObjectWithTag("Network").GetComponent<RoomMultiplayerMenu>().enabled = true;
		GameObject.FindGameObjectWithTag("Network").GetComponent<WhoKilledWho>().enabled = true;
		GameObject.FindGameObjectWithTag("Network").GetComponent<MultiplayerChat>().enabled = true;
		
		rmm.roomCamera.SetActive(true);
		
		GameObject.Find("DownloadMap").SetActiveRecursively(false);
		PlayerPrefs.SetString("LoadingRoom","False");
		
		Debug.Log("Loaded ");
		
		// The room UI is restored before this check, so it comes back even when the download
		// failed.
		if (www.error != null)
		{
			Debug.Log("404 Not Found");
			PlayerPrefs.SetString("backupServer","Yes");
			
			
			Caching.CleanCache();
			
			
			Application.LoadLevel("LeaveRoom");
			yield break;
		}
		
		
		
		AssetBundle assetBundle = www.assetBundle;
		Object.Instantiate(assetBundle.mainAsset);
		
		// Passing false frees the bundle but keeps the objects already instantiated from it.
		assetBundle.Unload(false);
	}
}
