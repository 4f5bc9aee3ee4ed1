/*
 * Wraps the Prime31 Facebook plugin behind one lazily created instance that the rest of the game
 * reaches through Get(). Get() runs Init() once, which starts the plugin and attaches this
 * object's handlers to the static FacebookManager events. Calls that start an asynchronous action
 * (login, reauthorization, share dialogs) first store the caller's callback in one shared slot.
 * The next plugin event then hides the progress dialog and invokes that slot with true or false.
 * The other methods forward straight to FacebookCombo and return its answer.
 */
using UnityEngine;

using Prime31;
using System.Collections.Generic;
using System.IO;
using System;



public class FacebookSDK
{
}

public class JuneFacebook
	{
	public static JuneFacebook _JuneFacebook = null;
	/// <summary>
	/// Used by CaptureScreenshot and by PostImage, which looks for the file at
	/// Application.persistentDataPath joined with this name; JuneTwitter reads it too.
	/// </summary>
	public string screenshotFilename = "someScreenshot.png";

	/// <summary>
	/// The one pending callback. Each starting call overwrites it, so with two actions in flight
	/// only the later caller hears back. It is never cleared, so every later event invokes the same
	/// delegate again.
	/// </summary>
	System.Action<bool> _OnFacebookCallback;

	/// <summary>
	/// Creates the instance and runs Init() on the first call only; later calls return the same
	/// object without a lock.
	/// </summary>
	public static JuneFacebook Get()
	{
		if (_JuneFacebook == null)
		{
			_JuneFacebook = new JuneFacebook();
			_JuneFacebook.Init();
		}

		return _JuneFacebook;
	}



	public void CaptureScreenshot()
	{
		// Unity writes the capture after the current frame has rendered, so a PostImage call in
		// the same frame may not find the file yet.
		Application.CaptureScreenshot(screenshotFilename);
	}



	/// <summary>
	/// Get() calls this once, when it makes the instance. Do not call it again: each call adds the
	/// handlers to the static events again, and every event would then fire the callback several times.
	/// </summary>
	public void Init()
	{
		FacebookCombo.init();


		// Set before any login call, so the first login already uses this behavior.
		FacebookAndroid.setSessionLoginBehavior(FacebookSessionLoginBehavior.SSO_WITH_FALLBACK );


		// Instantiates connecting events.
		FacebookManager.sessionOpenedEvent += SessionOpenedEvent;
		FacebookManager.loginFailedEvent += LoginFailedEvent;
		FacebookManager.dialogFailedEvent += DialogFailedEventHandler;
		FacebookManager.dialogCompletedWithUrlEvent += DialogCompletedWithUrlEvent;
		FacebookManager.facebookComposerCompletedEvent += FacebookComposerCompletedEvent;
		FacebookManager.reauthorizationSucceededEvent += ReauthorizationSucceededEvent;
		FacebookManager.reauthorizationFailedEvent += ReauthorizationFailedEvent;
		FacebookManager.shareDialogFailedEvent += ShareDialogFailedEvent;
		FacebookManager.shareDialogSucceededEvent += ShareDialogSucceededEvent;

	}


	public string GetAppLaunchUrl()
	{
		return FacebookCombo.getAppLaunchUrl();
	}


	public void Login(System.Action<bool> callback)
	{
		// Stored before the login starts, so the sessionOpened or loginFailed event that answers
		// it finds this callback.
		_OnFacebookCallback = callback;

		FacebookCombo.loginWithReadPermissions(new string[]{});

	}



	public void LoginWithReadPermissions(string[] permissions, System.Action<bool> callback)
	{
		_OnFacebookCallback = callback;

		FacebookCombo.loginWithReadPermissions(permissions);

	}

	public void LoginWithPermissions(string[] permissions, System.Action<bool> callback)
	{
		_OnFacebookCallback = callback;

		// Sends the permissions through the same read-permission login as
		// LoginWithReadPermissions.
		FacebookCombo.loginWithReadPermissions(permissions);

	}



	/// <summary>
	/// The result comes back through ReauthorizationSucceededEvent or ReauthorizationFailedEvent,
	/// which invoke the stored callback.
	/// </summary>
	public void ReauthorizeWithReadPermissions(string[] permissions, System.Action<bool> callback)
	{
		_OnFacebookCallback = callback;

		FacebookCombo.reauthorizeWithReadPermissions(permissions);

	}
	public void ReauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience defaultAudience, System.Action<bool> callback)
	{
		_OnFacebookCallback = callback;

		FacebookCombo.reauthorizeWithPublishPermissions(permissions, defaultAudience);

	}



	public bool IsSessionValid()
	{
		return FacebookCombo.isSessionValid();
	}

	public string GetAccessToken()
	{
		return FacebookCombo.getAccessToken();
	}

	public List<object> GetSessionPermissions()
	{
		return FacebookCombo.getSessionPermissions();
	}


	public void Logout()
	{
		FacebookCombo.logout();
	}

	/// <summary>
	/// Neither dialog call here sets the callback, so results go to whatever callback an earlier
	/// call stored, if any.
	/// </summary>
	public void ShowDialog(string dialogType, Dictionary<String, String> options)
	{
		FacebookCombo.showDialog(dialogType, options);
	}

	public void ShowFacebookShareDialog (Dictionary<string, object> parameters)
	{
		FacebookCombo.showFacebookShareDialog(parameters);
	}



	/// <summary>
	/// Logs the error when one is given, otherwise dumps the result object; the closing marker line
	/// is logged in both cases.
	/// </summary>
	void completionHandler( string error, object result )
	{
		if( error != null )
		{
			Util.Log( error );
		}
		else
		{
			Prime31.Utils.logObject( result );
		}
		Util.Log( "[JuneFacebook]- completionHandler" );
	}



	/// <summary>
	/// Posts the bytes of the saved screenshot with the message through Facebook.instance; the
	/// callback goes to that call, not to the shared slot.
	/// </summary>
	public void PostImage(string message, Action<string, object> callback)
	{
		string filepath = Application.persistentDataPath + "/" + screenshotFilename;



		// When the file is missing the method logs and returns without calling the callback, so
		// the caller gets no answer.
		if(File.Exists(filepath) == false)
		{
			Debug.LogError("there is no screenshot avaialable at path: " + filepath);
				return;
		}


		var image = File.ReadAllBytes(filepath);

		Facebook.instance.postImage(image, message, callback );

	}




	/// <summary>
	/// Builds the share parameters under the keys name, link, picture, caption and description and
	/// opens the share dialog; it leaves the stored callback as it is.
	/// </summary>
	public void ShowShareDialog(string name, string link, string pictureURL, string caption, string description)
	{

		FacebookCombo.showFacebookShareDialog(new Dictionary<string, object> {

			{ "name", name },

			{ "link", link },

			{ "picture", pictureURL },

			{ "caption", caption },

			{ "description", description }

		});

		Util.Log("[ ShowShareDialog ] :");

	}


	public void ShowShareDialog(Action<bool> callback)
	{

		// Stored before the dialog opens, since the share events that answer it read the shared
		// slot.
		_OnFacebookCallback = callback;



		ShowShareDialog("Movie Wall of Fame"
			, "http://moviewall.example/get"
			, "http://assets.example/icons/gtm_char1024.png"

			, "I'm playing this amazing game called Movie Wall of Fame. A great game play & really nice music!"

			, "Download Movie Wall of Fame now!"
			);

	}

	public void ShowShareDialogWithURL (string imageBiltyURL, Action<bool> callback)
	{
		// Like the fixed share, but the picture is the given URL and the caption asks friends for
		// help with a question.
		_OnFacebookCallback = callback;
		
		ShowShareDialog ("Movie Wall of Fame"
						 , "http://moviewall.example/get"
		                 , imageBiltyURL
		                 , "I need some help with this question of Movie Wall of Fame. I am stuck. Can anyone help me guess which movie this character is from?"
		                 , "Download Movie Wall of Fame"
						);
		
		Util.Log("[ imageBiltyURL ]: " + imageBiltyURL);
	}
	#region Facebook Events

	// Started
	void SessionOpenedEvent()
	{
		Util.Log("[FacebookSDK] SessionOpenedEvent - ");
		Etcetera.HideProgressDialog();

		if (_OnFacebookCallback != null)
			_OnFacebookCallback.Invoke(true);
	}


	// Error at login web page
	void LoginFailedEvent(P31Error error)
	{
		Util.Log("[FacebookSDK] LoginFailedEvent - ");
		Etcetera.HideProgressDialog();

		if (_OnFacebookCallback != null)
			_OnFacebookCallback.Invoke(false);
	}

	// Browser err, Message err, cancel
	void DialogFailedEventHandler(P31Error error)
	{
		Util.Log("[FacebookSDK] DialogFailedEventHandler - " + error.message);
		Etcetera.HideProgressDialog();

		if (_OnFacebookCallback != null)
			_OnFacebookCallback.Invoke(false);
	}


	//  Login/Logout/Share Dialog (sucess)
	void DialogCompletedWithUrlEvent(string response)
	{
		Util.Log("[FacebookSDK] DialogCompletedWithUrlEvent - " + response);
		Etcetera.HideProgressDialog();

		// Success is reported whatever the response holds; its text is only logged.
		if (_OnFacebookCallback != null)
			_OnFacebookCallback.Invoke(true);
	}

	// (Success), error for Message
	void FacebookComposerCompletedEvent(bool isDone)
	{
		Util.Log("[FacebookSDK] FacebookComposerCompletedEvent result > " + isDone);
		Etcetera.HideProgressDialog();

		// Forwards the composer's own flag, so both true and false reach the callback.
		if (_OnFacebookCallback != null)
			_OnFacebookCallback.Invoke(isDone);
	}


	// err share dialog
	void ShareDialogFailedEvent(P31Error error)
	{
		Util.Log("[FacebookSDK] ShareDialogFailedEvent error > " + error.message);
		Etcetera.HideProgressDialog();

		if (_OnFacebookCallback != null)
			_OnFacebookCallback.Invoke(false);
	}



	// sucess share dialog
	void ShareDialogSucceededEvent(Dictionary<string, object> dictionary)
	{
		Util.Log("[FacebookSDK] ShareDialogSucceededEvent str > ");
		Prime31.Utils.logObject(dictionary);
		Util.Log("[FacebookSDK] dictionary > " + dictionary);
		Etcetera.HideProgressDialog();

		// A share counts as success only when a completion gesture equals "post". The short key is
		// checked first, then the com.facebook.platform key. For example,
		// {"completionGesture":"cancel"} fails the first test and lacks the second key, so the
		// callback gets false.
		if (dictionary.ContainsKey("completionGesture") && dictionary["completionGesture"].Equals("post"))
		{
			if (_OnFacebookCallback != null)
				_OnFacebookCallback.Invoke(true);
		}
		else if (dictionary.ContainsKey("com.facebook.platform.extra.COMPLETION_GESTURE") && dictionary["com.facebook.platform.extra.COMPLETION_GESTURE"].Equals("post"))
		{
			if (_OnFacebookCallback != null)
				_OnFacebookCallback.Invoke(true);
		}
		else
		{
			if (_OnFacebookCallback != null)
				_OnFacebookCallback.Invoke(false);
		}
	}


	// sucess reauthorize request
	void ReauthorizationSucceededEvent()
	{
		Util.Log("[FacebookSDK] ReauthorizationSucceededEvent ");
		Etcetera.HideProgressDialog();

		if (_OnFacebookCallback != null)
			_OnFacebookCallback.Invoke(true);
	}

	// err reauthorize request
	void ReauthorizationFailedEvent(P31Error error)
	{
		Util.Log("[FacebookSDK] ReauthorizationFailedEvent error > " + error.message);
		Etcetera.HideProgressDialog();

		if (_OnFacebookCallback != null)
			_OnFacebookCallback.Invoke(false);
	}
	#endregion




	}
