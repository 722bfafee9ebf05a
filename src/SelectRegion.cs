/*
 * Region picker with an optional splash: Start classifies the web player's address, requests
 * online counts for three regions and resets session keys in PlayerPrefs, Update runs the splash
 * countdown, and OnGUI shows either the splash or a window drawn by RegionsMenu. A region button
 * stores the choice under regionSelect and loads LeaveRoom after a short delay. The three count
 * requests finish independently and only change the button labels.
 */
using UnityEngine;
using System.Collections;

public class SelectRegion : Photon.MonoBehaviour {	
	public AudioClip Button;
	public Texture2D fpsKitLogo;
	public Texture donateImage;
	public Texture2D backgroundImage;
	private string password = string.Empty;
	private string rePass = string.Empty;
	private string message = string.Empty;
	
	private bool connectingToRoom = false;
	private float fadeValue = 0;
	private int fadeDir = 0;
	private Vector2 scroll;
	public GUISkin guiSKin;

	private RoomInfo[] allRooms;
	private string AmericaPlayers = "..";
	private string EuropePlayers = "..";
	private string AsiaPlayers = "..";
	
	public static string user = string.Empty;
	public static string name = string.Empty;
	
	public GUIStyle DefaultLabel;
	
	public Font MyriadProRegular;
	
	public Texture2D MiddleBackgroundTexture;
	public Texture2D AccountTitleTexture;
	
	public GUISkin Button1;
	public GUISkin Button2;
	public GUISkin Button3;
	public GUISkin Button4;
	
	public Color Gray = new Color(0.2f,0.3f,0.4f);
	
	public string isNormal;
	
	public bool splashEnded;
	
	/// <summary>
	/// Seconds the splash stays up; copied into timer by Start.
	/// </summary>
	public float splashTime = 6.0f;
	
	private float timer;
	
	public Texture2D SplasTexture;
	
	// Use this for initialization
	void Start () {
		
		timer = splashTime;
		
		// Outside the web player isNormal keeps its Inspector value, so unless that is "true" the
		// splash is shown first.
		if (Application.isWebPlayer){
			// ToLower makes the comparison case-insensitive; only the second address sets false,
			// while the first one and any unknown address count as normal.
			if(Application.absoluteURL.ToLower() == "http://game-site.example/build/game-site.example_webmaster_please_use_iframe_or_copyright_infringement.unity3d"){
				isNormal = "true";
				PlayerPrefs.SetString ("isNormal", "true");
			}
			
			else if(Application.absoluteURL.ToLower() == "http://game-site.example/build/game-site.example_publisher.unity3d"){
				isNormal = "false";
				PlayerPrefs.SetString ("isNormal", "false");
			}
			else {
				isNormal = "true";	
				PlayerPrefs.SetString ("isNormal", "true");
			}
		}
		
		// One empty form is shared by all three requests; passing a form makes WWW send a POST.
		WWWForm form = new WWWForm();

		WWW w1 = new WWW ("http://game-site.example/game_php/displayOnlinePlayersAmerica.php" ,form);
		StartCoroutine (displayPlayersAmerica(w1));
		
		WWW w2 = new WWW ("http://game-site.example/game_php/displayOnlinePlayersEurope.php" ,form);
		StartCoroutine (displayPlayersEurope(w2));
		
		WWW w3 = new WWW ("http://game-site.example/game_php/displayOnlinePlayersAsia.php" ,form);
		StartCoroutine (displayPlayersAsia(w3));
		
		allRooms = PhotonNetwork.GetRoomList();
		
		// Cleared so a choice from an earlier visit does not carry over; a region button sets it
		// again.
		PlayerPrefs.SetString ("regionSelect", string.Empty);
		
		// These keys are reset to their starting values each time this component starts.
		PlayerPrefs.SetString ("serverSelect", "Server 1");
		PlayerPrefs.SetString ("backupServer", "No");
		PlayerPrefs.SetString ("backupServer2", "No");
		PlayerPrefs.SetString ("versionFirstTime", "True");
		PlayerPrefs.SetString ("GetPopUpTitle", string.Empty);
		PlayerPrefs.SetString ("GetPopUpMessage", string.Empty);
		PlayerPrefs.SetString ("MapName", string.Empty);
		PlayerPrefs.SetString ("IsModerator", string.Empty);
		PlayerPrefs.SetString ("Kicked", string.Empty);
    }
	
	void Update (){
		// splashEnded is only ever set, never cleared; with splashTime 6 it turns true on the
		// first frame after six seconds have passed.
		timer -= Time.deltaTime;
		if(timer < 0f){
			splashEnded = true;
		}
	}
	
