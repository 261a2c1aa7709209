// Stand-in for the Unity engine (UnityEngine.dll), which is not on this machine: the types and members that the
// scripts in src/ call, and Engine, the player's part that the example and the tests drive (scene load, frames,
// Invoke and coroutines, touches, keys, a reset). No rendering, physics or real sound; scenes are never unloaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

// StartSceneScript only names this namespace; a namespace is seen from another assembly through a type in it.
namespace UnityEngine.UI {
	class Namespace { }
}

namespace UnityEngine {

	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<string> log = new List<string> ();
		public static readonly List<Touch> touches = new List<Touch> ();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		internal static bool loading = true;
		static readonly List<Timer> timers = new List<Timer> ();

		class Timer {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due, repeat;
		}

		// Empties the scene, PlayerPrefs, time and input: objects made after this are the next scene.
		public static void Reset () {
			objects.Clear ();
			log.Clear ();
			timers.Clear ();
			PlayerPrefs.prefs.Clear ();
			Time.time = Time.deltaTime = 0;
			Application.loadedLevelName = "";
			loading = true;
		}

		// One frame. The first after Reset loads the scene: Awake and OnEnable of each active object. Then Start,
		// FixedUpdate, Update, the due invokes and coroutines; touches and keys last one frame.
		public static void Step (float deltaTime = 1 / 60f) {
			if (loading) {
				loading = false;
				foreach (GameObject o in objects.ToArray ())
					if (o.activeSelf) o.Wake ();
			}
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (Component c in Live ())
				if (!c.started) {
					c.started = true;
					c.Call ("Start");
				}
			// Unity runs FixedUpdate on its own fixed timestep, zero or more times a frame; here
			// it runs exactly once every frame.
			foreach (Component c in Live ()) if (c.started) c.Call ("FixedUpdate");
			foreach (Component c in Live ()) if (c.started) c.Call ("Update");
			for (Timer t; (t = Due ()) != null;) {
				if (t.repeat > 0) t.due += t.repeat; else timers.Remove (t);
				if (t.routine != null) Resume (t.owner, t.routine); else t.owner.Call (t.method);
			}
			touches.Clear ();
			keysDown.Clear ();
			keysUp.Clear ();
		}

		public static void Run (float seconds) {
			for (float end = Time.time + seconds - 0.001f; Time.time < end;) Step ();
		}

		static List<Component> Live () {
			List<Component> live = new List<Component> ();
			foreach (GameObject o in objects.ToArray ())
				if (o.activeSelf) live.AddRange (o.components.FindAll (c => c.awoken));
			return live;
		}

		static Timer Due () {
			Timer next = null;
			foreach (Timer t in timers)
				if (t.due <= Time.time + 0.0001f && (next == null || t.due < next.due)) next = t;
			return next;
		}

		internal static void Add (MonoBehaviour owner, string method, IEnumerator routine, float delay, float repeat) {
			timers.Add (new Timer { owner = owner, method = method, routine = routine, due = Time.time + delay, repeat = repeat });
		}

		internal static void Cancel (MonoBehaviour owner) {
			timers.RemoveAll (t => t.owner == owner && t.method != null);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ()) Add (owner, null, routine, ((WaitForSeconds)routine.Current).seconds, 0);
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Only GameObjects can be copied here, where Unity's Instantiate takes any Object.
		/// </summary>
		public static Object Instantiate (Object original) {
			return ((GameObject)original).Clone ();
		}

		/// <summary>
		/// Does nothing: scenes are never unloaded here, while in Unity this keeps the object
		/// through a scene load.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { }

