using UnityEngine;

public class SlowTime : MonoBehaviour  {
	
	/// <summary>
	/// Static counter shared by all SlowTime instances: a reset or destroy on any of them restarts
	/// the timer for every one.
	/// </summary>
	private static float counter = 0;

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
