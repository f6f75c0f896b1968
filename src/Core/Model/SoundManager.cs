/*
 * Static helpers that play an AudioSource only while the global isSound flag is on. A null source
 * is ignored.
 */
using UnityEngine;

namespace Core.Model{
public class SoundManager : MonoBehaviour
{
	public static bool isSound = true;
	public SoundManager ()
	{
	}

	public static void PlaySound (AudioSource audio)
	{
		if (audio == null)
			return;
		// A sound that is already playing is not restarted, whereas the clip-swapping helpers
		// below always stop the source and play it again.
		if (SoundManager.isSound && !audio.isPlaying) {
			audio.Play ();
		}
	}

	public static void PlaySoundNew (AudioSource audio, AudioClip clip)
	{

		if (audio == null)
			return;
		if (SoundManager.isSound) {
			audio.Stop ();
			audio.clip=clip;
			audio.Play ();
		}
	}


	public static void PlaySoundCheckPlay (AudioSource audio, AudioClip clip)
	{
		if (audio == null)
			return;
		if (!SoundManager.isSound)
			return;
		audio.Stop ();
		audio.clip=clip;
		audio.Play ();
	}
}
}
