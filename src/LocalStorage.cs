using UnityEngine;

/// <summary>
/// Lazy singleton over PlayerPrefs. Bools are stored as ints (1 or 0), and every write is saved at
/// once, so the values survive a restart.
/// </summary>
public class LocalStorage
{
	private static LocalStorage _Instance = null;

	public static LocalStorage Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new LocalStorage();
			}
			return _Instance;
		}
	}

	public bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key) == 1;
	}

	public void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		PlayerPrefs.Save();
	}

	public int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}

	public string GetString(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.Save();
	}

	public bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
		PlayerPrefs.Save();
	}
}
