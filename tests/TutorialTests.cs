/*
 * Checks how St4Scr runs the tutorial. Each fact loads a stage code, then drives triggers, clicks,
 * mouse or tilt, advances time with Host.Step or Host.Run, and asserts on objects, texts, sounds
 * and the "save" preference. Timed checks depend on the delays between Runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>St4Scr: the tutorial's stages, as the scene joins them.</summary>
public class TutorialTests : SceneTest
{
	[Fact]
	public void The_trigger_turns_the_controls_into_world_objects_and_frames_the_camera_once()
	{
		Load(0);
		St4Scr st = St4;
		// Read before the trigger fires, because the trigger hides bLeft. The arrow arL must end
		// up at this world point.
		Vector3 left = Camera.main.ScreenToWorldPoint(StoryUIscr.instance.bLeft.transform.GetChild(0).position);
		st.gameObject.SendMessage("OnTriggerEnter2D", Player);
		Assert.True(st.arL.activeSelf && st.arPause.activeSelf);
		AssertPlace(left.x, left.y, st.arL.transform.position);
		// Scale is 160 * nw * 2 / 1920. For example, nw = 9.6 gives 1.6.
		Assert.Equal(160f * CameraScr.nw * 2f / 1920f, st.arL.transform.localScale.x, 4);
		Assert.False(StoryUIscr.instance.bLeft.activeSelf);
		Assert.False(st.toDis[0].activeSelf);
		Assert.Equal(10.1f, st.ram1.transform.position.y, 4);
		Assert.Equal(-10.1f, st.ram4.transform.position.y, 4);

		// A second trigger after moving the arrow must leave it where the test put it, which
		// proves the framing runs only once.
		st.arL.transform.position = Vector3.zero;
		st.gameObject.SendMessage("OnTriggerEnter2D", Player);
		AssertPlace(0f, 0f, st.arL.transform.position);
	}

	[Fact]
	public void Three_broken_controls_save_7_and_play_the_timed_texts_and_sounds()
	{
		Load(0);
		St4.brokenOne("up");
		St4.brokenOne("left");
		// The save stays 0 until the third break.
		Assert.Equal(0, PlayerPrefs.GetInt("save"));
		St4.brokenOne("right");
		Assert.Equal(7, PlayerPrefs.GetInt("save"));
		TextMesh tm = St4.warningText.GetComponent<TextMesh>();
		Assert.Equal(Say("pretext0_7"), tm.text);
		Assert.Equal((1, 0.5f), (Played(2), Sounds.Last().volume));
		// Timeline after the third break. Blank at 2 s with font 35. Back at 2.5 s with font 60
		// and volume 0.75. Blank at 4.5 s. Back at 5 s with font 100 and volume 1. At 8 s, text0_7
		// with sounds[3].
		Host.Run(2f);
		Assert.Equal((" ", 35), (tm.text, tm.fontSize));
		Host.Run(0.5f);
		Assert.Equal((Say("pretext0_7"), 60, 0.75f), (tm.text, tm.fontSize, Sounds.Last().volume));
		Host.Run(2f);
		Assert.Equal(" ", tm.text);
		Host.Run(0.5f);
		Assert.Equal((Say("pretext0_7"), 100, 1f), (tm.text, tm.fontSize, Sounds.Last().volume));
		Host.Run(3f);
		Assert.Equal(Say("text0_7"), tm.text);
		Assert.Equal(SoundBarScr.instance.sounds[3], Sounds.Last().clip);
	}

	[Fact]
	public void A_broken_right_before_up_gives_a_hint_and_stage_6_warns_of_the_drop()
	{
		Load(0);
		// Breaking right while up is intact gives hint text0_24.
		St4.brokenOne("right");
		Host.Run(3f);
		Assert.Equal(Say("text0_24"), Warning);

		Load(6);
		// The drop warning is checked 3.1 s after placing the hero at (-12, -4).
		HeroScr.instance.setPlace(-12f, -4f);
		Host.Run(3.1f);
		Assert.Equal(Say("text0_23"), Warning);
	}

	[Fact]
	public void Climbing_on_7001_saves_8()
	{
		Load(7001);
		// One step at (-20, 10) is enough to save 8.
		HeroScr.instance.setPlace(-20f, 10f);
		Host.Step();
		Assert.Equal(8, PlayerPrefs.GetInt("save"));
		Assert.Equal(Say("text0_8"), Warning);
	}

	[Fact]
	public void Tilting_on_7001_walks_the_hero_to_the_end_and_the_story_restarts_at_0()
	{
		Load(7001);
		// A tilt of 1 gives speed 5. Near x = -8.9 it drops to 2. The hero stops between -7.5 and
		// -7.4, and after 4 s more plus a step the story is back at level 0.
		Input.acceleration = new Vector3(1f, 0f, 0f);
		Host.Step();
		Assert.Equal(5f, HeroScr.instance.getRb().velocity.x);
		HeroScr.instance.setPlace(-8.9f, -3f);
		Host.Step();
		Assert.Equal(2f, HeroScr.instance.getRb().velocity.x);
		Host.Run(1f);
		Assert.Equal(0f, HeroScr.instance.getRb().velocity.x);
		Assert.InRange(HeroScr.instance.getX(), -7.5f, -7.4f);
		Assert.Equal(Say("pretext0_7_10"), St4.level1text.getTM().text);
		Host.Run(4f);
		Host.Step();
		Assert.Equal(0, StoryScr.instance.nowLevel);
		AssertPlace(-8.5f, 0.3f, HeroScr.instance.getPlace());
	}

	[Fact]
	public void On_stage_8_the_tilt_moves_the_hero_up_and_down_only_above_9_8()
	{
		Load(8);
		Input.acceleration = new Vector3(0f, 1f, 0f);
		Host.Step();
		Assert.Equal(5f, HeroScr.instance.getRb().velocity.y);
		// At y = 5, which is below 9.8, the vertical tilt no longer moves the hero two steps
		// later.
		HeroScr.instance.setPlace(-20f, 5f);
		Host.Step();
		Host.Step();
		Assert.Equal(0f, HeroScr.instance.getRb().velocity.y);
	}

	/// <summary>
	/// Moves the mouse down by pixelsDown, or up if the value is negative, then runs exactly one
	/// step.
	/// </summary>
	private static void Drag(float pixelsDown)
	{
		Input.mousePosition += new Vector3(0f, -pixelsDown);
		Host.Step();
	}

	[Fact]
	public void On_stage_9_dragging_pushes_the_view_against_the_frame_and_the_fourth_hit_breaks_it()
	{
		Load(9);
		St4Scr st = St4;
		Input.mousePosition = new Vector3(960f, 2000f);
		Input.mouseHeld = true;
		// One held step runs before any drag.
		Host.Step();
		Drag(800f);
		// 800 pixels bring the camera bottom to ram4. That is hit 1, with sound 6 and text0_25.
		// The next 400 pixels add no hit.
		Assert.Equal(st.ram4.transform.position.y, CameraFollowScr.instance.getBotWC(), 3);
		Assert.Equal((1, Say("text0_25")), (Played(6), Warning));
		Drag(400f);
		Assert.Equal(1, Played(6));
		Host.Run(3f);
		Assert.Equal(Say("text0_26"), Warning);
		Host.Run(3f);
		Assert.Equal("", Warning);
		// Each round pulls the view up (y < 0) and back down, adding one hit. After hit 4 the
		// frame pieces are gone, ramkaBoom shows and music2 plays.
		for (int hit = 2; hit <= 4; hit++)
		{
			Drag(-800f);
			Assert.True(CameraFollowScr.instance.getPos().y < 0f);
			Drag(800f);
			Assert.Equal(hit, Played(6));
		}
		Assert.False(st.ram1.activeSelf || st.ram4.activeSelf);
		Assert.True(st.ramkaBoom.activeSelf);
		Assert.Equal("music2", Music.clip.name);

		// Hidden first, so seeing it again after the drag proves it was turned back on.
		st.arHelp.SetActive(false);
		Drag(2000f);
		Assert.Equal(10, PlayerPrefs.GetInt("save"));
		Host.Run(1f);
		Assert.Equal(21f, CameraFollowScr.instance.getPos().y);
		Assert.True(st.arHelp.activeSelf);
	}

	[Fact]
	public void Falling_from_stage_10_opens_the_portal_and_the_camera_follows_the_hero()
	{
		Load(10);
		St4Scr st = St4;
		// Standing at (-20, 13) shows the text, block and portal. One second later the hero is at
		// (-27, 18).
		HeroScr.instance.setPlace(-20f, 13f);
		Host.Step();
		Assert.True(st.dopText.activeSelf && st.dopBlock.activeSelf && st.portal.activeSelf);
		Host.Run(1f);
		AssertPlace(-27f, 18f, HeroScr.instance.getPlace());
		// At (-25, 9) the text becomes text0_10 and the block goes. After 4 s the portal has scale
		// 0 and the camera is at (-20, 9).
		HeroScr.instance.setPlace(-25f, 9f);
		Host.Step();
		Assert.Equal(Say("text0_10"), st.dopText.GetComponent<TextMesh>().text);
		Assert.False(st.dopBlock.activeSelf);
		Host.Run(4f);
		Assert.Equal(0f, st.portal.transform.localScale.x);
		AssertPlace(-20f, 9f, CameraFollowScr.instance.getPos());
	}

	[Fact]
	public void Pause_folds_the_frame_and_lowers_the_panel_and_resume_undoes_both()
	{
		Load(0);
		St4Scr st = St4;
		Transform line = st.ram1.transform.GetChild(0);
		// A nonzero velocity, so the pause is seen to zero it.
		HeroScr.instance.getRb().velocity = new Vector2(3f, 3f);
		st.clkPause2();
		Assert.True(HeroScr.instance.blockMove);
		Assert.Equal((0f, 0f, 0f), (HeroScr.instance.getRb().velocity.x, HeroScr.instance.getRb().velocity.y, HeroScr.instance.getRb().gravityScale));
		Host.Step();
		// One step in, the line is 18.5. After 3 s it is 0 and the panel is at -3.6. Resume brings
		// back 19.5 and 0.
		Assert.Equal(18.5f, line.localScale.x);
		Host.Run(3f);
		Assert.Equal((0f, -3.6f), (line.localScale.x, st.pauseGO.transform.localPosition.y));
		st.clkResume2();
		Assert.False(HeroScr.instance.blockMove);
		Assert.Equal(1f, HeroScr.instance.getRb().gravityScale);
		Host.Run(3f);
		Assert.Equal((19.5f, 0f), (line.localScale.x, st.pauseGO.transform.localPosition.y));
	}

	[Fact]
	public void A_save_resumes_each_tutorial_stage_in_its_state()
	{
		Load(7);
		St4Scr st = St4;
		Assert.True(st.obj7Switch[0].activeSelf && st.arHelp.activeSelf && st.ram1.activeSelf);
		Assert.False(st.obj7Switch[1].activeSelf || st.arL.activeSelf);
		Assert.Equal(Say("pretext0_7_3"), Warning);

		// These codes share one layout: camera size 12, and ramka3's child at half ram2's x scale.
		foreach (int code in new[] { 8, 9, 7001 })
		{
			Load(code);
			st = St4;
			Assert.True(st.ramka3.activeSelf && st.acsel.activeSelf);
			Assert.False(st.ram2.activeSelf || st.obj7Switch[1].activeSelf);
			Assert.Equal(12f, Camera.main.orthographicSize);
			Assert.Equal(st.ram2.transform.localScale.x / 2f, st.ramka3.transform.GetChild(0).localPosition.y);
		}
		// Runs after the loop, so this checks the 7001 load.
		Assert.Equal(":)", St4.level1text.getTM().text);

		// Codes 10 and 11 put the help arrow at (-28, 23).
		foreach (int code in new[] { 10, 11 })
		{
			Load(code);
			st = St4;
			AssertPlace(-28f, 23f, st.arHelp.transform.position);
			Assert.True(st.rope.activeSelf && st.acsel.activeSelf);
			Assert.False(st.ram1.activeSelf);
		}
	}

	[Fact]
	public void Going_back_saves_7001_opens_the_door_and_then_swaps_the_frame()
	{
		Load(7);
		St4Scr st = St4;
		// The save becomes 7001 at once, and the rope starts in state 1.
		st.areyougoback();
		Assert.Equal(7001, PlayerPrefs.GetInt("save"));
		Assert.True(st.door.activeSelf && st.anim2.activeSelf && st.rope.activeSelf);
		Assert.Equal(1, st.rope.GetComponent<LikeRopeScr>().state);
		Assert.False(st.lastBlock.activeSelf);
		Assert.Equal((Say("pretext0_7_7"), 1), (Warning, Played(8)));
		// acsel appears at 1.8 s. By 2 s, ramka3 replaces the door and ram2.
		Host.Run(1.8f);
		Assert.True(st.acsel.activeSelf);
		Host.Run(0.2f);
		Assert.False(st.door.activeSelf || st.ram2.activeSelf);
		Assert.True(st.ramka3.activeSelf);
		Assert.Equal(Say("pretext0_7_8"), Warning);
	}
}
