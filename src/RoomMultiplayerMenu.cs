using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Derives from Photon.MonoBehaviour, which supplies the photonView used to send the KickPlayer,
/// Explode2, WinnerStart and StartFirstRound RPCs to every client in the room.
/// </summary>
public class RoomMultiplayerMenu : Photon.MonoBehaviour
{
	// Mapas y equipos en el inspector: Lista de mapas y equipos para poder leerlos de photon.
	[System.Serializable]
	public class AllTeams
	{
		/// <summary>
		/// Compared with each player's TeamName custom property to sort players into team lists.
		/// Awake writes "Team A" or "Team B" here when it is left empty in the inspector.
		/// </summary>
		public string teamName;
		/// <summary>
		/// The team spawn methods draw an index with Random.Range(0, Count), so this list needs at
		/// least one point before anyone can spawn on this team.
		/// </summary>
		public List<Transform> spawnPoints;
	}
	/// <summary>
	/// Pairs a map name with its preview texture. Instances are held in allMaps.
	/// </summary>
	public class AllMaps
	{
		public string mapName;
		public Texture2D mapPreview;
	}
	
	/// <summary>
	/// Read from the "country" PlayerPrefs key in Awake and published as the Country player
	/// property. The pause-window player lists show it in brackets before each name.
	/// </summary>
	public string country;
	
	public Transform Weapons;
	/// <summary>
	/// OnGUI stretches this over the whole screen while the local player is on team_1 in ZOMBIE
	/// mode.
	/// </summary>
	public Texture2D zombieScreen;
	public List<GameObject> PlayerWeapons;
	
	public List<AllMaps> allMaps;
	// Inspector: Definido en el editor
	public AllTeams team_1;
	public AllTeams team_2;
	// Colores de los equipos
	[HideInInspector]
	public Color team_1_Color = Color.red;
	[HideInInspector]
	public Color team_2_Color = Color.blue;
	
	/// <summary>
	/// Assigned to GUI.skin on every OnGUI call before any pause window is requested.
	/// </summary>
	public GUISkin guiSkin;
	/// <summary>
	/// Used for Level 1 and for any unmatched level string in the level-based spawn methods. Only
	/// its name is passed to PhotonNetwork.Instantiate, so Photon must be able to load a prefab
	/// with that exact name.
	/// </summary>
	public GameObject playerPrefab; // Prefeb del player
	public GameObject playerPrefabRocket;
	/// <summary>
	/// Human skins. In team modes SpawnPlayer picks 1 to 3 for team_1 and 4 to 6 for team_2. DM and
	/// ROCKET can pick any of the six.
	/// </summary>
	public GameObject NetworkPlayer1;
	public GameObject NetworkPlayer2;
	public GameObject NetworkPlayer3;
	public GameObject NetworkPlayer4;
	public GameObject NetworkPlayer5;
	public GameObject NetworkPlayer6;
	/// <summary>
	/// Spawned instead of a random skin whenever IsModerator is "true", on either team and in any
	/// mode that SpawnPlayer handles.
	/// </summary>
	public GameObject NetworkPlayerStaff1;
	
	/// <summary>
	/// Zombie skins that SpawnPlayer draws from with randomZ (1 to 6) for team_1 players in ZOMBIE
	/// mode.
	/// </summary>
	public GameObject NetworkZombie1;
	public GameObject NetworkZombie2;
	public GameObject NetworkZombie3;
	public GameObject NetworkZombie4;
	public GameObject NetworkZombie5;
	public GameObject NetworkZombie6;
	
	/// <summary>
	/// Level prefabs selected by the playerLevel string in SpawnPlayerDMLevels, SpawnPlayer1Levels
	/// and SpawnPlayer2Levels.
	/// </summary>
	public GameObject NetworkPlayerLevel2;
	public GameObject NetworkPlayerLevel3;
	public GameObject NetworkPlayerLevel4;
	public GameObject NetworkPlayerLevel5;
	public GameObject NetworkPlayerLevel6;
	/// <summary>
	/// Takes priority over every level prefab whenever playerDonator is "true".
	/// </summary>
	public GameObject NetworkPlayerLevelDonator;
	
	public GameObject NetworkClassic;
	public GameObject NetworkSniper;
	
	
	
	/// <summary>
	/// Drawn over the whole screen by FadeScreen with a rising alpha once LoadMap sets fadeDir to
	/// 1.
	/// </summary>
	public Texture2D blackScreen;
	public GameObject roomCamera; // Cámara que siempre está disponible para el player, espectador
	/// <summary>
	/// Applied in Awake for ZOMBIE rooms, together with dense black fog.
	/// </summary>
	public Material NightSkybox;
	
	/// <summary>
	/// Click sound that the menu buttons assign to the AudioSource and play before acting.
	/// </summary>
	public AudioClip Button;
	
	private FastBloom FastBloomToggle;
	private ColorCorrectionCurves ColorCorrectionCurvesToggle;
	
	// Inspector: En caso de querer que no aparezcan humanos en el nivel de zombies
	public bool disableHumanInfected;
	[HideInInspector]
	public bool isPaused;
	/// <summary>
	/// Found by the EnableHelper tag in Awake. Update hides it while paused and shows it otherwise,
	/// and the spawn methods reactivate it, so the scene needs an object with that tag.
	/// </summary>
	private GameObject enableHelper;
	/// <summary>
	/// While true, the pause windows draw player lists. MainMenu draws the map buttons instead when
	/// it is false.
	/// </summary>
	private bool playerList = true;
	private bool buyMenu= false;
	private string newRoomName;
	private int maxPlayers;
	/// <summary>
	/// RestartServer reads indices up to 10, so this list needs at least 11 entries before that
	/// method runs.
	/// </summary>
	private List<int> maxPlayersOptions = new List<int>();
	private Vector2 mapScroll;
	/// <summary>
	/// Index 0 to 16 set by the MainMenu map buttons and turned into a player cap by RestartServer.
	/// </summary>
	private int selectedMap;
	private bool createRoom;
	/// <summary>
	/// Replaced in Awake by the middle entry of Screen.resolutions. Every switch to fullscreen uses
	/// the resolution at this index.
	/// </summary>
	private int resolutionIndex = 3;
	/// <summary>
	/// Copied from Screen.resolutions in Awake. The resolution pickers and every fullscreen switch
	/// index into it.
	/// </summary>
	private Resolution[] resolutions;
	private string[] QualityNames;
	private Vector2 scroll;
	private Vector2 scroll2;
	private Vector2 scroll3;
	private Vector2 scroll4;
	private Vector2 scroll5;
	/// <summary>
	/// The local player's networked avatar, or null. The spawn methods create it and Death,
	/// RoundEnded and Restart destroy it. Whether it exists decides if a menu button spawns a new
	/// avatar or only swaps team.
	/// </summary>
	private GameObject Player;
	private GameObject Player2;
	// Variables
	private float updateRate = 5f;
	/// <summary>
	/// Replaced in Awake by the room's GameMode property. The code compares it with CLASSIC,
	/// ZOMBIE, TDM, BOMB, SNIPER, DM and ROCKET.
	/// </summary>
	public string gameMode;
	/// <summary>
	/// Snapshot of PhotonNetwork.playerList sorted by kills. FixedUpdate rebuilds it only while
	/// paused or in DM, and every drawn player list reads from it.
	/// </summary>
	private List<PhotonPlayer> allPlayers = new List<PhotonPlayer>();
	/// <summary>
	/// team_1 points followed by team_2 points. DM and ROCKET spawns draw from this combined list.
	/// </summary>
	private List<Transform> allSpawnPoints = new List<Transform>();
	/// <summary>
	/// Set to 1 only by LoadMap. Any other value keeps FadeScreen from drawing.
	/// </summary>
	private int fadeDir;
	/// <summary>
	/// Alpha of the loading overlay, clamped to the range 0 to 1 by FadeScreen.
	/// </summary>
	private float fadeValue;
	/// <summary>
	/// Next Time.time at which Update publishes the Ping property. Each publish advances it by
	/// updateRate (5 seconds).
	/// </summary>
	private float nextUpdateTime;
	/// <summary>
	/// Round length in seconds from the room's RoundDuration property. FixedUpdate counts down from
	/// it.
	/// </summary>
	private int roundDuration;
	/// <summary>
	/// Photon server time at which the current round started, shared through the RefTime room
	/// property so all clients count down from the same moment.
	/// </summary>
	private float referenceTime;
	/// <summary>
	/// Seconds left in the round, never below 0. OnGUI formats it as mm:ss.
	/// </summary>
	private float currentRoundTime;
	[HideInInspector]
	public bool roundEnded;
	private int team1Score;
	private int team2Score;
	// Classic Player.cs
	private List<PhotonPlayer> ClassicallPlayersWHOAREALIVE_TEAM_A = new List<PhotonPlayer>();
	private List<PhotonPlayer> ClassicallPlayersWHOAREALIVE_TEAM_B = new List<PhotonPlayer>();
	/// <summary>
	/// Refilled from PhotonNetwork.playerList on every FixedUpdate.
	/// </summary>
	public List<PhotonPlayer> ClassicallPlayersWHOHAVESPAWNED_TEAM_ALL = new List<PhotonPlayer>();
	/// <summary>
	/// Players whose TeamName equals team_1.teamName, rebuilt each FixedUpdate in team modes and
	/// left as they were in DM and ROCKET. Its size drives the join flags, the first-round checks
	/// and ClassicTeamWinner.
	/// </summary>
	public List<PhotonPlayer> ClassicallPlayersWHOHAVESPAWNED_TEAM_A = new List<PhotonPlayer>();
	/// <summary>
	/// Same as the team_1 list, but matched against team_2.teamName.
	/// </summary>
	public List<PhotonPlayer> ClassicallPlayersWHOHAVESPAWNED_TEAM_B = new List<PhotonPlayer>();
	public int team1players;
	public int team2players;
	/// <summary>
	/// Banner text written by RoundEnded and drawn in upper case while roundEnded is true.
	/// </summary>
	private string finalText = string.Empty;
	/// <summary>
	/// "Team 1" or "Team 2", chosen by the CLASSIC and ZOMBIE team buttons. RoundEnded re-publishes
	/// the matching TeamName, so a choice made mid-round takes effect when the next round starts.
	/// </summary>
	private string teamSelected = string.Empty;
	
	// Variables
	private string banReason = "Cheater/Hacker";
	/// <summary>
	/// Name of the first player in the kill-sorted allPlayers list. The HUD banner and DM-style
	/// winner text show it.
	/// </summary>
	private string leadingPlayer;
	public static string user = string.Empty;
    private string password = string.Empty;
	private string rePass = string.Empty;
	public static string name = string.Empty;
	private string message = string.Empty;
	private string message2 = "Loading..";
	private string message3 = "Loading..";
	/// <summary>
	/// Set to true by the login coroutine when the server replies with its success string.
	/// </summary>
	public bool isLogged;
	/// <summary>
	/// Loaded from the "Player1 Name" pref. KickPlayer compares against it, and ban requests send
	/// it as the moderator.
	/// </summary>
	private string playerName;
	private string PlayerSelected = string.Empty;
	private string name1;
	private string pass1;
	/// <summary>
	/// Loaded from the "Player1 Pass" pref and sent along with ban requests.
	/// </summary>
	private string playerPass;
	private string level1;
	/// <summary>
	/// A "Level N" string that picks the prefab in the level-based spawn methods. displayUserFunc
	/// can overwrite it based on a score.
	/// </summary>
	public string playerLevel;
	/// <summary>
	/// The exact string "true" selects the donator prefab in the level-based spawn methods.
	/// displayDonator can replace it with server text.
	/// </summary>
	private string playerDonator;
	private string donate1;
	/// <summary>
	/// The room's MapName property. NoGM checks it half a second after Awake.
	/// </summary>
	public string MapName;
	private string bloomSelect;
	private string ColorCorrectionSelect;
	private string FullscreenSelect;
	public string GetTotalScore;
	private string TotalPlayers = "Loading..";
	/// <summary>
	/// Read from PlayerPrefs at round end. The value "True" skips the WinnerBug watchdog.
	/// </summary>
	private string LoadingRoom;
	private int playerScore;
	private bool weaponList = true;
	private bool isBloomEnabled;
	private bool isColorCorrection;
	private bool isFullscreen;
	private bool playerSpawned;
	private bool MouseOnObject;
	private int score;
	/// <summary>
	/// Counts FixedUpdate steps with the left mouse button held down. Afk reads the count and
	/// resets it.
	/// </summary>
	private int keys;
	/// <summary>
	/// Seconds that checkConnection has counted while referenceTime is still 0. The sixth second
	/// leaves the room.
	/// </summary>
	private int intentos;
	/// <summary>
	/// Local copy of the WinnerBug PlayerPrefs counter, which checkWinnerBugF raises once a second
	/// after a round ends.
	/// </summary>
	private int WinnerBug;
	/// <summary>
	/// While true, OnGUI shows the moderator panel in place of every other pause window.
	/// </summary>
	private bool OnPopUp;
	private int PlayersInTeamA;
	private int PlayersInTeamB;
	/// <summary>
	/// Recomputed each FixedUpdate: a team cannot be joined while it has more players than the
	/// other team. With equal counts both teams are open.
	/// </summary>
	public bool CanJoinTeamA;
	public bool CanJoinTeamB;
	private string ClassicRoundFinished;
	/// <summary>
	/// Kill count string read from PlayerPrefs at round end and uploaded for registered players.
	/// </summary>
	private string kills;
	// Variables - Gui
	private string serverSelect;
	/// <summary>
	/// The exact string "true" enables moderator features: the M button on player rows, the staff
	/// prefab, and the registered-player total query.
	/// </summary>
	private string IsModerator;
	
	private PlayerDamage pm;
	private BombTrigger bt;
	private BoxDeath bd;
	
	// Weapons GUI (Bullets and Ammo and Weapon type)
		public Texture2D RedScoreTexture;
		public Texture2D BlueScoreTexture;
		
		public GUIStyle RedScoreTextureGUI;
		public GUIStyle BlueScoreTextureGUI;
		
		public GUIStyle RedScoreGUI;
		public GUIStyle BlueScoreGUI;
		
		public Texture2D TimeTexture;
		public GUIStyle TimeTextureGUI;
		public GUIStyle TimeGUI;
		
		public Texture2D WeaponAndBulletTexture;
		public GUIStyle WeaponAndBulletTextureGUI;
		
		/// <summary>
		/// OnGUI picks one of these by matching the WeaponPrefs string. "Power" reuses
		/// Knife_Texture.
		/// </summary>
		public Texture2D Knife_Texture;
		public Texture2D Cleaver_Texture;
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
		public Texture2D SPAS12_Texture;
		public Texture2D RPG7_Texture;
		public Texture2D M79_Texture;
		public Texture2D M110SASS_Texture;
		public Texture2D Punch_Texture;
		
		
		public GUIStyle BulletGUI;
		public Texture2D HealthTexture;
		public GUIStyle HealthTextureGUI;
		public GUIStyle HealthGUI;
		public GUIStyle WeaponGUI;
		
		/// <summary>
		/// AmmoPrefs, WeaponPrefs and HealthPrefs are read from PlayerPrefs on every Update and
		/// only displayed by this class.
		/// </summary>
		private string AmmoPrefs;
		private string WeaponPrefs;
		private string BloomEffect;
		private string FullScreen;
		/// <summary>
		/// Filled by PlayerPrefs.GetInt, so it always holds a whole number even though it is a
		/// float.
		/// </summary>
		private float HealthPrefs;
		private string HealthPrefs_Temp;
		
	// GUI SKING PART 1
		public GUIStyle DefaultFont;
		public GUISkin BlackButtonGUI;
		public GUISkin RedButtonGUI;
		public GUISkin BlueButtonGUI;
		public GUISkin RedBigButtonGUI;
		public GUISkin BigBlueButtonGUI;
		public GUISkin PlayerListRed;
		public GUIStyle PlayerListRedPos;
		public GUISkin PlayerListBlue;
		public GUIStyle PlayerListBluePos;
		public GUISkin PlayerListScroll;
		public GUISkin PlayerListOne;
		public GUIStyle PlayerListOnePos;
		public GUISkin BlackBigButtonGUI;
		
