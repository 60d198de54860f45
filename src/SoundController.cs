using UnityEngine;

public class SoundController : MonoBehaviour
{
	public AudioSource audioSource;
	public AudioClip[] sounds;

	/// <summary>
	/// Plays the clip at that index. Index 0 is the button click.
	/// </summary>
	public void playSound (int index)
	{
		audioSource.PlayOneShot (sounds [index]);
	}
}
