/*
 * Plays this object's AudioSource through SoundManager as soon as it wakes.
 */
using UnityEngine;
using Core.Model;

public class SoundStart : MonoBehaviour {

	private AudioSource audioSource;

	void Awake()
	{
		audioSource = this.GetComponent<AudioSource> ();
		SoundManager.PlaySound (audioSource);
	}
}
