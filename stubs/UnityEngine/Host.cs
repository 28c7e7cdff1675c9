// Stand-in for the Unity engine's player loop and its static services (Application, Time, Input,
// Screen, PlayerPrefs, Debug, Resources, coroutines). Host is not a Unity API: it is the part a
// test or the example drives, in place of the engine, its scenes and its input devices.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Scene builders by scene name; scenes are engine assets and are not written.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Scene names by build index.</summary>
		public static readonly List<string> BuildOrder = new List<string>();
		/// <summary>What Resources.Load finds, by path.</summary>
		public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		/// <summary>Debug.Log, OpenURL, scene loads, ad calls and script exceptions.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>The last OnGUI pass: one line per Label, Button, Box or DrawTexture.</summary>
		public static List<string> Drawn = new List<string>();

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static int frame;
		internal static string pendingLevel;
		internal static Vector2? tap;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public double wakeAt;
		}

		public static void Reset()
		{
			scene.ToList().ForEach(g => g.Remove());
			Scenes.Clear();
			BuildOrder.Clear();
			Assets.Clear();
			Log.Clear();
			Drawn = new List<string>();
			PlayerPrefs.prefs.Clear();
			routines.Clear();
			frame = 0;
			pendingLevel = null;
			tap = null;
			Input.mousePosition = Vector3.zero;
			Input.held = Input.heldBefore = false;
			Screen.width = 1024;
			Screen.height = 768;
			Application.loadedLevelName = string.Empty;
			Application.loadedLevel = 0;
			// Seeding with 0 gives the same sequence of random numbers on every run; Unity seeds
			// its generator from an arbitrary value such as the clock when it starts.
			Random.generator = new System.Random(0);
		}

		/// <summary>Takes a GameObject out of the scene as a prefab, for Instantiate or Resources.Load.</summary>
		public static GameObject Asset(GameObject go)
		{
			scene.Remove(go);
			foreach (Transform child in go.transform.children)
				Asset(child.gameObject);
			return go;
		}

		public static void Tap(float x, float y) { tap = new Vector2(x, y); }

		/// <summary>Moves the pointer to a screen point and holds or releases the mouse key.</summary>
		public static void Mouse(float x, float y, bool held)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.held = held;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
				Frame();
		}

		public static void Frame()
		{
			frame++;
			if (pendingLevel != null)
				Load();
			foreach (MonoBehaviour b in Live())
				if (!b.started && Running(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (MonoBehaviour b in Live())
				if (b.started && Running(b))
					Call(b, "Update", null);
			foreach (Routine r in routines.ToList())
			{
				if (!Running(r.owner, false))
					routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.wakeAt - 1e-6 && !Step(r))
					routines.Remove(r);
			}
			foreach (MonoBehaviour b in Live())
				if (b.started && Running(b))
					Call(b, "LateUpdate", null);
			Drawn = new List<string>();
			// OnGUI is called once per frame here, after LateUpdate, while Unity may call it
			// several times a frame, once for each GUI event such as layout, repaint and input.
			foreach (MonoBehaviour b in Live())
				if (b.started && Running(b))
				{
					GUI.Begin();
					Call(b, "OnGUI", null);
				}
			tap = null;
			Input.heldBefore = Input.held;
		}

		static List<MonoBehaviour> Live()
		{
			return scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList();
		}

		static bool Running(MonoBehaviour b, bool needEnabled = true)
		{
			return !b.destroyed && b.awoken && (b.enabled || !needEnabled) && b.gameObject.activeInHierarchy && scene.Contains(b.gameObject);
		}

		static void Load()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in scene.ToList())
			{
				Transform root = g.transform;
				while (root.parent != null)
					root = root.parent;
				if (!root.gameObject.kept)
					g.Remove();
			}
			Application.loadedLevelName = level;
			Application.loadedLevel = BuildOrder.IndexOf(level);
			Write("LoadLevel " + level);
			if (Scenes.TryGetValue(level, out Action build))
				build();
			foreach (MonoBehaviour b in Live())
				if (Running(b, false))
					Call(b, "OnLevelWasLoaded", Application.loadedLevel);
		}

		internal static void Write(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}

		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy || !scene.Contains(g))
				return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken)
					Awaken(b);
			foreach (Transform child in g.transform.children.ToList())
				Wake(child.gameObject);
		}

		internal static void Awaken(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake", null);
		}

		/// <summary>Calls a message by name, whatever its visibility; an IEnumerator result starts as a coroutine.</summary>
		internal static void Call(MonoBehaviour b, string name, object value)
		{
			string key = b.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null)
				return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator steps)
					StartCoroutine(b, steps);
			}
			catch (TargetInvocationException e)
			{
				Write("Exception in " + key + ": " + e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			if (Step(r))
				routines.Add(r);
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Write("Exception in " + r.owner.GetType().FullName + " coroutine: " + e);
				return false;
			}
			r.frame = frame;
			// Only WaitForSeconds delays a coroutine here. Any other yielded value resumes it on
			// the next frame, including a Coroutine, which Unity would wait on until it ends.
			r.wakeAt = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}

		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
				.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}

		/// <summary>Instantiate: copies the hierarchy field by field, pointing inner references at the copies.</summary>
		internal static Object Copy(Object original)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Clone(root, null, map);
			// Private fields are copied too, unless they are marked NonSerialized, while Unity's
			// Instantiate copies only serialized fields.
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is GameObject from)
					((GameObject)pair.Value).active = from.active;
				else if (!(pair.Key is Transform))
					for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsNotSerialized)
								f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
			}
			Wake(copy);
			return map[original];
		}

		static GameObject Clone(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject to = new GameObject(parent == null ? from.name + "(Clone)" : from.name) { tag = from.tag, active = false };
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components.Where(c => !(c is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.owner = to;
				to.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in from.transform.children)
				Clone(child.gameObject, to.transform, map);
			return to;
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy))
				return copy;
			if (value is Material m)
				return new Material { color = m.color };
			if (value is Array a)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++)
					n.SetValue(Map(n.GetValue(i), map), i);
				return n;
			}
			return value;
		}
	}

	public sealed class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly 0.02 s here, so time is the frame count times 0.02, and
		/// Host.Run(1.2f) runs 60 frames. Unity measures each frame's real duration.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return (float)(Host.frame * 0.02); } }
	}

	public enum KeyCode { Mouse0 }

	public static class Input
	{
		internal static bool held, heldBefore;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// The key argument is ignored: one held flag stands for every key, where Unity tracks each
		/// key separately.
		/// </summary>
		public static bool GetKey(KeyCode key) { return held; }
		public static bool GetKeyDown(KeyCode key) { return held && !heldBefore; }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the next frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Host.BuildOrder.Count)
				Host.pendingLevel = Host.BuildOrder[index];
			else
				Host.Write("Level index " + index + " is not in the build");
		}

		public static void OpenURL(string url) { Host.Write("OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept only in memory until Host.Reset, with no Save or file behind them,
		/// whereas Unity keeps them between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T missing) { return prefs.TryGetValue(key, out object v) && v is T t ? t : missing; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, string.Empty); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Write(message?.ToString()); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Host.Assets.TryGetValue(path, out Object o) ? o : null; }
		/// <summary>
		/// This does nothing here. Unity's version unloads assets that nothing refers to and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
