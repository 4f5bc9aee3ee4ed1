/*
 * Walks through the logo splash, the main menu and the first wall. It covers the splash movie and
 * its skip, the hero's walk-in before the buttons appear, and the menu's data setup, buttons and
 * quit prompt. On the wall it covers the picture, answer tiles, letter grid and the reveal
 * button's delayed hop. Scene loads and calls are read from the engine log, and positions from
 * transforms at chosen waits.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuAndWallTests : Game
{
	[Fact]
	public void TheLogoSplashPlaysTheLogoMovieThenOpensTheMainMenuAndTheBackKeySkipsIt()
	{
		Start("WOF_JuneVideoPlayScene");
		Wait(0.1f);
		// Within 0.1 s the movie call is logged and the menu has loaded.
		Assert.True(Logged("PlayFullScreenMovie June_LogoSplash_SH.mp4"));
		Assert.Equal("WOF_MainMenuScene", Application.loadedLevelName);
		Assert.NotNull(Find("StumblingHero"));

		// The back key skips the movie, and the menu still opens once.
		Log.Clear();
		Start("WOF_JuneVideoPlayScene");
		Escape();
		Wait(0.1f);
		Assert.False(Logged("PlayFullScreenMovie"));
		Assert.Equal(1, Log.Count(line => line == "[scene] WOF_MainMenuScene"));
	}

	[Fact]
	public void TheMainMenuWalksTheHeroInThenShowsItsButtonsStreakDataAndMusic()
	{
		Player.gameStrike = 7;
		Start("WOF_MainMenuScene");
		Wait(0.05f);
		Transform hero = Find("StumblingHero").transform;
		// Early on the hero is off to the left. At 2 s Play is still absent, and by 2.15 s the
		// hero stands at x 0 with the buttons shown.
		Assert.True(hero.localPosition.x < -500);
		Wait(1.95f);
		Assert.Null(Find("PlayButton"));
		Wait(0.15f);
		Assert.Equal(0f, hero.localPosition.x);
		Assert.NotNull(Find("PlayButton"));
		Assert.NotNull(Find("SettingsButton"));
		Assert.NotNull(Find("FreeCoinButton"));
		Assert.Equal("7", Text("StreakLabel"));
		// The menu leaves a database file in the persistent data folder, level 1 has six pictures,
		// and the partner-app list has been requested.
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "SH_WallOfFame.db")));
		Assert.Equal(6, WallOfFameQuestion.moviesForLevelId(1).Count);
		Assert.True(Logged("GET Request - " + AdHandler.BASE_URL + AdHandler.APP_BUNDLE_ID));
		AudioSource music = GameObject.Find("LoopBGSoundManager").GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.loop);
		// isUnlimited hides the free-coins button within one short wait, without reloading the
		// scene.
		Player.isUnlimited = true;
		Wait(0.05f);
		Assert.Null(Find("FreeCoinButton"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheMainMenuButtonsOpenTheirScreensAndTheBackKeyAsksBeforeQuitting()
	{
		Start("WOF_MainMenuScene");
		Wait(2.5f);
		Escape();
		Assert.Equal("Quit", Etcetera.PendingAlert.title);
		Answer("No");
		Assert.False(EngineHost.QuitRequested);
		Escape();
		Answer("Yes");
		Assert.True(EngineHost.QuitRequested);

		Tap("SettingsButton");
		Assert.Equal("WOF_SettingsScene", Application.loadedLevelName);
		Start("WOF_MainMenuScene");
		Wait(0.1f);
		Tap("FreeCoinButton");
		Assert.Equal("WOF_FreeCoinScene", Application.loadedLevelName);

		Start("WOF_MainMenuScene");
		Wait(0.1f);
		GameObject music = GameObject.Find("LoopBGSoundManager");
		Tap("PlayButton");
		// Play waits before loading: the menu is still current at 1.75 s and the in-game scene by
		// 1.85 s, with the same music object still playing.
		Wait(1.75f);
		Assert.Equal("WOF_MainMenuScene", Application.loadedLevelName);
		Wait(0.1f);
		Assert.Equal("WOF_InGameScene", Application.loadedLevelName);
		Assert.Same(music, GameObject.Find("LoopBGSoundManager"));
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheWallShowsThePictureAndATapOpensTheLayerWhoseRevealButtonHopsLater()
	{
		PlayToWall();
		GameObject wall = Find("BG0");
		Assert.NotNull(wall.transform.Find("FrameContainer/Frame").GetComponent<UITexture>().mainTexture);
		Assert.Equal("1", Text("BG0/ShowLevelNumber/LabelNumber"));
		Tap("GuessWho");
		Wait(4f);
		Assert.False(wall.activeSelf);
		Assert.Equal("D.........", AnswerRow());
		Assert.NotNull(Find("ansTiles10"));
		// Joins the letters on the active grid tiles. The 13 must include every letter of
		// ARTHVADER, repeats included, since each match is removed before the next letter is
		// looked for.
		string grid = string.Concat(Enumerable.Range(0, 14).Select(i => Find("QusGrid/QusTile" + i))
			.Where(t => t != null).Select(t => t.GetComponentInChildren<UILabel>().text));
		Assert.Equal(13, grid.Length);
		foreach (char letter in "ARTHVADER")
		{
			Assert.True(grid.Contains(letter), grid);
			grid = grid.Remove(grid.IndexOf(letter), 1);
		}

		// The reveal button hops 20 up and back once, 12 to 15 s after the layer opened (1.5 s
		// after the tap).
		Transform reveal = Find("RevealHintButton").transform;
		float rest = reveal.localPosition.y;
		Wait(9.4f);
		Assert.Equal(rest, reveal.localPosition.y);
		float top = rest;
		// After 9.4 s, samples y every frame for 110 frames to catch the top of the hop.
		for (int frame = 0; frame < 110; frame++)
		{
			Wait(EngineHost.FrameTime);
			top = Mathf.Max(top, reveal.localPosition.y);
		}
		Assert.Equal(rest + 20, top, 2);
		Assert.Equal(rest, reveal.localPosition.y, 2);
		Assert.Empty(EngineHost.Exceptions);
	}
}
