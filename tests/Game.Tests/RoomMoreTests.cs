/*
 * Checks moderation, how the room looks and the round and damage rules by driving whole rooms
 * through Match, Game and StandIn. Each test opens a fresh room with Match.Open and usually joins
 * it. It then lets time pass with StandIn before asserting on what Game shows or logs, on
 * PlayerPrefs and on Photon state. Settings reach the running room through PlayerPrefs, so several
 * tests change a pref and give one frame for the scene to pick it up.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RoomModerationTests
{
	[Fact]
	public void A_moderator_kicks_from_the_panel_and_the_kicked_player_gets_the_popup_in_the_lobby()
	{
		// Game.Serve is called here with no moderator name. The panel still opens from the
		// IsModerator pref, keeps BAN NOW disabled and lets KICK NOW go through.
		Match.Open("DM", 480, "IsModerator", "true");
		Match.Join("JOIN GAME");
		StandIn.Key(KeyCode.Tab);
		Game.Click("M");
		Assert.True(Game.Shows("MODERATOR PANEL"));
		Assert.True(Game.Shows(PhotonNetwork.player.name));
		Assert.True(Game.Disabled("BAN NOW"));
		Game.Click("KICK NOW");
		// Within 1 s the kick writes the Kicked pref and returns to MainMenu. The popup is only
		// checked after a further 0.4 s in the menu.
		StandIn.Wait(1);
		Assert.Equal("true", PlayerPrefs.GetString("Kicked"));
		Assert.Equal("MainMenu", StandIn.Scene);
		StandIn.Wait(0.4f);
		Assert.True(Game.Shows("KICKED FROM THE ROOM"));
	}

	[Fact]
	public void A_ban_posts_the_ban_with_the_moderators_account_and_its_log_then_kicks_and_is_refused_to_other_players()
	{
		Ban("eve");
		// Both requests are matched in the log by their posted field names. Only the first one
		// carries the moderator's password field.
		Assert.True(Game.Logged("[www] POST https://game.example/game_php/playerBan.php (userx, reasonx, moderatorx, passx)"));
		Assert.True(Game.Logged("[www] POST http://game.example/game_php/addbanlog.php (userx, reasonx, moderatorx)"));
		// displayBanned answers with the stored reason, so an empty answer means no ban was
		// recorded for that user.
		Assert.Equal("Cheater/Hacker", Game.Post("displayBanned.php", "user", "eve"));
		Assert.Equal("true", PlayerPrefs.GetString("Kicked"));

		// The second ban runs in a fresh room under a name the server does not treat as a
		// moderator. Nothing is stored and the Kicked pref stays empty.
		Ban("ann");
		Assert.Equal("", Game.Post("displayBanned.php", "user", "ann"));
		Assert.Equal("", PlayerPrefs.GetString("Kicked"));
	}

	// A player with the moderator pref bans himself from the panel; the server knows only eve as a moderator.
	static void Ban(string name)
	{
		Match.Open("DM", 480, "IsModerator", "true", "Player1 Name", name, "Player1 Pass", "pw");
		// The second argument names the moderator the server recognises. Registering the same name
		// with the password from the prefs lets the server check the moderator's credentials.
		Game.Serve(null, "eve");
		Game.Post("register.php", "user", name, "password", "pw", "email", "e@example.com");
		Match.Join("JOIN GAME");
		StandIn.Key(KeyCode.Tab);
		Game.Click("M");
		Game.Click("BAN NOW");
		// Two frames pass before the caller reads the server and the prefs.
		StandIn.Frames(2);
	}

	[Fact]
	public void Losing_the_connection_in_the_room_goes_to_LeaveRoom()
	{
		Match.Open("TDM", 480);
		// Dropping the connection inside the room makes the game ask for the LeaveRoom scene one
		// frame later.
		PhotonNetwork.Disconnect();
		StandIn.Frame();
		Assert.True(Game.Asked("LeaveRoom"));
	}
}

public class RoomLooksTests
{
	[Fact]
	public void The_model_shows_only_the_weapon_in_hand_and_the_sky_and_cameras_follow_the_settings()
	{
		// AK47_Prefs puts the AK47 in the loadout, BloomEffect starts the bloom on, and MapName
		// later picks the sky brightness.
		Match.Open("TDM", 480, "AK47_Prefs", "True", "BloomEffect", "Enabled", "MapName", "Byku");
		Match.Join("TEAM BLUE");
		Transform model = Match.Player.transform.Find("Model");
		// Filtering the Model's children by activeSelf leaves exactly the visible weapon models.
		// That is the knife at first, and the AK47 after key 3 and 0.3 s.
		Assert.Equal(new[] { "KnifeModel" }, model.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
		StandIn.Key(KeyCode.Alpha3);
		StandIn.Wait(0.3f);
		Assert.Equal(new[] { "AK47Model" }, model.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));

		GameObject camera2 = GameObject.FindWithTag("Camera2");
		Assert.True(camera2.GetComponent<FastBloom>().enabled);
		// The camera follows the pref while running, so one frame after Disabled both the bloom
		// and the colour correction are off.
		PlayerPrefs.SetString("BloomEffect", "Disabled");
		StandIn.Frame();
		Assert.False(camera2.GetComponent<FastBloom>().enabled);
		Assert.False(camera2.GetComponent<ColorCorrectionCurves>().enabled);

		Material sky = StandIn.Blank<Material>("sky");
		// The new BrightnessCorrection is given the blank material. One frame later its brightness
		// is 1.5 for Byku, and 0.5 after MapName changes to Thunder Clap.
		new GameObject("Sky2").AddComponent<BrightnessCorrection>().MyTexture = sky;
		StandIn.Frame();
		Assert.Equal(1.5f, Brightness(sky));
		PlayerPrefs.SetString("MapName", "Thunder Clap");
		StandIn.Frame();
		Assert.Equal(0.5f, Brightness(sky));
	}

	static float Brightness(Material m)
	{
		// Reads the private floats dictionary of the material by reflection to get the _Brightness
		// value the component set. A missing field or key makes the test throw.
		return ((System.Collections.Generic.Dictionary<string, float>)typeof(Material).GetField("floats", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m))["_Brightness"];
	}
}

// The rules the rounds and the damage rest on.
public class RoomRulesTests
{
	/// <summary>
	/// Rounds here last 5 s and Match.Open has already spent 3.5 s, so the end text must come
	/// within the 4 s Game.Until allows. Equal TDM scores give a draw, SNIPER 0 to 2 names TEAM
	/// BLUE, and ZOMBIE 3 to 1 names the zombies while 0 to 1 names the humans. BOMB at 0 to 0
	/// still names the soldiers.
	/// </summary>
	[Theory]
	[InlineData("TDM", 1, 1, "DRAW... RESTARTING")]
	[InlineData("SNIPER", 0, 2, "TEAM BLUE WON... RESTARTING")]
	[InlineData("ZOMBIE", 3, 1, "ZOMBIES WON... RESTARTING")]
	[InlineData("ZOMBIE", 0, 1, "HUMANS WON... RESTARTING")]
	[InlineData("BOMB", 0, 0, "SOLDIERS WON... RESTARTING")]
	public void The_winner_of_a_team_round_is_the_team_with_more_points(string mode, int red, int blue, string text)
	{
		Match.Open(mode, 5);
		PhotonNetwork.room.SetCustomProperties(new ExitGames.Client.Photon.Hashtable { { "Team1Score", red }, { "Team2Score", blue } });
		Assert.True(Game.Until(() => Game.Shows(text), 4));
	}

	[Fact]
	public void The_winner_of_a_free_for_all_round_is_the_leading_player()
	{
		Match.Open("ROCKET", 6);
		Match.Join("JOIN GAME");
		// With nobody else in the room the joined player leads, and the end text shows his name
		// upper-cased.
		Assert.True(Game.Until(() => Game.Shows(PhotonNetwork.player.name.ToUpper() + " IS WINNER... RESTARTING"), 4));
	}

	[Fact]
	public void A_zombie_round_ends_when_a_team_is_empty()
	{
		Match.Open("ZOMBIE", 60);
		Match.Join("ZOMBIES");
		// In a 60 s round with only the zombie team filled, no end text appears 14 s after
		// joining, but one of the two texts appears 1.5 s later.
		StandIn.Wait(14);
		Assert.False(Game.Shows("ZOMBIES WON... RESTARTING"));
		StandIn.Wait(1.5f);
		Assert.True(Game.Shows("ZOMBIES WON... RESTARTING") || Game.Shows("DRAW... RESTARTING"));
	}

	[Fact]
	public void A_hit_that_leaves_health_does_not_kill_and_one_that_takes_the_last_point_does()
	{
		Match.Open("TDM", 480);
		Match.Join("TEAM RED");
		PlayerDamage damage = Match.Player.GetComponent<PlayerDamage>();
		// A 99 point hit from the 100 start leaves 1 health, and the Unity Object bool stays true
		// while the component lives. The last point destroys it and counts one death.
		damage.TotalDamage(99);
		StandIn.Frame();
		Assert.True(damage);
		Assert.Equal(1, PlayerPrefs.GetInt("HealthPrefs"));
		damage.TotalDamage(1);
		StandIn.Frame();
		Assert.False(damage);
		Assert.Equal(1, Match.Mine("Deaths"));
	}

	[Fact]
	public void The_team_a_player_is_on_is_full_for_him_and_the_other_is_open()
	{
		Match.Open("TDM", 480);
		Match.Join("TEAM RED");
		StandIn.Key(KeyCode.Tab);
		// Tab opens the scoreboard, where the button of the player's own team is disabled and the
		// menu's two flags agree.
		Assert.True(Game.Disabled("TEAM RED"));
		Assert.False(Game.Disabled("TEAM BLUE"));
		Assert.False(Match.Menu.CanJoinTeamA);
		Assert.True(Match.Menu.CanJoinTeamB);
	}
}
