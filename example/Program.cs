// the host's part for the stand-in engine: prefabs with blank placeholder art and clips, the
// three levels, and the device (touch, taps, frames, what the renderer would draw) from commands
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Printed for an empty or unknown command, and when a command lacks a word it needs or has a
	/// number that does not parse.
	/// </summary>
	const string commands = "commands: stage N | hold X Y | release | click NAME | wait S | look";

	/// <summary>
	/// Time passes only on wait, so Start and Update of a level's scripts run only then.
	/// </summary>
	public static void Main () {
		Setup ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	// prefabs and levels, then the first level
	public static void Setup () {
		foreach (string bg in new[] { "night_1", "night_2", "night_3", "night_4", "night_5", "temple_1", "temple_2", "temple_3",
			"warehouse_1", "warehouse_2", "castle_1", "castle_2", "castle_3", "gameOver" }) {
			Engine.assets["Arts/mainBG_" + bg] = Art ("Arts/mainBG_" + bg);
		}
		Engine.Prefab ("Prefab/prefab_mainBG").AddComponent<Renderer> ();

		GameObject popup = Engine.Prefab ("Prefab/prefab_modePopup");
		popup.transform.position = new Vector3 (0, 2, -2);
		AnimationModePopup amp = popup.AddComponent<AnimationModePopup> ();
		amp.FPS = 10;
		amp.normal = Frames ("Arts/popup_normal", 3);
		amp.speedUp = Frames ("Arts/popup_speedUp", 3);
		popup.AddComponent<Renderer> ().enabled = false;

		GameObject comboText = Engine.Prefab ("Prefab/prefab_comboText");
		comboText.AddComponent<TextMesh> ();
		comboText.AddComponent<Renderer> ();
		comboText.AddComponent<AnimationComboText> ();

		GameObject player = Engine.Prefab ("Prefab/prefab_player");
		player.tag = "Player";
		// With scale 2 the hero's box overlaps a drop of scale 1 when x and y each differ by less
		// than (2 + 1) / 2 = 1.5.
		player.transform.position = new Vector3 (0, -4.5f, -1);
		player.transform.localScale = new Vector3 (2, 2, 1);
		player.AddComponent<BasicInfoComponent> ();
		player.AddComponent<StateHandler> ();
		player.AddComponent<EffectHandler> ();
		HeroController hero = player.AddComponent<HeroController> ();
		hero.mode = popup;
		hero.comboText = comboText;
		AnimationCharacter ac = player.AddComponent<AnimationCharacter> ();
		ac.FPS = 3;
		ac.transformation = Frames ("Arts/hero_transformation", 4);
		ac.idleNormal = Frames ("Arts/hero_idleNormal", 2);
		ac.runNormal = Frames ("Arts/hero_runNormal", 4);
		ac.idleSpeedUp = Frames ("Arts/hero_idleSpeedUp", 2);
		ac.runSpeedUp = Frames ("Arts/hero_runSpeedUp", 4);
		player.AddComponent<Renderer> ();
		player.AddComponent<Collider> ();
		player.AddComponent<AudioSource> ().clip = Clip ("Sounds/run", 8);

		Drop ("coin", "Coin");
		Drop ("pieChoco", "Cake");
		// Both pies carry the tag Cake; only the strawberry one, the bomb and the pill get an
		// EffectList, each with one flag set.
		Drop ("pieStrawberry", "Cake").AddComponent<EffectList> ().isSlowTimeEnabled = true;
		Drop ("bomb", "Bomb").AddComponent<EffectList> ().isFreezeEnabled = true;
		Drop ("pill", "Untagged").AddComponent<EffectList> ().isHasteEnabled = true;

		// Each level builds its scene from nothing, camera included, since Engine.Load destroys
		// every object of the previous scene first.
		Engine.levels["Main"] = delegate {
			MainCamera ();
			new GameObject ("SceneManager").AddComponent<SceneManager> ();
		};
		Engine.levels["TestScene"] = delegate {
			MainCamera ();
			// The tag is set by the initializer after the constructor has entered the object into
			// the scene but before AddComponent, so the manager's Awake already sees it.
			new GameObject ("GameSceneManager") { tag = "GameSceneManager" }.AddComponent<GameSceneManager> ();
			new GameObject ("Music").AddComponent<AudioSource> ().clip = Clip ("Sounds/music", 60);
			GameObject panel = new GameObject ("Panel") { tag = "Panel" };
			GUIManager gui = panel.AddComponent<GUIManager> ();
			gui.goCoin = Label ("Coins", panel);
			gui.goCake = Label ("Cake", panel);
			gui.goLife = Label ("Life", panel);
			gui.goTime = Label ("Time", panel);
			gui.goButtonPlayPause = new GameObject ("ButtonPlayPause");
			gui.goButtonPlayPause.transform.parent = panel.transform;
			gui.goButtonPlayPause.AddComponent<GUIButtonController> ();
			Label ("Label", gui.goButtonPlayPause).GetComponent<UILabel> ().text = "Pause";
		};
		Engine.levels["GameOver"] = delegate {
			MainCamera ();
			new GameObject ("GameOverManager").AddComponent<GameOverManager> ();
		};
		Engine.Load ("Main");
	}

	static Texture Art (string path) {
		return new Texture { name = path };
	}

	static Texture[] Frames (string path, int count) {
		return Enumerable.Range (1, count).Select (i => Art (path + "_" + i)).ToArray ();
	}

	static AudioClip Clip (string path, float length) {
		return new AudioClip { name = path, length = length };
	}

	// a drop, parked out of sight
	static GameObject Drop (string name, string tag) {
		GameObject go = Engine.Prefab ("Prefab/prefab_" + name);
		go.tag = tag;
		// At (10, 10) the drop lies 14.5 units above the hero at y -4.5, far past the 1.5 that an
		// overlap needs.
		go.transform.position = new Vector3 (10, 10, -1);
		go.AddComponent<BasicInfoComponent> ();
		go.AddComponent<DropController> ();
		AnimationDrop ad = go.AddComponent<AnimationDrop> ();
		ad.FPS = 10;
		ad.frames = Frames ("Arts/drop_" + name, 3);
		go.AddComponent<Renderer> ();
		go.AddComponent<Collider> ();
		AudioSource pickup = go.AddComponent<AudioSource> ();
		pickup.clip = Clip ("Sounds/pickup_" + name, 0.5f);
		pickup.playOnAwake = false;
		return go;
	}

	static void MainCamera () {
		GameObject go = new GameObject ("Main Camera") { tag = "MainCamera" };
		// With size 5 over 960 by 640 pixels, pixel (900, 320) maps to world x 6.5625, y 0.
		go.transform.position = new Vector3 (0, 0, -10);
		go.AddComponent<Camera> ();
	}

	static GameObject Label (string name, GameObject parent) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		go.AddComponent<UILabel> ();
		return go;
	}

	// one command of the device, then the HUD's labels
	public static void Command (string line) {
		// Runs of spaces are dropped, so an empty or blank line has no words and falls to the
		// usage text.
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length > 0 ? words[0] : "") {
			case "stage":
				// With no stage number an empty string is stored instead of printing the usage.
				PlayerPrefs.SetString ("Stage", words.Length > 1 ? words[1] : "");
				SceneManager.LoadGameScene ("TestScene");
				break;
			case "hold":
				Input.mousePosition = new Vector3 (Number (words[1]), Number (words[2]), 0);
				Input.touching = true;
				break;
			case "release":
				Input.touching = false;
				break;
			case "click":
				GameObject button = GameObject.Find (words[1]);
				if (button) button.SendMessage ("OnClick");
				else Console.WriteLine ("no object " + words[1]);
				break;
			case "wait":
				// Seconds become whole frames of 1/30 s, rounded: wait 1 runs 30 frames, wait 0.01
				// none, and a negative time none.
				for (int i = (int)Math.Round (Number (words[1]) * 30); i > 0; i--) Engine.Frame (1 / 30f);
				break;
			case "look":
				Look ();
				break;
			default:
				Console.WriteLine (commands);
				break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
			Console.WriteLine (commands);
		}
		// Printed after every command, bad ones too; it joins each UILabel's text in scene order
		// and is empty where the level has no labels.
		Console.WriteLine ("HUD: " + string.Join (" | ", UnityEngine.Object.FindObjectsOfType (typeof(UILabel)).Select (o => ((UILabel)o).text)));
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	// what the renderer would draw
	static void Look () {
		// Objects appear in the order they entered the scene; numbers print with at most two
		// decimals, so -4.5 stays -4.5 and 1/3 prints 0.33.
		foreach (GameObject go in Engine.scene) {
			Renderer r = go.renderer;
			if (r == null || !r.enabled) continue;
			Vector3 p = go.transform.position;
			TextMesh tm = go.GetComponent<TextMesh> ();
			Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##}) {4} alpha {5:0.##}{6}", go.name, p.x, p.y, p.z,
				r.material.mainTexture ? r.material.mainTexture.name : "none", r.material.color.a, tm ? " \"" + tm.text + "\"" : ""));
		}
	}
}
