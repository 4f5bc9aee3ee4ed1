// Stand-in for the Prime31 Twitter plug-in: a plain sign-in service answering through the
// TwitterManager events, raised synchronously from the call. Login succeeds with a user name; a
// status post by a logged-in user finishes with the posted status as its result; one whose image
// file is missing fails.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

#pragma warning disable 0067
public static class TwitterManager
{
	public static event Action<string> loginSucceededEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action<object> requestDidFinishEvent;
	public static event Action<string> requestDidFailEvent;
	public static event Action<bool> tweetSheetCompletedEvent;

	internal static void RaiseLoginSucceeded(string username)
	{
		loginSucceededEvent?.Invoke(username);
	}

	internal static void RaiseRequestDidFinish(object result)
	{
		requestDidFinishEvent?.Invoke(result);
	}

	internal static void RaiseRequestDidFail(string error)
	{
		requestDidFailEvent?.Invoke(error);
	}
}
#pragma warning restore 0067

public static class TwitterCombo
{
	/// <summary>The user name a login signs in as.</summary>
	public const string UserName = "player";

	static string loggedInUser;

	public static void init(string consumerKey, string consumerSecret)
	{
		Debug.Log("[Twitter] init");
	}

	public static bool isLoggedIn()
	{
		return loggedInUser != null;
	}

	public static string loggedInUsername()
	{
		return loggedInUser;
	}

	public static void showLoginDialog()
	{
		loggedInUser = UserName;
		Debug.Log("[Twitter] Logged in as " + loggedInUser);
		TwitterManager.RaiseLoginSucceeded(loggedInUser);
	}

	public static void logout()
	{
		loggedInUser = null;
		Debug.Log("[Twitter] Logged out");
	}

	public static void postStatusUpdate(string status)
	{
		Post(status, null);
	}

	public static void postStatusUpdate(string status, string pathToImage)
	{
		Post(status, pathToImage);
	}

	static void Post(string status, string pathToImage)
	{
		string error = !isLoggedIn() ? "not logged in" : pathToImage != null && !File.Exists(pathToImage) ? "no such file " + pathToImage : null;
		if (error != null)
		{
			Debug.Log("[Twitter] Not posted (" + error + "): " + status);
			TwitterManager.RaiseRequestDidFail(error);
			return;
		}
		Debug.Log("[Twitter] Posted" + (pathToImage != null ? " with image " + pathToImage : "") + ": " + status);
		TwitterManager.RaiseRequestDidFinish(status);
	}

	public static void performRequest(string methodType, string path, Dictionary<string, string> parameters)
	{
		var parts = new List<string>();
		if (parameters != null)
		{
			foreach (var pair in parameters)
			{
				parts.Add(pair.Key + "=" + pair.Value);
			}
		}
		Debug.Log("[Twitter] Request " + methodType + " " + path + " " + string.Join("&", parts));
	}

	/// <summary>Host/test: logs out without printing.</summary>
	public static void Reset()
	{
		loggedInUser = null;
	}
}
