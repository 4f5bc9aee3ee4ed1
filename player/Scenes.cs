// The player's scene builders: for each scene the scripts load, the objects with their scripts,
// inspector values and child names that the scripts look up. No game logic lives here.
using System.Linq;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Each name is tied to the builder EngineHost runs when that scene loads. Program.Main starts
	/// from WOF_JuneVideoPlayScene unless a scene name is given as its first argument.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("WOF_JuneVideoPlayScene", LogoSplash);
		EngineHost.RegisterScene("WOF_MainMenuScene", MainMenu);
		EngineHost.RegisterScene("WOF_InGameScene", InGame);
		EngineHost.RegisterScene("WOF_SettingsScene", SettingsScreen);
		EngineHost.RegisterScene("WOF_FreeCoinScene", FreeCoins);
		EngineHost.RegisterScene("WOF_VideoPlayScene", IntroVideo);
		EngineHost.RegisterScene("WOF_AdsScene", PartnerPromotion);
		EngineHost.RegisterScene("WOF_WallOfFameScene", WallOfFame);
	}

	/// <summary>
	/// Each call makes a new parentless "UI Root", and each builder calls it once. Commands.Show
	/// walks down from parentless objects.
	/// </summary>
	static GameObject Root()
	{
		return Obj("UI Root");
	}

	static void LogoSplash()
	{
		Obj("VideoPlayer", Root()).Add<WOF_JuneVideoPlayScript>();
	}

	static void IntroVideo()
	{
		GameObject root = Root();
		// The skip button is a child of the root, not of VideoPlayer.
		Obj("VideoPlayer", root).Add<WOF_VideoPlayScript>().m_SkipButton = Button("SkipButton", root, "Skip");
	}

	/// <summary>A hero that walks, stamps and runs: sprite, animation and position tween.</summary>
	static GameObject Hero(GameObject parent, float y)
	{
		// The first frame is "SubtleStamp1" at a 200 by 300 scale. The position tween starts
		// disabled, while the animation is added as it comes.
		GameObject hero = Sprite("StumblingHero", parent, "SubtleStamp1", 0, y, 200, 300);
		hero.Add<UISpriteAnimation>();
		hero.Tween<TweenPosition>();
		return hero;
	}

	static void MainMenu()
	{
		GameObject root = Root();
		GameObject wall = Sprite("WallOfFrame", root, "wall_of_fame", 0, 0, 600, 400);
		// The wall's tween starts at y 900, runs for one second and keeps its default end point.
		TweenPosition wallTween = wall.Tween<TweenPosition>();
		wallTween.from = new Vector3(0, 900, 0);
		wallTween.duration = 1f;
		GameObject heroText = Label("StumblingHeroText", root, "Movie Wall of Fame", 0, -480);
		// The scale is set after Label because Obj gives the label a 1 by 1 scale.
		heroText.transform.localScale = new Vector3(400, 80, 1);
		TweenPosition textTween = heroText.Tween<TweenPosition>();
		// The text tween ends at y -480, the spot where the label was built.
		textTween.from = new Vector3(0, -900, 0);
		textTween.to = new Vector3(0, -480, 0);
		textTween.duration = 1f;
		GameObject streak = Obj("StreakContainer", root, 0, 500);
		GameObject play = Button("PlayButton", root, "Play", 0, -320);
		play.Tween<TweenAlpha>();
		// The music is passed in as a prefab for the script to instantiate. This builder does not
		// call KeepMusic.
		Obj("MainMenu", root).Add<WOF_MainMenuScript>().With(new
		{
			m_StumblingHero = Hero(root, -200),
			m_SettingsButton = Button("SettingsButton", root, "Settings", -250, 550),
			m_PlayButton = play,
			m_SoundManager = Sounds(root),
			m_StumblingHeroText = heroText,
			m_WallOfFrame = wall,
			m_StreakContainer = streak,
			m_Streak_Label = Label("StreakLabel", streak).GetComponent<UILabel>(),
			m_FreeCoinButton = Button("FreeCoinButton", root, "Free coins", 250, 550),
			m_LoopBGSoundManager = LoopMusicPrefab(),
		});
	}

	static void SettingsScreen()
	{
		KeepMusic();
		GameObject root = Root();
		GameObject row = EngineHost.MakePrefab("SettingsRow");
		Sprite("row_bg", row, "row_bg", 0, 0, 500, 90);
		GameObject textButton = Obj("Text_Button", row);
		Sprite("Background", textButton, "text_button", 0, 0, 120, 60);
		Label("Label", textButton);
		// Title is scaled 30 by 30, and the grid cells are 100 high, ten more than the 90-high row
		// background.
		Label("Title", row).transform.localScale = new Vector3(30, 30, 1);
		GameObject grid = Obj("SettingsItemGrid", root);
		grid.Add<UIGrid>().With(new { arrangement = UIGrid.Arrangement.Vertical, cellHeight = 100f });
		Obj("SettingsManager", root).Add<WOF_SettingManager>().With(new
		{
			m_SettingsItemGrid = grid,
			m_SettingsItemPrefab = row,
			m_SoundManager = Sounds(root),
			m_ClosedButton = CloseButton("SettingsClosedButton", root),
			m_Settings_BG = Sprite("Settings_BG", root, "popup_bg", 0, 0, 600, 800),
			m_Settings_Flag = Sprite("Settings_Flag", root, "settings_flag", 0, 0, 100, 60),
			lbl_CoinNumber = Label("CoinNumber", root, "", 200, 600).GetComponent<UILabel>(),
		});
	}

	static void FreeCoins()
	{
		KeepMusic();
		GameObject root = Root();
		GameObject row = EngineHost.MakePrefab("FreeCoinsRow");
		Sprite("row_bg", row, "row_bg", 0, 0, 500, 110);
		Sprite("Icon", row, "", -200, 0, 80, 80);
		Label("Title", row, "", 0, 20);
		Label("SubTitle", row, "", 0, -20);
		Label("Quantity", row, "", 180, 0);
		Sprite("Coin", row, "coin", 220, 0, 51, 50);
		// Claimed starts inactive, and rows sit in 120-high cells, ten more than their 110-high
		// background.
		Label("Claimed", row, "Claimed", 200, 0).SetActive(false);
		GameObject grid = Obj("FreeCoinsItemGrid", root);
		grid.Add<UIGrid>().With(new { arrangement = UIGrid.Arrangement.Vertical, cellHeight = 120f });
		GameObject coinContainer = Sprite("CoinContainer", root, "coin", 150, 600, 51, 50);
		Obj("FreeCoinsManager", root).Add<WOF_FreeCoinsManager>().With(new
		{
			m_FreeCoinsItemGrid = grid,
			m_FreeCoinItemPrefab = row,
			m_Coin_Prefab = CoinPrefab(),
			m_SoundManager = Sounds(root),
			m_ClosedButton = CloseButton("FreeCoinsClosedButton", root),
			m_FreeCoins_BG = Sprite("FreeCoins_BG", root, "popup_bg", 0, 0, 600, 800),
			m_FreeCoins_Flag = Sprite("FreeCoins_Flag", root, "free_coins_flag", 0, 0, 100, 60),
			m_CoinContainer = coinContainer,
			m_CoinNumber = Label("CoinNumber", coinContainer).GetComponent<UILabel>(),
		});
	}

	/// <summary>
	/// No KeepMusic call here. Both platform containers are made empty.
	/// </summary>
	static void PartnerPromotion()
	{
		GameObject root = Root();
		GameObject background = Obj("White_BG", root, 0, 0, 720, 1280);
		Obj("AdsScreen", root).Add<WOF_AdsScript>().With(new
		{
			m_White_BG = background.Add<UITexture>(),
			m_StumblingHero = Hero(root, -250),
			m_ClosedButton = Button("ClosedButton", root, "Close", 250, 550),
			m_InstallButton = Button("InstallButton", root, "Install", 0, -500),
			m_iOS_Container = Obj("iOS_Container", root),
			m_android_Container = Obj("android_Container", root),
			m_SoundManager = Sounds(root),
		});
	}
}
