using UnityEngine;

public class HeroController : MonoBehaviour {
	
	// mode game holder and combo holder
	public GameObject mode, comboText;
	// status
	private StateHandler stateHandler;
	// scene manager
	private GameSceneManager gameManager;
	// info component
	private BasicInfoComponent basicInfo;
	// effect handler
	private EffectHandler effectHandler;
	// position for collision
	private float xPos;
	// combo streak
	private int comboStreak;

	void OnEnable() {
		GameSceneManager.restartGameEvent += restartGameEvent;
	}
	
	void OnDisable() {
		GameSceneManager.restartGameEvent -= restartGameEvent;
	}
	
	void Start () {
		Initialize();
	}
	
	// Initialization
	void Initialize(){
		GameObject go = GameObject.FindGameObjectWithTag("GameSceneManager");
		gameManager = go.GetComponent<GameSceneManager>();
		effectHandler = gameObject.GetComponent<EffectHandler> ();
		stateHandler = gameObject.GetComponent<StateHandler> ();
		basicInfo = gameObject.GetComponent(typeof(BasicInfoComponent)) as BasicInfoComponent;
		basicInfo.Initialize();
		// speed up
		basicInfo.SetInitialSpeed (3f);
		// A life is taken at every start, so the hero begins one below the stored count;
		// GUIManager shows mLife - 1 to match.
		basicInfo.MinusLife ();
		// change the state of the animation
		stateHandler.currentState = StateAction.Running;
		// Set directly so no StateActionChanged or EffectModeChanged message is sent during setup.
		stateHandler.currentMode = EffectMode.Normal;
		// combo
		comboStreak = 0;
	}

	// Update is called once per frame
	void Update () {
		// if it has touch
		if (stateHandler.currentState != StateAction.Transforming) {
			if (Input.GetMouseButton(0)) {
				ChangeState(StateAction.Running);
			} else {
				ChangeState(StateAction.Idle);
			}
		}
	}

	// late update mostly for collsion
	void LateUpdate(){
		float speed = basicInfo.GetSpeed ();
		// position initial
		xPos = gameObject.transform.position.x;

		// if it's clicked, move to the click position
		if (Input.GetMouseButton (0) && stateHandler.currentState == StateAction.Running) {
			// The hero's sound plays only while it is moving under a touch and is muted otherwise.
			SoundManager.VolumeMute(gameObject.audio, false);

			// get the position from where touched
			Vector3 p = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// if it's beyond the collider
			if (p.x + 1f < gameObject.transform.position.x) {
				// removing the x position
				xPos -= Time.deltaTime * speed;
				// changing the position to the collider position
				gameObject.transform.position = new Vector3 (xPos,  -4.5f, -1f);
				// changing the image horizontal facing
				transform.localScale = new Vector3(-2, transform.localScale.y, transform.localScale.z);
				// game manager for layer moving
				float layerStep = 0.005f;
				// The layers move against the hero's direction. The steps are set for 30 frames a
				// second of scaled time, so any frame rate moves them alike and a pause stops them.
				foreach(Transform layer in gameManager.listLayerTransform){
					layerStep = layerStep + 0.002f;
					layer.position = new Vector3(layer.position.x + layerStep * Time.deltaTime * 30f, layer.position.y, layer.position.z);
				}

			}
			// adding x position, if it's not colliding , it will move again
			else if (p.x - 1f > gameObject.transform.position.x) {
				// adding the x position
				xPos += Time.deltaTime * speed;
				// changing the position to the collider position
				gameObject.transform.position = new Vector3 (xPos,  -4.5f, -1f);
				// changing the image horizontal facing
				transform.localScale = new Vector3(2, transform.localScale.y, transform.localScale.z);
				// game manager for layer moving
				float layerStep = 0.005f;
				foreach(Transform layer in gameManager.listLayerTransform){
					layerStep = layerStep + 0.002f;
					layer.position = new Vector3(layer.position.x - layerStep * Time.deltaTime * 30f, layer.position.y, layer.position.z);
				}
			}
			
		}else{
			SoundManager.VolumeMute(gameObject.audio, true);
		}
	}

