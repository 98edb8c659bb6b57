/*
 * Plays letter-indexed clips through two audio sources, found by the static Instance set in Awake.
 * The index is the first character of the given object's name minus 'A', so "C..." selects element
 * 2. The first source plays video audio, and the second plays target and alphabet sounds.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioManager Instance;
	public AudioSource audiosrc1;
	public AudioSource audiosrc2;
	// Video Audios
	public AudioClip[] AudioClips = new AudioClip[26];

	// target play sounds
	public AudioClip[] AudioClipsTargets = new AudioClip[26];

	// Alphabets play sounds
	public AudioClip[] AudioClipsAlphabets = new AudioClip[26];

	void Awake()
	{
		Instance = this;
	}

	//Video Player
	public void AudioLoad (GameObject child) // video audio
	{
		int index = child.name [0] - 'A';

		// Clips are compared by their string form. Asking again for the clip already loaded
		// resumes it if stopped, instead of restarting it.
		if (audiosrc1.clip != null && audiosrc1.clip.ToString().Equals(AudioClips[index].ToString()))
		{
			if(!audiosrc1.isPlaying)
			{
				audiosrc1.Play();
			}
			return;
		}
		audiosrc1.clip = AudioClips[index];
		audiosrc1.Play();
	}


	public void AudioStop()
	{
		if (audiosrc1.clip != null) {
				audiosrc1.Stop ();
		}

		if (audiosrc2.clip != null) {
			audiosrc2.Stop ();
		}
	}
		// play sounds
	public void PlayTargetSound(GameObject child) // Target audio
		{
		// The second source ignores requests while busy, so a sound always finishes before the
		// next one starts.
		if (audiosrc2.isPlaying)
			return;
			int index = child.name[0] - 'A';
			audiosrc2.clip = AudioClipsTargets[index];
			audiosrc2.Play();
		}

		public void PlayCharacterSound (GameObject child) // Alphabet audio
		{
		if (audiosrc2.isPlaying)
			return;
		int index = child.name [0] - 'A';
		audiosrc2.clip = AudioClipsAlphabets[index];
		audiosrc2.Play();
	}

} //Class
