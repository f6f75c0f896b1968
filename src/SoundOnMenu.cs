/*
 * Singleton holding a menu AudioSource, fetched in Start, through which PlaySound sends any given
 * clip via SoundManager.
 */
using UnityEngine;
using Core.Model;

public class SoundOnMenu : Singleton<SoundOnMenu> {

	public AudioSource audioSource;
	public AudioClip[] lstSoundUI;
	// Use this for initialization
	void Start () {
        audioSource = GetComponent<AudioSource>();
	}
	
    public void PlaySound(AudioClip clip)
    {
        SoundManager.PlaySoundNew(audioSource, clip);
    }
}
