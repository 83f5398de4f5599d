/*
 * On Awake, shows the SplashScreen UI; LoadGameScene loads a level by its name.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour {
	
	public SceneManager(){
	}
	
	// change scene
	public static void LoadGameScene(string levelName) {
		Application.LoadLevel (levelName);
	}
	
	void OnGUI () {
	}
	
	// load UI "SplashScreen"
	void Awake() {
		UIBinding.activateUIWithController("SplashScreen");
	}
	
}