		public Texture2D BigBlueButton;
		public Texture2D BlackBigButton;
		public Texture2D BlackButton;
		public Texture2D BlackPlayerStatsBackground;
		public Texture2D BlueButton;
		public Texture2D BluePlayerStatsBackground;
		public Texture2D OneTeamBackground;
		public Texture2D RedandBlueBackground;
		public Texture2D RedBigButton;
		public Texture2D RedButton;
		public Texture2D RedPlayerStatsBackground;
		public Texture2D VideoSettingsBackground;
		public Texture2D BigScrollBackground;
		public Texture2D Leading;
		public Texture2D RoundEndedTexture;
		
		/// <summary>
		/// While true, and no moderator panel is open, the pause menu shows VideoSettingsMenu. Its
		/// RETURN button clears the flag.
		/// </summary>
		private bool VideoSettings = false;
		public Texture2D SmallBlackButtonTexture;
		public GUISkin SmallBlackButtonGUI;
		public GUIStyle ResolutionPos;
		
		/// <summary>
		/// Captions for the two big team buttons in RedAndBlueMenu. OnGUI sets them per mode: Team
		/// Red/Blue for TDM and SNIPER, Zombies/Soldiers for ZOMBIE.
		/// </summary>
		private string TeamName1;
		private string TeamName2;

	
	// Sort Players - Killer Points
	static int SortPlayers(PhotonPlayer A, PhotonPlayer B)
	{
	// Comparison for List.Sort that orders by Kills in descending order. It returns B minus A:
	// with A at 3 kills and B at 7 it returns 4, so B sorts first. If either player has no Kills
	// property yet, it returns 0 and treats the pair as equal.
	if(B.customProperties["Kills"] != null && A.customProperties["Kills"] != null)
	{
		return (int)B.customProperties["Kills"] - (int)A.customProperties["Kills"];
	}
	else{
		return 0;
	}
	}
	
	/// <summary>
	/// Runs after Awake. It stores serverSelect back as one of three accepted values, defaulting to
	/// "Server 1", and clears the stored zombie choice.
	/// </summary>
	void Start ()
	{
		BloomEffect= PlayerPrefs.GetString("BloomEffect");
		FullScreen= PlayerPrefs.GetString("FullScreen");
		
		serverSelect = PlayerPrefs.GetString("serverSelect");
		
		// The CLASSIC and ZOMBIE team buttons clear this key again before choosing a side.
		PlayerPrefs.SetString("Player1 playerZombie", string.Empty);
		if (serverSelect == "Expert")
		{
			PlayerPrefs.SetString("serverSelect", "Expert");
		}
		else if (serverSelect == "Server Español")
		{
			PlayerPrefs.SetString("serverSelect", "Server Español");
		}
		else
		{
			PlayerPrefs.SetString("serverSelect", "Server 1");
		}
		
		FullscreenSelect= PlayerPrefs.GetString("FullscreenSelect");
		
	}
	
	/// <summary>
	/// Runs before Start and before the first Update. It sets up everything that Update,
	/// FixedUpdate and OnGUI later read without checks: enableHelper, resolutions, roundDuration,
	/// gameMode, referenceTime and the spawn lists. It reads PhotonNetwork.room directly, so it
	/// assumes the client is already inside a room.
	/// </summary>
	void Awake()
	{
		// Resets both melee flags. SpawnPlayer later sets one of them to "True" depending on the
		// team.
		PlayerPrefs.SetString("tempGameObjectDisable_Prefs", "True");
		
		PlayerPrefs.SetString ("Knife_Prefs", "False");
		PlayerPrefs.SetString ("Cleaver_Prefs", "False");
		
		IsModerator = PlayerPrefs.GetString("IsModerator");
		
		// gameMode still holds its inspector value at this point. The room's GameMode property is
		// only copied in further down.
		if (gameMode == "Classic")
		{
		ClassicRoundFinished = (string)PhotonNetwork.room.customProperties["ClassicRoundFinished"];
		}
		
		// Account data saved by earlier scenes. name1 is also the user name sent with the
		// round-end score upload.
		name1 = PlayerPrefs.GetString("Player1 Name");
		playerName = name1;
		
		pass1 = PlayerPrefs.GetString("Player1 Pass");
		playerPass = pass1;
		
		donate1 = PlayerPrefs.GetString("Player1 Donator");
		playerDonator = donate1;
		
		level1 = PlayerPrefs.GetString("Player1 Level");
		playerLevel = level1;
		
		// Permite recibir mensajes de Photon
		PhotonNetwork.isMessageQueueRunning = true;
		// Pausa
		isPaused = true;
		// Forced to false here, so the Humans button in MainMenu is always drawn, whatever the
		// inspector says.
		disableHumanInfected = false;
		
		buyMenu = false;
		
		resolutions = Screen.resolutions;
		// Picks the middle resolution. With 7 entries, (7 - 1) / 2 = 3. With 0 entries, integer
		// division gives (0 - 1) / 2 = 0.
		resolutionIndex = (resolutions.Length - 1) / 2;
		
		// Names of Unity's quality levels.
		QualityNames = QualitySettings.names;
		
		// Muestra la lista de jugadores
		playerList = true;
		// Permite habilitar display de uso de armas o equipos y esconderlos en caso de pausa.
		enableHelper = GameObject.FindWithTag("EnableHelper");
		// Inicializa los colores de los equipos
		team_1_Color = Color.red;
		team_2_Color = Color.blue;
		// Nombra los equipos automáticamente
		if (team_1.teamName == string.Empty)
		{
			team_1.teamName = "Team A";
		}
		if (team_2.teamName == string.Empty)
		{
			team_2.teamName = "Team B";
		}
		
		// Se carga la duración de cada ronda
		roundDuration = (int)PhotonNetwork.room.customProperties["RoundDuration"];
		// Se cargan los diferentes modos de juego
		gameMode = (string)PhotonNetwork.room.customProperties["GameMode"];
		// bt is only looked up in BOMB rooms, and FixedUpdate calls bt.StopBomb only in BOMB
		// rooms, so other modes never touch it.
		if (gameMode == "BOMB") {
			bt = GameObject.FindWithTag("BombGameMode").GetComponent<BombTrigger>();
		}
		
		// NoGM checks this name half a second later against its list of known maps.
		MapName = (string)PhotonNetwork.room.customProperties["MapName"];
		
		country = PlayerPrefs.GetString("country");
		//Photon
		
		var setCustomProperties = new ExitGames.Client.Photon.Hashtable() {{"Country", country}};
		// Each property goes in its own call. These are the defaults the draw code relies on: the
		// team lists unbox Kills and Deaths as int without null checks, and TeamName starts as
		// Spectators, so a new client joins as a watcher.
		PhotonNetwork.player.SetCustomProperties(setCustomProperties);
		
		setCustomProperties = new ExitGames.Client.Photon.Hashtable() {{"TeamName", "Spectators"}};
		PhotonNetwork.player.SetCustomProperties(setCustomProperties);
		
		setCustomProperties = new ExitGames.Client.Photon.Hashtable() {{"Kills", 0}};
		PhotonNetwork.player.SetCustomProperties(setCustomProperties);
		
		setCustomProperties = new ExitGames.Client.Photon.Hashtable() {{"Deaths", 0}};
		PhotonNetwork.player.SetCustomProperties(setCustomProperties);
		
		setCustomProperties = new ExitGames.Client.Photon.Hashtable() {{"IsAlive", false}};
		PhotonNetwork.player.SetCustomProperties(setCustomProperties);
		
		// Only the master client has the right to change the propierties of the room
		if (PhotonNetwork.isMasterClient)
		{	
			
			// Starts the room with ClassicRoundFinished set to "false" as a string. Update and
			// Awake read it back with a string cast.
			setCustomProperties = new ExitGames.Client.Photon.Hashtable() {{"ClassicRoundFinished", "false"}};
			PhotonNetwork.room.SetCustomProperties(setCustomProperties);
			
			// Save the current time as the reference time
			referenceTime = (float)PhotonNetwork.time;
			
			// Every other client reads this in its own Awake. A player who joins later therefore
			// counts down the round that is already running rather than starting a new one.
			setCustomProperties = new ExitGames.Client.Photon.Hashtable() {{"RefTime", referenceTime}};
			PhotonNetwork.room.SetCustomProperties(setCustomProperties);
			
			setCustomProperties = new ExitGames.Client.Photon.Hashtable() {{"Team1Score", 0}};
			PhotonNetwork.room.SetCustomProperties(setCustomProperties);
			
			setCustomProperties = new ExitGames.Client.Photon.Hashtable() {{"Team2Score", 0}};
			PhotonNetwork.room.SetCustomProperties(setCustomProperties);
			
		}
		// All different clients keep a local copy of the reference time
		else
		{
			// Unboxed as float, which is the type the master stores, so the cast succeeds.
			referenceTime = (float)PhotonNetwork.room.customProperties["RefTime"];
		}
		
		// Combina los spawnpoints de los equipos en 1 lista
		allSpawnPoints.Clear();
		
		// team_1 points are added first, then team_2 points, so DM and ROCKET spawns can land on
		// either team's side of the map.
		foreach (Transform spawnpoint in team_1.spawnPoints) {
			allSpawnPoints.Add (spawnpoint);
		}
		
		foreach (Transform spawnpoint in team_2.spawnPoints) {
			allSpawnPoints.Add (spawnpoint);
		}
		
		// ZOMBIE rooms switch to the night skybox with black fog at density 0.03.
		if (gameMode == "ZOMBIE")
		{
			RenderSettings.skybox = NightSkybox;
			RenderSettings.fog = true;
			RenderSettings.fogDensity = 0.03f;
			RenderSettings.fogColor = Color.black;
		}
		
		
		FullscreenSelect= PlayerPrefs.GetString("FullscreenSelect");
		// fullScreenF waits 0.15 s before applying the saved FullScreen preference.
		StartCoroutine(fullScreenF());
		
		// Checks the map name against NoGM's list half a second later.
		StartCoroutine(NoGM());
		
		// Only moderators ask the server for the registered player total. DisplayTotalPlayers
		// writes the reply into TotalPlayers for the moderator panel.
		if (IsModerator == "true") {
		WWWForm form12 = new WWWForm();
		WWW w22 = new WWW ("http://game.example/game_php/totalPlayers.php", form12);
		StartCoroutine(DisplayTotalPlayers(w22));
		}
		
	}
	
	// -------------------- UPDATE ------------------------ \\
	void Update ()
	{
		
		// BloomEffect is read from PlayerPrefs every frame, so a toggle in VideoSettingsMenu takes
		// effect on the next Update. When enabled, the room camera always gets both effects. While
		// an avatar exists, the Camera2 camera gets them and the SpectCamera cameras lose them;
		// without an avatar, the spectator cameras get them. Any other value turns all of them
		// off.
		BloomEffect= PlayerPrefs.GetString("BloomEffect");
		
		if (BloomEffect == "Enabled") {
			roomCamera.GetComponent<ColorCorrectionCurves>().enabled = true;
			roomCamera.GetComponent<FastBloom>().enabled = true;
			
			// Assumes an object tagged Camera2 exists whenever Player does. FindGameObjectWithTag
			// returns null otherwise, and the GetComponent call would then throw.
			if (Player) {
				GameObject.FindGameObjectWithTag("Camera2").GetComponent<FastBloom>().enabled = true;
				GameObject.FindGameObjectWithTag("Camera2").GetComponent<ColorCorrectionCurves>().enabled = true;
				
				// Reuses the shared gos array for every SpectCamera lookup.
				gos = GameObject.FindGameObjectsWithTag ("SpectCamera");
				for(int i=0;i<gos.Length;i++) {
					gos[i].GetComponent<ColorCorrectionCurves>().enabled = false;
					gos[i].GetComponent<FastBloom>().enabled = false;
				}
			}
			else {
				gos = GameObject.FindGameObjectsWithTag ("SpectCamera");
				for(int i=0;i<gos.Length;i++) {
					gos[i].GetComponent<ColorCorrectionCurves>().enabled = true;
					gos[i].GetComponent<FastBloom>().enabled = true;
					}
			}
			
		}
		else {
			roomCamera.GetComponent<FastBloom>().enabled = false;
			roomCamera.GetComponent<ColorCorrectionCurves>().enabled = false;
			if (Player) {
				GameObject.FindGameObjectWithTag("Camera2").GetComponent<ColorCorrectionCurves>().enabled = false;
				GameObject.FindGameObjectWithTag("Camera2").GetComponent<FastBloom>().enabled = false;
			}
			
			gos = GameObject.FindGameObjectsWithTag ("SpectCamera");
			for(int i=0;i<gos.Length;i++) {
				gos[i].GetComponent<ColorCorrectionCurves>().enabled = false;
				gos[i].GetComponent<FastBloom>().enabled = false;
				}
		}
		
		// "Enabled" forces fullscreen at the chosen resolution whenever the screen is windowed,
		// and any other value forces windowed mode. This runs every frame, so the preference wins
		// over a P key toggle on the following frame.
		FullScreen= PlayerPrefs.GetString("FullScreen");
		
		if (FullScreen == "Enabled") {
		if (Screen.fullScreen==false) {
		Screen.fullScreen = !Screen.fullScreen;
		Screen.SetResolution(resolutions[resolutionIndex].width, resolutions[resolutionIndex].height, true);
		}
		}
		else {
		if (Screen.fullScreen) {
			Screen.fullScreen = false;
			}
		}
		
		
		// HUD values written into PlayerPrefs elsewhere. OnGUI only displays them.
		AmmoPrefs= PlayerPrefs.GetString("AmmoPrefs");
		WeaponPrefs= PlayerPrefs.GetString("WeaponPrefs");
		// GetInt returns 0 when the key is missing, so the HUD shows 0 health until the key is
		// written.
		HealthPrefs= PlayerPrefs.GetInt("HealthPrefs");
		
		// In CLASSIC mode, mirrors the room's ClassicRoundFinished string once the property
		// exists.
		if (gameMode == "CLASSIC") {
		if (PhotonNetwork.room.customProperties["ClassicRoundFinished"] != null) {
		ClassicRoundFinished = (string)PhotonNetwork.room.customProperties["ClassicRoundFinished"];
		}
		}
		
		// In BOMB, a Team2Score of 1 ends the round immediately, before the timer runs out. The
		// roundEnded flag stops this from firing again on later frames.
		if (gameMode == "BOMB" && !roundEnded) {
		if (team2Score == 1) {
			StartCoroutine(RoundEnded());
			isPaused = false;
			roundEnded = true;
			}
		}
		
		// *Pausa (Tab)
		if(Input.GetKeyDown(KeyCode.Tab))
		{
			// Tab toggles the pause menu. The block below applies the matching cursor lock and
			// EnableHelper state.
			isPaused = !isPaused;
		}
		
		// *Fullscreen (P)
		if(Input.GetKeyDown(KeyCode.P))
		{
			// P flips fullscreen, but the FullScreen preference check above reapplies its own
			// state on the next frame.
			Screen.fullScreen=!Screen.fullScreen;
			if (Screen.fullScreen==false) {
			Screen.SetResolution(resolutions[resolutionIndex].width, resolutions[resolutionIndex].height, true);
			}
		}
		
		// While paused, the EnableHelper object is hidden and the cursor is freed. Unpausing
		// restores both.
		if(isPaused)
		{
			if(enableHelper.activeSelf)
			{
				enableHelper.SetActive(false);
			}
			
			Screen.lockCursor = false;
		}
		else{
			if(!enableHelper.activeSelf)
			{
				enableHelper.SetActive(true);
			}
			
			Screen.lockCursor = true;
		}

		// *Runs only within intervals (updateRate)
		// Actualización del ping para los jugadores
		if(Time.time - updateRate > nextUpdateTime)
		{
			// If the schedule has fallen more than updateRate seconds behind, it restarts one
			// frame in the past, so the loop below publishes once instead of catching up on every
			// missed interval. Example: Time.time is 100 and nextUpdateTime is 80. Since 95 > 80,
			// nextUpdateTime becomes 100 minus deltaTime, and one publish moves it to about 105.
			nextUpdateTime = Time.time - Time.deltaTime;
		}

		// Publishes the current ping as a player property and schedules the next publish five
		// seconds later.
		while(nextUpdateTime < Time.time)
		{
			ExitGames.Client.Photon.Hashtable setPlayerPing = new ExitGames.Client.Photon.Hashtable(){{"Ping", PhotonNetwork.GetPing()}};
			PhotonNetwork.player.SetCustomProperties(setPlayerPing);
			
			nextUpdateTime += updateRate;
		}
		
	}
	
