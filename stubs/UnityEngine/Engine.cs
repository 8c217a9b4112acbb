// Stand-in for the Unity engine (UnityEngine): the frame runner, scene loading, time, input, physics and
// the player's settings. A host registers a builder for each scene and runs the frames. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		static readonly List<Co> coroutines = new List<Co>();
		static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();
		static List<MonoBehaviour> loading;
		static string pendingLevel;
		internal static bool keyDown, keyUp;
		/// <summary>Called once a frame after the scripts' Update (the tween plug-ins run on it).</summary>
		public static event Action OnFrame;
		/// <summary>Called when a UI text changes, so that a host can show it.</summary>
		public static Action<UI.Text> TextChanged;
		/// <summary>Exceptions thrown by the scripts, logged and passed over as Unity does.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		internal class Call { public MonoBehaviour owner; public string method; public double at; public float rate; }
		class Co { public MonoBehaviour owner; public IEnumerator routine; public object wait; public double until; }

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		/// <summary>Lays out objects as a scene loads them: their Awake comes once all are there.</summary>
		public static void Build(Action layout)
		{
			loading = new List<MonoBehaviour>();
			try { layout(); }
			finally
			{
				var created = loading;
				loading = null;
				foreach (MonoBehaviour mb in created) Awaken(mb);
			}
		}

		/// <summary>Takes a laid-out object out of the scene, as a prefab asset that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("no scene named " + name);
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyNow(go);
			Application.loadedLevelName = name;
			Debug.Log("---- scene " + name + " ----");
			Build(build);
		}

		/// <summary>Ends the run: every object goes, time and settings start afresh.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) DestroyNow(go);
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); touching.Clear(); errors.Clear();
			pendingLevel = null;
			Time.now = 0; Time.timeScale = 1f;
			AudioListener.pause = false;
			GUI.drawn.Clear();
			PlayerPrefs.Reload();
			Application.loadedLevelName = "";
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			OnReset?.Invoke();
		}
		public static event Action OnReset;

		public static void RunFrames(int count) { for (int i = 0; i < count; i++) Frame(); }
		public static void RunSeconds(float seconds) => RunFrames((int)Math.Round(seconds / Step));

		/// <summary>A screen tap: the button goes down in one frame and up in the next.</summary>
		public static void Tap()
		{
			keyDown = true; Frame(); keyDown = false;
			keyUp = true; Frame(); keyUp = false;
		}

		public static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in Behaviours().Where(b => b.awoken)) Send(mb, message, args);
		}

		public static void Frame()
		{
			Time.deltaTime = Step * Time.timeScale;
			Time.now += Time.deltaTime;
			Physics();
			foreach (MonoBehaviour mb in Behaviours().Where(b => b.awoken && !b.started && b.enabled))
			{
				mb.started = true;
				Send(mb, "Start");
			}
			foreach (MonoBehaviour mb in Behaviours().Where(b => b.started && b.enabled)) if (mb) Send(mb, "Update");
			foreach (Call call in invokes.Where(c => c.at <= Time.now).ToList())
			{
				if (!invokes.Contains(call)) continue;
				if (call.rate > 0) call.at += call.rate; else invokes.Remove(call);
				if (call.owner) Send(call.owner, call.method); else invokes.Remove(call);
			}
			RunCoroutines(false);
			OnFrame?.Invoke();
			GUI.drawn.Clear();
			foreach (MonoBehaviour mb in Behaviours().Where(b => b.started && b.enabled)) Send(mb, "OnGUI");
			RunCoroutines(true);
			foreach (var d in destroys.Where(d => d.at <= Time.now).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		internal static void RequestLevel(string name) => pendingLevel = name;

		static List<MonoBehaviour> Behaviours() =>
			objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed).ToList();

		internal static void Created(MonoBehaviour mb)
		{
			if (loading != null) loading.Add(mb); else Awaken(mb);
		}

		internal static void Awaken(GameObject go)
		{
			if (loading != null) return;
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>()) Awaken(mb);
		}

		static void Awaken(MonoBehaviour mb)
		{
			if (mb.awoken || !mb || mb.gameObject.prefab || !mb.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Send(mb, "Awake");
		}

		internal static object Send(MonoBehaviour mb, string message, params object[] args)
		{
			Type type = mb.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				methods[(type, message)] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Console.Error.WriteLine("Exception in " + type.Name + "." + message + ": " + e.InnerException);
				return null;
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Co { owner = owner, routine = routine };
			coroutines.Add(co);
			Resume(co);
			return new Coroutine();
		}

		static void Resume(Co co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e)
			{
				errors.Add(e);
				Console.Error.WriteLine("Exception in coroutine of " + co.owner.GetType().Name + ": " + e);
				more = false;
			}
			if (!more) { coroutines.Remove(co); return; }
			co.wait = co.routine.Current;
			if (co.wait is WaitForSeconds w) co.until = Time.now + w.seconds;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Co co in coroutines.ToList())
			{
				if (!co.owner) { coroutines.Remove(co); continue; }
				if ((co.wait is WaitForEndOfFrame) != endOfFrame) continue;
				if (co.wait is WaitForSeconds && Time.now < co.until) continue;
				Resume(co);
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) destroys.Add((obj, Time.now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(b => b.awoken && b.enabled && go.activeInHierarchy).ToList()) Send(mb, "OnDisable");
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.SetParent(null);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component from, Component to)>();
			GameObject CopyTree(GameObject src, Transform parent)
			{
				var go = new GameObject(src.name) { active = src.active };
				map[src] = go;
				map[src.transform] = go.transform;
				go.transform.SetParent(parent);
				go.transform.localPosition = src.transform.localPosition;
				go.transform.localScale = src.transform.localScale;
				go.transform.rotation = src.transform.rotation;
				((RectTransform)go.transform).sizeDelta = ((RectTransform)src.transform).sizeDelta;
				foreach (Component c in src.components.Where(c => !(c is Transform)))
				{
					var copy = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.gameObject = go;
					go.components.Add(copy);
					map[c] = copy;
					pairs.Add((c, copy));
				}
				foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform);
				return go;
			}
			GameObject clone = CopyTree(original, null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var (from, to) in pairs)
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						if (CopyValue(f.GetValue(from), f.FieldType, map, out object v)) f.SetValue(to, v);
			foreach (MonoBehaviour mb in clone.GetComponentsInChildren<MonoBehaviour>(true)) Created(mb);
			return clone;
		}

		static bool CopyValue(object value, Type type, Dictionary<Object, Object> map, out object copy)
		{
			copy = value;
			if (value == null || type.IsValueType || value is string) return true;
			if (value is Object o) { copy = map.TryGetValue(o, out Object m) ? m : o; return true; }
			if (value is Array a)
			{
				var arr = (Array)a.Clone();
				for (int i = 0; i < arr.Length; i++) if (arr.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) arr.SetValue(m, i);
				copy = arr;
				return true;
			}
			return false;
		}

		static void Physics()
		{
			float dt = Time.deltaTime;
			var live = objects.Where(o => !o.destroyed && o.activeInHierarchy).ToList();
			foreach (Rigidbody2D rb in live.SelectMany(o => o.components.OfType<Rigidbody2D>()))
			{
				rb.velocity += rb.force / rb.mass * dt;
				rb.force = Vector2.zero;
				if (dt > 0) rb.velocity.y -= 9.81f * rb.gravityScale * dt;
				rb.transform.position += (Vector3)(rb.velocity * dt);
			}
			var colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(int, int)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.enabled || !b.enabled || !a.Overlaps(b)) continue;
					var key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
					now.Add(key);
					if (touching.Contains(key)) continue;
					foreach (MonoBehaviour mb in a.gameObject.components.OfType<MonoBehaviour>().ToList()) if (a) Send(mb, "OnTriggerEnter2D", b);
					foreach (MonoBehaviour mb in b.gameObject.components.OfType<MonoBehaviour>().ToList()) if (b) Send(mb, "OnTriggerEnter2D", a);
				}
			touching = now;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime, timeScale = 1f;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 && Engine.keyDown;
		public static bool GetKeyUp(KeyCode key) => key == KeyCode.Mouse0 && Engine.keyUp;
	}

	public enum KeyCode { Mouse0 }

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static float dpi = 320f;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static string version = "1.0";
		public static int targetFrameRate;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>The last URL the game opened (a device would open the store or the browser).</summary>
		public static string openedURL;
		static string dataPath = Environment.GetEnvironmentVariable("CRICKET_DATA") ?? Path.Combine(Path.GetTempPath(), "cricket-data");
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; PlayerPrefs.Reload(); }
		}
		public static void LoadLevel(string name) => Engine.RequestLevel(name);
		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("[device] open URL " + url);
		}
	}

	public struct Scene { public string name; }

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("ERROR: " + message);
	}

	/// <summary>Kept in a file under persistentDataPath, so that they last from one run to the next.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		static Dictionary<string, string> Prefs => prefs ??= System.IO.File.Exists(File)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
		internal static void Reload() => prefs = null;
		static string Get(string key, string kind) => Prefs.TryGetValue(key, out string v) && v.StartsWith(kind) ? v.Substring(2) : null;
		static void Set(string key, string kind, string value)
		{
			Prefs[key] = kind + value;
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs));
		}
		public static int GetInt(string key, int defaultValue = 0) => Get(key, "i:") is string v ? int.Parse(v) : defaultValue;
		public static void SetInt(string key, int value) => Set(key, "i:", value.ToString());
		public static string GetString(string key, string defaultValue = "") => Get(key, "s:") ?? defaultValue;
		public static void SetString(string key, string value) => Set(key, "s:", value);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { name = Application.loadedLevelName };
	}
}
