/*
 * Creates one non-looping AudioSource at Start with the tap clip loaded from Resources and keeps
 * it in static fields. The static PlaySoundOnClick stops the sound if it is playing and plays it
 * again from the start, so Start must have run first.
 */
using UnityEngine;

public class ManagerSoundClick : MonoBehaviour {

	private static AudioSource sonido;
	private static AudioClip clip;
	private static readonly string pathAudio = CadenaMensajes.nombrePathAudio + "BUTTON Clean Tap (mono)";
	
	// Use this for initialization
	void Start () {
		sonido = gameObject.AddComponent("AudioSource") as AudioSource;
		clip = Resources.Load<AudioClip>(pathAudio);
		sonido.loop = false;
		sonido.playOnAwake = false;
		sonido.clip = clip;
		
	}
	
	public static void PlaySoundOnClick() {
		if(sonido.isPlaying) {
			sonido.Stop();
		}
		
		sonido.Play();
	}
}
