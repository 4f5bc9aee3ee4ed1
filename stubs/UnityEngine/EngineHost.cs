// Unity engine stand-in: the scene, the frame loop, lifecycle calls by name, coroutines, Invoke,
// Instantiate's deep copy and the host's controls (step a frame, press a key, scene builders,
// prefab objects). One process-wide state, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// Each frame has this fixed length, unlike Unity, where a frame's length depends on real
		/// time.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		/// <summary>Where every printed line goes.</summary>
		public static Action<string> Output = Console.WriteLine;

		/// <summary>Raised when a scene load takes effect, before the old scene's objects go.</summary>
		public static event Action SceneUnloading;

		/// <summary>Exceptions thrown by the scripts' calls, logged and kept as Unity would.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		public static bool QuitRequested { get; internal set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		static readonly List<KeyValuePair<float, Object>> timedDestroys = new List<KeyValuePair<float, Object>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static int frameCount;
		static bool loading;
		static bool endOfFrame;
		static string pendingScene;

		class InvokeCall
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		public static void Print(string line)
		{
			Output(line);
		}

		public static void RegisterScene(string name, Action build)
		{
			builders[name] = build;
		}

		public static void PressKey(KeyCode key)
		{
			pressedKeys.Add(key);
		}

		/// <summary>A root object outside the scene: never updated or found, copied by Instantiate.</summary>
		public static GameObject MakePrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.prefab = true;
			objects.Remove(go);
			return go;
		}

		/// <summary>The live objects of the current scene, in creation order.</summary>
		public static IEnumerable<GameObject> SceneObjects
		{
			get { return objects.Where(go => go.InScene).ToArray(); }
		}

		/// <summary>Forgets every object, timer and key, and points the data folder at a new place.</summary>
		public static void Reset(string persistentDataPath)
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			timedDestroys.Clear();
			pressedKeys.Clear();
			keysDown.Clear();
			Exceptions.Clear();
			frameCount = 0;
			pendingScene = null;
			QuitRequested = false;
			Application.loadedLevelName = string.Empty;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.persistentDataPath = persistentDataPath;
			PlayerPrefs.Load();
		}

		/// <summary>Builds a scene at once (the first scene; a LoadLevel waits for the frame's end).</summary>
		public static void LoadScene(string name)
		{
			Print("[scene] " + name);
			if (SceneUnloading != null)
			{
				SceneUnloading();
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.InScene)
				{
					objects.Remove(go);
				}
				else if (go.transform.parent == null && !go.kept)
				{
					DestroyNow(go);
				}
			}
			Application.loadedLevelName = name;
			Action build;
			if (!builders.TryGetValue(name, out build))
			{
				// By the time this error is logged, the old scene's objects are already destroyed
				// and the level name already changed, whereas Unity leaves the current scene in
				// place when a scene can't be loaded.
				Debug.LogError("Scene '" + name + "' couldn't be loaded: no builder is registered for it");
				return;
			}
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (go.InScene && go.transform.parent == null)
				{
					AwakeUnder(go);
				}
			}
		}

		internal static void RequestScene(string name)
		{
			pendingScene = name;
		}

		public static void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++)
			{
				Step();
			}
		}

		/// <summary>One frame: Awake/Start, Update, Invoke, coroutines, end of frame, scene load.</summary>
		public static void Step()
		{
			frameCount++;
			keysDown.Clear();
			keysDown.UnionWith(pressedKeys);
			pressedKeys.Clear();

			for (int pass = 0; pass < 10; pass++)
			{
				bool startedAny = false;
				foreach (MonoBehaviour b in Behaviours())
				{
					if (b.gameObject.activeInHierarchy && !b.awoken)
					{
						// No OnEnable follows Awake here, while Unity calls OnEnable right after
						// Awake for an enabled behaviour.
						AwakeComponent(b);
					}
					if (Live(b) && b.awoken && !b.started && b.enabled)
					{
						b.started = true;
						startedAny = true;
						// The returned value is dropped, so a Start declared as IEnumerator never
						// runs its body, while Unity runs such a Start as a coroutine.
						Call(b, "Start", null);
					}
				}
				if (!startedAny)
				{
					break;
				}
			}
			// Only Update runs each frame; FixedUpdate and LateUpdate, which Unity also calls, are
			// never called here.
			foreach (MonoBehaviour b in Behaviours())
			{
				if (Live(b) && b.started && b.enabled)
				{
					Call(b, "Update", null);
				}
			}
			foreach (InvokeCall call in invokes.ToArray())
			{
				if (call.time <= Time.time + 0.0001f && invokes.Remove(call) && !call.target.destroyed)
				{
					if (!Call(call.target, call.method, null))
					{
						Debug.LogError("Trying to Invoke method: " + call.target.GetType().Name + "." + call.method + " couldn't be called.");
					}
				}
			}
			foreach (KeyValuePair<float, Object> d in timedDestroys.ToArray())
			{
				if (d.Key <= Time.time + 0.0001f)
				{
					timedDestroys.Remove(d);
					Object.Destroy(d.Value);
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!(c.wait is WaitForEndOfFrame) && c.Ready())
				{
					Advance(c);
				}
			}
			endOfFrame = true;
			for (bool any = true; any; )
			{
				any = false;
				foreach (Coroutine c in coroutines.ToArray())
				{
					if (c.wait is WaitForEndOfFrame && c.resumeFrame == frameCount && !c.done)
					{
						any = true;
						Advance(c);
					}
				}
			}
			endOfFrame = false;
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		static MonoBehaviour[] Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.InScene)
				{
					all.AddRange(go.components.OfType<MonoBehaviour>());
				}
			}
			return all.ToArray();
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.gameObject.activeInHierarchy;
		}

		// ---- lifecycle and calls by name ----

		internal static void AwakeComponent(MonoBehaviour b)
		{
			if (b == null || b.awoken || loading)
			{
				return;
			}
			b.awoken = true;
			Call(b, "Awake", null);
		}

		internal static void AwakeUnder(GameObject go)
		{
			if (loading || !go.InScene || !go.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				AwakeComponent(b);
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				AwakeUnder(child.gameObject);
			}
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1)
						.OrderBy(m => m.GetParameters().Length)
						.FirstOrDefault();
				}
				methods[key] = found;
			}
			return found;
		}

		/// <summary>Calls a method by name; false when the object has none.</summary>
		internal static bool Call(object target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null)
			{
				return false;
			}
			Invoke(target, m, arg);
			return true;
		}

		internal static object Invoke(object target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			return m == null ? null : Invoke(target, m, arg);
		}

		static object Invoke(object target, MethodInfo m, object arg)
		{
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		internal static void Report(Exception e)
		{
			Exceptions.Add(e);
			Print("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new InvokeCall { target = target, method = method, time = Time.time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(c => c.target == target && (method == null || c.method == method));
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
			{
				return null;
			}
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more)
			{
				c.done = true;
				coroutines.Remove(c);
				return;
			}
			c.wait = c.routine.Current;
			c.resumeFrame = frameCount + 1;
			if (c.wait is WaitForSeconds)
			{
				c.resumeTime = Time.time + ((WaitForSeconds)c.wait).seconds;
			}
			else if (c.wait is WaitForEndOfFrame && !endOfFrame)
			{
				c.resumeFrame = frameCount;
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == owner)
				{
					c.done = true;
					coroutines.Remove(c);
				}
			}
		}

		/// <summary>A MonoBehaviour's coroutines stop when its object is deactivated or destroyed.</summary>
		internal static void StopInactiveCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
					coroutines.Remove(c);
				}
			}
		}

		// ---- Destroy ----

		internal static void DestroyLater(Object obj, float delay)
		{
			timedDestroys.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				foreach (Component c in go.components.ToArray())
				{
					DestroyComponent(c);
				}
				go.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
			}
			else if (obj is Transform)
			{
				DestroyNow(((Transform)obj).gameObject);
			}
			else if (obj is Component)
			{
				DestroyComponent((Component)obj);
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed)
			{
				return;
			}
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				StopCoroutines(b);
				CancelInvoke(b, null);
				if (b.awoken)
				{
					// OnDisable is not called first, as Unity does when an enabled behaviour on an
					// active object is destroyed.
					Call(b, "OnDestroy", null);
				}
			}
			c.destroyed = true;
		}

		// ---- Instantiate ----

		/// <summary>
		/// Copies an object with its children, active flags, transforms and every component's fields;
		/// references inside the copied hierarchy point at the copies. Returns the same kind it got.
		/// </summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CloneTree(source, null, map, pairs);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> pair in pairs)
			{
				CopyFields(pair.Key, pair.Value, map);
			}
			AwakeUnder(copy);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject copy = new GameObject(source.name);
			copy.activeFlag = source.activeFlag;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed)
				{
					continue;
				}
				Component cc = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
				cc.owner = copy;
				copy.components.Add(cc);
				map[c] = cc;
				pairs.Add(new KeyValuePair<Component, Component>(c, cc));
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree(child.gameObject, copy.transform, map, pairs);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour))
				{
					continue;
				}
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Every instance field declared by the component's classes below Component is
					// copied, except those declared by MonoBehaviour itself, including private and
					// unserialized ones, with delegates set to null; Unity's Instantiate copies
					// only serialized fields.
					f.SetValue(to, typeof(Delegate).IsAssignableFrom(f.FieldType) ? null : Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value == null)
			{
				return null;
			}
			if (value is Object)
			{
				return map.TryGetValue(value, out mapped) ? mapped : value;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(array.GetValue(i), map), i);
				}
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					list.Add(Remap(item, map));
				}
				return list;
			}
			// Any other object, such as an instance of a serializable class, is shared by the
			// original and the copy, whereas Unity's Instantiate gives the copy its own instance
			// of a serialized one.
			return value;
		}
	}
}
