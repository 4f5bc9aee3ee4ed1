/*
 * Drives the promotion scenes through scene loads and simulated time. The video scene is expected
 * to log its ad event, request the intro movie and hand over to the ads scene. The ads scene is
 * expected to advance the level, slide a hero in before the install and close buttons appear, then
 * slide it out and load the in-game scene.
 */
using UnityEngine;
using Xunit;

public class PromotionTests : Game
{
	[Fact]
	public void TheIntroVideoPlaysLogsItsEventAndOpensThePromotion()
	{
		Start("WOF_VideoPlayScene");
		Wait(0.1f);
		Assert.Contains("HHVideoAdShown", FlurrySessionManager.instance.LoggedEvents);
		Assert.True(Logged("PlayFullScreenMovie IntroAnimation_iPhone4s.mp4"));
		Assert.Equal("WOF_AdsScene", Application.loadedLevelName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ThePromotionAdvancesTheLevelOffersTheInstallAndClosesIntoTheNextLevel()
	{
		Start("WOF_MainMenuScene");
		Wait(1f);
		// A nonzero question index makes the reset to 0 visible once the ads scene opens.
		Player.currentQuestionIndex = 5;
		Start("WOF_AdsScene");
		Wait(0.1f);
		Assert.Equal(2, Player.currentlevelId);
		Assert.Equal(0, Player.currentQuestionIndex);
		Wait(2.4f);
		Assert.Null(Find("InstallButton"));
		Assert.Null(Find("ClosedButton"));
		// At 2.5 s after the load (0.1 + 2.4) the hero is still off to the left with no buttons
		// shown; by 3.1 s it rests at x = 0.
		Assert.True(Find("StumblingHero").transform.localPosition.x < -50);
		Wait(0.6f);
		Assert.Equal(0f, Find("StumblingHero").transform.localPosition.x);
		Tap("InstallButton");
		Assert.Equal(Constants.GTM_HOLLYWOOD_HERO_APP_URL, Assert.Single(Application.OpenedURLs));
		Assert.True(Player.IsTappedOnInstallButton);
		Assert.Equal(15f, Player.fTappedOnInstallButtonTimer);
		Tap("ClosedButton");
		Assert.Null(Find("InstallButton"));
		Wait(2f);
		Assert.Equal("WOF_AdsScene", Application.loadedLevelName);
		Assert.True(Find("StumblingHero").transform.localPosition.x > 400);
		Wait(0.3f);
		Assert.Equal("WOF_InGameScene", Application.loadedLevelName);
		Assert.NotNull(Find("BG0"));
		Assert.Equal(2, Player.currentlevelId);
		Assert.Empty(EngineHost.Exceptions);
	}
}
