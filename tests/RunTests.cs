/*
 * Drives the game scene through the GameTest helpers and checks how it starts and runs. The first
 * start seeds its stored values, and later starts read them back. A press on the flash screen
 * begins a run. Obstacles move down the water and are retired, the boat bobs and is dragged, and
 * pause freezes the run. Several tests replace the live CreateObstacle's private code list through
 * Sequence, so that the next obstacles come from chosen codes. The game's state is static, so each
 * test starts from the fresh state the base constructor builds.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game scene's start and runs: stored values, the flash screen, the obstacle stream,
/// steering, and pause.
/// </summary>
public class RunTests : GameTest
{
	[Fact]
	public void GameStartSeedsOrReadsStoredValuesAndShowsTheFlashScreenMovieAndAdSession()
	{
		// A fresh prefs file holds no keys, so the first Play must seed every counter and boat
		// flag as 0 and MAXIMUM_COLLISION as 3.
		Play();
		foreach (string key in new[] { "BRONZE", "SILVER", "GOLD", "RUBY", "PEARL", "DIAMOND", "EMERALD", "SCORE", "BOAT4", "BOAT5", "BOAT6", "BOAT7", "BOAT8" })
		{
			Assert.True(PlayerPrefs.HasKey(key), key);
			Assert.Equal(0, PlayerPrefs.GetInt(key));
		}
		Assert.Equal(3, PlayerPrefs.GetInt("MAXIMUM_COLLISION"));
		Assert.Contains("Gui/FlashScreen", Screen);
		Assert.Contains("Movie: Flash.mp4", Host.Log);
		Assert.Contains(Host.Log, l => l.StartsWith("RevMobAgent: a session was asked for"));

		// Restart resets only statics, so these stored values survive it and the second start must
		// read them rather than seed them; BOAT5 was never set and stays 0.
		PlayerPrefs.SetInt("MAXIMUM_COLLISION", 6);
		PlayerPrefs.SetInt("BOAT4", 1);
		PlayerPrefs.SetInt("BOAT6", 1);
		Restart();
		Play();
		Assert.Equal(6, GameParameter.MaximumCollision);
		Assert.Equal(1, GameParameter.isBoat4Active);
		Assert.Equal(1, GameParameter.isBoat6Active);
		Assert.Equal(0, GameParameter.isBoat5Active);
	}

	[Fact]
	public void APressOnTheFlashScreenBeginsARun()
	{
		Play();
		// Values planted before the press must be cleared by the run's start: gold back to 0 and
		// distance back near 0.
		GameParameter.distanceTravel = 50;
		GameParameter.noOfGold = 2;
		// Nothing runs under the flash screen, so a wait leaves the start speed, and a press over
		// the HUD's pause button begins the run too.
		Run("frames 30\nclick 55 45\nframes 6");
		Assert.DoesNotContain("FlashScreen", Screen);
		Assert.DoesNotContain("PausePopup", Screen);
		Assert.Equal(GameParameter.OBSTACEL_MOVE_START_SPEED, GameParameter.ObstacleMoveSpeed);
		Assert.Contains("Inside Begin True", Host.Log);
		Assert.Equal(0, GameParameter.noOfGold);
		Assert.InRange(GameParameter.distanceTravel, 0, 4);
		Assert.False(GameParameter.isGamePause);
		// A run opens with exactly one obstacle, near z 90; Ship0 exists and Ship1 does not yet.
		GameObject first = Assert.Single(Obstacles());
		Assert.Equal(90, first.transform.position.z, 0.5);
		Assert.NotNull(Live("Ship0"));
		Assert.Null(Live("Ship1"));
	}

	[Fact]
	public void ObstaclesComeInASideLaneMovePatrolAndAreRetired()
	{
		BeginRun();
		GameObject first = Assert.Single(Obstacles());
		float z = first.transform.position.z;
		Run("frames 30");
		// Thirty frames at the start speed of -3 carry a plain obstacle 3 units down the water.
		Assert.Equal(z - 3, first.transform.position.z, 0.05);
		RunUntil(() => Live("Shark(Clone)") != null, 600, "a shark");
		GameObject shark = Live("Shark(Clone)");
		z = shark.transform.position.z;
		Run("frames 30");
		// A shark moves 0.5 more or less than the stream's 3 over the same frames, since it also
		// patrols along z; Abs accepts either patrol direction.
		Assert.Equal(0.5, Math.Abs(shark.transform.position.z - z + 3), 0.05);
		// The turns to yaw 180 and back to 0 are awaited while paused, and the pause popup's
		// button at 384 590 resumes afterwards.
		Run("click 55 45");
		RunUntil(() => shark.transform.eulerAngles.y == 180, 400, "the shark turning at the top of its patrol");
		RunUntil(() => shark.transform.eulerAngles.y == 0, 250, "the shark turning back at the bottom");
		Run("click 384 590\nframes 6");
		// Retirement shows as deactivation, not destruction, once the obstacle's upper z edge is
		// below 30; every obstacle live then sits in a side lane at x 4 or -4 with its upper edge
		// at or above 30.
		RunUntil(() => !first.activeInHierarchy, 600, "the first obstacle's retirement");
		Assert.True(first.transform.position.z + first.collider.bounds.extents.z < 30);
		Assert.True(Obstacles().Count >= 4);
		Assert.All(Obstacles(), o => Assert.Equal(4, Math.Abs(o.transform.position.x), 0.01));
		Assert.All(Obstacles(), o => Assert.True(o.transform.position.z + o.collider.bounds.extents.z >= 30));
	}

	[Fact]
	public void TheBoatBobsAndDraggingMovesItAcrossWithinItsBounds()
	{
		BeginRun();
		GameObject ship = Live("Ship");
		float y = ship.transform.position.y, low = y, high = y;
		// Over 360 frames the ship's height swings by more than 3 units and ends where it began.
		for (int i = 0; i < 360; i++)
		{
			Host.Frame();
			low = Math.Min(low, ship.transform.position.y);
			high = Math.Max(high, ship.transform.position.y);
		}
		Assert.True(high - low > 3);
		Assert.Equal(y, ship.transform.position.y, 0.05);
		// Dragging 165 pixels right puts the boat near x 4 with z kept at 37; a further drag stops
		// at x 6, and a leftward drag started at screen y 700 leaves it there.
		Run("drag 384 477 549 477 10");
		Assert.InRange(ship.transform.position.x, 3.5, 4.5);
		Assert.Equal(37, ship.transform.position.z, 0.01);
		Run("drag 549 477 760 477 10");
		Assert.Equal(6, ship.transform.position.x, 0.01);
		Run("drag 384 700 50 700 10");
		Assert.Equal(6, ship.transform.position.x, 0.01);
	}

	[Fact]
	public void PauseFreezesTheRunAndResumeGoesOn()
	{
		BeginRun();
		// While paused, obstacle z and distance must not change at all; after resuming, 60 frames
		// move the first obstacle more than 5 units down.
		Run("frames 60\nclick 55 45\nframes 6");
		Assert.True(GameParameter.isGamePause);
		Assert.Contains("Gui/PausePopup", Screen);
		GameObject first = Obstacles()[0];
		float z = first.transform.position.z, distance = GameParameter.distanceTravel;
		Run("frames 60");
		Assert.Equal(z, first.transform.position.z);
		Assert.Equal(distance, GameParameter.distanceTravel);
		Run("click 384 590\nframes 6");
		Assert.False(GameParameter.isGamePause);
		Assert.DoesNotContain("PausePopup", Screen);
		Run("frames 60");
		Assert.True(first.transform.position.z < z - 5);
		Assert.True(GameParameter.distanceTravel > distance);
	}

	/// <summary>Replaces the live CreateObstacle's sequence, from its next entry on.</summary>
	static CreateObstacle Sequence(string codes)
	{
		// Reflection is needed because map and counter are private; resetting counter to 0 makes
		// the next spawn take the first code. CreateObstacle.instance exists only once a run has
		// begun, so call this after BeginRun.
		CreateObstacle create = CreateObstacle.instance;
		Field("map").SetValue(create, codes.Split('*'));
		Field("counter").SetValue(create, 0);
		return create;
	}

	[Fact]
	public void AGapLeavesWaterBetweenObstaclesWeatherComesAndTheSequenceWraps()
	{
		BeginRun();
		// The four 10s are ice obstacles, normally 3 to 3.3 apart; the 0 between the second and
		// third widens that gap to about 4.5 to 5.2. Once rain shows, all four are out.
		CreateObstacle create = Sequence("10*0*10*10*17");
		RunUntil(() => Live("Rain") != null, 300, "rain");
		float[] z = Obstacles().Where(o => o.name == "IceObstacle(Clone)").Select(o => o.transform.position.z).OrderBy(v => v).ToArray();
		Assert.Equal(4, z.Length);
		Assert.InRange(z[1] - z[0], 3, 3.3);
		Assert.InRange(z[2] - z[1], 4.5, 5.2);
		Assert.InRange(z[3] - z[2], 3, 3.3);
		// Counter back at 0 with a list longer than five codes means the end of the swapped-in
		// list loaded a different list instead of stopping.
		Assert.Equal(0, (int)Field("counter").GetValue(create));
		Assert.True(((string[])Field("map").GetValue(create)).Length > 5);
	}

	[Fact]
	public void HellstoneRainHoldsTheStreamForItsTenSeconds()
	{
		BeginRun();
		// Code 9 starts hellstone rain, which holds the following 10: between 295 and 305 frames
		// after the rain shows, it ends and the second obstacle appears.
		Sequence("9*10");
		RunUntil(() => Live("HellStoneRain") != null, 60, "hellstone rain");
		Run("frames 295");
		Assert.Single(Obstacles());
		Assert.NotNull(Live("HellStoneRain"));
		Run("frames 10");
		Assert.Equal(2, Obstacles().Count);
		Assert.Null(Live("HellStoneRain"));
	}

	[Fact]
	public void AFullPoolRetriesTheSameCodeUntilItsObstacleIsRetired()
	{
		BeginRun();
		// With 20's single obstacle still live, the second 20 is retried, so counter stays at 1.
		// It moves to 2 only when that same crocodile object is reactivated beyond z 80.
		CreateObstacle create = Sequence("20*20*10");
		Run("frames 300");
		Assert.Single(Obstacles(), o => o.name == "IceLandWithCrocodile(Clone)");
		Assert.Equal(1, (int)Field("counter").GetValue(create));
		Assert.Single(Obstacles(), o => o.name == "IceObstacle(Clone)");
		GameObject crocodile = Live("IceLandWithCrocodile(Clone)");
		RunUntil(() => crocodile.activeInHierarchy && crocodile.transform.position.z > 80, 900, "the second crocodile");
		Assert.Equal(2, (int)Field("counter").GetValue(create));
	}
}
