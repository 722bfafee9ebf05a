/*
 * Downloads the game asset bundle from one of two base paths chosen by the backupServer2
 * preference, then instantiates its main asset. OnGUI reads the www field set by the load
 * coroutine to show a loading percentage. After the download and a one-second pause, load hides
 * the Download object. On error it clears the cache, stores a message under resourceFound and
 * loads the ResourceNotFound scene.
 */
using UnityEngine;
using System.Collections;

public class AssetBundleSample2  : Photon.MonoBehaviour
{
	
	public GUIText guitext;
	public GUIText guitext2;
	public GUISkin skin;
	
	private string backupServer;
	private string LoadingRoom;
	private int intentos = 0;
	
	
	private RoomMultiplayerMenu rmm;
	
	private WWW www;
	private string loadPath = "http://mapas.game.example/";
	private string backuploadPath = "http://game.example/";
	public string loadUrl = string.Empty;
	
	void Start () 
	{	
		backupServer = PlayerPrefs.GetString("backupServer2");
		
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
		GUI.skin = skin;
		
		
		int time = (int) (www.progress * 100F);
		guitext.text = time.ToString() + "%";
		
		
		GUI.color = Color.white;
		GUI.Box(new Rect(Screen.width/2 - 95, Screen.height/2 + 95,220,25),"Loading Game.." + time.ToString() + "%");
		
		
		// time reaches 100 only when progress is 1, so the button appears once the download
		// completes.
		if(time == 100)
		{
			Debug.Log("Loaded?");
			
			
			
			if(GUILayout.Button("Scoreboard", GUILayout.Width(127), GUILayout.Height(25)))
			{
				
			}
			
		}
		
		
		
		
		
		
	}
	IEnumerator load(string url, int version)
	{
		while (!Caching.ready)
		{
			yield return null;
		}
		// Cached copies are matched on URL and version 1.
		www = WWW.LoadFromCacheOrDownload(url, version);
		yield return www;
		
		
		yield return new WaitForSeconds(1F);
		
		
		GameObject.Find("Download").SetActiveRecursively(false);
		
		
		
		
		if (www.error != null)
		{
			Debug.Log("404 Not Found");
			
			Caching.CleanCache();
			PlayerPrefs.SetString("resourceFound"," out of date version. Play on game.example");
			
			
			
			Application.LoadLevel("ResourceNotFound");
			yield break;
		}
		
		
		
		AssetBundle assetBundle = www.assetBundle;
		
		
		Object.Instantiate(assetBundle.mainAsset);
		
		assetBundle.Unload(false);
	}
}
