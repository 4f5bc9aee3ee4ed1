/*
 * Keeps one shared instance that hands local notifications to ELANManager and logs each request
 * through Util.Log. Alert times are turned into a whole-second delay from now, and cancel calls
 * are passed straight to ELANManager.
 */
using UnityEngine;
using System;

public class LocalNotificationManager
{
	public static LocalNotificationManager _LocalNotificationManager = null;

	/// <summary>
	/// Creates the shared instance on first call and returns that same object on every later call.
	/// </summary>
	public static LocalNotificationManager get()
	{
		if (_LocalNotificationManager == null) {
			_LocalNotificationManager = new LocalNotificationManager ();
		}

		return _LocalNotificationManager;
	}

	public void ScheduleNotification(string body, int delayInSeconds)
	{
		ScheduleNotification (body, DateTime.Now.AddSeconds (delayInSeconds));
	}
	
	
	/// <summary>
	/// Converts the alert time into seconds from now, dropping the fraction: an alert 90.7 seconds
	/// ahead is sent as 90. A time already past gives a negative delay.
	/// </summary>
	public static void ScheduleNotification(string body, DateTime alertTime)
	{
		// The notification title is a fixed string, and only the body text varies.
		ELANManager.SendNotification ("Logo Ninja", body, (int)(alertTime - DateTime.Now).TotalSeconds);
		
		Util.Log( string.Format("[LocalNotificationManager] (ScheduleNotification) {0:yyyy-MMM-dd HH:mm:ss} - {1}",alertTime,body));
	}
	
	
	public void CancelNotification(string body)
	{
		ELANManager.CancelLocalNotification (0);
		Util.Log("[LocalNotificationManager] (CancelNotification)");
	}
	
	
	public void CancelAllNotification()
	{
		ELANManager.CancelAllNotifications ();
		Util.Log("[LocalNotificationManager] (CancelAllNotification)");
	}
}