	// collider pickup
	void OnTriggerEnter(Collider collider){
		// While transforming, pickups and bombs are ignored completely, with no score and no life
		// lost.
		if (stateHandler.currentState != StateAction.Transforming) {
			// Get the gameobject of the dropped object from the collider
			GameObject go = collider.gameObject;
			// get the class EffectList
			EffectList eList = go.GetComponent (typeof(EffectList)) as EffectList;
			// if it is exist
			if (eList != null) {
				// An effect that is already active is reset instead of being added a second time.
				if (eList.listEffects.Contains ("freeze") && (bool)eList.listEffects ["freeze"]) {
					// if it is already in the list, then reset it 
					if (gameObject.GetComponent<Freeze>()) {
						gameObject.GetComponent<Freeze>().ResetEffect();
			// if not, check and begin the effects
					} else {
						effectHandler.FreezeStarted ();
					}
				}
				
				if (eList.listEffects.Contains ("haste") && (bool)eList.listEffects ["haste"]) {
					if (gameObject.GetComponent<Haste>()) {
						gameObject.GetComponent<Haste>().ResetEffect();
					} else {
						effectHandler.HasteStarted();
					}
				}

				if (eList.listEffects.Contains ("slowTime") && (bool)eList.listEffects ["slowTime"]) {
					if (gameObject.GetComponent<SlowTime>()) {
						gameObject.GetComponent<SlowTime>().ResetEffect();
					} else {
						effectHandler.SlowTimeStarted ();
					}
				}
			}
			
			// check for different treats and add them to the total score
			if (go.tag == "Cake" || go.tag == "Coin") {
				if(go.tag == "Cake") {
					basicInfo.AddCake ();
					comboStreak++;
					// The streak text shows from the fourth cake in a row, and again for every
					// cake after that.
					if(comboStreak > 3) {
						SuccessCombo(true);
					}
				} else if(go.tag == "Coin") {
					basicInfo.AddCoin ();
				}
				
			// If it is a bomb , then lost life	
			} else if(go.tag == "Bomb") {
				// "COMBO BREAKER" shows only when a streak of more than 3 is broken. Coins leave
				// the streak as it is.
				if(comboStreak > 3) {
					SuccessCombo(false);
				}
				comboStreak = 0;
				basicInfo.MinusLife ();
				// if life is 0, then game over
				if (basicInfo.mLife <= 0) {
					gameManager.GameOver();
				}
			}
		}
	}

	// Changing the state
	public void ChangeState(StateAction s) {
		stateHandler.ChangeState (s);
	}

	// Changing the mode
	public void ChangeMode(EffectMode e) {
		stateHandler.ChangeMode (e);
	}

	// Get the state
	public StateAction GetCurrentState() {
		return stateHandler.currentState;
	}

	// Get the changing mood
	public EffectMode GetCurrentMode() {
		return stateHandler.currentMode;
	}
	
	// start life or game again
	void restartGameEvent() {
		// while restarting freeze, speed up and stop the time
		effectHandler.FreezeExited ();
		effectHandler.HasteExited ();
		effectHandler.SlowTimeExited ();
		gameObject.BroadcastMessage("Initialize", SendMessageOptions.DontRequireReceiver);
	}
	
	// mode is changed to popup
	void EffectModeChanged(EffectMode e) {
		// A new popup is instantiated on every mode change. This object does not destroy it.
		GameObject popUpMode = (Instantiate(mode, mode.transform.position, Quaternion.identity)) as GameObject;
		AnimationModePopup amp = popUpMode.GetComponent<AnimationModePopup>();
		amp.EffectModeChanged(e);
	}

	// success combo animation
	void SuccessCombo(bool success) {
		// getting the position of the hero
		Vector3 tempV3 = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + 1f, 
		                              gameObject.transform.position.z);
		// create the text 
		GameObject goText = (Instantiate(comboText, tempV3, Quaternion.identity))as GameObject;
		// combo text mesh
		TextMesh tm = goText.GetComponent<TextMesh> ();
		// putting the text
		tm.text = success ? comboStreak + " CAKE STREAK!!" : "COMBO BREAKER!!!";
		// animate it
		AnimationComboText act = goText.GetComponent<AnimationComboText> ();
		// show combo
		act.ShowCombo ();
	}
}
