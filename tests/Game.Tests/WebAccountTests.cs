/*
 * Runs the account and lobby scenes against the server from Game.Serve. Tests seed accounts,
 * scores and bans with Game.Post before loading a scene, then check the screen, PlayerPrefs and
 * the server's answers. The first argument of Game.Serve is the version the server reports, and
 * the second is the name it treats as a moderator. Clicks that reach the server are followed by a
 * frame or a wait. Refusals the menu makes on its own, such as an empty name or a missing field,
 * are checked at once.
 */
using UnityEngine;
using Xunit;

// The account jobs end to end, against the game's web server stand-in.
public class WebAccountTests
{
	[Fact]
	public void Register_and_Login_scenes_make_an_account_refuse_a_taken_name_and_a_wrong_password()
	{
		Game.Fresh();
		Game.Serve();
		StandIn.LoadScene("Register");
		Game.Type(0, "erin");
		Game.Type(1, "pw1");
		// A new account shows the message and moves to MainMenu within 0.2 s.
		Game.Click("Register");
		StandIn.Frame();
		Assert.True(Game.Shows("Account created"));
		StandIn.Wait(0.2f);
		Assert.Equal("MainMenu", StandIn.Scene);

		StandIn.LoadScene("Register");
		// Registering again after reloading the scene is refused as a taken name.
		Game.Click("Register");
		StandIn.Frame();
		Assert.True(Game.Shows("Username not available"));

		StandIn.LoadScene("Login");
		// Only the password field is typed. A wrong one is refused, and the right one logs in and
		// returns to MainMenu.
		Game.Type(1, "wrong");
		Game.Click("Login");
		StandIn.Frame();
		Assert.True(Game.Shows("Password does not match"));
		Game.Type(1, "pw1");
		Game.Click("Login");
		StandIn.Frame();
		Assert.True(Game.Shows("Successfully Logged"));
		StandIn.Wait(0.2f);
		Assert.Equal("MainMenu", StandIn.Scene);
	}

	[Fact]
	public void Clan_and_CreateUser_scenes_save_through_the_server()
	{
		Game.Fresh("Player1 Name", "fay", "Player1 Pass", "pw");
		Game.Serve();
		Game.Post("register.php", "user", "fay", "password", "pw", "email", "f@example.com");
		StandIn.LoadScene("Clan");
		Game.Type(0, "OWLS");
		Game.Click("Save");
		StandIn.Frame();
		Assert.True(Game.Shows("Clan Saved"));

		Game.Start("CreateUser", "Player1 Name", "gus");
		Game.Serve();
		Game.Click("Add +1 Kill");
		StandIn.Frame();
		CreateUser page = (CreateUser)Object.FindObjectsOfType(typeof(CreateUser))[0];
		// CreateUser keeps its result in a private message field, which is read here by
		// reflection.
		Assert.Equal("Account created", typeof(CreateUser).GetField("message", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page));
	}

