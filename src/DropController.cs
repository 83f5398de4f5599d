/*
 * Moves a falling pickup down at a random speed from 2 to 5 units per second while its renderer is
 * enabled. When it falls below y = -6 or touches an object tagged Player, it gets a new speed, is
 * parked at (10, 10) and is hidden. The enabled renderer marks the drop as in play, and the
 * spawner in GameSceneManager only reuses hidden drops. A restart event reruns Initialize on the
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DropController : MonoBehaviour {

	private const float maxSpeed = 5f;
	private const float minSpeed = 2f;
	private BasicInfoComponent basicInfo;

	void OnEnable() {
		// Removing the handler in OnDisable keeps the static event from calling disabled drops.
		GameSceneManager.restartGameEvent += restartGameEvent;
	}
	
	void OnDisable() {
		GameSceneManager.restartGameEvent -= restartGameEvent;
	}
	
	// Controlling the drop object stuff initialization
	void Start () {
		Initialize();
	}
	// initialization of all drops
	void Initialize(){
		basicInfo = gameObject.GetComponent(typeof(BasicInfoComponent)) as BasicInfoComponent;
		basicInfo.Initialize();
		basicInfo.SetInitialSpeed(UnityEngine.Random.Range(minSpeed, maxSpeed));
	}

	// Update is called once per frame
	void Update () {
		if (gameObject.renderer.enabled) {
			var x = gameObject.transform.position.x;
			var y = gameObject.transform.position.y;
			// At speed 4 and a 0.02 s frame, y falls by 0.08.
			y -= Time.deltaTime * basicInfo.GetSpeed();
			gameObject.transform.position = new Vector3 (x, y, -1);
			if (y < -6) {
				basicInfo.SetInitialSpeed(UnityEngine.Random.Range(minSpeed, maxSpeed));
				gameObject.transform.position = new Vector3(10, 10, -1);
				gameObject.renderer.enabled = false;
			}
		}
	}

	// collission 
	IEnumerator OnTriggerEnter(Collider other) {
		basicInfo = gameObject.GetComponent(typeof(BasicInfoComponent)) as BasicInfoComponent;

		if (other.tag == "Player") {
			if (gameObject.audio) {
				SoundManager.PlaySound (gameObject.audio);
			}

			basicInfo.SetInitialSpeed(UnityEngine.Random.Range(minSpeed, maxSpeed));
			gameObject.renderer.enabled = false;
			gameObject.transform.position = new Vector3(10, 10, -1f);
			yield return new WaitForSeconds(1);
		}
	}

	// restart game listener
	void restartGameEvent(){
		// BroadcastMessage runs Initialize on this object and its children, which re-rolls the
		// speed, and ignores objects that have no receiver.
		gameObject.BroadcastMessage("Initialize", SendMessageOptions.DontRequireReceiver);
	}

}
