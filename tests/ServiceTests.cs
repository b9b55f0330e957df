/*
 * Checks the ad and Twitter listeners kept across scenes and the scenery's response to input and
 * weather. Raise invokes an agent's event directly through its private static delegate field, as
 * the plugin would. The Twitter results are then read after a frame from GuiManager, PlayerPrefs
 * and the drawn labels. The scenery test drives the menu, camera and environment through input
 * commands and direct SetEnvironment calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The ad and Twitter listeners kept across scenes, and the scenery: menu wheel and scroll,
/// camera keys, weather, its drops and splashes.
/// </summary>
public class ServiceTests : GameTest
{
	/// <summary>Raises an agent's event, as the plugin would, through its backing field.</summary>
	static void Raise(Type agent, string name, params object[] args)
	{
		// A null field means no listener subscribed, so the test fails there; DynamicInvoke passes
		// args matched to the delegate's parameters.
		Delegate handlers = (Delegate)agent.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		Assert.NotNull(handlers);
		handlers.DynamicInvoke(args);
	}

	[Fact]
	public void ListenersAreKeptAcrossScenesAndTwitterResultsSetFlagStoredValueAndMessage()
	{
		Play();
		// Exactly one of each listener after the scene change means moving to the game scene does
		// not add a copy.
		Assert.Single(Host.Objects, g => g.name == "ChartboostAdListener");
		Assert.Single(Host.Objects, g => g.name == "TwitterSNSListener");
		Raise(typeof(ChartboostAdAgent), "OnReceiveAdInterstitial", "Default");
		Assert.Contains("ChartboostAdListener - OnReceiveAdInterstitial() Fired. Location: Default", Host.Log);
		Raise(typeof(TwitterSNSAgent), "OnUserLoggedIn");
		Run("frames 1");
		Assert.True(GuiManager.Instance.isTwitterLoginSuccede);
		Assert.Equal(1, PlayerPrefs.GetInt("TWITTER"));
		Assert.Contains("label \"Twitter login completed .\"", Screen);
		// A failed login must undo the success: flag false, TWITTER back to 0, and a failure
		// message.
		Raise(typeof(TwitterSNSAgent), "OnUserFailedToLogIn", "denied");
		Run("frames 1");
		Assert.False(GuiManager.Instance.isTwitterLoginSuccede);
		Assert.Equal(0, PlayerPrefs.GetInt("TWITTER"));
		Assert.Contains("label \"Login failed .\"", Screen);
	}

	[Fact]
	public void SceneryTurnsScrollsLooksAndRainsHellstonesThatSplash()
	{
		// Dragging on the menu turns the wheel to z 250 and scrolls the scene to y 13 before Play
		// is clicked.
		Run("frames 125\ndrag 650 900 720 800 10");
		Assert.Equal(250, Live("Wheel").transform.eulerAngles.z, 0.01);
		Assert.Equal(13, Live("ScrollScene").transform.position.y, 0.01);
		Run("click 384 390\nframes 6");
		GameObject camera = Live("Main Camera");
		Run("key UpArrow");
		Assert.Equal(35, camera.transform.eulerAngles.x, 0.01);
		EnvironmentManager.Instance.SetEnvironment(EnvironmentManager.EnvironmentType.HELLSTONE_RAIN, 2);
		Assert.NotNull(Live("HellStoneRain"));
		RunUntil(() => Live("HellStoneSplash").particleSystem.isPlaying, 45, "a hellstone splash");
		Run("frames 60");
		Assert.Null(Live("HellStoneRain"));
		EnvironmentManager.Instance.SetEnvironment(EnvironmentManager.EnvironmentType.RAIN, 10);
		Dictionary<GameObject, float> drops = new Dictionary<GameObject, float>();
		List<float> spawned = new List<float>();
		for (int i = 0; i < 240; i++)
		{
			Host.Frame();
			// A drop counts as newly spawned when seen above y 29 at an x not recorded for that
			// object, so a reused drop counts again; consecutive spawns must be at least 1 unit
			// apart in x.
			foreach (GameObject drop in Host.Objects.Where(g => g.name == "RainDrop(Clone)" && g.transform.position.y > 29 && (!drops.ContainsKey(g) || drops[g] != g.transform.position.x)))
			{
				drops[drop] = drop.transform.position.x;
				spawned.Add(drop.transform.position.x);
			}
		}
		Assert.True(spawned.Count > 50);
		Assert.All(spawned.Zip(spawned.Skip(1)), p => Assert.True(Math.Abs(p.First - p.Second) >= 1));
	}
}
