/*
 * Checks the HUD's labels and the score rules by setting GameParameter counters directly and
 * reading what Host.Drawn shows. Label matches a drawn label by its text and x position. The score
 * weighs coins 500, 1000, 1500, 2000 and 2500 from bronze to diamond. Reaching 50,000 grants a
 * one-time award that raises MaximumCollision to a value set by the highest owned boat and stores
 * it. Other tests cover the distance speed-up, coin pickup counted once per activation, and
 * Library's number formatting and weighted draws.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The HUD's distance, speed and score, the coins that make the score, the captain's ship award,
/// and the library's numbers.
/// </summary>
public class ScoreTests : GameTest
{
	/// <summary>Runs frames until the distance steps, which also arms the next speed-up.</summary>
	static void AfterStep()
	{
		// Waiting on a change rather than a fixed frame count makes later frame counts start from
		// a distance step.
		float distance = GameParameter.distanceTravel;
		RunUntil(() => GameParameter.distanceTravel != distance, 20, "a distance step");
	}

	/// <summary>The turn from one yaw to another in degrees, the short way round.</summary>
	static float Turn(float from, float to)
	{
		// C#'s % keeps the sign of the dividend, so adding 540 keeps the second % positive: from
		// 350 to 10 gives (-340 + 540) % 360 - 180 = 20.
		return ((to - from) % 360 + 540) % 360 - 180;
	}

	static string Label(string text, float x)
	{
		// Only the start of a drawn label is built, so fields after x, formatted to one decimal in
		// invariant culture, are not compared.
		return "label \"" + text + "\" (x:" + x.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
	}

	[Fact]
	public void HudShowsDistanceEachHalfSecondAndScoreAndKeepsTheAwardForTheNextStart()
	{
		BeginRun();
		// The distance label at x 350 reads 3 after a step and 6 sixteen frames later; the score
		// at x 590 reads 0000 while no coins are taken.
		AfterStep();
		Assert.Contains(Label("3", 350), Screen);
		Run("frames 16");
		Assert.Contains(Label("6", 350), Screen);
		Assert.Contains(Label("0000", 590), Screen);
		// One bronze (500) and one gold (1500) make 2,000; twenty diamonds add 50,000 for 52,000,
		// which grants the award: MaximumCollision 4, BOAT4 owned, and a Captain alert, all kept
		// across Restart.
		GameParameter.noOfBronze = 1;
		GameParameter.noOfGold = 1;
		Run("frames 1");
		Assert.Contains(Label("2,000", 590), Screen);
		GameParameter.noOfDiamond = 20;
		Run("frames 1");
		Assert.Contains(Label("52,000", 590), Screen);
		Assert.Equal(4, GameParameter.MaximumCollision);
		Assert.Contains("Captain", Live("AlertMessage").GetComponent<TextMesh>().text);
		Restart();
		Play();
		Assert.Equal(4, GameParameter.MaximumCollision);
		Assert.Equal(1, GameParameter.isBoat4Active);
	}

	[Theory]
	[InlineData(299.2f, -3.3f)]
	[InlineData(300.4f, -3f)]
	public void SpeedUpComesOnceWhereTheRoundedDistanceIsAMultipleOf100(float distance, float speed)
	{
		BeginRun();
		AfterStep();
		// Expected -3.3 is the start speed -3 plus one DeltaSpeed of -0.3; from 300.4 no speed-up
		// comes within five frames.
		GameParameter.distanceTravel = distance;
		Run("frames 5");
		Assert.Equal(speed, GameParameter.ObstacleMoveSpeed, 0.001);
	}

	[Theory]
	[InlineData(20, 1, 1, 0, 7)]
	[InlineData(20, 0, 1, 1, 8)]
	[InlineData(19, 0, 0, 0, 3)]
	public void TheAwardAt50000GoesOnceToTheHighestOwnedBoatAndIsStored(int diamonds, int boat5, int boat7, int boat8, int collisions)
	{
		// No run is needed: one frame after Play applies the award. Twenty diamonds make 50,000,
		// so owned boat 7 gives 7 and boat 8 gives 8; 19 diamonds make 47,500 and leave 3.
		Play();
		GameParameter.isBoat5Active = boat5;
		GameParameter.isBoat7Active = boat7;
		GameParameter.isBoat8Active = boat8;
		GameParameter.noOfDiamond = diamonds;
		Run("frames 1");
		Assert.Equal(collisions, GameParameter.MaximumCollision);
		Assert.Equal(collisions, PlayerPrefs.GetInt("MAXIMUM_COLLISION"));
		Assert.Equal(collisions > 3 ? 1 : 0, PlayerPrefs.GetInt("BOAT4"));
		Assert.Equal(collisions > 3 ? 1 : 0, GameParameter.isBoat4Active);
		// A later score and boat change nothing once awarded; without an award they bring it.
		GameParameter.isBoat6Active = 1;
		GameParameter.noOfDiamond = 40;
		Run("frames 1");
		Assert.Equal(collisions > 3 ? collisions : 6, GameParameter.MaximumCollision);
	}

	[Fact]
	public void EachObstacleCarriesOneCoinThatTheShipTakesWithSoundFlashCountAndScore()
	{
		BeginRun();
		// Each obstacle's Coin child holds one coin; Turn keeps a wrap past 360 from reading as a
		// jump while the yaw must change by at most about 1 degree a frame and stay within 30 of
		// 0.
		GameObject coins = Obstacles()[0].transform.FindChild("Coin").gameObject;
		GameObject coin = Assert.Single(coins.GetComponentsInChildren<CoidTouchAnimation>()).gameObject;
		for (int i = 0; i < 90; i++)
		{
			float yaw = coin.transform.eulerAngles.y;
			Host.Frame();
			Assert.InRange(Turn(yaw, coin.transform.eulerAngles.y), -1.01, 1.01);
			Assert.InRange(Turn(0, coin.transform.eulerAngles.y), -30.01, 30.01);
		}
		RunUntil(() => Coins() > 0, 900, "a coin taken");
		Assert.Equal(1, Coins());
		AudioSource sound = Live("GameManager").GetComponents<AudioSource>().Single(a => a.clip.name == "CoinCollect");
		Assert.True(sound.isPlaying);
		Assert.Equal(0.3f, sound.volume);
		GameObject flash = Host.Objects.Single(g => g.name == "CoinCollectFlash" && g.particleSystem.isPlaying);
		// The score is taken before the five frames that redraw the label and deactivate the
		// flash.
		int score = GameParameter.noOfBronze * 500 + GameParameter.noOfSilver * 1000 + GameParameter.noOfGold * 1500 + GameParameter.noOfRubies * 2000 + GameParameter.noOfDiamond * 2500;
		Run("frames 5");
		Assert.Contains(Label(Library.FormatNumber(score), 590), Screen);
		Assert.False(flash.activeInHierarchy);
	}

	[Fact]
	public void ACoinCountsOncePerActivation()
	{
		BeginRun();
		GameObject coin = Host.Objects.Single(g => g.GetComponent<CoidTouchAnimation>() != null);
		Vector3 ship = Live("Ship").transform.position;
		// Moving the coin away and back within one activation adds nothing; only after it
		// deactivates and is reactivated does touching count again.
		coin.transform.position = ship;
		Run("frames 1");
		Assert.Equal(1, Coins());
		coin.transform.position = ship + new Vector3(0, 0, 20);
		Run("frames 1");
		coin.transform.position = ship;
		Run("frames 1");
		Assert.Equal(1, Coins());
		Run("frames 5");
		Assert.False(coin.activeInHierarchy);
		coin.SetActive(true);
		Run("frames 1");
		Assert.Equal(2, Coins());
	}

	[Theory]
	[InlineData(999, "999")]
	[InlineData(1000, "1,000")]
	[InlineData(1234567, "1,234,567")]
	public void FormatNumberGroupsThousands(int number, string text)
	{
		Assert.Equal(text, Library.FormatNumber(number));
	}

	[Fact]
	public void RandomProbabilityDrawsEachBandInProportion()
	{
		// Results are 1-based bands: three weights summing to 100 never return 0, and {0, 100}
		// always returns 2; {50} returns both 0 and 1, so weights short of 100 can yield 0.
		int[] count = new int[4];
		for (int i = 0; i < 10000; i++)
		{
			count[Library.RandomProbability(new[] { 30, 50, 20 })]++;
		}
		Assert.Equal(0, count[0]);
		Assert.InRange(count[1], 2700, 3300);
		Assert.InRange(count[2], 4600, 5400);
		Assert.InRange(count[3], 1700, 2300);
		int[] edges = Enumerable.Range(0, 2000).Select(i => Library.RandomProbability(new[] { 1, 98, 1 })).ToArray();
		Assert.Contains(1, edges);
		Assert.Contains(3, edges);
		Assert.All(Enumerable.Range(0, 200).Select(i => Library.RandomProbability(new[] { 0, 100 })), r => Assert.Equal(2, r));
		int[] partial = Enumerable.Range(0, 200).Select(i => Library.RandomProbability(new[] { 50 })).ToArray();
		Assert.Contains(0, partial);
		Assert.Contains(1, partial);
	}
}
