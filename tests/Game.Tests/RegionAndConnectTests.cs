/*
 * Follows the way to the lobby: SelectRegion writes its defaults and the picked region, LeaveRoom
 * posts kills and connects, and Reconnect drops the connection and returns to LeaveRoom.
 */
using UnityEngine;
using Xunit;

// SelectRegion, LeaveRoom and Reconnect: the way from the first scene to the lobby.
public class RegionAndConnectTests
{
	[Fact]
	public void SelectRegion_writes_its_defaults_shows_the_regions_after_the_splash_and_goes_on_with_the_one_picked()
	{
		Game.Start("SelectRegion", "serverSelect", "Server 3", "Kicked", "true");
		// Loading and its first frame already overwrite the saved Server 3 with Server 1 and clear
		// Kicked.
		Assert.Equal("Server 1", PlayerPrefs.GetString("serverSelect"));
		Assert.Equal("No", PlayerPrefs.GetString("backupServer"));
		Assert.Equal("True", PlayerPrefs.GetString("versionFirstTime"));
		Assert.Equal("", PlayerPrefs.GetString("Kicked"));
		Assert.False(Game.Shows("EUROPE .."));

		// The region buttons appear only after the splash, so 300 frames, 6 s, are waited.
		StandIn.Wait(6);
		Assert.True(Game.Shows("AMERICA .."));
		Assert.True(Game.Shows("ASIA .."));
		Game.Click("EUROPE ..");
		Assert.Equal("Europe", PlayerPrefs.GetString("regionSelect"));
		StandIn.Wait(0.3f);
		Assert.True(Game.Asked("LeaveRoom"));
	}

	[Fact]
	public void LeaveRoom_clears_the_held_weapons_posts_unsaved_kills_connects_by_region_and_server_and_goes_to_the_lobby()
	{
		Game.Start("LeaveRoom", "kills", "3", "Player1 Name", "dan", "regionSelect", "Asia", "serverSelect", "Server 2", "AK47_In", "True");
		Assert.Equal("False", PlayerPrefs.GetString("AK47_In"));
		Assert.True(Game.Logged("[www] POST http://game-server.example/game_php/addscore.php (user, kills)"));
		Assert.Equal("0", PlayerPrefs.GetString("kills"));
		// The saved region picks the server address and the saved server the app id.
		Assert.Equal("app-asia.exitgamescloud.com", PhotonNetwork.PhotonServerSettings.ServerAddress);
		Assert.Equal("YOUR_PHOTON_APP_ID_2", PhotonNetwork.PhotonServerSettings.AppID);
		StandIn.Frame();
		Assert.True(PhotonNetwork.connected);
		StandIn.Wait(0.3f);
		Assert.True(Game.Asked("MainMenu"));
		Assert.False(Game.Logged("[warning] ConnectUsingSettings() failed"));

		// With kills at 0, nothing is posted.
		Game.Start("LeaveRoom", "kills", "0");
		Assert.False(Game.Logged("[www]"));
	}

	[Fact]
	public void Reconnect_disconnects_and_goes_back_through_LeaveRoom()
	{
		Game.Fresh();
		PhotonNetwork.ConnectUsingSettings("v5.7");
		StandIn.Frames(2);
		StandIn.LoadScene("Reconnect");
		// Loading Reconnect drops the connection made two frames before.
		Assert.False(PhotonNetwork.connected);
		Game.Click("Reconnect again");
		StandIn.Wait(0.2f);
		Assert.True(Game.Asked("LeaveRoom"));
	}
}
