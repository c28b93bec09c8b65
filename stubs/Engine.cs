// Stand-in for the Unity player's frame loop and scene loading (part of the UnityEngine stand-in):
// the host part that the example drives. It builds no scene itself; the host's build callback does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {
		public const float frame = 1 / 64f;
		public static string[] buildList = new string[0];
		// Creates the named scene's objects and returns what the player presses in it.
		public static Func<string, object> build;
		public static object scene;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour b, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		internal static string pending;
		internal static bool loading;
		internal static double clock;

		// Starts a scene as Unity loads one: what is not kept goes, then the scene's objects are built
		// with their fields set, then each active behaviour gets Awake and OnEnable before any Start.
		public static object Load (string name) {
			foreach (var g in objects.ToList ()) if (!g.destroyed && !g.transform.root.gameObject.kept) Object.Destroy (g);
			var old = objects.Count;
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf (buildList, name);
			loading = true;
			try { scene = build (name); } finally { loading = false; }
			Wake (objects.Skip (old), true);
			return scene;
		}

		internal static void Wake (IEnumerable<GameObject> gs, bool onlyNew) {
			foreach (var g in gs.ToList ()) if (g.activeInHierarchy) foreach (var b in g.Behaviours ()) {
				if (onlyNew && b.awoken) continue;
				if (!b.awoken) { b.awoken = true; b.Call ("Awake"); }
				if (b.enabled) b.Call ("OnEnable");
			}
		}

		// Runs frames for some seconds: Start where due, Update, the Invokes that are due on scaled
		// time, LateUpdate, then a scene load asked for in the frame.
		public static void Run (float seconds) {
			for (int n = (int)Math.Round (seconds / frame); n > 0; n--) {
				Time.deltaTime = frame * Time.timeScale;
				clock += Time.deltaTime;
				Each ("Start");
				Each ("Update");
				while (true) {
					var e = invokes.Where (i => i.due <= clock && i.b.enabled && i.b.gameObject.activeInHierarchy).OrderBy (i => i.due).FirstOrDefault ();
					if (e.b == null) break;
					invokes.Remove (e);
					e.b.Call (e.method);
				}
				Each ("LateUpdate");
				down.Clear ();
				if (pending != null) {
					var name = pending;
					pending = null;
					Load (name);
				}
			}
		}

		// Start runs once, before that behaviour's first Update.
		static void Each (string method) {
			foreach (var g in objects.ToList ()) foreach (var b in g.Behaviours ()) {
				if (!b.enabled || !g.activeInHierarchy || b.started == (method == "Start")) continue;
				b.started = true;
				b.Call (method);
			}
		}

		// Holds a key down for the next frame.
		public static void Press (KeyCode key) => down.Add (key);

		// Back to a fresh process: no objects, no pending calls, time running, no saved values.
		public static void Reset () {
			foreach (var g in objects.ToList ()) Object.Destroy (g);
			invokes.Clear ();
			pending = null;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			PlayerPrefs.DeleteAll ();
		}
	}
}
