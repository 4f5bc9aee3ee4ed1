// Stand-in for the ELAN local notification plug-in: scheduling prints and keeps the notification
// in a list until it is cancelled. Ids count up from 0 in the order of scheduling; nothing fires.
using System.Collections.Generic;
using UnityEngine;

public static class ELANManager
{
	public class Notification
	{
		public int id;
		public string title;
		public string message;
		public int delaySeconds;

		public override string ToString()
		{
			return "#" + id + " \"" + title + "\" \"" + message + "\" in " + delaySeconds + " s";
		}
	}

	static readonly List<Notification> scheduled = new List<Notification>();
	static int nextId;

	/// <summary>Host/test: the notifications scheduled and not cancelled.</summary>
	public static IList<Notification> Scheduled
	{
		get { return scheduled.AsReadOnly(); }
	}

	/// <summary>Host/test: forgets all notifications and numbers from 0 again.</summary>
	public static void Reset()
	{
		scheduled.Clear();
		nextId = 0;
	}

	public static int SendNotification(string title, string message, int delaySeconds)
	{
		var notification = new Notification { id = nextId++, title = title, message = message, delaySeconds = delaySeconds };
		scheduled.Add(notification);
		Debug.Log("[ELAN] Notification scheduled " + notification);
		return notification.id;
	}

	public static void CancelLocalNotification(int id)
	{
		int removed = scheduled.RemoveAll(n => n.id == id);
		Debug.Log("[ELAN] Notification #" + id + (removed > 0 ? " cancelled" : " not scheduled"));
	}

	public static void CancelAllNotifications()
	{
		scheduled.Clear();
		Debug.Log("[ELAN] All notifications cancelled");
	}
}