	[Fact]
	public void MainMenu_login_refuses_guests_names_the_wrong_field_and_logs_in_with_the_money_and_moderator_flag()
	{
		Game.Fresh();
		Game.Serve(null, "hal");
		Game.Post("register.php", "user", "hal", "password", "pw", "email", "h@example.com");
		Game.Post("addscore.php", "user", "hal", "kills", "40");
		StandIn.LoadScene("MainMenu");
		StandIn.Wait(0.4f);
		Game.Click("ACCOUNT");
		Game.Click("LOGIN");
		// LOGIN on the empty form is refused at once, without a frame.
		Game.Click("LOGIN");
		Assert.True(Game.Shows("USERNAME NOT ALLOWED"));

		Game.Type(0, "nobody");
		Game.Click("LOGIN");
		StandIn.Frame();
		Assert.True(Game.Shows("USERNAME INCORRECT"));
		Game.Type(0, "hal");
		Game.Type(1, "bad");
		Game.Click("LOGIN");
		StandIn.Frame();
		Assert.True(Game.Shows("PASSWORD INCORRECT"));

		Game.Type(1, "pw");
		Game.Click("LOGIN");
		StandIn.Wait(1.5f);
		// After login the 40 kills posted for the account show as $ 40. hal being the server's
		// moderator sets IsModerator.
		Assert.True(Game.Shows("$ 40"));
		Assert.Equal("hal", PlayerPrefs.GetString("Player1 Name"));
		Assert.Equal("true", PlayerPrefs.GetString("IsModerator"));
		Game.Click("ACCOUNT");
		Assert.True(Game.Shows("LOGOUT"));
		Assert.True(Game.Disabled("REGISTER"));

		// Logout gives back a Guest name and resets the money to $ 0.
		Game.Click("LOGOUT");
		Assert.StartsWith("Guest", PlayerPrefs.GetString("Player1 Name"));
		Assert.True(Game.Shows("$ 0"));
		Assert.True(Game.Shows("LOGIN"));
	}

	[Fact]
	public void MainMenu_register_asks_for_every_field_and_a_free_name_then_logs_in()
	{
		Game.Fresh();
		Game.Serve();
		Game.Post("register.php", "user", "ivy", "password", "pw", "email", "i@example.com");
		StandIn.LoadScene("MainMenu");
		StandIn.Wait(0.4f);
		Game.Click("ACCOUNT");
		Game.Click("REGISTER");
		Game.Type(0, "ivy");
		// Missing fields are reported one at a time, password before email, with no frame. Only
		// the taken name needs the server.
		Game.Click("REGISTER");
		Assert.True(Game.Shows("PASSWORD IS REQUIRED"));
		Game.Type(1, "pw2");
		Game.Click("REGISTER");
		Assert.True(Game.Shows("EMAIL IS REQUIRED"));
		Game.Type(2, "i2@example.com");
		Game.Click("REGISTER");
		StandIn.Frame();
		Assert.True(Game.Shows("USERNAME NOT AVAILABLE"));

		Game.Type(0, "ivy2");
		Game.Click("REGISTER");
		// A free name registers and logs in within 1.5 s, and the server accepts its password.
		StandIn.Wait(1.5f);
		Assert.Equal("ivy2", PlayerPrefs.GetString("Player1 Name"));
		Assert.True(Game.Shows("$ 0"));
		Assert.Equal("login-SUCCESS", Game.Post("login5.php", "user", "ivy2", "password", "pw2"));
	}

	[Fact]
	public void Auto_login_then_clan_and_password_change_and_the_top_players()
	{
		Game.Fresh("Player1 Name", "jon", "Player1 Pass", "pw");
		Game.Serve();
		Game.Post("register.php", "user", "jon", "password", "pw", "email", "j@example.com");
		Game.Post("register.php", "user", "kim", "password", "pw", "email", "k@example.com");
		Game.Post("addscore.php", "user", "kim", "kills", "7");
		StandIn.LoadScene("MainMenu");
		// The name and password prefs log in on their own within 1 s.
		StandIn.Wait(1);
		Assert.True(Game.Shows("$ 0"));

		Game.Click("ACCOUNT");
		Game.Click("CLAN");
		Game.Type(0, "BEARS");
		Game.Click("SAVE");
		// The clan is saved on the server and in the Player1 Clan pref.
		StandIn.Frames(2);
		Assert.True(Game.Shows("CLAN SAVED"));
		Assert.Equal("BEARS", PlayerPrefs.GetString("Player1 Clan"));
		StandIn.Wait(1);

		Game.Click("ACCOUNT");
		Game.Click("PASSWORD");
		Game.Type(0, "pw9");
		Game.Click("SAVE");
		StandIn.Frame();
		// A new password forces a new login: 1 s later the login screen is up, and the server
		// accepts pw9.
		Assert.True(Game.Shows("CHANGED, LOGIN AGAIN"));
		StandIn.Wait(1);
		Assert.True(Game.Shows("ACCOUNT LOGIN"));
		Assert.Equal("login-SUCCESS", Game.Post("login5.php", "user", "jon", "password", "pw9"));

		Game.Click("RETURN");
		Game.Click("RETURN");
		Game.Click("TOP PLAYERS");
		StandIn.Frame();
		// Top players are listed one per line by kills, with 7 kills above 0.
		Assert.True(Game.Shows("kim\njon"));
		Assert.True(Game.Shows("7\n0"));
	}

