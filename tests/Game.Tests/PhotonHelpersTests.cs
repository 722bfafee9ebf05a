/*
 * Clicks objects of the PhotonHelpers scene through the main camera to drive networked boxes,
 * signs and views, after five frames have let the scene connect and make its room.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The Photon helper scripts in Play's "PhotonHelpers" scene, driven by the mouse through InputToEvent.
public class PhotonHelpersTests
{
	[Fact]
	public void TestBase_connects_and_makes_a_room_for_four_when_none_is_free_and_ServerTime_shows_the_offset()
	{
		Game.Start("PhotonHelpers");
		Assert.True(Game.Shows("Time Offset: 0"));
		StandIn.Wait(0.1f);
		Assert.Equal(4, PhotonNetwork.room.maxPlayers);
		Assert.True(PhotonNetwork.isMasterClient);
		Game.Click("fetch");
		int offset = PhotonNetwork.networkingPeer.ServerTimeInMilliSeconds - System.Environment.TickCount;
		// Substring(13) skips the 13 characters of "Time Offset: "; the check allows 2 ms either
		// way between the shown offset and the one computed here.
		int shown = int.Parse(StandIn.Controls.First(c => c.Text.StartsWith("Time Offset: ")).Text.Substring(13));
		Assert.NotEqual(0, offset);
		Assert.InRange(shown, offset - 2, offset + 2);
	}

	[Fact]
	public void A_click_on_the_floor_drops_a_box_with_a_manual_view_and_a_click_on_a_box_takes_it_away()
	{
		Game.Start("PhotonHelpers");
		StandIn.Wait(0.1f);
		Game.ClickObject("Floor");
		Assert.True(Game.Shows("ViewID 1 InstID 0 Lvl -1 scene"));
		GameObject box = GameObject.Find("Box(Clone)");
		Assert.Equal(1001, box.GetPhotonView().viewID);
		Assert.Equal(5f, box.transform.position.y, 1);

		Game.ClickObject("Box(Clone)");
		Assert.True(box == null);
		Assert.False(Game.Logged("[error]"));

		Game.ClickObject("Crate");
		// A scene object with no instantiation id cannot be network-removed, so the error is
		// logged and the crate stays, while a box made by PhotonNetwork.Instantiate goes at one
		// click.
		Assert.True(Game.Logged("[error] Failed to 'network-remove' GameObject because it is missing a valid InstantiationId"));
		Assert.NotNull(GameObject.Find("Crate"));
		GameObject net = PhotonNetwork.Instantiate("Box", new Vector3(0, 0.5f, 3), Quaternion.identity, 0);
		Game.ClickObject(net.name);
		Assert.True(net == null);
	}

	[Fact]
	public void A_body_that_is_not_mine_turns_kinematic_the_view_pointed_at_is_named_and_the_signs_load_or_open()
	{
		Game.Start("PhotonHelpers");
		StandIn.Wait(0.1f);
		// A body whose view is not this client's turns kinematic; the box this client dropped does
		// not.
		Assert.True(GameObject.Find("RemoteBox").rigidbody.isKinematic);
		Game.ClickObject("Floor");
		Assert.False(GameObject.Find("Box(Clone)").rigidbody.isKinematic);

		Game.ClickObject("RemoteBox");
		Assert.True(Game.Shows("ViewID 2001 InstID 0 Lvl -1 remote"));
		Game.ClickObject("WebSign");
		Assert.Contains("http://game-site.example/play-game", StandIn.OpenedUrls);
		Game.ClickObject("LobbySign");
		Assert.True(Game.Asked("MainMenu"));
	}
}
