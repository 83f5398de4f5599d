using UnityEngine;

//	 *** STUN ***
public class Stun : MonoBehaviour {
	/// <summary>
	/// Static counter shared by all Stun instances: a reset or destroy on any of them restarts the
	/// 10 s timer for every one.
	/// </summary>
	private static float counter = 0;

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
