/*
 * Drives the settings scene by tapping rows and answering dialogs. Each switch's state is read
 * from the sprite name under its row, and music from the looping background source. One test
 * covers toggles, support mail, restore and close; the other covers first-run defaults and the
 * reset-progress confirmation.
 */
using UnityEngine;
using Xunit;

public class SettingsScreenTests : Game
{
	string Switch(string row)
	{
		// Returns the first UISprite under the row, whose sprite name is "On_button" or
		// "Off_button".
		return Find(row).GetComponentInChildren<UISprite>().spriteName;
	}

	AudioSource Music
	{
		get { return Find("LoopBGSoundManager").GetComponent<AudioSource>(); }
	}

	[Fact]
	public void SettingsToggleTheSwitchesMailSupportRestoreAndClose()
	{
		Start("WOF_SettingsScene");
		Wait(0.1f);
		Assert.True(Music.isPlaying);
		// Music changes playback immediately, while Sound FX and Notifications are checked only
		// through Player flags and sprites.
		Tap("Music");
		Assert.False(Music.isPlaying);
		Assert.Equal("Off_button", Switch("Music"));
		Tap("Music");
		Assert.True(Music.isPlaying);
		Assert.Equal("On_button", Switch("Music"));
		Tap("Sound FX");
		Assert.False(Player.isSoundFX);
		Assert.Equal("Off_button", Switch("Sound FX"));
		Tap("Notifications");
		Assert.False(Player.isNotifications);
		Assert.Equal("Off_button", Switch("Notifications"));

		Tap("Support");
		Assert.True(Logged("E-mail composer to help@support.example subject \"Feedback for Movie Wall of Fame\""));

		// Only the unlimited pack is marked owned, yet the restore is expected to set both
		// unlimited and remove-ads on Player.
		LocalStorage.Instance.SetBool(Constants.IN_APP_UNLIMITED_PACK_ID, true);
		Tap("Restore Purchases");
		Answer("Yes");
		Answer("OK");
		Assert.True(Player.isUnlimited);
		Assert.True(Player.isRemoveAds);

		Tap("SettingsClosedButton");
		Assert.Equal("WOF_MainMenuScene", Application.loadedLevelName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AFirstRunStartsWithEverythingOnAndResetKeepsCoinsButRestartsProgress()
	{
		Start("WOF_SettingsScene");
		Wait(0.1f);
		Assert.Equal("On_button", Switch("Music"));
		Assert.Equal("On_button", Switch("Sound FX"));
		Assert.Equal("On_button", Switch("Notifications"));
		// A first run is expected to show 500 coins with level 1, question 0 and strike 1; the
		// reset below returns progress to these values.
		Assert.Equal("500", Find("CoinNumber").GetComponent<UILabel>().text);
		Assert.Equal(1, Player.currentlevelId);
		Assert.Equal(0, Player.currentQuestionIndex);
		Assert.Equal(1, Player.gameStrike);

		JuneFacebook.Get().Login(ok => { });
		Assert.True(JuneFacebook.Get().IsSessionValid());
		Player.currentlevelId = 4;
		Player.currentQuestionIndex = 1;
		Player.gameStrike = 9;
		Player.numCoinHints = 20;
		Tap("Reset Progress");
		// Answering No leaves level 4 untouched; Yes then Ok resets progress and also ends the
		// Facebook session.
		Answer("No");
		Assert.Equal(4, Player.currentlevelId);
		Tap("Reset Progress");
		Answer("Yes");
		Answer("Ok");
		Assert.Equal(1, Player.currentlevelId);
		Assert.Equal(0, Player.currentQuestionIndex);
		Assert.Equal(1, Player.gameStrike);
		Assert.Equal(500, Player.numCoinHints);
		Assert.False(JuneFacebook.Get().IsSessionValid());

		Player.numCoinHints = 900;
		Tap("Reset Progress");
		Answer("Yes");
		Answer("Ok");
		// 20 coins were raised to 500 by the earlier reset, while 900 is kept, so reset is
		// expected to leave coins above 500 alone.
		Assert.Equal(900, Player.numCoinHints);
		Assert.Empty(EngineHost.Exceptions);
	}
}