		public static T FindObjectOfType<T> () where T : Object {
			foreach (GameObject o in Engine.objects) {
				T found = o.activeSelf ? o.GetComponent<T> () : null;
				if (found != null) return found;
			}
			return null;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
			AddComponent<Transform> ();
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active; } }

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.active && o.name == name);
		}

		public void SetActive (bool value) {
			if (active == value) return;
			active = value;
			if (Engine.loading) return;
			if (value) Wake ();
			else foreach (Component c in components.ToArray ()) if (c.awoken) c.Call ("OnDisable");
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			Attach (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) if (c is T found) return found;
			return default (T);
		}

		/// <summary>
		/// Unlike Unity, which reports an error when no component receives the message, a missing
		/// method is skipped silently.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ()) c.Call (methodName, value);
		}

		void Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (active && !Engine.loading) c.Wake ();
		}

		internal void Wake () {
			foreach (Component c in components.ToArray ()) c.Wake ();
		}

		internal GameObject Clone () {
			GameObject copy = new GameObject (name + "(Clone)") { tag = tag, active = false };
			copy.components.Clear ();
			// Components are copied shallowly, so their references to other objects keep pointing
			// at the original's; Unity's Instantiate repoints references inside the copied object
			// to the copy.
			foreach (Component c in components) copy.Attach (c.Copy ());
			copy.SetActive (active);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal void Wake () {
			if (!awoken) {
				awoken = true;
				Call ("Awake");
			}
			Call ("OnEnable");
		}

		internal Component Copy () {
			Component c = (Component)MemberwiseClone ();
			c.awoken = c.started = false;
			return c;
		}

		// Calls a message by name, private ones too, as the engine does.
		internal object Call (string method, params object[] args) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			return m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) {
			Engine.Add (this, methodName, null, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Add (this, methodName, null, time, repeatRate);
		}

		public void CancelInvoke () {
			Engine.Cancel (this);
		}

		/// <summary>
		/// Each yield must be a WaitForSeconds; Unity also accepts null, which waits one frame, but
		/// here that throws a cast error.
		/// </summary>
		public void StartCoroutine (string methodName) {
			Engine.Resume (this, (IEnumerator)Call (methodName));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;

		public void Translate (Vector3 translation) {
			position = position + translation;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;

		/// <summary>
		/// No mass or inertia: torque times the frame time goes straight into angularVelocity, and
		/// nothing ever moves the body, unlike Unity's physics.
		/// </summary>
		public void AddTorque (float torque) {
			angularVelocity += torque * Time.deltaTime;
		}
	}

	public class HingeJoint2D : Component { }
	public class Collider2D : Component { }
	public class Renderer : Component { }

	public class AudioClip : Object {
		public float length;

		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	// Sounds for its clip's length, or until Stop (a looped clip until Stop). oneShot is the last one-shot clip
	// still sounding, for the host to read.
	public class AudioSource : Component {
		public AudioClip clip, oneShot;
		public bool loop;
		public float pitch = 1;
		float clipEnd = -1, oneShotEnd = -1;

		public bool isPlaying {
			get { return clipEnd >= 0 && (loop || Time.time < clipEnd) || Time.time < oneShotEnd; }
		}

		public void Play () {
			if (clip != null) clipEnd = Time.time + clip.length;
		}

		public void PlayOneShot (AudioClip clip) {
			oneShot = clip;
			oneShotEnd = Math.Max (oneShotEnd, Time.time + clip.length);
		}

		public void Stop () {
			clipEnd = oneShotEnd = -1;
			oneShot = null;
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator * (Vector3 v, float d) {
			return new Vector3 (v.x * d, v.y * d, v.z * d);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Quaternion { }

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { LeftArrow, RightArrow }

	public static class Input {
		public static int touchCount { get { return Engine.touches.Count; } }

		public static Touch GetTouch (int index) {
			return Engine.touches[index];
		}

		public static bool GetKeyDown (KeyCode key) {
			return Engine.keysDown.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key) {
			return Engine.keysUp.Contains (key);
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		// max is exclusive; with min above max the range is max + 1 to min.
		public static int Range (int min, int max) {
			return min <= max ? random.Next (min, max) : random.Next (max + 1, min + 1);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only and emptied by Engine.Reset; Unity keeps PlayerPrefs on the device
		/// between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return prefs.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			prefs[key] = value;
		}
	}

	public static class Application {
		public static string loadedLevelName = "";

		/// <summary>
		/// Only records the name and logs it; no objects are removed or loaded, unlike Unity.
		/// </summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Debug.Log ("Level loaded: " + name);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.log.Add (message.ToString ());
			Console.WriteLine (message);
		}
	}
}
