// stand-in for the Unity 4 engine's player loop: scene, assets, levels, script messages,
// coroutines and box triggers; the host builds levels and prefabs and runs the frames
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// stand-in only: the levels by name, and what Resources.Load finds by path
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		public static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static string levelToLoad;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string name;
			public double until;
			public int frame;
			public bool stopped;
		}

		static readonly List<MonoBehaviour> live = new List<MonoBehaviour> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static int frameCount;
		const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// stand-in only: a prefab at that path, outside the scene
		public static GameObject Prefab (string path) {
			GameObject go = new GameObject (path.Substring (path.LastIndexOf ('/') + 1), false);
			assets[path] = go;
			return go;
		}

		// stand-in only: the scene is destroyed and the level that the host registered is built
		public static void Load (string level) {
			foreach (GameObject go in scene.ToArray ()) Kill (go);
			levels[level] ();
		}

		// stand-in only: one frame of that many seconds, before timeScale
		public static void Frame (float seconds) {
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			for (MonoBehaviour b; (b = live.Find (x => !x.started)) != null; ) {
				b.started = true;
				Call (b, "Start", null);
			}
			Triggers ();
			foreach (MonoBehaviour b in live.ToArray ()) if (b.started) Call (b, "Update", null);
			foreach (Routine r in routines.ToArray ()) {
				if (!r.stopped && r.frame < frameCount && Time.now >= r.until) Step (r);
			}
			foreach (MonoBehaviour b in live.ToArray ()) if (b.started) Call (b, "LateUpdate", null);
			while (doomed.Count > 0) {
				Object o = doomed[0];
				doomed.RemoveAt (0);
				Kill (o);
			}
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				Load (level);
			}
		}

		/// <summary>
		/// Public fields are copied as they stand, so a field that points at another object of the
		/// prefab still points there in the clone, where Unity's Instantiate repoints it at the
		/// clone's own object; private serialized fields are not copied here, though Unity copies
		/// them.
		/// </summary>
		internal static GameObject Copy (GameObject original) {
			GameObject go = new GameObject (original.name, false) { tag = original.tag };
			foreach (Component c in original.components) {
				Component copy = c is Transform ? go.transform : (Component)Activator.CreateInstance (c.GetType (), true);
				foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) f.SetValue (copy, f.GetValue (c));
				Renderer r = copy as Renderer;
				if (r != null) r.material = new Material (r.material);
				if (copy != go.transform) {
					copy.gameObject = go;
					go.components.Add (copy);
				}
			}
			foreach (Transform t in original.transform.children) Copy (t.gameObject).transform.parent = go.transform;
			return go;
		}

		internal static void Enter (GameObject go) {
			go.inScene = true;
			scene.Add (go);
			foreach (Component c in go.components.ToArray ()) Wake (c);
			foreach (Transform t in go.transform.children.ToArray ()) Enter (t.gameObject);
		}

		internal static void Wake (Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) {
				live.Add (b);
				Call (b, "Awake", null);
				Call (b, "OnEnable", null);
			}
			AudioSource a = c as AudioSource;
			if (a != null && a.playOnAwake) a.Play ();
		}

		static void Kill (Object o) {
			if (o.destroyed) return;
			o.destroyed = true;
			GameObject go = o as GameObject;
			if (go != null) {
				scene.Remove (go);
				foreach (Transform t in go.transform.children.ToArray ()) Kill (t.gameObject);
				foreach (Component c in go.components.ToArray ()) Kill (c);
				go.transform.parent = null;
				return;
			}
			MonoBehaviour b = o as MonoBehaviour;
			if (b != null) {
				Call (b, "OnDisable", null);
				Call (b, "OnDestroy", null);
				live.Remove (b);
				routines.RemoveAll (r => r.owner == b);
			}
			((Component)o).gameObject.components.Remove ((Component)o);
		}

		// runs a script's method by name, with or without its one argument; one that returns
		// IEnumerator runs as a coroutine of that name
		internal static bool Call (MonoBehaviour b, string name, object arg) {
			MethodInfo m = b.GetType ().GetMethod (name, members);
			if (m == null) return false;
			object result = m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { arg }, null);
			IEnumerator steps = result as IEnumerator;
			if (steps != null) StartCoroutine (b, steps, name);
			return true;
		}

		internal static void Send (IEnumerable<GameObject> targets, string name, object arg, SendMessageOptions options) {
			bool heard = false;
			foreach (MonoBehaviour b in targets.SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToArray ()) {
				heard |= Call (b, name, arg);
			}
			if (!heard && options == SendMessageOptions.RequireReceiver) Debug.Log ("SendMessage " + name + " has no receiver!");
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps, string name) {
			Routine r = new Routine { owner = owner, steps = steps, name = name };
			routines.Add (r);
			Step (r);
		}

		internal static void StopCoroutine (MonoBehaviour owner, string name) {
			foreach (Routine r in routines) if (r.owner == owner && r.name == name) r.stopped = true;
			routines.RemoveAll (r => r.stopped);
		}

		// null waits a frame, WaitForSeconds waits scaled time
		static void Step (Routine r) {
			r.frame = frameCount;
			if (!r.steps.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.until = wait != null ? Time.now + wait.seconds : 0;
		}

		// a box the size of the object's scale, centred on it; both get OnTriggerEnter once per overlap
		static void Triggers () {
			// Any two colliders trigger each other here, with no rigidbody or isTrigger needed,
			// unlike Unity's physics; only OnTriggerEnter is sent, never OnTriggerStay or
			// OnTriggerExit.
			Collider[] colliders = scene.Select (go => go.GetComponent<Collider> ()).Where (c => c != null).ToArray ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					if (Overlap (colliders[i].transform, colliders[j].transform)) now.Add ((colliders[i], colliders[j]));
				}
			}
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach ((Collider a, Collider b) in now) {
				if (before.Contains ((a, b))) continue;
				Send (new[] { a.gameObject }, "OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
				Send (new[] { b.gameObject }, "OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
			}
		}

		static bool Overlap (Transform a, Transform b) {
			return Near (a.position.x - b.position.x, a.localScale.x, b.localScale.x)
				&& Near (a.position.y - b.position.y, a.localScale.y, b.localScale.y)
				&& Near (a.position.z - b.position.z, a.localScale.z, b.localScale.z);
		}

		static bool Near (float distance, float sizeA, float sizeB) {
			return Math.Abs (distance) < (Math.Abs (sizeA) + Math.Abs (sizeB)) / 2;
		}
	}
}
