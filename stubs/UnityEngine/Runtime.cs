// Unity engine stand-in: yields, time, input, screen, application, logging, preferences,
// resources and the device classes (no hardware: they keep their state and print).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal object wait;
		internal int resumeFrame;
		internal float resumeTime;
		internal bool done;

		internal bool Ready()
		{
			if (done)
			{
				return false;
			}
			if (wait is Coroutine)
			{
				return ((Coroutine)wait).done;
			}
			if (wait is WWW)
			{
				return ((WWW)wait).isDone;
			}
			return EngineHost.frameCount >= resumeFrame && Time.time + 0.0001f >= resumeTime;
		}
	}

	/// <summary>
	/// This is empty in this stub, with no isDone or progress. Unity's AsyncOperation reports how
	/// far a load has got.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
	}

	public static class Time
	{
		/// <summary>
		/// Both values come from the host's frame count and FrameTime, not from a clock. Unity
		/// measures real elapsed time.
		/// </summary>
		public static float deltaTime { get { return EngineHost.FrameTime; } }
		public static float time { get { return EngineHost.frameCount * EngineHost.FrameTime; } }
	}

	/// <summary>
	/// Only five of Unity's key codes are here, with the same numbers as in Unity.
	/// </summary>
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Return = 13,
		Escape = 27,
		Space = 32,
	}

	public static class Input
	{
		/// <summary>True in the one frame after the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return EngineHost.keysDown.Contains(key);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The sizes and density are fixed in this stub, where Unity reports the actual screen.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
		public static float dpi { get { return 320f; } }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static class Application
	{
		static string persistentPath;

		/// <summary>The program's folder.</summary>
		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
		}

		public static string streamingAssetsPath
		{
			get { return dataPath + "/StreamingAssets"; }
		}

		/// <summary>A writable folder: PERSISTENT_DATA_PATH, else PersistentData beside the program.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (persistentPath == null)
				{
					persistentPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
					if (string.IsNullOrEmpty(persistentPath))
					{
						persistentPath = dataPath + "/PersistentData";
					}
				}
				Directory.CreateDirectory(persistentPath);
				return persistentPath;
			}
			internal set { persistentPath = value; }
		}

		/// <summary>
		/// This is always LinuxPlayer here, whatever the machine. Unity reports the platform the
		/// game runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>Reports a local network; a test or the host may set NotReachable.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string loadedLevelName { get; internal set; } = string.Empty;

		public static readonly List<string> OpenedURLs = new List<string>();

		public static void LoadLevel(string name)
		{
			EngineHost.RequestScene(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			EngineHost.RequestScene(name);
			return new AsyncOperation();
		}

		public static void OpenURL(string url)
		{
			// Nothing is opened: the URL is only recorded and printed, where Unity passes it to
			// the system to open.
			OpenedURLs.Add(url);
			Debug.Log("[Application] OpenURL " + url);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			EngineHost.QuitRequested = true;
			Debug.Log("[Application] Quit");
		}

		/// <summary>No renderer: writes a blank PNG of the screen's size into persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Png.Blank(Screen.width, Screen.height));
			Debug.Log("[Application] CaptureScreenshot " + filename);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Print("" + message);
		}

		public static void LogWarning(object message)
		{
			EngineHost.Print("Warning: " + message);
		}

		public static void LogError(object message)
		{
			EngineHost.Print("Error: " + message);
		}
	}

	/// <summary>Kept in a file in persistentDataPath, so progress survives a restart.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					Load();
				}
				return values;
			}
		}

		internal static void Load()
		{
			values = File.Exists(FilePath)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
				: new Dictionary<string, string>();
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void SetInt(string key, int value) { Values[key] = "" + value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			int v;
			return HasKey(key) && int.TryParse(Values[key], out v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return HasKey(key) ? Values[key] : defaultValue;
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
	}

	/// <summary>Reads dataPath/Resources: text files become TextAssets, PNGs Texture2Ds.</summary>
	public static class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".xml", ".json", ".bytes", ".sql", ".csv" };

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string basePath = Path.Combine(Application.dataPath, "Resources", path);
			if (File.Exists(basePath + ".png") && systemTypeInstance.IsAssignableFrom(typeof(Texture2D)))
			{
				Texture2D texture = Png.Read(File.ReadAllBytes(basePath + ".png"));
				texture.name = Path.GetFileName(path);
				return texture;
			}
			string textFile = textExtensions.Select(e => basePath + e).FirstOrDefault(File.Exists);
			if (textFile != null && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(textFile) };
			}
			// Other assets, such as audio clips or prefabs, give null here, where Unity loads them
			// as well.
			return null;
		}
	}

	/// <summary>A real GET without blocking the frame loop; file:// reads the file.</summary>
	public class WWW : IDisposable
	{
		/// <summary>Host to base URL, e.g. "example.com" to "http://127.0.0.1:8080"; also from
		/// the WWW_HOST_MAP setting ("host=http://127.0.0.1:port;...").</summary>
		public static readonly Dictionary<string, string> HostMap = ReadHostMap();
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> request;

		public string url { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			request = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(url.Substring(7))) : client.GetByteArrayAsync(MapHost(url));
		}

		static Dictionary<string, string> ReadHostMap()
		{
			Dictionary<string, string> map = new Dictionary<string, string>();
			foreach (string entry in (Environment.GetEnvironmentVariable("WWW_HOST_MAP") ?? "").Split(';'))
			{
				string[] parts = entry.Split(new[] { '=' }, 2);
				if (parts.Length == 2)
				{
					map[parts[0].Trim()] = parts[1].Trim();
				}
			}
			return map;
		}

		static string MapHost(string url)
		{
			Uri uri = new Uri(url);
			string target;
			return HostMap.TryGetValue(uri.Host, out target) ? target.TrimEnd('/') + uri.PathAndQuery : url;
		}

		public bool isDone { get { return request.IsCompleted; } }

		public byte[] bytes
		{
			get { return request.IsCompletedSuccessfully ? request.Result : new byte[0]; }
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public string error
		{
			get { return request.IsFaulted ? request.Exception.GetBaseException().Message : (request.IsCanceled ? "timed out" : null); }
		}

		/// <summary>
		/// This is empty here, so a request still running goes on. Unity's Dispose aborts a
		/// download that is still in progress.
		/// </summary>
		public void Dispose()
		{
		}
	}

	public class AudioClip : Object
	{
		/// <summary>A named placeholder.</summary>
		public AudioClip(string name)
		{
			// Unity's AudioClip has no public constructor, since clips come from assets or
			// AudioClip.Create. Here a clip is only a name with no sound data.
			this.name = name;
		}
	}

	/// <summary>No hardware: keeps its state and prints what it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public readonly List<AudioClip> OneShots = new List<AudioClip>();

		public void Play()
		{
			// isPlaying stays true until Stop, even for a clip without loop. In Unity, isPlaying
			// turns false when such a clip ends.
			isPlaying = true;
			Debug.Log("[Audio] " + name + " plays " + clip + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			if (isPlaying)
			{
				Debug.Log("[Audio] " + name + " stops " + clip);
			}
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip shot)
		{
			OneShots.Add(shot);
			Debug.Log("[Audio] " + name + " plays once " + shot);
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public enum FullScreenMovieControlMode
	{
		Full,
		Minimal,
		CancelOnInput,
		Hidden,
	}

	public enum FullScreenMovieScalingMode
	{
		None,
		AspectFit,
		AspectFill,
		Fill,
	}

	public static class Handheld
	{
		/// <summary>No screen: prints the movie and returns.</summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("[Handheld] PlayFullScreenMovie " + path + " (" + controlMode + ")");
			return true;
		}
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }

		/// <summary>Stable for this machine.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] hash = System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}

	/// <summary>Only reached on Android; off Android it is not supported.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			throw new NotSupportedException("AndroidJavaObject needs Android");
		}

		public T Call<T>(string methodName, params object[] args) { throw new NotSupportedException(); }
		public void Call(string methodName, params object[] args) { throw new NotSupportedException(); }
		public T GetStatic<T>(string fieldName) { throw new NotSupportedException(); }
		public T CallStatic<T>(string methodName, params object[] args) { throw new NotSupportedException(); }
		public void CallStatic(string methodName, params object[] args) { throw new NotSupportedException(); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
