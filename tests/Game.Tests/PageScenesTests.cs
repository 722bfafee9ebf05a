/*
 * Loads the Donate, ResourceNotFound and CreateUser pages and checks their buttons, the pages they
 * open and, with no server, the error CreateUser keeps.
 */
using UnityEngine;
using Xunit;

// The plain page scenes: Donate, ResourceNotFound and the CreateUser test page.
public class PageScenesTests
{
	[Fact]
	public void Donate_goes_back_to_the_lobby()
	{
		Game.Start("Donate");
		Game.Click("Back to Lobby");
		StandIn.Wait(0.2f);
		Assert.True(Game.Asked("MainMenu"));
	}

	[Fact]
	public void ResourceNotFound_shows_the_missing_resource_opens_the_game_page_and_returns()
	{
		Game.Start("ResourceNotFound", "resourceFound", "maps/byku.unity3d");
		StandIn.Frame();
		// The path saved in resourceFound is shown as text, and the game page opens without any
		// click.
		Assert.True(Game.Shows("maps/byku.unity3d"));
		Assert.Contains("http://game-site.example/play-game", StandIn.OpenedUrls);

		Game.Click("Return to Lobby");
		StandIn.Wait(0.2f);
		Assert.True(Game.Asked("LeaveRoom"));
	}

	[Fact]
	public void CreateUser_posts_the_saved_name_and_adds_the_error_to_its_message()
	{
		Game.Start("CreateUser", "Player1 Name", "carol");
		Game.Click("Add +1 Kill");
		Assert.True(Game.Shows("carol"));
		Assert.False(Game.Logged("[error]"));
		StandIn.Frame();
		Assert.True(Game.Logged("[www] POST http://game-server.example/unitytest/register.php (user)"));
		CreateUser page = (CreateUser)Object.FindObjectsOfType(typeof(CreateUser))[0];
		// The message field is private, so reflection reads it; it starts with ERROR: because the
		// post failed.
		string message = (string)typeof(CreateUser).GetField("message", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
		Assert.StartsWith("ERROR: ", message);
		Assert.Equal("carol", CreateUser.user);
	}
}
