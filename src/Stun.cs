using UnityEngine;

//	 *** STUN ***
public class Stun : MonoBehaviour {
	/// <summary>
	/// Scaled time since this instance began or was last reset; each instance keeps its own
	/// 10 s timer.
	/// </summary>
	private float counter = 0;

	private void Start () {
	}
	private void Update () {
		counter += Time.deltaTime;

		// After more than 10 s of scaled time, the exit message goes up the hierarchy; having no
		// receiver is not an error.
		if(counter > 10){
			counter = 0;
			Debug.Log("DESTOYED SLOW EFFECT ");
			SendMessageUpwards("StunExited", SendMessageOptions.DontRequireReceiver );
		}
	}

	
	// reset counter
	void OnDestroy(){
		counter = 0;
	}
	
	public void ResetEffect(){
		counter = 0;
	}
}
