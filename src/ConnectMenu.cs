/*
 * Runs the main menu of a networked shooter, built on Unity's immediate-mode GUI and the Photon
 * networking library. It keeps a Photon connection alive, lists and joins rooms, and creates rooms
 * with map, mode and size settings. It also handles account login, registration, clan tag,
 * password change and the weapon loadout. PlayerPrefs is the shared store: Start and the
 * web-request coroutines write to it, Update re-reads the name, password, clan and every weapon
 * key from it each frame, and the GUI methods draw from those cached fields. OnGUI picks which
 * windows exist from a set of boolean view flags, and menu buttons switch views by clearing one
 * flag and setting another. Requests run as coroutines that yield on a WWW object and chain into
 * each other (login, then score fetch, then return to lobby, then ban check), and a join or create
 * ends in OnJoinedRoom loading the map scene named in the room's properties.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Photon callbacks such as OnJoinedRoom, OnJoinedLobby, OnPhotonJoinRoomFailed and
/// OnDisconnectedFromPhoton are handled by the methods of the same names near the end of the class.
/// </summary>
public class ConnectMenu : Photon.MonoBehaviour {
	
	public Texture btnTexture;
	public AudioClip Button;
	/// <summary>
	/// One-shot flag. Start sets it and the first Update clears it, after choosing between writing
	/// a guest name and starting an automatic login with the stored credentials.
	/// </summary>
	private bool playerTest = false;
	private bool playerMap  = false;
	private string roomName = "myroom";
	private string password = string.Empty;
	private string rePass   = string.Empty;
	private string message  = string.Empty;
	/// <summary>
	/// Compared in versionF with the text returned by the version check; any mismatch opens the
	/// outdated-version popup, which cannot be dismissed.
	/// </summary>
	public  string version;
	private bool isLogged   = false;
	
	/// <summary>
	/// Money/score line drawn at the top of the lobby window. displayUserFunc sets it to "$ "
	/// followed by the server's raw reply, and logout or a failed login puts it back to "$ 0".
	/// </summary>
	private string message2 = "$ 0";
	/// <summary>
	/// Name or status text. Login coroutines set it to the player name, "Guest" or an error text;
	/// Start's first-frame logic sets "Guest" for guest profiles.
	/// </summary>
	private string message3 = "Connecting..";
	private string message4 = string.Empty;
	private string message5 = string.Empty;
	private string loginText  = "Not Logged in";
	private string registerText = "Not Register";
	private string clanText = "Type your clan tag";
	public float speed  = 8.0f;
	/// <summary>
	/// Checked on every Update: at zero or below, every frame calls OnLeftRoom and LeaveRoom, and
	/// both start loading the LeaveRoom scene. Nothing in this class lowers it, so only its
	/// Inspector value can trigger that path.
	/// </summary>
	public float countdown = 3.0f;
	
	public string playerName2  = "Hello World";
	public GUISkin guiSKin;
	public Texture2D blackScreen;
	public Texture2D fpsKitLogo;
	public Texture2D AK74;
	public Texture2D AK74_CQB;
	public Texture2D AR15;
	public Texture2D Cheyenne408;
	public Texture2D FN_P90;
	public Texture2D Grenade_Launcher;
	public Texture2D M4A1;
	public Texture2D M4A1_Tactical;
	public Texture2D MP5;
	public Texture2D MRC_P90;
	public Texture2D SAWED_OFF;
	public Texture2D SCAR_L_Tactical;
	public Texture2D SG552;
	public Texture2D SPAS12;
	public Texture2D UMP45;
	public Texture2D UZI;
	public Texture2D XM1014;
	/// <summary>
	/// Equip flags for the score-unlocked weapons of the legacy inventory panels. The string "True"
	/// tints the weapon's button green, and the Equip button toggles the matching PlayerPrefs key.
	/// </summary>
	public string AK74_Weapon;
	public string AK74_CQB_Weapon;
	public string AR15_Weapon;
	public string Cheyenne408_Weapon;
	public string FN_P90_Weapon;
	public string Grenade_Launcher_Weapon;
	public string M4A1_Weapon;
	public string M4A1_Tactical_Weapon;
	public string MP5_Weapon;
	public string MRC_P90_Weapon;
	public string SAWED_OFF_Weapon;
	public string SCAR_L_Tactical_Weapon;
	public string SG552_Weapon;
	public string SPAS12_Weapon;
	public string UMP45_Weapon;
	public string UZI_Weapon;
	public string XM1014_Weapon;
	public string Deagle_Weapon;
	public string AW50_Weapon;
	/// <summary>
	/// Start of the view flags. OnLobby here and the On* flags further down each gate one
	/// GUI.Window in OnGUI, so a view is open exactly while its flag is true.
	/// </summary>
	private bool OnLobby = true;
	/// <summary>
	/// Status lines for the login, register, clan, username and password windows. LobbyMenu writes
	/// these defaults back on every draw, and the request coroutines overwrite them with server
	/// results while a sub-window is open.
	/// </summary>
	private string StatusLabel = "YOU ARE NOT LOGGED";
	private string StatusLabelRegister = "YOU ARE NOT REGISTRED";
	private string StatusLabelTag = "TYPE A CLAN TAG";
	private string StatusLabelUsername = "TYPE A NEW USERNAME";
	private string StatusLabelPassword = "TYPE A NEW PASSWORD";
	
	/// <summary>
	/// Raw reply text of the leaderboard requests, drawn unparsed in TopRacersMenu and the legacy
	/// scoreboard panel; "Loading.." shows until the first reply arrives.
	/// </summary>
	private string scoreboardText = "Loading..";
	private string scoreboardMoneyText = string.Empty;
	
	public Texture2D backgroundImage; 
	/// <summary>
	/// Weapon shown in InventoryMenu. BACK and NEXT move it through a fixed order from "AK47" to
	/// "SPAS-12", and both the stat table and the PlayerPrefs key to change are chosen by comparing
	/// against these exact strings.
	/// </summary>
	private string currentWeapon = "AK47";
	public Texture fpsKitLogo2;
	/// <summary>
	/// Overwritten by InventoryMenu's per-weapon table. The labels are drawn before the table runs,
	/// so each draw shows the values set on the previous draw, one frame behind a BACK or NEXT
	/// click.
	/// </summary>
	private string weaponWeight   = "0";
	private string weaponDamage   = "0";
	private string weaponValue    = "$0";
	private string ButtonName     = "BUY";
	public Color Orange = new Color(0.2f, 0.3f, 0.4f);
	public Color Gray   = new Color(0.2f, 0.3f, 0.4f);
	/// <summary>
	/// Maps offered in CreateRoomMenu, filled in the Inspector. selectedMap indexes this list, so
	/// it needs at least one entry before the create-room window draws, and the player caps in
	/// CreateRoomMenu are keyed to the positions of its first six entries.
	/// </summary>
	public  List<AllMaps> allMaps;
	
	private string newRoomName;
	private string playerName;
	private string playerPass;
	private string playerDonator;
	private string donate1;
	private string playerClan;
	private string clan1;
	private string playerLevel;
	private string level1;
	
	private float referenceTime = 0.0f;
	/// <summary>
	/// Earliest time at which Update may call ConnectUsingSettings again while disconnected; it
	/// moves forward in 3-second steps.
	/// </summary>
	private float nextUpdateTime = 0.0f;
	/// <summary>
	/// Room size picked in CreateRoomMenu. 0 means no button was clicked, in which case CONTINUE
	/// takes a default from the selected map index.
	/// </summary>
	private int   maxPlayers;
	/// <summary>
	/// Index into allMaps. It selects the highlighted row, the preview image, the map name stored
	/// in the room and in PlayerPrefs, and the player cap.
	/// </summary>
	private int   selectedMap = 0;
	/// <summary>
	/// Stored in created rooms as RoundDuration. Start replaces 0 with 480, and ZOMBIE or CLASSIC
	/// rooms overwrite it through the playersDuration methods. The field is not reset between
	/// rooms, so a value set there stays for later rooms created in the same scene.
	/// </summary>
	public  int   roundDuration = 480;
	private List<int> maxPlayersOptions = new List<int>();
	
	/// <summary>
	/// Mode string written to the room's GameMode property. Start sets "TDM", and the
	/// CreateRoomMenu buttons choose among TDM, DM, ROCKET, ZOMBIE and SNIPER.
	/// </summary>
	private string gameMode;
	private string namevar1;
	/// <summary>
	/// name1, pass1, clan1 and email1 hold the last values read from the "Player1 ..." PlayerPrefs
	/// keys. Update refreshes the first three every frame.
	/// </summary>
	private string name1; 
	private string pass1;
	public  static string user = string.Empty;
	public  static string name = string.Empty;
	/// <summary>
	/// Read in Start. GoToSecondRoom compares it with "Server 2" to decide whether to write "Server
	/// 3" or "Server 2" when the player count is high.
	/// </summary>
	private string serverSelect;
	private string secondServer;
	
	/// <summary>
	/// Shared scroll position: the lobby room list and the legacy scoreboard panel both read and
	/// write it.
	/// </summary>
	private Vector2 scroll;
	private Vector2 mapScroll;
	
	private float fadeValue = 0.0f;
	private int fadeDir;
	
	/// <summary>
	/// Cached room list from Photon. Update replaces it only when its length differs from Photon's
	/// current list, and LobbyMenu iterates it on every draw.
	/// </summary>
	private RoomInfo[] allRooms;
	private bool createRoom       = false;
	
	/// <summary>
	/// Flags for the GUILayout panels drawn directly in OnGUI, separate from the window-based
	/// menus. Each panel's buttons clear its own flag and set the flag of the panel or view they
	/// lead to.
	/// </summary>
	private bool inventory        = false;
	private bool inventory2       = false;
	private bool scoreboard       = false;
	private bool login2           = false;
	private bool account          = false;
	private bool register         = false;
	private bool clan             = false;
	private bool region           = false;
	private bool oldVersion      = false;
	
	/// <summary>
	/// Region name from prefs. OnJoinedLobby sends it with the online-player report, and
	/// GoToSecondRoom uses it to pick a player threshold.
	/// </summary>
	private string regionSelect;
	/// <summary>
	/// Set 0.25 s after Start by loadingScreenIE. OnGUI sets GUI.enabled from it just before
	/// declaring the windows.
	/// </summary>
	private bool loadingScreen;
	/// <summary>
	/// Set when a join or create is requested, and again by OnJoinedRoom and LoadMap. Cleared when
	/// Photon reports a failed join or create, and on connecting to Photon.
	/// </summary>
	private bool connectingToRoom = false;
	private bool downloadingmap    = false;
	public bool upPressed     = false;
	private bool downPressed   = false;
	
	private string kills = null;
	/// <summary>
	/// Score from displayUserFunc. The inventory screens compare it with unlock and price
	/// thresholds, and both logout paths reset it to 0.
	/// </summary>
	private int playerScore = 0;
	
	// Announcement
	public  string data_player;
	public  string data_player2;
	public  string data_player_profile;
	
	//Ranks & Profile
	public float[] ranking_Rang;
	public string[] ranking_Username;
	public float[] ranking_Experience;
	public float[] ranking_Kills;
	public float[] ranking_Deaths;
	public string[] ranking_OnOff;
	public string[] players_Username;
	public float[] players_Experience;
	public float[] players_Kills;
	public float[] players_Deaths;
	public string[] players_OnOff;
	
	//News
	public string[] news_Sender;
	public string[] news_Subject;
	public string[] news_Message;
	public string[] news_Date;
	private	string[] playersdSS;
	private	string[] playersdTT;
	
	//Development
	private bool Show_Lobby;
	private bool Show_Ranking;
	private bool Show_Players;
	private bool Show_News;
	private bool Show_PlayerProfile;
	private	bool showMostKillsRanking;
	private	bool showMostExperienceRanking;
	public  Font MyriadProRegular;
	public  Font MyriadProRegularSemiBold;
	
	private string newPlayerName;
	private string newPlayerPass;
	private string newPlayerClan;
	private string newOldUser;
	private string newPlayerEmail;
	private string email1; 
	
	public GUISkin Button1;
	public GUISkin Button2;
	public GUISkin Button3;
	public GUISkin Button4;
	
	/// <summary>
	/// Marks the login started by Update's first-frame auto-login. displayUserFunc then clears it
	/// instead of calling BackToLobby, so an automatic login leaves the current view alone, while a
	/// manual login returns to the lobby.
	/// </summary>
	private bool isAutoLogged = false;
	
	/// <summary>
	/// Popup title and message, mirrored from the "GetPopUpTitle" and "GetPopUpMessage" PlayerPrefs
	/// keys. Because they live in prefs, a popup requested before a scene change, such as a kick,
	/// appears when this scene starts.
	/// </summary>
	private string GetPopUpTitle;
	private string GetPopUpMessage;
	/// <summary>
	/// Target for OK in the confirm popup. The SHARE and FORGOT PASSWORD buttons set it, and
	/// OnPopUpMenu2 clears it after opening.
	/// </summary>
	private string currentUrlToOpen;
	private string CarSelected;
	/// <summary>
	/// Short code from prefs or from countryF. When non-empty, CreateRoomMenu puts it in front of
	/// new room names as "[code] ".
	/// </summary>
	private string country;
	/// <summary>
	/// Only the exact value "True" starts the version request. Start then writes "False", so the
	/// check runs once each time the key is set to "True".
	/// </summary>
	private string versionFirstTime;
	/// <summary>
	/// Keeps the outdated-version popup from opening the game page more than once, although that
	/// popup redraws every frame.
	/// </summary>
	private bool redirecToWebsite = false;
	
	private	float percentageLoaded;
	
	public Texture2D LobbyBackgroundTexture;
	public Texture2D JoinRoomButton;
	public Texture2D ServerInfoBackgroundTexture;
	public Texture2D LobbyUpArrowTexture;
	public Texture2D LobbyDownArrowTexture;
	public Texture2D ScrollTexture;
	
	public GUIStyle Default;
	public GUIStyle DefaultLabel;
	public GUIStyle ServerListGUI;
	
	public GUISkin JoinRoom;
	public GUISkin LabelOrange;
	public GUISkin LabelGrey;
	public GUISkin OrangeButton;
	public GUISkin LobbyButton;
	public GUISkin Connecting;
	
	/// <summary>
	/// OnAccount shares the lobby window with OnLobby: LobbyMenu is drawn for either flag, and the
	/// left-hand button column depends on which one is set.
	/// </summary>
	private bool OnAccount = false;
	private bool OnLogin = false;
	private bool OnRegister = false;
	private bool OnMyClan = false;
	private bool OnChangeName = false;
	private bool OnChangePassword = false;
	private bool OnCreateRoom = false;
	private bool OnTopRacers = false;
	/// <summary>
	/// OnPopUp is the message popup and OnPopUp2 the confirm-redirect popup. While drawn, each
	/// forces every other view flag off, so the popup stays alone on screen until dismissed.
	/// </summary>
	private bool OnPopUp = false;
	private bool OnPopUp2 = false;
	private bool OnInventory = false;
	
	public GUISkin TextField;
	public Texture2D AccountTitleTexture;
	public Texture2D BigBackgroundTexture;
	public Texture2D MiddleBackgroundTexture;
	public Texture2D StatusTexture;
	public Texture2D RegisterMenuTexture;
	public Texture2D SmallBackgroundTexture;
	
	public Texture2D PopupTitleTexture;
	public Texture2D PopupBackgroundTexture;
	
	public GUISkin CreateRoom;
	public Texture2D CreateRoomBackgroundTexture;
	public Texture2D CreateRoomTitle;
	
	public Texture2D TopRacersUsername;
	public Texture2D TopRacersMoney;
	public GUISkin TopPlayers;
	
	public Texture2D InventoryTextureBackground;
	public Texture2D AK47_Texture;
	public Texture2D AWM_Texture;
	public Texture2D BenelliM4_Texture;
	public Texture2D ColtSSP_Texture;
	public Texture2D CPW_Texture;
	public Texture2D M16_Texture;
	public Texture2D M34Grenade_Texture;
	public Texture2D Magnum357_Texture;
	public Texture2D MG4_Texture;
	public Texture2D MP5_Texture;
	public Texture2D SmokeGrenade_Texture;
	public Texture2D M110SASS_Texture;
	public Texture2D SPAS12_Texture;
	
	/// <summary>
	/// Loadout keys mirrored from PlayerPrefs by Update each frame. "True" means the weapon is
	/// equipped; InventoryMenu writes "True" or "False" to the matching "&lt;name&gt;_Prefs" key.
	/// </summary>
	private string Knife_Prefs;
	private string Cleaver_Prefs;
	private string AK47_Prefs;
	private string AKS74U_Prefs;
	private string ArmselStriker_Prefs;
	private string AWM_Prefs;
	private string BenelliM4_Prefs;
	private string BerettaM9_Prefs;
	private string ColtSSP_Prefs;
	private string CPW_Prefs;
	private string DesertEagle_Prefs;
	private string Famas_Prefs;
	private string FragGrenade_Prefs;
	private string M16_Prefs;
	private string M24_Prefs;
	private string M34Grenade_Prefs;
	private string M60_Prefs;
	private string M79_Prefs;
	private string M84Grenade_Prefs;
	private string M90_Prefs;
	private string M110SASS_Prefs;
	private string M249_Prefs;
	private string M1911_Prefs;
	private string Magnum357_Prefs;
	private string MG4_Prefs;
	private string MG36_Prefs;
	private string Minimi_Prefs;
	private string MP5_Prefs;
	private string MP7_Prefs;
	private string P90_Prefs;
	private string PKMachinegun_Prefs;
	private string QBZ95_Prefs;
	private string Remington51_Prefs;
	private string RPG7_Prefs;
	private string SA80_Prefs;
	private string Saiga12_Prefs;
	private string Sawedoff_Prefs;
	private string SmokeGrenade_Prefs;
	private string SPAS12_Prefs;
	private string SteyrAUG_Prefs;
	private string SVDDragunov_Prefs;
	private string UMP45_Prefs;
	private string XM8_Prefs;
	
	/// <summary>
	/// Set by InventoryMenu for the shown weapon. It is true when the weapon's key is not "True",
	/// which shows EQUIP; false shows REMOVE on a button dimmed to 75% alpha.
	/// </summary>
	private bool CanBuy = false;
	private int TotalWeapons;
	
	/// <summary>
	/// Read in Start. "true" opens the kicked popup, and RETURN on that popup clears this key and
	/// the popup keys so the notice does not come back.
	/// </summary>
	private string Kicked;
	/// <summary>
	/// When this pref is exactly "false", OnGUI draws an extra clickable banner below the lobby and
	/// account views that opens an external page.
	/// </summary>
	private string isNormal;
	
	/// <summary>
	/// Picked once per scene start from 101 to 998, since Unity's integer Random.Range excludes the
	/// upper bound. Every guest name written during the scene, such as "Guest417", uses this same
	/// number.
	/// </summary>
	int RandomGuestNumber;
	
	public Texture2D DorvaRixTexture;
	
	/// <summary>
	/// Restores state from PlayerPrefs, decides whether a popup replaces the lobby, resets
	/// per-session keys, starts the one-time web checks and sets room and mode defaults. The kicked
	/// and web-address checks write their popup text into prefs and set OnPopUp themselves. The
	/// later title check reads the prefs back, so a popup title left by any source, including the
	/// previous scene, also opens here.
	/// </summary>
	void Start() {
		isNormal = PlayerPrefs.GetString("isNormal");
		RandomGuestNumber = UnityEngine.Random.Range(101, 999);
		
		Kicked = PlayerPrefs.GetString("Kicked");
		
		// The string compared here is lower-case "true"; any other value, including an unset key,
		// skips the kicked popup.
		if (Kicked == "true") {
			PlayerPrefs.SetString("GetPopUpTitle", "Kicked from the room");
			PlayerPrefs.SetString("GetPopUpMessage", "You've been kicked by a moderator");
			OnLobby = false;
			OnAccount = false;
			OnLogin = false;
			OnRegister = false;
			OnMyClan = false;
			OnChangeName = false;
			OnChangePassword = false;
			OnCreateRoom = false;
			OnTopRacers = false;
			OnInventory = false;
			OnPopUp = true;
		}
		
		// Reset to 0 on every scene start; Update then mirrors this key into TotalWeapons.
		PlayerPrefs.SetInt("TotalWeapons", 0);
		
		//Check Versions
		currentUrlToOpen = string.Empty;
		// Only in the web-player build: the address the build was loaded from must match one of
		// the two accepted entries, compared in lower case. Any other address opens the
		// outdated-version popup.
		if (Application.isWebPlayer) {
			switch (Application.absoluteURL.ToLower()) {
				
			case "http://game-server.example/build/game-server.example_webmaster_please_use_iframe_or_copyright_infringement.unity3d":
				break;
			case "http://game-server.example/build/game-server.example_portal.unity3d":
				break;
			default:	
				PlayerPrefs.SetString("GetPopUpTitle", "Outdated Version of Game");
				PlayerPrefs.SetString("GetPopUpMessage", "Update available only on official website");
				OnLobby = false;
				OnAccount = false;
				OnLogin = false;
				OnRegister = false;
				OnMyClan = false;
				OnChangeName = false;
				OnChangePassword = false;
				OnCreateRoom = false;
				OnTopRacers = false;
				OnInventory = false;
				OnPopUp = true;
				break;
			}
		}
		
		GetPopUpTitle = PlayerPrefs.GetString("GetPopUpTitle");
		GetPopUpMessage = PlayerPrefs.GetString("GetPopUpMessage");
		CarSelected = PlayerPrefs.GetString("CarSelected");
		
		// An empty title means no popup. Any other stored title, whether written just above or
		// left by another scene, hides every view and shows the message popup.
		if (GetPopUpTitle == string.Empty) {
		} else {
			OnLobby = false;
			OnAccount = false;
			OnLogin = false;
			OnRegister = false;
			OnMyClan = false;
			OnChangeName = false;
			OnChangePassword = false;
			OnCreateRoom = false;
			OnTopRacers = false;
			OnInventory = false;
			OnPopUp = true;
		}
		
		// Per-session resets: the total score returns to 0, and the player counts as not in a room
		// until a join or create writes "True".
		PlayerPrefs.SetInt("GetTotalScore", 0);
		PlayerPrefs.SetString("PlayerOnRoom", "False");
		country = PlayerPrefs.GetString("country");
		
		// These two legacy weapons are always marked equipped; resetWeapons writes the same two
		// values.
		PlayerPrefs.SetString("Deagle_Weapon", "True");
		PlayerPrefs.SetString("AW50_Weapon", "True");
		versionFirstTime = PlayerPrefs.GetString("versionFirstTime");
		
		// The version reply is handled by versionF, which may open the outdated-version popup
		// after the lobby has already appeared.
		if (versionFirstTime == "True") {
			WWWForm form = new WWWForm(); 
			WWW w = new WWW("http://game-server.example/game_php/version2.php",form);
			StartCoroutine(versionF(w)); 
			PlayerPrefs.SetString("versionFirstTime", "False");
		}
		
		regionSelect = PlayerPrefs.GetString("regionSelect");
		PlayerPrefs.SetString("resourceFound", string.Empty);
		
		// The new* fields used by the login, register, clan and password windows start from the
		// stored values. A returning player therefore sees the saved entries filled in, and
		// Update's auto-login posts these same values.
		name1   = PlayerPrefs.GetString("Player1 Name");
		newPlayerName   = name1;
		pass1   = PlayerPrefs.GetString("Player1 Pass");
		newPlayerPass   = pass1;
		clan1   = PlayerPrefs.GetString("Player1 Clan");
		newPlayerClan   = clan1;
		email1  = PlayerPrefs.GetString("Player1 Email");
		newPlayerEmail  = email1;
		secondServer = PlayerPrefs.GetString("secondServer");
		StartCoroutine(loadingScreenIE());
		serverSelect   = PlayerPrefs.GetString("serverSelect");
		
		// Turns Photon message dispatch back on after LoadMap paused it for a map load, so network
		// callbacks resume when this scene is back.
		PhotonNetwork.isMessageQueueRunning = true;
		
		Screen.lockCursor = false;
		// Read once here; Update refreshes the cache only when the room count changes.
		allRooms = PhotonNetwork.GetRoomList();
		// Default room name, "Room Name " followed by 111 to 9998; the create-room window can edit
		// it.
		newRoomName = "Room Name " + UnityEngine.Random.Range(111, 9999);
		
		// Temporary value: Update overwrites playerName from the "Player1 Name" pref on every
		// frame, starting with the first.
		playerName = "Player " + UnityEngine.Random.Range(111, 999);
		playerTest = true;
		playerMap  = true;
		
		maxPlayersOptions.Add(2);
		maxPlayersOptions.Add(4);
		maxPlayersOptions.Add(6);
		maxPlayersOptions.Add(8);
		maxPlayersOptions.Add(10);
		maxPlayersOptions.Add(12);
		maxPlayersOptions.Add(14);
		maxPlayersOptions.Add(16);
		maxPlayersOptions.Add(18);
		maxPlayersOptions.Add(20);
		
		selectedMap = 0;
		// An Inspector value of 0 falls back to 480, so created rooms never carry a zero
		// RoundDuration from the default path.
		if (roundDuration == 0)
			roundDuration = 480;
		
		gameMode = "TDM";
		// The lookup runs only when no country is stored. After countryF saves a code, later scene
		// starts skip it, until Logout's DeleteAll clears the key again.
		if (country == string.Empty) {
			WWWForm form3 = new WWWForm();
			WWW w4  = new WWW("http://game-server.example/geo/geo.php", form3);
			StartCoroutine(countryF(w4));
		}
		Debug.Log("Prefs Country: " + country);
	}
	
	void showServer() {
		Debug.Log(serverSelect);
	}
	
	/// <summary>
	/// Runs every frame. It caches all identity and weapon keys from PlayerPrefs, makes the
	/// one-time guest-or-auto-login decision on the first frame, retries the Photon connection
	/// while disconnected and refreshes the room list. Because playerName, playerPass and
	/// playerClan are overwritten from prefs here on every frame, a GUI that edits them has to
	/// write them back to prefs in the same frame, or the edit is lost.
	/// </summary>
	void Update() {
		name1   = PlayerPrefs.GetString("Player1 Name");
		playerName   = name1;
		pass1   = PlayerPrefs.GetString("Player1 Pass");
		playerPass   = pass1;
		clan1   = PlayerPrefs.GetString("Player1 Clan");
		playerClan   = clan1;
		
		// Re-reading every weapon key each frame lets InventoryMenu reflect an EQUIP or REMOVE on
		// the next draw, with no extra bookkeeping.
		TotalWeapons  = PlayerPrefs.GetInt("TotalWeapons");
		Knife_Prefs = PlayerPrefs.GetString("Knife_Prefs");
		Cleaver_Prefs = PlayerPrefs.GetString("Cleaver_Prefs");
		AK47_Prefs = PlayerPrefs.GetString("AK47_Prefs");
		AKS74U_Prefs = PlayerPrefs.GetString("AKS74U_Prefs");
		ArmselStriker_Prefs = PlayerPrefs.GetString("ArmselStriker_Prefs");
		AWM_Prefs = PlayerPrefs.GetString("AWM_Prefs");
		BenelliM4_Prefs = PlayerPrefs.GetString("BenelliM4_Prefs");
		BerettaM9_Prefs = PlayerPrefs.GetString("BerettaM9_Prefs");
		ColtSSP_Prefs = PlayerPrefs.GetString("ColtSSP_Prefs");
		CPW_Prefs = PlayerPrefs.GetString("CPW_Prefs");
		DesertEagle_Prefs = PlayerPrefs.GetString("DesertEagle_Prefs");
		Famas_Prefs = PlayerPrefs.GetString("Famas_Prefs");
		FragGrenade_Prefs = PlayerPrefs.GetString("FragGrenade_Prefs");
		M16_Prefs = PlayerPrefs.GetString("M16_Prefs");
		M24_Prefs = PlayerPrefs.GetString("M24_Prefs");
		M34Grenade_Prefs = PlayerPrefs.GetString("M34Grenade_Prefs");
		M60_Prefs = PlayerPrefs.GetString("M60_Prefs");
		M79_Prefs = PlayerPrefs.GetString("M79_Prefs");
		M84Grenade_Prefs = PlayerPrefs.GetString("M84Grenade_Prefs");
		M90_Prefs = PlayerPrefs.GetString("M90_Prefs");
		M110SASS_Prefs = PlayerPrefs.GetString("M110SASS_Prefs");
		M249_Prefs = PlayerPrefs.GetString("M249_Prefs");
		M1911_Prefs = PlayerPrefs.GetString("M1911_Prefs");
		Magnum357_Prefs = PlayerPrefs.GetString("Magnum357_Prefs");
		MG4_Prefs = PlayerPrefs.GetString("MG4_Prefs");
		MG36_Prefs = PlayerPrefs.GetString("MG36_Prefs");
		Minimi_Prefs = PlayerPrefs.GetString("Minimi_Prefs");
		MP5_Prefs = PlayerPrefs.GetString("MP5_Prefs");
		MP7_Prefs = PlayerPrefs.GetString("MP7_Prefs");
		P90_Prefs = PlayerPrefs.GetString("P90_Prefs");
		PKMachinegun_Prefs = PlayerPrefs.GetString("PKMachinegun_Prefs");
		QBZ95_Prefs = PlayerPrefs.GetString("QBZ95_Prefs");
		Remington51_Prefs = PlayerPrefs.GetString("Remington51_Prefs");
		RPG7_Prefs = PlayerPrefs.GetString("RPG7_Prefs");
		SA80_Prefs = PlayerPrefs.GetString("SA80_Prefs");
		Saiga12_Prefs = PlayerPrefs.GetString("Saiga12_Prefs");
		Sawedoff_Prefs = PlayerPrefs.GetString("Sawedoff_Prefs");
		SmokeGrenade_Prefs = PlayerPrefs.GetString("SmokeGrenade_Prefs");
		SPAS12_Prefs = PlayerPrefs.GetString("SPAS12_Prefs");
		SteyrAUG_Prefs = PlayerPrefs.GetString("SteyrAUG_Prefs");
		SVDDragunov_Prefs = PlayerPrefs.GetString("SVDDragunov_Prefs");
		UMP45_Prefs = PlayerPrefs.GetString("UMP45_Prefs");
		XM8_Prefs = PlayerPrefs.GetString("XM8_Prefs");
		
		Debug.Log(ColtSSP_Prefs);
		
		// Leaves the room and loads the LeaveRoom scene whenever countdown is at or below zero, on
		// every frame that holds.
		if (countdown <= 0.0f) {
			OnLeftRoom();
			LeaveRoom();
		}
		
		if (playerTest && playerName == string.Empty)
			PlayerPrefs.SetString("Player1 Name", "Guest" + RandomGuestNumber.ToString());
			
		// First frame only. An empty name, or one containing "Guest", becomes this scene's guest
		// name. Any other stored name starts the automatic login, the ban check and the moderator
		// check with the credentials Start loaded into newPlayerName and newPlayerPass.
		if (playerTest) {
			playerTest = false;
			
			if (playerName == string.Empty) {
				message3 = "Guest";
				PlayerPrefs.SetString("Player1 Name", "Guest" + RandomGuestNumber.ToString());
			} else if (playerName.Contains("Guest")) {
				message3 = "Guest";
				PlayerPrefs.SetString("Player1 Name", "Guest" + RandomGuestNumber.ToString());
			} else {
				// Tells displayUserFunc that this login is automatic, so it clears the flag
				// instead of switching to the lobby.
				isAutoLogged = true;
				WWWForm form = new WWWForm(); 
				form.AddField("user", newPlayerName);
				form.AddField("password", newPlayerPass);
				WWW w = new WWW("https://game-server.example/game_php/login5.php",form);
				StartCoroutine(loginFunc(w)); 
				
				WWWForm form99 = new WWWForm(); 
				form99.AddField("user", newPlayerName);
				WWW w5 = new WWW("http://game-server.example/game_php/displayBanned.php",form99);
				StartCoroutine(displayUserBan(w5));
				
				WWWForm form4 = new WWWForm(); 
				form4.AddField("user", newPlayerName);
				form4.AddField("password", newPlayerPass);
				WWW w6 = new WWW("https://game-server.example/game_php/isModerator.php",form4);
				StartCoroutine(displayIsModerator(w6));
			}
		}
		
		// Reconnect throttle. When the schedule is more than 3 s behind, it is reset to just
		// before now, so exactly one attempt fires; after that an attempt fires each time
		// Time.time passes nextUpdateTime, which then moves 3 s ahead. Example: at Time.time 10
		// with nextUpdateTime 0, it resets to about 9.98, connects once and moves to 12.98, so the
		// next attempt comes on the first frame after 12.98.
		float timeBetweenUpdates = 3.0f;
		
		if (!PhotonNetwork.connected) {
			if (Time.time - timeBetweenUpdates > nextUpdateTime) {
				nextUpdateTime = Time.time - Time.deltaTime;
			}
			while (nextUpdateTime < Time.time) {
				// The string is passed to Photon as the game version. Photon only groups clients
				// that use the same value, so changing it separates this build from others.
				PhotonNetwork.ConnectUsingSettings("v5.7");
				nextUpdateTime += timeBetweenUpdates;
			}
		}
		
		// The cache is replaced only when the count differs, so a list with the same number of
		// rooms keeps the array fetched earlier.
		if (PhotonNetwork.connected && allRooms.Length != PhotonNetwork.GetRoomList().Length) {
			allRooms = PhotonNetwork.GetRoomList();
		}
	}
	
	/// <summary>
	/// Draws the whole menu on each GUI event: the logo, an optional banner, one GUI.Window per
	/// active view flag (IDs 0 to 9), a connecting notice, and then the GUILayout panels gated by
	/// their own flags. The window callbacks do their own drawing and flag switching; this method
	/// only decides which windows exist this frame. FadeScreen runs last.
	/// </summary>
	void OnGUI () {
		
		GUI.skin    = guiSKin;
		GUI.depth   = -2;
		
		// The loadingScreen check right after overwrites this value. Before the windows are
		// declared, GUI.enabled therefore depends only on whether the 0.25 s start delay has
		// passed; LobbyMenu applies the connection check again through PhotonNetworkConnected.
		if (!PhotonNetwork.connected) 
			GUI.enabled = false;
		else 
			GUI.enabled = true;
			
		if (loadingScreen) 
			GUI.enabled = true;
		else
			GUI.enabled = false;
		
		//Show logo all the time
		GUI.DrawTexture(new Rect((Screen.width / 2) - 100, (Screen.height / 2) - 273, 285f, 125f), fpsKitLogo, ScaleMode.StretchToFill);
		
		// The banner appears only when the pref is exactly "false", and only over the lobby and
		// account views. The invisible button covering it opens the page.
		if (isNormal == "false") {
			if (OnLobby || OnAccount) {
				GUI.DrawTexture(new Rect(Screen.width / 2 - 335, Screen.height/2 + 178, 355, 37), DorvaRixTexture);
				if (GUI.Button(new Rect(Screen.width / 2 - 335, Screen.height/2 + 178, 355, 37), string.Empty, new GUIStyle())) {
					Application.OpenURL("http://www.games-portal.example/tactical-rebels.php");
				}
			}
		}
		
		GUI.color = new Color(1f, 1f, 1f, 0f);
		
		// LobbyMenu draws for both the lobby and the account view and changes its left-hand
		// buttons between them.
		if (OnLobby || OnAccount) {
			GUI.Window(0, new Rect((Screen.width / 2) - 375, (Screen.height / 2) - 283, 850f, 500f), LobbyMenu, string.Empty);
		}
		if (OnLogin) {
			GUI.Window(1, new Rect((Screen.width / 2) - 340, (Screen.height / 2) - 240, 691f, 450f), LogginMenu, string.Empty);	
		}
		if (OnRegister) {
			GUI.Window(2, new Rect((Screen.width / 2) - 340, (Screen.height / 2) - 240, 691f, 450f), RegisterMenu, string.Empty);
		}
		if (OnMyClan) {
			GUI.Window(3, new Rect((Screen.width / 2) - 340, (Screen.height / 2) - 240, 691f, 450f), MyClanMenu, string.Empty);
		}
		if (OnChangePassword) {
			GUI.Window(4, new Rect((Screen.width / 2) - 340, (Screen.height / 2) - 240, 691f, 450f), ChangePasswordMenu, string.Empty);
		}
		// The popups use the same screen area as the other windows. Their callbacks clear every
		// other view flag when drawn, so from the next frame on only the popup remains.
		if (OnPopUp) {
			GUI.Window(5, new Rect((Screen.width / 2) - 340, (Screen.height / 2) - 240, 691f, 450f), OnPopUpMenu, string.Empty);
		}
		if (OnPopUp2) {
			GUI.Window(6, new Rect((Screen.width / 2) - 340, (Screen.height / 2) - 240, 691f, 450f), OnPopUpMenu2, string.Empty);
		}
		if (OnCreateRoom) {
			GUI.Window(7, new Rect((Screen.width / 2) - 390, (Screen.height / 2) - 283, 850f, 500f), CreateRoomMenu, string.Empty);
		}
		if (OnTopRacers) {
			GUI.Window(8, new Rect((Screen.width / 2) - 340, (Screen.height / 2) - 240, 691f, 450f), TopRacersMenu, string.Empty);
		}
		if (OnInventory) {
			GUI.Window(9, new Rect((Screen.width / 2) - 390, (Screen.height / 2) - 283, 850f, 500f), InventoryMenu, string.Empty);
		}
		
		// The "CONNECTING..." box is drawn at full colour with its own skin, on top of the
		// windows, until Photon reports a connection.
		GUI.skin = Connecting;
		if (!PhotonNetwork.connected) {
			GUI.color = Color.white;
			GUI.Box(new Rect((Screen.width / 2) - 75f, (Screen.height / 2) - 15f, 150f, 25f), "CONNECTING...");
		}
		GUI.skin = guiSKin;
		
		// Legacy first inventory page: nine weapons in a 3x3 grid, each unlocked when playerScore
		// exceeds its threshold. Below the threshold the button is disabled and shows the required
		// score. Example: with playerScore 250 the XM1014 button reads "250 Score" and is
		// disabled; at 251 it offers "Equip weapon".
		if (inventory) {
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 236f, 120f, 474f, 381f), "Inventory", GUI.skin.GetStyle("window"));
			GUILayout.Space(10);
			
			//Col 1
			GUILayout.BeginArea(new Rect(10, 35, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), XM1014);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			// A green tint marks a weapon whose field reads "True"; the tint is reset after each
			// cell.
			if (XM1014_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 250) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					// Toggle: the key is first set to "True", then back to "False" if the field
					// already read "True". One click therefore equips an unequipped weapon and
					// unequips an equipped one.
					PlayerPrefs.SetString("XM1014_Weapon", "True");
					if (XM1014_Weapon == "True")
						PlayerPrefs.SetString("XM1014_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("250 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 2
			GUILayout.BeginArea(new Rect(170, 35, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), UZI);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (UZI_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 500) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("UZI_Weapon", "True");
					if (UZI_Weapon == "True")
						PlayerPrefs.SetString("UZI_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("500 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 3
			GUILayout.BeginArea(new Rect(330, 35, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), SPAS12);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (SPAS12_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 1200) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("SPAS12_Weapon", "True");
					if (SPAS12_Weapon == "True")
						PlayerPrefs.SetString("SPAS12_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("1200 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 4
			GUILayout.BeginArea(new Rect(10, 135, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), UMP45);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (UMP45_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 1800) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("UMP45_Weapon", "True");
					if (UMP45_Weapon == "True")
						PlayerPrefs.SetString("UMP45_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("1800 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 5
			GUILayout.BeginArea(new Rect(170, 135, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), SG552);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (SG552_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 2500) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("SG552_Weapon", "True");
					if (SG552_Weapon == "True")
						PlayerPrefs.SetString("SG552_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("2500 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 6
			GUILayout.BeginArea(new Rect(330, 135, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), MRC_P90);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (MRC_P90_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 3300) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("MRC_P90_Weapon", "True");
					if (MRC_P90_Weapon == "True")
						PlayerPrefs.SetString("MRC_P90_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("3300 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 7
			GUILayout.BeginArea(new Rect(10, 235, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), M4A1);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (M4A1_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 4200) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("M4A1_Weapon", "True");
					if (M4A1_Weapon == "True")
						PlayerPrefs.SetString("M4A1_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("4200 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 8
			GUILayout.BeginArea(new Rect(170, 235, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), SCAR_L_Tactical);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (SCAR_L_Tactical_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 4800) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("SCAR_L_Tactical_Weapon", "True");
					if (SCAR_L_Tactical_Weapon == "True")
						PlayerPrefs.SetString("SCAR_L_Tactical_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("4800 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 9
			GUILayout.BeginArea(new Rect(330, 235, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), AK74_CQB);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (AK74_CQB_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 5600) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("AK74_CQB_Weapon", "True");
					if (AK74_CQB_Weapon == "True")
						PlayerPrefs.SetString("AK74_CQB_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("5600 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 15
			GUILayout.BeginArea(new Rect(330, 290, Screen.width / 2, 400));
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			// Paging swaps the two inventory flags, so only one inventory page is drawn at a time.
			if (GUILayout.Button("Next Page", GUILayout.Width(133), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				inventory  = false;
				inventory2 = true; 
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 16
			GUILayout.BeginArea(new Rect(10, 290, Screen.width / 2, 400));
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			// Returns to the window-based lobby by setting OnLobby again.
			if (GUILayout.Button("Back to lobby", GUILayout.Width(133), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				inventory = false;
				OnLobby   = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			GUILayout.EndArea();
		}
		
		// Legacy second inventory page with the higher thresholds, from 6400 to 14000 score; the
		// cells work like those on the first page.
		if (inventory2) {
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 236f, 120f, 474f, 381f), "Inventory", GUI.skin.GetStyle("window"));
			GUILayout.Space(10);
			
			//Col 10
			GUILayout.BeginArea(new Rect(10, 35, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), SAWED_OFF);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (SAWED_OFF_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 6400) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("SAWED_OFF_Weapon", "True");
					if (SAWED_OFF_Weapon == "True")
						PlayerPrefs.SetString("SAWED_OFF_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("6400 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 11
			GUILayout.BeginArea(new Rect(170, 35, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), MP5);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (MP5_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 7200) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("MP5_Weapon", "True");
					if (MP5_Weapon == "True")
						PlayerPrefs.SetString("MP5_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("7200 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 12
			GUILayout.BeginArea(new Rect(330, 35, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), Cheyenne408);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (Cheyenne408_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 8000) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("Cheyenne408_Weapon", "True");
					if (Cheyenne408_Weapon == "True")
						PlayerPrefs.SetString("Cheyenne408_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("8000 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 13
			GUILayout.BeginArea(new Rect(10, 135, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), AK74);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (AK74_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 8800) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("AK74_Weapon", "True");
					if (AK74_Weapon == "True")
						PlayerPrefs.SetString("AK74_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("8800 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 14
			GUILayout.BeginArea(new Rect(170, 135, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), Grenade_Launcher);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (Grenade_Launcher_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 10000) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("Grenade_Launcher_Weapon", "True");
					if (Grenade_Launcher_Weapon == "True")
						PlayerPrefs.SetString("Grenade_Launcher_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("10000 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 15
			GUILayout.BeginArea(new Rect(330, 135, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), M4A1_Tactical);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (M4A1_Tactical_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 11200) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("M4A1_Tactical_Weapon", "True");
					if (M4A1_Tactical_Weapon == "True")
						PlayerPrefs.SetString("M4A1_Tactical_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("11200 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 16
			GUILayout.BeginArea(new Rect(10, 235, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), FN_P90);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (FN_P90_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 12500) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("FN_P90_Weapon", "True");
					if (FN_P90_Weapon == "True")
						PlayerPrefs.SetString("FN_P90_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("12500 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//Col 17
			GUILayout.BeginArea(new Rect(170, 235, Screen.width / 2, 400));
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUI.DrawTexture(new Rect(0f, 0f, 133f, 47f), AR15);
			GUI.color = new Color(1f, 1f, 1f, 0.9f);
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (AR15_Weapon == "True")
				GUI.color = new Color(0f, 1f, 0f, 0.6f);
			if (playerScore > 14000) {
				if (GUILayout.Button("Equip weapon", GUILayout.Width(133), GUILayout.Height(25))) {
					audio.clip = Button;
					audio.Play();
					PlayerPrefs.SetString("AR15_Weapon", "True");
					if (AR15_Weapon == "True")
						PlayerPrefs.SetString("AR15_Weapon", "False");
				}
			} else {
				GUI.enabled = false;
				if (GUILayout.Button("14000 Score", GUILayout.Width(133), GUILayout.Height(25))) {
				}
				GUI.enabled = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();

			//Col 18
			GUILayout.BeginArea(new Rect(10, 290, Screen.width / 2, 400));
			GUILayout.BeginVertical();
			GUILayout.Space(50);
			if (GUILayout.Button("Previous page", GUILayout.Width(133), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				inventory2 = false;
				inventory = true;
			}
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			GUILayout.EndArea();
		}

		// Fixed notice panel with update instructions. It has no buttons of its own, so it stays
		// on screen while oldVersion is true.
		if (oldVersion) {
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 175, (Screen.height / 2) - 120, 350, 225), "New Update", GUI.skin.GetStyle("window"));
			GUILayout.Space(10);
			
			//Col 1
			GUILayout.BeginArea(new Rect(50, 35, Screen.width / 2, 400));
			GUILayout.Label("An older version of Combat3 has been detected.", GUILayout.Height(11), GUILayout.Width(4));
			GUILayout.EndArea();
			
			//Col 2
			GUILayout.BeginArea(new Rect(100, 60, Screen.width / 2, 400));
			GUILayout.Label("To play latest version go to", GUILayout.Height(11), GUILayout.Width(4));
			GUILayout.EndArea();
			
			//Col 2
			GUI.color = new Color(1f, 1f, 0f, 0.6f);
			GUILayout.BeginArea(new Rect(123, 85, Screen.width / 2, 400));
			GUILayout.Label("www.game-site.example", GUILayout.Height(11), GUILayout.Width(4));
			GUILayout.EndArea();
			
			//Col 3
			GUI.color = new Color(1f, 1f, 1f, 0.6f);
			GUILayout.BeginArea(new Rect(15, 120, Screen.width / 2, 400));
			GUILayout.Label("Are you on www.game-site.example and still getting this error? Try:", GUILayout.Height(11), GUILayout.Width(4));
			GUILayout.EndArea();
			
			//Col 4
			GUILayout.BeginArea(new Rect(15, 145, Screen.width / 2, 400));
			GUILayout.Label("- Press F5 or click the Reload Page in your Browser", GUILayout.Height(11), GUILayout.Width(4));
			GUILayout.EndArea();
			
			//Col 5
			GUILayout.BeginArea(new Rect(15, 170, Screen.width / 2, 400));
			GUILayout.Label("- Delete temporary files and cache of Browser", GUILayout.Height(11), GUILayout.Width(4));
			GUILayout.EndArea();
			
			//Col 6
			GUILayout.BeginArea(new Rect(15, 195, Screen.width / 2, 400));
			GUILayout.Label("- Use another browser to play Combat3", GUILayout.Height(11), GUILayout.Width(4));
			GUILayout.EndArea();
			
			GUILayout.EndArea();
		}
		
		// Shows the raw leaderboard text in a scroll view. Back to Lobby clears this flag and sets
		// OnLobby.
		if (scoreboard) {
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 123f, (Screen.height / 2) - 120, 250f, 259f), "Scoreboard", GUI.skin.GetStyle("window"));
			GUILayout.Space(10);
			
			scroll = GUILayout.BeginScrollView(scroll, GUILayout.Width(230), GUILayout.Height(180));
			GUILayout.Box(scoreboardText);
			GUILayout.EndScrollView();
			
			GUILayout.Space(12);
			
			if (GUILayout.Button("Back to Lobby")) {
				audio.clip = Button;
				audio.Play();
				scoreboard = false;
				OnLobby    = true; 
			}
			
			GUILayout.EndArea();
		}
		
		// Legacy account panel. Its Logout resets the legacy weapon keys and writes a guest name
		// and an empty password to prefs. Unlike Logout(), it does not wipe the other prefs.
		if (account) {
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 97f, (Screen.height / 2) - 75, 192f, 158f), "Account", GUI.skin.GetStyle("window"));
			GUILayout.Space(10);
	 		GUILayout.BeginHorizontal();
			GUILayout.EndHorizontal();
			GUILayout.BeginArea(new Rect(10, 25, Screen.width / 2, 400));
			GUILayout.Space(10);
			GUILayout.BeginHorizontal();
			
			if (isLogged) {
				if (GUILayout.Button("Logout", GUILayout.Width(80), GUILayout.Height(25)))  {
					audio.clip = Button;
					audio.Play();
					// Runs before the name is changed so the legacy equip flags go back to the
					// defaults that resetWeapons writes.
					resetWeapons();
					PlayerPrefs.SetString("Player1 Name", "Guest" + RandomGuestNumber.ToString());
					PlayerPrefs.SetString("Player1 Pass", string.Empty);
					name1           = PlayerPrefs.GetString("Player1 Name");
					playerName      = name1;
					pass1           = PlayerPrefs.GetString("Player1 Pass");
					playerPass      = pass1;
					playerScore           = 0;
					isLogged        = false;
					message2        = "$ 0";
					message3        = "Not Registred";
					loginText       = "Not Logged";
					login2          = true;
					OnLobby         = false;
					account         = false;
				}
			} else {
				if (GUILayout.Button("Login", GUILayout.Width(80), GUILayout.Height(25)))  {
					audio.clip = Button;
					audio.Play();
					login2     = true;
					OnLobby    = false;
					account    = false;
				}
			}
			
			GUILayout.Space(10);
			
			if (GUILayout.Button("Clan", GUILayout.Width(75), GUILayout.Height(25)))  {
				audio.clip = Button;
				audio.Play();
				clan       = true;
				OnLobby    = false;
				account    = false;
			}
			
			GUILayout.EndHorizontal();
			
			GUILayout.Space(10);
			
			if (GUILayout.Button("Register a new account", GUILayout.Width(169), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				register   = true;
				OnLobby    = false;
				account    = false;
			}
			
			GUILayout.Space(15);
			
			if (GUILayout.Button("Back to Lobby", GUILayout.Width(169), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				OnLobby    = true;
				account    = false;
			}
			
			GUILayout.EndArea();
			GUILayout.EndArea();
		}
		
		//Login 
		if (login2) {
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 123f, (Screen.height / 2) - 85, 250f, 180f), "Account Login", GUI.skin.GetStyle("window"));
			GUILayout.Space(10);
			
	 		GUILayout.BeginHorizontal();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginArea(new Rect(10, 25, Screen.width / 2, 400));
			
			GUILayout.Label("Username: ", GUILayout.Height(43));
			playerName = GUI.TextField (new Rect(70, 8, 157, 26), "" + playerName, 18);
			GUILayout.Space(10);
			GUILayout.Label("Password: ", GUILayout.Height(11), GUILayout.Width(4));
			playerPass = GUI.TextField (new Rect(70, 45, 157, 26), "" + playerPass, 18);
			
			GUILayout.Space(10);
			GUILayout.Box(loginText, GUILayout.Width(226), GUILayout.Height(28));
			GUILayout.Space(5);
			GUILayout.BeginHorizontal();
			
			if (GUILayout.Button("Back to Lobby", GUILayout.Width(132), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				PlayerPrefs.SetString("Player1 Name", playerName);
				PlayerPrefs.SetString("Player1 Pass", playerPass);
				login2     = false;
				OnLobby    = true;
			}
			
			GUILayout.Space(8);
			
			if (GUILayout.Button("Login", GUILayout.Width(83), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				PlayerPrefs.SetString("Player1 Name", playerName);
				PlayerPrefs.SetString("Player1 Pass", playerPass);
				// Empty names are ignored, and names containing "Guest" only get a message, so a
				// guest profile cannot log in from this panel. Other names are posted with name1
				// and pass1 and handled by loginFunc.
				if (playerName != string.Empty) {
					if (playerName.Contains("Guest")) {
						loginText = "Use other nickname";
					} else {
						WWWForm form = new WWWForm();  
						form.AddField("user", name1);
						form.AddField("password", pass1);
						WWW w = new WWW("https://game-server.example/login5.php",form);
						StartCoroutine(loginFunc(w)); 
					}
				} 
				
			}
			
			// Writing back on any change keeps typed text from being replaced by Update's
			// per-frame reload of the same prefs.
			if (GUI.changed) {
				PlayerPrefs.SetString("Player1 Name", playerName);
				PlayerPrefs.SetString("Player1 Pass", playerPass);
			}
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			GUILayout.EndArea();
		}
		
		//Register 
		if (register) {
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 123f, (Screen.height / 2) - 85, 250f, 180f), "Account Register", GUI.skin.GetStyle("window"));
			GUILayout.Space(10);
			
	 		GUILayout.BeginHorizontal();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginArea(new Rect(10, 25, Screen.width / 2, 400));
			
			GUILayout.Label("Username: ", GUILayout.Height(43));
			playerName = GUI.TextField (new Rect(70, 8, 157, 26), "" + playerName, 18);
			GUILayout.Space(10);
			GUILayout.Label("Password: ", GUILayout.Height(11), GUILayout.Width(4));
			playerPass = GUI.TextField (new Rect(70, 45, 157, 26), "" + playerPass, 18);
			
			GUILayout.Space(10);
			GUILayout.Box(registerText, GUILayout.Width(226), GUILayout.Height(28));
			GUILayout.Space(5);
			GUILayout.BeginHorizontal();
			
			if (GUILayout.Button("Back to Lobby", GUILayout.Width(132), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				PlayerPrefs.SetString("Player1 Name", playerName);
				PlayerPrefs.SetString("Player1 Pass", playerPass);
				register   = false;
				OnLobby    = true;
			}
			
			GUILayout.Space(8);
			
			if (GUILayout.Button("Register", GUILayout.Width(83), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				PlayerPrefs.SetString("Player1 Name", playerName);
				PlayerPrefs.SetString("Player1 Pass", playerPass);
				if (playerName != string.Empty) {
					if (playerName.Contains("Guest")) {
						registerText = "Use other username";
					} else {
						WWWForm form = new WWWForm();  
						form.AddField("user", name1);
						form.AddField("password", pass1);
						WWW w = new WWW("https://game-server.example/register.php",form);
						StartCoroutine(registerFunc(w)); 
					}
				}
				
			}
			
			if (GUI.changed) {
				PlayerPrefs.SetString("Player1 Name", playerName);
				PlayerPrefs.SetString("Player1 Pass", playerPass);
			}
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			GUILayout.EndArea();
		}
		
		//Change clan tag
		if (clan) {
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 123f, (Screen.height / 2) - 70, 250f, 147f), "Clan", GUI.skin.GetStyle("window"));
			GUILayout.Space(10);
			
	 		GUILayout.BeginHorizontal();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginArea(new Rect(10, 25, Screen.width / 2, 400));
			
			GUILayout.Label("Your Clan: ", GUILayout.Height(43));
			playerClan = GUI.TextField (new Rect(70, 8, 157, 26), "" + playerClan, 5);
			
			GUILayout.BeginArea(new Rect(0, 35, Screen.width / 2, 400));
			GUILayout.Space(10);
			GUILayout.Box(clanText, GUILayout.Width(226), GUILayout.Height(28));
			
			GUILayout.Space(5);
			
			GUILayout.BeginHorizontal();
			
			if (GUILayout.Button("Back to Lobby", GUILayout.Width(132), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				PlayerPrefs.SetString("Player1 Name", playerName);
				PlayerPrefs.SetString("Player1 Pass", playerPass);
				PlayerPrefs.SetString("Player1 Clan", playerClan);
				clan       = false;
				OnLobby    = true;
			}
			
			GUILayout.Space(8);
			
			if (GUILayout.Button("Save", GUILayout.Width(83), GUILayout.Height(25))) {
				audio.clip = Button;
				audio.Play();
				PlayerPrefs.SetString("Player1 Name", playerName);
				PlayerPrefs.SetString("Player1 Pass", playerPass);
				PlayerPrefs.SetString("Player1 Clan", playerClan);
				
				WWWForm form = new WWWForm();
				form.AddField("user", name1);
				form.AddField("password", pass1);
				WWW w = new WWW("https://game-server.example/login5.php", form);
				StartCoroutine(clanLogin(w)); 
				
			}
			
			GUILayout.EndArea();
			
			if (GUI.changed) {
				PlayerPrefs.SetString("Player1 Name", playerName);
				PlayerPrefs.SetString("Player1 Pass", playerPass);
			}
			
			GUILayout.EndHorizontal();		
			GUILayout.EndArea();
			GUILayout.EndArea();
		}
		
		FadeScreen();
	}

	/// <summary>
	/// Clears every legacy score-unlocked weapon flag, but keeps Deagle and AW50 marked "True", the
	/// same pair Start marks equipped.
	/// </summary>
	void resetWeapons() {
		PlayerPrefs.SetString("AK74_Weapon", "False");
		PlayerPrefs.SetString("AK74_CQB_Weapon", "False");
		PlayerPrefs.SetString("AR15_Weapon", "False");
		PlayerPrefs.SetString("Cheyenne408_Weapon", "False");
		PlayerPrefs.SetString("FN_P90_Weapon", "False");
		PlayerPrefs.SetString("Grenade_Launcher_Weapon", "False");
		PlayerPrefs.SetString("M4A1_Weapon", "False");
		PlayerPrefs.SetString("M4A1_Tactical_Weapon", "False");
		PlayerPrefs.SetString("MP5_Weapon", "False");
		PlayerPrefs.SetString("MRC_P90_Weapon", "False");
		PlayerPrefs.SetString("SAWED_OFF_Weapon", "False");
		PlayerPrefs.SetString("SCAR_L_Tactical_Weapon", "False");
		PlayerPrefs.SetString("SG552_Weapon", "False");
		PlayerPrefs.SetString("SPAS12_Weapon", "False");
		PlayerPrefs.SetString("UMP45_Weapon", "False");
		PlayerPrefs.SetString("UZI_Weapon", "False");
		PlayerPrefs.SetString("XM1014_Weapon", "False");
		PlayerPrefs.SetString("Deagle_Weapon", "True");
		PlayerPrefs.SetString("AW50_Weapon", "True");
	}
	
	/// <summary>
	/// Disables GUI controls drawn after this call while Photon is not connected, so lobby buttons
	/// cannot start actions that need the network.
	/// </summary>
	void PhotonNetworkConnected () {
		if (!PhotonNetwork.connected)
			GUI.enabled = false;
		else 
			GUI.enabled = true;
	}
	
	//MENU LOBBY
	void LobbyMenu(int windowID) {
				
		// Window callback for both the lobby and the account view. It greys controls while
		// disconnected, then draws the background, the money line, the share and forgot-password
		// links (both routed through the confirm popup), the left button column for whichever view
		// is active, and the room list with join buttons.
		PhotonNetworkConnected();
		
		GUI.Box(new Rect(0, 127, 746, 366), LobbyBackgroundTexture, Default);
		GUI.Box(new Rect(718, 152, 13, 8), LobbyUpArrowTexture, Default);
		GUI.Box(new Rect(718, 429, 13, 8), LobbyDownArrowTexture, Default);
		GUI.Box(new Rect(718, 163, 13, 262), ScrollTexture, Default);
		
		DefaultLabel.fontSize = 18;
		DefaultLabel.font = MyriadProRegular;
		
		// A label-styled button whose click does nothing; it only shows message2.
		if (GUI.Button(new Rect(63, 160, 100, 30), message2, DefaultLabel)) {}
		
		GUI.skin = LabelOrange;
		
		// SHARE opens the confirm popup instead of the link directly; the target waits in
		// currentUrlToOpen until OK is pressed in OnPopUpMenu2.
		if (GUI.Button(new Rect(515, 464, 50, 20), "SHARE")) {
			PlayerPrefs.SetString("GetPopUpTitle", "Comfirm redirection");
			PlayerPrefs.SetString("GetPopUpMessage", "You will leave from game");
			currentUrlToOpen = "https://www.facebook.com/sharer/sharer.php?u=http://game-server.example/play-game?v=1";
			OnPopUp2 = true;
			OnLobby = false;
			
			audio.clip = Button;
			audio.Play();
		}
		
		GUI.skin = LabelGrey;
		if (GUI.Button(new Rect(580, 464, 140, 20), "FORGOT PASSWORD")) {
			PlayerPrefs.SetString("GetPopUpTitle", "Comfirm redirection");
			PlayerPrefs.SetString("GetPopUpMessage", "You will leave from game");
			currentUrlToOpen = "http://game-server.example/wp-login.php?action=lostpassword";
			OnPopUp2 = true;
			OnLobby = false;
			
			audio.clip = Button;
			audio.Play();
		}
		
		GUI.skin = OrangeButton;
		
		if (OnLobby) {
			if (GUI.Button(new Rect(15, 246, 135, 30), "CREATE ROOM")) {
				OnCreateRoom    = true; 
				OnLobby         = false;
				
				audio.clip = Button;
				audio.Play();
			}
			
			GUI.skin = LobbyButton;
			
			if (GUI.Button(new Rect(36, 213, 100, 30), "ACCOUNT")) {
				OnAccount = true;
				OnLobby   = false;
				
				audio.clip = Button;
				audio.Play();
			}
			
			if (GUI.Button(new Rect(36, 287, 100, 30), "INVENTORY")) {
				OnInventory = true;
				OnLobby = false;
				
				audio.clip = Button;
				audio.Play();
			}

			// Starts both leaderboard requests together. The window opens at once with the
			// previous text, or "Loading..", and each column fills in when its reply arrives.
			if (GUI.Button(new Rect(36, 324, 100, 30), "TOP PLAYERS")) {
				WWWForm form = new WWWForm(); 
				WWW w = new WWW("http://game-server.example/game_php/display.php",form);
				StartCoroutine(scoreboardFunc(w)); 
				
				WWW w2 = new WWW("http://game-server.example/game_php/TopdisplayMoney.php",form);
				StartCoroutine(scoreboardMoneyFunc(w2)); 
				
				OnTopRacers = true;
				OnLobby = false;
				
				audio.clip = Button;
				audio.Play();
			}
			
			// Loads the SelectRegion scene after a short delay; no view flag changes, because the
			// scene is replaced.
			if (GUI.Button(new Rect(36, 361, 100, 30), "REGION")) {
				audio.clip = Button;
				audio.Play();
				StartCoroutine(buttonRegions());
			}
		}
		
		// These run on every draw of the lobby or account view, so each sub-window opens with its
		// default prompt. Results written by the coroutines stay visible only while their own
		// window is open.
		StatusLabel = "YOU ARE NOT LOGGED";
		StatusLabelRegister = "YOU ARE NOT REGISTRED";
		StatusLabelTag = "TYPE A CLAN TAG";
		StatusLabelUsername = "TYPE A NEW USERNAME";
		StatusLabelPassword = "TYPE A NEW PASSWORD";
		
		GUI.skin    = LobbyButton;
		
		if (OnAccount) {
			
			if (isLogged) {
				if (GUI.Button(new Rect(36, 213, 100, 30), "LOGOUT")) {
					Logout();
					
					audio.clip = Button;
					audio.Play();
				}
			} else {
				if (GUI.Button(new Rect(36, 213, 100, 30), "LOGIN")) {
					OnLogin  = true;
					OnAccount = false;
					
					audio.clip = Button;
					audio.Play();
				}
			}
			
			// Logged in, REGISTER is disabled; logged out, CLAN and PASSWORD are disabled. RETURN
			// is re-enabled before it is drawn, so it is always clickable.
			if (isLogged)
				GUI.enabled = false;
			if (GUI.Button(new Rect(36, 250, 135, 30), "REGISTER")) {
				OnRegister  = true;
				OnAccount = false;
				
				audio.clip = Button;
				audio.Play();
			}
			if (!isLogged)
				GUI.enabled = false;
			else
				GUI.enabled = true;
			
			if (GUI.Button(new Rect(36, 287, 100, 30), "CLAN")) {
				OnMyClan  = true;
				OnAccount = false;
				
				audio.clip = Button;
				audio.Play();
			}
			
			if (!isLogged)
				GUI.enabled = false;
			else
				GUI.enabled = true;
			
			if (GUI.Button(new Rect(36, 324, 100, 30), "PASSWORD")) {
				OnChangePassword = true;
				OnAccount = false;
				
				audio.clip = Button;
				audio.Play();
			}
			GUI.enabled = true;
			if (GUI.Button(new Rect(36, 361, 100, 30), "RETURN")) {
				OnLobby =true;
				OnAccount = false;
				audio.clip = Button;
				audio.Play();
			}
		}
		
		GUI.skin    = guiSKin;
		scroll = GUILayout.BeginScrollView(scroll, ServerListGUI, GUILayout.Width(556), GUILayout.Height(233));
		
		// Each row shows the room name, its MapName and GameMode properties (the lobby-listed
		// properties set in CreateRoomMenu) and the current and maximum players. ROCKET, ZOMBIE
		// and SNIPER are shown in mixed case; any other mode string is shown as stored, for
		// example "TDM".
		foreach (RoomInfo roomInfo in allRooms) {
			if (allRooms.Length > 0) {
				GUI.skin    = guiSKin;
				GUILayout.BeginHorizontal("box",GUILayout.Width(402), GUILayout.Height(24));
				GUILayout.Label("  " + roomInfo.name, GUILayout.Width(150), GUILayout.Height(27));
				GUILayout.Label("    " + (string)roomInfo.customProperties["MapName"], GUILayout.Width(80), GUILayout.Height(27));
				string gameModeHCS;
				if ((string)roomInfo.customProperties["GameMode"] == "ROCKET") {
					gameModeHCS = "Rocket";	
				} else if ((string)roomInfo.customProperties["GameMode"] == "ZOMBIE") {
					gameModeHCS = "Zombie";
				} else if ((string)roomInfo.customProperties["GameMode"] == "SNIPER") {
					gameModeHCS = "Sniper";
				} else {
					gameModeHCS = (string)roomInfo.customProperties["GameMode"];
				}
					GUILayout.Label("          " + gameModeHCS, GUILayout.Width(60), GUILayout.Height(27));
					GUILayout.Label("           " + roomInfo.playerCount + "/" + roomInfo.maxPlayers, GUILayout.Width(39), GUILayout.Height(27));
					GUILayout.FlexibleSpace();
					GUI.skin    = JoinRoom;
					if(GUILayout.Button("JOIN ROOM", GUILayout.Height(24), GUILayout.Width(115))) {
						// Before joining, the room name and an in-room marker go into prefs. The
						// Photon player name becomes "[TAG] name" unless the clan is empty or
						// still "Loading..". The scene change comes later, in OnJoinedRoom.
						PlayerPrefs.SetString("NameRoomPrefs", roomInfo.name);
						PlayerPrefs.SetString("PlayerOnRoom", "True");
						if(playerClan == string.Empty || playerClan == "Loading..") {
							PhotonNetwork.JoinRoom(roomInfo.name);
							PhotonNetwork.playerName = playerName;
							connectingToRoom = true; 
						} else {
							PhotonNetwork.JoinRoom(roomInfo.name);
							PhotonNetwork.playerName = "["+playerClan+"] " + playerName;
							connectingToRoom = true; 
						}
					    audio.clip = Button;
						audio.Play();
					}
				GUILayout.EndHorizontal();
			}
			GUI.skin    = guiSKin;
		}
		// Shown when the cached list is empty; the list refreshes as soon as Update sees a
		// different room count.
		if (allRooms.Length == 0) {
			GUILayout.Label("  No rooms created...", GUILayout.Height(37));
		}
		GUILayout.EndScrollView();
	}
	
	/// <summary>
	/// Window callback for the login form. Edits go into newPlayerName and newPlayerPass, not the
	/// playerName fields that Update reloads, so typing survives between frames. LOGIN refuses
	/// empty or guest names; otherwise it posts the credentials to the login and moderator
	/// endpoints, and loginFunc reports the outcome through StatusLabel.
	/// </summary>
	void LogginMenu(int windowID) {
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		
		GUI.Box(new Rect(237, 127, 221, 229), MiddleBackgroundTexture, DefaultLabel);
		GUI.Box(new Rect(237, 84, 221, 43), AccountTitleTexture, DefaultLabel);
		
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(270, 99, 150, 50), "ACCOUNT LOGIN", DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		
		GUI.Box(new Rect(256, 147, 182, 26), StatusTexture, DefaultLabel);
		
		DefaultLabel.fontSize = 14;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(270, 153, 150, 50), StatusLabel.ToUpper(), DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		DefaultLabel.fontSize = 15;
		
		// Snapshots taken before drawing, so newline characters are stripped only when a field
		// actually changed during this event.
		string pactual = newPlayerName;
		string passactual = newPlayerPass;
		
		GUI.skin = TextField;
		
		DefaultLabel.fontSize = 14;
		GUI.contentColor = Gray;
		GUI.Label(new Rect(256, 183, 150, 50), "USERNAME:", DefaultLabel);
		newPlayerName = GUI.TextField(new Rect(256, 204, 182, 26), "" + newPlayerName, 18);
		GUI.Label(new Rect(256, 241, 150, 50), "PASSWORD:", DefaultLabel);
		newPlayerPass = GUI.TextField(new Rect(256, 262, 182, 26), "" + newPlayerPass, 18);
		
		GUI.contentColor = Color.white;
		GUI.skin = guiSKin;
		DefaultLabel.fontSize = 15;
		if (pactual != newPlayerName) {
			// Strips newline and carriage-return characters, which would otherwise be posted to
			// the server as part of the name.
			newPlayerName = newPlayerName.Replace("\n", string.Empty).Replace("\r", string.Empty);
		}
		if (passactual != newPlayerPass) {
			newPlayerPass = newPlayerPass.Replace("\n", string.Empty).Replace("\r", string.Empty);
		}
		
		GUI.skin   = Button1;

		if (GUI.Button(new Rect(256, 307, 88, 24), "RETURN")) {
			OnLogin = false;
			OnAccount = true;
			
			audio.clip = Button;
			audio.Play();
		}
	
		if (GUI.Button(new Rect(350, 307, 88, 24), "LOGIN")) {
			audio.clip = Button;
			audio.Play();
			
			if (newPlayerName == string.Empty) {
				StatusLabel = "USERNAME NOT ALLOWED";
			} else if (newPlayerName.Contains("Guest")) {
				StatusLabel = "USERNAME NOT ALLOWED";
			} else {
				WWWForm form = new WWWForm(); 
				form.AddField("user", newPlayerName);
				form.AddField("password", newPlayerPass);
				WWW w = new WWW("https://game-server.example/game_php/login5.php",form);
				StartCoroutine(loginFunc(w)); 
				
				WWWForm form4 = new WWWForm(); 
				form4.AddField("user", newPlayerName);
				form4.AddField("password", newPlayerPass);
				WWW w6 = new WWW("https://game-server.example/game_php/isModerator.php",form4);
				StartCoroutine(displayIsModerator(w6));
			}
		}
		GUI.skin = guiSKin;	
	}
	
	/// <summary>
	/// Window callback for registration. Checks run in order: empty name, guest name, empty
	/// password, empty email. The first failure sets the status, and only input that passes all
	/// four is posted; registerFunc handles the reply. The email field allows up to 30 characters,
	/// the name and password 18 each.
	/// </summary>
	void RegisterMenu(int windowID) {
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		
		GUI.Box(new Rect(237, 127, 221, 282), RegisterMenuTexture, DefaultLabel);
		GUI.Box(new Rect(237, 84, 221, 43), AccountTitleTexture, DefaultLabel);
		
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(270, 99, 150, 50), "ACCOUNT REGISTER", DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		
		GUI.Box(new Rect(256, 147, 182, 26), StatusTexture, DefaultLabel);
		
		DefaultLabel.fontSize = 14;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(268, 153, 150, 50), StatusLabelRegister.ToUpper(), DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		DefaultLabel.fontSize = 15;
		
		string pactual = newPlayerName;
		string passactual = newPlayerPass;
		string emailactual = newPlayerEmail;
		
		GUI.skin = TextField;
		
		DefaultLabel.fontSize = 14;
		GUI.contentColor = Gray;
		GUI.Label(new Rect(256, 183, 150, 50), "USERNAME:", DefaultLabel);
		newPlayerName = GUI.TextField(new Rect(256, 204, 182, 26), "" + newPlayerName, 18);
		GUI.Label(new Rect(256, 241, 150, 50), "PASSWORD:", DefaultLabel);
		newPlayerPass = GUI.TextField(new Rect(256, 262, 182, 26), "" + newPlayerPass, 18);
		GUI.Label(new Rect(256, 299, 150, 50), "EMAIL:", DefaultLabel);
		newPlayerEmail = GUI.TextField(new Rect(256, 320, 182, 26), "" + newPlayerEmail, 30);
		
		GUI.contentColor = Color.white;
		GUI.skin = guiSKin;
		
		DefaultLabel.fontSize = 15;
		if (pactual != newPlayerName) {
			newPlayerName = newPlayerName.Replace("\n", string.Empty).Replace("\r", string.Empty);
		}
		if (passactual != newPlayerPass) {
			newPlayerPass = newPlayerPass.Replace("\n", string.Empty).Replace("\r", string.Empty);
		}
		if (emailactual != newPlayerEmail) {
			newPlayerEmail = newPlayerEmail.Replace("\n", string.Empty).Replace("\r", string.Empty);
		}
		
		GUI.skin   = Button1;
		
		if (GUI.Button(new Rect(256, 363, 88, 24), "RETURN")) {
			OnRegister = false;
			OnAccount = true; 
			
			audio.clip = Button;
			audio.Play();
		}
	
		if (GUI.Button(new Rect(350, 363, 88, 24), "REGISTER")) {
			audio.clip = Button;
			audio.Play();
			if (newPlayerName == string.Empty) {
				StatusLabelRegister = "USERNAME NOT ALLOWED";
			} else if (newPlayerName.Contains("Guest")) {
				StatusLabelRegister = "USERNAME NOT ALLOWED";
			} else if (newPlayerPass == string.Empty) {
				StatusLabelRegister = "PASSWORD IS REQUIRED";
			} else if (newPlayerEmail == string.Empty) {
				StatusLabelRegister = "EMAIL IS REQUIRED";
			} else {
				WWWForm form = new WWWForm(); 
				form.AddField("user", newPlayerName);
				form.AddField("password", newPlayerPass);
				form.AddField("email", newPlayerEmail);
				WWW w = new WWW("https://game-server.example/game_php/register.php",form);
				StartCoroutine(registerFunc(w)); 
			}
		}
		
		GUI.skin = guiSKin;
	}
	
	/// <summary>
	/// Window callback for the clan tag, capped at 5 characters by the text field. SAVE posts the
	/// stored name and password to the login endpoint first; clanLogin saves the tag only when they
	/// are accepted, then chains to saveClan.
	/// </summary>
	void MyClanMenu(int windowID) {
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		
		GUI.Box(new Rect(237, 127, 221, 229), SmallBackgroundTexture, DefaultLabel);
		GUI.Box(new Rect(237, 84, 221, 43), AccountTitleTexture, DefaultLabel);
		
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(270, 99, 150, 50), "MY CLAN", DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		
		GUI.Box(new Rect(256, 147, 182, 26), StatusTexture, DefaultLabel);
		
		DefaultLabel.fontSize = 14;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(270, 153, 150, 50), StatusLabelTag.ToUpper(), DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		DefaultLabel.fontSize = 15;
		
		string clanactual = newPlayerClan;
		
		GUI.skin = TextField;
		
		DefaultLabel.fontSize = 14;
		GUI.contentColor = Gray;
		GUI.Label(new Rect(256, 183, 150, 50), "CLAN:", DefaultLabel);
		newPlayerClan = GUI.TextField(new Rect(256, 204, 182, 26), "" + newPlayerClan, 5);
		
		GUI.contentColor = Color.white;
		GUI.skin = guiSKin;
		
		DefaultLabel.fontSize = 15;
		
		if (clanactual != newPlayerClan) {
			newPlayerClan = newPlayerClan.Replace("\n", string.Empty).Replace("\r", string.Empty);
		}
		
		GUI.skin    = Button1;
		
		if (GUI.Button(new Rect(256, 243, 88, 24), "RETURN")) {
			OnMyClan = false;
			OnAccount = true; 
			
			audio.clip = Button;
			audio.Play();
		}
	
		if (GUI.Button(new Rect(350, 243, 88, 24), "SAVE")) {
			
			audio.clip = Button;
			audio.Play();
			
			WWWForm form = new WWWForm();  
			form.AddField("user", newPlayerName);
			form.AddField("password", newPlayerPass);
			WWW w = new WWW("https://game-server.example/game_php/login5.php",form);
			StartCoroutine(clanLogin(w)); 
		}
		GUI.skin = guiSKin;	
	}
	
	/// <summary>
	/// Window callback for a new password. SAVE posts the current username and the new password
	/// under the field names userx and passx. savePassword stores the password locally and moves to
	/// the login window when the server confirms the change.
	/// </summary>
	void ChangePasswordMenu(int windowID) {
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		
		GUI.Box(new Rect(237, 127, 221, 229), SmallBackgroundTexture, DefaultLabel);
		GUI.Box(new Rect(237, 84, 221, 43), AccountTitleTexture, DefaultLabel);
		
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(270, 99, 150, 50), "CHANGE PASSWORD", DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		
		GUI.Box(new Rect(256, 147, 182, 26), StatusTexture, DefaultLabel);
		
		DefaultLabel.fontSize = 14;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(270, 153, 150, 50), StatusLabelPassword.ToUpper(), DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		DefaultLabel.fontSize = 15;
		
		string passactual = newPlayerPass;
		
		GUI.skin = TextField;
		
		DefaultLabel.fontSize = 14;
		GUI.contentColor = Gray;
		GUI.Label(new Rect(256, 183, 150, 50), "NEW PASSWORD:", DefaultLabel);
		newPlayerPass = GUI.TextField(new Rect(256, 204, 182, 26), "" + newPlayerPass, 18);
		
		GUI.contentColor = Color.white;
		GUI.skin = guiSKin;
		DefaultLabel.fontSize = 15;
		if (passactual != newPlayerPass) {
			newPlayerPass = newPlayerPass.Replace("\n", string.Empty).Replace("\r", string.Empty);
		}
		
		GUI.skin    = Button1;
		
		if (GUI.Button(new Rect(256, 243, 88, 24), "RETURN")) {
			OnChangePassword = false;
			OnAccount = true; 
			
			audio.clip = Button;
			audio.Play();
		}
	
		if (GUI.Button(new Rect(350, 243, 88, 24), "SAVE")) {	
			audio.clip = Button;
			audio.Play();
			
			WWWForm form = new WWWForm(); 
			
			form.AddField("userx", newPlayerName);
			form.AddField("passx", newPlayerPass);
			
			WWW w = new WWW("https://game-server.example/game_php/changePassword.php", form);
			StartCoroutine(savePassword(w));
		}
		GUI.skin = guiSKin;	
	}
	
	/// <summary>
	/// Shows the two leaderboard replies side by side as raw text: names from display.php in one
	/// box, money from TopdisplayMoney.php in the other. Any alignment between the columns comes
	/// from the server's line order.
	/// </summary>
	void TopRacersMenu(int windowID) {
		GUI.skin = TopPlayers;
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		
		GUI.Box(new Rect(237, 127, 221, 229), MiddleBackgroundTexture, DefaultLabel);
		GUI.Box(new Rect(237, 84, 221, 43), AccountTitleTexture, DefaultLabel);
		
		GUI.contentColor = Gray;
		
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Box(new Rect(256, 147, 182, 26), StatusTexture, DefaultLabel);
		GUI.contentColor = Color.white;
		GUI.Label(new Rect(240, 154, 117, 50), "USERNAME", DefaultLabel);
		GUI.Label(new Rect(344, 154, 117, 50), "MONEY", DefaultLabel);
		
		GUI.contentColor = Gray;
		GUI.Label(new Rect(270, 99, 150, 50), "TOP PLAYERS", DefaultLabel);
		
		GUI.Box(new Rect(256, 184, 117, 111), scoreboardText);
		GUI.Box(new Rect(373, 184, 65, 111), scoreboardMoneyText);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		GUI.skin   = Button1;

		if (GUI.Button(new Rect(256, 309, 88, 24), "RETURN")) {
			OnTopRacers = false;
			OnLobby = true;
			
			audio.clip = Button;
			audio.Play();
		}
		
		GUI.skin = guiSKin;
	}
	
	/// <summary>
	/// Modal message popup. Each draw forces all other view flags off. Title and message are drawn
	/// from the cached fields and then re-read from prefs, so a change written to prefs shows on
	/// the next draw. For the outdated-version title the game page opens once and RETURN stays
	/// disabled, so the popup cannot be dismissed. After a kick, RETURN clears the kick and popup
	/// keys; after a ban, it clears the popup keys and logs out.
	/// </summary>
	void OnPopUpMenu(int windowID) {
		
		OnLobby = false;
		OnAccount = false;
		OnLogin = false;
		OnRegister = false;
		OnMyClan = false;
		OnChangeName = false;
		OnChangePassword = false;
		OnCreateRoom = false;
		OnTopRacers = false;
		OnInventory = false;
		OnPopUp2 = false;
		OnPopUp = true;
		
		GUI.Box(new Rect(178, 203, 334f, 90f), PopupBackgroundTexture, DefaultLabel);
		GUI.Box(new Rect(178, 160, 334, 43), PopupTitleTexture, DefaultLabel);
		
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(267, 176, 150, 50), GetPopUpTitle.ToUpper(), DefaultLabel);
		GUI.Label(new Rect(267, 215, 150, 50), GetPopUpMessage.ToUpper(), DefaultLabel);
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		GetPopUpTitle = PlayerPrefs.GetString("GetPopUpTitle");
		GetPopUpMessage = PlayerPrefs.GetString("GetPopUpMessage");
		
		if (GetPopUpTitle == "Outdated Version of Game") {
			if (!redirecToWebsite) {
				Application.OpenURL("http://game-server.example/play-game");
				redirecToWebsite = true;
			}
		}
		
		GUI.skin   = Button1;
		
		if (GetPopUpTitle == "Outdated Version of Game") {
			GUI.enabled = false;
			if (GUI.Button(new Rect(295, 245, 88, 24), "RETURN")) {
				OnPopUp = false;
				OnLobby = true;
				
				audio.clip = Button;
				audio.Play();
			}
			GUI.enabled = true;
		} else {
			GUI.enabled = true;
			if (GUI.Button(new Rect(295, 245, 88, 24), "RETURN")) {
				OnPopUp = false;
				OnLobby = true;
				
				// Only the kick and ban cases clear the stored popup keys here; the checks compare
				// the cached Kicked value from Start and the title read from prefs.
				if (Kicked == "true") {
					PlayerPrefs.SetString("GetPopUpTitle", string.Empty);
					PlayerPrefs.SetString("GetPopUpMessage", string.Empty);
					PlayerPrefs.SetString("Kicked", string.Empty);
				}
				if (GetPopUpTitle == "Account Banned!") {
					PlayerPrefs.SetString("GetPopUpTitle", string.Empty);
					PlayerPrefs.SetString("GetPopUpMessage", string.Empty);
					Logout();
				}
			
				audio.clip = Button;
				audio.Play();
			}
			
			GUI.enabled = true;
		}
		
		GUI.skin = guiSKin;
	}
	
	/// <summary>
	/// Confirm-redirect popup, opened by the SHARE and FORGOT PASSWORD links. RETURN and OK both
	/// clear the popup keys and go back to the lobby; only OK opens currentUrlToOpen, and then
	/// empties it.
	/// </summary>
	void OnPopUpMenu2(int windowID) {
		
		OnLobby = false;
		OnAccount = false;
		OnLogin = false;
		OnRegister = false;
		OnMyClan = false;
		OnChangeName = false;
		OnChangePassword = false;
		OnCreateRoom = false;
		OnTopRacers = false;
		OnInventory = false;
		OnPopUp = false;
		OnPopUp2 = true;
		
		GUI.Box(new Rect(178, 203, 334f, 90f), PopupBackgroundTexture, DefaultLabel);
		GUI.Box(new Rect(178, 160, 334, 43), PopupTitleTexture, DefaultLabel);
		
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(267, 176, 150, 50), GetPopUpTitle.ToUpper(), DefaultLabel);
		GUI.Label(new Rect(267, 215, 150, 50), GetPopUpMessage.ToUpper(), DefaultLabel);
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		GetPopUpTitle = PlayerPrefs.GetString("GetPopUpTitle");
		GetPopUpMessage = PlayerPrefs.GetString("GetPopUpMessage");
	
		GUI.skin   = Button1;
		if (GUI.Button(new Rect(238, 245, 88, 24), "RETURN")) {
			OnPopUp2 = false;
			OnLobby = true;
			
			PlayerPrefs.SetString("GetPopUpTitle", string.Empty);
			PlayerPrefs.SetString("GetPopUpMessage", string.Empty);
			
			audio.clip = Button;
			audio.Play();
		}
		
		if (GUI.Button(new Rect(358, 245, 88, 24), "OK")) {
			OnPopUp2 = false;
			OnLobby = true;
			
			Application.OpenURL(currentUrlToOpen);
			currentUrlToOpen = string.Empty;
			
			PlayerPrefs.SetString("GetPopUpTitle", string.Empty);
			PlayerPrefs.SetString("GetPopUpMessage", string.Empty);
			
			audio.clip = Button;
			audio.Play();
		}
		
		GUI.skin = guiSKin;
	}
	
	/// <summary>
	/// Offer popup with fixed text. Its NO and OK buttons behave like RETURN and OK in
	/// OnPopUpMenu2, with OK opening currentUrlToOpen. Unlike the other popups, it does not clear
	/// any view flags when drawn.
	/// </summary>
	void showPromotionMenu(int windowID) {
		GUI.Box(new Rect(178, 203, 334f, 90f), PopupBackgroundTexture, DefaultLabel);
		GUI.Box(new Rect(178, 160, 334, 43), PopupTitleTexture, DefaultLabel);
		
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(267, 176, 150, 50), "Get $100 Free!", DefaultLabel);
		GUI.Label(new Rect(267, 215, 150, 50), "Visit dorvarix site and get free $100 ingame", DefaultLabel);
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		GetPopUpTitle = PlayerPrefs.GetString("GetPopUpTitle");
		GetPopUpMessage = PlayerPrefs.GetString("GetPopUpMessage");
	
		GUI.skin   = Button1;
		if (GUI.Button(new Rect(238, 245, 88, 24), "NO")) {
			OnPopUp2 = false;
			OnLobby = true;
			
			PlayerPrefs.SetString("GetPopUpTitle", string.Empty);
			PlayerPrefs.SetString("GetPopUpMessage", string.Empty);
			
			audio.clip = Button;
			audio.Play();
		}
		
		if (GUI.Button(new Rect(358, 245, 88, 24), "OK")) {
			OnPopUp2 = false;
			OnLobby = true;
			
			Application.OpenURL(currentUrlToOpen);
			currentUrlToOpen = string.Empty;
			
			PlayerPrefs.SetString("GetPopUpTitle", string.Empty);
			PlayerPrefs.SetString("GetPopUpMessage", string.Empty);
			
			audio.clip = Button;
			audio.Play();
		}
		
		GUI.skin = guiSKin;
	}
	
	/// <summary>
	/// Window callback for the loadout screen. It shows one weapon at a time with its image and
	/// stats, an EQUIP or REMOVE button, RETURN, and BACK and NEXT to move through a fixed list.
	/// State lives in PlayerPrefs keys named "&lt;weapon&gt;_Prefs", where "True" means equipped;
	/// Update re-reads them each frame, so a click here shows on the next draw.
	/// </summary>
	void InventoryMenu(int windowID) {
		GUI.skin = guiSKin;
		DefaultLabel.fontSize = 18;
		DefaultLabel.font = MyriadProRegularSemiBold;
		
		GUI.Box(new Rect(189, 177, 394, 249), InventoryTextureBackground, DefaultLabel);
		
		GUI.contentColor = Gray;
		GUI.Label(new Rect(220, 197, 150, 50), currentWeapon, DefaultLabel);
		
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		GUI.Label(new Rect(216, 233, 150, 50), "DAMAGE", DefaultLabel);
		GUI.Label(new Rect(216, 273, 150, 50), "WEIGHT", DefaultLabel);
		GUI.Label(new Rect(216, 313, 150, 50), "VALUE", DefaultLabel);
		
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegularSemiBold;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.contentColor = Color.white;
		GUI.Label(new Rect(234, 232, 150, 50), weaponDamage, DefaultLabel);
		GUI.Label(new Rect(234, 272, 150, 50), weaponWeight, DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.contentColor = Color.white;
		GUI.Label(new Rect(248, 312, 150, 50), weaponValue, DefaultLabel);
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		
		// Stats are hard-coded per weapon name; a currentWeapon that is not in the list keeps the
		// previous values and draws no image.
		if (currentWeapon == "AK47") {
			GUI.Box(new Rect(372, 202, 191, 128), AK47_Texture, DefaultLabel);
			
			weaponWeight      = "72";
			weaponDamage      = "50";
			weaponValue       = "$150";
		} else if (currentWeapon == "AWM") {
			GUI.Box(new Rect(372, 202, 191, 128), AWM_Texture, DefaultLabel);
			
			weaponWeight      = "77";
			weaponDamage      = "70";
			weaponValue       = "$75";
		} else if (currentWeapon == "Benelli-M4") {
			GUI.Box(new Rect(372, 202, 191, 128), BenelliM4_Texture, DefaultLabel);
			
			weaponWeight      = "72";
			weaponDamage      = "50";
			weaponValue       = "$250";
		} else if (currentWeapon == "Colt-SSP") {
			GUI.Box(new Rect(372, 202, 191, 128), ColtSSP_Texture, DefaultLabel);
			
			weaponWeight      = "62";
			weaponDamage      = "50";
			weaponValue       = "$0";
		} else if (currentWeapon == "CPW") {
			GUI.Box(new Rect(372, 202, 191, 128), CPW_Texture, DefaultLabel);
			
			weaponWeight      = "65";
			weaponDamage      = "50";
			weaponValue       = "$25";
		} else if (currentWeapon == "M16") {
			GUI.Box(new Rect(372, 202, 191, 128), M16_Texture, DefaultLabel);
			
			weaponWeight      = "62";
			weaponDamage      = "60";
			weaponValue       = "$1100";
		} else if (currentWeapon == "M34Grenade") {
			GUI.Box(new Rect(372, 202, 191, 128), M34Grenade_Texture, DefaultLabel);
			
			weaponWeight      = "60";
			weaponDamage      = "100";
			weaponValue       = "$650";
		} else if (currentWeapon == "Magnum357") {
			GUI.Box(new Rect(372, 202, 191, 128), Magnum357_Texture, DefaultLabel);
			
			weaponWeight      = "64";
			weaponDamage      = "80";
			weaponValue       = "$1450";
		} else if (currentWeapon == "MG4") {
			GUI.Box(new Rect(372, 202, 191, 128), MG4_Texture, DefaultLabel);
			
			weaponWeight      = "96";
			weaponDamage      = "50";
			weaponValue       = "$1750";
		} else if (currentWeapon == "MP5") {
			GUI.Box(new Rect(372, 202, 191, 128), MP5_Texture, DefaultLabel);
			
			weaponWeight      = "68";
			weaponDamage      = "60";
			weaponValue       = "$500";
		} else if (currentWeapon == "Smoke-Grenade") {
			GUI.Box(new Rect(372, 202, 191, 128), SmokeGrenade_Texture, DefaultLabel);
			
			weaponWeight      = "60";
			weaponDamage      = "0";
			weaponValue       = "$375";
		} else if (currentWeapon == "M110-SASS") {
			GUI.Box(new Rect(372, 202, 191, 128), M110SASS_Texture, DefaultLabel);
			
			weaponWeight      = "83";
			weaponDamage      = "100";
			weaponValue       = "$2100";
		} else if (currentWeapon == "SPAS-12") {
			GUI.Box(new Rect(372, 202, 191, 128), SPAS12_Texture, DefaultLabel);
			
			weaponWeight      = "76";
			weaponDamage      = "70";
			weaponValue       = "$800";
		}
		
		GUI.skin   = Button1;
		GUI.color = Color.white;
		
		// Each weapon disables its button when playerScore is below a threshold. AK47 needs 150,
		// so a score of 149 disables both EQUIP and REMOVE for it. The key then decides the
		// button: "True" makes CanBuy false, which shows REMOVE on a dimmed button.
		if (currentWeapon == "AK47") {
			if (playerScore < 150)
				GUI.enabled = false;
			
			if (AK47_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "AWM") {
			if (playerScore < 75)
				GUI.enabled = false;
			
			if (AWM_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "Benelli-M4") {
			if (playerScore < 250)
				GUI.enabled = false;	
			
			if (BenelliM4_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "Colt-SSP") {
			if (playerScore < 0)
				GUI.enabled = false;
			
			if (ColtSSP_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else if (ColtSSP_Prefs == string.Empty){
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "CPW") {
			if (playerScore < 30)
				GUI.enabled = false;
		
			if (CPW_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
		
		} else if (currentWeapon == "M16") {
			if (playerScore < 1100)
				GUI.enabled = false;
		
			if (M16_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "M34Grenade") {
			if (playerScore < 650)
				GUI.enabled = false;
		
			if (M34Grenade_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "Magnum357") {
			if (playerScore < 1450)
				GUI.enabled = false;
			
			if (Magnum357_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "MG4") {
			if (playerScore < 1750)
				GUI.enabled = false;
			
			if (MG4_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "MP5") {
			if (playerScore < 500)
				GUI.enabled = false;
			
			if (MP5_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "Smoke-Grenade") {
			if (playerScore < 375)
				GUI.enabled = false;
		
			if (SmokeGrenade_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "M110-SASS") {
			if (playerScore < 2100)
				GUI.enabled = false;
			
			if (M110SASS_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		} else if (currentWeapon == "SPAS-12") {
			if (playerScore < 800)
				GUI.enabled = false;
			
			if (SPAS12_Prefs == "True"){  
				CanBuy = false;
				GUI.color = new Color(1f, 1f, 1f, 0.75f);
			}else
				CanBuy = true;
				
		}
		
		if (CanBuy) {
			if (GUI.Button(new Rect(204, 347, 88, 24), "EQUIP")) {
				audio.clip = Button;
				audio.Play();
				
				// EQUIP sets the shown weapon's key to "True" and clears the keys listed under it.
				// Colt-SSP and Magnum357 clear each other, the two grenades clear each other, and
				// each long gun clears the other long-gun keys written in its branch.
				if (currentWeapon == "AK47") {
					PlayerPrefs.SetString("AK47_Prefs", "True");
					PlayerPrefs.SetString("SPAS12_Prefs", "False");
					PlayerPrefs.SetString("MP5_Prefs", "False");
					PlayerPrefs.SetString("MG4_Prefs", "False");
					PlayerPrefs.SetString("M16_Prefs", "False");
					PlayerPrefs.SetString("CPW_Prefs", "False");
					PlayerPrefs.SetString("BenelliM4_Prefs", "False");
					PlayerPrefs.SetString("AWM_Prefs", "False");
					PlayerPrefs.SetString("M110SASS_Prefs", "False");
					
				} else if (currentWeapon == "AWM") {
					PlayerPrefs.SetString("AWM_Prefs", "True");
					PlayerPrefs.SetString("SPAS12_Prefs", "False");
					PlayerPrefs.SetString("MP5_Prefs", "False");
					PlayerPrefs.SetString("MG4_Prefs", "False");
					PlayerPrefs.SetString("M16_Prefs", "False");
					PlayerPrefs.SetString("CPW_Prefs", "False");
					PlayerPrefs.SetString("BenelliM4_Prefs", "False");
					PlayerPrefs.SetString("AK47_Prefs", "False");
					PlayerPrefs.SetString("M110SASS_Prefs", "False");
					
				} else if (currentWeapon == "Benelli-M4") {
					PlayerPrefs.SetString("BenelliM4_Prefs", "True");
					PlayerPrefs.SetString("SPAS12_Prefs", "False");
					PlayerPrefs.SetString("MP5_Prefs", "False");
					PlayerPrefs.SetString("MG4_Prefs", "False");
					PlayerPrefs.SetString("M16_Prefs", "False");
					PlayerPrefs.SetString("CPW_Prefs", "False");
					PlayerPrefs.SetString("AWM_Prefs", "False");
					PlayerPrefs.SetString("AK47_Prefs", "False");
					PlayerPrefs.SetString("M110SASS_Prefs", "False");
					
				} else if (currentWeapon == "Colt-SSP") {
					PlayerPrefs.SetString("ColtSSP_Prefs", "True");
					PlayerPrefs.SetString("Magnum357_Prefs", "False");
					
				} else if (currentWeapon == "CPW") {
					PlayerPrefs.SetString("CPW_Prefs", "True");
					PlayerPrefs.SetString("SPAS12_Prefs", "False");
					PlayerPrefs.SetString("MP5_Prefs", "False");
					PlayerPrefs.SetString("MG4_Prefs", "False");
					PlayerPrefs.SetString("M16_Prefs", "False");
					PlayerPrefs.SetString("BenelliM4_Prefs", "False");
					PlayerPrefs.SetString("AWM_Prefs", "False");
					PlayerPrefs.SetString("AK47_Prefs", "False");
					PlayerPrefs.SetString("M110SASS_Prefs", "False");
					
				} else if (currentWeapon == "M16") {
					PlayerPrefs.SetString("M16_Prefs", "True");
					PlayerPrefs.SetString("SPAS12_Prefs", "False");
					PlayerPrefs.SetString("MP5_Prefs", "False");
					PlayerPrefs.SetString("MG4_Prefs", "False");
					PlayerPrefs.SetString("CPW_Prefs", "False");
					PlayerPrefs.SetString("BenelliM4_Prefs", "False");
					PlayerPrefs.SetString("AWM_Prefs", "False");
					PlayerPrefs.SetString("AK47_Prefs", "False");
					PlayerPrefs.SetString("M110SASS_Prefs", "False");
					
				} else if (currentWeapon == "M34Grenade") {
					PlayerPrefs.SetString("M34Grenade_Prefs", "True");
					PlayerPrefs.SetString("SmokeGrenade_Prefs", "False");
					
				} else if (currentWeapon == "Magnum357") {
					PlayerPrefs.SetString("Magnum357_Prefs", "True");
					PlayerPrefs.SetString("ColtSSP_Prefs", "False");
					
				} else if (currentWeapon == "MG4") {
					PlayerPrefs.SetString("MG4_Prefs", "True");
					PlayerPrefs.SetString("SPAS12_Prefs", "False");
					PlayerPrefs.SetString("MP5_Prefs", "False");
					PlayerPrefs.SetString("M16_Prefs", "False");
					PlayerPrefs.SetString("CPW_Prefs", "False");
					PlayerPrefs.SetString("BenelliM4_Prefs", "False");
					PlayerPrefs.SetString("AWM_Prefs", "False");
					PlayerPrefs.SetString("AK47_Prefs", "False");
					PlayerPrefs.SetString("M110SASS_Prefs", "False");
					
				} else if (currentWeapon == "MP5") {
					PlayerPrefs.SetString("MP5_Prefs", "True");
					PlayerPrefs.SetString("SPAS12_Prefs", "False");
					PlayerPrefs.SetString("MG4_Prefs", "False");
					PlayerPrefs.SetString("M16_Prefs", "False");
					PlayerPrefs.SetString("CPW_Prefs", "False");
					PlayerPrefs.SetString("BenelliM4_Prefs", "False");
					PlayerPrefs.SetString("AWM_Prefs", "False");
					PlayerPrefs.SetString("AK47_Prefs", "False");
					PlayerPrefs.SetString("M110SASS_Prefs", "False");
					
				} else if (currentWeapon == "Smoke-Grenade") {
					PlayerPrefs.SetString("SmokeGrenade_Prefs", "True");
					PlayerPrefs.SetString("M34Grenade_Prefs", "False");
					
				} else if (currentWeapon == "M110-SASS") {
					PlayerPrefs.SetString("M110SASS_Prefs", "True");
					PlayerPrefs.SetString("SPAS12_Prefs", "False");
					PlayerPrefs.SetString("MP5_Prefs", "False");
					PlayerPrefs.SetString("MG4_Prefs", "False");
					PlayerPrefs.SetString("M16_Prefs", "False");
					PlayerPrefs.SetString("CPW_Prefs", "False");
					PlayerPrefs.SetString("BenelliM4_Prefs", "False");
					PlayerPrefs.SetString("AK47_Prefs", "False");
					
				} else if (currentWeapon == "SPAS-12") {
					PlayerPrefs.SetString("SPAS12_Prefs", "True");
					PlayerPrefs.SetString("MP5_Prefs", "False");
					PlayerPrefs.SetString("MG4_Prefs", "False");
					PlayerPrefs.SetString("M16_Prefs", "False");
					PlayerPrefs.SetString("CPW_Prefs", "False");
					PlayerPrefs.SetString("BenelliM4_Prefs", "False");
					PlayerPrefs.SetString("AWM_Prefs", "False");
					PlayerPrefs.SetString("AK47_Prefs", "False");
					PlayerPrefs.SetString("M110SASS_Prefs", "False");
				}
			}
		} else {
			// REMOVE only clears the shown weapon's own key; no other weapon is equipped in its
			// place.
			if (GUI.Button(new Rect(204, 347, 88, 24), "REMOVE")) {
				audio.clip = Button;
				audio.Play();
				
				if (currentWeapon == "AK47") {
					PlayerPrefs.SetString("AK47_Prefs", "False");
				} else if (currentWeapon == "AWM") {
					PlayerPrefs.SetString("AWM_Prefs", "False");
				} else if (currentWeapon == "Benelli-M4") {
					PlayerPrefs.SetString("BenelliM4_Prefs", "False");
				} else if (currentWeapon == "Colt-SSP") {
					PlayerPrefs.SetString("ColtSSP_Prefs", "False");
				} else if (currentWeapon == "CPW") {
					PlayerPrefs.SetString("CPW_Prefs", "False");
				} else if (currentWeapon == "M16") {
					PlayerPrefs.SetString("M16_Prefs", "False");
				} else if (currentWeapon == "M34Grenade") {
					PlayerPrefs.SetString("M34Grenade_Prefs", "False");
				} else if (currentWeapon == "Magnum357") {
					PlayerPrefs.SetString("Magnum357_Prefs", "False");
				} else if (currentWeapon == "MG4") {
					PlayerPrefs.SetString("MG4_Prefs", "False");
				} else if (currentWeapon == "MP5") {
					PlayerPrefs.SetString("MP5_Prefs", "False");
				} else if (currentWeapon == "Smoke-Grenade") {
					PlayerPrefs.SetString("SmokeGrenade_Prefs", "False");
				} else if (currentWeapon == "M110-SASS") {
					PlayerPrefs.SetString("M110SASS_Prefs", "False");
				} else if (currentWeapon == "SPAS-12") {
					PlayerPrefs.SetString("SPAS12_Prefs", "False");
				}
			}
		}
		
		// Undoes the disabled state left by the score gate, so RETURN is always clickable.
		GUI.enabled = true;
		
		GUI.color = Color.white;

		if (GUI.Button(new Rect(204, 380, 88, 24), "RETURN")) {
			OnInventory = false;
			OnLobby = true;
			
			audio.clip = Button;
			audio.Play();
		}
		
		// BACK is disabled on the first weapon; the following check turns it back on before NEXT
		// is drawn.
		if (currentWeapon == "AK47")
			GUI.enabled = false;
				
		if (GUI.Button(new Rect(372, 347, 88, 24), "BACK")) {
			
			audio.clip = Button;
			audio.Play();
			
			if (currentWeapon == "AK47") {
			} else if (currentWeapon == "AWM") {
				currentWeapon = "AK47";
			} else if (currentWeapon == "Benelli-M4") {
				currentWeapon = "AWM";
			} else if (currentWeapon == "Colt-SSP") {
				currentWeapon = "Benelli-M4";
			} else if (currentWeapon == "CPW") {
				currentWeapon = "Colt-SSP";
			} else if (currentWeapon == "M16") {
				currentWeapon = "CPW";
			} else if (currentWeapon == "M34Grenade") {
				currentWeapon = "M16";
			} else if (currentWeapon == "Magnum357") {
				currentWeapon = "M34Grenade";
			} else if (currentWeapon == "MG4") {
				currentWeapon = "Magnum357";
			} else if (currentWeapon == "MP5") {
				currentWeapon = "MG4";
			} else if (currentWeapon == "Smoke-Grenade") {
				currentWeapon = "MP5";
			} else if (currentWeapon == "M110-SASS") {
				currentWeapon = "Smoke-Grenade";
			} else if (currentWeapon == "SPAS-12") {
				currentWeapon = "M110-SASS";
			}
		}
		
		if (currentWeapon == "AK47")
			GUI.enabled = true;
		
		// NEXT is disabled on the last weapon, so the list does not wrap around at either end.
		if (currentWeapon == "SPAS-12") 
			GUI.enabled = false;
			
		if (GUI.Button(new Rect(474, 347, 88, 24), "NEXT")) {
			
			audio.clip = Button;
			audio.Play();
			if (currentWeapon == "AK47") {
				currentWeapon = "AWM";
			} else if (currentWeapon == "AWM") {
				currentWeapon = "Benelli-M4";
			} else if (currentWeapon == "Benelli-M4") {
				currentWeapon = "Colt-SSP";
			} else if (currentWeapon == "Colt-SSP") {
				currentWeapon = "CPW";
			} else if (currentWeapon == "CPW") {
				currentWeapon = "M16";
			} else if (currentWeapon == "M16") {
				currentWeapon = "M34Grenade";
			} else if (currentWeapon == "M34Grenade") {
				currentWeapon = "Magnum357";
			} else if (currentWeapon == "Magnum357") {
				currentWeapon = "MG4";
			} else if (currentWeapon == "MG4") {
				currentWeapon = "MP5";
			} else if (currentWeapon == "MP5") {
				currentWeapon = "Smoke-Grenade";
			} else if (currentWeapon == "Smoke-Grenade") {
				currentWeapon = "M110-SASS";
			} else if (currentWeapon == "M110-SASS") {
				currentWeapon = "SPAS-12";
			} else if (currentWeapon == "SPAS-12") {
			}
			if (currentWeapon == "SPAS-12")
				GUI.enabled = true;
		}
		GUI.skin = guiSKin;	
	}
	
	/// <summary>
	/// Window callback for room creation. It collects a room name, a player count from fixed
	/// buttons, a mode and a map from allMaps. CONTINUE caps the count by map, sets the ZOMBIE or
	/// CLASSIC round time, and asks Photon to create the room with MapName, RoundDuration and
	/// GameMode as lobby-visible properties. The map loads later, when Photon calls OnJoinedRoom.
	/// </summary>
	void CreateRoomMenu(int windowID) {
		GUI.skin = CreateRoom;
		GUI.Box(new Rect(108, 171, 566, 306), CreateRoomBackgroundTexture, DefaultLabel);
		GUI.Box(new Rect(108, 127, 566, 44), CreateRoomTitle, DefaultLabel);
		DefaultLabel.fontSize = 15;
		DefaultLabel.font = MyriadProRegular;
		
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(313, 143, 150, 50), "CREATE ROOM", DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		
		GUILayout.BeginArea(new Rect(20, 50, 850, 500));
		
		string pactual = newRoomName;
		
		DefaultLabel.fontSize = 14;
		DefaultLabel.font = MyriadProRegular;
		
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(90, 139, 150, 50), "ROOM NAME:", DefaultLabel);
		// The room name field allows 14 characters; newlines are stripped below when the text
		// changes.
		newRoomName = GUI.TextField(new Rect(126, 160, 200, 26), "" + newRoomName, 14);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		
		if (pactual != newRoomName) {
			newRoomName = newRoomName.Replace("\n", string.Empty).Replace("\r", string.Empty);
		}
		
		DefaultLabel.fontSize = 14;
		DefaultLabel.font = MyriadProRegular;
		
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(314, 139, 150, 50), "MAX PLAYERS:", DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		
		GUILayout.BeginHorizontal();
		
		// Offers 2, 4, 8, 12, 14 and 18, tinting the chosen one green. Until one is clicked,
		// maxPlayers stays 0 and CONTINUE picks a default from the map.
		if (maxPlayers == 2)
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		if (GUI.Button(new Rect(347, 160, 25, 26), "2")) {
			audio.clip = Button;
			audio.Play();
			maxPlayers = 2;
		}
		
		GUI.color = Color.white;
		
		if (maxPlayers == 4)
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		if (GUI.Button(new Rect(377, 160, 25, 26), "4")) {
			audio.clip = Button;
			audio.Play();
			maxPlayers = 4;
		}
		
		GUI.color = Color.white;
		
		if (maxPlayers == 8)
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		if (GUI.Button(new Rect(407, 160, 25, 26), "8")) {
			audio.clip = Button;
			audio.Play();
			maxPlayers = 8;
		}
		
		GUI.color = Color.white;
		
		if (maxPlayers == 12)
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		if (GUI.Button(new Rect(437, 160, 25, 26), "12")) {
			audio.clip = Button;
			audio.Play();
			maxPlayers = 12;
		}
		
		GUI.color = Color.white;
		
		if (maxPlayers == 14)
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		if (GUI.Button(new Rect(467, 160, 25, 26), "14")) {
			audio.clip = Button;
			audio.Play();
			maxPlayers = 14;
		}
		
		GUI.color = Color.white;
		
		if (maxPlayers == 18)
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		if (GUI.Button(new Rect(497, 160, 25, 26), "18")) {
			audio.clip = Button;
			audio.Play();
			maxPlayers = 18;
		}
		
		GUI.color = Color.white;
		
		GUILayout.EndHorizontal();
		
		DefaultLabel.fontSize = 14;
		DefaultLabel.font = MyriadProRegular;
		
		GUI.contentColor = Gray;
		DefaultLabel.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(90, 197, 150, 50), "GAMEMODE:", DefaultLabel);
		
		DefaultLabel.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.white;
		
		GUI.skin = Button1;
		
		if (gameMode == "TDM")
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		if (GUI.Button(new Rect(127, 217, 88, 24), "TDM")) {
			audio.clip = Button;
			audio.Play();
			gameMode = "TDM";
		}
		
		GUI.color = Color.white;
		
		if (gameMode == "DM")
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		if (GUI.Button(new Rect(227, 217, 88, 24), "DM")) {
			audio.clip = Button;
			audio.Play();
			gameMode = "DM";
		}
		
		GUI.color = Color.white;
		
		if (gameMode == "ROCKET")
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		if (GUI.Button(new Rect(327, 217, 88, 24), "ROCKET")) {
			audio.clip = Button;
			audio.Play();
			gameMode = "ROCKET";
		}
		
		GUI.color = Color.white;
		
		if (gameMode == "ZOMBIE")
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		// Picking ZOMBIE resets the map choice to the first entry, because the list below hides
		// maps flagged onlyTDMandDM in this mode.
		if (GUI.Button(new Rect(427, 217, 88, 24), "ZOMBIE")) {
			audio.clip = Button;
			audio.Play();
			selectedMap = 0;
			gameMode = "ZOMBIE";
		}
		
		GUI.color = Color.white;
		
		if (gameMode == "SNIPER")
			GUI.color = new Color(0f, 1f, 0f, 0.7f);
		
		if (GUI.Button(new Rect(527, 217, 88, 24), "SNIPER")) {
			audio.clip = Button;
			audio.Play();
			gameMode = "SNIPER";
		}
		
		GUI.skin = Button4;
		
		GUI.color = Color.white;
		
		GUILayout.BeginArea(new Rect(92, 252, 320, 116));
		mapScroll = GUILayout.BeginScrollView(mapScroll, false, true, GUILayout.Width(320), GUILayout.Height(116));
		// In ZOMBIE (and CLASSIC) mode, maps flagged onlyTDMandDM are skipped, but selectedMap
		// still stores positions in the full allMaps list.
		for (int i = 0; i < allMaps.Count; i++) {
			
			if (selectedMap == i)
				GUI.color = new Color(0f, 1f, 0f, 0.7f);
			else
				GUI.color = Color.white;
				
			if (gameMode == "ZOMBIE" || gameMode == "CLASSIC") {
				if (!allMaps[i].onlyTDMandDM) {
					if (GUILayout.Button(allMaps[i].mapName, GUILayout.Height(24))) {
						selectedMap = i;
						audio.clip = Button;
						audio.Play();
					}
				}
			} else {
				if (GUILayout.Button(allMaps[i].mapName, GUILayout.Height(24))) {
					selectedMap = i;
					audio.clip = Button;
					audio.Play();
				}
			}
		}
		GUI.color = Color.white;
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		
		// The preview is drawn only when the selected map has an image assigned.
		if (allMaps[selectedMap].mapPreview != null) 
			GUI.Label(new Rect(448, 253, 250, 115), allMaps[selectedMap].mapPreview, Default);

		GUI.skin = Button2;
	
		if (GUI.Button(new Rect(498, 380, 116, 24), "CONTINUE")) {
			audio.clip = Button;
			audio.Play();
			// An empty clan, or the placeholder "Loading..", gives the plain name; otherwise the
			// Photon name becomes "[TAG] name".
			if(playerClan==string.Empty) {
				PhotonNetwork.player.name = playerName;
			} else if(playerClan=="Loading..") {
				PhotonNetwork.player.name = playerName;
			} else {
				PhotonNetwork.playerName = "["+playerClan+"] " + playerName;
			}
			
			//Players Maximum groups
			if (maxPlayers == 0) {
				if (selectedMap == 0) {
					maxPlayers = 12;
				} else if (selectedMap == 1) {
					maxPlayers = 12;
				} else if (selectedMap == 2) {
					maxPlayers = 2;
				} else if (selectedMap == 3) {
					maxPlayers = 18;
				} else if (selectedMap == 4) {
					maxPlayers = 14;
				} else if (selectedMap == 5) {
					maxPlayers = 14;
				}
			} else {
				if (selectedMap == 0) {
					if (maxPlayers >= 12) {
						maxPlayers = 12;
					}
				} else if (selectedMap == 1) {
					if (maxPlayers >= 12) {
						maxPlayers = 12;
					}
				} else if (selectedMap == 2) {
					if (maxPlayers >= 2) {
						maxPlayers = 2;
					}
				} else if (selectedMap == 3) {
					if (maxPlayers >= 18) {
						maxPlayers = 18;
					}
				} else if (selectedMap == 4) {
					if (maxPlayers >= 14) {
						maxPlayers = 14;
					}
				} else if (selectedMap == 5) {
					if (maxPlayers >= 14) {
						maxPlayers = 14;
					}
				}
			}
			
			// Only ZOMBIE and CLASSIC rooms get a round time based on size, and 14, 16 and 18 are
			// all reduced to 14 players. Example: ZOMBIE on map 3 with no choice gives 18, then 14
			// players with roundDuration 110. Other modes keep roundDuration unchanged.
			if (gameMode == "CLASSIC" || gameMode == "ZOMBIE") {
				if (maxPlayers == 2) {
					playersDuration2();
				} else if (maxPlayers == 4) {
					playersDuration4();
				} else if (maxPlayers == 6) {
					playersDuration6();
				} else if (maxPlayers == 8) {
					playersDuration8();
				} else if (maxPlayers == 10) {
					playersDuration10();
				} else if (maxPlayers == 12) {
					playersDuration12();
				} else if (maxPlayers == 14 || maxPlayers == 16 || maxPlayers == 18) {
					maxPlayers = 14;
					playersDuration14();
				}
			}
		
				// These keys are read back by LobbyMenu for the room list and by OnJoinedRoom for
				// the scene to load, so their names must stay in step with those readers.
				Hashtable roomSettings = new Hashtable();
				roomSettings["MapName"] = allMaps[selectedMap].mapName;
				roomSettings["RoundDuration"] = roundDuration;
				roomSettings["GameMode"] = gameMode;
				string[] roomPlayerPropsToListInLobby = { "MapName", "RoundDuration", "GameMode" };
				Debug.Log(roundDuration);
				PlayerPrefs.SetString("PlayerOnRoom", "True");
				PlayerPrefs.SetString("MapName", allMaps[selectedMap].mapName);
				// With a stored country code, the room is named "[code] " plus the typed name, for
				// example "[AB] My Room"; without one, the typed name is used as is.
				if (country == string.Empty) {
					PhotonNetwork.CreateRoom(newRoomName, true, true, maxPlayers, roomSettings, roomPlayerPropsToListInLobby);
				} else {
					PhotonNetwork.CreateRoom("[" + country + "] " + newRoomName, true, true, maxPlayers, roomSettings, roomPlayerPropsToListInLobby);
				}
				connectingToRoom = true;
				Debug.Log(maxPlayers);
		}
		
		GUI.skin = Button3;
		
		if (GUI.Button(new Rect(128, 380, 149, 24), "BACK TO LOBBY")) {
			audio.clip = Button;
			audio.Play();
			OnLobby    = true;
			OnCreateRoom = false; 
		}
		GUILayout.EndArea();
		GUI.skin = Connecting;
		GUI.skin    = guiSKin;	
	}
	
	/// <summary>
	/// Resets the map choice to the first entry for ZOMBIE or CLASSIC.
	/// </summary>
	void mapReselect() {
		if (gameMode == "ZOMBIE" || gameMode == "CLASSIC") {
			selectedMap = 0;
			Debug.Log("asdasdasdas");
		}
	}

	void weaponReset() {
	}

	/// <summary>
	/// Wipes every PlayerPrefs key, not only the account ones, then writes a guest name and an
	/// empty password, clan and email, and copies them into the form fields. A caller that also
	/// wants a popup has to write the popup keys after this call, as displayUserBan does, or
	/// DeleteAll erases them.
	/// </summary>
	void Logout () {
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("Player1 Name", "Guest" + RandomGuestNumber.ToString());
		PlayerPrefs.SetString("Player1 Pass", string.Empty);
		PlayerPrefs.SetString("Player1 Clan", string.Empty);
		PlayerPrefs.SetString("Player1 Email", string.Empty);
		name1           = PlayerPrefs.GetString("Player1 Name");
		newPlayerName   = name1;
		pass1           = PlayerPrefs.GetString("Player1 Pass");
		newPlayerPass   = pass1;
		clan1           = PlayerPrefs.GetString("Player1 Clan");
		newPlayerClan   = clan1;
		email1          = PlayerPrefs.GetString("Player1 Email");
		newPlayerEmail  = email1;
		playerScore           = 0;
		isLogged        = false;
		message2        = "$ 0";
		message3        = "Guest";
	}
	
	/// <summary>
	/// Round-time table by player count. CLASSIC: 60 for 2 to 8 players, 70 for 10, 80 for 12, 90
	/// for 14, and 120 for 16, 18 and 22. ZOMBIE: 60, 60, 70, 80, 90, 100 and 110 for 2 to 14, then
	/// 140 for 16, 18 and 22. Any other mode leaves roundDuration unchanged.
	/// </summary>
	void playersDuration2() {
		if (gameMode == "CLASSIC") {
			roundDuration = 60;
		} else if (gameMode == "ZOMBIE") {
			roundDuration = 60;
		}
	}
	
	void playersDuration4() {
		if (gameMode == "CLASSIC") {
			roundDuration = 60;
		} else if (gameMode == "ZOMBIE") {
			roundDuration = 60;
		}
	}
	
	void playersDuration6() {
		if (gameMode == "CLASSIC") {
			roundDuration = 60;
		} else if (gameMode == "ZOMBIE") {
			roundDuration = 70;
		}
	}
	
	void playersDuration8() {
		if (gameMode == "CLASSIC") {
			roundDuration = 60;
		} else if (gameMode == "ZOMBIE") {
			roundDuration = 80;
		}
	}
	
	void playersDuration10() {
		if (gameMode == "CLASSIC") {
			roundDuration = 70;
		} else if (gameMode == "ZOMBIE") {
			roundDuration = 90;
		}
	}
	
	void playersDuration12() {
		if (gameMode == "CLASSIC") {
			roundDuration = 80;
		} else if (gameMode == "ZOMBIE") {
			roundDuration = 100;
		}
	}
	
	void playersDuration14() {
		if (gameMode == "CLASSIC") {
			roundDuration = 90;
		} else if (gameMode == "ZOMBIE") {
			roundDuration = 110;
		}
	}
	
	void playersDuration16() {
		if (gameMode == "CLASSIC") {
			roundDuration = 120;
		} else if (gameMode == "ZOMBIE") {
			roundDuration = 140;
		}
	}
	void playersDuration18() {
		if (gameMode == "CLASSIC") {
			roundDuration = 120;
		} else if (gameMode == "ZOMBIE") {
			roundDuration = 140;
		}
	}
	void playersDuration22() {
		if (gameMode == "CLASSIC") {
			roundDuration = 120;
		} else if (gameMode == "ZOMBIE") {
			roundDuration = 140;
		}
	}
	
	void FadeScreen() {
		if (connectingToRoom) {
		}
	}

	
	/// <summary>
	/// Loads the room's map scene. Photon message dispatch is paused first, so network messages
	/// wait until the new scene is running instead of being handled during the load; Start turns
	/// dispatch back on when the menu scene returns. The short wait gives one frame before the
	/// asynchronous load starts at low background priority.
	/// </summary>
	IEnumerator LoadMap(string sceneName) {
		connectingToRoom = true;
		PhotonNetwork.isMessageQueueRunning = false;
		fadeDir = 1;
		yield return new WaitForSeconds(0.01f);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		yield return Application.LoadLevelAsync(sceneName);
		Debug.Log("Loading complete");
	}
	
	/// <summary>
	/// Stores the reply text as the "Player1 Donator" pref; a failed request leaves it untouched.
	/// </summary>
	IEnumerator displayDonator(WWW w6){
		yield return w6;
		if (w6.error == null) {
			playerDonator       = w6.text;	
			PlayerPrefs.SetString("Player1 Donator", playerDonator);
		}
	}
	
	/// <summary>
	/// Waits for the tag reply; a successful reply is not stored.
	/// </summary>
	IEnumerator displayTag(WWW w7){
		yield return w7;
		if (w7.error == null) {
		}
	}
	
	/// <summary>
	/// Only the exact reply "true" marks the player as moderator; any other successful reply clears
	/// the key, and a failed request leaves it as it was.
	/// </summary>
	IEnumerator displayIsModerator(WWW w4){
		yield return w4;
		if (w4.error == null) {
			if (w4.text == "true") {
				PlayerPrefs.SetString("IsModerator", "true");
			} else {
				PlayerPrefs.SetString("IsModerator", string.Empty);
			}
		}
	}
	
	/// <summary>
	/// Score fetch that ends every successful login or registration. The money line shows the raw
	/// reply, and the total score pref takes the parsed value. After 0.75 s it returns to the lobby
	/// through BackToLobby, unless this login was the automatic one, in which case it only clears
	/// isAutoLogged. A failed request changes nothing.
	/// </summary>
	IEnumerator displayUserFunc(WWW w2){
		yield return w2;
		if (w2.error == null) {
			// A non-numeric reply sets playerScore to 0 through TryParse's out value and skips the
			// "score" pref. The reply still appears in the money line, and GetTotalScore is
			// written as 0.
			if (int.TryParse(w2.text, out playerScore)) {
				PlayerPrefs.SetInt("score", playerScore);
			}
			message2 = "$ " + w2.text;
			message3 = newPlayerName;
			PlayerPrefs.SetInt("GetTotalScore", playerScore);
			yield return new WaitForSeconds(0.75f);
			if (!isAutoLogged) {
				StartCoroutine(BackToLobby());
			} else {
				isAutoLogged = false;
			}
		}
	}
	// Displaying Logged player 
	IEnumerator displayUserFunc_old(WWW w2){	
		yield return w2;
		if(w2.error == null){
			message2 = w2.text;
			if (int.TryParse(w2.text, out playerScore)) {
				// Older score-to-level mapping: each if overwrites the previous one, so the last
				// threshold passed wins. Example: 4,200 passes 4,000 but not 4,500, giving "Level
				// 9"; 1,250 gives "Level 3". Past 14,500 the level stays at 30.
				if(playerScore < 499) {
					message3 = playerName + "   Level 1";
					message2 = w2.text;
					message5 = w2.text;
				}
				if(playerScore > 500) {
					message3 = playerName + "   Level 2";
				}
				if(playerScore > 1000) {
					message3 = playerName + "   Level 3";
				}
				if(playerScore > 1500) {
					message3 = playerName + "   Level 4";
				}
				if(playerScore > 2000) {
					message3 = playerName + "   Level 5";
				}
				if(playerScore > 2500) {
					message3 = playerName + "   Level 6";
				}
				if(playerScore > 3000) {
					message3 = playerName + "   Level 7";
				}
				if(playerScore > 3500) {
					message3 = playerName + "   Level 8";
				}
				if(playerScore > 4000) {
					message3 = playerName + "   Level 9";
				}
				if(playerScore > 4500) {
					message3 = playerName + "   Level 10";
				}
				if(playerScore > 5000) {
					message3 = playerName + "   Level 11";
				}
				if(playerScore > 5500) {
					message3 = playerName + "   Level 12";
				}
				if(playerScore > 6000) {
					message3 = playerName + "   Level 13";
				}
				if(playerScore > 6500) {
					message3 = playerName + "   Level 14";
				}
				if(playerScore > 7000) {
					message3 = playerName + "   Level 15";
				}
				if(playerScore > 7500) {
					message3 = playerName + "   Level 16";
				}
				if(playerScore > 8000) {
					message3 = playerName + "   Level 17";
				}
				if(playerScore > 8500) {
					message3 = playerName + "   Level 18";
				}
				if(playerScore > 9000) {
					message3 = playerName + "   Level 19";
				}
				if(playerScore > 9500) {
					message3 = playerName + "   Level 20";
				}
				if(playerScore > 10000) {
					message3 = playerName + "   Level 21";
				}
				if(playerScore > 10500) {
					message3 = playerName + "   Level 22";
				}
				if(playerScore > 11000) {
					message3 = playerName + "   Level 23";
				}
				if(playerScore > 11500) {
					message3 = playerName + "   Level 24";
				}
				if(playerScore > 12000) {
					message3 = playerName + "   Level 25";
				}
				if(playerScore > 12500) {
					message3 = playerName + "   Level 26";
				}
				if(playerScore > 13000) {
					message3 = playerName + "   Level 27";
				}
				if(playerScore > 13500) {
					message3 = playerName + "   Level 28";
				}
				if(playerScore > 14000) {
					message3 = playerName + "   Level 29";
				}
				if(playerScore > 14500) {
					message3 = playerName + "   Level 30";
				}
				playerLevel       = w2.text;	
				PlayerPrefs.SetString("Player1 Level", playerLevel);
			}
		}else{
			message2 = "ERROR";
		}
	}
	
	/// <summary>
	/// Handles the registration reply. On "Account created" it stores the credentials and email,
	/// starts the score fetch, waits 0.5 s and marks the player logged in; displayUserFunc then
	/// returns to the lobby. "User not available" gets a friendlier label, any other text is shown
	/// as sent, and a failed request shows "Database Problem..".
	/// </summary>
	IEnumerator registerFunc(WWW w){
		yield return w;
		if(w.error == null){
			if(w.text == "Account created") {
				StatusLabelRegister = "Account created";
				PlayerPrefs.SetString("Player1 Name", newPlayerName);
				PlayerPrefs.SetString("Player1 Pass", newPlayerPass);
				PlayerPrefs.SetString("Player1 Email", newPlayerEmail);
				weaponReset();
				
				WWWForm form = new WWWForm();  
				form.AddField("user", newPlayerName);
				WWW w2 = new WWW("http://game-server.example/game_php/displayUser.php",form);
				StartCoroutine(displayUserFunc(w2)); 
				
				yield return new WaitForSeconds(0.5f);
				
				register = false;
				isLogged = true;
			} else if(w.text == "User not available") {
				StatusLabelRegister = "Username not available";
				message2 = "$ 0";
			} else {
				StatusLabelRegister = w.text;
			}
		}else{
			StatusLabelRegister = "Database Problem..";
		}
	}
	
	/// <summary>
	/// Handles the login reply. On "login-SUCCESS" it stores the credentials, starts the score
	/// fetch, waits 0.5 s and sets isLogged. Any other reply is shown in StatusLabel, and the two
	/// known failure texts are then replaced with shorter labels that also reset the money line.
	/// </summary>
	IEnumerator loginFunc(WWW w){
		yield return w;
		if(w.error == null){
			if(w.text == "login-SUCCESS") {
				Debug.Log("Logged");
				StatusLabel = "Account Logged";
				PlayerPrefs.SetString("Player1 Name", newPlayerName);
				PlayerPrefs.SetString("Player1 Pass", newPlayerPass);
				
				WWWForm form = new WWWForm();  
				form.AddField("user", newPlayerName);
				WWW w2 = new WWW("http://game-server.example/game_php/displayUser.php",form);
				StartCoroutine(displayUserFunc(w2));
				
				yield return new WaitForSeconds(0.5f);
			
				isLogged = true;
			} else {
				StatusLabel = w.text;
			}
			if(w.text == "Username does not exist") {
				StatusLabel = "Username incorrect";
				message2 = "$ 0";
			} else if(w.text == "Password does not match") {
				StatusLabel = "Password incorrect";
				message2 = "$ 0";
			}
		}else{
			StatusLabel = "Database Problem..";
		}
	}
	
	/// <summary>
	/// Handles the version reply. A reply longer than four characters is treated as not a version
	/// and only logged. Otherwise, an error-free reply other than version opens the
	/// outdated-version popup, and a failed request lets the game continue.
	/// </summary>
	IEnumerator versionF(WWW w){
		yield return w;
		
		if (w.text.Length > 4) {
			Debug.Log("Error");
		} else if(w.error == null){
			if(w.text == version) {
				Debug.Log("Version OK");
			} else {
				PlayerPrefs.SetString("GetPopUpTitle", "Outdated Version of Game");
				PlayerPrefs.SetString("GetPopUpMessage", "Update available only on official website");
				OnLobby = false;
				OnAccount = false;
				OnLogin = false;
				OnRegister = false;
				OnMyClan = false;
				OnChangeName = false;
				OnChangePassword = false;
				OnCreateRoom = false;
				OnTopRacers = false;
				OnInventory = false;
				OnPopUp = true;
			}
		}else{
			Debug.Log("PHP not found, continue..");
		}
	}
	
	/// <summary>
	/// Ban check. An empty reply means not banned. Any other reply is taken as the reason: Logout
	/// runs first, because its DeleteAll would erase popup keys written before it, then the ban
	/// popup is stored, shown and the scores are zeroed.
	/// </summary>
	IEnumerator displayUserBan(WWW w2){	
		yield return w2;
		if(w2.error == null){
			if(w2.text == string.Empty) {
				Debug.Log("Not banned");
			} else {
				Logout();
				PlayerPrefs.SetString("GetPopUpTitle", "Account Banned!");
				PlayerPrefs.SetString("GetPopUpMessage", "Reason:  " + w2.text);
				GetPopUpTitle = PlayerPrefs.GetString("GetPopUpTitle");
				GetPopUpMessage = PlayerPrefs.GetString("GetPopUpMessage");
				OnLobby = false;
				OnAccount = false;
				OnLogin = false;
				OnRegister = false;
				OnMyClan = false;
				OnChangeName = false;
				OnChangePassword = false;
				OnCreateRoom = false;
				OnTopRacers = false;
				OnInventory = false;
				OnPopUp = true;
				PlayerPrefs.SetInt("score", 0);
				PlayerPrefs.SetInt("GetTotalScore", 0);
			}
		}
	}
	
	/// <summary>
	/// Returns to the lobby view after a successful login or clan save, then starts the ban check
	/// for the current name, so every manual login is checked.
	/// </summary>
	IEnumerator BackToLobby() {
		yield return new WaitForSeconds(0);
		OnLobby = true;
		OnLogin = false;
		OnRegister = false;
		OnMyClan = false;
		OnChangePassword = false;
		OnTopRacers = false;
		OnChangeName = false;
		
		WWWForm form = new WWWForm(); 
		form.AddField("user", newPlayerName);
		WWW w = new WWW("http://game-server.example/game_php/displayBanned.php",form);
		StartCoroutine(displayUserBan(w));	
	}
	
	/// <summary>
	/// Older login handler. On success it fetches the score and tag with name1 and sets isLogged;
	/// failures go to message3 and message2. A failed request falls back to the stored donator
	/// value.
	/// </summary>
	IEnumerator login(WWW w){
		yield return w;
		if(w.error == null){
			if(w.text == "login-SUCCESS") {
				message3 = "Login Correct..";
				WWWForm form = new WWWForm();  
				form.AddField("user", name1);
				WWW w2 = new WWW("http://game-server.example/displayUser.php",form);
				StartCoroutine(displayUserFunc(w2)); 
				WWW w7 = new WWW("http://game-server.example/displayTag.php",form);
				StartCoroutine(displayTag(w7)); 
				isLogged = true;
				loginText = "Account Logged";
			} else if(w.text == "Username does not exist") {
				message3 = "Username does not exist";
				message2 = "Score: 0";
			} else if(w.text == "Password does not match") {
				message3 = "Password does not match";
				message2 = "Score: 0";
			}
		}else{
			message3 = "Database Problem..";
			message2 = "Loading..";
			donate1       = PlayerPrefs.GetString("Player1 Donator");
			playerDonator = donate1;
		}
	}
	
	/// <summary>
	/// On "Password Changed" it stores the new password, shows the change in both status lines,
	/// waits 0.75 s and opens the login window so the player signs in again.
	/// </summary>
	IEnumerator savePassword(WWW w){
		yield return w;
		if(w.error == null){
			if(w.text == "Password Changed") {
				PlayerPrefs.SetString("Player1 Pass", newPlayerPass);
				StatusLabelPassword = "Changed, login again";
				StatusLabel = "Changed, login again";
				yield return new WaitForSeconds(0.75f);
				OnLogin = true;
				OnChangePassword = false;
			} else {
				StatusLabelPassword = "Error..";
			}
		} else {
			StatusLabelPassword = "Database Problem..";
		}
	}
	
	/// <summary>
	/// First step of saving a clan: the login endpoint must accept the stored credentials before
	/// the tag is saved to prefs and posted by saveClan. Any other reply asks for an account.
	/// </summary>
	IEnumerator clanLogin(WWW w){
		yield return w;
		if(w.error == null){
			if(w.text == "login-SUCCESS") {
				StatusLabelTag = "Saving clan..";
				PlayerPrefs.SetString("Player1 Clan", newPlayerClan);
				
				WWWForm form = new WWWForm();  
				form.AddField("userx", newPlayerName);
				form.AddField("clanx", newPlayerClan);
				WWW w2 = new WWW("http://game-server.example/game_php/addClan.php",form); 
				StartCoroutine(saveClan(w2));
				
				yield return new WaitForSeconds(0.5f);
			} else {
				StatusLabelTag = "Account is Required";
			}
		} else {
			StatusLabelTag = "Database Problem..";
		}
	}
	
	/// <summary>
	/// Any error-free reply counts as saved. After 0.75 s it returns to the lobby through
	/// BackToLobby, which also runs the ban check.
	/// </summary>
	IEnumerator saveClan(WWW w2){
		yield return w2;
		if(w2.error == null){
			StatusLabelTag = "Clan Saved";
			yield return new WaitForSeconds(0.75f);
			StartCoroutine(BackToLobby());
		} else {
			StatusLabelTag = "Database Problem..";
		}
	}
	
	IEnumerator scoreboardMoneyFunc(WWW w2){
		yield return w2;
		if(w2.error == null){
			scoreboardMoneyText = w2.text;
		} else {
			scoreboardMoneyText = string.Empty;
		}
	}
	
	IEnumerator onlineplayersF(WWW w){
		yield return w;
		if(w.error == null){
			Debug.Log(w.text);
		}
	}
	
	/// <summary>
	/// A reply of up to three characters is stored in upper case as the country, and a longer reply
	/// is ignored. The text is read without checking for an error first.
	/// </summary>
	IEnumerator countryF(WWW w){
		yield return w;
		if (w.text.Length > 3) {
			
		} else {
			PlayerPrefs.SetString("country", w.text.ToUpper());
			country = PlayerPrefs.GetString("country");
			Debug.Log(w.text.ToUpper());
			Debug.Log(country);
		}
	}
	
	IEnumerator scoreboardFunc(WWW w){
		yield return w;
		if(w.error == null){
			scoreboardText = w.text;
		} else {
			scoreboardText = "Database Problem..";
		}
	}
	
	/// <summary>
	/// The 0.25 s delay keeps controls disabled in OnGUI right after the scene starts.
	/// </summary>
	IEnumerator loadingScreenIE() {
		yield return new WaitForSeconds(0.25f);
		loadingScreen = true;
	}
	
	/// <summary>
	/// Each of these waits 0.24 s and then loads a scene at low background priority; the wait
	/// leaves time for the click sound started just before.
	/// </summary>
	IEnumerator buttonPress() {
		yield return new WaitForSeconds(0.24f);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync("TopScores");
	}
	
	IEnumerator buttonDonate() {
		yield return new WaitForSeconds(0.24f);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync("Donate");
	}
	
	IEnumerator buttonServers() {
		yield return new WaitForSeconds(0.24f);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync("LeaveRoom");
	}
	
	IEnumerator buttonRegions() {
		yield return new WaitForSeconds(0.24f);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync("SelectRegion");
	}
	
	IEnumerator buttonServers2() {
		yield return new WaitForSeconds(0.24f);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync("LeaveRoom");
	}
	
	IEnumerator buttonClan() {
		yield return new WaitForSeconds(0.24f);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync("Clan");
	}
	
	IEnumerator buttonLogin() {
		yield return new WaitForSeconds(0.24f);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync("Login");
	}
	
	IEnumerator buttonRegister() {
		yield return new WaitForSeconds(0.24f);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync("Register");
	}
	
	/// <summary>
	/// Server spill-over check, started after joining the lobby. Thresholds are 245 for "America",
	/// 195 for "Europe", 95 for "Asia" and 195 otherwise. Above the threshold it writes "Server 2",
	/// or "Server 3" when already on "Server 2", and loads the LeaveRoom scene. Example: Asia with
	/// 100 players switches. secondServer is set to "True" either way.
	/// </summary>
	IEnumerator GoToSecondRoom() {
		yield return new WaitForSeconds(0.75f);
		PlayerPrefs.SetString("secondServer", "True");
		int players;
		if(regionSelect == "America") {
			players = 245;
		} else if(regionSelect == "Europe") {
			players = 195;
		} else if(regionSelect == "Asia") {
			players = 95;
		} else {
			players = 195;
		}
		if(PhotonNetwork.countOfPlayers > players)  {
			PlayerPrefs.SetString("serverSelect", "Server 2");
			if(serverSelect == "Server 2") {
				PlayerPrefs.SetString("serverSelect", "Server 3");
				StartCoroutine(buttonServers());
			} else
			StartCoroutine(buttonServers());
		}
	}
	
	IEnumerator addscoreFunc(WWW w){
		yield return w;
		if(w.error == null){
			Debug.Log("OK");
		}else{
			Debug.Log("ERROR");	
		}
	}
	
	/// <summary>
	/// Runs once Photon has joined a room, whether from JOIN ROOM or CREATE. The scene to load is
	/// the room's MapName property, written by CreateRoomMenu.
	/// </summary>
	void OnJoinedRoom() {
		print("Joined room: " + newRoomName);
		connectingToRoom = true;
		StartCoroutine(LoadMap((string)PhotonNetwork.room.customProperties["MapName"]));
	}
	
	/// <summary>
	/// On reaching the lobby it reports the region and player count to the server, then starts the
	/// server spill-over check.
	/// </summary>
	void OnJoinedLobby() {
		print("Joined master server");
		
		WWWForm form3 = new WWWForm();  
		form3.AddField("regionx", regionSelect); 
		form3.AddField("countx", PhotonNetwork.countOfPlayers); 
		WWW w9 = new WWW("http://game-server.example/game_php/OnlinePlayers.php", form3);
		StartCoroutine(onlineplayersF(w9));
		
		Debug.Log("regionx: " + regionSelect);
		Debug.Log("countx: " + PhotonNetwork.countOfPlayers);
		
		StartCoroutine(GoToSecondRoom());
	}
	
	/// <summary>
	/// Photon calls this after leaving a room, and Update also calls it while countdown is at or
	/// below zero; either way the LeaveRoom scene loads.
	/// </summary>
	void OnLeftRoom() {
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync("LeaveRoom");
	}
	
	/// <summary>
	/// Leaves and loads the LeaveRoom scene only while connected; otherwise it does nothing.
	/// </summary>
	void LeaveRoom() {
		if (PhotonNetwork.connected) {
			PhotonNetwork.LeaveRoom();
			Application.backgroundLoadingPriority = ThreadPriority.Low;
			Application.LoadLevelAsync("LeaveRoom");
		}
	}
	
	/// <summary>
	/// Clears connectingToRoom so the menu is usable again after a failed join.
	/// </summary>
	void OnPhotonJoinRoomFailed() {
		print("Failed on connecting to room");
		connectingToRoom = false;
	}
	
	void OnPhotonCreateRoomFailed() {
		print("Failed on creating room");
		connectingToRoom = false;
	}
	
	void OnPhotonPlayerConnected() {
		print("Player connected");
	}
	
	/// <summary>
	/// On connecting, any room Photon still reports is left, and the connecting flag is cleared.
	/// </summary>
	void OnConnectedToPhoton() {
		print("We connected to Photon Cloud");
		if (PhotonNetwork.room != null) {
			PhotonNetwork.LeaveRoom();
		}
		connectingToRoom = false;
	}
	
	void GoToFacebook() {
	}
	
	void ChangePlayerMap() {
		if(playerMap) {
			playerMap = false;
		}
	}
	
	/// <summary>
	/// Any disconnect loads the LeaveRoom scene.
	/// </summary>
	void OnDisconnectedFromPhoton() {
		print("We disconencted from Photon Cloud");
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync("LeaveRoom");
	}
	
	/// <summary>
	/// One entry of allMaps, edited in the Inspector. mapName is stored in the room and loaded as
	/// the scene name by OnJoinedRoom, mapPreview is optional, and onlyTDMandDM hides the map in
	/// ZOMBIE and CLASSIC mode.
	/// </summary>
	[System.Serializable]
	public class AllMaps {
		//Name of map
		public string mapName;

		//Preview map
		public  Texture2D mapPreview;
		
		//Enable maps for TDM DM
		public bool onlyTDMandDM;
	}
}
