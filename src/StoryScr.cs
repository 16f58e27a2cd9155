/*
 * Holds the story scenes' shared progress: the checkpoint code in MyConst.nowLevel, a play timer
 * kept in PlayerPrefs, and where hero and camera start for each checkpoint. Awake syncs the code
 * and sets up music. Start then loads the checkpoint unless notLoad is set. LoadLevel places hero
 * and camera through setHC, shows the matching child part objects with activ and may turn gravity
 * with setAngel. save records a checkpoint and counts toward ads, and goSkip advances the code and
 * reloads a scene chosen by level range. The comparison helpers scale codes so that an entry such
 * as 7001 ranks between 7 and 8.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoryScr : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; other scripts reach the active story controller through it.
	/// </summary>
	public static StoryScr instance;

	/// <summary>
	/// Checkpoint code; a nonzero value set on the object replaces MyConst.nowLevel in Awake,
	/// otherwise it copies it, so both end up equal.
	/// </summary>
	public int nowLevel;

	public GameObject[] parts;

	public GameObject musicBox;

	/// <summary>
	/// Play time in seconds, static so it survives scene loads; Start restores it from PlayerPrefs
	/// and OnDestroy writes it back.
	/// </summary>
	public static float myTimer;

	public bool notLoad;

	public GameObject corpse;

	private int camPlace;

	/// <summary>
	/// Checkpoints saved since the last ad shown by this instance.
	/// </summary>
	private int count_ad;

	/// <summary>
	/// Read only by level 26, to choose between two starting spots.
	/// </summary>
	public static int shelf;

	/// <summary>
	/// Negative, so setAngel side 0 pulls down and side 1 pulls toward positive x, both with
	/// strength 20.
	/// </summary>
	private float gravValue = -20f;

	private void Awake()
	{
		StoryScr.instance = this;
		if (this.nowLevel != 0)
		{
			MyConst.nowLevel = this.nowLevel;
		}
		this.nowLevel = MyConst.nowLevel;
		// The music box is instantiated only when no MusicScr instance exists; the calls below
		// then go through that instance.
		if (MusicScr.instance == null)
		{
			UnityEngine.Object.Instantiate<GameObject>(this.musicBox);
		}
		if (MyConst.isMusic)
		{
			MusicScr.instance.playGame();
		}
		// Playback is stopped here in every case; setMusicOLevelScr.Start later picks the track
		// and resumes it when music is enabled.
		MusicScr.instance.stop();
	}

	private void Start()
	{
		// With notLoad set, no checkpoint is applied and the timer keeps its in-memory value.
		if (this.notLoad)
		{
			return;
		}
		this.LoadLevel(MyConst.nowLevel);
		StoryScr.myTimer = PlayerPrefs.GetFloat("timer", 0f);
	}

	private void Update()
	{
		StoryScr.myTimer += Time.deltaTime;
	}

	/// <summary>
	/// Respawns the hero at resp_place and leaves the corpse at the death spot, turned 90 degrees
	/// when the hero's angle is 1.
	/// </summary>
	public void heroDie(Vector2 resp_place)
	{
		// Exact float comparison: only a hero standing exactly on the respawn point is skipped,
		// with no corpse and no death.
		if (HeroScr.instance.getPlace().x == resp_place.x && HeroScr.instance.getPlace().y == resp_place.y)
		{
			return;
		}
		if (this.corpse != null)
		{
			this.corpse.transform.position = HeroScr.instance.getPlace();
			this.corpse.SetActive(true);
			if (HeroScr.instance.getAngel() == 1)
			{
				this.corpse.transform.eulerAngles = Vector3.forward * 90f;
			}
			else
			{
				this.corpse.transform.eulerAngles = Vector3.zero;
			}
		}
		HeroScr.instance.die();
		HeroScr.instance.setPlace(resp_place.x, resp_place.y);
	}

	public void blockGame()
	{
	}

	/// <summary>
	/// Loads the next scene in build order.
	/// </summary>
	public void nextChapter()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}

	/// <summary>
	/// Each case places hero and camera for one checkpoint code and sets the UI state, extra parts
	/// and gravity that checkpoint needs. goSkip sets 7001, 24001, 33001 and 40001; any code with
	/// no case falls back to level 42's setup.
	/// </summary>
	public void LoadLevel(int lvl)
	{
		// From code 13 on, the first part is hidden whenever parts exist; level 12 shows it again.
		if (lvl > 12 && this.parts.Length > 0)
		{
			this.parts[0].SetActive(false);
		}
		switch (lvl)
		{
		case 0:
		{
			this.setHC(-8.5f, 0.3f, 0f, 0f);
			StoryUIscr.instance.setUIstate(0);
			return;
		}
		case 1:
		{
			this.setHC(11f, 0.3f, 20f, 0f);
			StoryUIscr.instance.setUIstate(0);
			return;
		}
		case 2:
		{
			this.setHC(31f, 0.3f, 40f, 0f);
			StoryUIscr.instance.setUIstate(0);
			return;
		}
		case 3:
		{
			HeroScr.instance.setPlace(51f, 0.3f);
			CameraFollowScr.instance.setPlace(60f, 0f);
			StoryUIscr.instance.setUIstate(0);
			return;
		}
		case 4:
		{
			StoryUIscr.instance.setUIstate(0);
			HeroScr.instance.setPlace(28f, 0.3f);
			CameraFollowScr.instance.setPlace(20f, 0f);
			return;
		}
		case 5:
		{
			StoryUIscr.instance.setUIstate(0);
			HeroScr.instance.setPlace(8f, 0.3f);
			CameraFollowScr.instance.setPlace(0f, 0f);
			return;
		}
		case 6:
		{
			StoryUIscr.instance.setUIstate(0);
			HeroScr.instance.setPlace(-11f, 0.2f);
			CameraFollowScr.instance.setPlace(-20f, 0f);
			return;
		}
		case 7:
		{
			StoryUIscr.instance.setUIstate(0);
			HeroScr.instance.setPlace(-27f, -4.5f);
			CameraFollowScr.instance.setPlace(-20f, 0f);
			// These checkpoints also have St4Scr restore its own state; FindObjectOfType only
			// finds active objects.
			UnityEngine.Object.FindObjectOfType<St4Scr>().load7();
			return;
		}
		case 8:
		{
			StoryUIscr.instance.setUIstate(0);
			HeroScr.instance.setPlace(-20f, 10f);
			CameraFollowScr.instance.setPlace(-20f, 0f);
			UnityEngine.Object.FindObjectOfType<St4Scr>().load8();
			return;
		}
		case 9:
		{
			StoryUIscr.instance.setUIstate(2);
			HeroScr.instance.setPlace(-20f, 18f);
			CameraFollowScr.instance.setPlace(-20f, 0f);
			UnityEngine.Object.FindObjectOfType<St4Scr>().load9();
			return;
		}
		case 10:
		{
			StoryUIscr.instance.setUIstate(2);
			HeroScr.instance.setPlace(-20f, 18f);
			CameraFollowScr.instance.setPlace(-20f, 22f);
			UnityEngine.Object.FindObjectOfType<St4Scr>().load10();
			return;
		}
		case 11:
		{
			StoryUIscr.instance.setUIstate(2);
			HeroScr.instance.setPlace(-20f, 23f);
			CameraFollowScr.instance.setPlace(-20f, 22f);
			UnityEngine.Object.FindObjectOfType<St4Scr>().load11();
			return;
		}
		case 12:
		{
			StoryUIscr.instance.setUIstate(2);
			this.setHC(0f, -7f, 0f, 0f);
			this.parts[0].SetActive(true);
			return;
		}
		case 13:
		{
			StoryUIscr.instance.setUIstate(2);
			HeroScr.instance.setPlace(13f, -3f);
			StartStory.instance.arHelp.transform.position = new Vector3(10.7f, -3f, 2f);
			CameraFollowScr.instance.setPlace(20f, 0f);
			this.parts[1].SetActive(true);
			StoryCam.pos = 1;
			return;
		}
		case 14:
		{
			StartStory.instance.arHelp.SetActive(false);
			StoryUIscr.instance.setUIstate(2);
			StoryUIscr.instance.bHelp.SetActive(true);
			HeroScr.instance.setPlace(16f, -3f);
			CameraFollowScr.instance.setPlace(20f, 0f);
			this.parts[1].SetActive(true);
			partScr.instance.doThis(0);
			return;
		}
		case 15:
		{
			StoryUIscr.instance.setUIstate(2);
			StartStory.instance.arHelp.SetActive(false);
			HeroScr.instance.setPlace(31f, -3f);
			CameraFollowScr.instance.setPlace(40f, 0f);
			StartStory.instance.arR.transform.position = new Vector3(32f, -3f, 0f);
			// Removing all constraints lets physics move arR again from its reset position.
			StartStory.instance.arR.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
			StoryUIscr.instance.bHelp.SetActive(true);
			this.parts[2].SetActive(true);
			StoryCam.pos = 2;
			return;
		}
		case 16:
		{
			StoryUIscr.instance.setUIstate(2);
			StartStory.instance.arHelp.SetActive(false);
			HeroScr.instance.setPlace(31f, -3f);
			CameraFollowScr.instance.setPlace(40f, 0f);
			StartStory.instance.arR.transform.position = new Vector3(32f, -3f, 0f);
			StartStory.instance.arR.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
			StoryUIscr.instance.bHelp.SetActive(true);
			this.parts[2].SetActive(true);
			return;
		}
		case 17:
		{
			StoryUIscr.instance.setUIstate(2);
			StartStory.instance.arHelp.SetActive(false);
			HeroScr.instance.setPlace(38f, -1f);
			CameraFollowScr.instance.setPlace(40f, 0f);
			StartStory.instance.arR.transform.position = new Vector3(32f, -3f, 0f);
			StartStory.instance.arR.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
			StoryUIscr.instance.bHelp.SetActive(true);
			this.parts[2].SetActive(true);
			return;
		}
		case 18:
		{
			StoryUIscr.instance.setUIstate(1);
			HeroScr.instance.setPlace(42f, -1f);
			CameraFollowScr.instance.setPlace(40f, 0f);
			return;
		}
		case 19:
		{
			StoryUIscr.instance.setUIstate(1);
			HeroScr.instance.setPlace(70f, 4f);
			CameraFollowScr.instance.setPlace(66.7f, 8.69f);
			return;
		}
		case 20:
		{
			StoryUIscr.instance.setUIstate(1);
			this.setHC(77f, 11.5f, 87f, 13.5f);
			// From level 20 on, gravity points along +x and the hero is turned to match; each of
			// these cases sets both together.
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 21:
		{
			StoryUIscr.instance.setUIstate(1);
			this.setHC(87f, 20f, 87f, 25f);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 22:
		{
			StoryUIscr.instance.setUIstate(3);
			this.setHC(93.5f, 32f, 87f, 36.5f);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 23:
		{
			StoryUIscr.instance.setUIstate(0);
			this.setHC(93.5f, 32f, 87f, 36.5f);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 24:
		{
			StoryUIscr.instance.setUIstate(0);
			this.activ(24);
			this.setHC(91f, 37f, 87f, 36.5f);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 25:
		{
			this.setHC(91.5f, 53f, 87f, 57.5f);
			this.activ(25);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 26:
		{
			// shelf equal to 26 puts the hero at the higher of the two spots, y 68 instead of 65.
			if (StoryScr.shelf == 26)
			{
				this.setHC(91.6f, 68f, 87f, 69.5f);
			}
			else
			{
				this.setHC(90.7f, 65f, 87f, 68f);
			}
			this.activ(26);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 27:
		{
			this.setHC(92f, 107f, 87f, 112f);
			this.activ(27);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 28:
		{
			this.setHC(92f, 107f, 87f, 112f);
			this.activ(28);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 29:
		{
			this.setHC(92f, 107f, 87f, 112f);
			this.activ(29);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 30:
		{
			this.setHC(90f, 118f, 87f, 123.5f);
			this.activ(30);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 31:
		{
			this.setHC(92f, 123.5f, 87f, 123.5f);
			this.activ(31);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 32:
		{
			this.setHC(86f, 108f, 86f, 108f);
			this.activ(32);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		case 33:
		{
			this.setHC(87f, 11f, 87f, 13.5f);
			this.activ(33);
			return;
		}
		case 34:
		{
			this.setHC(72f, -3f, 80f, 0f);
			this.activ(34);
			return;
		}
		// Reuses part 34 with hero and camera 20 units further right.
		case 34001:
		{
			this.setHC(92f, -3f, 100f, 0f);
			this.activ(34);
			return;
		}
		case 35:
		{
			this.activ(35);
			return;
		}
		case 36:
		{
			this.activ(36);
			this.setHC(0f, 3f, 0f, 0f);
			return;
		}
		// Levels 37 and 38 reuse part 36 at later positions, and 38 also has part36scr restore its
		// state.
		case 37:
		{
			this.activ(36);
			this.setHC(8f, -3f, 0f, 0f);
			return;
		}
		case 38:
		{
			this.activ(36);
			UnityEngine.Object.FindObjectOfType<part36scr>().load38();
			this.setHC(13f, -3f, 20f, 0f);
			return;
		}
		case 39:
		{
			this.activ(39);
			UnityEngine.Object.FindObjectOfType<part39scr>().load39();
			this.setHC(51f, -3f, 60f, 0f);
			return;
		}
		case 40:
		{
			this.activ(40);
			this.setHC(71.5f, -2.5f, 80f, 0f);
			return;
		}
		case 41:
		{
			this.activ(41);
			this.setHC(111.2f, -2.2f, 120f, 0f);
			return;
		}
		case 42:
		{
			this.activ(41);
			this.setHC(132.2f, -2.2f, 140f, 0f);
			return;
		}
		case 43:
		{
			this.activ(43);
			this.setHC(151f, -1.8f, 160f, 0f);
			return;
		}
		case 44:
		{
			this.activ(44);
			this.setHC(171f, -2.2f, 180f, 0f);
			return;
		}
		case 45:
		{
			this.activ(45);
			this.setHC(191f, -2.2f, 200f, 0f);
			return;
		}
		case 46:
		{
			this.activ(46);
			this.setHC(-4.9f, -2f, 0f, 0f);
			return;
		}
		case 47:
		{
			this.activ(47);
			this.setHC(4.9f, -2.3f, 0f, 0f);
			HeroScr.instance.goLeft();
			HeroScr.instance.stopLeft();
			StoryUIscr.instance.setUIstate(6);
			return;
		}
		case 48:
		{
			this.activ(48);
			this.setHC(0f, -2.3f, 0f, 0f);
			return;
		}
		case 70:
		{
			// In chapter3, MyConst.flag70 chooses part 48 over part 70 and the camera scale is 10.
			// In other scenes a nonzero donate_door moves the spawn and the scale is 12.
			if (SceneManager.GetActiveScene().name == "chapter3")
			{
				if (MyConst.flag70)
				{
					this.activ(48);
				}
				else
				{
					this.activ(70);
					StoryUIscr.instance.setUIstate(2);
				}
				this.setHC(-24f, -2.3f, -20f, 0f);
				CameraFollowScr.instance.setScale(10f);
			}
			else
			{
				this.activ(70);
				if (MyConst.donate_door != 0)
				{
					this.setHC(60f, 2f, 60f, 0f);
				}
				else
				{
					this.setHC(-31.3f, 39.7f, -20f, 41f);
				}
				CameraFollowScr.instance.setScale(12f);
			}
			// Cleared after use, so the alternate spawn applies to one load only.
			MyConst.donate_door = 0;
			return;
		}
		case 77:
		{
			// Only changes the hero's type; hero and camera stay where they are.
			HeroScr.instance.setType(3);
			return;
		}
		case 80:
		{
			this.setHC(63f, 12f, 70f, 12f);
			CameraFollowScr.instance.setScale(40f);
			return;
		}
		case 7001:
		{
			StoryUIscr.instance.setUIstate(0);
			HeroScr.instance.setPlace(-20f, -3f);
			CameraFollowScr.instance.setPlace(-20f, 0f);
			UnityEngine.Object.FindObjectOfType<St4Scr>().load7001();
			return;
		}
		case 24001:
		{
			this.setHC(91f, 47f, 87f, 47f);
			this.activ(24);
			HeroScr.instance.setAngle(1);
			this.setAngel(1);
			return;
		}
		// 33001 to 33004 share one start, while 33005 uses the same placement as level 33.
		case 33001:
		case 33002:
		case 33003:
		case 33004:
		{
			this.setHC(100f, 11f, 107f, 13.5f);
			this.activ(33);
			return;
		}
		case 33005:
		{
			this.setHC(87f, 11f, 87f, 13.5f);
			this.activ(33);
			return;
		}
		case 40001:
		{
			this.activ(40);
			this.setHC(94f, -2.3f, 100f, 0f);
			return;
		}
		default:
		{
			this.activ(41);
			this.setHC(132.2f, -2.2f, 140f, 0f);
			return;
		}
		}
	}

	/// <summary>
	/// Moves the code past the current checkpoint. 7, 24, 33 and 40 step into their alternates,
	/// those alternates step to the next base level, and any other code adds one. So 33001 counts
	/// up through 33004 to 33005, which jumps to 36.
	/// </summary>
	public void goSkip()
	{
		if (MyConst.nowLevel == 7)
		{
			MyConst.nowLevel = 7001;
		}
		else if (MyConst.nowLevel == 24)
		{
			MyConst.nowLevel = 24001;
		}
		else if (MyConst.nowLevel == 33)
		{
			MyConst.nowLevel = 33001;
		}
		else if (MyConst.nowLevel == 40)
		{
			MyConst.nowLevel = 40001;
		}
		else if (MyConst.nowLevel == 7001)
		{
			MyConst.nowLevel = 8;
		}
		else if (MyConst.nowLevel == 24001)
		{
			MyConst.nowLevel = 25;
		}
		else if (MyConst.nowLevel == 33005)
		{
			MyConst.nowLevel = 36;
		}
		else if (MyConst.nowLevel == 40001)
		{
			MyConst.nowLevel = 41;
		}
		else
		{
			MyConst.nowLevel++;
		}
		// Example: 40001 becomes 41, which is at least 35 but below 46, so scene 4 loads; codes
		// below 12 stay on scene 2.
		int buildIndex = 2;
		if (this.moreThanOrEq(46))
		{
			buildIndex = 5;
		}
		else if (this.moreThanOrEq(35))
		{
			buildIndex = 4;
		}
		else if (this.moreThanOrEq(12))
		{
			buildIndex = 3;
		}
		// Time.timeScale persists across scene loads, so any pause or slow-down is undone before
		// loading.
		Time.timeScale = 1f;
		SceneManager.LoadScene(buildIndex);
	}

	public void setHC(float hero_x, float hero_y, float cam_x, float cam_y = 0f)
	{
		HeroScr.instance.setPlace(hero_x, hero_y);
		CameraFollowScr.instance.setPlace(cam_x, cam_y);
	}

	/// <summary>
	/// Records save_id as the current checkpoint. count_ad grows with each save by a player without
	/// the donate flag. An ad shows once the count reaches MyConst.waitForAd and Time.time has
	/// reached MyConst.adTime; then the count resets and the next allowed time moves
	/// MyConst.addForAd seconds ahead.
	/// </summary>
	public void save(int save_id)
	{
		// Example: saving 7001 over a stored 7 compares 7.001 with 7, so maxLevel becomes 7001;
		// saving 7 over 7001 leaves it.
		if (this.moreThan(save_id, PlayerPrefs.GetInt("maxLevel", 0)))
		{
			PlayerPrefs.SetInt("maxLevel", save_id);
		}
		PlayerPrefs.SetInt("save", save_id);
		this.nowLevel = save_id;
		MyConst.nowLevel = this.nowLevel;
		if (PlayerPrefs.GetInt("donate", 0) == 0)
		{
			this.count_ad++;
			if (this.count_ad >= MyConst.waitForAd && Time.time >= MyConst.adTime)
			{
				MyConst.adTime = Time.time + MyConst.addForAd;
				this.count_ad = 0;
				MyAdsScr.instance.showAd();
			}
		}
	}

	/// <summary>
	/// Any side other than 0 or 1 leaves gravity unchanged. Physics2D.gravity is global, so
	/// OnDestroy resets it to side 0.
	/// </summary>
	public void setAngel(int new_side)
	{
		if (new_side == 0)
		{
			Physics2D.gravity = new Vector2(0f, this.gravValue);
		}
		if (new_side == 1)
		{
			Physics2D.gravity = new Vector2(-this.gravValue, 0f);
		}
	}

	public void activ(int partId)
	{
		// Looks up the child named part plus the id, for example part24; when no such child
		// exists, Transform.Find returns null and this line throws.
		base.transform.Find("part" + partId.ToString()).gameObject.SetActive(true);
	}

	public void disActiv(int partId)
	{
		if (base.transform.Find("part" + partId.ToString()).gameObject != null)
		{
			base.transform.Find("part" + partId.ToString()).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Saves partId as the checkpoint, then hides the part numbered one lower and shows this one.
	/// </summary>
	public void fastAct(int partId)
	{
		this.save(partId);
		this.disActiv(partId - 1);
		this.activ(partId);
	}

	/// <summary>
	/// Restores normal gravity and stores the timer so the next scene's Start can read it back.
	/// </summary>
	private void OnDestroy()
	{
		this.setAngel(0);
		PlayerPrefs.SetFloat("timer", StoryScr.myTimer);
	}

	/// <summary>
	/// Codes above 1000 are divided by 1000, so 7001 becomes 7.001 and ranks above 7 but below 8.
	/// </summary>
	public bool moreThan(int lvl1, int lvl2)
	{
		float scaled1;
		float scaled2;
		if (lvl1 > 1000)
		{
			scaled1 = lvl1 / 1000f;
		}
		else
		{
			scaled1 = lvl1;
		}
		if (lvl2 > 1000)
		{
			scaled2 = lvl2 / 1000f;
		}
		else
		{
			scaled2 = lvl2;
		}
		return scaled1 > scaled2;
	}

	/// <summary>
	/// Same ordering from the other side: codes below 1000 are multiplied by 1000, so 7 becomes
	/// 7000 and ranks just below 7001. This form reads this.nowLevel, while moreThanOrEq reads
	/// MyConst.nowLevel.
	/// </summary>
	public bool moreThan(int ask_lvl)
	{
		float now_scaled = this.nowLevel;
		float ask_scaled = ask_lvl;
		if (now_scaled < 1000f)
		{
			now_scaled *= 1000f;
		}
		if (ask_scaled < 1000f)
		{
			ask_scaled *= 1000f;
		}
		return now_scaled > ask_scaled;
	}

	public void saveTime()
	{
		MyConst.endTime = StoryScr.myTimer;
	}

	public void minusCamera(int cam_id)
	{
	}

	public void restart()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	/// <summary>
	/// Inclusive form; goSkip calls it after advancing the code, so the scene matches the new
	/// checkpoint.
	/// </summary>
	public bool moreThanOrEq(int s_lvl)
	{
		int now_scaled = MyConst.nowLevel;
		if (now_scaled < 1000)
		{
			now_scaled *= 1000;
		}
		if (s_lvl < 1000)
		{
			s_lvl *= 1000;
		}
		return now_scaled >= s_lvl;
	}
}
