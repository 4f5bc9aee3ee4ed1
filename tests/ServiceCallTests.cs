/*
 * Checks the sound manager's two switches, notification scheduling through ELANManager, the
 * lifetime of the Coroutiner host object, and the Facebook and Twitter wrappers' callbacks. Each
 * test calls the public API and reads back recorded state such as one-shot clip lists, scheduled
 * notifications and log lines.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ServiceCallTests : Game
{
	[Fact]
	public void SoundPlaysEffectsAndMusicOnlyWhenSwitchedOnAndStopRecordsNoTrack()
	{
		SoundManager sounds = Build.Sounds(null).GetComponent<SoundManager>();
		// Index 0 is treated as the looping music source and index 1 as the one-shot effects
		// source throughout.
		AudioSource music = sounds.sourceList[0];
		AudioSource effects = sounds.sourceList[1];
		// The stored track id is seeded with 5 so later checks can tell when it is written:
		// starting music writes 0 and StopAudio writes -1.
		LocalStorage.Instance.SetInt(Constants.CURRENT_PLAYED_BG_SOUND_ID, 5);
		Player.isMusicOn = false;
		Player.isSoundFX = false;
		sounds.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
		sounds.PlayAudio(SoundManager.PLAY_LIST.GAME_BG);
		Assert.Empty(effects.OneShots);
		Assert.False(music.isPlaying);

		// With effects on but music off, only the coin one-shot plays and GAME_BG stays silent, so
		// the two switches act independently.
		Player.isSoundFX = true;
		sounds.PlayAudio(SoundManager.PLAY_LIST.COIN_ANIMATION);
		sounds.PlayAudio(SoundManager.PLAY_LIST.GAME_BG);
		Assert.Equal(new[] { "COIN_ANIMATION" }, effects.OneShots.Select(c => c.name));
		Assert.False(music.isPlaying);

		Player.isMusicOn = true;
		sounds.PlayAudio(SoundManager.PLAY_LIST.GAME_BG);
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("GAME_BG", music.clip.name);
		Assert.Equal(0, LocalStorage.Instance.GetInt(Constants.CURRENT_PLAYED_BG_SOUND_ID));
		// Still a single one-shot, so starting music did not send GAME_BG through the effects
		// source.
		Assert.Single(effects.OneShots);

		sounds.StopAudio();
		Assert.False(music.isPlaying);
		Assert.Equal(-1, LocalStorage.Instance.GetInt(Constants.CURRENT_PLAYED_BG_SOUND_ID));
	}

	[Fact]
	public void NotificationsAreScheduledAndCancelledThroughTheDevice()
	{
		LocalNotificationManager notifications = LocalNotificationManager.get();
		notifications.ScheduleNotification("Come back", 3600);
		ELANManager.Notification sent = Assert.Single(ELANManager.Scheduled);
		Assert.Equal("Come back", sent.message);
		// The range lets the recorded delay fall up to two seconds short of the requested 3600.
		Assert.InRange(sent.delaySeconds, 3598, 3600);
		// Cancelling is by the message text used when scheduling.
		notifications.CancelNotification("Come back");
		Assert.Empty(ELANManager.Scheduled);

		notifications.ScheduleNotification("One", 60);
		notifications.ScheduleNotification("Two", 120);
		Assert.Equal(2, ELANManager.Scheduled.Count);
		notifications.CancelAllNotification();
		Assert.Empty(ELANManager.Scheduled);
	}

	/// <summary>
	/// Two steps run by the first frame; the third needs the full 0.5 s wait, so at 0.2 s only 1
	/// and 2 are recorded.
	/// </summary>
	static IEnumerator Work(List<int> steps)
	{
		steps.Add(1);
		yield return null;
		steps.Add(2);
		yield return new WaitForSeconds(0.5f);
		steps.Add(3);
	}

	[Fact]
	public void CoroutinerRunsTheWorkOnItsOwnObjectAndRemovesItAtTheEnd()
	{
		var steps = new List<int>();
		// Coroutiner is expected to create a GameObject named "Coroutiner" to host the work and
		// destroy it when the enumerator ends.
		Coroutiner.StartCoroutine(Work(steps));
		GameObject host = GameObject.Find("Coroutiner");
		Assert.NotNull(host);
		Wait(0.2f);
		Assert.Equal(new[] { 1, 2 }, steps);
		// Unity's overloaded == reports a destroyed object as null, so these checks track
		// destruction even though the host reference stays set.
		Assert.True(host != null);
		Wait(0.5f);
		Assert.Equal(new[] { 1, 2, 3 }, steps);
		Assert.True(host == null);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SocialCallsAnswerThroughTheirCallbacks()
	{
		var heard = new List<string>();
		JuneFacebook facebook = JuneFacebook.Get();
		// Each callback is expected to run before its call returns, because heard is checked
		// without any waiting.
		facebook.LoginWithReadPermissions(new[] { "email" }, ok => heard.Add("login " + ok));
		Assert.True(facebook.IsSessionValid());
		facebook.ReauthorizeWithPublishPermissions(new[] { "publish_actions" }, FacebookSessionDefaultAudience.Everyone, ok => heard.Add("publish " + ok));
		Assert.Contains("publish_actions", facebook.GetSessionPermissions());
		facebook.ShowShareDialog(ok => heard.Add("share " + ok));
		facebook.CaptureScreenshot();
		// A null error is recorded as "posted", and any error text is recorded as is.
		facebook.PostImage("look", (error, result) => heard.Add("image " + (error ?? "posted")));
		Assert.True(Logged("bytes): look"));
		facebook.Logout();
		Assert.False(facebook.IsSessionValid());
		Assert.Equal(new[] { "login True", "publish True", "share True", "image posted" }, heard);

		heard.Clear();
		JuneTwitter twitter = JuneTwitter.Get();
		twitter.ShowLoginDialog(ok => heard.Add("login " + ok));
		Assert.True(twitter.IsLoggedIn());
		twitter.PostStatusUpdate("Playing", ok => heard.Add("tweet " + ok));
		twitter.CaptureScreenshot();
		// The expected log names the Facebook wrapper's screenshot file in persistent data, so
		// this composer with a null image argument posts that captured picture.
		twitter.ShowTweetComposer("Help", null, "https://links.example/app", ok => heard.Add("picture " + ok));
		Assert.Equal(new[] { "login True", "tweet True", "picture True" }, heard);
		Assert.True(Logged("Posted with image " + Application.persistentDataPath + "/" + facebook.screenshotFilename + ": Help"));
	}
}
