/*
 * Picks the music when the scene starts. Codes below 1000 in fromLevel and the current level are
 * scaled by 1000, and the last index whose start code is not above the level selects the clip in
 * music. Index 0 is used when none qualify, and a null clip clears the music. The pitch set here
 * is put back to 1 in OnDestroy.
 */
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
		int lvl = MyConst.nowLevel;
		int musicId = 0;
		if (lvl < 1000)
		{
			lvl *= 1000;
		}
		for (int i = 0; i < this.fromLevel.Length; i++)
		{
			int fromLvl = this.fromLevel[i];
			if (fromLvl < 1000)
			{
				fromLvl *= 1000;
			}
			if (fromLvl <= lvl)
			{
				musicId = i;
			}
		}
		if (this.music[musicId] == null)
		{
			MusicScr.instance.clean();
		}
		else
		{
			MusicScr.instance.setMusic(this.music[musicId]);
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

	public void OnDestroy()
	{
		MusicScr.instance.setPitch(1f);
	}
}
