using UnityEngine;

public class SoundAndAudioManager : MonoBehaviour
{
	public static SoundAndAudioManager instance;

	public AudioSource audioSource;

	void Awake()
	{
		instance = this;
	}

	public void SetSound(AudioSource source)
	{
		audioSource = source;
		audioSource.mute = GameController.instance.sound == 0;
	}
}
