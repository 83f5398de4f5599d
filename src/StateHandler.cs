/*
 * Holds an object's action state and effect mode, and broadcasts StateActionChanged or
 * EffectModeChanged to the object and its children only when a value actually changes.
 */
using UnityEngine;

/* State list of all scripts */
public enum StateAction{
	Idle,
	Running,
	Transforming
}

public enum EffectMode{
	Normal,
	SpeedUp
}

public class StateHandler : MonoBehaviour {

	public StateAction currentState { get; set; }
	public EffectMode currentMode { get; set; }

	void Start () {
	}

	// change the state 
	public void ChangeState(StateAction s){
		if(currentState != s){
			currentState = s;
			gameObject.BroadcastMessage("StateActionChanged", SendMessageOptions.DontRequireReceiver);
		}
	}

	// change to the mode
	public void ChangeMode(EffectMode e){
		if(currentMode != e){
			// A mode change first sets the state to Transforming, which broadcasts
			// StateActionChanged, before it stores and announces the new mode.
			ChangeState(StateAction.Transforming);
			currentMode = e;
			gameObject.BroadcastMessage("EffectModeChanged", e, SendMessageOptions.DontRequireReceiver);
		}
	}
}
