/*
 * Drives the menu scene with scripted input through Run, then checks what is drawn through Screen
 * and which objects exist through Live.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The menu scene: the loading bar, the menu and its popups, and the buttons they are made of.
/// </summary>
public class MenuTests : GameTest
{
	[Fact]
	public void LoadingBarFillsAt150DesignPixelsASecondThenTheMenuShows()
	{
		Run("frames 30");
		Assert.Contains("LoadingBar (x:216.0, y:954.5, width:75.0,", Screen);
		Run("frames 89");
		Assert.Contains("PreLoader/LoadingBar", Screen);
		Run("frames 2");
		Assert.Contains("IPadHd/Menu/Play", Screen);
		Assert.DoesNotContain("PreLoader", Screen);
	}

	[Fact]
	public void MenuOpensEachPopupItsCloseReturnsAndLoadLoadsTheGame()
	{
		Run("frames 125");
		// Each pair gives a click height for one menu button and the art that only its popup
		// shows; after each popup closes, the menu must be back and the popup art gone.
		foreach ((int y, string art) in new[] { (490, "Setting/SettingText"), (590, "Store/storeScreen"), (690, "Ship/ship1"), (790, "Collections/Collections") })
		{
			Run("click 384 " + y + "\nframes 6");
			Assert.Contains(art, Screen);
			Assert.DoesNotContain("Menu/Play", Screen);
			Run("click 675 93\nframes 6");
			Assert.Contains("Menu/Play", Screen);
			Assert.DoesNotContain(art, Screen);
		}
		// Loading the game removes Main, and after Restart and Play the game's GameManager and
		// flash screen must come up again.
		Run("click 25 25\nframes 1");
		Assert.NotNull(Live("GameManager"));
		Assert.Null(Live("Main"));
		Restart();
		Play();
		Assert.NotNull(Live("GameManager"));
		Assert.Contains("Gui/FlashScreen", Screen);
	}

	/// <summary>Calls a button's IsClicked each frame, as a screen's Handle does, and counts what it fires.</summary>
	class Probe : MonoBehaviour
	{
		public ButtonEffect button;
		public int fired;

		void Update()
		{
			if (button.IsClicked())
			{
				fired++;
			}
		}
	}

	/// <summary>
	/// The cases are a press and release both inside the rect at (100,100) of size 200x100, a
	/// release outside it, and a press outside it; only the first fires.
	/// </summary>
	[Theory]
	[InlineData(150, 150, 150, 150, 1)]
	[InlineData(150, 150, 500, 500, 0)]
	[InlineData(500, 500, 150, 150, 0)]
	public void AButtonFiresOnceForAPressAndReleaseInsideIt(float pressX, float pressY, float releaseX, float releaseY, int fired)
	{
		Probe probe = new GameObject("Probe").AddComponent<Probe>();
		probe.button = new ButtonEffect(new Rect(100, 100, 200, 100), true, 30, 10, 50, 10, new Texture2D(200, 100));
		Host.Frame();
		Host.Press(pressX, pressY);
		Host.Frame();
		Host.Release(releaseX, releaseY);
		// Thirty more frames pass, so a repeated or late firing would still show in the count.
		Run("frames 30");
		Assert.Equal(fired, probe.fired);
	}
}
