using UnityEngine;

/// <summary>
/// Plays the game's short sounds by id from the sounds array, only while sound is on.
/// </summary>
public class SoundBarScr : MonoBehaviour
{
	public static SoundBarScr instance;

	public AudioClip[] sounds;

	private AudioSource aus;

	private void Awake()
	{
		SoundBarScr.instance = this;
		this.aus = base.GetComponent<AudioSource>();
	}

	public void play(int id, float volume = 1f, float pitch = 1f)
	{
		if (!MyConst.isSound)
		{
			return;
		}
		this.aus.pitch = pitch;
		this.aus.PlayOneShot(this.sounds[id], volume);
	}
}
