/*
 * Static helpers for AudioSource: pause or resume every source in the scene, or play, set the
 * volume of, or mute a single one.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public SoundManager(){
	}

	// pause all sounds 
	public static void PauseAllSound() {
		AudioSource[] audios = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource a in audios) {
			a.Pause();
		}
	}
	
	// play all sounds
	public static void PlayAllSound() {
		AudioSource[] audios = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource a in audios) {
			// Skips sources with no clip, and restarts only clips longer than 5 seconds, so short
			// effects stay stopped.
			if(a.clip && a.clip.length > 5f){
				a.Play();
			}
		}
	}

	// play the sound
	public static void PlaySound(AudioSource audio) {
		audio.Play ();
	}

	// change volume
	public static void VolumeChange(AudioSource audio, float vol) {
		audio.volume = vol;
	}

	// mute volume
	public static void VolumeMute(AudioSource audio, bool yn) {
		audio.mute = yn;
	}
}
