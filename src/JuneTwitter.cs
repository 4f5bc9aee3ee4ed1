/*
 * Wraps the Prime31 Twitter plugin behind one lazily created instance, built the same way as
 * JuneFacebook. Init() passes the consumer key and secret to TwitterCombo and attaches handlers to
 * the TwitterManager events. Login and post calls store a single callback that the next event
 * invokes after hiding the progress dialog. Screenshots use JuneFacebook's file name, so both
 * wrappers read and write the same file.
 */
using System;
using UnityEngine;
using Prime31;


public class JuneTwitter
	{
	public static JuneTwitter _JuneTwitter = null;

	private string CONSUMER_KEY = "YOUR_TWITTER_CONSUMER_KEY";
	private string CONSUMER_SECRET = "YOUR_TWITTER_CONSUMER_SECRET";

	/// <summary>
	/// Shared by all starting calls. Each call overwrites it and no event clears it, so a late
	/// event can reach a newer caller.
	/// </summary>
	System.Action<bool> _OnTweetCallback;

	/// <summary>
	/// Creates the instance and runs Init() on the first call only; later calls return the same
	/// object.
	/// </summary>
	public static JuneTwitter Get ()
	{
		if (_JuneTwitter == null) {
			_JuneTwitter = new JuneTwitter ();
			_JuneTwitter.Init ();
		}

		return _JuneTwitter;
	}



	public void CaptureScreenshot ()
	{
		// Reading the Facebook wrapper's file name creates the JuneFacebook instance and runs its
		// Init() if it does not exist yet.
		Application.CaptureScreenshot (JuneFacebook.Get ().screenshotFilename);
	}



	/// <summary>
	/// Get () calls this once, when it makes the instance; do not call it again, since each call adds
	/// the handlers to the events again.
	/// </summary>
	public void Init ()
	{
		TwitterCombo.init (CONSUMER_KEY, CONSUMER_SECRET);

		TwitterManager.loginSucceededEvent += this.LoginSucceeded;
		TwitterManager.loginFailedEvent += this.LoginFailed;
		TwitterManager.requestDidFinishEvent += this.RequestDidFinish;
		TwitterManager.requestDidFailEvent += this.RequestDidFail;
		TwitterManager.tweetSheetCompletedEvent += TweetSheetCompleted;
	}



	public bool IsLoggedIn ()
	{
		return TwitterCombo.isLoggedIn ();
	}


	public string LoggedInUsername ()
	{
		return TwitterCombo.loggedInUsername ();
	}


	public void ShowLoginDialog (System.Action<bool> callback)
	{
		_OnTweetCallback = callback;

		TwitterCombo.showLoginDialog ();
	}

	public void Logout ()
	{
		TwitterCombo.logout ();

	}


	public void PostStatusUpdate (string status, System.Action<bool> callback)
	{
		_OnTweetCallback = callback;

		TwitterCombo.postStatusUpdate (status);
	}

	public void postStatusUpdateWithImage (string pathToImage, string status, System.Action<bool> callback)
	{
		_OnTweetCallback = callback;

		TwitterCombo.postStatusUpdate (status, pathToImage);

	}

	/// <summary>
	/// Leaves the callback as it is; RequestDidFinish or RequestDidFail will invoke whatever
	/// callback was stored last.
	/// </summary>
	public void PerformRequest (string methodType, string path, System.Collections.Generic.Dictionary<string, string> parameters)
	{
		TwitterCombo.performRequest (methodType, path, parameters);

	}



	/// <summary>
	/// Returns true without checking anything on the device.
	/// </summary>
	public bool canUserTweet ()
	{
		return true;
	}

	/// <summary>
	/// These two overloads post without storing a callback, so a previous caller's callback answers
	/// their events.
	/// </summary>
	public void ShowTweetComposer (string status)
	{
		TwitterCombo.postStatusUpdate (status);
	}

	public void ShowTweetComposer (string status, string pathToImage)
	{
		TwitterCombo.postStatusUpdate (status, pathToImage);
	}

	public void ShowTweetComposer (string status, string pathToImage, string link, System.Action<bool> callback)
	{
		_OnTweetCallback = callback;

		// A null or empty path falls back to the shared screenshot. With the default name that is
		// persistentDataPath + "/" + "someScreenshot.png".
		if (pathToImage == null || pathToImage.Equals (string.Empty)) {
			pathToImage = UnityEngine.Application.persistentDataPath + "/" + JuneFacebook.Get ().screenshotFilename;
		}

		TwitterCombo.postStatusUpdate (status, pathToImage);
	}



	#region Twitter Events
	// This will be called on iOS only. Android invokes the request.
	// Sucess Login
	public void LoginSucceeded (string username)
	{
		Util.Log ("[ JuneTwitter ] : LoginSucceeded");
		Etcetera.HideProgressDialog ();

		if (_OnTweetCallback != null)
			_OnTweetCallback.Invoke (true);
	}


	// Fail Login
	public void LoginFailed (string error)
	{
		Util.Log ("[ JuneTwitter ] : LoginFailed");
		Etcetera.HideProgressDialog ();

		if (_OnTweetCallback != null)
			_OnTweetCallback.Invoke (false);
	}

	// Sucess Request
	public void RequestDidFinish (object result)
	{
		Util.Log ("[ JuneTwitter ] : RequestDidFinish");
		Etcetera.HideProgressDialog ();

		// A null result counts as failure; any non-null result is logged and reported as success.
		if (result != null) {
			Util.Log ("requestDidFinishEvent");
			Prime31.Utils.logObject (result);

			if (_OnTweetCallback != null)
				_OnTweetCallback.Invoke (true);
		}
		else {
			if (_OnTweetCallback != null)
				_OnTweetCallback.Invoke (false);
		}
	}

	// Fail Post
	public void RequestDidFail (string error)
	{
		Util.Log ("[ JuneTwitter ] : requestDidFailEvent: " + error);
		Etcetera.HideProgressDialog ();

		if (_OnTweetCallback != null)
			_OnTweetCallback.Invoke (false);
	}


	// Sucess or Fail Tweet
	public void TweetSheetCompleted (bool didSucceed)
	{
		Util.Log ("[ JuneTwitter ] : tweetSheetCompletedEvent didSucceed: " + didSucceed);
		Etcetera.HideProgressDialog ();

		Etcetera.HideProgressDialog ();

		if (_OnTweetCallback != null)
			_OnTweetCallback.Invoke (didSucceed);
	}
	#endregion



	}
