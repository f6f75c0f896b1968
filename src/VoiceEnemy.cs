/*
 * Plays the lstvoice clip at an index through this object's AudioSource, fetched in Start, via
 * SoundManager.
 */
using UnityEngine;
using Core.Model;

public class VoiceEnemy : MonoBehaviour {

	public AudioSource audioSource;

	public AudioClip[] lstvoice;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
	}
	
	public void PlaySound (int index) {

		SoundManager.PlaySoundNew(audioSource, lstvoice[index]);

	}


}
