/*
 * Forwards each click to the GUIManager on the object tagged Panel, passing this object so the
 * manager can tell the buttons apart by name.
 */
using UnityEngine;

public class GUIButtonController : MonoBehaviour {

	private GUIManager manager;
	
	void Start () {
		Initialize();
	}
	// Initialize
	void Initialize(){
		manager = GameObject.FindGameObjectWithTag("Panel").GetComponent(typeof(GUIManager)) as GUIManager;
	}

	// performing the selected actions
	void OnClick(){
		manager.Killer(gameObject);
	}
}
