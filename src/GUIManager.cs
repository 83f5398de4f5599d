/*
 * Every half second while the game is playing or paused, refreshes the coin, cake, life and time
 * labels from the hero's BasicInfoComponent and the GameSceneManager. Killer handles button
 * clicks: it toggles pause for the button with the right name and swaps that button's label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIManager : MonoBehaviour {
	// drops
	public GameObject goCoin, goCake, goTime, goLife;
	// button pause
	public GameObject goButtonPlayPause;
	// game over
	public GameObject goPlayAgain;
	// hero
	private BasicInfoComponent basicInfo;
	// manager
	private GameSceneManager gameSceneManager;

	// Use this for initialization
	void Start () {
		// basic information for score and life
		basicInfo = GameObject.FindGameObjectWithTag ("Player").GetComponent<BasicInfoComponent> ();
		// all game object manager
		GameObject go = GameObject.FindGameObjectWithTag("GameSceneManager");
		gameSceneManager = go.GetComponent<GameSceneManager>();
		// coroutine
		StartCoroutine("UpdateUI");
	}

	// update UI
	IEnumerator UpdateUI() {
		// WaitForSeconds runs on scaled time, so while timeScale is 0 during a pause the loop
		// waits and the labels keep their last values.
		while (true) {
			if(gameSceneManager.gameState == GameState.Playing || gameSceneManager.gameState == GameState.Pause) {
				// Shows one less than mLife, floored at 0: an mLife of 3 shows 2, and an mLife of
				// 0 shows 0.
				int life = basicInfo.mLife > 0 ? basicInfo.mLife - 1 : 0;
				// Clamped at 0 and truncated, so 12.7 shows as 12.
				int time = (int)(gameSceneManager.mRemainingTime > 0f ? gameSceneManager.mRemainingTime : 0f);
				UILabel labelCoin = goCoin.GetComponent<UILabel>();
				labelCoin.text = string.Format("Coins: {0}", basicInfo.mTotalCoin);
				UILabel labelCake = goCake.GetComponent<UILabel>();
				labelCake.text = string.Format("Cake: {0}", basicInfo.mTotalCake);
				UILabel labelLife = goLife.GetComponent<UILabel>();
				labelLife.text = string.Format("Life: {0}", life);
				UILabel labelTime = goTime.GetComponent<UILabel>();
				labelTime.text = string.Format("Time: {0}", time);
			}
			yield return new WaitForSeconds (0.5f);
		}
	}

	public void Killer(GameObject go){
		Debug.Log("button name " + go.name);
		UILabel tempLabel = go.GetComponentInChildren<UILabel>();
		// Only the button named ButtonPlayPause is acted on; any other button is just logged.
		if (go.name == "ButtonPlayPause") {
			if(gameSceneManager.gameState == GameState.Playing){
				// The label names what the next click will do.
				tempLabel.text = "Continue";
				gameSceneManager.PauseGame();
			} else if(gameSceneManager.gameState == GameState.Pause){
				tempLabel.text = "Pause";
				gameSceneManager.ContinueGame();
			}
		}
	}
}
