// Test harness: each test starts from a fresh engine, data folder and plug-in state, and plays
// through the player's scene builders and commands as a person would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
	protected readonly List<string> Log = new List<string>();
	protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "wof-test-" + Guid.NewGuid().ToString("N"));

	static Game()
	{
		Scenes.Register();
		// The store's catalogue first, as every screen does: it makes the one billing manager.
		Assert.NotEmpty(Store.Items);
	}

	protected Game()
	{
		EngineHost.Output = Log.Add;
		EngineHost.Reset(DataPath);
		UnityEngine.Random.InitState(7);
		Settings.sharedObject = null;
		JuneFacebook._JuneFacebook = null;
		JuneTwitter._JuneTwitter = null;
		DFPAdHandler.Instance = null;
		AdHandler.listApps.Clear();
		foreach (Type type in new[] { typeof(State), typeof(QuestionGenerator), typeof(FacebookManager), typeof(TwitterManager) })
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
			{
				if (f.FieldType == type || typeof(Delegate).IsAssignableFrom(f.FieldType))
				{
					f.SetValue(null, null);
				}
			}
		}
		Etcetera.Reset();
		FacebookCombo.Reset();
		TwitterCombo.Reset();
		GoogleIAB.Reset();
		AdColony.Reset();
		ELANManager.Reset();
		Messenger.Clear();
		FlurrySessionManager.instance.LoggedEvents.Clear();
		Application.OpenedURLs.Clear();
		WWW.HostMap.Clear();
		// The partner-app list is asked of this machine, where nothing answers unless a test serves it.
		WWW.HostMap[new Uri(AdHandler.BASE_URL).Host] = "http://127.0.0.1:9";
		UIItemSlot.heldItem = null;
	}

	public virtual void Dispose()
	{
		EngineHost.Output = Console.WriteLine;
		Directory.Delete(DataPath, true);
	}

	protected void Start(string scene)
	{
		EngineHost.LoadScene(scene);
	}

	protected void Wait(float seconds)
	{
		EngineHost.Wait(seconds);
	}

	protected void Tap(string name)
	{
		Assert.True(Commands.Tap(name), "nothing active is called " + name);
	}

	protected void Escape()
	{
		Commands.Run("key escape");
	}

	/// <summary>Answers the oldest open alert, which must offer that button.</summary>
	protected void Answer(string button)
	{
		Assert.NotNull(Etcetera.PendingAlert);
		Assert.Contains(button, Etcetera.PendingAlert.buttons);
		Commands.Run("answer " + button);
	}

	protected GameObject Find(string name)
	{
		return Commands.Find(name);
	}

	/// <summary>The text of the first label on or under the named active object.</summary>
	protected string Text(string name)
	{
		return Find(name).GetComponentInChildren<UILabel>().text;
	}

	protected bool Logged(string text)
	{
		return Log.Any(line => line.Contains(text));
	}

	protected static Settings Player
	{
		get { return Settings.get(); }
	}

	/// <summary>From the main menu into the in-game wall, the question layer still closed.</summary>
	protected void PlayToWall()
	{
		Start("WOF_MainMenuScene");
		Wait(2.5f);
		Tap("PlayButton");
		Wait(3f);
	}

	/// <summary>Taps the wall's frame and waits until the answer tiles and grid are in.</summary>
	protected void OpenLayer()
	{
		Tap("Frame");
		Wait(4f);
	}

	/// <summary>Taps, for each letter, an active grid tile that shows it.</summary>
	protected void Spell(string letters)
	{
		foreach (char letter in letters)
		{
			GameObject tile = Enumerable.Range(0, 14).Select(i => Find("QusTile" + i))
				.FirstOrDefault(t => t != null && t.GetComponentInChildren<UILabel>().text == "" + letter);
			Assert.True(tile != null, "no grid tile shows " + letter);
			Tap(tile.name);
		}
		Wait(0.2f);
	}

	/// <summary>The letters of the answer tiles, in order ('.' for an empty tile).</summary>
	protected string AnswerRow()
	{
		AnswerTilesManager tiles = Find("Panel").GetComponent<AnswerTilesManager>();
		return string.Concat(tiles.arrAnsTileGameObj.Select(t => t.GetComponentInChildren<UILabel>().text.PadRight(1, '.')));
	}
}
