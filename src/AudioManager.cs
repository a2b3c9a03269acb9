using UnityEngine;

/// <summary>
/// Plays the run's sound effects once each on this object's AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public AudioClip dashSound;
	public AudioClip powerUpSound;
	public AudioClip coinGrabSound;

	AudioSource audioSource;

	void Awake()
	{
		audioSource = GetComponent<AudioSource>();
	}

	public void PlayDashSound()
	{
		audioSource.PlayOneShot(dashSound);
	}

	public void PlayPowerUpSound()
	{
		audioSource.PlayOneShot(powerUpSound);
	}

	public void PlayCoinGrabSound()
	{
		audioSource.PlayOneShot(coinGrabSound);
	}
}