	[Fact]
	public void A_banned_account_gets_the_ban_popup_and_is_logged_out()
	{
		Game.Fresh("Player1 Name", "lee", "Player1 Pass", "pw");
		Game.Serve(null, "mod");
		Game.Post("register.php", "user", "lee", "password", "pw", "email", "l@example.com");
		Game.Post("register.php", "user", "mod", "password", "mp", "email", "m@example.com");
		// The ban is posted directly with the moderator's credentials. MainMenu then shows it with
		// the reason upper-cased, and RETURN logs the player out to a Guest name.
		Game.Post("playerBan.php", "userx", "lee", "reasonx", "Cheater/Hacker", "moderatorx", "mod", "passx", "mp");
		StandIn.LoadScene("MainMenu");
		StandIn.Wait(0.4f);
		Assert.True(Game.Shows("ACCOUNT BANNED!"));
		Assert.True(Game.Shows("REASON:  CHEATER/HACKER"));
		Game.Click("RETURN");
		Assert.StartsWith("Guest", PlayerPrefs.GetString("Player1 Name"));
	}
}

// The region counts, the kill upload and the version check against the server.
public class WebLobbyTests
{
	[Fact]
	public void SelectRegion_shows_the_players_the_lobby_reported_for_each_region()
	{
		Game.Fresh("regionSelect", "Europe");
		Game.Serve();
		StandIn.LoadScene("MainMenu");
		StandIn.Wait(0.4f);
		StandIn.LoadScene("SelectRegion");
		StandIn.Wait(6.1f);
		// After 6.1 s each region shows the count and the limit the lobby reported: 1 of 200 for
		// Europe and 0 of 250 for America.
		Assert.True(Game.Shows("EUROPE (1/200)"));
		Assert.True(Game.Shows("AMERICA (0/250)"));
	}

	[Fact]
	public void LeaveRoom_adds_the_unsaved_kills_to_the_score()
	{
		Game.Fresh("Player1 Name", "max", "kills", "12");
		Game.Serve();
		Game.Post("register.php", "user", "max", "password", "pw", "email", "m@example.com");
		StandIn.LoadScene("LeaveRoom");
		// The kills pref of 12 is added when LeaveRoom loads, so the server's score reads 12 one
		// frame later.
		StandIn.Frame();
		Assert.Equal("12", Game.Post("displayUser.php", "user", "max"));
	}

	[Fact]
	public void Another_game_version_blocks_the_lobby_and_opens_the_game_page()
	{
		Game.Fresh("versionFirstTime", "True");
		// A server version of 6.0 blocks the lobby: the warning shows, RETURN is disabled and the
		// game page is opened. With 5.7 the log says Version OK and the menu opens.
		Game.Serve("6.0");
		StandIn.LoadScene("MainMenu");
		StandIn.Wait(0.4f);
		Assert.True(Game.Shows("OUTDATED VERSION OF GAME"));
		Assert.True(Game.Disabled("RETURN"));
		Assert.Contains("http://game-server.example/play-game", StandIn.OpenedUrls);

		Game.Fresh("versionFirstTime", "True");
		Game.Serve("5.7");
		StandIn.LoadScene("MainMenu");
		StandIn.Wait(0.4f);
		Assert.True(Game.Logged("Version OK"));
		Assert.True(Game.Shows("CREATE ROOM"));
	}
}
