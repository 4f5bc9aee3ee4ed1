// Replacement for the Messenger event-broadcast helper: listeners keyed by event name. Listeners
// added in a scene are dropped when another scene loads (EngineHost.SceneUnloading).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Messenger
{
	static readonly Dictionary<string, Action> listeners = new Dictionary<string, Action>();

	public static void AddListener(string eventType, Action handler)
	{
		// Remove before adding keeps exactly one subscription, even after the host resets its events.
		EngineHost.SceneUnloading -= Clear;
		EngineHost.SceneUnloading += Clear;

		Action current;
		listeners.TryGetValue(eventType, out current);
		listeners[eventType] = current + handler;
	}

	/// <summary>Calls every listener of the event; nothing happens when there is none.</summary>
	public static void Broadcast(string eventType)
	{
		Action current;
		if (listeners.TryGetValue(eventType, out current))
		{
			current();
		}
	}

	/// <summary>Drops every listener (done when a scene unloads).</summary>
	public static void Clear()
	{
		listeners.Clear();
	}
}
