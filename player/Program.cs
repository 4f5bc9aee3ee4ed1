// The start: a console host that builds each scene's objects (Scenes), runs the frame loop and
// takes typed commands from standard input, one a line, until end of input or Application.Quit.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		EngineHost.LoadScene(args.Length > 0 ? args[0] : "WOF_JuneVideoPlayScene");
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Commands.Run(line);
		}
		PlayerPrefs.Save();
		return 0;
	}
}

/// <summary>The player's commands: tap, key escape, wait, answer, show.</summary>
public static class Commands
{
	public static void Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#"))
		{
			return;
		}
		EngineHost.Print("> " + line);
		string[] parts = line.Split(new[] { ' ' }, 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
		float seconds;
		switch (parts[0])
		{
			case "tap":
				Tap(arg);
				break;
			case "key":
				if (arg == "escape")
				{
					EngineHost.PressKey(KeyCode.Escape);
					EngineHost.Step();
				}
				break;
			case "wait":
				if (float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
				{
					EngineHost.Wait(seconds);
				}
				break;
			case "answer":
				if (Etcetera.PendingAlert == null || !Etcetera.PendingAlert.buttons.Contains(arg))
				{
					EngineHost.Print("no open alert with the button " + arg);
					return;
				}
				Etcetera.Answer(arg);
				EngineHost.Step();
				break;
			case "show":
				Show();
				break;
			default:
				EngineHost.Print("commands: tap NAME | key escape | wait SECONDS | answer BUTTON | show");
				break;
		}
	}

	/// <summary>The first active object whose name, or path ending, is the given name.</summary>
	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	/// <summary>Sends OnClick to the object, as a tap does, and runs one frame.</summary>
	public static bool Tap(string name)
	{
		GameObject go = Find(name);
		if (go == null)
		{
			EngineHost.Print("nothing active is called " + name);
			return false;
		}
		go.SendMessage("OnClick");
		EngineHost.Step();
		return true;
	}

	/// <summary>Prints the active objects, indented by depth, with each label's text, sprite
	/// name and texture size.</summary>
	public static void Show()
	{
		foreach (GameObject go in Walk().Where(g => g.activeInHierarchy))
		{
			int depth = 0;
			for (Transform p = go.transform.parent; p != null; p = p.parent)
			{
				depth++;
			}
			string line = new string(' ', 2 * depth) + go.name;
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			UITexture texture = go.GetComponent<UITexture>();
			if (label != null)
			{
				line += " \"" + label.text + "\"";
			}
			if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
			{
				line += " [" + sprite.spriteName + "]";
			}
			if (texture != null && texture.mainTexture != null)
			{
				line += " <" + texture.mainTexture.width + "x" + texture.mainTexture.height + ">";
			}
			EngineHost.Print(line);
		}
	}

	static System.Collections.Generic.IEnumerable<GameObject> Walk()
	{
		foreach (GameObject root in EngineHost.SceneObjects.Where(g => g.transform.parent == null))
		{
			foreach (GameObject go in Walk(root))
			{
				yield return go;
			}
		}
	}

	static System.Collections.Generic.IEnumerable<GameObject> Walk(GameObject go)
	{
		yield return go;
		foreach (Transform child in go.transform)
		{
			foreach (GameObject below in Walk(child.gameObject))
			{
				yield return below;
			}
		}
	}
}
