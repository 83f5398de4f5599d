/*
 * Loops the frames array on the renderer material at FPS in a coroutine that Start begins.
 * ChangeAnimation stops that coroutine, swaps in a new array from its first frame and restarts it.
 * A run with loop false halts on its last frame.
 */
using UnityEngine;
using System.Collections;

public class AnimationDrop : MonoBehaviour {

	public float FPS;
	public bool loop;
	public bool stop;

	public Texture[] frames ;
	
	private int startFrame;
	private int endFrame;
	
	private int currentFrame; 		// awal
	private float secondsToWait;

	private void Initialize () {
		startFrame = 0;
		endFrame = frames.Length - 1;
		
		currentFrame = startFrame;
		
		secondsToWait = 1/FPS;
		// This overrides any loop value set in the Inspector, so looping only ends once loop is
		// set false after Start.
		loop = true;
		
		StartCoroutine("Animate");

	}
	
	void Start () { 
		Initialize ();
	}
	
	public IEnumerator Animate () { 
		while (!stop) {

			if (currentFrame <= endFrame) { 
				secondsToWait = 1/FPS;
				renderer.material.mainTexture = frames[currentFrame]; 
				currentFrame++ ; 
			}else if(loop){
				currentFrame = startFrame;
			} else {
				stop = true;
				currentFrame = endFrame;
				StopCoroutine ("Animate");
			} 
			yield return new WaitForSeconds (secondsToWait); 
		}
	}
	
	public void ChangeAnimation(Texture[] newFrames){
		// Stopping before the swap keeps the old loop from indexing the new, possibly shorter,
		// array.
		StopCoroutine ("Animate");
		
		frames = newFrames;
		
		startFrame = 0;
		endFrame = newFrames.Length - 1;
		currentFrame = 0;
		
		StartCoroutine ("Animate");
	}
}
