using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

public static class Util
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}

	/// <summary>
	/// Reads the text asset of that name from Resources and deserializes it as T.
	/// </summary>
	public static T DeSerializeFromResource<T>(string name)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (StringReader reader = new StringReader((Resources.Load(name) as TextAsset).text))
		{
			return (T)serializer.Deserialize(reader);
		}
	}

	/// <summary>
	/// Fisher-Yates shuffle in place; returns the same array.
	/// </summary>
	public static T[] Shuffle<T>(T[] array)
	{
		for (int i = array.Length - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T temp = array[i];
			array[i] = array[j];
			array[j] = temp;
		}
		return array;
	}

	/// <summary>
	/// Coroutine: waits for the GET to finish, then hands the WWW to the callback, failed or not.
	/// </summary>
	public static IEnumerator ExecuteGetCommand(string url, Action<WWW> callback)
	{
		WWW www = new WWW(url);
		yield return www;

		if (callback != null)
		{
			callback(www);
		}
	}

	/// <summary>
	/// Asks the Android package manager; false on other platforms or when the package is unknown.
	/// </summary>
	public static bool IsAppInstalled(string package)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			try
			{
				AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
				packageManager.Call<AndroidJavaObject>("getPackageInfo", package, 0);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		return false;
	}

	public static bool IsStumbalingHeroInstalled
	{
		get { return IsAppInstalled(Constants.GTM_HOLLYWOOD_HERO_BUNDLE_ID); }
	}
}
