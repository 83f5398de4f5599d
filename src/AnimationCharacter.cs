/*
 * Shows the hero's animation by swapping the renderer material's main texture in a timed
 * coroutine, choosing the frame set from the HeroController state and effect mode. Start runs
 * Animate on the idle-normal frames. StateActionChanged stops the coroutine, then picks frames,
 * FPS and loop for Running, Idle or Transforming and restarts it. A non-looping set that ends
 * while Transforming asks the controller to switch to Idle; any other non-looping end stops the
 * loop.
 */
using UnityEngine;
using System.Collections;

public class AnimationCharacter : MonoBehaviour {
	
	public float FPS;
	public bool loop;
	public bool stop;

	public Texture[] frames ;
	public Texture[] transformation;
	public Texture[] idleNormal;
	public Texture[] runNormal;
	public Texture[] idleSpeedUp;
	public Texture[] runSpeedUp;
	
	private int startFrame;
	private int endFrame;
	
	private int currentFrame; 		// awal
	private float secondsToWait;

	private HeroController heroController;
	
	private void Initialize () {
		frames = idleNormal;
		startFrame = 0;
		endFrame = frames.Length - 1;
		
		currentFrame = startFrame;
		
		// FPS of 20 gives a 0.05 s wait per frame.
		secondsToWait = 1/FPS;
		loop = true;
		StartCoroutine("Animate");

	}
	
	void Start () { 
		Initialize ();
	}
	
	public IEnumerator Animate () { 
		while (!stop) {
			heroController = (HeroController) gameObject.GetComponent (typeof(HeroController));

			// After the last frame the index sits at endFrame + 1, so the next tick wraps or ends
			// without drawing. With 4 frames, one looped cycle takes 5 waits.
			if (currentFrame <= endFrame) { 
				secondsToWait = 1/FPS;
				renderer.material.mainTexture = frames[currentFrame]; 
				currentFrame++ ; 
			}else if(loop){
				currentFrame = startFrame;
			} else {
				StateAction state = heroController.GetCurrentState ();
				
				// loop stays false here, so each later tick returns to this branch until the state
				// or frame set changes.
				if (state == StateAction.Transforming) {
					heroController.ChangeState (StateAction.Idle);
				}else{
				
					stop = true;
					currentFrame = endFrame;
					StopCoroutine ("Animate");
				}
			} 
			yield return new WaitForSeconds (secondsToWait); 
		}
	}

	/// <summary>
	/// Neither restarts the coroutine nor changes FPS or loop, so the new frames show only while
	/// Animate is running.
	/// </summary>
	public void ChangeAnimation(Texture[] newFrames){
		frames = newFrames;
				
		startFrame = 0;
		endFrame = newFrames.Length - 1;
		currentFrame = 0;
	}

	private void StateActionChanged(){
		heroController = (HeroController) gameObject.GetComponent (typeof(HeroController));
		// Stopping first keeps two Animate loops from advancing the same frame index.
		StopCoroutine ("Animate");

		StateAction state = heroController.GetCurrentState ();
		EffectMode mode = heroController.GetCurrentMode ();

		if (state == StateAction.Running) {
			frames = (mode==EffectMode.Normal) ? runNormal : runSpeedUp;
			currentFrame = 0;
			FPS = 20f;
			loop = true;
		} else if (state == StateAction.Idle) {
			frames = (mode==EffectMode.Normal) ? idleNormal : idleSpeedUp ;
			currentFrame = 0;
			FPS = 3f;
			loop = true;
		} else if (state == StateAction.Transforming) {
			frames = transformation;
			currentFrame = 0;
			FPS = 20f;
			loop = false;
		} 
		// For any other state the previous frames and index are kept, but the coroutine still
		// restarts.
		endFrame = frames.Length - 1;
		StartCoroutine("Animate");
	}
}
