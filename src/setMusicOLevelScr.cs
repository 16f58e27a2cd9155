using UnityEngine;

public class setMusicOLevelScr : MonoBehaviour
{
	public static setMusicOLevelScr instance;

	public int[] fromLevel;

	public AudioClip[] music;

	public float pitch = 1f;

	private void Awake()
	{
		setMusicOLevelScr.instance = this;
	}

	private void Start()
	{
		int num = MyConst.nowLevel;
		int num2 = 0;
		// Plain levels are scaled by 1000, so a sub-checkpoint such as 34001 sorts after 34
		// (34000) and before 35.
		if (num < 1000)
		{
			num *= 1000;
		}
		// The last entry not above the level wins, so fromLevel must be ascending; with no match,
		// index 0 is used.
		for (int i = 0; i < this.fromLevel.Length; i++)
		{
			int num3 = this.fromLevel[i];
			if (num3 < 1000)
			{
				num3 *= 1000;
			}
			if (num3 <= num)
			{
				num2 = i;
			}
		}
		// music needs an entry for every fromLevel index; a null entry clears the music.
		if (this.music[num2] == null)
		{
			MusicScr.instance.clean();
		}
		else
		{
			MusicScr.instance.setMusic(this.music[num2]);
		}
		if (MyConst.isMusic)
		{
			MusicScr.instance.continuePlay();
		}
		MusicScr.instance.setPitch(this.pitch);
	}

	public void setMusic(int id)
	{
		MusicScr.instance.setMusic(this.music[id]);
		if (MyConst.isMusic)
		{
			MusicScr.instance.continuePlay();
		}
	}

	/// <summary>
	/// Pitch is reset so the next scene does not inherit this level's pitch.
	/// </summary>
	public void OnDestroy()
	{
		MusicScr.instance.setPitch(1f);
	}
}
