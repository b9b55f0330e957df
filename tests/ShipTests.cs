/*
 * Follows a run from ship losses to game over and replay, and checks sound volumes and their pause
 * behaviour. Alert reads the AlertMessage text that carries the countdown. Dragging the boat near
 * x 4, a side lane, brings it into an obstacle. Each hit stops the water, removes a ship icon and
 * counts down 3, 2, 1 before the run goes on, until the last hit ends the game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Losing ships to the obstacles, the countdown, game over and replay, and the sounds that pause
/// and resume with the game.
/// </summary>
public class ShipTests : GameTest
{
	static string Alert()
	{
		return Live("AlertMessage").GetComponent<TextMesh>().text;
	}

	[Fact]
	public void EachHitCostsAShipWithCountdownTheLastEndsTheGameAndReplayStartsAgain()
	{
		BeginRun();
		GameParameter.noOfBronze = 2;
		Run("drag 384 477 549 477 10");
		RunUntil(() => Live("Ship").GetComponent<Animation>().isPlaying, 900, "the destroy clip");
		Assert.True(Live("GameManager").GetComponents<AudioSource>().Single(a => a.clip.name == "Collision").isPlaying);
		Assert.Equal(Vector2.zero, Live("WaterSurface").GetComponent<WaterPlusScript>().velocity);
		// Ship0 goes within 31 frames of the destroy clip starting, and Ship1 remains.
		RunUntil(() => Live("Ship0") == null, 31, "the lost ship");
		Assert.NotNull(Live("Ship1"));
		foreach (string count in new[] { "3", "2", "1" })
		{
			RunUntil(() => Alert() == count, 45, "countdown " + count);
		}
		RunUntil(() => Host.Log.Contains("Boat creatddddddddddddddd"), 30, "the run going on");
		Assert.False(GameParameter.isGamePause);
		Assert.NotEqual(Vector2.zero, Live("WaterSurface").GetComponent<WaterPlusScript>().velocity);
		Assert.DoesNotContain("GameOverPopup", Screen);
		// With three ships, two hits continue the run, hence two "inside continue3" lines; game
		// over stores the two bronze coins and pauses.
		RunUntil(() => Screen.Contains("Gui/GameOverPopup"), 900, "game over");
		Assert.Equal(2, Host.Log.Count(l => l == "inside continue3"));
		Assert.Equal(2, PlayerPrefs.GetInt("BRONZE"));
		Assert.True(GameParameter.isGamePause);
		// Replay from the game over popup unpauses and starts over: Ship0 back, obstacles out,
		// distance under 10.
		Run("click 384 590\nframes 6");
		Assert.DoesNotContain("GameOverPopup", Screen);
		Assert.False(GameParameter.isGamePause);
		Assert.NotNull(Live("Ship0"));
		Assert.NotEmpty(Obstacles());
		Assert.True(GameParameter.distanceTravel < 10);
		RunUntil(() => Obstacles().Any(o => o.GetComponent<AudioController>() != null), 600, "an obstacle with a sound");
		Run("frames 1");
		Assert.True(Obstacles().First(o => o.GetComponent<AudioController>() != null).GetComponents<AudioSource>().Single(a => a.clip != null).isPlaying);
	}

	[Fact]
	public void SoundsHaveTheirVolumesAndPauseAndResumeWithTheGame()
	{
		BeginRun();
		AudioSource music = Live("BgMusic").GetComponent<AudioSource>();
		Assert.Equal(0.3f, music.volume);
		RunUntil(() => Live("Shark(Clone)") != null, 600, "a shark");
		Run("frames 1");
		AudioSource shark = Live("Shark(Clone)").GetComponents<AudioSource>().Single(a => a.clip != null);
		Assert.Equal(0.2f, shark.volume);
		Assert.True(shark.isPlaying);
		// Pausing stops the shark's sound but not the music; resuming starts the shark's sound
		// again.
		Run("click 55 45\nframes 6");
		Assert.False(shark.isPlaying);
		Assert.True(music.isPlaying);
		Run("click 384 590\nframes 6");
		Assert.True(shark.isPlaying);
		Assert.True(music.isPlaying);
	}
}
