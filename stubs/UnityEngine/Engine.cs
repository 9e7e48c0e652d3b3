// Stand-in for Unity's engine (UnityEngine.dll): the frame loop, scenes, Resources, time, input,
// logging and PlayerPrefs. EngineLoop is the stand-in's own entry that the host calls in Unity's place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<string> pendingLoads = new List<string>();
		internal static bool buildingPrefab;
		internal static readonly List<GameObject> templates = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Action> prefabBuilders = new Dictionary<string, Action>();
		static readonly Dictionary<Type, MethodInfo[]> methods = new Dictionary<Type, MethodInfo[]>();

		/// <summary>What happened, a line each: "level", "log", "play" (object and clip), "error".</summary>
		public static readonly List<string> events = new List<string>();

		public static void RegisterScene (string _name, Action _build) { scenes[_name] = _build; }

		/// <summary>The builder creates the prefab's objects; the first one it creates is the prefab.</summary>
		public static void RegisterPrefab (string _path, Action _build) { prefabBuilders[_path] = _build; }

		internal static GameObject loadPrefab (string _path) {
			if (prefabs.TryGetValue(_path, out GameObject go)) return go;
			if (!prefabBuilders.TryGetValue(_path, out Action build)) return null;
			int before = templates.Count;
			buildingPrefab = true;
			try { build(); } finally { buildingPrefab = false; }
			return prefabs[_path] = templates[before];
		}

		/// <summary>Empties the world: objects, pending work, time and events (scene registrations stay).</summary>
		public static void Reset () {
			objects.Clear(); behaviours.Clear(); pendingDestroy.Clear(); pendingLoads.Clear(); events.Clear();
			Time.time = 0;
			Input.mouseButtons = new bool[3];
			Input.mousePosition = Vector3.zero;
		}

		/// <summary>Builds a registered scene now (the first scene of the program).</summary>
		public static void LoadLevel (string _name) {
			events.Add("level " + _name);
			if (scenes.TryGetValue(_name, out Action build)) build();
			else events.Add("error no scene " + _name);
		}

		/// <summary>One FixedUpdate step: Start for new behaviours, FixedUpdate for all, 2D physics,
		/// then the frame's Destroy calls and level loads.</summary>
		public static void Step () {
			Time.time += Time.deltaTime;
			behaviours.RemoveAll(b => !b);
			MonoBehaviour[] snapshot = behaviours.ToArray();
			foreach (MonoBehaviour b in snapshot) {
				if (b.started || !isRunning(b)) continue;
				b.started = true;
				call(b, 0);
			}
			foreach (MonoBehaviour b in snapshot) {
				if (b.started && isRunning(b)) call(b, 1);
			}
			Physics2D.simulate(Time.deltaTime);
			Object[] destroys = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (Object o in destroys) o.destroyNow();
			string[] loads = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach (string name in loads) LoadLevel(name);
		}

		static bool isRunning (MonoBehaviour _b) { return _b && _b.enabled && _b.gameObject.activeInHierarchy; }

		static void call (MonoBehaviour _b, int _which) {
			Type t = _b.GetType();
			// Only Start and FixedUpdate are ever invoked here; Awake, Update, OnEnable and the
			// other Unity messages are never called, unlike in Unity.
			if (!methods.TryGetValue(t, out MethodInfo[] m)) methods[t] = m = new[] { find(t, "Start"), find(t, "FixedUpdate") };
			if (m[_which] == null) return;
			try { m[_which].Invoke(_b, null); }
			catch (TargetInvocationException e) { events.Add("error " + t.Name + ": " + e.InnerException); }
		}

		static MethodInfo find (Type _t, string _name) {
			for (Type t = _t; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod(_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}
	}

	public static class Application
	{
		public static void LoadLevelAdditive (string _name) { EngineLoop.pendingLoads.Add(_name); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Sprite[]> sheets = new Dictionary<string, Sprite[]>();

		public static T[] FindObjectsOfTypeAll<T> () where T : Object {
			List<T> found = new List<T>();
			foreach (Object o in FindObjectsOfTypeAll(typeof(T))) found.Add((T)o);
			return found.ToArray();
		}

		public static Object[] FindObjectsOfTypeAll (Type _type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineLoop.objects.ToArray()) {
				if (_type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (_type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		// プレハブはホストが登録したもの、アニメーターは空のコントローラー
		public static Object Load (string _path) {
			// Any path under Animations/ yields a fresh empty controller whether or not such an
			// asset exists, and other paths resolve only to prefabs the host registered, while
			// Unity loads any asset kept under a Resources folder.
			if (_path.StartsWith("Animations/")) return new RuntimeAnimatorController { name = fileName(_path) };
			return EngineLoop.loadPrefab(_path);
		}

		public static T Load<T> (string _path) where T : Object {
			// Sprites and clips are always a new blank object, never null, whereas Unity returns
			// null for a path with no asset.
			if (typeof(T) == typeof(Sprite)) return new Sprite { name = fileName(_path) } as T;
			if (typeof(T) == typeof(AudioClip)) return new AudioClip { name = fileName(_path) } as T;
			return Load(_path) as T;
		}

		// スプライトシートのセルは「シート名_番号」
		public static T[] LoadAll<T> (string _path) where T : Object {
			if (!sheets.TryGetValue(_path, out Sprite[] cells)) {
				// Every sheet gets exactly 32 blank cells, whereas Unity returns the sprites the
				// sheet really contains.
				cells = new Sprite[32];
				for (int i = 0; i < cells.Length; i++) cells[i] = new Sprite { name = fileName(_path) + "_" + i };
				sheets[_path] = cells;
			}
			return cells as T[];
		}

		static string fileName (string _path) { return _path.Substring(_path.LastIndexOf('/') + 1); }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log (object _message) { EngineLoop.events.Add("log " + _message); }
	}

	public static class Input
	{
		/// <summary>Set by the host: the mouse buttons held and the mouse position in screen pixels.</summary>
		public static bool[] mouseButtons = new bool[3];
		public static Vector3 mousePosition;
		public static bool GetMouseButton (int _button) { return mouseButtons[_button]; }
	}

	/// <summary>Integers kept in a file in the current folder, so they survive a restart.</summary>
	public static class PlayerPrefs
	{
		public static string filePath = "PlayerPrefs.txt";
		static Dictionary<string, int> load () {
			Dictionary<string, int> values = new Dictionary<string, int>();
			if (File.Exists(filePath)) {
				foreach (string line in File.ReadAllLines(filePath)) {
					int eq = line.LastIndexOf('=');
					if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
				}
			}
			return values;
		}

		static void save (Dictionary<string, int> _values) {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in _values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(filePath, lines);
		}

		public static void SetInt (string _key, int _value) {
			Dictionary<string, int> values = load();
			values[_key] = _value;
			save(values);
		}
		public static int GetInt (string _key, int _default = 0) { return load().TryGetValue(_key, out int v) ? v : _default; }
		public static void DeleteAll () { save(new Dictionary<string, int>()); }
	}
}
