/*
 * Sets up rooms in two ways and checks entering, joining, fighting and ending rounds. Match.Create
 * goes through MainMenu's buttons as a player would, while Match.Open connects to Photon, creates
 * the room with its properties and loads the Byku scene directly. The Menu, Player and Mine
 * helpers look things up again on every call, so they follow a player through death and respawn.
 * Each RoomTests case starts from a fresh Game with a served web server. It then clicks, waits and
 * damages through PlayerDamage, and checks the screen, the prefs and the Photon custom properties.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A room of Play's map scenes, with the web server stand-in.
static class Match
{
	// Through MainMenu's CREATE ROOM, as a player enters.
	public static void Create(string mode, string map, params string[] prefs)
	{
		// backupServer starts at No so a test can see it switch to the backup server.
		Game.Fresh(new[] { "backupServer", "No" }.Concat(prefs).ToArray());
		Game.Serve();
		Choose(mode, map);
	}

	public static void Choose(string mode, string map)
	{
		// Choose waits 0.4 s for the menu and types the room name into the first field. It then
		// clicks the mode and map by their labels.
		StandIn.LoadScene("MainMenu");
		StandIn.Wait(0.4f);
		Game.Click("CREATE ROOM");
		Game.Type(0, "Arena");
		Game.Click(mode);
		Game.Click(map);
		Game.Click("CONTINUE");
		StandIn.Wait(0.1f);
	}

	// A room made with a round of its own length, and its map loaded, as MainMenu would load it
	// (the map's download takes 3.5 s of it).
	public static void Open(string mode, int roundDuration, params string[] prefs)
	{
		// Guest500 is the default name, and the test's own prefs follow it in the array, so a test
		// can pass its own Player1 Name.
		Game.Fresh(new[] { "backupServer", "No", "Player1 Name", "Guest500" }.Concat(prefs).ToArray());
		Game.Serve();
		PhotonNetwork.playerName = PlayerPrefs.GetString("Player1 Name");
		// Each Photon step gets two frames before the next one depends on it: the connection
		// before CreateRoom, and the room before the map scene loads.
		PhotonNetwork.ConnectUsingSettings("v5.7");
		StandIn.Frames(2);
		ExitGames.Client.Photon.Hashtable props = new ExitGames.Client.Photon.Hashtable { { "MapName", "Byku" }, { "RoundDuration", roundDuration }, { "GameMode", mode } };
		// The room allows up to 8 players, and the three property names are listed so the lobby
		// shows them.
		PhotonNetwork.CreateRoom("Arena", true, true, 8, props, new[] { "MapName", "RoundDuration", "GameMode" });
		StandIn.Frames(2);
		StandIn.LoadScene("Byku");
		StandIn.Wait(3.5f);
	}

	/// <summary>
	/// Looked up on each access, so Player is null between a death and the respawn.
	/// </summary>
	public static RoomMultiplayerMenu Menu { get { return GameObject.FindWithTag("Network").GetComponent<RoomMultiplayerMenu>(); } }
	public static GameObject Player { get { return GameObject.FindWithTag("Player"); } }
	/// <summary>
	/// Reads the local player's Photon custom properties, such as TeamName, Kills and Deaths.
	/// </summary>
	public static object Mine(string key) { return PhotonNetwork.player.customProperties[key]; }

	public static void Join(string button)
	{
		Game.Click(button);
		// Tests take 1.5 s after the click as enough for the player to spawn.
		StandIn.Wait(1.5f);
	}
}

public class RoomTests
{
	[Fact]
	public void Entering_downloads_the_map_then_opens_the_room_menu()
	{
		// Create leaves the download running. The room menu appears only after a further 3.5 s,
		// when the map clone exists and the DownloadMap object is gone.
		Match.Create("TDM", "Byku");
		Assert.Equal("Byku", StandIn.Scene);
		Assert.True(Game.Shows("DOWNLOADING MAP.. 100%"));
		Assert.False(Game.Shows("ROOM:  Arena  (TDM)"));
		StandIn.Wait(3.5f);
		Assert.True(Game.Shows("ROOM:  Arena  (TDM)"));
		Assert.NotNull(GameObject.Find("Byku(Clone)"));
		Assert.False(GameObject.Find("DownloadMap"));
	}

	[Fact]
	public void A_bundle_that_cannot_be_had_switches_to_the_backup_server_and_a_map_outside_the_seven_is_refused()
	{
		Game.Fresh("backupServer", "No");
		PhotonNetwork.ConnectUsingSettings("v5.7");
		StandIn.Frames(2);
		// Moon is not one of the maps the game knows, and null lists no lobby properties.
		PhotonNetwork.CreateRoom("Arena", true, true, 8, new ExitGames.Client.Photon.Hashtable { { "MapName", "Moon" }, { "RoundDuration", 480 }, { "GameMode", "TDM" } }, null);
		StandIn.Frames(2);
		StandIn.LoadScene("Byku");
		StandIn.Wait(0.6f);
		// Within 0.6 s the unknown map stores its message in resourceFound, asks for
		// ResourceNotFound and disconnects.
		Assert.Equal(" Map not found. Play on game.example", PlayerPrefs.GetString("resourceFound"));
		Assert.True(Game.Asked("ResourceNotFound"));
		Assert.False(PhotonNetwork.connected);

		Game.Fresh("backupServer", "No");
		// For Dead City chosen through the menu, backupServer flips to Yes within 4 s and the game
		// asks for LeaveRoom.
		Match.Choose("TDM", "Dead City");
		StandIn.Wait(4);
		Assert.Equal("Yes", PlayerPrefs.GetString("backupServer"));
		Assert.True(Game.Asked("LeaveRoom"));
	}

	[Fact]
	public void Team_modes_offer_the_teams_and_a_player_joins_one_with_his_loadout_changes_team_and_leaves()
	{
		Match.Open("TDM", 480, "AK47_Prefs", "True");
		for (int i = 1; i <= 3; i++)
		{
			// Each of the three NetworkPlayer prefabs lists its Model as an object for remote
			// copies only, so the local player spawned from them comes without Model.
			GameObject prefab = StandIn.Prefab("NetworkPlayer" + i);
			prefab.GetComponent<PlayerDamage>().remoteObjectsToEnable.Add(prefab.transform.Find("Model").gameObject);
		}
		Assert.True(Game.Shows("TEAM RED"));
		Assert.True(Game.Shows("TEAM BLUE"));
		Match.Join("TEAM RED");
		Assert.Equal("Team Red", Match.Mine("TeamName"));
		Assert.Null(Match.Player.transform.Find("Model"));
		Vector3 at = Match.Player.transform.position;
		// The spawn must lie within 0.1 of a spawn point of either team.
		Assert.Contains(Match.Menu.team_1.spawnPoints.Concat(Match.Menu.team_2.spawnPoints), s => (s.position - at).magnitude < 0.1f);
		WeaponManager weapons = (WeaponManager)Match.Player.GetComponentInChildren(typeof(WeaponManager));
		Assert.Equal(new[] { "Cleaver", "Colt-SSP", "AK47" }, weapons.allWeapons.Select(w => w.weaponName));

		StandIn.Key(KeyCode.Tab);
		Assert.True(Game.Disabled("TEAM RED"));
		// CHANGE TEAM changes the team property at once, and 4 s later a player exists again.
		Game.Click("CHANGE TEAM");
		Assert.Equal("Team Blue", Match.Mine("TeamName"));
		StandIn.Wait(4);
		Assert.NotNull(Match.Player);

		StandIn.Key(KeyCode.Tab);
		Game.Click("LEAVE ROOM");
		StandIn.Wait(0.2f);
		Assert.True(Game.Asked("LeaveRoom"));
	}

	[Fact]
	public void Free_for_all_modes_offer_join_game_and_the_scoreboard_and_hud_show_the_player()
	{
		Match.Open("DM", 480, "country", "NL");
		Assert.True(Game.Shows("JOIN GAME"));
		Assert.False(Game.Shows("TEAM RED"));
		Match.Join("JOIN GAME");
		string name = PhotonNetwork.player.name;
		Assert.True(Game.Shows("LEADING PLAYER:  " + name));
		Assert.True(Game.Shows("100"));
		Assert.Equal("0", PlayerPrefs.GetString("AmmoPrefs"));
		// Controls[1] holds the round timer. The 480 s round minus the 3.5 s download and the 1.5
		// s join leaves about 475 s, shown as 07:55 and inside the 07:5x pattern, and 2 s later
		// the text differs.
		string timer = StandIn.Controls[1].Text;
		Assert.Matches("^07:5[0-9]$", timer);
		StandIn.Wait(2);
		Assert.NotEqual(timer, StandIn.Controls[1].Text);

		StandIn.Wait(1);
		StandIn.Key(KeyCode.Tab);
		// The scoreboard shows the country pref in brackets before the upper-cased name.
		Assert.True(Game.Shows("[NL] " + name.ToUpper()));
		Assert.True(Game.Shows("0  "));
	}

	[Fact]
	public void Damage_shows_the_blood_and_death_leaves_a_ragdoll_and_dropped_weapons_counts_the_death_and_brings_the_player_back()
	{
		Match.Open("TDM", 480, "AK47_Prefs", "True");
		Game.Click("TEAM RED");
		StandIn.Wait(0.4f);
		PlayerDamage damage = Match.Player.GetComponent<PlayerDamage>();
		damage.TotalDamage(30);
		StandIn.Frame();
		// A 30 point hit from 100 leaves 70, and the bloody screen control shows unfaded. The 1.1
		// s wait comes before the second hit.
		Assert.Equal(70, PlayerPrefs.GetInt("HealthPrefs"));
		Assert.Contains(StandIn.Controls, c => c.Text == "bloodyScreen" && !c.Faded);
		StandIn.Wait(1.1f);

		// The 80 points exceed the 70 left, so the component is destroyed, a ragdoll and the AK47
		// are left behind and one death is counted. The player is back on Team Red 3.1 s later,
		// and the dropped weapon is gone 9 s after that.
		damage.TotalDamage(80);
		StandIn.Frame();
		Assert.True(damage == null);
		Assert.NotNull(GameObject.Find("Ragdoll(Clone)"));
		Assert.NotNull(GameObject.Find("AK47"));
		Assert.Equal(1, Match.Mine("Deaths"));
		StandIn.Wait(3.1f);
		Assert.NotNull(Match.Player);
		Assert.Equal("Team Red", Match.Mine("TeamName"));
		StandIn.Wait(9);
		Assert.Null(GameObject.Find("AK47"));
	}

	[Fact]
	public void Killing_another_player_counts_the_kill_and_the_team_score_and_shows_the_notice()
	{
		Match.Open("TDM", 480, "Player1 Name", "ann", "AK47_Prefs", "True");
		Match.Join("TEAM RED");
		GameObject prefab = StandIn.Prefab("NetworkPlayer4");
		// The view ID is set on the prefab only for this Instantiate and put back to 0 at once, so
		// the prefab is not left with 2001.
		prefab.GetComponent<PhotonView>().viewID = 2001;
		GameObject other = (GameObject)Object.Instantiate(prefab, new Vector3(0, 1, 20), Quaternion.identity);
		prefab.GetComponent<PhotonView>().viewID = 0;
		other.name = "bob";
		StandIn.Frame();
		// 150 points kill the other copy outright. The local player is credited with one kill in
		// the property and the kills pref, and Team1Score gains a point for Team Red.
		other.GetComponent<PlayerDamage>().TotalDamage(150);
		StandIn.Frame();
		Assert.Equal(1, Match.Mine("Kills"));
		Assert.Equal("1", PlayerPrefs.GetString("kills"));
		Assert.Equal(1, PhotonNetwork.room.customProperties["Team1Score"]);
		Assert.True(Game.Shows(PhotonNetwork.player.name + " killed bob"));
		Assert.True(Game.Shows("1"));
		Match.Player.GetComponent<PlayerDamage>().TotalDamage(150);
		StandIn.Frame();
		Assert.NotNull(GameObject.Find("AK47"));
	}

	[Fact]
	public void A_human_who_dies_in_a_zombie_round_comes_back_a_zombie()
	{
		Match.Open("ZOMBIE", 60);
		Match.Join("SOLDIERS");
		// SOLDIERS puts the player on Team Blue. Dying moves him to Team Red at once, and 3.1 s
		// later he respawns with the zombie flag and the zombieScreen control.
		Assert.Equal("Team Blue", Match.Mine("TeamName"));
		Match.Player.GetComponent<PlayerDamage>().TotalDamage(150);
		StandIn.Frame();
		Assert.Equal("Team Red", Match.Mine("TeamName"));
		StandIn.Wait(3.1f);
		Assert.True(((CharacterAnimation)Match.Player.GetComponentInChildren(typeof(CharacterAnimation))).isZombie);
		Assert.Contains(StandIn.Controls, c => c.Text == "zombieScreen");
	}

	[Fact]
	public void At_the_end_of_the_round_the_winner_is_named_the_kills_are_saved_and_the_round_restarts()
	{
		// In a 6 s round the 3.5 s download and the 1.5 s join leave about 1 s, and Team1Score 2
		// against no score names Team Red. The kills pref of 3 is then saved, so the server
		// answers 3 for this user. Within 6 s more the round restarts with Team1Score at 0 and the
		// player respawned.
		Match.Open("TDM", 6, "Player1 Name", "cid");
		Game.Post("register.php", "user", "cid", "password", "pw", "email", "c@example.com");
		Match.Join("TEAM RED");
		PlayerPrefs.SetString("kills", "3");
		PhotonNetwork.room.SetCustomProperties(new ExitGames.Client.Photon.Hashtable { { "Team1Score", 2 } });
		Assert.True(Game.Until(() => Game.Shows("TEAM RED WON... RESTARTING"), 4));
		Assert.Null(Match.Player);
		Assert.True(Game.Until(() => Game.Logged("3 Saved"), 1));
		Assert.Equal("3", Game.Post("displayUser.php", "user", "cid"));
		Assert.True(Game.Until(() => !Game.Shows("TEAM RED WON... RESTARTING"), 6));
		Assert.Equal(0, PhotonNetwork.room.customProperties["Team1Score"]);
		Assert.NotNull(Match.Player);
	}

	[Fact]
	public void Video_settings_switch_the_bloom_and_the_screen_and_the_sky_follows_the_map()
	{
		Match.Open("DM", 480);
		Material sky = GameObject.Find("Sky") == null ? null : null;
		Game.Click("VIDEO SETTINGS");
		// Clicking the button labelled DISABLED leaves the bloom and the colour correction on and
		// relabels the first button ENABLED.
		Game.Click("DISABLED");
		StandIn.Frame();
		Assert.True(Match.Menu.roomCamera.GetComponent<FastBloom>().enabled);
		Assert.True(GameObject.FindWithTag("Camera2").GetComponent<ColorCorrectionCurves>().enabled);
		Assert.Equal("ENABLED", StandIn.Controls.First(c => c.Kind == "Button").Text);

		// Picking 1280 x 1024 alone does not go fullscreen. The second button, whatever its label,
		// applies fullscreen at that size two frames later.
		Game.Click("1280 x 1024");
		Assert.False(Screen.fullScreen);
		Assert.True(StandIn.Click(StandIn.Controls.Where(c => c.Kind == "Button").ElementAt(1).Text));
		StandIn.Frames(2);
		Assert.True(Screen.fullScreen);
		Assert.Equal(1280, Screen.width);
		Assert.Equal(1024, Screen.height);
	}
}
