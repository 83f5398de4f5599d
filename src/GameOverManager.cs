using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameOverManager : MonoBehaviour {

	private bool isAnimating;
	private float counter=1f;
	private GameObject go1;
	
	void Start () {
		// load the sprite
		go1 =  Resources.Load("Prefab/prefab_mainBG", typeof(GameObject)) as GameObject;
		go1 = Instantiate(go1) as GameObject;
		go1.renderer.material.SetTexture("_MainTex", Resources.Load("Arts/mainBG_gameOver") as Texture);
		go1.transform.position = new Vector3(go1.transform.position.x, go1.transform.position.y + 1, go1.transform.position.z - 1);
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
			go1.renderer.material.color = new Color(go1.renderer.material.color.r, 
			                                        go1.renderer.material.color.g, go1.renderer.material.color.b, counter);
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
