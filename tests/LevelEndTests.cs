/*
 * Plays out the last picture of a level and what follows it: the level-up with ads removed,
 * leaving mid-way, the video and completion screens, the interstitial every fourth picture, and
 * the rewarded video offer on the wall. Solve opens the layer, spells the rest of the answer,
 * waits for the win line and taps Next. Several tests set the question index to 5 so that one
 * solve ends the level. Scene loads and ad events are read from the engine log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelEndTests : Game
{
	/// <summary>Opens the layer, spells the rest of the answer and goes on with the win line's
	/// Next button; the wall then slides to the next picture (or the hero runs off).</summary>
	protected void Solve(string letters)
	{
		OpenLayer();
		Spell(letters);
		Wait(6f);
		Tap("Next_Button");
	}

	[Fact]
	public void AfterTheLastPictureWithAdsRemovedTheNextLevelOpensAtOnce()
	{
		Player.isRemoveAds = true;
		Player.currentQuestionIndex = 5;
		PlayToWall();
		Solve("GOLLUM");
		Wait(2f);
		// Two seconds after Next the hero has run off to the right, but the level has not yet
		// advanced.
		Assert.True(Find("StumblingHero").transform.localPosition.x > 400);
		Assert.Equal(1, Player.currentlevelId);
		Wait(1f);
		// Two in-game scene loads: the first to play, the second straight into level 2 at picture
		// 0.
		Assert.Equal(2, Log.Count(line => line == "[scene] WOF_InGameScene"));
		Assert.Equal(2, Player.currentlevelId);
		Assert.Equal(0, Player.currentQuestionIndex);
		Assert.NotNull(Find("BG0"));
		// The back key works once the hero has walked in.
		Wait(2f);
		Escape();
		Wait(0.1f);
		Assert.Equal("WOF_MainMenuScene", Application.loadedLevelName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void BackAfterTheLastPictureKeepsAllSixteenCoinsAndPlayResumesTheLevelEnd()
	{
		Player.currentQuestionIndex = 5;
		PlayToWall();
		OpenLayer();
		Spell("GOLLUM");
		Wait(1.5f);
		Escape();
		Wait(0.6f);
		Tap("BackButton");
		Assert.Equal("WOF_MainMenuScene", Application.loadedLevelName);
		// 516 is the starting 500 plus the 16 coins of the last picture, kept even though the
		// player backed out.
		Assert.Equal(516, Player.numCoinHints);
		Wait(2.5f);
		Tap("PlayButton");
		Wait(3f);
		Assert.True(Logged("[scene] WOF_VideoPlayScene"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ALevelEndShowsTheVideoAndPastLevel15OnlyTheCompletionScreenShows()
	{
		Player.currentQuestionIndex = 5;
		PlayToWall();
		Solve("GOLLUM");
		Wait(3f);
		Assert.True(Logged("[scene] WOF_VideoPlayScene"));
		Assert.Equal("WOF_AdsScene", Application.loadedLevelName);

		// With level 16 the in-game scene shows only the completion screen: no wall pieces, hero
		// or level number, and a tap on Frame opens no layer.
		Player.currentlevelId = 16;
		Start("WOF_InGameScene");
		Wait(3f);
		Assert.True(Find("GameCompletedScreen").activeInHierarchy);
		Assert.Null(Find("GuessWho"));
		Assert.Null(Find("StumblingHero"));
		Assert.Null(Find("ShowLevelNumber"));
		Assert.Null(Etcetera.PendingAlert);
		Tap("Frame");
		Wait(4f);
		Assert.Null(Find("InGameLayer"));
		Tap("BackButton");
		Assert.Equal("WOF_MainMenuScene", Application.loadedLevelName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AnInterstitialShowsEveryFourthPictureUnlessAdsAreRemoved()
	{
		PlayToWall();
		Solve("ARTHVADER");
		Wait(3f);
		Assert.Null(Find("BG0"));
		Assert.Equal(0f, Find("BG1").transform.localPosition.x);
		Solve("BEETLEJUICE");
		Wait(3f);
		Assert.False(Logged("ShowInterstitialAd"));
		Solve("OBIWANKENOBI");
		Wait(3f);
		// The third solve reaches the fourth picture, where the interstitial is shown and
		// iDfpShowAdCount reads 4.
		Assert.True(Logged("[GoogleMobileAds] Interstitial shown"));
		Assert.Equal(4, Player.iDfpShowAdCount);
		// The spent ad is replaced, ready for the eighth picture.
		Assert.EndsWith("Interstitial loaded", Log.Last(line => line.StartsWith("[GoogleMobileAds]")).Split(':')[0]);

		Log.Clear();
		Solve("SHREK");
		Wait(3f);
		Assert.False(Logged("ShowInterstitialAd"));
		Player.isRemoveAds = true;
		// A count of 7 puts this solve at the eighth picture, where an ad would be due; with
		// isRemoveAds set, none is shown.
		Player.iDfpShowAdCount = 7;
		Solve("ORRESTGUMP");
		Wait(3f);
		Assert.False(Logged("ShowInterstitialAd"));
		Assert.Equal(5, Player.currentQuestionIndex);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheWallOffersAVideoForThirtyCoinsAndPaysWhenWatched()
	{
		Start("WOF_MainMenuScene");
		Wait(2.5f);
		Tap("PlayButton");
		// Play clears the flag; moving up a level with the partner app installed sets it.
		Player.isShowAd = true;
		Wait(3f);
		// No offer appears in the first 3 s after Play; it comes one second later.
		Assert.Null(Etcetera.PendingAlert);
		Wait(1f);
		Assert.Equal("Watch a sponsored ad and earn 30 Coins", Etcetera.PendingAlert.message);
		Answer("Yes");
		Wait(1.1f);
		Assert.Single(AdColony.Played);
		Answer("Ok");
		// Watching pays 30 (500 to 530), clears isShowAd and leaves the music playing.
		Assert.Equal(530, Player.numCoinHints);
		Assert.False(Player.isShowAd);
		Assert.True(Find("LoopBGSoundManager").GetComponent<AudioSource>().isPlaying);
		Assert.Empty(EngineHost.Exceptions);
	}
}
