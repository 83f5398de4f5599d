// starts the program's game and reaches into it, as the program itself joins the scripts
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Game {
	public static void Start (string stage) {
		Program.Setup ();
		Time.timeScale = 1;
		Input.touching = false;
		Random.seed = 7;
		Program.Command ("stage " + stage);
		Engine.Frame (1 / 30f);
	}

	public static GameSceneManager Manager {
		get { return GameObject.FindGameObjectWithTag ("GameSceneManager").GetComponent<GameSceneManager> (); }
	}

	public static GameObject Hero {
		get { return GameObject.FindGameObjectWithTag ("Player"); }
	}

	public static BasicInfoComponent Info (GameObject go) {
		return go.GetComponent<BasicInfoComponent> ();
	}

	// out of the drops' way
	public static void MoveHeroAway () {
		Hero.transform.position = new Vector3 (50, -4.5f, -1);
	}

	// a hidden drop of that prefab put onto the hero; a second frame ends the overlap
	public static GameObject Catch (string prefab) {
		GameObject drop = Manager.listDrops.Cast<GameObject> ().First (d => d.name == prefab + "(Clone)" && !d.renderer.enabled);
		drop.renderer.enabled = true;
		drop.transform.position = Hero.transform.position;
		Engine.Frame (1 / 30f);
		Engine.Frame (1 / 30f);
		return drop;
	}

	public static T[] Find<T> () where T : Component {
		return Object.FindObjectsOfType (typeof(T)) as T[];
	}
}
