// Stand-in for the Prime31 Facebook plug-in: a plain sign-in service answering through the
// FacebookManager events, raised synchronously from the call. Login opens a session, publish
// (and read) reauthorization of an open session succeeds, the share dialog completes with the
// gesture "post", postImage on an open session completes, logout ends the session.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FacebookSessionLoginBehavior
{
	SSO_WITH_FALLBACK,
	SSO_ONLY,
	SUPPRESS_SSO
}

public enum FacebookSessionDefaultAudience
{
	None,
	OnlyMe,
	Friends,
	Everyone
}

public class P31Error
{
	public string message;

	public P31Error(string message)
	{
		this.message = message;
	}

	public override string ToString()
	{
		return message;
	}
}

#pragma warning disable 0067
public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<P31Error> loginFailedEvent;
	public static event Action<P31Error> dialogFailedEvent;
	public static event Action<string> dialogCompletedWithUrlEvent;
	public static event Action<bool> facebookComposerCompletedEvent;
	public static event Action reauthorizationSucceededEvent;
	public static event Action<P31Error> reauthorizationFailedEvent;
	public static event Action<P31Error> shareDialogFailedEvent;
	public static event Action<Dictionary<string, object>> shareDialogSucceededEvent;

	internal static void RaiseSessionOpened()
	{
		sessionOpenedEvent?.Invoke();
	}

	internal static void RaiseReauthorizationSucceeded()
	{
		reauthorizationSucceededEvent?.Invoke();
	}

	internal static void RaiseReauthorizationFailed(P31Error error)
	{
		reauthorizationFailedEvent?.Invoke(error);
	}

	internal static void RaiseShareDialogSucceeded(Dictionary<string, object> result)
	{
		shareDialogSucceededEvent?.Invoke(result);
	}
}
#pragma warning restore 0067

public static class FacebookCombo
{
	static bool sessionOpen;
	static readonly List<object> permissions = new List<object>();

	public static void init()
	{
		Debug.Log("[Facebook] init");
	}

	/// <summary>The app was not opened from a link, so there is no launch URL.</summary>
	public static string getAppLaunchUrl()
	{
		return null;
	}

	public static void loginWithReadPermissions(string[] readPermissions)
	{
		// Login always succeeds at once, with no dialog and no network, and grants every
		// permission asked; the plug-in can also fail and raise loginFailedEvent, which nothing
		// here raises.
		sessionOpen = true;
		Grant(readPermissions);
		Debug.Log("[Facebook] Logged in, read permissions: " + string.Join(",", readPermissions));
		FacebookManager.RaiseSessionOpened();
	}

	public static void reauthorizeWithReadPermissions(string[] readPermissions)
	{
		Reauthorize("read", readPermissions);
	}

	public static void reauthorizeWithPublishPermissions(string[] publishPermissions, FacebookSessionDefaultAudience defaultAudience)
	{
		Reauthorize("publish (" + defaultAudience + ")", publishPermissions);
	}

	static void Reauthorize(string kind, string[] asked)
	{
		if (!sessionOpen)
		{
			Debug.Log("[Facebook] Reauthorization failed: no open session");
			FacebookManager.RaiseReauthorizationFailed(new P31Error("no open session"));
			return;
		}
		Grant(asked);
		Debug.Log("[Facebook] Reauthorized, " + kind + " permissions: " + string.Join(",", asked));
		FacebookManager.RaiseReauthorizationSucceeded();
	}

	static void Grant(string[] asked)
	{
		foreach (var permission in asked)
		{
			if (!permissions.Contains(permission))
			{
				permissions.Add(permission);
			}
		}
	}

	public static bool isSessionValid()
	{
		return sessionOpen;
	}

	public static string getAccessToken()
	{
		// An open session always reports this same fixed token instead of one issued by Facebook.
		return sessionOpen ? "access-token" : null;
	}

	public static List<object> getSessionPermissions()
	{
		return new List<object>(permissions);
	}

	public static void logout()
	{
		sessionOpen = false;
		permissions.Clear();
		Debug.Log("[Facebook] Logged out");
	}

	public static void showDialog(string dialogType, Dictionary<string, string> options)
	{
		var parts = new List<string>();
		foreach (var pair in options)
		{
			parts.Add(pair.Key + "=" + pair.Value);
		}
		// The dialog is only logged, and no completion or failure event is raised for it.
		Debug.Log("[Facebook] Dialog " + dialogType + ": " + string.Join(", ", parts));
	}

	public static void showFacebookShareDialog(Dictionary<string, object> parameters)
	{
		var parts = new List<string>();
		foreach (var pair in parameters)
		{
			parts.Add(pair.Key + "=" + pair.Value);
		}
		Debug.Log("[Facebook] Share dialog posted: " + string.Join(", ", parts));
		FacebookManager.RaiseShareDialogSucceeded(new Dictionary<string, object> { { "completionGesture", "post" } });
	}

	/// <summary>Host/test: ends the session and forgets the permissions, without printing.</summary>
	public static void Reset()
	{
		sessionOpen = false;
		permissions.Clear();
	}
}

public static class FacebookAndroid
{
	public static void setSessionLoginBehavior(FacebookSessionLoginBehavior loginBehavior)
	{
		Debug.Log("[Facebook] Login behaviour " + loginBehavior);
	}
}

namespace Prime31
{
	public class Facebook
	{
		static readonly Facebook _instance = new Facebook();
		int postedCount;

		public static Facebook instance
		{
			get { return _instance; }
		}

		/// <summary>Posts the image on an open session; calls back (null, result) or (error, null).</summary>
		public void postImage(byte[] image, string message, Action<string, object> completionHandler)
		{
			if (!FacebookCombo.isSessionValid())
			{
				Debug.Log("[Facebook] Image not posted: no open session");
				if (completionHandler != null)
				{
					completionHandler("no open session", null);
				}
				return;
			}
			// Nothing is uploaded; the id in the result is this running count of posted images.
			postedCount++;
			Debug.Log("[Facebook] Image posted (" + image.Length + " bytes): " + message);
			if (completionHandler != null)
			{
				completionHandler(null, new Dictionary<string, object> { { "id", postedCount.ToString() } });
			}
		}
	}
}
