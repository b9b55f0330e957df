using UnityEngine;
using Xunit;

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
}
