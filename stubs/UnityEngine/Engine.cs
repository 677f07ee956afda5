// Stand-in for the game engine's frame loop, time, input, levels, saved settings and log (not the engine): a host (the example, the tests) builds levels in code, sets each frame's input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// Called with the level's name when a level loads, so the host builds it (there are no scene files).
		/// </summary>
		public static Action<string> onLoadLevel;
		static int frameCount;
		static float fixedTime;
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		/// <summary>
		/// One frame: Start where due, FixedUpdate once for every 0.02 s of game time the frame adds, rigidbodies moved, Update,
		/// coroutines, LateUpdate, OnGUI, then the delayed Destroys whose time has come.
		/// </summary>
		public static void Frame(float dt = 0.02f) {
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Send(null);
			for (; fixedTime + Rigidbody.step <= Time.time; fixedTime += Rigidbody.step) Send("FixedUpdate");
			foreach (Rigidbody body in Live<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
			Send("Update");
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frameCount && r.until <= Time.time && !Step(r)) routines.Remove(r);
			}
			Send("LateUpdate");
			Send("OnGUI");
			foreach (var d in doomed.ToArray()) if (d.Value <= Time.time) {
				doomed.Remove(d);
				Object.Destroy(d.Key);
			}
			Input.NextFrame();
		}

		public static void Run(float seconds, float dt = 0.02f) {
			for (int i = 0; i < Math.Round(seconds / dt); i++) Frame(dt);
		}

		/// <summary>
		/// An empty world at time 0, with no saved settings, input, log or level.
		/// </summary>
		public static void Reset() {
			foreach (GameObject go in GameObject.all.ToArray()) Object.Destroy(go);
			routines.Clear();
			doomed.Clear();
			onLoadLevel = null;
			Time.time = Time.deltaTime = fixedTime = 0;
			Time.timeScale = 1;
			Input.Clear();
			Event.current = new Event();
			PlayerPrefs.DeleteAll();
			Debug.lines.Clear();
			AudioSource.played.Clear();
			Application.loadedLevelName = "";
			Application.lastURL = null;
			Application.quitCalled = false;
			Screen.lockCursor = false;
		}

		internal static IEnumerable<T> Live<T>() where T : Component {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		/// <summary>
		/// Start where it is due, then the message, to each behaviour still enabled on an active object.
		/// </summary>
		static void Send(string message) {
			foreach (MonoBehaviour b in Live<MonoBehaviour>()) {
				if (Alive(b) && !b.started) {
					b.started = true;
					b.Send("Start");
				}
				if (message != null && Alive(b)) b.Send(message);
			}
		}

		static bool Alive(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r) {
			if (!r.body.MoveNext()) return false;
			var wait = r.body.Current as WaitForSeconds;
			r.until = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
			return true;
		}

		internal static void DestroyLater(Object obj, float time) {
			doomed.Add(new KeyValuePair<Object, float>(obj, time));
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode { None, Escape, Mouse0, Alpha1, Alpha2, M, P, X }

	/// <summary>
	/// The host presses and releases keys before a frame; held keys stay held until released.
	/// </summary>
	public static class Input {
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 mousePosition, acceleration;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		public static void Press(KeyCode key) {
			down.Add(key);
			held.Add(key);
		}

		public static void Release(KeyCode key) {
			up.Add(key);
			held.Remove(key);
		}

		internal static void NextFrame() {
			down.Clear();
			up.Clear();
		}

		internal static void Clear() {
			NextFrame();
			held.Clear();
			mousePosition = acceleration = Vector3.zero;
		}
	}

	public enum EventType { Repaint, MouseDrag }

	/// <summary>
	/// The host sets current.type to MouseDrag while the mouse is dragging.
	/// </summary>
	public class Event {
		public static Event current = new Event();
		public EventType type;
	}

	public static class Screen {
		public static bool lockCursor;
	}

	public static class Application {
		public static string loadedLevelName = "";
		/// <summary>
		/// The address OpenURL was last asked to open (nothing is opened), and whether Quit was called.
		/// </summary>
		public static string lastURL;
		public static bool quitCalled;

		/// <summary>
		/// Drops every object not kept by DontDestroyOnLoad, then lets the host build the level.
		/// </summary>
		public static void LoadLevel(string name) {
			foreach (GameObject go in GameObject.all.ToArray()) if (go.transform.parent == null && !go.kept) Object.Destroy(go);
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
			if (Engine.onLoadLevel != null) Engine.onLoadLevel(name);
		}

		public static void OpenURL(string url) {
			Debug.Log("OpenURL " + url);
			lastURL = url;
		}

		public static void Quit() {
			Debug.Log("Quit");
			quitCalled = true;
		}
	}

	/// <summary>
	/// Kept in memory; a key read as another type than it was saved as gives the fallback.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug {
		/// <summary>
		/// Every line logged, for the host to read.
		/// </summary>
		public static List<string> lines = new List<string>();

		public static void Log(object message) {
			lines.Add("" + message);
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) { Log(message); }
	}
}
