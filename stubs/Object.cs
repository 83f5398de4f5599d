// stand-in for the Unity 4 engine's objects: Object, GameObject, Component, Transform and
// MonoBehaviour, with only what the game's scripts and the host call
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// false when null or destroyed
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		// takes effect at the end of the frame
		public static void Destroy (Object obj) {
			Engine.doomed.Add (obj);
		}

		/// <summary>
		/// Only a GameObject can be copied in this stub, since a component as original fails the
		/// cast, where Unity clones the component's game object and returns the clone's component.
		/// </summary>
		public static Object Instantiate (Object original) {
			return Instantiate (original, ((GameObject)original).transform.position, Quaternion.identity);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject go = Engine.Copy ((GameObject)original);
			go.name += "(Clone)";
			go.transform.position = position;
			Engine.Enter (go);
			return go;
		}

		public static Object[] FindObjectsOfType (Type type) {
			Component[] found = Engine.scene.SelectMany (go => go.components).Where (type.IsInstanceOfType).ToArray ();
			Array typed = Array.CreateInstance (type, found.Length);
			found.CopyTo (typed, 0);
			return (Object[])typed;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool inScene;

		public GameObject (string name) : this (name, true) {
		}

		// an asset (a prefab) is outside the scene
		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			if (inScene) Engine.Enter (this);
		}

		public Transform transform { get; private set; }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		public Component GetComponent (Type type) {
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof(T));
		}

		public T GetComponentInChildren<T> () where T : Component {
			return Tree ().Select (go => go.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (string className) {
			return AddComponent (AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (className)).First (t => t != null));
		}

		Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			if (inScene) Engine.Wake (c);
			return c;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.scene.FirstOrDefault (go => go.tag == tag);
		}

		/// <summary>
		/// Compares whole names only; Unity also reads a name with slashes as a path down the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.scene.FirstOrDefault (go => go.name == name);
		}

		public void SendMessage (string methodName) {
			Engine.Send (new[] { this }, methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage (string methodName, SendMessageOptions options) {
			BroadcastMessage (methodName, null, options);
		}

		public void BroadcastMessage (string methodName, object parameter, SendMessageOptions options) {
			Engine.Send (Tree (), methodName, parameter, options);
		}

		public void SendMessageUpwards (string methodName, SendMessageOptions options) {
			List<GameObject> line = new List<GameObject> ();
			for (Transform t = transform; t != null; t = t.parent) line.Add (t.gameObject);
			Engine.Send (line, methodName, null, options);
		}

		// itself, then its children
		IEnumerable<GameObject> Tree () {
			return new[] { this }.Concat (transform.children.SelectMany (t => t.gameObject.Tree ()));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public string tag { get { return gameObject.tag; } }

		public void SendMessageUpwards (string methodName, SendMessageOptions options) {
			gameObject.SendMessageUpwards (methodName, options);
		}
	}

	public class Transform : Component {
		/// <summary>
		/// Set and read apart from the parent, so moving a parent leaves its children where they
		/// are, unlike Unity, where a child's world position follows its parent.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal readonly List<Transform> children = new List<Transform> ();
		Transform mParent;

		public Transform parent {
			get { return mParent; }
			set {
				if (mParent != null) mParent.children.Remove (this);
				mParent = value;
				if (value != null) value.children.Add (this);
			}
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine (this, routine, null);
		}

		public void StartCoroutine (string methodName) {
			Engine.Call (this, methodName, null);
		}

		// also the one that is running now: it does not go on after its current step
		public void StopCoroutine (string methodName) {
			Engine.StopCoroutine (this, methodName);
		}
	}
}
