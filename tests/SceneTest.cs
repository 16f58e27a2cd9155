using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on a fresh engine with the example's scene registered.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		MyConst.nowLevel = 0;
		MyConst.flag70 = false;
		MyConst.isSound = true;
		MyConst.isMusic = true;
		MyConst.donate_door = 0;
		MyConst.waitForAd = 3;
		MyConst.adTime = 0f;
		MyConst.addForAd = 120f;
		StoryScr.shelf = 0;
		TutorialScene.Register();
	}

	/// <summary>Loads the scene at a checkpoint code and runs the first frame, as a start does.</summary>
	protected static void Load(int code, int scene = 2)
	{
		MyConst.nowLevel = code;
		SceneManager.LoadScene(scene);
		Host.Step();
		Host.Step();
	}

	/// <summary>Adds an object with T to the scene; setUp fills it in before it wakes.</summary>
	protected static T Add<T>(Action<T> setUp = null) where T : Component, new()
	{
		T c = null;
		Host.Build(() =>
		{
			c = TutorialScene.Make(typeof(T).Name).AddComponent<T>();
			setUp?.Invoke(c);
		});
		return c;
	}

	protected static GameObject Child(Component c, bool active = true) => TutorialScene.Make("child", c.transform, active);

	protected static Collider2D Player => HeroScr.instance.GetComponent<Collider2D>();

	protected static St4Scr St4 => UnityEngine.Object.FindObjectOfType<St4Scr>();

	protected static string Warning => St4.warningText.GetComponent<TextMesh>().text;

	protected static List<(AudioClip clip, float volume, float pitch)> Sounds => SoundBarScr.instance.GetComponent<AudioSource>().played;

	protected static int Played(int id) => Sounds.Count(s => s.clip == SoundBarScr.instance.sounds[id]);

	protected static AudioSource Music => MusicScr.instance.GetComponent<AudioSource>();

	protected static GameObject Part(string name) => StoryScr.instance.transform.Find(name).gameObject;

	/// <summary>The wording of a key in the shipped text table.</summary>
	protected static string Say(string key) =>
		File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "texts.txt")).First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);

	protected static void AssertPlace(float x, float y, Vector3 place)
	{
		Assert.Equal(x, place.x, 3);
		Assert.Equal(y, place.y, 3);
	}
}

/// <summary>A part that records what it is told to do.</summary>
public class RecordingPart : partScr
{
	public readonly List<int> did = new List<int>();

	public override void doThis(int id = 0) => did.Add(id);
}
