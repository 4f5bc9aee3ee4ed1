// Stand-in for the Flurry analytics plug-in: logging an event prints it and keeps it in a list.
using System.Collections.Generic;
using UnityEngine;

public class FlurrySessionManager
{
	static readonly FlurrySessionManager _instance = new FlurrySessionManager();

	/// <summary>Host/test: every event logged, in order (clear it between tests).</summary>
	public readonly List<string> LoggedEvents = new List<string>();

	public static FlurrySessionManager instance
	{
		get { return _instance; }
	}

	public void LogEvent(string eventName)
	{
		LoggedEvents.Add(eventName);
		Debug.Log("[Flurry] Event " + eventName);
	}
}
