/*
 * Plays to the wall, opens the question layer and walks through the share popup. It checks the
 * screenshot saved under the Facebook wrapper's filename and the Facebook and Twitter shares with
 * their alerts. It also checks a Twitter failure once that file is gone, the close message that
 * brings the hidden buttons back, and a reopen during the closing slide.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ShareTests : Game
{
	[Fact]
	public void ShareTakesAScreenshotSharesAfterLoggingInAndClosingBringsTheButtonsBack()
	{
		PlayToWall();
		OpenLayer();
		Tap("ShareButton");
		Wait(0.1f);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, JuneFacebook.Get().screenshotFilename)));
		Transform popup = Find("SharePopUp").transform;
		Assert.Null(Find("ShareButton"));
		Assert.Null(Find("PlotHintButton"));
		Wait(0.5f);
		// After 0.6 s in total the popup rests at y = -490.
		Assert.Equal(150f - 640f, popup.localPosition.y);

		Assert.False(FacebookCombo.isSessionValid());
		Tap("FacebookButton");
		Assert.True(FacebookCombo.isSessionValid());
		Assert.Equal("Successfully shared on facebook ", Etcetera.PendingAlert.message);
		Answer("Ok");
		Assert.False(TwitterCombo.isLoggedIn());
		Tap("TwitterButton");
		Assert.True(TwitterCombo.isLoggedIn());
		Assert.Equal("Successfully posted on twitter", Etcetera.PendingAlert.message);
		Answer("Ok");
		// Deleting the screenshot makes the next Twitter share fail, so Twitter posting depends on
		// the saved file.
		File.Delete(Path.Combine(Application.persistentDataPath, JuneFacebook.Get().screenshotFilename));
		Tap("TwitterButton");
		Assert.Equal("Share on twitter failed.", Etcetera.PendingAlert.message);
		Answer("Ok");

		bool closed = false;
		// The listener is checked straight after the tap, so the close message is expected during
		// the tap itself.
		Messenger.AddListener("SHARE_POPUP_CLOSED", () => closed = true);
		Tap("ShareClosedButton");
		Assert.True(closed);
		Assert.NotNull(Find("ShareButton"));
		Assert.NotNull(Find("PlotHintButton"));
		Assert.NotNull(Find("QusGrid"));
		Wait(0.6f);
		Assert.Null(Find("SharePopUp"));

		// Reopened while the last close still slides down, it stays open.
		Tap("ShareButton");
		Wait(0.6f);
		Tap("ShareClosedButton");
		// 0.2 s into the close slide, reopening must cancel the pending removal so the popup is
		// still there afterwards.
		Wait(0.2f);
		Tap("ShareButton");
		Wait(0.6f);
		Assert.NotNull(Find("SharePopUp"));
		Assert.Empty(EngineHost.Exceptions);
	}
}
