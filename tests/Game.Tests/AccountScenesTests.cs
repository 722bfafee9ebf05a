/*
 * Drives the Login, Register and Clan scenes through their text fields and buttons while every web
 * request fails, checking the refused names, what is posted, the failure message and the prefs
 * kept on the way back to the lobby.
 */
using UnityEngine;
using Xunit;

// The account scenes (Login, Register, Clan) with no web server reachable.
public class AccountScenesTests
{
	[Fact]
	public void Login_refuses_empty_and_guest_names_posts_others_and_keeps_them_on_the_way_back()
	{
		Game.Start("Login");
		Game.Click("Login");
		// A click with the name field still empty posts nothing.
		Assert.False(Game.Logged("[www]"));

		Game.Type(0, "Guest");
		Game.Click("Login");
		Assert.True(Game.Shows("Use other username"));
		Assert.False(Game.Logged("[www]"));

		Game.Type(0, "alice");
		Game.Type(1, "secret");
		Game.Click("Login");
		// The request's log line and failure message are checked only after one frame beyond the
		// click's own.
		StandIn.Frame();
		Assert.True(Game.Logged("[www] POST https://game-server.example/login5.php (user, password)"));
		Assert.True(Game.Shows("Database Problem, Try later.."));

		Game.Click("Back to Lobby");
		Assert.Equal("alice", PlayerPrefs.GetString("Player1 Name"));
		Assert.Equal("secret", PlayerPrefs.GetString("Player1 Pass"));
		// Wait(0.08f) runs ceil(4 - 1e-4) = 4 frames, five with the click's, or 0.1 s; Wait(0.1f)
		// adds five more, so the lobby is asked for after 0.1 s and by 0.2 s of game time.
		StandIn.Wait(0.08f);
		Assert.False(Game.Asked("MainMenu"));
		StandIn.Wait(0.1f);
		Assert.True(Game.Asked("MainMenu"));
	}

	[Fact]
	public void Register_posts_a_new_name_to_register_php()
	{
		Game.Start("Register");
		Game.Type(0, "Guest");
		Game.Click("Register");
		Assert.True(Game.Shows("Use other username"));

		Game.Type(0, "bob");
		Game.Type(1, "pw");
		Game.Click("Register");
		StandIn.Frame();
		Assert.True(Game.Logged("[www] POST https://game-site.example/register.php (user, password)"));
		Assert.True(Game.Shows("Database Problem, Try later.."));
	}

	[Fact]
	public void Clan_stores_Guest_for_a_player_with_no_name_takes_five_characters_saves_through_login_and_keeps_the_clan()
	{
		Game.Start("Clan");
		StandIn.Frame();
		// With no name saved, one frame after loading stores Guest, which Save then refuses.
		Assert.Equal("Guest", PlayerPrefs.GetString("Player1 Name"));
		Game.Click("Save");
		Assert.True(Game.Shows("Not Registred"));

		Game.Start("Clan", "Player1 Name", "ann");
		Game.Type(0, "WOLVES");
		// Six typed letters come back as five.
		Assert.True(Game.Shows("WOLVE"));

		Game.Click("Save");
		StandIn.Frame();
		Assert.True(Game.Logged("[www] POST https://game-server.example/login5.php (user, password)"));
		Assert.True(Game.Shows("Database Problem, Try later.."));

		Game.Click("Back to Lobby");
		Assert.Equal("WOLVE", PlayerPrefs.GetString("Player1 Clan"));
		StandIn.Wait(0.2f);
		Assert.True(Game.Asked("MainMenu"));
	}
}
