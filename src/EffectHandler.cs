/*
 * Starts and ends timed effects on this object. Each start adds a timer component by name (Freeze,
 * Haste, SlowTime) and shifts a speed multiplier; the matching Exited message reverses the shift
 * and removes the component. Freeze and Haste change this object's multiplier, while SlowTime
 * changes every drop's multiplier in the GameSceneManager's listDrops. Haste and SlowTime also set
 * the StateHandler mode.
 */
using UnityEngine;

public class EffectHandler : MonoBehaviour {
	
	private BasicInfoComponent basicInfo;
	private GameSceneManager gameManager;
	private StateHandler stateHandler;
	
	
	
	
	
	private void Start(){
		Initialize ();
	}
	
	private void Initialize(){
		// Needs exactly one object tagged GameSceneManager in the scene.
		GameObject gameManagerH = GameObject.FindGameObjectWithTag ("GameSceneManager");
		gameManager = gameManagerH.GetComponent<GameSceneManager>();
		
		basicInfo = (BasicInfoComponent) gameObject.GetComponent (typeof(BasicInfoComponent));
		stateHandler = (StateHandler) gameObject.GetComponent (typeof(StateHandler));
	}
	
	
	
	// *** EFFECT ***
	// freeze
	public void FreezeStarted(){
		// A second start before exit adds another component and subtracts again. Two freezes take
		// the multiplier from 1 to 0, which stops movement.
		gameObject.AddComponent ("Freeze");
		basicInfo.SetSpeedMultiplier (-0.5f); 
	}

	public void FreezeExited(){
		// The bool is false when the component is missing or destroyed. Undoing only when it is
		// present keeps a second exit message from reversing the speed change twice.
		bool freezeObjectExist = gameObject.GetComponent<Freeze> ();

		if(freezeObjectExist){
			basicInfo.SetSpeedMultiplier (0.5f);
			Destroy (gameObject.GetComponent<Freeze> ());
		}
	}

	// haste
	public void HasteStarted(){
		stateHandler.ChangeMode (EffectMode.SpeedUp);
		gameObject.AddComponent ("Haste");
		// From 1 the multiplier becomes 2, doubling speed.
		basicInfo.SetSpeedMultiplier (1f); 
	}
	
	public void HasteExited(){
		bool hasteObjectExist = gameObject.GetComponent<Haste> ();

		if(hasteObjectExist){
			stateHandler.ChangeMode (EffectMode.Normal);
			basicInfo.SetSpeedMultiplier (-1f);
			Destroy (gameObject.GetComponent<Haste> ());
		}
	}

	// slowTime
	public void SlowTimeStarted(){
		// Switches the mode back to Normal, so any haste appearance ends while the haste
		// multiplier stays.
		stateHandler.ChangeMode (EffectMode.Normal);
		gameObject.AddComponent ("SlowTime");

		// get all drops
		GameObject gameManagerH = GameObject.FindGameObjectWithTag ("GameSceneManager");
		gameManager = gameManagerH.GetComponent<GameSceneManager>();
		
		// Only drops listed at this moment are slowed, each from 1 to 0.5.
		foreach (GameObject drop in gameManager.listDrops) {
			BasicInfoComponent basicInfoTemp = (BasicInfoComponent) drop.GetComponent(typeof(BasicInfoComponent));
			basicInfoTemp.SetSpeedMultiplier(-0.5f);
		}
	}
	
	public void SlowTimeExited(){
		bool slowTimeObjectExist = gameObject.GetComponent<SlowTime> ();

		if(slowTimeObjectExist){
			Destroy (gameObject.GetComponent<SlowTime> ());

			// get all drops
			GameObject gameManagerH = GameObject.FindGameObjectWithTag ("GameSceneManager");
			gameManager = gameManagerH.GetComponent<GameSceneManager>();

			foreach (GameObject drop in gameManager.listDrops) {
				BasicInfoComponent basicInfoTemp = (BasicInfoComponent) drop.GetComponent(typeof(BasicInfoComponent));
				basicInfoTemp.SetSpeedMultiplier(0.5f);
			}
		}
	}
	
}
