// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which no registry serves and which is
// not rebuilt here. It holds only the members that the game's scripts call, plus Engine: what a host
// (the example, the tests) needs to build scenes, run frames and see what was played or opened.
// Nothing is drawn and no physics runs: the host delivers the trigger and collision messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine {

	/// <summary>
	/// Drives the stand-in as Unity's player loop would: scenes in build order, one frame at a time.
	/// </summary>
	public static class Engine {
		// The scenes in build order, each built by the host when it is loaded.
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		// The objects of the loaded scene.
		public static readonly List<GameObject> objects = new List<GameObject> ();
		// What was played, shown or opened, in order, until the host clears it.
		public static readonly List<string> happened = new List<string> ();
		public static bool quit;
		internal static int? pending;
		static double now;
		static readonly List<(MonoBehaviour script, string method, double next, float rate)> invokes = new List<(MonoBehaviour, string, double, float)> ();
		static readonly List<(IEnumerator routine, double resume)> routines = new List<(IEnumerator, double)> ();

		/// <summary>
		/// A fresh start: no scenes, no stored PlayerPrefs, the clock at 0 and at normal speed.
		/// </summary>
		public static void Reset () {
			scenes.Clear (); objects.Clear (); happened.Clear (); invokes.Clear (); routines.Clear ();
			PlayerPrefs.values.Clear ();
			quit = false; pending = null; now = 0;
			Time.timeScale = 1; AudioListener.pause = false;
		}

		public static void Load (int index) {
			objects.Clear (); invokes.Clear (); routines.Clear ();
			Application.loadedLevel = index;
			scenes [index].build ();
		}

		/// <summary>
		/// One frame of step seconds: a pending LoadLevel, then Start, Update, the due invokes and
		/// coroutines, then LateUpdate. key is down for this frame only.
		/// </summary>
		public static void Frame (float step, KeyCode? key = null) {
			if (pending is int level) {
				pending = null;
				Load (level);
			}
			Input.down = key;
			Time.deltaTime = step * Time.timeScale;
			now += Time.deltaTime;
			foreach (var script in Scripts ().Where (s => !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
			foreach (var script in Scripts ().Where (s => s.started))
				if (Live (script))
					Call (script, "Update");
			for (int n = 0; n < invokes.Count; n++) {
				var invoke = invokes [n];
				for (; invoke.next <= now; invoke.next += invoke.rate)
					Call (invoke.script, invoke.method);
				invokes [n] = invoke;
			}
			foreach (var due in routines.Where (r => r.resume <= now).ToList ()) {
				routines.Remove (due);
				Resume (due.routine);
			}
			foreach (var script in Scripts ())
				if (Live (script))
					Call (script, "LateUpdate");
			Input.down = null;
		}

		// The scripts on active objects that are enabled now, taken before any of them runs.
		static List<MonoBehaviour> Scripts () {
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (Live).ToList ();
		}

		// An earlier script of the frame may have hidden an object or turned a script off.
		static bool Live (MonoBehaviour script) {
			return script.enabled && script.gameObject.activeSelf;
		}

		internal static void InvokeRepeating (MonoBehaviour script, string method, float time, float rate) {
			invokes.Add ((script, method, now + time, rate));
		}

		// Runs a coroutine to its next yield; a WaitForSeconds resumes it once that much scaled time has passed.
		internal static void Resume (IEnumerator routine) {
			try {
				if (routine.MoveNext ())
					routines.Add ((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			} catch (Exception e) {
				Debug.Log (e);
			}
		}

		// Calls a script's method by name, as Unity sends its messages; an exception is logged and the frame goes on.
		internal static void Call (Component script, string method, object value = null) {
			var found = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null)
				return;
			try {
				found.Invoke (script, found.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}

	public class Object {
		public string name;

		// Unity's test of an unset object: if (!target).
		public static implicit operator bool (Object o) {
			return o != null;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public GameObject gameObject {
			get { return this; }
		}

		/// <summary>
		/// An AudioSource that plays on awake plays when its object is shown.
		/// </summary>
		public void SetActive (bool value) {
			bool shown = value && !activeSelf;
			activeSelf = value;
			if (shown)
				foreach (var source in components.OfType<AudioSource> ())
					source.Awake ();
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (script, methodName, value);
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;

		/// <summary>
		/// Turns to face the target, with no roll.
		/// </summary>
		public void LookAt (Transform target) {
			var d = target.position - position;
			float toDegrees = 180 / MathF.PI;
			eulerAngles = new Vector3 (-MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)) * toDegrees, MathF.Atan2 (d.x, d.z) * toDegrees, 0);
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				bool turnedOn = value && !on;
				on = value;
				if (turnedOn && gameObject.activeSelf)
					Awake ();
			}
		}

		internal virtual void Awake () { }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.InvokeRepeating (this, methodName, time, repeatRate);
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (routine);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AudioSource : Behaviour {
		public bool playOnAwake;

		// Only a source that is enabled on an active object sounds.
		public void Play () {
			if (enabled && gameObject.activeSelf)
				Engine.happened.Add ("sound " + name);
		}

		internal override void Awake () {
			if (playOnAwake)
				Play ();
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Texture : Object { }

	public class Material {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		public static Vector3 up {
			get { return new Vector3 (0, 1, 0); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>
	/// A rotation in Unity's left-handed, y-up frame: a positive y angle turns forward to the right, a
	/// positive x angle pitches it down.
	/// </summary>
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		// Z first, then X, then Y, as Unity applies Euler angles.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis (y, new Vector3 (0, 1, 0)) * Axis (x, new Vector3 (1, 0, 0)) * Axis (z, new Vector3 (0, 0, 1));
		}

		static Quaternion Axis (float degrees, Vector3 axis) {
			float half = degrees * MathF.PI / 360, sin = MathF.Sin (half);
			return new Quaternion (axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var u = new Vector3 (q.x, q.y, q.z);
			var t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		// Lerps the short way round the circle.
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
				delta -= 360;
			return a + delta * Math.Clamp (t, 0, 1);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static KeyCode? down;

		public static bool GetKeyDown (KeyCode key) {
			return down == key;
		}
	}

	/// <summary>
	/// Kept for the run; a key never set reads 0.
	/// </summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		// The scene is replaced at the start of the next frame, so the rest of the calling code runs first.
		public static void LoadLevel (string name) {
			int index = Engine.scenes.FindIndex (s => s.name == name);
			if (index < 0)
				Debug.Log ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			else
				LoadLevel (index);
		}

		public static void LoadLevel (int index) {
			Engine.pending = index;
		}

		// Records the address; nothing is opened.
		public static void OpenURL (string url) {
			Engine.happened.Add ("opened " + url);
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
