using UnityEngine;

/// <summary>
/// The music box: plays the level's music on its AudioSource and lives on across scene loads.
/// </summary>
public class MusicScr : MonoBehaviour
{
	public static MusicScr instance;

	private AudioSource aus;

	private void Awake()
	{
		MusicScr.instance = this;
		this.aus = base.GetComponent<AudioSource>();
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	public void playGame()
	{
		this.aus.Play();
	}

	public void stop()
	{
		this.aus.Stop();
	}

	public void clean()
	{
		this.aus.Stop();
		this.aus.clip = null;
	}

	/// <summary>
	/// A new clip stops the old one; continuePlay starts it.
	/// </summary>
	public void setMusic(AudioClip clip)
	{
		if (this.aus.clip != clip)
		{
			this.aus.Stop();
			this.aus.clip = clip;
		}
	}

	public void continuePlay()
	{
		if (!this.aus.isPlaying)
		{
			this.aus.Play();
		}
	}

	public void setPitch(float pitch)
	{
		this.aus.pitch = pitch;
	}
}
