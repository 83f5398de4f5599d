using UnityEngine;


public class Haste : MonoBehaviour  {
	
	/// <summary>
	/// Static counter shared by all Haste instances: a reset or destroy on any of them restarts the
	/// timer for every one.
	/// </summary>
	private static float counter = 0;

	private void Start () {
	}
	private void Update () {
		counter += Time.deltaTime;
		
		if(counter > 10){
			counter = 0;
			SendMessageUpwards("HasteExited", SendMessageOptions.DontRequireReceiver );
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
