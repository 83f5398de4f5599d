using UnityEngine;

public class SlowTime : MonoBehaviour  {
	
	/// <summary>
	/// Scaled time since this instance began or was last reset; each instance keeps its own
	/// 10 s timer.
	/// </summary>
	private float counter = 0;

	private void Start () {
	}
	private void Update () {
		counter += Time.deltaTime;
		
		if(counter > 10){
			counter = 0;
			SendMessageUpwards("SlowTimeExited", SendMessageOptions.DontRequireReceiver );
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
