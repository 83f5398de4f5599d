using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameOverManager : MonoBehaviour {

	private bool isAnimating;
	private float counter=1f;
	private GameObject gameOverBG;
	
	void Start () {
		// load the sprite
		gameOverBG =  Resources.Load("Prefab/prefab_mainBG", typeof(GameObject)) as GameObject;
		gameOverBG = Instantiate(gameOverBG) as GameObject;
		gameOverBG.renderer.material.SetTexture("_MainTex", Resources.Load("Arts/mainBG_gameOver") as Texture);
		gameOverBG.transform.position = new Vector3(gameOverBG.transform.position.x, gameOverBG.transform.position.y + 1, gameOverBG.transform.position.z - 1);
	}

	void Update () {
		// if it touches and it's not animating yet, start the coroutine
		if (Input.GetMouseButton (0) && !isAnimating) {
			isAnimating = true;
			StartCoroutine("ShowGameOver");
		}
	}

	// showing the game over sprite
	IEnumerator ShowGameOver() {
		while (true) {
			// taking out the colors
			counter -= 0.02f;
			gameOverBG.renderer.material.color = new Color(gameOverBG.renderer.material.color.r, 
			                                               gameOverBG.renderer.material.color.g, gameOverBG.renderer.material.color.b, counter);
			// if counter is 0, then stop the coroutine and change the scene to game again
			if(counter <= 0) {
				// The scene is loaded here even though the object is destroyed first.
				Destroy(gameObject);
				StopCoroutine("ShowGameOver");
				Application.LoadLevel ("TestScene");
			}
			// wait 0.01 s then repeat again the color takes out
			yield return new WaitForSeconds(0.01f);
		}
	}

}
