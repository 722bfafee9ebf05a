using System.Linq;
using UnityEngine;
using Xunit;

// The main menu (ConnectMenu) with the Photon stand-in and no web server reachable.
public class MainMenuTests
{
	[Fact]
	public void Lobby_connects_lists_the_rooms_and_joins_one_under_the_clan_tag()
	{
		Game.Fresh("Player1 Clan", "WOLF");
		Game.OpenRoom("Arena", "Byku", "ROCKET");
		StandIn.LoadScene("MainMenu");
		Assert.True(Game.Shows("CONNECTING..."));

		// Wait(0.4f) runs 20 frames, after which CONNECTING... is gone; most tests here wait as
		// long before using the menu.
		StandIn.Wait(0.4f);
		Assert.False(Game.Shows("CONNECTING..."));
		// Shows matches whole text, so the leading spaces of each list column are checked too;
		// 0/12 shows the room empty, its creator having disconnected.
		Assert.True(Game.Shows("  Arena"));
		Assert.True(Game.Shows("    Byku"));
		Assert.True(Game.Shows("          Rocket"));
		Assert.True(Game.Shows("           0/12"));

		Game.Click("JOIN ROOM");
		StandIn.Wait(0.1f);
		Assert.Equal("Arena", PhotonNetwork.room.name);
		// The joining name is the saved clan in brackets before Guest, the name used when none is
		// saved.
		Assert.StartsWith("[WOLF] Guest", PhotonNetwork.playerName);
		Assert.True(Game.Asked("Byku"));
	}

	[Fact]
	public void Create_room_makes_the_room_with_its_settings_joins_it_and_loads_its_map()
	{
		Game.Start("MainMenu");
		StandIn.Wait(0.4f);
		Game.Click("CREATE ROOM");
		Game.Click("BACK TO LOBBY");
		Assert.True(Game.Shows("INVENTORY"));

		Game.Click("CREATE ROOM");
		Game.Type(0, "Arena");
		Game.Click("8");
		Game.Click("DM");
		Game.Click("Anubis");
		Game.Click("CONTINUE");
		StandIn.Wait(0.1f);
		Room room = PhotonNetwork.room;
		Assert.Equal("Arena", room.name);
		Assert.Equal(8, room.maxPlayers);
		Assert.Equal("Anubis", room.customProperties["MapName"]);
		// RoundDuration is 480 though no control for it was clicked.
		Assert.Equal(480, room.customProperties["RoundDuration"]);
		Assert.Equal("DM", room.customProperties["GameMode"]);
		Assert.True(PhotonNetwork.isMasterClient);
		Assert.True(Game.Asked("Anubis"));
	}

	[Fact]
	public void Inventory_steps_through_the_weapons_and_equips_in_place_of_the_others_of_the_class()
	{
		Game.Start("MainMenu", "ColtSSP_Prefs", "False", "Magnum357_Prefs", "True");
		StandIn.Wait(0.4f);
		Game.Click("INVENTORY");
		Assert.True(Game.Shows("AK47"));
		Assert.True(Game.Disabled("BACK"));
		// AK47 comes first, so BACK starts disabled; three NEXT clicks reach the fourth weapon,
		// Colt-SSP.
		for (int i = 0; i < 3; i++) Game.Click("NEXT");
		Assert.True(Game.Shows("Colt-SSP"));

		Game.Click("EQUIP");
		// Equipping Colt-SSP turns off Magnum 357, the other weapon of its class.
		Assert.Equal("True", PlayerPrefs.GetString("ColtSSP_Prefs"));
		Assert.Equal("False", PlayerPrefs.GetString("Magnum357_Prefs"));
		// One extra frame redraws the page so the last frame's controls hold REMOVE.
		StandIn.Frame();
		Game.Click("REMOVE");
		Assert.Equal("False", PlayerPrefs.GetString("ColtSSP_Prefs"));

		for (int i = 0; i < 9; i++) Game.Click("NEXT");
		// Nine more NEXT clicks move the index from 3 to 12: SPAS-12, the last, where NEXT is
		// disabled.
		Assert.True(Game.Shows("SPAS-12"));
		Assert.True(Game.Disabled("NEXT"));
	}

	[Fact]
	public void Popups_and_links_the_kicked_notice_share_forgot_password_and_region()
	{
		Game.Start("MainMenu", "Kicked", "true");
		StandIn.Wait(0.4f);
		Assert.True(Game.Shows("KICKED FROM THE ROOM"));
		Game.Click("RETURN");
		Assert.Equal("", PlayerPrefs.GetString("Kicked"));
		Assert.True(Game.Shows("SHARE"));

		Game.Click("FORGOT PASSWORD");
		Game.Click("RETURN");
		// Closing the password popup with RETURN opens no page; SHARE confirmed with OK opens
		// exactly one.
		Assert.Empty(StandIn.OpenedUrls);
		Game.Click("SHARE");
		Game.Click("OK");
		Assert.Equal(new[] { "https://www.facebook.com/sharer/sharer.php?u=http://game-server.example/play-game?v=1" }, StandIn.OpenedUrls);

		Game.Click("REGION");
		StandIn.Wait(0.3f);
		Assert.True(Game.Asked("SelectRegion"));
	}

	[Fact]
	public void Losing_the_connection_goes_to_LeaveRoom()
	{
		Game.Start("MainMenu");
		StandIn.Wait(0.4f);
		PhotonNetwork.Disconnect();
		StandIn.Frame();
		Assert.True(Game.Asked("LeaveRoom"));
	}
}

// The rules the lobby rests on.
public class LobbyRulesTests
{
	[Fact]
	public void A_join_of_a_room_that_is_not_there_fails_and_the_menu_stays()
	{
		Game.Start("MainMenu");
		StandIn.Wait(0.4f);
		PhotonNetwork.JoinRoom("Nowhere");
		StandIn.Frames(2);
		// Two frames let the failed join be reported; no room is joined and no scene load follows.
		Assert.True(Game.Logged("Failed on connecting to room"));
		Assert.Null(PhotonNetwork.room);
		Assert.Equal("MainMenu", StandIn.Scene);
	}

	[Fact]
	public void An_equip_the_money_does_not_allow_is_disabled()
	{
		Game.Start("MainMenu", "AK47_Prefs", "False");
		StandIn.Wait(0.4f);
		Game.Click("INVENTORY");
		Assert.True(Game.Disabled("EQUIP"));
		// StandIn.Click finds no enabled EQUIP and runs no frame, so the pref keeps False.
		Assert.False(StandIn.Click("EQUIP"));
		Assert.Equal("False", PlayerPrefs.GetString("AK47_Prefs"));
	}
}
