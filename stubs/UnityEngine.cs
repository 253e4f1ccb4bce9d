// Stand-in for the Unity engine, which is not rebuilt here: only what this project's scripts and its
// console start call, with the engine's rules for frames, scene loads, activation and messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Here only null gives false, whereas in Unity a destroyed object also gives false.
		/// </summary>
		public static implicit operator bool (Object exists) {
			return exists != null;
		}

		public static GameObject Instantiate (GameObject original) {
			// The clone keeps the original's parent and gets no copies of its children, unlike
			// Unity's one-argument Instantiate, which puts the clone at the scene root with its
			// whole hierarchy.
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag, parent = original.parent };
			copy.transform.position = original.transform.position;
			foreach (Component component in original.components.Where (c => !(c is Transform))) {
				copy.Attach ((Component)component.MemberwiseClone ());
			}
			return copy;
		}

		public static void DontDestroyOnLoad (GameObject target) {
			Engine.kept.Add (target);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		/// <summary>The view or row this object sits in; an inactive parent hides it.</summary>
		public GameObject parent;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive (bool value) {
			bool before = activeInHierarchy;
			active = value;
			// This stub calls OnEnable on activation but never calls OnDisable on deactivation,
			// which Unity does call.
			if (!before && activeInHierarchy && Engine.loaded) {
				foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy && o.IsIn (this)).ToList ()) {
					o.components.ForEach (c => c.Call ("OnEnable"));
				}
			}
		}

		bool IsIn (GameObject ancestor) {
			return this == ancestor || (parent != null && parent.IsIn (ancestor));
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)Attach (new T ());
		}

		internal Component Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>Calls the method of that name, public or not, on every component; none is an error.</summary>
		public void SendMessage (string methodName) {
			bool received = false;
			foreach (Component component in components.ToList ()) {
				received |= component.Call (methodName);
			}
			if (!received) {
				// Unity logs an error for a message with no receiver, while this stub throws.
				throw new MissingMethodException ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName) {
			gameObject.SendMessage (methodName);
		}

		internal bool Call (string methodName) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			method?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
			return method != null;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		/// <summary>
		/// Here localPosition is the same as position, whereas in Unity it is relative to the
		/// parent transform.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Camera : Component {
		public static Camera main {
			get { return Engine.objects.FirstOrDefault (o => o.CompareTag ("MainCamera") && o.activeInHierarchy)?.GetComponent<Camera> (); }
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AudioClip : Object {
	}

	/// <summary>There is no sound device: it prints what it plays and stops.</summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
			Debug.Log ("Sound: plays " + clip.name + (loop ? " (looping)" : ""));
		}

		public void Stop () {
			if (isPlaying) {
				Debug.Log ("Sound: stops " + clip.name);
			}
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip sound) {
			Debug.Log ("Sound: plays " + sound.name + " once");
		}
	}

	/// <summary>Saved settings; Save writes them to a file that the next start reads.</summary>
	public static class PlayerPrefs {
		static string file = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".checkers-prefs");
		static Dictionary<string, string> values = Load ();

		public static string path {
			get { return file; }
			set { file = value; values = Load (); }
		}

		static Dictionary<string, string> Load () {
			return File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=', 2)).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
		}

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return values.ContainsKey (key) && int.TryParse (values [key], out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values [key] = value.ToString ();
		}

		public static string GetString (string key, string defaultValue = "") {
			return values.ContainsKey (key) ? values [key] : defaultValue;
		}

		public static void SetString (string key, string value) {
			values [key] = value;
		}

		public static void Save () {
			File.WriteAllLines (file, values.Select (v => v.Key + "=" + v.Value));
		}
	}

	public static class Application {
		/// <summary>The switch happens after the current frame.</summary>
		public static void LoadLevel (string name) {
			Engine.pending = name;
		}

		public static void Quit () {
			Engine.quit = true;
		}

		public static void OpenURL (string url) {
			Debug.Log ("Open in a browser: " + url);
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keys.Contains (key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// The engine's own part: the scenes the start registers, the frame, the pending load and the
	/// keys given for the next frame.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject> ();
		internal static string pending;
		internal static bool loaded;
		public static bool quit;

		/// <summary>Start where it has not run, Update on every active object, then a pending load.</summary>
		public static void Frame () {
			StartAll ();
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.started)) {
				if (behaviour.gameObject.activeInHierarchy) {
					behaviour.Call ("Update");
				}
			}
			keys.Clear ();
			if (pending != null) {
				Load (pending);
			}
		}

		/// <summary>The old scene's objects go, but kept ones; the new one is built, then OnEnable and Start run.</summary>
		public static void Load (string level) {
			pending = null;
			loaded = false;
			objects.RemoveAll (o => !kept.Contains (o));
			levels [level] ();
			loaded = true;
			Behaviours ().Where (b => !b.started).ToList ().ForEach (b => b.Call ("OnEnable"));
			StartAll ();
		}

		static void StartAll () {
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Call ("Start");
			}
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}
	}
}
