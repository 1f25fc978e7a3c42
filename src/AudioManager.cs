using UnityEngine;

/// <summary>
/// Holds the background music that each level picks from. Kept across scenes.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager aud;
	public AudioClip[] BGAudio;

	void Awake ()
	{
		if (aud != null && aud != this) {
			Destroy (gameObject);
			return;
		}
		aud = this;
		DontDestroyOnLoad (gameObject);
	}
}
