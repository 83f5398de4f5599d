using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public enum GameState {
	Playing, Pause, GameOver
}


public class GameSceneManager : MonoBehaviour {
	// manager restart event
	public delegate void RestartGameHandler();
	public static RestartGameHandler restartGameEvent;

	// ArrayList for drops  and layers
	public ArrayList listDrops, listLayerTransform;
	private ArrayList listLayers;
	// limit x-axis
	private const float minX = -6f, maxX = 6f;
	// each drops = 5
	private const int numberOfObjectPerType = 5;
	// drops rate
	public float dropRate = 1f;
	// state of game
	public GameState gameState { get; private set; }
	// when start the time 
	private float mTimeStarted;
	// amount of time
	private const float mTimeLimit = 60f;
	// elapsed time and remaining time
	public float mElapsedTime { get; private set; }
	public float mRemainingTime { get; private set; }
	
	void Awake(){
		Initialize ();
	}
	
	// flow of the game:
	// 1. Initialize all game objects
	void Initialize(){
		listDrops = new ArrayList ();
		listLayers = new ArrayList ();
		listLayerTransform = new ArrayList();
		createMainBG ();
		// Layers and pools are built before spawning starts, since startGameDrop indexes
		// listDrops.
		createHero ();
		createCoinDrops();
		createChocoDrops();
		createStrawberryDrops();
		createBombDrops();
		createPillDrops();

		// 2. Start the drop object and parse their own data
		StartCoroutine (startGameDrop());
		
		// initialize all the values like time started and rate
		Debug.Log("INITIALIZING Game scene");
		// The one-minute timer counts from Time.time at this point. RestartGame also resets it.
		mTimeStarted = Time.time;
		gameState = GameState.Playing;
		dropRate = 1f;
	}
	
	// while playing the game,
	void Update(){
		// check for elapsed time
		mElapsedTime = Time.time - mTimeStarted;
		// check for remaining time
		mRemainingTime = mTimeLimit - mElapsedTime;
		
		// check for mRemainingTime, if it is <= 0, then over
		if (mRemainingTime <= 0f) {
			// Called every frame once time runs out; the Playing check inside GameOver keeps the
			// load to once.
			GameOver ();
		}
	}
	
	// starting the drop
	IEnumerator startGameDrop() {
		while (true) {
			// Random drops from the array
			var rand = UnityEngine.Random.Range(0, listDrops.Count);
			// take the game object
			GameObject go = listDrops[rand] as GameObject;
			// if it's not enable, then repeat again
			if(!go.renderer.enabled) {
				float xPos = UnityEngine.Random.Range(minX, maxX);
				go.transform.position = new Vector3(xPos, 5, -1);
				go.renderer.enabled = true;
			}
			// spawn rate
			yield return new WaitForSeconds(1/dropRate);
		}
	}

