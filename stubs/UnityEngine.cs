// Stand-in for the Unity engine's API (UnityEngine), which no registry serves: only the members the
// game's scripts call, plus the few the host part (Engine.cs) needs. Audio, rendering and physics do
// nothing but keep the values set on them. Positions and angles are kept as set: a parent does not
// move its children.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Destroy takes effect at once in this stub, marking the object and its children
		/// destroyed; Unity waits until after the current Update loop.
		/// </summary>
		public static void Destroy (Object o) {
			if (o is GameObject go) go.Remove ();
			else if (o is Component c) { c.gameObject.components.Remove (c); c.destroyed = true; }
		}

		// Copies a GameObject with its tag and components, then wakes the copy as Unity does.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			// Only a GameObject can be copied in this stub, without its children and ignoring the
			// rotation; Unity also copies a component with its object, clones the whole hierarchy
			// and applies the rotation.
			var from = original as GameObject;
			var copy = new GameObject (from.name + "(Clone)") { tag = from.tag, active = from.active };
			copy.transform.position = position;
			foreach (var c in from.components.Where (c => !(c is Transform))) copy.Add ((Component)c.MemberwiseClone ());
			Engine.Wake (new[] { copy }, false);
			return copy as T;
		}

		public static void DontDestroyOnLoad (Object o) => ((GameObject)o).kept = true;

		// Host part: the first component of type T on an object active in the hierarchy.
		public static T FindObjectOfType<T> () where T : Object =>
			Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			if (active == value) return;
			var was = Tree ().Where (g => g.activeInHierarchy).ToList ();
			active = value;
			if (Engine.loading) return;
			if (value) Engine.Wake (Tree (), false);
			else foreach (var b in was.SelectMany (g => g.Behaviours ())) if (b.awoken && b.enabled) b.Call ("OnDisable");
		}

		// Host part: scenes are built by adding components; they wake when the scene starts.
		public T AddComponent<T> () where T : Component, new() {
			var c = new T ();
			Add (c);
			return c;
		}

		internal void Add (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b) b.awoken = b.started = false;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> () =>
			Tree ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).FirstOrDefault ();

		/// <summary>
		/// A behaviour without the method is skipped silently in this stub; Unity by default logs
		/// an error when no receiver has it.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (var b in Behaviours ()) b.Call (methodName, value);
		}

		/// <summary>
		/// A tag that is not defined gives null or an empty array in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();

		public static GameObject[] FindGameObjectsWithTag (string tag) =>
			Engine.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();

		internal IEnumerable<GameObject> Tree () => transform.children.SelectMany (t => t.gameObject.Tree ()).Prepend (this);

		internal List<MonoBehaviour> Behaviours () => components.OfType<MonoBehaviour> ().ToList ();

		internal void Remove () {
			foreach (var g in Tree ().ToList ()) {
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
				Engine.objects.Remove (g);
			}
			transform.parent?.children.Remove (transform);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () => gameObject.GetComponentInChildren<T> ();
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 angles;
		public Vector3 localPosition;

		public Transform parent {
			get => parentTransform;
			set { parentTransform?.children.Remove (this); parentTransform = value; value?.children.Add (this); }
		}

		public Transform root => parent == null ? this : parent.root;
		public Vector3 position { get => localPosition; set => localPosition = value; }
		public Vector3 eulerAngles {
			get => angles;
			set => angles = new Vector3 (Mathf.Repeat (value.x, 360), Mathf.Repeat (value.y, 360), Mathf.Repeat (value.z, 360));
		}
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

		public Transform Find (string n) => children.FirstOrDefault (c => c.gameObject.name == n);

		/// <summary>
		/// In this stub Rotate adds to the Euler angles; Unity composes a rotation in local space,
		/// which can give other Euler angles when more than one axis turns.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3 (xAngle, yAngle, zAngle);
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Engine.clock + time));

		public void CancelInvoke (string methodName) => Engine.invokes.RemoveAll (e => e.b == this && e.method == methodName);

		// Messages are found by name, private or public, as Unity finds them.
		internal void Call (string methodName, params object[] args) =>
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);
		public override string ToString () => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion {
		public static readonly Quaternion identity;
	}

	public static class Mathf {
		public static float Clamp01 (float t) => t < 0 ? 0 : t > 1 ? 1 : t;
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);
		public static float Repeat (float t, float length) => t - MathF.Floor (t / length) * length;

		// Takes the short way round: from 350 to 10 it turns 20 degrees through 0.
		public static float LerpAngle (float a, float b, float t) {
			float d = Repeat (b - a, 360);
			return a + (d > 180 ? d - 360 : d) * Clamp01 (t);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do v = new Vector3 (Next (), Next (), Next ()); while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
				return v;
			}
		}

		static float Next () => (float)(random.NextDouble () * 2 - 1);
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	// Kept in memory for the process; a missing key, or one of another type, reads as the default.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) => prefs.GetValueOrDefault (key) is int v ? v : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0) => prefs.GetValueOrDefault (key) is float v ? v : defaultValue;
		public static string GetString (string key, string defaultValue = "") => prefs.GetValueOrDefault (key) as string ?? defaultValue;
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static void SetFloat (string key, float value) => prefs[key] = value;
		public static void SetString (string key, string value) => prefs[key] = value;
		public static void DeleteAll () => prefs.Clear ();
	}

	public static class Application {
		// Name the scene running now; a load asked for this frame changes them at the frame's end.
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (string name) => Engine.pending = name;
		public static void LoadLevel (int index) => Engine.pending = Engine.buildList[index];
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) => Engine.down.Contains (key);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool paused;
		public void Pause () => paused = true;
		public void UnPause () => paused = false;
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) { }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Camera : Behaviour {
		/// <summary>
		/// This stub ignores whether the Camera is enabled; Unity's Camera.main is the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
	}

	// Keeps the clip it was told to play.
	public class Animation : Behaviour {
		public string playing;
		public void Play (string animation) => playing = animation;
		public void CrossFade (string animation) => playing = animation;
	}

	// Keeps the state it was sent to.
	public class Animator : Behaviour {
		public string state;
		public void CrossFade (string stateName, float transitionDuration) => state = stateName;
	}

	public class Collider : Component { }

	public class TextMesh : Component {
		public string text;
	}

	public class Sprite : Object { }
}
