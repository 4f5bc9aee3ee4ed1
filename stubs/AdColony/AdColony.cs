// Stand-in for the AdColony SDK (rewarded "V4VC" videos): prints and keeps what it was asked. A
// configured zone always has a video, and playing it reports the video as watched.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	static readonly List<string> zones = new List<string>();
	static readonly List<string> played = new List<string>();

	/// <summary>Host/test: the zone id of every video played, in order.</summary>
	public static IList<string> Played
	{
		get { return played.AsReadOnly(); }
	}

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		zones.Clear();
		zones.AddRange(zoneIds);
		Debug.Log("[AdColony] Configured app " + appId + " zones " + string.Join(",", zoneIds));
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		return zones.Contains(zoneId);
	}

	/// <summary>Plays the zone's rewarded video, then reports whether it was watched.</summary>
	public static void ShowV4VC(string zoneId, bool prePopup, bool postPopup, Action<bool> onFinished)
	{
		bool watched = IsV4VCAvailable(zoneId);
		if (watched)
		{
			played.Add(zoneId);
		}
		Debug.Log("[AdColony] Rewarded video " + zoneId + (watched ? " watched" : " not available"));
		if (onFinished != null)
		{
			onFinished(watched);
		}
	}

	/// <summary>Host/test: forgets the videos played.</summary>
	public static void Reset()
	{
		played.Clear();
	}
}
