/*
 * Plays UI clips through this object's AudioSource, fetched in Start: PlaySound passes a given
 * clip to SoundManager, and PlayListSoundUi passes the lstSoundUI entry at an index to a second
 * SoundManager routine.
 */
using UnityEngine;
using Core.Model;

namespace DragonWarrior2.Sound
{
	public class SoundUI : MonoBehaviour {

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
		public void PlayListSoundUi(int index)
		{
			SoundManager.PlaySoundCheckPlay(audioSource, lstSoundUI[index]);
		}
	}
}