	/// <summary>
	/// Runs at the physics rate and keeps the room bookkeeping current: the join permissions, the
	/// sorted player list, the per-team lists, the round timer, and the scores copied from the room
	/// properties.
	/// </summary>
	void FixedUpdate()
	{
		// Counts physics steps with the mouse button held down. Afk treats fewer than 2 such steps
		// between its calls as inactivity.
		if(Input.GetMouseButton(0)) {
		keys=keys+1;
		}
		
		// Example: team_1 has 3 players and team_2 has 2. Only team_2 stays open until the counts
		// are equal again.
		if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count) {
			CanJoinTeamA = true;
			CanJoinTeamB = true;
		}
		else if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count > ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count) {
			CanJoinTeamB = true;
			CanJoinTeamA = false;
		}
		else if (ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count > ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count) {
			CanJoinTeamA = true;
			CanJoinTeamB = false;
		}
		
		// *Get all players and sort them by kill
		if(isPaused || gameMode == "DM")
				{
					// Reinicia lista de jugadores
					allPlayers.Clear();

					// allPlayers is only rebuilt while paused or in DM. Outside those cases, the
					// pause lists and the leading player keep the last snapshot.
					foreach(PhotonPlayer player in PhotonNetwork.playerList)
					{
						allPlayers.Add(player);
					}
					// Sorts by kills, highest first, using SortPlayers.
					if(allPlayers != null)
					{
						// Ordena los jugadores de mayor a menor
						allPlayers.Sort(SortPlayers);
						
						// Identifica el jugador líder
						leadingPlayer = allPlayers[0].name;
					}
				}
		
		// Rebuilt from scratch on every step so that players who have left drop out.
		ClassicallPlayersWHOHAVESPAWNED_TEAM_ALL.Clear();
		foreach(PhotonPlayer player in PhotonNetwork.playerList)
		{
			ClassicallPlayersWHOHAVESPAWNED_TEAM_ALL.Add(player);
		}
		
		// *Update the players of CLASSIC OR ZOMBIE gamemode only
		if (gameMode == "CLASSIC" || gameMode == "ZOMBIE") {
			// CLASSIC and ZOMBIE rebuild both team lists from the TeamName property, so they
			// always reflect current membership rather than who is alive.
			ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Clear();
			ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Clear();
		foreach(PhotonPlayer player in PhotonNetwork.playerList)
					{
						ClassicallPlayersWHOHAVESPAWNED_TEAM_ALL.Add(player);
						if ( (string)player.customProperties["TeamName"] == team_1.teamName) {
							ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Add(player);
							PlayersInTeamA ++;
						}		
					}
					foreach(PhotonPlayer player in PhotonNetwork.playerList)
					{
						if ( (string)player.customProperties["TeamName"] == team_2.teamName) {
							ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Add(player);
							PlayersInTeamB ++;
						}		
					}
					}
		
		// *Update the players of NOT CLASSIC OR ZOMBIE gamemode
		if (gameMode == "TDM" || gameMode == "BOMB" || gameMode == "SNIPER") {
			// TDM, BOMB and SNIPER rebuild the same two lists in a single pass. DM and ROCKET skip
			// both blocks and keep whatever the lists last held.
			ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Clear();
			ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Clear();
		foreach(PhotonPlayer player in PhotonNetwork.playerList) {
			if ( (string)player.customProperties["TeamName"] == team_1.teamName) {
				ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Add(player);
				PlayersInTeamA ++;
				}
			if ( (string)player.customProperties["TeamName"] == team_2.teamName) {
				ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Add(player);
				PlayersInTeamB ++;
				}
			}
		}
		
		// *Calculate Round Time
		float timer = roundDuration - ((float)PhotonNetwork.time - referenceTime);
		// The remaining time is RoundDuration minus the Photon server time elapsed since RefTime.
		// Example: a duration of 300, RefTime 1000.0 and a current time of 1120.5 leave 179.5
		// seconds. PhotonNetwork.time is shared across clients, so every client reaches zero at
		// about the same moment.
		if(timer > 0)
		{
			currentRoundTime = timer;
		}
		else{
			currentRoundTime = 0;
			// The end sequence starts once per round. In BOMB, the bomb is stopped before
			// RoundEnded runs.
			if(!roundEnded)
			{
				if (gameMode == "BOMB") {
					bt.StopBomb(); }
				StartCoroutine(RoundEnded());
				// Closes the pause menu so the round-end banner is not hidden behind a window.
				isPaused = false;
				roundEnded = true;
			}
		}
		
		// *Too know the current score of each team
		if(PhotonNetwork.room != null)
		{
			// Scores are unboxed as int from the room on every step. The master seeds them with
			// ints in Awake and Restart.
			team1Score = (int)PhotonNetwork.room.customProperties["Team1Score"];
			team2Score = (int)PhotonNetwork.room.customProperties["Team2Score"];
		}
		
	}
	
	// -------------------- ROUND ENDED ------------------------ \\
	IEnumerator RoundEnded()
	{
		// Runs on every client when a round ends. It resets the WinnerBug watchdog, destroys the
		// local avatar, uploads kills, writes the banner text, re-publishes the chosen team, and
		// starts Restart after a random 3 to 5 second pause.
		LoadingRoom = PlayerPrefs.GetString("LoadingRoom");
		
		// The counter is cleared before the watchdog starts, so each round end gets the full ten
		// seconds.
		WinnerBug = PlayerPrefs.GetInt("WinnerBug");
		PlayerPrefs.SetInt("WinnerBug", 0);
		Debug.Log("WinnerBug Restarted..");
		
		// Unless LoadingRoom is "True", checkWinnerBugF ticks once a second starting after one
		// second. If Restart has not cancelled it by the tenth tick, about ten seconds in, the
		// client leaves the room.
		if (LoadingRoom == "True") {
		} else {
		InvokeRepeating("checkWinnerBugF", 1.0f, 1.0f);
		}
		
		// Removes the avatar for the break between rounds and brings back the room camera that
		// spectators see.
		if(Player)
		{
			PhotonNetwork.Destroy(Player);
		}
		roomCamera.SetActive(true);
		
		// Uploaded only for named players who are not "Guest", and only when the kills string is
		// not "0". addscoreFunc writes "0" back after a successful upload.
		kills = PlayerPrefs.GetString("kills");
		if (playerName != string.Empty && playerName != "Guest") {
		if (kills != "0") {
		WWWForm form2 = new WWWForm(); //here you create a new form connection
		form2.AddField("user", name1);
		form2.AddField("kills", kills);
		WWW w = new WWW("http://game.example/game_php/addscore.php", form2);
		StartCoroutine(addscoreFunc(w));
		}
		}
		
		// Read again from the room so that the winner text matches the room's mode.
		gameMode = (string)PhotonNetwork.room.customProperties["GameMode"];
		
		// Score comparison for TDM and SNIPER. Example: 12 to 9 names team_1 as the winner, and
		// equal scores give a draw.
		if (gameMode == "TDM" || gameMode == "SNIPER") {
			if (team1Score == team2Score) {
			finalText = "Draw... Restarting";
			}
		
		if (team1Score > team2Score) {
			finalText = team_1.teamName + " Won... Restarting";
			}
			
		if (team1Score < team2Score) {
			finalText = team_2.teamName + " Won... Restarting";
			}
		} else if ( gameMode == "CLASSIC") {
			if (team1Score == team2Score) {
			finalText = "Draw... Restarting";
			}
		
		if (team1Score > team2Score) {
			finalText = team_1.teamName + " Won... Restarting";
			}
			
		if (team1Score < team2Score) {
			finalText = team_2.teamName + " Won... Restarting";
			}
		} else if ( gameMode == "BOMB") {
			
		// In BOMB, a Team2Score of 1 means the terrorist side won. Anything else counts as a
		// soldier win.
		if (team2Score == 1) {
			finalText = "Terrorists Won... Restarting";
			} else {
			finalText = "Soldiers Won... Restarting";
			}
		} else if ( gameMode == "ZOMBIE") {
		// In ZOMBIE, team_1 is the zombie side and team_2 the human side.
		if (team1Score == team2Score) {
			finalText = "Draw... Restarting";
			}
		
		if (team1Score > team2Score) {
			finalText = "Zombies Won... Restarting";
			}
			
		if (team1Score < team2Score) {
			finalText = "Humans Won... Restarting";
			}
		} else {
		// DM, ROCKET and any other mode name the leading player from the last sorted snapshot.
		finalText = leadingPlayer + " is Winner... Restarting";
		}
		
		// Applies the team picked mid-round in CLASSIC or ZOMBIE. Restart then spawns this client
		// on that team.
		if (teamSelected == "Team 1") {						
			ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_1.teamName}};
			PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
		}
		if (teamSelected == "Team 2") {						
			ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_2.teamName}};
			PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
		}
		
		// The float overload of Random.Range can return any value from 3 to 5, so clients restart
		// at slightly different times.
		yield return new WaitForSeconds(Random.Range (3f, 5f));
		// Starts the reset in its own coroutine. This coroutine ends here.
		StartCoroutine(Restart());

	}
	// -------------------- RESTART ------------------------ \\
	IEnumerator Restart()
	{
		float x = Random.Range(1, 10);
		
		// Clears this player's Kills and Deaths for the new round. Each client clears only its own
		// properties.
		ExitGames.Client.Photon.Hashtable setPlayerKills = new ExitGames.Client.Photon.Hashtable() {{"Kills", 0}};
		PhotonNetwork.player.SetCustomProperties(setPlayerKills);
		
		ExitGames.Client.Photon.Hashtable setPlayerDeaths = new ExitGames.Client.Photon.Hashtable() {{"Deaths", 0}};
		PhotonNetwork.player.SetCustomProperties(setPlayerDeaths);
		
		// Only the master client has the right to change the propierties of the room
		if (PhotonNetwork.isMasterClient)
		{
			// Save the current time as the reference time
			referenceTime = (float)PhotonNetwork.time;
			
			// The master starts the new round by publishing a fresh RefTime and zeroing both team
			// scores for every client.
			ExitGames.Client.Photon.Hashtable setReferenceTime = new ExitGames.Client.Photon.Hashtable() {{"RefTime", referenceTime}};
			PhotonNetwork.room.SetCustomProperties(setReferenceTime);
			
			ExitGames.Client.Photon.Hashtable setTeam1Score = new ExitGames.Client.Photon.Hashtable() {{"Team1Score", 0}};
			PhotonNetwork.room.SetCustomProperties(setTeam1Score);
			
			ExitGames.Client.Photon.Hashtable setTeam2Score = new ExitGames.Client.Photon.Hashtable() {{"Team2Score", 0}};
			PhotonNetwork.room.SetCustomProperties(setTeam2Score);
			
		}
		// All different clients keep a local copy of the reference time
		else
		{
			// Other clients wait one frame at a time until the room's RefTime differs from their
			// own copy, which shows the master has published the new round. Using the old value
			// would leave the timer at zero, and FixedUpdate would end the round again as soon as
			// roundEnded clears. If the master never publishes, this loop keeps waiting and the
			// WinnerBug watchdog leaves the room instead.
			while(referenceTime == (float)PhotonNetwork.room.customProperties["RefTime"])
			{
				yield return null;
			}
			
			referenceTime = (float)PhotonNetwork.room.customProperties["RefTime"];
		}
		
		// Destroys the avatar if it still exists, in case one was spawned during the end-of-round
		// pause.
		if (Player) {
		PhotonNetwork.Destroy(Player);
		}
		
		// The new round has been confirmed, so the round-end watchdog is reset and stopped.
		PlayerPrefs.SetInt("WinnerBug", 0);
		CancelInvoke("checkWinnerBugF");
		
		// Brief pause before respawning.
		yield return new WaitForSeconds (0.2f);
		
		// Any player not on Spectators respawns on their published team. Spectators get the pause
		// menu back.
		if ((string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") {
			SpawnPlayer ((string)PhotonNetwork.player.customProperties["TeamName"]);
			
			}
		else {
			isPaused = true;
		}
		
		// Cleared last. FixedUpdate cannot start another round end while this coroutine is still
		// waiting for RefTime.
		roundEnded = false;
	}

	// -------------------- GUI ------------------------ \\
	void OnGUI()
	{
		// In ZOMBIE mode, a player on team_1 sees the full-screen zombie overlay and
		// PlayerIsZombie is written as "True". Every other case writes "False". OnGUI can run
		// several times per frame, so these writes repeat often.
		if (gameMode == "ZOMBIE") {
		
		if ((string)PhotonNetwork.player.customProperties["TeamName"] == team_1.teamName) {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), zombieScreen, ScaleMode.StretchToFill, true);
		PlayerPrefs.SetString("PlayerIsZombie", "True");
		} else {
		PlayerPrefs.SetString("PlayerIsZombie", "False");
		}
		
		} else {
		PlayerPrefs.SetString("PlayerIsZombie", "False");
		}
		
		
		// 1x1 fields placed far outside the screen. Each call writes the field's returned text
		// back into the same variable, with a maximum length of 18.
		playerName = GUI.TextField (new Rect(8210, 8210, 1, 1), string.Empty + playerName, 18);
		playerPass = GUI.TextField (new Rect(8210, 8210, 1, 1), string.Empty + playerPass, 18);
		playerLevel = GUI.TextField (new Rect(8210, 8210, 1, 1), string.Empty + playerLevel, 18);
		playerDonator = GUI.TextField (new Rect(8210, 8210, 1, 1), string.Empty + playerDonator, 18);
		// GUI SKING PART 1
		GUI.skin = guiSkin;

		// Displays Room Info
		
		DefaultFont.fontSize = 16;
		// DefaultFont is shared by every label in this class. Its size, style, alignment and
		// padding are changed around single labels and then set back, so any change that is not
		// reverted carries over to later labels.
		DefaultFont.fontStyle = FontStyle.Bold;
		
		DefaultFont.padding.left = -21;
		DefaultFont.padding.right = 0;
		DefaultFont.padding.top = 16;
		DefaultFont.padding.bottom = 0;
		
		// With the temporary padding, the pause hint sits near the lower-right corner of the
		// screen.
		GUI.Label(new Rect(Screen.width - 173,Screen.height - 180,100.0f,0.0f),"TAB - PAUSE MENU", DefaultFont);
		
		DefaultFont.padding.left = 0;
		DefaultFont.padding.right = 0;
		DefaultFont.padding.top = 0;
		DefaultFont.padding.bottom = 0;
		DefaultFont.fontStyle = FontStyle.Normal;
		
		// Sets a fully transparent tint before the pause windows are requested. The window
		// callbacks then set the colors they need.
		GUI.color = new Color(1f, 1f, 1f, 0f);
		
		// Only one window is shown at a time: the moderator panel first, then video settings, then
		// a mode-specific menu. BOMB and CLASSIC get no window in this branch.
		if(isPaused)
		{
				// OnPopUp is set by the moderator's M button on a player row and cleared by
				// RETURN, KICK NOW, or a successful ban.
				if (OnPopUp == true) {
				GUI.Window(0, new Rect(Screen.width/2 - 340, Screen.height/2 - 330, 750, 650), OnPopUpMenu, "");
				PlayerPrefs.SetString("IsOnModMenu", "true");
				}
			
			else if(VideoSettings)
			{
			PlayerSelected = string.Empty;
			GUI.Window(0, new Rect(Screen.width/2 - 340, Screen.height/2 - 330, 750, 650), VideoSettingsMenu, "");
			}
			
			else {
			
			PlayerSelected = string.Empty;
			
				// TDM, SNIPER and ZOMBIE use the two-column team window. The captions for its big
				// buttons are set here for each mode.
				if (gameMode == "TDM" || gameMode == "SNIPER" || gameMode == "ZOMBIE") {
							GUI.Window (0, new Rect (Screen.width / 2 - 340, Screen.height / 2 - 330, 750, 650), RedAndBlueMenu, "");
							
							if (gameMode == "TDM" || gameMode == "SNIPER") {
							TeamName1 = "Team Red";
							TeamName2 = "Team Blue";
							}
							
							if (gameMode == "ZOMBIE") {
							TeamName1 = "Zombies";
							TeamName2 = "Soldiers";
							}
							
							}
							
				// DM and ROCKET share the single-list window.
				if(gameMode == "DM" || gameMode == "ROCKET") {
					GUI.Window(0, new Rect(Screen.width/2 - 340, Screen.height/2 - 330, 750, 650), OneMenu, "");
							}
			
			}

		}
		
		GUI.color = Color.white;
		GUI.backgroundColor = Color.black;
		
		// *Calculates the time (CurrentRoundTime)
		float t = Mathf.CeilToInt(currentRoundTime);
		// The remaining time is rounded up to whole seconds. For example, 179.2 becomes 180, which
		// shows as 03:00, and 0.4 shows as 00:01. Minutes wrap at 60.
		int seconds = Mathf.FloorToInt(t % 60);
		int minutes = Mathf.FloorToInt((t / 60) % 60);
		
		// Two-digit minutes and seconds with leading zeros, e.g. 03:05.
		string timerStr = string.Format("{0:00}:{1:00}", minutes, seconds);
		
		// Timer
		GUI.Box (new Rect (Screen.width/2 - 50,45,800,800), TimeTexture, TimeTextureGUI);
		GUI.Label (new Rect (Screen.width/2 - 50, 45, 800, 800), string.Empty + timerStr, TimeGUI);
		
		// Bullets
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), WeaponAndBulletTexture, WeaponAndBulletTextureGUI);
		GUI.Label (new Rect (Screen.width-100,Screen.height-50,800,800), AmmoPrefs , BulletGUI);
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), HealthTexture , HealthTextureGUI);
		// Cuts the text form of the health value to its first one, two or three characters
		// depending on its range.
		if (HealthPrefs >= 100) {
		HealthPrefs_Temp = HealthPrefs.ToString();
		HealthPrefs_Temp = HealthPrefs_Temp.Substring(0, 3);
		} else if (HealthPrefs <= 99 && HealthPrefs >= 10) {
		HealthPrefs_Temp = HealthPrefs.ToString();
		HealthPrefs_Temp = HealthPrefs_Temp.Substring(0, 2);
		} else if (HealthPrefs <= 9 ) {
		HealthPrefs_Temp = HealthPrefs.ToString();
		HealthPrefs_Temp = HealthPrefs_Temp.Substring(0, 1);
		}
		GUI.Label (new Rect (Screen.width-100,Screen.height-50,800,800), "" + HealthPrefs , HealthGUI);
		
		// Draws the icon whose name equals WeaponPrefs. Unknown names draw no icon.
		if (WeaponPrefs == "Knife") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), Knife_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "Cleaver") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), Cleaver_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "AK47") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), AK47_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "AWM") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), AWM_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "Benelli-M4") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), BenelliM4_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "Colt-SSP") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), ColtSSP_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "CPW") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), CPW_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "M16") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), M16_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "M34Grenade") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), M34Grenade_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "Magnum357") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), Magnum357_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "MG4") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), MG4_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "MP5") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), MP5_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "Smoke-Grenade") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), SmokeGrenade_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "SPAS-12") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), SPAS12_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "RPG7") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), RPG7_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "M79") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), M79_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "M110-SASS") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), M110SASS_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "Punch") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), Punch_Texture , WeaponGUI);
		}
		if (WeaponPrefs == "Power") {
		GUI.Box (new Rect (Screen.width-100,Screen.height-50,800,800), Knife_Texture , WeaponGUI);
		}
		
		// The round-end banner stays up from RoundEnded until Restart clears roundEnded.
		if (roundEnded) {
		GUI.Box (new Rect(Screen.width/2 - 195, 265, 398, 43), RoundEndedTexture, DefaultFont);
		DefaultFont.alignment = TextAnchor.UpperCenter;
		DefaultFont.fontSize = 16;
		GUI.Label (new Rect(Screen.width/2 - 79, 265 + 12, 150, 50), string.Empty + finalText.ToUpper(), DefaultFont);
		DefaultFont.fontSize = 14;
		DefaultFont.alignment = TextAnchor.UpperLeft;
		}
		
		// RedScore - BlueScore
		if (gameMode == "TDM" || gameMode == "SNIPER" || gameMode == "ZOMBIE") {
		// Team modes show the two team scores. Every other mode shows the leading-player banner in
		// the else branch.
		GUI.Box (new Rect(Screen.width/2 - 50,45,800,800), RedScoreTexture, RedScoreTextureGUI);
		GUI.Label (new Rect(Screen.width/2 - 50, 45, 800, 800), string.Empty + team1Score, RedScoreGUI);
		GUI.Box (new Rect(Screen.width/2 - 50,45,800,800), BlueScoreTexture, BlueScoreTextureGUI);
		GUI.Label (new Rect(Screen.width/2 - 50, 45, 800, 800), string.Empty + team2Score, BlueScoreGUI);		
		} else {
		GUI.backgroundColor = Color.black;
		GUI.Box(new Rect(Screen.width/2 - 153, 115, 307, 43), Leading, DefaultFont);
		DefaultFont.alignment = TextAnchor.UpperCenter;
		DefaultFont.fontSize = 16;
		GUI.Label (new Rect(Screen.width/2 - 86, 115 + 11, 150, 50), "LEADING PLAYER:  " + leadingPlayer, DefaultFont);
		DefaultFont.fontSize = 14;
		DefaultFont.alignment = TextAnchor.UpperLeft;
		}
		
		
		GUI.color = Color.white;
		GUI.backgroundColor = Color.black;
		// Fade al cambiar de escena
		GUI.color = Color.black;
		
		// Called last so that the loading overlay covers everything drawn before it.
		FadeScreen();
	}
	// -------------------- GUI WINDOW ------------------------ \\
	void OnPopUpMenu(int windowID)
	{
		// Moderator panel for PlayerSelected. KICK NOW sends KickPlayer to every client, and only
		// the client whose name matches leaves the room.
		GUI.FocusWindow(windowID);
			GUI.Box(new Rect(167, 97, 354, 314), VideoSettingsBackground, DefaultFont);
			DefaultFont.fontSize = 16;
			
			DefaultFont.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(167 + 95, 97 + 23, 150, 50), "MODERATOR PANEL", DefaultFont);
			GUI.Label(new Rect(167 + 95, 97 + 53, 150, 50), PlayerSelected, DefaultFont);
			DefaultFont.alignment = TextAnchor.UpperLeft;
			
			GUI.skin = SmallBlackButtonGUI;
			
			GUI.Label(new Rect(167 + 28, 97 + 87, 125, 49), "KICK PLAYER:", DefaultFont);
			if(GUI.Button(new Rect(167 + 28, 97 + 117, 125, 49), "KICK NOW"))
			{
				// Sent to all clients, because the kick is carried out by the target client
				// itself.
				photonView.RPC("KickPlayer", PhotonTargets.All, PlayerSelected);
			
				OnPopUp = false;
			}
			
			GUI.Label(new Rect(167 + 28 + 163, 97 + 87, 125, 49), "BAN PLAYER:", DefaultFont);
			
			// Names containing "Guest" cannot be banned, because the button is disabled for them.
			// GUI.enabled is reset to true right after the button.
			if (PlayerSelected.Contains("Guest")) {
			GUI.enabled = false;
			} else {
			GUI.enabled = true;
			}
			
			// Posts the target, reason, moderator name and password. banPlayer kicks the target
			// only if the request completes without a network error.
			if(GUI.Button(new Rect(167 + 28 + 163, 97 + 117, 134, 49), "BAN NOW"))
			{
				WWWForm form = new WWWForm(); //here you create a new form connection
						form.AddField("userx",PlayerSelected);
						form.AddField("reasonx",banReason);
						form.AddField("moderatorx",playerName);
						form.AddField("passx",playerPass);
						WWW w2 = new WWW("https://game.example/game_php/playerBan.php", form);
						StartCoroutine(banPlayer(w2));
			}
			GUI.enabled = true;
			
			GUI.Label(new Rect(167 + 28, 97 + 187, 125, 49), "Registered players:  " + TotalPlayers, DefaultFont);
			
			// Closes the panel without acting. The next OnGUI call shows the normal pause window
			// again.
			if(GUI.Button(new Rect(167 + 28, 97 + 238, 125, 49), "RETURN"))
			{
				OnPopUp = false;
			}
				GUI.color = Color.white;
			
	}
	
	/// <summary>
	/// Waits for the ban request. If it succeeds, the ban is logged with a second request and the
	/// target is kicked on all clients. If there is a network error, nothing else happens and the
	/// panel stays open.
	/// </summary>
	IEnumerator banPlayer(WWW w2)
    {
        yield return w2;
        if (w2.error == null)
        {
        	WWWForm form = new WWWForm(); //here you create a new form connection
						form.AddField("userx",PlayerSelected);
						form.AddField("reasonx",banReason);
						form.AddField("moderatorx",playerName);
						WWW w = new WWW("http://game.example/game_php/addbanlog.php", form);
						StartCoroutine(addbanlog(w));
            photonView.RPC("KickPlayer", PhotonTargets.All, PlayerSelected);
            OnPopUp = false;
        }
    }
	
	/// <summary>
	/// Waits for the ban log request and ignores the reply.
	/// </summary>
	IEnumerator addbanlog(WWW w3)
    {
        yield return w3;
    }

	/// <summary>
	/// Runs on every client. Only a client whose playerName equals the argument leaves the room,
	/// loads the LeaveRoom scene and sets the Kicked pref. Matching is by name, so every client
	/// with that name leaves.
	/// </summary>
	[RPC]
    public void KickPlayer(string PlayerSelected)
    {
    if (PlayerSelected == playerName) {
    
    	PhotonNetwork.LeaveRoom();
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync("LeaveRoom");
		
		PlayerPrefs.SetString("Kicked", "true");
		}
		
    }

	/// <summary>
	/// Pause window that flips the BloomEffect and FullScreen prefs. Update applies them on its
	/// next run. The buttons show the state from fields that Update refreshes from PlayerPrefs
	/// every frame.
	/// </summary>
	void VideoSettingsMenu(int windowID)
	{
		GUI.FocusWindow(windowID);
		
		GUI.Box(new Rect(167, 97, 354, 314), VideoSettingsBackground, DefaultFont);
		DefaultFont.fontSize = 16;
	
		DefaultFont.alignment = TextAnchor.UpperCenter;
		GUI.Label(new Rect(167 + 95, 97 + 23, 150, 50), "VIDEO SETTINGS", DefaultFont );
		DefaultFont.alignment = TextAnchor.UpperLeft;
		
		GUI.skin = SmallBlackButtonGUI;
		
		//BLOOM EFFECT
		GUI.Label(new Rect(368, 159, 150, 50), "BLOOM EFFECT", DefaultFont);
		
		// Shown green while enabled. A click writes the opposite value to PlayerPrefs.
		if (BloomEffect == "Enabled") {
			GUI.color = new Color(0f, 1f, 0f, 0.7f); //Verde
				if (GUI.Button(new Rect(368, 184, 125, 49), "ENABLED")) {
					PlayerPrefs.SetString("BloomEffect", "Disabled");
					}
					GUI.color = Color.white;
		} else {
			if (GUI.Button(new Rect(368, 184, 125, 49), "DISABLED")) {
				PlayerPrefs.SetString("BloomEffect", "Enabled");
				}
				}
				
		//FULLSCREEN
		GUI.Label(new Rect(368, 241, 150, 50), "FULLSCREEN", DefaultFont);
		
		// Same toggle pattern for fullscreen. The Update check applies the new preference.
		if (FullScreen == "Enabled") {
			GUI.color = new Color(0f, 1f, 0f, 0.7f); //Verde
				if (GUI.Button(new Rect(368, 266, 125, 49), "ENABLED")) {
					PlayerPrefs.SetString("FullScreen", "Disabled");
					}
					GUI.color = Color.white;
		} else {
			if (GUI.Button(new Rect(368, 266, 125, 49), "DISABLED")) {
				PlayerPrefs.SetString("FullScreen", "Enabled");
				}
				}
				
		// Returns to the normal pause window for this mode.
		if(GUI.Button(new Rect(368, 335, 125, 49), "RETURN")) {
		VideoSettings = false;
		}
		
		GUI.Label(new Rect(167 + 28, 97 + 65, 150, 50), "RESOLUTION", DefaultFont);
		GUI.skin = PlayerListScroll;
		GUILayout.BeginVertical();
		scroll5 = GUILayout.BeginScrollView(scroll5, ResolutionPos, GUILayout.Width(150), GUILayout.Height(153));
		GUILayout.BeginVertical();
		
		GUI.skin = SmallBlackButtonGUI;
			
				// Lists every resolution. The entry matching the current screen size is tinted
				// differently. A click stores its index and applies it at once only in fullscreen;
				// in windowed mode the index is used by the next switch to fullscreen.
				for (int i = 0; i < resolutions.Length; i++)
			{
				if(resolutions[i].width == Screen.width && resolutions[i].height == Screen.height)
				{
					GUI.color = new Color(0f, 20f, 20f, 0.6f);
				}
				else{
					GUI.color = new Color(20f, 20f, 20f, 0.6f);
				}
				
				if(GUILayout.Button(resolutions[i].width + " x " + resolutions[i].height, GUILayout.Width(125), GUILayout.Height(49)))
				{
					resolutionIndex = i;
					
					if(Screen.fullScreen)
					{
						Screen.SetResolution(resolutions[resolutionIndex].width, resolutions[resolutionIndex].height, true);
					}
				}
			}
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
		
		DefaultFont.fontSize = 14;
	}
	
	// (gameMode == "DM") or (gameMode == "ROCKET")
	void OneMenu(int windowID)
	{
		// Pause window for DM and ROCKET. It has video settings, a leave button, a join button,
		// and one kill-sorted list of every player who is not a spectator.
		GUI.FocusWindow(windowID);
				GUI.Box(new Rect(146, 95, 394, 560), OneTeamBackground, DefaultFont);
				DefaultFont.fontSize = 16;
				
				DefaultFont.alignment = TextAnchor.UpperCenter;
				GUI.Label(new Rect(260, 120, 150, 50), "ROOM:  " + PhotonNetwork.room.name + "  (" + gameMode + ")" , DefaultFont);
				DefaultFont.alignment = TextAnchor.UpperLeft;
				
				DefaultFont.fontSize = 14;
				GUI.Box (new Rect(190, 302, 295, 23), BlackPlayerStatsBackground, DefaultFont);
				
			// Boton Normal Step 1
			GUI.skin = BlackButtonGUI;
			
			if(GUI.Button(new Rect(174, 85 + 75, 154, 49), "VIDEO SETTINGS"))
			{
				VideoSettings = true;
			}
			
			GUI.skin = BlackButtonGUI;
			
			// The master's leave button is disabled during the round-end phase. Other clients can
			// always leave.
			if(PhotonNetwork.isMasterClient)
			{
				if(roundEnded)
					{
						GUI.enabled = false;
						
						if(GUI.Button(new Rect(356, 85 + 75, 154, 49), "LEAVE ROOM"))
						{
							audio.clip = Button;
							audio.Play();
							StartCoroutine(buttonPress());
						}
						
						GUI.enabled = true;
					}
						
					else {
						
						if(GUI.Button(new Rect(356, 85 + 75, 154, 49), "LEAVE ROOM"))
						{
							audio.clip = Button;
							audio.Play();
							StartCoroutine(buttonPress());
						}
					}
					
				}
				else{
			
				if(GUI.Button(new Rect(356, 85 + 75, 154, 49), "LEAVE ROOM"))
				{
					audio.clip = Button;
					audio.Play();
					StartCoroutine(buttonPress());
				}
			}
				
				// Boton Negro no Rounded
				GUI.skin = BlackBigButtonGUI;

			// Spawns on team_1 when there is no avatar; otherwise it only republishes team_1 and
			// tells the avatar to swap. Both paths unpause.
			if(GUI.Button(new Rect(190, 211 + 17, 305, 71), "JOIN GAME"))
			{
				audio.clip = Button;
				audio.Play();
				
				// Crea al player si no ha sido creado
				if(!Player)
				{
					SpawnPlayer(team_1.teamName);
					}
				
				else{
					// Cambia de equipo
					SwapTeams(team_1.teamName);
				}

				isPaused = false;
			}
			GUI.enabled = true;

			DefaultFont.fontSize = 14;
			
			GUI.Label(new Rect(204, 319 - 11, 150, 50), "PLAYER", DefaultFont );
			GUI.Label(new Rect(334, 319 - 11, 150, 50), "KILLS", DefaultFont );
			GUI.Label(new Rect(377, 319 - 11, 150, 50), "DEATHS", DefaultFont );
			GUI.Label(new Rect(436, 319 - 11, 150, 50), "PING", DefaultFont );
			
			GUI.skin = PlayerListScroll;
			
			scroll3 = GUILayout.BeginScrollView(scroll3, PlayerListOnePos, GUILayout.Width(327), GUILayout.Height(290));

			if(playerList)
			{
			
				// Muestra la lista de jugadores - Equipo rojo
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				foreach (PhotonPlayer player in allPlayers)
				{
					// Spectators are left out. Kills and Deaths are drawn only once the Kills
					// property exists.
					if((string)player.customProperties["TeamName"] != "Spectators")
					{
						
						GUI.backgroundColor = Color.red;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUI.skin = PlayerListRed;
						
						GUILayout.BeginHorizontal("box", GUILayout.Width(295), GUILayout.Height(23));
						GUILayout.Space(10);
						
						// Players without a Country property are shown by name only.
						if ((string)player.customProperties["Country"] == null) {
							GUILayout.Label(player.name.ToUpper(), GUILayout.Width(138)); 
						} else {
							GUILayout.Label("["+ (string)player.customProperties["Country"] + "] "+ player.name.ToUpper(), GUILayout.Width(138));
						}
						if(player.customProperties["Kills"] != null)
						{
							
							GUILayout.Label("" + ((int)player.customProperties["Kills"]).ToString() + "", GUILayout.Width(46));
							GUILayout.Label("" + ((int)player.customProperties["Deaths"]).ToString() + "", GUILayout.Width(40));
						}
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("" + ((int)player.customProperties["Ping"]).ToString() + "  ");
						}
						
					// Moderators get an M button on each row, which opens the moderator panel for
					// that player.
					if (IsModerator == "true") {
								if (GUILayout.Button("M")) {
									OnPopUp = true;
									PlayerSelected = player.name;							
								}
					}
						
						GUILayout.Space(18);
						
						GUILayout.EndHorizontal();
						}
						
						
					}
				
				}
			
			GUILayout.EndScrollView();
	}
	//(gameMode == "TDM" || gameMode == "BOMB" || gameMode == "CLASSIC" || gameMode == "SNIPER" || gameMode == "ZOMBIE"
	void RedAndBlueMenu(int windowID)
	{
		// Pause window for TDM, SNIPER and ZOMBIE. It shows a change-team button, big buttons to
		// join either side, and a player column per team.
		GUI.FocusWindow(windowID);
				GUI.Box(new Rect(0, 95, 702, 561), RedandBlueBackground, DefaultFont);
				DefaultFont.fontSize = 16;
				
				DefaultFont.alignment = TextAnchor.UpperCenter;
				GUI.Label(new Rect(264, 120, 150, 50), "ROOM:  " + PhotonNetwork.room.name + "  (" + gameMode + ")" , DefaultFont);
				DefaultFont.alignment = TextAnchor.UpperLeft;
				
				DefaultFont.fontSize = 14;
				GUI.Box (new Rect(28, 302, 295, 23), BlackPlayerStatsBackground, DefaultFont);
				GUI.Box (new Rect(369, 302, 295, 23), BlackPlayerStatsBackground, DefaultFont);
				
				// Boton Normal Step 1
				GUI.skin = BlackButtonGUI;
				
				if(GUI.Button(new Rect(28, 85 + 75, 154, 49), "VIDEO SETTINGS"))
				{
					VideoSettings = true;
				}
				
				// CHANGE TEAM always targets the other team. A team_2 player gets a red button to
				// team_1, and anyone else gets a blue button to team_2.
				if((string)PhotonNetwork.player.customProperties["TeamName"] == team_2.teamName)
				{
					// Boton Rojo Botón Mediano Step 1
					GUI.skin = RedButtonGUI;
					
					// Disabled when the target team has more players, when the player is already
					// on it, when a non-spectator has no avatar, or while the round is ending.
					if(CanJoinTeamA == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_1.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
						{
							GUI.enabled = false;
						}
						else{
							GUI.enabled = true;
						}
					if(GUI.Button(new Rect(348, 85 + 75, 154, 49), "CHANGE TEAM")) {
						audio.clip = Button;
						audio.Play();
						// Crea al player si no ha sido creado
						if(!Player)
						{
							SpawnPlayer(team_1.teamName);
						}
						else{
							// Cambia de equipo
							SwapTeams(team_1.teamName);
						}
			
						isPaused = false;
					}
				}
				else{
					// Boton Azul Botón Mediano Step 1
					GUI.skin = BlueButtonGUI;
					
					if(CanJoinTeamB == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_2.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
						{
							GUI.enabled = false;
						}
						else{
							GUI.enabled = true;
						}
					
					if(GUI.Button(new Rect(348, 85 + 75, 154, 49), "CHANGE TEAM")) {
						audio.clip = Button;
						audio.Play();
						// Crea al player si no ha sido creado
						if(!Player)
						{
							SpawnPlayer(team_2.teamName);
						}
						else{
							// Cambia de equipo
							SwapTeams(team_2.teamName);
						}
			
						isPaused = false;
					}
				}
				
				GUI.enabled = true;
				
				// Boton Normal Step 2
				GUI.skin = BlackButtonGUI;
				
				// The same master-only disabling of the leave button during round end as in
				// OneMenu.
				if(PhotonNetwork.isMasterClient)
				{								
					if(roundEnded)
					{
						GUI.enabled = false;
						
						if(GUI.Button(new Rect(517, 85 + 75, 154, 49), "LEAVE ROOM"))
						{
							audio.clip = Button;
							audio.Play();
							StartCoroutine(buttonPress());
						}
						
						GUI.enabled = true;
					}
						
					else {
						
						if(GUI.Button(new Rect(517, 85 + 75, 154, 49), "LEAVE ROOM"))
						{
							audio.clip = Button;
							audio.Play();
							StartCoroutine(buttonPress());
						}
					}
					
				}
				else{
			
				if(GUI.Button(new Rect(517, 85 + 75, 154, 49), "LEAVE ROOM"))
				{
					audio.clip = Button;
					audio.Play();
					StartCoroutine(buttonPress());
				}
			}
				
				// Boton Rojo No Rounded
				GUI.skin = RedBigButtonGUI;
				
				// Seleccionó Team 1
				if(CanJoinTeamA == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_1.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
				{
				// The same four disabling conditions as the change-team buttons, applied to the
				// team_1 button.
				GUI.enabled = false;
				}
				else{
					GUI.enabled = true;
				}
			// Shows the caption set in OnGUI, in upper case.
			if(GUI.Button(new Rect(28, 211 + 17, 305, 71), TeamName1.ToUpper()))
			{
				audio.clip = Button;
				audio.Play();
				
				// ZOMBIE clears the stored zombie choice before acting.
				if (gameMode == "ZOMBIE") {
					PlayerPrefs.SetString("Player1 playerZombie", string.Empty);
				}
				
				// Crea al player si no ha sido creado
				if(!Player)
				{
					// In ZOMBIE, a first spawn goes through FirstPlayerSpawn1, which may start the
					// first round. Other modes spawn at once.
					if (gameMode == "ZOMBIE") {
						StartCoroutine(FirstPlayerSpawn1());
					}
					else {
						SpawnPlayer(team_1.teamName);
						}
				}
				
				else{
				
				// In ZOMBIE with an existing avatar, the choice is stored and applied at the next
				// round end. Only when one team holds both of exactly two players does the switch
				// happen now, and every client restarts through StartFirstRound.
				if (gameMode == "ZOMBIE") {
					teamSelected = "Team 1";
					// Cambia de equipo
					if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 2 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0 ||
						ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 2) {
						ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_1.teamName}};
						PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
					
						photonView.RPC("StartFirstRound", PhotonTargets.All);
					}
				}		else {
					
						// Cambia de equipo
						SwapTeams(team_1.teamName);
						}
				}

				isPaused = false;
			}
	
				// Boton Azul No Rounded
				GUI.skin = BigBlueButtonGUI;
				
				// Seleccionó Team 2
				if(CanJoinTeamB == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_2.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
				{
				// The same four disabling conditions, applied to the team_2 button.
				GUI.enabled = false;
				}
				else{
					GUI.enabled = true;
				}
				// The same flow as the team_1 button, using FirstPlayerSpawn2 and team_2.
				if(GUI.Button(new Rect(368, 211 + 17, 305, 71), TeamName2.ToUpper()))
				{
					audio.clip = Button;
					audio.Play();
				
					if (gameMode == "ZOMBIE") {
						PlayerPrefs.SetString("Player1 playerZombie", string.Empty);
					}
				
					// Crea al player si no ha sido creado
					if(!Player)
					{
						if (gameMode == "ZOMBIE") {
							StartCoroutine(FirstPlayerSpawn2());
						} else {
							SpawnPlayer(team_2.teamName);
						}
					}
					else{
				
					// Mirrors the team_1 ZOMBIE branch: the choice waits for the round end unless
					// the teams stand at 2 to 0 or 0 to 2.
					if (gameMode == "ZOMBIE") {
					teamSelected = "Team 2";
					// Cambia de equipo
					if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 2 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0 ||
						ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 2) {
						ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_2.teamName}};
						PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
					
						photonView.RPC("StartFirstRound", PhotonTargets.All);
					}
				}	else {
					
					// Cambia de equipo
					SwapTeams(team_2.teamName);
				}
					}

					isPaused = false;
				}
			GUI.enabled = true;
			
			DefaultFont.fontSize = 14;
			
			GUI.Label(new Rect(42, 319 - 11, 150, 50), "PLAYER", DefaultFont );
			GUI.Label(new Rect(172, 319 - 11, 150, 50), "KILLS", DefaultFont );
			GUI.Label(new Rect(215, 319 - 11, 150, 50), "DEATHS", DefaultFont );
			GUI.Label(new Rect(274, 319 - 11, 150, 50), "PING", DefaultFont );
			GUI.Label(new Rect(403 - 19, 319 - 11, 150, 50), "PLAYER", DefaultFont );
			GUI.Label(new Rect(533 - 19, 319 - 11, 150, 50), "KILLS", DefaultFont );
			GUI.Label(new Rect(576 - 19, 319 - 11, 150, 50), "DEATHS", DefaultFont );
			GUI.Label(new Rect(635 - 19, 319 - 11, 150, 50), "PING", DefaultFont );
			DefaultFont.fontSize = 14;
			
			GUI.skin = PlayerListScroll;
			
			// The left column lists team_1. Kills and Deaths are unboxed without checks here, so
			// they rely on the zero values Awake publishes.
			GUILayout.BeginArea(new Rect(24, 331, 400, 297));
			
			if(playerList)
			{
			
				// Muestra la lista de jugadores - Equipo rojo
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				foreach (PhotonPlayer player in allPlayers)
				{
					if((string)player.customProperties["TeamName"] == team_1.teamName)
					{
						
						GUI.backgroundColor = Color.red;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUI.skin = PlayerListRed;
						
						GUILayout.BeginHorizontal("box", GUILayout.Width(295), GUILayout.Height(23));
						GUILayout.Space(10);
						
						if ((string)player.customProperties["Country"] == null) {
							GUILayout.Label(player.name.ToUpper(), GUILayout.Width(138)); 
						} else {
							GUILayout.Label("["+ (string)player.customProperties["Country"] + "] "+ player.name.ToUpper(), GUILayout.Width(138));
						}
						// Throws if a listed player has no Kills or Deaths property yet.
						GUILayout.Label("" + ((int)player.customProperties["Kills"]).ToString() + "", GUILayout.Width(46));
						GUILayout.Label("" + ((int)player.customProperties["Deaths"]).ToString() + "", GUILayout.Width(40));
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("" + ((int)player.customProperties["Ping"]).ToString() + "  ");
						}
						
						GUI.color = Color.white;
						
						if (IsModerator == "true") {
								if (GUILayout.Button("M")) {
									OnPopUp = true;
									PlayerSelected = player.name;							
								}
					}
						GUILayout.Space(18);
						
						GUILayout.EndHorizontal();
				}
				
				}
			}
				
				GUILayout.EndArea();
			
				// Muestra la lista de jugadores - Equipo azul
				GUI.skin = PlayerListScroll;
				
				// The right column lists team_2. Unlike the left column, it is drawn whether or
				// not playerList is true.
				GUILayout.BeginArea(new Rect(365, 331, 400, 297));
				
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				foreach (PhotonPlayer player in allPlayers)
				{
					if((string)player.customProperties["TeamName"] == team_2.teamName)
					{
						
						GUI.backgroundColor = Color.blue;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUI.skin = PlayerListBlue;
						
						GUILayout.BeginHorizontal("box", GUILayout.Width(295), GUILayout.Height(23));
						GUILayout.Space(10);
						
						if ((string)player.customProperties["Country"] == null) {
							GUILayout.Label(player.name.ToUpper(), GUILayout.Width(138)); 
						} else {
							GUILayout.Label("["+ (string)player.customProperties["Country"] + "] "+ player.name.ToUpper(), GUILayout.Width(138));
						}
						GUILayout.Label("" + ((int)player.customProperties["Kills"]).ToString() + "", GUILayout.Width(46));
						GUILayout.Label("" + ((int)player.customProperties["Deaths"]).ToString() + "", GUILayout.Width(40));
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("" + ((int)player.customProperties["Ping"]).ToString() + "  ");
						}
						
						if (IsModerator == "true") {
								if (GUILayout.Button("M")) {
									OnPopUp = true;
									PlayerSelected = player.name;							
								}
					}
						GUILayout.Space(18);
						
						GUILayout.EndHorizontal();
						}
						
					}
					GUILayout.EndArea();
				
			GUI.enabled = true;
	}

	// -------------------- WINDOW MENU #1 ------------------------ \\
	void MainMenu(int windowID)
	{
		// GUILayout pause window. On the left are the resolution picker and the quality toggles;
		// on the right are team buttons for the mode, Resume and Leave Room; below is either the
		// player lists or the map buttons.
		GUI.FocusWindow(windowID);
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();

		// Muestra las resoluciones disponibles
		Resolutions ();
		// Calidad
		QualityWindow();

		GUI.color = Color.white;
		
		GUILayout.Space (15);
		GUILayout.BeginVertical();

		// Muestra los botones de elección de equipos o de unirse a un modo en específico
		#region TEAMS
		GUI.color = new Color (1f,1f,1f,0.6f);
		GUILayout.Label("Teams");
		
		// TDM and SNIPER use the team names as button labels. Each button is disabled under the
		// same four conditions as in RedAndBlueMenu.
		if (gameMode == "TDM" || gameMode == "SNIPER") {
			if(CanJoinTeamA == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_1.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
					{
						GUI.enabled = false;
					}
					else{
						GUI.enabled = true;
					}
		
		if (GUILayout.Button (team_1.teamName)) {
				audio.clip = Button;
				audio.Play();
				// Crea al player si no ha sido creado
				if (!Player) {
					SpawnPlayer (team_1.teamName);
				} else {
					// Cambia de equipo
					SwapTeams (team_1.teamName);
				}
			
				isPaused = false;
			}
	
			if(CanJoinTeamB == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_2.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
					{
						GUI.enabled = false;
					}
					else{
						GUI.enabled = true;
					}
					
		if (GUILayout.Button (team_2.teamName)) {
				audio.clip = Button;
				audio.Play();
				// Crea al player si no ha sido creado
				if (!Player) {
					SpawnPlayer (team_2.teamName);
				} else {
					// Cambia de equipo
					SwapTeams (team_2.teamName);
				}
				
				isPaused = false;
			}
			
			
		}
			
		else if (gameMode == "BOMB") {
			// In BOMB, the Soldiers button joins team_1.
			if(CanJoinTeamA == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_1.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
					{
						GUI.enabled = false;
					}
					else{
						GUI.enabled = true;
					}
					
		// The join or swap logic is the same as in TDM. Only the label differs.
		if (GUILayout.Button ("Soldiers")) {
				audio.clip = Button;
				audio.Play();
				// Crea al player si no ha sido creado
				if (!Player) {
					SpawnPlayer (team_1.teamName);
				} else {
					// Cambia de equipo
					SwapTeams (team_1.teamName);
				}
				
				isPaused = false;
			}
					if(CanJoinTeamB == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_2.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
					{
						GUI.enabled = false;
					}
					else{
						GUI.enabled = true;
					}
					
		if (GUILayout.Button ("Terrorists")) {
				audio.clip = Button;
				audio.Play();
				
				
				// Crea al player si no ha sido creado
				if (!Player) {
					SpawnPlayer (team_2.teamName);
				} else {
					// Cambia de equipo
					SwapTeams (team_2.teamName);
				}
				
				isPaused = false;
			}
			
		}
			
		else if (gameMode == "CLASSIC") {
		
		// CLASSIC uses FirstPlayerSpawn1 and FirstPlayerSpawn2 for first spawns and defers later
		// switches through teamSelected, like the ZOMBIE buttons in RedAndBlueMenu.
		if(CanJoinTeamA == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_1.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
					{
						GUI.enabled = false;
					}
					else{
						GUI.enabled = true;
					}
			// Starts the first round at once only when one team holds both of exactly two players.
			if (GUILayout.Button (team_1.teamName)) {
				audio.clip = Button;
				audio.Play();
				// Crea al player si no ha sido creado
				if (!Player) {
					StartCoroutine(FirstPlayerSpawn1());
				} else {
					teamSelected = "Team 1";
					// Cambia de equipo
					if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 2 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0 ||
						ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 2) {
						ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_1.teamName}};
						PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
					
						photonView.RPC("StartFirstRound", PhotonTargets.All);
					}
				}
			
				isPaused = false;
			}
			if(CanJoinTeamB == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_2.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
					{
						GUI.enabled = false;
					}
					else{
						GUI.enabled = true;
					}
					
			if (GUILayout.Button (team_2.teamName)) {
				audio.clip = Button;
				audio.Play();
				// Crea al player si no ha sido creado
				if (!Player) {
					StartCoroutine(FirstPlayerSpawn2());
				} else {
					teamSelected = "Team 2";
					// Cambia de equipo
					if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 2 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0 ||
						ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 2) {
						ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_2.teamName}};
						PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
						
						photonView.RPC("StartFirstRound", PhotonTargets.All);
					}
				}
			
				isPaused = false;
			}
			}
		
		else if (gameMode == "ZOMBIE") {
		
			if(CanJoinTeamA == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_1.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
					{
						GUI.enabled = false;
					}
					else{
						GUI.enabled = true;
					}
			
			if (GUILayout.Button ("Zombies")) {
				PlayerPrefs.SetString("Player1 playerZombie", string.Empty);
				
				audio.clip = Button;
				audio.Play();
				
				if (!Player) {
					StartCoroutine(FirstPlayerSpawn1());
				} else {
					teamSelected = "Team 1";
					// Cambia de equipo
					if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 2 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0 ||
						ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 2) {
						ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_1.teamName}};
						PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
					
						photonView.RPC("StartFirstRound", PhotonTargets.All);
					}
				}
			
				isPaused = false;
			}
			
			if(CanJoinTeamB == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_2.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
					{
						GUI.enabled = false;
					}
					else{
						GUI.enabled = true;
					}
					
			// With disableHumanInfected set, no Humans button is drawn, so the only way to join
			// from here is the Zombies button.
			if (disableHumanInfected) {
			
			} else {		
			if (GUILayout.Button ("Humans")) {
			
				PlayerPrefs.SetString("Player1 playerZombie", string.Empty);
			
				audio.clip = Button;
				audio.Play();
				
				if (!Player) {
					StartCoroutine(FirstPlayerSpawn2());
				} else {
					teamSelected = "Team 2";
					// Cambia de equipo
					if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 2 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0 ||
						ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 2) {
						ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_2.teamName}};
						PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
						
						photonView.RPC("StartFirstRound", PhotonTargets.All);
					}
				}
			
				isPaused = false;
			}
			}
			
			}
			
		else if (gameMode == "ROCKET") {
			
			// ROCKET has a single Join button that puts everyone on team_1.
			if(CanJoinTeamA == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_1.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
					{
						GUI.enabled = false;
					}
					else{
						GUI.enabled = true;
					}
			
		if (GUILayout.Button ("Join")) {
				audio.clip = Button;
				audio.Play();
				// Crea al player si no ha sido creado
				if (!Player) {
					SpawnPlayer (team_1.teamName);
				} else {
					// Cambia de equipo
					SwapTeams (team_1.teamName);
				}
			
				isPaused = false;
			}
		}
		
			
		else {
		
			// Any other mode, DM included, gets a single Join button on team_1.
			if(CanJoinTeamB == false || (string)PhotonNetwork.player.customProperties["TeamName"] == team_2.teamName || (!Player && (string)PhotonNetwork.player.customProperties["TeamName"] != "Spectators") || roundEnded)
					{
						GUI.enabled = false;
					}
					else{
						GUI.enabled = true;
					}
		if (GUILayout.Button ("Join")) {
				audio.clip = Button;
				audio.Play();
				// Crea al player si no ha sido creado
				if (!Player) {
					SpawnPlayer (team_1.teamName);
				} else {
					// Cambia de equipo
					SwapTeams (team_1.teamName);
				}
				
				isPaused = false;
			}
		}
		#endregion
		GUI.enabled = true;
		
		GUILayout.Space(15);
		
		// Muestra el botón resume en el menú de pausa
		if(Player && GUILayout.Button("Resume"))
		{
			// Resume only appears while an avatar exists. Spectators cannot close the menu this
			// way.
			isPaused = false;
			audio.clip = Button;
			audio.Play();
		}
		// Muestra el botón leave room si eres el host
		if(PhotonNetwork.isMasterClient)
		{
			
			// The master's leave button is disabled during the round-end phase, as in the window
			// menus.
			if(roundEnded)
					{
						GUI.enabled = false;
						
						if(GUILayout.Button("Leave Room"))
						{
							audio.clip = Button;
							audio.Play();
							StartCoroutine(buttonPress());
						}
						
						GUI.enabled = true;
					}
						
					else {
						
						if(GUILayout.Button("Leave Room"))
						{
							audio.clip = Button;
							audio.Play();
							StartCoroutine(buttonPress());
						}
					}
					
				}
				else{
			
				if(GUILayout.Button("Leave Room"))
				{
					audio.clip = Button;
					audio.Play();
					StartCoroutine(buttonPress());
				}
			}
		GUILayout.EndVertical();
		
		GUILayout.EndHorizontal();
		GUILayout.Space(10);
		
		// Cambia de PlayerList a WeaponList
		GUILayout.BeginHorizontal();

		// The Player List button is tinted green while the list is showing.
		if(playerList)
		{
			GUI.color = new Color(0, 20, 0, 0.6f);
		}
		else{
			GUI.color = Color.white;
		}
		
		if(GUILayout.Button("Player List", GUILayout.Width(135), GUILayout.Height(27)))
		{
			playerList = true;
			audio.clip = Button;
			audio.Play();
		}
		if(!playerList)
		{
			GUI.color = new Color(0, 20, 0, 0.6f);
		}
		else{
			GUI.color = Color.white;
		}
		
		GUILayout.EndHorizontal();

		GUILayout.Space(5);
		
		GUI.color = new Color(1f, 1f, 1f, 0.8f);
		scroll3 = GUILayout.BeginScrollView(scroll3, GUILayout.Width(480), GUILayout.Height(262));
		GUILayout.Label(" ", GUILayout.Height(5));
		
		#region DISPLAY BOX
		// When the player list is hidden, map buttons set selectedMap. The else-if chain registers
		// at most one button per call.
		if(!playerList) 
		{
						GUI.color = Color.white;
						
						GUILayout.Label ("Change Map", GUILayout.Height(20));
				
							// The indices 0 to 16 follow the button order and match the cases in
							// RestartServer.
							if(GUILayout.Button("4 Towers", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 0;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Lego Square", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 1;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Sniper", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 2;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Toon Castles", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 3;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Minecraft 4", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 4;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Lego Square 3", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 5;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Mansion", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 6;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Lego Square 4", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 7;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Infiltration", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 8;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Minecraft 2", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 9;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Orbita", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 10;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Minecraft 3", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 11;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Football", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 12;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Minecraft", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 13;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Vacation", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 14;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Lego Square 2", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 15;
								audio.clip = Button;
								audio.Play();
							}
							else if(GUILayout.Button("Toon Ramps", GUILayout.Width(135), GUILayout.Height(25)))
							{
								selectedMap = 16;
								audio.clip = Button;
								audio.Play();
							}
		}
		else{
			// TDM, CLASSIC and SNIPER list team_1 and then team_2 under their team names, with
			// kills, deaths and ping.
			if(gameMode == "TDM" ||gameMode == "CLASSIC" || gameMode == "SNIPER")
			{
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				GUI.color = new Color (1f, 1f, 0f, 0.8f);
				GUILayout.Label(team_1.teamName);
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				
				foreach (PhotonPlayer player in allPlayers)
				{
					if((string)player.customProperties["TeamName"] == team_1.teamName)
					{
						
						GUI.backgroundColor = Color.red;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUILayout.BeginHorizontal("box");
						
						GUILayout.Label(player.name, GUILayout.Width(150));
						GUILayout.Label("Kills: " + ((int)player.customProperties["Kills"]).ToString() + "", GUILayout.Width(115));
						GUILayout.Label("Deaths: " + ((int)player.customProperties["Deaths"]).ToString() + "", GUILayout.Width(115));
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("Ping: " + ((int)player.customProperties["Ping"]).ToString() + "");
						}
						
						GUILayout.EndHorizontal();
						}
						
					}
				// Muestra la lista de jugadores - Equipo azul
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				GUI.color = new Color (1f, 1f, 0f, 0.8f);
				GUILayout.Label(team_2.teamName);
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				foreach (PhotonPlayer player in allPlayers)
				{
					if((string)player.customProperties["TeamName"] == team_2.teamName)
					{
						
						GUI.backgroundColor = Color.blue;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUILayout.BeginHorizontal("box");
						
						GUILayout.Label(player.name, GUILayout.Width(150));
						GUILayout.Label("Kills: " + ((int)player.customProperties["Kills"]).ToString() + "", GUILayout.Width(115));
						GUILayout.Label("Deaths: " + ((int)player.customProperties["Deaths"]).ToString() + "", GUILayout.Width(115));
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("Ping: " + ((int)player.customProperties["Ping"]).ToString() + "");
						}
						
						GUILayout.EndHorizontal();
						}
					}
			}
			
			else if(gameMode == "BOMB")
			{
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				GUI.color = new Color (1f, 1f, 0f, 0.8f);
				GUILayout.Label("Soldiers");
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				
				foreach (PhotonPlayer player in allPlayers)
				{
					if((string)player.customProperties["TeamName"] == team_1.teamName)
					{
						
						GUI.backgroundColor = Color.blue;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUILayout.BeginHorizontal("box");
						
						GUILayout.Label(player.name, GUILayout.Width(150));
						GUILayout.Label("Kills: " + ((int)player.customProperties["Kills"]).ToString() + "", GUILayout.Width(115));
						GUILayout.Label("Deaths: " + ((int)player.customProperties["Deaths"]).ToString() + "", GUILayout.Width(115));
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("Ping: " + ((int)player.customProperties["Ping"]).ToString() + "");
						}
						
						GUILayout.EndHorizontal();
						}
						
					}
				// Muestra la lista de jugadores - Equipo azul
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				GUI.color = new Color (1f, 1f, 0f, 0.8f);
				GUILayout.Label("Terrorists");
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				foreach (PhotonPlayer player in allPlayers)
				{
					if((string)player.customProperties["TeamName"] == team_2.teamName)
					{
						
						GUI.backgroundColor = Color.red;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUILayout.BeginHorizontal("box");
						
						GUILayout.Label(player.name, GUILayout.Width(150));
						GUILayout.Label("Kills: " + ((int)player.customProperties["Kills"]).ToString() + "", GUILayout.Width(115));
						GUILayout.Label("Deaths: " + ((int)player.customProperties["Deaths"]).ToString() + "", GUILayout.Width(115));
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("Ping: " + ((int)player.customProperties["Ping"]).ToString() + "");
						}
						
						GUILayout.EndHorizontal();
						}
					}
			}
			
			else if(gameMode == "ZOMBIE")
			{
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				GUI.color = new Color (1f, 1f, 0f, 0.8f);
				GUILayout.Label("Zombies");
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				
				foreach (PhotonPlayer player in allPlayers)
				{
					if((string)player.customProperties["TeamName"] == team_1.teamName)
					{
						
						GUI.backgroundColor = Color.red;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUILayout.BeginHorizontal("box");
						
						GUILayout.Label(player.name, GUILayout.Width(150));
						GUILayout.Label("Kills: " + ((int)player.customProperties["Kills"]).ToString() + "", GUILayout.Width(115));
						GUILayout.Label("Deaths: " + ((int)player.customProperties["Deaths"]).ToString() + "", GUILayout.Width(115));
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("Ping: " + ((int)player.customProperties["Ping"]).ToString() + "");
						}
						
						GUILayout.EndHorizontal();
						}
						
					}
				// Muestra la lista de jugadores - Equipo azul
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				GUI.color = new Color (1f, 1f, 0f, 0.8f);
				GUILayout.Label("Humans");
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				foreach (PhotonPlayer player in allPlayers)
				{
					if((string)player.customProperties["TeamName"] == team_2.teamName)
					{
						
						GUI.backgroundColor = Color.blue;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUILayout.BeginHorizontal("box");
						
						GUILayout.Label(player.name, GUILayout.Width(150));
						GUILayout.Label("Kills: " + ((int)player.customProperties["Kills"]).ToString() + "", GUILayout.Width(115));
						GUILayout.Label("Deaths: " + ((int)player.customProperties["Deaths"]).ToString() + "", GUILayout.Width(115));
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("Ping: " + ((int)player.customProperties["Ping"]).ToString() + "");
						}
						
						GUILayout.EndHorizontal();
						}
					}
			}
			
			else
			{
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				GUI.color = new Color (1f, 1f, 0f, 0.8f);
				GUILayout.Label("All Players");
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				foreach (PhotonPlayer player in allPlayers)
				{
					// The fallback list shows every player who is not a spectator under All
					// Players. Kills and Deaths are drawn only once they are set.
					if((string)player.customProperties["TeamName"] != "Spectators")
					{
						GUI.backgroundColor = Color.black;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUILayout.BeginHorizontal("box");
						GUILayout.Label(player.name, GUILayout.Width(150));
						
						if(player.customProperties["Kills"] != null)
						{
							GUILayout.Label("Kills: " + ((int)player.customProperties["Kills"]).ToString() + "", GUILayout.Width(115));
							GUILayout.Label("Deaths: " + ((int)player.customProperties["Deaths"]).ToString() + "", GUILayout.Width(115));
						}
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("Ping: " + ((int)player.customProperties["Ping"]).ToString() + "");
						}
						
						GUILayout.EndHorizontal();
						}
					}
			}
			
			// Muestra la lista de espectadores
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace ();
			GUI.color = new Color (1f, 1f, 0f, 0.8f);
			GUILayout.Label("Spectators");
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal();
			foreach (PhotonPlayer player in allPlayers)
			{
				// Spectators are always listed last, with name and ping only.
				if((string)player.customProperties["TeamName"] == "Spectators")
				{
						GUI.backgroundColor = Color.black;
				
						if(PhotonNetwork.player.name == player.name)
						{
							GUI.color = Color.white;
						}
						
						else{
							GUI.color = Color.white;
						}
						
						GUILayout.BeginHorizontal("box");
						GUILayout.Label(player.name);
						
						GUILayout.FlexibleSpace();
						
						if(player.customProperties["Ping"] != null)
						{
							GUILayout.Label("Ping: " + ((int)player.customProperties["Ping"]).ToString() + "");
						}
						
						GUILayout.EndHorizontal();
				}
			}
		}
		
		GUILayout.EndScrollView();
		#endregion
	}

	// -------------------- RESTART SERVER ------------------------ \\
	void RestartServer()
	{
		// Turns selectedMap into a player cap taken from maxPlayersOptions. For example, map 0
		// uses index 10 and map 10 uses index 5. A selectedMap above 16 leaves maxPlayers
		// unchanged.
		if(selectedMap == 0)
		{
			maxPlayers = maxPlayersOptions[10];
		}
		else if(selectedMap == 1)
		{
			maxPlayers = maxPlayersOptions[6];
		}
		else if(selectedMap == 2)
		{
			maxPlayers = maxPlayersOptions[6];
		}
		else if(selectedMap == 3)
		{
			maxPlayers = maxPlayersOptions[8];
		}
		else if(selectedMap == 4)
		{
			maxPlayers = maxPlayersOptions[8];
		}
		else if(selectedMap == 5)
		{
			maxPlayers = maxPlayersOptions[6];
		}
		else if(selectedMap == 6)
		{
			maxPlayers = maxPlayersOptions[6];
		}
		else if(selectedMap == 7)
		{
			maxPlayers = maxPlayersOptions[6];
		}
		else if(selectedMap == 8)
		{
			maxPlayers = maxPlayersOptions[7];
		}
		else if(selectedMap == 9)
		{
			maxPlayers = maxPlayersOptions[8];
		}
		else if(selectedMap == 10)
		{
			maxPlayers = maxPlayersOptions[5];
		}
		else if(selectedMap == 11)
		{
			maxPlayers = maxPlayersOptions[6];
		}
		else if(selectedMap == 12)
		{
			maxPlayers = maxPlayersOptions[8];
		}
		else if(selectedMap == 13)
		{
			maxPlayers = maxPlayersOptions[8];
		}
		else if(selectedMap == 14)
		{
			maxPlayers = maxPlayersOptions[6];
		}
		else if(selectedMap == 15)
		{
			maxPlayers = maxPlayersOptions[7];
		}
		else if(selectedMap == 16)
		{
			maxPlayers = maxPlayersOptions[6];
		}
	}
	// -------------------- WEAPONS PACK FUNCTION ------------------------ \\
	void WeaponsPackFunction()
	{
	}
	
	// -------------------- RESOLUTIONS ------------------------ \\
	void Resolutions()
	{
		// GUILayout version of the resolution picker. A click stores the index and applies it at
		// once only in fullscreen.
		GUI.color = new Color(1f,1f,1f,0.8f);
		GUILayout.BeginVertical();
		GUILayout.Label("Resolution");
		scroll = GUILayout.BeginScrollView(scroll, GUILayout.Width(137), GUILayout.Height(131));
		GUILayout.BeginVertical();
		for (int i = 0; i < resolutions.Length; i++)
		{
			if(resolutions[i].width == Screen.width && resolutions[i].height == Screen.height)
			{
				GUI.color = new Color(0f, 20f, 20f, 0.6f);
			}
			else{
				GUI.color = new Color(20f, 20f, 20f, 0.6f);
			}
			
			if(GUILayout.Button(resolutions[i].width + " x " + resolutions[i].height))
			{
				resolutionIndex = i;
				
				if(Screen.fullScreen)
				{
					Screen.SetResolution(resolutions[resolutionIndex].width, resolutions[resolutionIndex].height, true);
				}
			}
		}
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
	}
	
	// -------------------- EFFECTS ------------------------ \\
	void EffectsWindow()
	{
		// Draws a Bloom Effect label and an Enable button in their own vertical group.
		GUILayout.BeginVertical();
		GUI.color = Color.white;
		GUILayout.Label("Bloom Effect", GUILayout.Height(20));
		if(GUILayout.Button("Enable", GUILayout.Width(90), GUILayout.Height(25)))
		{
				
		}
		GUILayout.EndVertical();
	}
	
	// -------------------- QUALITY ------------------------ \\
	void QualityWindow()
	{
			// Bloom and fullscreen toggles driven by isBloomEnabled and isFullscreen. While bloom
			// is on, the room camera effects are enabled on every call.
			GUILayout.BeginVertical();
			GUI.color = new Color (1f,1f,1f,0.6f);
			GUILayout.Label("Bloom Effect", GUILayout.Height(20));
			// Clicking writes bloomSelect to PlayerPrefs and switches the Camera2 effects as well,
			// so an object tagged Camera2 has to exist at that moment.
			if(isBloomEnabled)
			{
				roomCamera.GetComponent<FastBloom>().enabled = true;
				roomCamera.GetComponent<ColorCorrectionCurves>().enabled = true;
				
				if(bloomSelect == "Bloom Effect Enabled") {
				GUI.color = new Color(0f,1f,0f,0.6f);
				}
				if(GUILayout.Button("Enabled", GUILayout.Width(130), GUILayout.Height(25)))
				{
					PlayerPrefs.SetString("bloomSelect", "Bloom Effect Disabled");
					isBloomEnabled = false;
					bloomSelect= PlayerPrefs.GetString("bloomSelect");
					
					roomCamera.GetComponent<FastBloom>().enabled = false;
					roomCamera.GetComponent<ColorCorrectionCurves>().enabled = false;
					GameObject.FindGameObjectWithTag("Camera2").GetComponent<ColorCorrectionCurves>().enabled = false;
					GameObject.FindGameObjectWithTag("Camera2").GetComponent<FastBloom>().enabled = false;
				}
			}
			else
			{
				roomCamera.GetComponent<ColorCorrectionCurves>().enabled = false;
				roomCamera.GetComponent<FastBloom>().enabled = false;
				
				if(GUILayout.Button("Disabled", GUILayout.Width(130), GUILayout.Height(25)))
				{
					PlayerPrefs.SetString("bloomSelect", "Bloom Effect Enabled");
					isBloomEnabled = true;
					bloomSelect= PlayerPrefs.GetString("bloomSelect");
					
					roomCamera.GetComponent<ColorCorrectionCurves>().enabled = true;
					roomCamera.GetComponent<FastBloom>().enabled = true;
					GameObject.FindGameObjectWithTag("Camera2").GetComponent<FastBloom>().enabled = true;
					GameObject.FindGameObjectWithTag("Camera2").GetComponent<ColorCorrectionCurves>().enabled = true;
				}
			}
			GUI.color = new Color (1f,1f,1f,0.6f);
			GUILayout.Label("Fullscreen", GUILayout.Height(20));
			// The Enabled button turns green only when FullscreenSelect holds the exact enabled
			// string. Turning fullscreen on also applies the chosen resolution.
			if(isFullscreen)
			{
				if(FullscreenSelect == "Fullscreen Enabled") {
				GUI.color = new Color(0f,1f,0f,0.6f);
				}
				if(GUILayout.Button("Enabled", GUILayout.Width(130), GUILayout.Height(25)))
				{
					if(Screen.fullScreen)
					{
						Screen.fullScreen = false;
					}

					Debug.Log("Fullscreen Disabled");
					
					PlayerPrefs.SetString("FullscreenSelect", "Fullscreen Disabled");
					isFullscreen = false;
					
				}
			}
			else
			{
				if(GUILayout.Button("Disabled", GUILayout.Width(130), GUILayout.Height(25)))
				{
					if(!Screen.fullScreen)
					{
						Screen.fullScreen = !Screen.fullScreen;
						Screen.SetResolution(resolutions[resolutionIndex].width, resolutions[resolutionIndex].height, true);
					}
					
					Debug.Log("Fullscreen Enabled");
					
					PlayerPrefs.SetString("FullscreenSelect", "Fullscreen Enabled");
					isFullscreen = true;
				}
			}
			GUI.color = new Color (1f,1f,1f,0.6f);
			GUILayout.EndVertical();
	}
	
	// -------------------- FADE SCREEN ------------------------ \\
	void FadeScreen()
	{
		// Draws only while fadeDir is 1. Each call adds 15 times deltaTime, clamped to 1. At 60
		// fps that is 0.25 per call, so the overlay is opaque after four calls, and the Loading
		// text is drawn on top of it.
		if(fadeDir == 1)
		{
			fadeValue += fadeDir * 15 * Time.deltaTime;
			fadeValue = Mathf.Clamp01(fadeValue);
			GUI.color = new Color(1f,1f,1f, fadeValue);
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), blackScreen);
			GUI.color = Color.white;
			GUI.Label(new Rect(Screen.width/2 - 38, Screen.height/2 - 20, 150, 25), "Loading...");
		}
	}
	
	// -------------------- RPC'S ========--> PUN  ------------------------ \\
	public void Death()
	{
		// Removes the local avatar if there is one. The player's TeamName stays as it is.
		if(Player)
		{
			PhotonNetwork.Destroy(Player);
		}
	}
	
	/// <summary>
	/// Destroys any avatar, reactivates EnableHelper and publishes the team name. It does not
	/// create a new avatar.
	/// </summary>
	public void SpawnHuman(string teamName)
	{
		if(Player)
		{
			PhotonNetwork.Destroy(Player);
		}
		
		// Habilita la vuelta a ejecutar el script EnableHelper
		enableHelper.SetActive(true);
		
		ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", teamName}};
	PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
		
		Debug.Log("Team 2");
	}
	
	/// <summary>
	/// Same steps as SpawnHuman: it destroys the avatar and publishes the team, without
	/// instantiating anything.
	/// </summary>
	public void SpawnZombie(string teamName)
	{
		if(Player)
		{
			PhotonNetwork.Destroy(Player);
		}
		
		// Habilita la vuelta a ejecutar el script EnableHelper
		enableHelper.SetActive(true);
		
		ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", teamName}};
	PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
	}
	
	/// <summary>
	/// Calls PhotonNetwork.Destroy without the null check that Death uses, so callers need Player
	/// to exist.
	/// </summary>
	public void DestroyPlayer()
	{
		PhotonNetwork.Destroy(Player);
	}
	
	/// <summary>
	/// Spawns at a random point from both teams' lists. A playerDonator of "true" takes priority
	/// over level; "Level 1" and any unmatched string use playerPrefab. The avatar is renamed after
	/// the Photon player.
	/// </summary>
	public void SpawnPlayerDMLevels()
	{
		int randomIndex;
		
		if (playerDonator == "true") {
		randomIndex = Random.Range(0, allSpawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevelDonator.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 1") {
		randomIndex = Random.Range(0, allSpawnPoints.Count);
		Player = PhotonNetwork.Instantiate(playerPrefab.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 2") {
		randomIndex = Random.Range(0, allSpawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel2.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 3") {
		randomIndex = Random.Range(0, allSpawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel3.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 4") {
		randomIndex = Random.Range(0, allSpawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel4.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 5") {
		randomIndex = Random.Range(0, allSpawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel5.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 6") {
		randomIndex = Random.Range(0, allSpawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel6.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else {
		randomIndex = Random.Range(0, allSpawnPoints.Count);
		Player = PhotonNetwork.Instantiate(playerPrefab.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		}
		
	}
	
	/// <summary>
	/// Same prefab choice as SpawnPlayerDMLevels, but it only uses team_1 spawn points.
	/// </summary>
	public void SpawnPlayer1Levels()
	{
		int randomIndex;
		
		if (playerDonator == "true") {
		randomIndex = Random.Range(0, team_1.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevelDonator.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 1") {
		randomIndex = Random.Range(0, team_1.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate(playerPrefab.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 2") {
		randomIndex = Random.Range(0, team_1.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel2.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 3") {
		randomIndex = Random.Range(0, team_1.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel3.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 4") {
		randomIndex = Random.Range(0, team_1.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel4.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 5") {
		randomIndex = Random.Range(0, team_1.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel5.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 6") {
		randomIndex = Random.Range(0, team_1.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel6.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else {
		randomIndex = Random.Range(0, team_1.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate(playerPrefab.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		}
		
	}
	
	/// <summary>
	/// Same prefab choice again, spawning at a random team_2 point. Each branch draws its own index
	/// from the team_2 list.
	/// </summary>
	public void SpawnPlayer2Levels()
	{
		int randomIndex = Random.Range(0, allSpawnPoints.Count);
		
		if (playerDonator == "true") {
		randomIndex = Random.Range(0, team_2.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevelDonator.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 1") {
		randomIndex = Random.Range(0, team_2.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate(playerPrefab.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 2") {
		randomIndex = Random.Range(0, team_2.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel2.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 3") {
		randomIndex = Random.Range(0, team_2.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel3.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 4") {
		randomIndex = Random.Range(0, team_2.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel4.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 5") {
		randomIndex = Random.Range(0, team_2.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel5.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else if (playerLevel == "Level 6") {
		randomIndex = Random.Range(0, team_2.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate (NetworkPlayerLevel6.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		
		} else {
		randomIndex = Random.Range(0, team_2.spawnPoints.Count);
		Player = PhotonNetwork.Instantiate(playerPrefab.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
		Player.name = PhotonNetwork.player.name;
		}
		
	}
	
	/// <summary>
	/// Scratch array that Update reuses for its SpectCamera lookups.
	/// </summary>
	private GameObject[] gos;
	/// <summary>
	/// Main spawn path. It resets the melee flags, destroys any old avatar, publishes TeamName, and
	/// instantiates a prefab at a random spawn point chosen by team and mode. Any team name other
	/// than team_1's, Spectators included, takes the team_2 branch. It ends by hiding the room
	/// camera and, in CLASSIC and ZOMBIE, marking the player alive and starting the team-winner
	/// check.
	/// </summary>
	private void SpawnPlayer(string teamName)
	{
	
		// Both melee flags go back to "False". The team branches below then set exactly one of
		// them.
		PlayerPrefs.SetString("Knife_Prefs", "False");
		PlayerPrefs.SetString ("Cleaver_Prefs", "False");
		
		// The integer overload of Random.Range excludes the upper bound, so humanskins and
		// zombieskins fall between 1 and 3 and randomZ between 1 and 6. They are stored as floats
		// and compared with whole numbers.
		float humanskins = Random.Range(1, 4);
		float zombieskins = Random.Range(1, 4);
		float randomZ = Random.Range(1, 7);
		
		// Any previous avatar is removed before the new one is created, so the client never owns
		// two.
		if(Player)
		{
			PhotonNetwork.Destroy(Player);
		}
		
		// Habilita la vuelta a ejecutar el script EnableHelper
		enableHelper.SetActive(true);
		
		// The team is published before instantiating, so the team lists rebuilt in FixedUpdate
		// already count this player.
		ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", teamName}};
		PhotonNetwork.player.SetCustomProperties(setPlayerTeam);

		// Crea el player en el Team 1
		if(teamName == team_1.teamName)
		{
			
			// team_1 players get Cleaver_Prefs set to "True".
			PlayerPrefs.SetString ("Cleaver_Prefs", "True");
			// Team modes spawn at team_1 points. Moderators get the staff prefab; everyone else
			// gets a human skin from 1 to 3.
			if(gameMode == "TDM" || gameMode == "BOMB" || gameMode == "CLASSIC" || gameMode == "SNIPER")
			{
				
				if (IsModerator == "true")
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayerStaff1.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				
				else if (humanskins == 1)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer1.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (humanskins == 2)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer2.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (humanskins == 3)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer3.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else {
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer1.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
			}
			
			else if(gameMode == "ZOMBIE")
			{
				// In ZOMBIE, team_1 is the zombie side. randomZ picks one of the six zombie
				// prefabs.
				if (randomZ == 1)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkZombie1.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (randomZ == 2)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkZombie2.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (randomZ == 3)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkZombie3.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (randomZ == 4)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkZombie4.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (randomZ == 5)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkZombie5.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (randomZ == 6)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkZombie6.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else {
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_1.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkZombie1.name, team_1.spawnPoints[randomIndex].position, team_1.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				
			}
				
			else if(gameMode == "ROCKET" || gameMode == "DM")
			{
				
				
				// DM and ROCKET spawn at any point from both teams, with the staff prefab for
				// moderators and otherwise any of the six human skins.
				if (IsModerator == "true")
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, allSpawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayerStaff1.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				
				else if (randomZ == 1)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, allSpawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer1.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (randomZ == 2)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, allSpawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer2.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (randomZ == 3)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, allSpawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer3.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (randomZ == 4)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, allSpawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer4.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (randomZ == 5)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, allSpawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer5.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (randomZ == 6)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, allSpawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer6.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else {
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, allSpawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer1.name, allSpawnPoints[randomIndex].position, allSpawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
			}
				
				else{
					// Any other mode on team_1 loads the LeaveRoom scene instead of spawning.
					Application.backgroundLoadingPriority = ThreadPriority.High;
					Application.LoadLevelAsync("LeaveRoom");
				}
		}
		
		// Crea el player en el team 2
		else{
			
			// team_2 players get Knife_Prefs set to "True".
			PlayerPrefs.SetString ("Knife_Prefs", "True");
			// team_2 always spawns at team_2 points, in every mode, with the staff prefab for
			// moderators and skins 4 to 6 for everyone else.
			if (IsModerator == "true")
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_2.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayerStaff1.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				
			else if (humanskins == 1)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_2.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer4.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (humanskins == 2)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_2.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer5.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else if (humanskins == 3)
				{
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_2.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer6.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
				else {
					// Spawn del jugador al azar
				int randomIndex = Random.Range(0, team_2.spawnPoints.Count);
				Player = PhotonNetwork.Instantiate(NetworkPlayer4.name, team_2.spawnPoints[randomIndex].position, team_2.spawnPoints[randomIndex].rotation, 0);
				Player.name = PhotonNetwork.player.name;
				}
			
		}
		
		// Hides the room camera once an avatar exists. RoundEnded and the disconnect and leave
		// handlers turn it back on.
		roomCamera.SetActive(false);
		
		// CLASSIC and ZOMBIE mark the player alive and start the last-team-standing check 15
		// seconds later.
		if(gameMode == "CLASSIC" || gameMode == "ZOMBIE") {
			setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"IsAlive", true}};
		PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
		
		StartCoroutine(ClassicTeamWinnerStart());
		}
	}

	/// <summary>
	/// Sends Explode2 to every client in the room.
	/// </summary>
	public void Explode1() {
		photonView.RPC("Explode2", PhotonTargets.All);
		}
		
	/// <summary>
	/// Runs on every client. It sends Kill2 to the object tagged Explode3, and no error is raised
	/// if that object has no such method.
	/// </summary>
	[RPC]
	public void Explode2() {
		GameObject.FindWithTag ("Explode3").SendMessage ("Kill2", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Ends the round on each client that has not ended it yet. These are the same steps as the
	/// timer path, except that the bomb is not stopped.
	/// </summary>
	[RPC]
	public void WinnerStart()
	{
		if(!roundEnded)
		{
			StartCoroutine(RoundEnded());
			isPaused = false;
			roundEnded = true;
		}
	}
	
	/// <summary>
	/// Restarts the round on every client. The master publishes a fresh RefTime and zero scores,
	/// and every other client waits for that new RefTime before respawning.
	/// </summary>
	[RPC]
	public void StartFirstRound()
	{
		// Action
		StartCoroutine(Restart());
	}
	
	// Get the current DM
	private void ClassicTeamWinner()
	{
			// Check if DM is completed
			if(ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 || ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0)
			{
				// Called once a second. When either team list is empty, every client is told to
				// end the round and this client stops polling. The lists track team membership,
				// not IsAlive, so a team only empties when its players switch sides or leave.
				photonView.RPC("WinnerStart", PhotonTargets.All);
				CancelInvoke("ClassicTeamWinner");
			}
	}
	
	/// <summary>
	/// A 15 second grace period before polling starts. Every CLASSIC or ZOMBIE spawn starts one of
	/// these, and CancelInvoke by name stops all repeating calls of ClassicTeamWinner at once.
	/// </summary>
	IEnumerator ClassicTeamWinnerStart()
	{
		yield return new WaitForSeconds(15);
		InvokeRepeating("ClassicTeamWinner", 0f, 1f);
	}
	
	/// <summary>
	/// Publishes the new team without touching the avatar.
	/// </summary>
	private void SwapTeamClassic(string teamName)
	{
		// Cambia de equipo los players
		
		ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", teamName}};
		PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
		
	}
	
	/// <summary>
	/// Publishes the new team and tells the avatar to swap. Callers check that Player exists,
	/// because SendMessage is called on it.
	/// </summary>
	private void SwapTeams(string teamName)
	{
		// Cambia de equipo los players
		
		ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", teamName}};
		PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
		
		// The default SendMessage options require a receiver, so Unity logs an error if no
		// component on the avatar has a SwapTeams method.
		Player.SendMessage("SwapTeams");
		
	}
	
	/// <summary>
	/// Leaves the room and loads the LeaveRoom scene, but only while connected to Photon.
	/// </summary>
	void LeaveRoom()
	{
		if (PhotonNetwork.connected) {
		PhotonNetwork.LeaveRoom();
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync("LeaveRoom");
		}
	}
	
	// -------------------- COROUTINES & IENUMERATORS ------------------------ \\
	IEnumerator NoGM () {
	
	// Half a second after Awake, checks MapName against a fixed list. "4 Towers" and the other
	// listed names end the coroutine quietly. Any other name disconnects from Photon, loads the
	// ResourceNotFound scene and stores a message under resourceFound.
	yield return new WaitForSeconds (0.5f);
	// The empty branch lets "4 Towers" skip every check below it.
	if (MapName == "4 Towers") {
	
	} else {
		
		if (MapName == "Thunder Clap") {
		//Nothing	
		yield break;
		}
		
		if (MapName == "Byku") {
		//Nothing	
		yield break;
		}
		
		if (MapName == "Korv World") {
		//Nothing	
		yield break;
		}
		
		if (MapName == "Dead City") {
		//Nothing	
		yield break;
		}
		
		if (MapName == "Anubis") {
		//Nothing	
		yield break;
		}
		
		if (MapName == "Ultimate Fun") {
		//Nothing	
		yield break;
		}
	
	// Reached only by names that are not on the list above.
	PhotonNetwork.Disconnect();
		Application.backgroundLoadingPriority = ThreadPriority.High;
				Application.LoadLevelAsync("ResourceNotFound");
		
		PlayerPrefs.SetString("resourceFound", " Map not found. Play on game.example");
	
}
	}
	
	/// <summary>
	/// Stops Photon message dispatch so that no network messages are handled during the scene
	/// switch, starts the fade, waits one second, then loads the scene asynchronously.
	/// </summary>
	IEnumerator LoadMap(string sceneName)
	{
		PhotonNetwork.isMessageQueueRunning = false;
		fadeDir = 1;
		
		yield return new WaitForSeconds(1);
		
		Application.backgroundLoadingPriority = ThreadPriority.High;
		AsyncOperation async = Application.LoadLevelAsync(sceneName);
		
		
		
		yield return async;
		Debug.Log("Loading complete");
	}
	
	/// <summary>
	/// Photon callback on disconnect. It unpauses, restores the room camera and loads the LeaveRoom
	/// scene.
	/// </summary>
	void OnDisconnectedFromPhoton()
	{
		print("Disconnected from Photon");
		
		isPaused = false;
		
		roomCamera.SetActive(true);
		
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync("LeaveRoom");
	}
	
	/// <summary>
	/// Photon callback after leaving the room. It unpauses, restores the room camera and loads the
	/// LeaveRoom scene.
	/// </summary>
	void OnLeftRoom()
	{
		isPaused = false;	
		roomCamera.SetActive(true);
		
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.LoadLevelAsync("LeaveRoom");
	}
	
	/// <summary>
	/// The integer Random.Range excludes 9, so the logged value is between 1 and 8.
	/// </summary>
	public void ZombieRandom()
	{
		float randomZombie = Random.Range(1, 9);
		Debug.Log(randomZombie);
	}
	
	/// <summary>
	/// If fewer than 2 mouse-held physics steps were counted since the last call, a player who is
	/// not a spectator is sent to the Reconnect scene. The counter is reset on every call, so each
	/// call measures only the time since the previous one.
	/// </summary>
	public void Afk () {
		
		if (keys < 2) {		   	
		if ((string)PhotonNetwork.player.customProperties["TeamName"] == "Spectators") {
			} else {
			Application.backgroundLoadingPriority = ThreadPriority.High;
			Application.LoadLevelAsync("Reconnect");
			}
			}
			
			keys = 0;
	}
	
	
	/// <summary>
	/// Raises the WinnerBug counter stored in PlayerPrefs once per invoke, then mirrors it into the
	/// field.
	/// </summary>
	public void checkWinnerBugF() {

			PlayerPrefs.SetInt("WinnerBug", PlayerPrefs.GetInt("WinnerBug") + 1);
			WinnerBug = PlayerPrefs.GetInt("WinnerBug");
			Debug.Log(WinnerBug);
			
			// The tenth tick, about ten seconds after the round ended, leaves the room unless
			// Restart has already cancelled the invoke.
			if (WinnerBug == 10) {
				StartCoroutine(buttonPress());
			}
		
	}
	
	
	
	/// <summary>
	/// Loops forever, once per second. While referenceTime is still 0 it counts seconds, and the
	/// sixth counted second leaves the room.
	/// </summary>
	IEnumerator checkConnection() {
			while (true) {
				if (referenceTime == 0) {
						intentos = intentos + 1;
						if (intentos == 6) {
							StartCoroutine(buttonPress());
						}
						}
				yield return new WaitForSeconds(1);
			}
		}
	
	/// <summary>
	/// Replaces playerDonator with the server's reply text when the request succeeds.
	/// </summary>
	IEnumerator displayDonator(WWW w6)
    {
        yield return w6;
        if (w6.error == null)
        {
        	playerDonator = w6.text;
        }
    }
	
	
	/// <summary>
	/// On success, shows the score and maps a numeric reply to a level. Each threshold test
	/// overwrites the one before it, so a score of 2500 passes the 1000 and 2000 tests and ends at
	/// Level 3. A score of exactly 1000 matches no test and leaves the level unchanged. A
	/// non-numeric reply changes only the score message.
	/// </summary>
	IEnumerator displayUserFunc(WWW w2)
    {
        yield return w2;

        if (w2.error == null)
        {
           message2="Score: "+w2.text;
           if (int.TryParse(w2.text, out playerScore)) {
   					//successful parsing
   					if (playerScore < 1000) {
           message3=playerName+"   Level 1";
           playerLevel = "Level 1";
   					}
   					if (playerScore > 1000) {
           message3=playerName+"   Level 2";
           playerLevel = "Level 2";
   					}
   					if (playerScore > 2000) {
           message3=playerName+"   Level 3";
           playerLevel = "Level 3";
   					}
   					if (playerScore > 5000) {
           message3=playerName+"   Level 4";
           playerLevel = "Level 4";
   					}
   					if (playerScore > 10000) {
           message3=playerName+"   Level 5";
           playerLevel = "Level 5";
   					}
   					if (playerScore > 20000) {
           message3=playerName+"   Level 6";
           playerLevel = "Level 6";
   					}
      			}

           
           
        }else{
             message2 = "Score Error";
             }

    }
	
	
	/// <summary>
	/// Marks the player as logged in only when the reply equals the success string exactly. Any
	/// other reply, or a network error, shows a login error.
	/// </summary>
	IEnumerator login(WWW w)
    {
        yield return w;

        if (w.error == null)
        {

            if (w.text == ("login-SUCCESS"))
            {
            isLogged = true;
            message3="Login Correct..";
            Debug.Log("Logged");
            }
            else
            {
                Debug.Log("Not Logged");
                message3 = "Login Error";
                message2 = "Loading..";
            }
                
				
            }else{
	          message3 = "Login Error";
              message2 = "Loading..";
        		}
    }
	
	/// <summary>
	/// Applies bloomSelect to the Camera2 effects. "Bloom Effect Disabled" turns both effects off
	/// and any other value turns them on. Camera2 has to exist when this runs.
	/// </summary>
	IEnumerator BloomActive() {
	yield return new WaitForSeconds(0);
	isBloomEnabled=true;
	if (bloomSelect == "Bloom Effect Disabled") {
					isBloomEnabled = false;
					GameObject.FindGameObjectWithTag("Camera2").GetComponent<ColorCorrectionCurves>().enabled = false;
					GameObject.FindGameObjectWithTag("Camera2").GetComponent<FastBloom>().enabled = false;
				}
				else {
					isBloomEnabled = true;
					GameObject.FindGameObjectWithTag("Camera2").GetComponent<ColorCorrectionCurves>().enabled = true;
					GameObject.FindGameObjectWithTag("Camera2").GetComponent<FastBloom>().enabled = true;
				}
	}
	
	/// <summary>
	/// The same pattern for color correction alone, keyed on ColorCorrectionSelect.
	/// </summary>
	IEnumerator ColorCorrectionActive() {
	yield return new WaitForSeconds(0);
	isColorCorrection=true;
	if (ColorCorrectionSelect == "Color Correction Effect Disabled") {
					isColorCorrection = false;
					GameObject.FindGameObjectWithTag("Camera2").GetComponent<ColorCorrectionCurves>().enabled = false;
				}
				else {
					isColorCorrection = true;
					GameObject.FindGameObjectWithTag("Camera2").GetComponent<ColorCorrectionCurves>().enabled = true;
				}
	}
	
	/// <summary>
	/// Waits 0.15 seconds, then loads the LeaveRoom scene. The leave buttons play the click sound
	/// just before calling this.
	/// </summary>
	IEnumerator buttonPress()
    {
       yield return new WaitForSeconds(0.15f);
			Application.backgroundLoadingPriority = ThreadPriority.High;
			Application.LoadLevelAsync("LeaveRoom");
    }
	
	/// <summary>
	/// Same scene load, but after four seconds.
	/// </summary>
	IEnumerator forcebuttonPress()
    {
       yield return new WaitForSeconds(4);
			Application.backgroundLoadingPriority = ThreadPriority.High;
			Application.LoadLevelAsync("LeaveRoom");
    }
	/// <summary>
	/// After 0.15 seconds, checks the team lists. If both are empty, the player spawns on team_1.
	/// If exactly one player is in the room, it publishes team_1 and sends StartFirstRound, so the
	/// round begins with two players and Restart spawns this client. With any other counts it only
	/// records the choice, which applies at the next round end.
	/// </summary>
	IEnumerator FirstPlayerSpawn1() {
	yield return new WaitForSeconds(0.15f);
	
	if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0) {
	ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_1.teamName}};
					PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
					SpawnPlayer(team_1.teamName);
	}
	// The lists have not been rebuilt since the spawn above, so after an empty-room spawn this
	// test still sees 0 and 0 and does not fire.
	if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 1 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0 ||
						ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 1) {
						ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_1.teamName}};
						PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
						
						photonView.RPC("StartFirstRound", PhotonTargets.All);
					}
	teamSelected = "Team 1";
	}
	
	/// <summary>
	/// Mirror of FirstPlayerSpawn1 for team_2, with teamSelected set to "Team 2".
	/// </summary>
	IEnumerator FirstPlayerSpawn2() {
	yield return new WaitForSeconds(0.15f);
	
	if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0) {
	ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_2.teamName}};
					PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
					SpawnPlayer(team_2.teamName);
	}
	if (ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 1 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 0 ||
						ClassicallPlayersWHOHAVESPAWNED_TEAM_A.Count == 0 && ClassicallPlayersWHOHAVESPAWNED_TEAM_B.Count == 1) {
						ExitGames.Client.Photon.Hashtable setPlayerTeam = new ExitGames.Client.Photon.Hashtable(){{"TeamName", team_2.teamName}};
						PhotonNetwork.player.SetCustomProperties(setPlayerTeam);
						
						photonView.RPC("StartFirstRound", PhotonTargets.All);
					}
	teamSelected = "Team 2";
	}
	
	/// <summary>
	/// Waits 0.15 seconds after Awake, then switches to fullscreen at the chosen resolution if the
	/// saved preference is "Enabled" and the screen is windowed.
	/// </summary>
	IEnumerator fullScreenF()
    {
       yield return new WaitForSeconds(0.15f);
			FullScreen= PlayerPrefs.GetString("FullScreen");
		if (FullScreen == "Enabled" && !Screen.fullScreen) {
			Screen.fullScreen = !Screen.fullScreen;
			Screen.SetResolution(resolutions[resolutionIndex].width, resolutions[resolutionIndex].height, true);
		}
    }
	
	/// <summary>
	/// Stores the server's registered-player total for the moderator panel. On error, it keeps
	/// showing the "Loading.." text.
	/// </summary>
	IEnumerator DisplayTotalPlayers(WWW w2)
    {
        yield return w2;
        if (w2.error == null)
        {
            TotalPlayers = w2.text;
        }
    }
	
	
	/// <summary>
	/// Waits for the score upload. On success it writes "0" into the kills pref; on failure it
	/// writes the same count back, so that count is uploaded again at the next round end.
	/// </summary>
	IEnumerator addscoreFunc(WWW w)
    {
        yield return w;

        if (w.error == null)
        {
            Debug.Log(kills + " Saved");
            PlayerPrefs.SetString("kills", "0");
        }else{
            Debug.Log(kills + " not saved: " + w.error);
            PlayerPrefs.SetString("kills", kills);
        }

    }
}