	// Create Main BG
	void createMainBG(){
		// An unknown or missing stage loads no background layers at all.
		string stageName = PlayerPrefs.GetString ("Stage", string.Empty);
		ArrayList imageLayers = new ArrayList();
		if (stageName == "1") {
			imageLayers.Add ("night_1");
			imageLayers.Add ("night_2");
			imageLayers.Add ("night_3");
			imageLayers.Add ("night_4");
			imageLayers.Add ("night_5");
		} else if (stageName == "2") {
			imageLayers.Add ("temple_1");
			imageLayers.Add ("temple_2");
			imageLayers.Add ("temple_3");
		} else if (stageName == "3") {
			imageLayers.Add ("warehouse_1");
			imageLayers.Add ("warehouse_2");
		} else if (stageName == "4") {
			imageLayers.Add ("castle_1");
			imageLayers.Add ("castle_2");
			imageLayers.Add ("castle_3");
		}

		
		// load the image, and attached the material plus structure of layers in the matrix transform
		int j = 0;
		// i counts down for depth while j counts up for the name, so the first image gets the
		// largest z, furthest back.
		for (int i = imageLayers.Count - 1; i >= 0; i--) {
			string temp = (string)imageLayers [j];
			GameObject go = Resources.Load ("Prefab/prefab_mainBG", typeof(GameObject)) as GameObject;
			go = Instantiate (go) as GameObject;
			go.renderer.material.SetTexture ("_MainTex", Resources.Load ("Arts/mainBG_" + temp) as Texture);
			go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, go.transform.position.z + i);
			listLayers.Add (go);
			listLayerTransform.Add(go.transform);
			j++;
		}
	}

	// Create hero
	void createHero(){
		GameObject go = Resources.Load ("Prefab/prefab_player", typeof(GameObject)) as GameObject;
		go = Instantiate (go) as GameObject;
	}

	// Create drops object for coin type.
	void createCoinDrops(){
		for (int i = 0; i < numberOfObjectPerType; i++) {
			GameObject go = Resources.Load("Prefab/prefab_coin", typeof(GameObject)) as GameObject;
			go = Instantiate (go) as GameObject;
			// Pooled drops start hidden; a hidden renderer means free to spawn.
			go.renderer.enabled = false;
			go.transform.parent = gameObject.transform;
			
			listDrops.Add(go);
		}
	}
	
	// Create drops object for choco type.
	void createChocoDrops(){
		for (int i = 0; i < numberOfObjectPerType; i++) {
			GameObject go = Resources.Load("Prefab/prefab_pieChoco", typeof(GameObject)) as GameObject;
			go = Instantiate (go) as GameObject;
			go.renderer.enabled = false;
			go.transform.parent = gameObject.transform;
			
			listDrops.Add(go);
		}
	}
	
	// Create drops object for strawberry type.
	void createStrawberryDrops(){
		for (int i = 0; i < numberOfObjectPerType; i++) {
			GameObject go = Resources.Load("Prefab/prefab_pieStrawberry", typeof(GameObject)) as GameObject;
			go = Instantiate (go) as GameObject;
			go.renderer.enabled = false;
			go.transform.parent = gameObject.transform;
			
			listDrops.Add(go);
		}
	}
	
	// Create drops object for bomb type.
	void createBombDrops(){
		for (int i = 0; i < numberOfObjectPerType; i++) {
			GameObject go = Resources.Load("Prefab/prefab_bomb", typeof(GameObject)) as GameObject;
			go = Instantiate (go) as GameObject;
			go.renderer.enabled = false;
			go.transform.parent = gameObject.transform;
			
			listDrops.Add(go);
		}
	}
	
	// Create drops object for pill type.
	void createPillDrops(){
		for (int i = 0; i < numberOfObjectPerType; i++) {
			GameObject go = Resources.Load("Prefab/prefab_pill", typeof(GameObject)) as GameObject;
			go = Instantiate (go) as GameObject;
			go.renderer.enabled = false;
			go.transform.parent = gameObject.transform;
			
			listDrops.Add(go);
		}
	}

	// Pausing the game
	public void PauseGame() {
		Debug.Log ("PAUSE GAME");
		if (gameState == GameState.Playing) {
			// Setting timeScale to 0 freezes deltaTime-driven motion, WaitForSeconds and the
			// timer.
			Time.timeScale = 0;
			SoundManager.PauseAllSound ();
			gameState = GameState.Pause;
		}
	}

	// Continue the Game
	public void ContinueGame() {
		Debug.Log ("CONTINUE GAME");
		if (gameState == GameState.Pause) {
			Time.timeScale = 1;
			// Only clips longer than 5 s restart, so short effect sounds are not replayed on
			// resume.
			SoundManager.PlayAllSound();
			gameState = GameState.Playing;
		}
	}
	
	// Game Over
	public void GameOver() {
		Debug.Log ("GAMEOVER");
		if (gameState == GameState.Playing) {
			// timeScale is set back to 1 so the next scene does not start frozen.
			Time.timeScale = 1;
			gameState = GameState.GameOver;
			Application.LoadLevel("GameOver");
		}
	}
	
	// Restart Game
	public void RestartGame() {
		Debug.Log ("RESTART GAME");
		// if it's game over mode, then reset everything
		if (gameState == GameState.GameOver) {
			Time.timeScale = 1;
			// put new stuff
			mTimeStarted = Time.time;
			// put it back to playing mode
			gameState = GameState.Playing;
			// and reset everything
			if(restartGameEvent != null) {
				restartGameEvent();
			}
		}
	}

	void OnDestroy(){
	}
}
