using UnityEngine;

/// <summary>
/// Plays the interface sound once on the AudioSource of its own object; GlobalGameObject swaps
/// the clip for cash changes and then restores the click sound.
/// </summary>
public class SoundManager : MonoBehaviour {
	public AudioClip soundToPlay;

	public void playSound()
	{
		GetComponent<AudioSource>().PlayOneShot(soundToPlay);
	}
}
