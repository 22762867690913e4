// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI) and for Google Play's sign-in and
// leaderboards (Social): only what the game's scripts call, plus the host calls in Engine that the
// example uses to play the engine's part (frames, key presses). It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies a GameObject with its children and components; references inside the copy that
		// pointed into the original point at the copies.
		public static T Instantiate<T> (T original) where T : Object
		{
			var map = new Dictionary<Object, Object> ();
			var copia = Copy ((GameObject)(Object)original, map);
			copia.name = original.name + "(Clone)";
			foreach (var c in map.Values) {
				if (!(c is Component)) continue;
				for (var t = c.GetType (); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (c) is Object v && map.TryGetValue (v, out var nv)) f.SetValue (c, nv);
			}
			return (T)(Object)copia;
		}

		static GameObject Copy (GameObject o, Dictionary<Object, Object> map)
		{
			var c = (GameObject)o.MemberwiseClone ();
			map [o] = c;
			c.components = new List<Component> ();
			foreach (var k in o.components) {
				var kc = (Component)k.MemberwiseClone ();
				if (kc is MonoBehaviour m) m.awoken = m.started = false;
				map [k] = kc;
				c.components.Add (kc);
			}
			c.transform.children = new List<Transform> ();
			foreach (var filho in o.transform.children) {
				var fc = Copy (filho.gameObject, map);
				fc.transform.SetParent (c.transform);
			}
			c.transform.pai = null;
			Engine.scene.Add (c);
			c.inScene = true;
			return c;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool inScene = true;
		bool ativo = true;

		public GameObject (string name = "GameObject", params Type[] components)
		{
			this.name = name;
			var t = Array.IndexOf (components, typeof(RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			t.gameObject = this;
			this.components.Add (t);
			Engine.scene.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return ativo; } }
		public bool activeInHierarchy { get { return ativo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag; unlike Unity, OnEnable and OnDisable are not sent.
		/// </summary>
		public void SetActive (bool value) { ativo = value; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		Component AddComponent (Type tipo)
		{
			var c = (Component)Activator.CreateInstance (tipo);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (var c in components)
				if (c is T t) return t;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print (object message) { Debug.Log (message); }

		// Runs the named IEnumerator method up to its first yield; the frame loop resumes it.
		public void StartCoroutine (string methodName)
		{
			var it = (IEnumerator)Engine.Method (GetType (), methodName).Invoke (this, null);
			Engine.Resume (new Engine.Coroutine { dono = this, it = it });
		}
	}

	public class Transform : Component
	{
		internal Transform pai;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 position, localPosition, eulerAngles, localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation;

		public Transform parent { get { return pai; } set { SetParent (value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public void SetParent (Transform p)
		{
			if (pai != null) pai.children.Remove (this);
			pai = p;
			if (p != null) p.children.Add (this);
		}

		public Transform FindChild (string n)
		{
			// Matches only a direct child's exact name, while Unity's lookup also accepts
			// slash-separated paths.
			return children.Find (c => c.gameObject.name == n);
		}
	}

	public class RectTransform : Transform { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Round (float f) { return (float)Math.Round (f, MidpointRounding.ToEven); }
	}

	public static class Random
	{
		static System.Random r = new System.Random ();
		// The max is left out; with max below min the range runs from min down to max, max left out.
		public static int Range (int min, int max) { return min <= max ? r.Next (min, max) : r.Next (max + 1, min + 1); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		static Dictionary<string, string> strings = new Dictionary<string, string> ();

		/// <summary>
		/// Values live only in memory for this run, unlike Unity, which stores them between runs.
		/// </summary>
		public static int GetInt (string key) { int v; ints.TryGetValue (key, out v); return v; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static string GetString (string key) { string v; return strings.TryGetValue (key, out v) ? v : ""; }
		public static void SetString (string key, string value) { strings [key] = value; }
		public static void DeleteAll () { ints.Clear (); strings.Clear (); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		// Drops the current scene's objects from the frame loop.
		public static void LoadLevel (string name)
		{
			// The current objects leave the loop at once, while Unity completes the load on the
			// next frame.
			foreach (var go in Engine.scene) go.inScene = false;
			Engine.scene.Clear ();
			Engine.rotinas.Clear ();
			loadedLevelName = name;
		}

		public static void Quit () { Engine.Record ("Application.Quit"); Engine.quit = true; }
	}

	public enum KeyCode { Escape, Alpha5, I, R, U, W }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains (key); }
		/// <summary>
		/// Returns the same value as GetKeyDown, so a press is down and up in the same frame,
		/// unlike Unity.
		/// </summary>
		public static bool GetKeyUp (KeyCode key) { return Engine.keys.Contains (key); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 0.1 second step scaled by timeScale, not the real frame time Unity reports.
		/// </summary>
		public static float deltaTime { get { return Engine.frameStep * timeScale; } }
	}

	public static class Handheld
	{
		public static void Vibrate () { }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("error: " + message); }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Animator : Behaviour { }
	public class Renderer : Behaviour { }

	public class Material : Object
	{
		Dictionary<string, Texture> texturas = new Dictionary<string, Texture> ();
		public Texture mainTexture { get { Texture t; texturas.TryGetValue ("_MainTex", out t); return t; } set { texturas ["_MainTex"] = value; } }
		public void SetTexture (string name, Texture value) { texturas [name] = value; }
	}

	public class LineRenderer : Renderer
	{
		public Color startColor, endColor;
		public void SetColors (Color start, Color end) { startColor = start; endColor = end; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) { Engine.Record ("AudioSource.PlayOneShot " + clip.name); }
	}

	// Google Play's sign-in and leaderboards, as the scripts reach them through Social.
	public static class Social
	{
		public class LocalUser
		{
			public bool authenticated;
			/// <summary>
			/// Sign-in always succeeds, at once and synchronously.
			/// </summary>
			public void Authenticate (Action<bool> callback) { authenticated = true; Record ("signed in"); callback (true); }
		}

		public static LocalUser localUser = new LocalUser ();

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Record ("ReportScore " + score + " " + board);
			callback (true);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Record ("ReportProgress " + achievementID + " " + progress);
			callback (true);
		}

		static void Record (string s) { Engine.Record ("Social " + s); }
	}

	// The host's side: the frame loop that sends the engine's messages, key presses, and what the
	// stand-ins logged.
	public static class Engine
	{
		public const float frameStep = 0.1f;
		public static bool quit;
		public static List<string> log = new List<string> ();
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();
		internal static List<Coroutine> rotinas = new List<Coroutine> ();

		internal class Coroutine
		{
			public MonoBehaviour dono;
			public IEnumerator it;
			public float espera;
		}

		public static void Record (string s) { log.Add (s); Console.WriteLine ("[stand-in] " + s); }

		// The key is down (and up) for the next frame only.
		public static void Press (KeyCode key) { pressed.Add (key); }

		public static void Frames (int n)
		{
			for (int i = 0; i < n && !quit; i++) Frame ();
		}

		public static void Frame ()
		{
			keys = pressed;
			pressed = new HashSet<KeyCode> ();
			var todos = new List<MonoBehaviour> ();
			foreach (var go in scene.ToArray ())
				foreach (var c in go.components)
					if (c is MonoBehaviour m) todos.Add (m);
			foreach (var m in todos)
				if (Live (m) && !m.awoken) { m.awoken = true; Send (m, "Awake"); }
			foreach (var m in todos)
				if (Live (m) && m.enabled && !m.started) { m.started = true; Send (m, "Start"); }
			foreach (var nome in new[] { "FixedUpdate", "Update" })
				foreach (var m in todos)
					if (Live (m) && m.enabled && m.started) Send (m, nome);
			foreach (var r in rotinas.ToArray ())
				if (Live (r.dono) && (r.espera -= Time.deltaTime) <= 0.00001f) {
					rotinas.Remove (r);
					Resume (r);
				}
			keys = new HashSet<KeyCode> ();
		}

		internal static void Resume (Coroutine r)
		{
			if (!Call (() => r.it.MoveNext ())) return;
			var w = r.it.Current as WaitForSeconds;
			r.espera = w == null ? 0 : w.seconds;
			rotinas.Add (r);
		}

		static bool Live (MonoBehaviour m) { return !quit && m.gameObject.inScene && m.gameObject.activeInHierarchy; }

		internal static MethodInfo Method (Type t, string nome)
		{
			return t.GetMethod (nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		}

		static void Send (MonoBehaviour m, string nome)
		{
			var metodo = Method (m.GetType (), nome);
			if (metodo != null) Call (() => metodo.Invoke (m, null));
		}

		/// <summary>
		/// A script's exception propagates to the host and stops the run, while Unity logs it and
		/// continues.
		/// </summary>
		static T Call<T> (Func<T> f)
		{
			try {
				return f ();
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action> ();
			public void AddListener (Action call) { listeners.Add (call); }
			public void Invoke () { foreach (var l in listeners.ToArray ()) l (); }
		}
	}
}

// Namespaces that the scripts name in a using and take nothing from.
namespace UnityEngine.SceneManagement { internal class Empty { } }
namespace UnityEngine.Assertions { internal class Empty { } }
