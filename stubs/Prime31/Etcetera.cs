// Stand-in for the Prime31 Etcetera plug-in: the device's alert, progress dialog and e-mail
// composer. Each call prints one line. An alert stays pending until the host or a test answers it
// with one of its buttons (Etcetera.Answer); alerts queue and the oldest is answered first.
// Also Prime31.Utils.logObject, and the P31.Helpers namespace the scripts import.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Etcetera
{
	/// <summary>An alert shown and not yet answered.</summary>
	public class Alert
	{
		public string title;
		public string message;
		public string[] buttons;
		public Action<string> onButton;

		public override string ToString()
		{
			return "\"" + title + "\" \"" + message + "\" [" + string.Join("] [", buttons) + "]";
		}
	}

	static readonly List<Alert> alerts = new List<Alert>();

	/// <summary>The oldest unanswered alert, or null.</summary>
	public static Alert PendingAlert
	{
		get { return alerts.Count > 0 ? alerts[0] : null; }
	}

	public static void ShowAlert(string title, string message, string buttonTitle)
	{
		Show(title, message, new[] { buttonTitle }, null);
	}

	public static void ShowAlert(string title, string message, string positiveButton, string negativeButton, Action<string> onButton)
	{
		var buttons = negativeButton == null ? new[] { positiveButton } : new[] { positiveButton, negativeButton };
		Show(title, message, buttons, onButton);
	}

	static void Show(string title, string message, string[] buttons, Action<string> onButton)
	{
		var alert = new Alert { title = title, message = message, buttons = buttons, onButton = onButton };
		alerts.Add(alert);
		Debug.Log("[Etcetera] Alert " + alert);
	}

	/// <summary>
	/// Host/test: taps the button with this text on the oldest pending alert, then calls its
	/// callback with that text.
	/// </summary>
	public static void Answer(string button)
	{
		if (alerts.Count == 0)
		{
			throw new InvalidOperationException("No alert is pending");
		}
		var alert = alerts[0];
		if (!alert.buttons.Contains(button))
		{
			throw new ArgumentException("The alert " + alert + " has no button \"" + button + "\"");
		}
		alerts.RemoveAt(0);
		Debug.Log("[Etcetera] Alert answered: " + button);
		if (alert.onButton != null)
		{
			alert.onButton(button);
		}
	}

	/// <summary>Host/test: forgets pending alerts and the progress dialog.</summary>
	public static void Reset()
	{
		alerts.Clear();
	}

	public static void ShowProgressDialog(string title, string message)
	{
		Debug.Log("[Etcetera] Progress dialog \"" + title + "\" \"" + message + "\"");
	}

	public static void HideProgressDialog()
	{
		Debug.Log("[Etcetera] Progress dialog hidden");
	}

	public static void ShowEmailCompose(string toAddress, string subject, string text, bool isHTML)
	{
		Debug.Log("[Etcetera] E-mail composer to " + toAddress + " subject \"" + subject + "\" (" + (isHTML ? "html" : "text") + "): " + text);
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log("[Prime31] " + Describe(obj));
		}

		static string Describe(object obj)
		{
			if (obj == null)
			{
				return "null";
			}
			if (obj is string)
			{
				return (string)obj;
			}
			var dictionary = obj as IDictionary;
			if (dictionary != null)
			{
				var parts = new List<string>();
				foreach (DictionaryEntry entry in dictionary)
				{
					parts.Add(entry.Key + ": " + Describe(entry.Value));
				}
				return "{" + string.Join(", ", parts) + "}";
			}
			var list = obj as IEnumerable;
			if (list != null)
			{
				var parts = new List<string>();
				foreach (var item in list)
				{
					parts.Add(Describe(item));
				}
				return "[" + string.Join(", ", parts) + "]";
			}
			return obj.ToString();
		}
	}
}

namespace P31.Helpers
{
	// A namespace exists for the compiler only through a type in it.
	public static class HelpersNamespace
	{
	}
}
