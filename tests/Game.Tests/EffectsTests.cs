/*
 * Runs Play's Effects scene frame by frame to time how long each particle effect lives and how the
 * camera, vortex and sparks move, then checks the PhotonHelpers helper scripts and the time
 * keeper, which the test drives by sleeping the thread rather than by running frames.
 */
using System.Linq;
using ExitGames.Client.DemoParticle;
using UnityEngine;
using Xunit;

// The particle effects in Play's "Effects" scene, and the small helper scripts.
public class EffectsTests
{
	[Fact]
	public void Each_effect_plays_once_then_is_destroyed_or_only_deactivated_and_the_sparks_holder_goes_with_its_last_spark()
	{
		Game.Start("Effects");
		GameObject explosion = GameObject.Find("Explosion"), vortex = GameObject.Find("Vortex"), sparks = GameObject.Find("Sparks");
		// With the loading frame, 245 frames bring the clock to 4.92 s, when all three still live;
		// 35 more reach 5.62 s, by which each has ended.
		StandIn.Wait(4.9f);
		Assert.True(explosion && vortex.activeSelf && sparks.transform.GetChildCount() == 3);
		StandIn.Wait(0.7f);
		// A destroyed object compares equal to null; the vortex is only deactivated, so it does
		// not.
		Assert.True(explosion == null);
		Assert.False(vortex == null);
		Assert.False(vortex.activeSelf);
		Assert.True(sparks == null);
		RaycastHit hit;
		Assert.True(Physics.Raycast(new Ray(Vector3.up, Vector3.down), out hit) && hit.collider.name == "Ground");
	}

	[Fact]
	public void The_camera_turns_around_the_middle_the_vortex_spins_and_the_sparks_fly_off_and_fall()
	{
		Game.Start("Effects");
		Transform cam = Camera.main.transform, vortex = GameObject.Find("Vortex").transform, spark = GameObject.Find("Spark").transform;
		Vector3 camAt = cam.position, sparkAt = spark.position;
		float turned = vortex.eulerAngles.y;
		Assert.NotEqual(0, GameObject.Find("Explosion").transform.eulerAngles.y);
		StandIn.Wait(1);
		// Fifty frames make one second: the camera has turned 30 degrees about the vertical axis
		// through the origin, the vortex 90 degrees, and the spark has dropped 9.81 to one decimal
		// while moving on in z.
		Assert.True((Quaternion.AngleAxis(30, Vector3.up) * camAt - cam.position).magnitude < 0.01f);
		Assert.Equal(turned + 90, vortex.eulerAngles.y, 0);
		Assert.Equal(sparkAt.y - 9.81f, spark.position.y, 1);
		Assert.True(spark.position.z > sparkAt.z);
	}

	[Fact]
	public void The_thread_fix_holds_the_emission_back_until_the_frame_after_Awake()
	{
		Game.Fresh();
		Application.LoadLevel("Effects");
		ParticleSystem explosion = GameObject.Find("Explosion").particleSystem;
		// LoadLevel alone runs Awake but no frame, so emission is still off.
		Assert.False(explosion.enableEmission);
		StandIn.Frame();
		Assert.True(explosion.enableEmission);
	}

	[Fact]
	public void The_mouse_going_down_and_up_on_the_button_is_logged_and_not_on_another_object()
	{
		Game.Start("PhotonHelpers");
		Game.ClickObject("RemoteBox");
		Assert.False(Game.Logged("Mouse"));
		Game.ClickObject("Button");
		// Mouse0 goes down in ClickObject's first frame and up in its second, giving the two lines
		// in that order.
		Assert.Equal(new[] { "Mouse 1", "Mouse 2" }, StandIn.Log.Where(l => l.StartsWith("Mouse")));
	}

	[Fact]
	public void The_kept_object_outlives_the_load_of_the_lobby()
	{
		Game.Start("PhotonHelpers");
		Game.ClickObject("LobbySign");
		Assert.Equal("MainMenu", StandIn.Scene);
		Assert.NotNull(GameObject.Find("Kept"));
		Assert.Null(GameObject.Find("Button"));
	}

	[Fact]
	public void The_time_keeper_says_execute_once_its_interval_has_passed_or_when_told_until_reset()
	{
		TimeKeeper keeper = new TimeKeeper(100);
		Assert.False(keeper.ShouldExecute);
		keeper.ShouldExecute = true;
		Assert.True(keeper.ShouldExecute);
		keeper.Reset();
		Assert.False(keeper.ShouldExecute);
		// Sleeping 150 ms passes the 100 ms interval in real time; turning the keeper off then
		// wins over the elapsed interval.
		System.Threading.Thread.Sleep(150);
		Assert.True(keeper.ShouldExecute);
		keeper.IsEnabled = false;
		Assert.False(keeper.ShouldExecute);
	}
}
