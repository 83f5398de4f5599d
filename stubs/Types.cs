// stand-in for the rest of the Unity 4 engine that the game calls: values, components, time,
// input, random, player prefs, application, resources and attributes; no renderer and no sound
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Comparison is exact here, while Unity's Vector3 counts vectors within a tiny distance as
	/// equal.
	/// </summary>
	public record struct Vector3 (float x, float y, float z);

	public record struct Color (float r, float g, float b, float a) {
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public record struct Rect (float x, float y, float width, float height);

	public struct Quaternion {
		/// <summary>
		/// All four parts are zero here, while Unity's identity has w equal to one.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum RuntimePlatform { OSXEditor, IPhonePlayer }

	public class ExecuteInEditMode : Attribute {
	}

	/// <summary>
	/// Unity adds the named component along with the script; this stub adds nothing.
	/// </summary>
	public class RequireComponent : Attribute {
		public RequireComponent (Type requiredComponent) {
		}
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
		public float length;
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;

		public Material () {
		}

		public Material (Material source) {
			mainTexture = source.mainTexture;
			color = source.color;
		}

		public void SetTexture (string propertyName, Texture texture) {
			if (propertyName == "_MainTex") mainTexture = texture;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class Collider : Component {
	}

	public class TextMesh : Component {
		public string text;
	}

	// keeps the playing state; makes no sound
	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		public bool playOnAwake = true;
		/// <summary>
		/// Stays true until Pause, however long the clip, whereas in Unity it turns false when a
		/// clip that does not loop ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Pause () {
			isPlaying = false;
		}
	}

	// orthographic, over the screen's pixels
	public class Camera : Component {
		public float orthographicSize = 5;
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go != null ? go.camera : null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			Vector3 c = transform.position;
			return new Vector3 (c.x + ((position.x - rect.x * Screen.width) * 2 / w - 1) * orthographicSize * w / h,
				c.y + ((position.y - rect.y * Screen.height) * 2 / h - 1) * orthographicSize, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			Vector3 c = transform.position;
			return new Vector3 (rect.x * Screen.width + ((position.x - c.x) / (orthographicSize * w / h) + 1) * w / 2,
				rect.y * Screen.height + ((position.y - c.y) / orthographicSize + 1) * h / 2, position.z - c.z);
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 960 by 640, where Unity reports the real screen.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	// scaled by timeScale
	public static class Time {
		internal static double now;
		public static float timeScale = 1;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Input {
		// stand-in only: the host's touch, in screen pixels
		public static bool touching;
		public static Vector3 mousePosition;

		public static bool GetMouseButton (int button) {
			return button == 0 && touching;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static int seed {
			set { generator = new System.Random (value); }
		}

		// max included
		public static float Range (float min, float max) {
			return min + (max - min) * (generator.Next (16777217) / 16777216f);
		}

		// max excluded
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only; Unity saves them between runs.
		/// </summary>
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		public static string GetString (string key, string defaultValue) {
			string value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}
	}

	public static class Application {
		// a player, never the editor
		public static RuntimePlatform platform { get { return RuntimePlatform.IPhonePlayer; } }

		// at the end of the frame
		public static void LoadLevel (string name) {
			Engine.levelToLoad = name;
		}
	}

	public static class Resources {
		public static Object Load (string path) {
			Object asset;
			Engine.assets.TryGetValue (path, out asset);
			return asset;
		}

		public static Object Load (string path, Type systemTypeInstance) {
			Object asset = Load (path);
			return systemTypeInstance.IsInstanceOfType (asset) ? asset : null;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
