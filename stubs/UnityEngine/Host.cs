// Stand-in for the Unity engine (not Unity itself): the frame loop, scenes, time, input, screen,
// the application, PlayerPrefs and Debug. Host is the part a host program drives: it registers a
// builder for each scene, runs frames and delivers the pointer.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		static readonly List<KeyValuePair<float, System.Action>> timers = new List<KeyValuePair<float, System.Action>>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingScene;
		static bool building;
		static float fixedAcc;
		internal static event System.Action reset;

		/// <summary>Everything printed: Debug output, opened addresses, ads and notifications.</summary>
		public static readonly List<string> lines = new List<string>();
		/// <summary>Exceptions thrown by the scripts; as in Unity they are logged and the frame goes on.</summary>
		public static readonly List<System.Exception> errors = new List<System.Exception>();
		public static TextWriter output = System.Console.Out;
		public static string scene { get; private set; }
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static bool online = System.Environment.GetEnvironmentVariable("UNITY_OFFLINE") != "1";
		public static int screenWidth = 1920, screenHeight = 1080;

		public static void Print(string line)
		{
			lines.Add(line);
			if (output != null) output.WriteLine(line);
		}

		public static void RegisterScene(string name, System.Action builder) { scenes[name] = builder; }

		/// <summary>Builds the named scene now; objects made by the builder wake once it is done.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(g);
			scene = name;
			Print("scene: " + name);
			int first = objects.Count;
			building = true;
			try { scenes[name](); } finally { building = false; }
			foreach (GameObject g in objects.Skip(first).ToList()) if (!g.destroyed && g.activeInHierarchy) WakeSelf(g);
		}
		internal static void RequestScene(string name)
		{
			if (!scenes.ContainsKey(name)) throw new System.ArgumentException("Scene '" + name + "' is not registered");
			pendingScene = name;
		}

		/// <summary>Marks an object as a prefab asset: not in the scene, cloned active by Instantiate.</summary>
		public static GameObject Prefab(GameObject g)
		{
			g.prefab = true;
			return g;
		}

		/// <summary>Runs one frame of dt seconds of real time; input, such as a click, is delivered
		/// after the new components have started and before Update, as UI events are.</summary>
		public static void Frame(float dt = 1f / 60f, System.Action input = null)
		{
			Input.Next(mouseDown, mousePosition);
			Time.frameCount++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += dt;
			for (bool more = true; more; )
			{
				more = false;
				foreach (MonoBehaviour b in Live())
					if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; more = true; Call(b, "Start", null); }
			}
			if (input != null) Guard(input);
			fixedAcc += Time.deltaTime;
			while (fixedAcc >= Time.fixedDeltaTime)
			{
				fixedAcc -= Time.fixedDeltaTime;
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Each("Update");
			foreach (MonoBehaviour b in Live(true))
			{
				foreach (var i in b.invokes.Where(i => i.Value <= Time.time).ToList())
				{
					if (b.destroyed) break;
					b.invokes.Remove(i);
					Call(b, i.Key, null);
				}
				foreach (Coroutine c in b.coroutines.ToList())
					if (c.wakeAt <= Time.time && c.wakeFrame < Time.frameCount && b.coroutines.Contains(c)) Step(b, c);
			}
			foreach (var t in timers.Where(t => t.Key <= Time.time).ToList())
			{
				timers.Remove(t);
				Guard(t.Value);
			}
			Each("LateUpdate");
			foreach (Object o in doomed.ToList()) Kill(o);
			doomed.Clear();
			if (pendingScene != null)
			{
				string s = pendingScene;
				pendingScene = null;
				LoadScene(s);
			}
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		public static void Pause(bool paused)
		{
			Broadcast("OnApplicationPause", paused);
			if (paused) PlayerPrefs.Save();
		}

		public static void Quit()
		{
			Broadcast("OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		/// <summary>Ends the running game as a closed app would: objects, time and timers go; PlayerPrefs
		/// are read again from their file, and the random generator is seeded again.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) Kill(g);
			objects.Clear();
			timers.Clear();
			doomed.Clear();
			pendingScene = null;
			scene = null;
			Time.time = Time.unscaledTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			fixedAcc = 0;
			mouseDown = false;
			Input.Next(false, mousePosition);
			AudioListener.volume = 1;
			lines.Clear();
			errors.Clear();
			PlayerPrefs.Load();
			Random.Reseed();
			if (reset != null) reset();
		}

		internal static void After(float seconds, System.Action a) { timers.Add(new KeyValuePair<float, System.Action>(Time.time + seconds, a)); }

		static IEnumerable<MonoBehaviour> Live(bool inactiveToo = false)
		{
			return objects.Where(g => !g.destroyed && !g.prefab && (inactiveToo || g.activeInHierarchy))
				.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}
		static void Each(string method)
		{
			foreach (MonoBehaviour b in Live())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, method, null);
		}
		static void Broadcast(string method, object arg)
		{
			foreach (MonoBehaviour b in Live()) Call(b, method, arg);
		}

		internal static void Call(Component c, string method, object arg)
		{
			if (c.destroyed) return;
			string key = c.GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (System.Type t = c.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null) return;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			Guard(() =>
			{
				object r = m.Invoke(c, args);
				if (r is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
			});
		}
		static void Guard(System.Action a)
		{
			try { a(); }
			catch (System.Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				errors.Add(e);
				Print("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
			}
		}

		internal static void Step(MonoBehaviour b, Coroutine c)
		{
			bool more = false;
			Guard(() => more = c.routine.MoveNext());
			if (!more) { b.coroutines.Remove(c); return; }
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.wakeAt = w != null ? Time.time + w.seconds : 0;
			c.wakeFrame = Time.frameCount;
		}

		internal static void Wake(Component c)
		{
			if (building) return;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			if (c is ParticleSystem) ((ParticleSystem)c).Play();
			if (b == null || b.enabled) Call(c, "OnEnable", null);
		}
		static void WakeSelf(GameObject g)
		{
			foreach (Component c in g.components.ToList()) Wake(c);
		}
		internal static void Activate(GameObject g)
		{
			if (building) return;
			WakeSelf(g);
			foreach (Transform ch in g.transform.children.ToList()) if (ch.gameObject.activeInHierarchy) Activate(ch.gameObject);
		}
		internal static void Deactivate(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) { b.coroutines.Clear(); Call(b, "OnDisable", null); }
			foreach (Transform ch in g.transform.children.ToList()) if (ch.gameObject.active) Deactivate(ch.gameObject);
		}

		internal static void Destroy(Object o)
		{
			if ((object)o != null && !doomed.Contains(o)) doomed.Add(o);
		}
		static void Kill(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				Call(c, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform ch in g.transform.children.ToList()) Kill(ch.gameObject);
			foreach (Component c in g.components) { if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy", null); c.destroyed = true; }
			g.destroyed = true;
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			objects.Remove(g);
		}

		/// <summary>Clones a GameObject with its children and components. The clone's fields that
		/// referred into the original point at the clone's own parts, as in Unity.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>();
			bool was = building;
			building = true;
			GameObject root;
			try { root = CloneTree(original, null, map); } finally { building = was; }
			root.transform.localPosition = original.transform.position;
			root.transform.localRotation = original.transform.rotation;
			foreach (object v in map.Values.ToList())
			{
				Component c = v as Component;
				if (c == null) continue;
				for (System.Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object val = f.GetValue(c);
						object to;
						if (val is Object && map.TryGetValue(val, out to)) f.SetValue(c, to);
						else if (val is Object[] && ((Object[])val).Any(x => x != null && map.ContainsKey(x)))
						{
							var arr = (System.Array)((System.Array)val).Clone();
							for (int i = 0; i < arr.Length; i++) { object e = arr.GetValue(i); if (e != null && map.TryGetValue(e, out to)) arr.SetValue(to, i); }
							f.SetValue(c, arr);
						}
					}
			}
			if (root.activeInHierarchy) Activate(root);
			return root;
		}
		static GameObject CloneTree(GameObject o, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(parent == null ? o.name + "(Clone)" : o.name);
			g.tag = o.tag;
			g.active = o.active;
			map[o] = g;
			map[o.transform] = g.transform;
			g.transform.SetParent(parent, false);
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localRotation = o.transform.localRotation;
			g.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components)
			{
				if (c is Transform) continue;
				Component n = (Component)c.Clone();
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform ch in o.transform.children) CloneTree(ch.gameObject, g.transform, map);
			return g;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { None = 0, Mouse0 = 323 }

	public static class Input
	{
		static bool held, down, up;
		public static Vector3 mousePosition { get; private set; }
		internal static void Next(bool pressed, Vector3 pos)
		{
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
			mousePosition = pos;
		}
		/// <summary>
		/// Only Mouse0 is tracked: any other key reports false from GetKeyDown, GetKey and
		/// GetKeyUp, unlike Unity, which reads every key. The state and mousePosition change only
		/// when a frame starts.
		/// </summary>
		public static bool GetKeyDown(KeyCode k) { return k == KeyCode.Mouse0 && down; }
		public static bool GetKey(KeyCode k) { return k == KeyCode.Mouse0 && held; }
		public static bool GetKeyUp(KeyCode k) { return k == KeyCode.Mouse0 && up; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is the host's fixed 1920 by 1080 unless the host changes those fields, not a
		/// real display's.
		/// </summary>
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
	}

	/// <summary>
	/// Only these languages exist here; Unity's enum has more, such as Dutch.
	/// </summary>
	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>From UNITY_LANGUAGE (a SystemLanguage name) when set, else the machine's culture.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage l;
				if (System.Enum.TryParse(System.Environment.GetEnvironmentVariable("UNITY_LANGUAGE") ?? "", out l)) return l;
				string n = System.Globalization.CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0];
				// The first word of the culture's English name picks the language. English (United
				// States) gives English, the invariant culture gives English, and a language
				// missing from this enum gives Unknown.
				return System.Enum.TryParse(n, out l) ? l : n == "Invariant" ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}
		public static NetworkReachability internetReachability
		{
			// Only two states are reported: local network, or none when UNITY_OFFLINE is 1.
			// Carrier data is never reported, unlike on a phone under Unity.
			get { return Host.online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
		/// <summary>No browser here: the address is printed.</summary>
		public static void OpenURL(string url) { Host.Print("open url: " + url); }
	}

	public static class Debug
	{
		public static void Log(object m) { Host.Print(m + ""); }
		public static void LogWarning(object m) { Host.Print("warning: " + m); }
		public static void LogError(object m) { Host.Print("error: " + m); }
	}

	/// <summary>Kept in the file named by UNITY_PREFS (default playerprefs.txt in the working folder);
	/// written by Save, on pause and on quit, as on a phone.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string Path { get { return System.Environment.GetEnvironmentVariable("UNITY_PREFS") ?? "playerprefs.txt"; } }
		static Dictionary<string, string> Values { get { if (values == null) Load(); return values; } }
		internal static void Load()
		{
			values = new Dictionary<string, string>();
			if (!File.Exists(Path)) return;
			foreach (string line in File.ReadAllLines(Path))
			{
				int t = line.IndexOf('\t');
				if (t > 0) values[line.Substring(0, t)] = System.Uri.UnescapeDataString(line.Substring(t + 1));
			}
		}
		public static void Save()
		{
			File.WriteAllLines(Path, Values.Select(kv => kv.Key + "\t" + System.Uri.EscapeDataString(kv.Value)));
		}
		/// <summary>
		/// Values are stored as text, so GetInt also reads a number saved with SetString. Unity
		/// keeps ints and strings apart and returns the default then.
		/// </summary>
		public static int GetInt(string key, int def = 0) { int v; return Values.ContainsKey(key) && int.TryParse(Values[key], out v) ? v : def; }
		public static void SetInt(string key, int v) { Values[key] = v.ToString(); }
		public static string GetString(string key, string def = "") { return Values.ContainsKey(key) ? Values[key] : def; }
		public static void SetString(string key, string v) { Values[key] = v; }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// The operation is empty: it has no isDone or progress, unlike Unity's AsyncOperation.
	/// </summary>
	public class AsyncOperation : YieldInstruction { }

	/// <summary>The named scene is built at the end of the frame; every object not kept by
	/// DontDestroyOnLoad is destroyed first. The host registers a builder for each name.</summary>
	public static class SceneManager
	{
		public static void LoadScene(string name) { Host.RequestScene(name); }
		/// <summary>
		/// No background load starts: the scene is built at the end of the frame, just as with
		/// LoadScene.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string name) { Host.RequestScene(name); return new AsyncOperation(); }
	}
}

namespace UnityEngine.UI
{
	// The scripts name this namespace; they use nothing from it.
	internal static class Namespace { }
}
