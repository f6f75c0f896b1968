/*
 * Plays the clip at index i of clips through this object's AudioSource, fetched in Start, via
 * SoundManager.
 */
using UnityEngine;
using Core.Model;

public class SoundEffectEnemy : MonoBehaviour {

	public AudioClip[] clips;

	private AudioSource audioSource;
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
	}
	
	public void PlaySound (int i)
	{
		SoundManager.PlaySoundNew(audioSource, clips[i]);
	}
}
