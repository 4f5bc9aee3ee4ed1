// The player's building blocks: Unity scenes are not here, so each scene builder makes its objects
// in code with these, sets the inspector values the scripts read, and names what a person taps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Build
{
	/// <summary>An object under the parent (a prefab part when the parent is a prefab).</summary>
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float w = 1, float h = 1)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(w, h, 1);
		return go;
	}

	public static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	public static T Add<T>(this GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	/// <summary>Sets the named fields (inspector values, public or private) from an anonymous object.</summary>
	public static T With<T>(this T target, object values)
	{
		foreach (PropertyInfo p in values.GetType().GetProperties())
		{
			FieldInfo f = null;
			for (Type t = target.GetType(); f == null && t != null; t = t.BaseType)
			{
				f = t.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (f == null)
			{
				throw new MissingFieldException(target.GetType().Name, p.Name);
			}
			f.SetValue(target, p.GetValue(values));
		}
		return target;
	}

	public static GameObject Label(string name, GameObject parent, string text = "", float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.Add<UILabel>().text = text;
		return go;
	}

	public static GameObject Sprite(string name, GameObject parent, string spriteName, float x = 0, float y = 0, float w = 100, float h = 100)
	{
		GameObject go = Obj(name, parent, x, y, w, h);
		go.Add<UISprite>().spriteName = spriteName;
		return go;
	}

	/// <summary>A tappable object: a sprite with a label child, as the scenes' buttons are.</summary>
	public static GameObject Button(string name, GameObject parent, string text, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		Sprite("Background", go, name, 0, 0, 120, 60);
		Label("Label", go, text);
		return go;
	}

	/// <summary>A tween added stopped, as scene tweens wait for the scripts to play them.</summary>
	public static T Tween<T>(this GameObject go) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		tween.enabled = false;
		return tween;
	}

	/// <summary>A SoundManager with its music and effect sources and a placeholder clip for each
	/// PLAY_LIST entry.</summary>
	public static GameObject Sounds(GameObject parent)
	{
		GameObject go = Obj("SoundManager", parent);
		SoundManager sounds = go.Add<SoundManager>();
		sounds.sourceList = new List<AudioSource> { go.Add<AudioSource>(), go.Add<AudioSource>() };
		sounds.clipList = Enum.GetNames(typeof(SoundManager.PLAY_LIST)).Select(n => new AudioClip(n)).ToList();
		return go;
	}

	/// <summary>The looping music prefab that the main menu instantiates.</summary>
	public static GameObject LoopMusicPrefab()
	{
		GameObject go = EngineHost.MakePrefab("LoopBGSoundManager");
		go.Add<AudioSource>();
		go.Add<Loop_BG_Sound_Manager>().clip = new AudioClip("GAME_BG");
		return go;
	}

	/// <summary>A coin that flies to the counter: it moves, shrinks and fades.</summary>
	public static GameObject CoinPrefab()
	{
		GameObject coin = EngineHost.MakePrefab("Coin");
		coin.Add<UISprite>().spriteName = "coin";
		coin.Tween<TweenPosition>();
		coin.Tween<TweenScale>();
		coin.Tween<TweenAlpha>();
		return coin;
	}

	/// <summary>Scenes after the main menu find the music it keeps; one started on its own makes it.</summary>
	public static void KeepMusic()
	{
		if (GameObject.Find("LoopBGSoundManager") == null)
		{
			((GameObject)UnityEngine.Object.Instantiate(LoopMusicPrefab())).name = "LoopBGSoundManager";
		}
	}

	/// <summary>A popup's background, flag and close button, sized as the list screens lay them out.</summary>
	public static GameObject CloseButton(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		Sprite("Background", go, "close_button", 0, 0, 60, 60);
		return go;
	}
}