	void OnGUI () {
		
		GUI.skin = guiSKin;
		GUI.depth = -2;
		
		// A normal build skips the splash entirely; otherwise the splash shows until the timer
		// runs out.
		if (isNormal == "true"){
			GUI.DrawTexture (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 273, 285, 125),fpsKitLogo,ScaleMode.ScaleToFit, true);
		
			GUI.color = new Color (1,1,1,0);
		
			GUI.Window (0, new Rect (Screen.width / 2 - 340, Screen.height / 2 - 240, 691, 450), RegionsMenu, string.Empty);
		
			GUI.color = Color.white;
		}
		
		else if (splashEnded){
			GUI.DrawTexture (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 273, 285, 125),fpsKitLogo,ScaleMode.ScaleToFit, true);
		
			GUI.color = new Color (1,1,1,0);
		
			GUI.Window (0, new Rect (Screen.width / 2 - 340, Screen.height / 2 - 240, 691, 450), RegionsMenu, string.Empty);
		
			GUI.color = Color.white;
		}
		
		else {
			GUI.DrawTexture (new Rect (0, 0, 1000, 600),SplasTexture);
			// An empty GUIStyle gives the button no visible background, so the whole 1000 by 600
			// splash acts as one click area.
			if (GUI.Button(new Rect (0, 0, 1000, 600), string.Empty, new GUIStyle())) {
                Application.OpenURL("http://www.publisher.example/tactical-rebels.php");
            }
		}
	}
	
	// Make the contents of the window
    void RegionsMenu(int windowID)
    {
		GUI.skin = guiSKin;
		// DefaultLabel is a shared style changed on every call; its alignment is set to center for
		// the headings and back to left so the next frame starts the same way.
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		GUI.Box (new Rect(237,127,221,229),MiddleBackgroundTexture,DefaultLabel);	
		GUI.Box (new Rect(237,84,221,43),AccountTitleTexture,DefaultLabel);	
		
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.UpperCenter;
		GUI.Label (new Rect(285,153,117,50),"SELECT NEAREST LOCATION",DefaultLabel);
		GUI.Label (new Rect(286,170,117,50),"TO GET BETTER LATENCY",DefaultLabel);
		GUI.Label (new Rect(270,99,150,50),"REGIONS",DefaultLabel);

		DefaultLabel.alignment = TextAnchor.UpperLeft;
		GUI.contentColor = Color.white;
		
		GUI.skin = Button3;
		// The label shows the reply count once it arrives, for example AMERICA (37/250), and ..
		// until then or on error.
		if (GUI.Button(new Rect(272,205,149,24), "AMERICA " + AmericaPlayers)) {
                PlayerPrefs.SetString ("regionSelect", "America");
				// The coroutine and the click sound start together; the scene load waits 0.24
				// seconds.
				StartCoroutine (buttonPress());
				audio.clip = Button;
				audio.Play();
        }
		
		if (GUI.Button(new Rect(272,250,149,24), "EUROPE " + EuropePlayers)) {
                PlayerPrefs.SetString ("regionSelect", "Europe");
				StartCoroutine (buttonPress());
				audio.clip = Button;
				audio.Play();
        }
		
		if (GUI.Button(new Rect(272,295,149,24), "ASIA " + AsiaPlayers)) {
                PlayerPrefs.SetString ("regionSelect", "Asia");
				StartCoroutine (buttonPress());
				audio.clip = Button;
				audio.Play();
        }
		
		GUI.skin = guiSKin;
    }
	
	//Display Online Players Function
	private IEnumerator displayPlayersAmerica (WWW w1){
		yield return w1;
		if (w1.error == null){
			Debug.Log ("America: " + w1.text);
			// A reply of 37 becomes (37/250); Europe and Asia use 200 and 100 in the same way.
			AmericaPlayers = "(" + w1.text + "/250)";
		}
	}
	
	private IEnumerator displayPlayersEurope (WWW w2){
		yield return w2;
		if (w2.error == null){
			Debug.Log ("Europe: " + w2.text);
			EuropePlayers = "(" + w2.text + "/200)";
		}
	}
	
	private IEnumerator displayPlayersAsia (WWW w3){
		yield return w3;
		if (w3.error == null){
			Debug.Log ("Asia: " + w3.text);
			AsiaPlayers = "(" + w3.text + "/100)";
		}
	}
	
	private IEnumerator buttonPress(){
		yield return new WaitForSeconds (0.24f);
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync ("LeaveRoom");
	}
}
