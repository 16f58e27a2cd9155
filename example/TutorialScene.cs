// Plays the engine's part: builds in code the scene of the tutorial chapter that Unity would load,
// with the objects that the scripts hold. The art is blank: objects carry no sprites.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class TutorialScene
{
	/// <summary>Names the chapters by build index and builds the scene whenever one loads.</summary>
	public static void Register()
	{
		Host.sceneNames[2] = "chapter0";
		Host.sceneNames[3] = "chapter1";
		Host.sceneNames[4] = "chapter2";
		Host.sceneNames[5] = "chapter3";
		// The handler ignores which scene loaded, so every scene load, named here or not, builds
		// this same set of objects.
		SceneManager.sceneLoaded += (scene, mode) => Build();
	}

	/// <summary>
	/// Components added after an inactive Make get no Awake until the object and all its parents
	/// are shown.
	/// </summary>
	public static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		go.SetActive(active);
		return go;
	}

	private static GameObject Text(string name, Transform parent, bool active = true)
	{
		GameObject go = Make(name, parent, active);
		go.AddComponent<TextMesh>();
		go.AddComponent<LocTextScr>();
		return go;
	}

	private static AudioClip[] Clips(string prefix, int count)
	{
		// Each blank clip carries only its name: Clips("sound", 11) gives sound0 to sound10.
		return Enumerable.Range(0, count).Select(i => new AudioClip { name = prefix + i }).ToArray();
	}

	/// <summary>
	/// T needs new() because AddComponent does; the part comes back as its GameObject, so callers
	/// reach the script with GetComponent.
	/// </summary>
	private static GameObject Part<T>(string name, Transform parent, bool active) where T : partScr, new()
	{
		GameObject go = Make(name, parent, active);
		go.AddComponent<T>();
		return go;
	}

	public static void Build()
	{
		// The music box is built inactive so that MusicScr.Awake, which sets the static instance
		// and keeps the object across loads, does not run on this template; Host.Prefab then takes
		// it out of the scene and marks it active, so a copy made from it wakes at once.
		GameObject box = Make("musicBox", null, false);
		box.AddComponent<AudioSource>();
		box.AddComponent<MusicScr>();
		Host.Prefab(box);

		GameObject hero = Make("hero");
		hero.tag = "Player";
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<Collider2D>();
		// Four looks, look0 to look3, with only look0 shown, as setType(0) would leave them.
		hero.AddComponent<HeroScr>().types = Enumerable.Range(0, 4).Select(i => Make("look" + i, hero.transform, i == 0)).ToArray();

		GameObject cam = Make("camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 0f, -10f);
		// The view size is set before CameraScr is added, so its Awake takes 10 as the size from
		// which it works out nw.
		cam.AddComponent<Camera>().orthographicSize = 10f;
		cam.AddComponent<CameraScr>();
		cam.AddComponent<CameraFollowScr>();

		GameObject ui = Make("ui");
		StoryUIscr sui = ui.AddComponent<StoryUIscr>();
		// Seven slots with only 0, 1, 2, 3 and 6 filled; setUIstate skips the null slots, and so
		// does the UI state lookup in Program.
		sui.states = new GameObject[7];
		foreach (int i in new[] { 0, 1, 2, 3, 6 })
		{
			sui.states[i] = Make("uiState" + i, ui.transform);
		}
		// Each button's first child is its face, placed in screen pixels.
		GameObject Button(string name, float x, float y)
		{
			GameObject b = Make(name, ui.transform);
			GameObject face = Make("face", b.transform);
			face.transform.position = new Vector3(x, y);
			face.AddComponent<RectTransform>().sizeDelta = new Vector2(160f, 160f);
			return b;
		}
		sui.bLeft = Button("bLeft", 150f, 150f);
		sui.bRight = Button("bRight", 400f, 150f);
		sui.bUp = Button("bUp", 1770f, 150f);
		sui.bHelp = Button("bHelp", 1770f, 930f);
		sui.bPause = Button("bPause", 150f, 930f);

		StartStory start = Make("startStory").AddComponent<StartStory>();
		start.arHelp = Make("storyHelp", start.transform);
		start.arR = Make("storyArrow", start.transform);
		start.arR.AddComponent<Rigidbody2D>();

		GameObject bar = Make("soundBar");
		bar.AddComponent<AudioSource>();
		// SoundBarScr.play indexes this array directly, so sound ids run from 0 to 10.
		bar.AddComponent<SoundBarScr>().sounds = Clips("sound", 11);

		setMusicOLevelScr music = Make("levelMusic").AddComponent<setMusicOLevelScr>();
		music.fromLevel = new[] { 0, 7, 10 };
		music.music = Clips("music", 3);

		GameObject story = Make("story");
		StoryScr ss = story.AddComponent<StoryScr>();
		ss.musicBox = box;
		ss.corpse = Make("corpse", null, false);
		// Only the start part is shown at first; help and arrow wait inactive.
		ss.parts = new[] { Part<partScr>("start", story.transform, true), Part<partScr>("help", story.transform, false), Part<partScr>("arrow", story.transform, false) };
		// Range(24, 25) gives 24 to 48; with 70 added and 36 and 39 taken out, that is 24 plain
		// parts, part24 to part48 and part70, while 36 and 39 get their own scripts below.
		foreach (int id in Enumerable.Range(24, 25).Append(70).Where(i => i != 36 && i != 39))
		{
			Part<partScr>("part" + id, story.transform, false);
		}
		GameObject part36 = Part<part36scr>("part36", story.transform, false);
		// The door is active inside a part that is not, so it shows as soon as part36 is shown.
		part36.GetComponent<part36scr>().obj38Switch = new[] { Make("door38", part36.transform) };
		GameObject part39 = Part<part39scr>("part39", story.transform, false);
		part39.GetComponent<part39scr>().obj39Switch = new[] { Make("door39", part39.transform) };

		GameObject tutorial = Make("tutorial");
		tutorial.AddComponent<Collider2D>().isTrigger = true;
		St4Scr st = tutorial.AddComponent<St4Scr>();
		Transform t = tutorial.transform;
		st.acsel = Make("acsel", t, false);
		st.acsel.AddComponent<AcselScr>();
		st.arL = Make("arL", t, false);
		st.arR = Make("arR", t, false);
		st.arU = Make("arU", t, false);
		st.arHelp = Make("arHelp", t, false);
		st.arHelp.AddComponent<MovingScr>();
		st.arPause = Make("arPause", t, false);
		st.ram1 = Make("ram1", t, false);
		Make("topLine", st.ram1.transform).transform.localScale = new Vector3(19.5f, 0.15f, 1f);
		st.ram2 = Make("ram2", t, false);
		st.ram3 = Make("ram3", t, false);
		st.ram4 = Make("ram4", t, false);
		st.ramka3 = Make("ramka3", t, false);
		Make("ramka3top", st.ramka3.transform);
		Make("ramka3bottom", st.ramka3.transform);
		st.ramkaBoom = Make("ramkaBoom", t, false);
		// Text gives each object both a TextMesh and a LocTextScr; level1text is kept as its
		// LocTextScr, the others as GameObjects.
		st.warningText = Text("warningText", t);
		st.dopText = Text("dopText", t, false);
		st.level1text = Text("level1text", t).GetComponent<LocTextScr>();
		st.pauseGO = Make("pause", t);
		st.textAcsEn = Make("textAcsEn", t, false);
		st.rest = Make("rest", t, false);
		st.block10 = Make("block10", t);
		st.dopBlock = Make("dopBlock", t, false);
		st.portal = Make("portal", t, false);
		st.portal.AddComponent<ScaleMovingScr>();
		st.rope = Make("rope", t, false);
		st.rope.AddComponent<LikeRopeScr>();
		// The Animator sits on the ui object, not on the tutorial object that holds St4Scr.
		st.uiAnim = ui.AddComponent<Animator>();
		st.toDis = new[] { Make("walkHint", t) };
		st.obj7Switch = new[] { Make("after7", t, false), Make("before7", t) };
		st.lastBlock = Make("lastBlock", t);
		st.endAnim = Make("endAnim", t, false);
		st.door = Make("door", t, false);
		st.anim2 = Make("anim2", t, false);
	}
}
