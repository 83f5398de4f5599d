/*
 * Plays one pass of the normal or speedUp frames when EffectModeChanged is called, then fades the
 * material to transparent and destroys the object. Start only sets the frame index and wait; no
 * frames play until a mode change arrives. Animate hands off to FadeTohide after the last frame,
 * sharing counter as the alpha value.
 */
using UnityEngine;
using System.Collections;

public class AnimationModePopup : MonoBehaviour	{
	public float FPS;
	public bool loop;

	public Texture[] frames;
	
	public int startFrame;
	public int endFrame;

	public Texture[] normal;
	public Texture[] speedUp;
	
	private int currentFrame; 		// awal
	private float secondsToWait;

	private HeroController heroController;

	private float counter = 1;

	private void Initialize () {
		currentFrame = startFrame;	
		// startFrame and endFrame from the Inspector only matter until ChangeAnimation resets them
		// to the whole array.
		secondsToWait = 1/FPS;
	}
	
	void Start () { 
		Initialize ();
	}
	
	public IEnumerator Animate () { 
		while (true) {
			if (currentFrame <= endFrame) { 
				secondsToWait = 1/FPS;
				renderer.material.mainTexture = frames[currentFrame]; 
				currentFrame++ ; 
			} else {
				// Stopping Animate here means a single pass; the fade then runs on its own.
				StartCoroutine("FadeTohide");
				StopCoroutine ("Animate");
			} 
			yield return new WaitForSeconds (secondsToWait); 
		}
	}
	
	private void ChangeAnimation(Texture[] newFrames){
		StopCoroutine ("Animate");
		
		frames = newFrames;
		
		startFrame = 0;
		endFrame = newFrames.Length - 1;
		currentFrame = 0;
		
		// The renderer is re-enabled so the popup shows again if it had been hidden.
		renderer.enabled = true;
		
		StartCoroutine ("Animate");
	}
	
	/// <summary>
	/// Modes other than SpeedUp and Normal are ignored.
	/// </summary>
	public void EffectModeChanged(EffectMode e){
		if (e == EffectMode.SpeedUp) {
			ChangeAnimation (speedUp);	
		} else if (e == EffectMode.Normal) {
			ChangeAnimation(normal);	
		}

	}
	
	private IEnumerator FadeTohide(){
		while(counter > 0){
			counter -= 0.02f;

			renderer.material.color = new Color(renderer.material.color.r, 
			                                    renderer.material.color.g, 
			                                    renderer.material.color.b, 
			                                    counter);
			
			if(counter <= 0){
				StopCoroutine("FadeTohide");
				renderer.enabled = false;
				Destroy(gameObject);
			}

			// Alpha falls 0.02 per 1 s wait, so the fade from 1 takes about 50 seconds.
			yield return new WaitForSeconds (1f); 
		}

	}
}
