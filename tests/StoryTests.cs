/*
 * Drives StoryScr through its checkpoint codes. Each test loads a scene at a code with Load, then
 * checks where the hero and camera land and which parts and controls are active. It also checks
 * what is saved to PlayerPrefs and when an ad is asked for. Five-digit codes such as 24001 are
 * read as lying between their base code and the next one, between 24 and 25 here. The saving and
 * comparison tests rely on that order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>StoryScr: checkpoints, saving, skipping, death, the timer and the parts.</summary>
public class StoryTests : SceneTest
{
	[Fact]
	public void A_checkpoint_places_hero_and_camera_sets_the_controls_and_runs_its_loader()
	{
		Load(9);
		AssertPlace(-20f, 18f, HeroScr.instance.getPlace());
		AssertPlace(-20f, 0f, Camera.main.transform.position);
		Assert.True(StoryUIscr.instance.states[2].activeSelf);
		Assert.False(StoryUIscr.instance.states[0].activeSelf);
		Assert.Equal(Say("text0_9"), Warning);

		// Code 20 also turns the hero 90 degrees and points gravity sideways, to (20, 0).
		Load(20);
		AssertPlace(77f, 11.5f, HeroScr.instance.getPlace());
		AssertPlace(87f, 13.5f, Camera.main.transform.position);
		Assert.Equal(90f, HeroScr.instance.transform.eulerAngles.z);
		AssertPlace(20f, 0f, Physics2D.gravity);
	}

	[Fact]
	public void Sub_codes_loaders_of_parts_the_type_code_and_unknown_codes()
	{
		Load(24001);
		Assert.True(Part("part24").activeSelf);
		Assert.False(StoryScr.instance.parts[0].activeSelf);
		AssertPlace(91f, 47f, HeroScr.instance.getPlace());

		// Code 38 has no part of its own here; it is expected to use part36 with door38 hidden.
		Load(38);
		Assert.True(Part("part36").activeSelf);
		Assert.False(Part("part36").transform.Find("door38").gameObject.activeSelf);

		Load(77);
		Assert.True(HeroScr.instance.types[3].activeSelf);
		Assert.False(HeroScr.instance.types[0].activeSelf);
		AssertPlace(0f, 0f, HeroScr.instance.getPlace());

		// Code 99 is expected to land in part41 at (132.2, -2.2).
		Load(99);
		Assert.True(Part("part41").activeSelf);
		AssertPlace(132.2f, -2.2f, HeroScr.instance.getPlace());
	}

	[Fact]
	public void Code_70_picks_its_part_by_chapter_flag70_and_donate_door()
	{
		// Code 70 in scene 5 goes to part48 with a zoom of 10 when flag70 is set, and to part70
		// with control state 2 when it is not.
		MyConst.flag70 = true;
		Load(70, 5);
		Assert.True(Part("part48").activeSelf);
		Assert.False(Part("part70").activeSelf);
		Assert.Equal(10f, Camera.main.orthographicSize);

		MyConst.flag70 = false;
		Load(70, 5);
		Assert.True(Part("part70").activeSelf);
		Assert.True(StoryUIscr.instance.states[2].activeSelf);

		// In scene 2, donate_door 1 places the hero at (60, 2) and is reset to 0, so the next load
		// gives the other place.
		MyConst.donate_door = 1;
		Load(70, 2);
		AssertPlace(60f, 2f, HeroScr.instance.getPlace());
		Assert.Equal(0, MyConst.donate_door);
		Load(70, 2);
		AssertPlace(-31.3f, 39.7f, HeroScr.instance.getPlace());
	}

	[Fact]
	public void Code_14_wakes_its_part_which_is_then_told_to_act()
	{
		RecordingPart part = null;
		// The recording part is attached in sceneLoaded so it is in place before the story acts on
		// part 1, and is expected to receive doThis(0).
		SceneManager.sceneLoaded += (s, m) => part = Object.FindObjectOfType<StoryScr>().parts[1].AddComponent<RecordingPart>();
		Load(14);
		Assert.True(StoryScr.instance.parts[1].activeSelf);
		Assert.Same(part, partScr.instance);
		Assert.Equal(new[] { 0 }, part.did);
	}

	[Fact]
	public void Saving_keeps_the_highest_checkpoint_with_sub_codes_between_codes()
	{
		Load(0);
		StoryScr story = StoryScr.instance;
		story.save(24);
		story.save(24001);
		Assert.Equal(24001, PlayerPrefs.GetInt("maxLevel"));
		// A lower code changes save and nowLevel but not maxLevel. Code 25 does raise it, since
		// 24001 lies below 25.
		story.save(10);
		Assert.Equal(24001, PlayerPrefs.GetInt("maxLevel"));
		Assert.Equal(10, PlayerPrefs.GetInt("save"));
		Assert.Equal(10, MyConst.nowLevel);
		story.save(25);
		Assert.Equal(25, PlayerPrefs.GetInt("maxLevel"));
	}

	[Fact]
	public void An_ad_comes_after_waitForAd_saves_once_adTime_has_passed_and_never_for_donors()
	{
		MyConst.waitForAd = 2;
		MyConst.addForAd = 60f;
		Load(0);
		StoryScr story = StoryScr.instance;
		int asked = MyAdsScr.instance.asked;
		story.save(1);
		Assert.Equal(asked, MyAdsScr.instance.asked);
		story.save(2);
		// The second save reaches waitForAd 2, so it asks for an ad and sets adTime to now plus
		// 60.
		Assert.Equal(asked + 1, MyAdsScr.instance.asked);
		Assert.Equal(Time.time + 60f, MyConst.adTime);
		story.save(3);
		story.save(4);
		// Saves 3 and 4 come before adTime passes, so no ad is asked for.
		Assert.Equal(asked + 1, MyAdsScr.instance.asked);
		Host.Run(61f);
		story.save(5);
		Assert.Equal(asked + 2, MyAdsScr.instance.asked);
		Host.Run(61f);
		story.save(6);
		// Save 6 is the first save after the ad at save 5, so it falls short of waitForAd 2 even
		// though the time has passed.
		Assert.Equal(asked + 2, MyAdsScr.instance.asked);

		PlayerPrefs.SetInt("donate", 1);
		story.save(7);
		story.save(8);
		Assert.Equal(asked + 2, MyAdsScr.instance.asked);
	}

	[Fact]
	public void Code_comparisons_read_sub_codes_between_their_code_and_the_next()
	{
		Load(0);
		StoryScr story = StoryScr.instance;
		Assert.True(story.moreThan(24001, 24));
		Assert.False(story.moreThan(24001, 25));
		Assert.False(story.moreThan(24, 24));
		story.nowLevel = 24001;
		Assert.True(story.moreThan(24));
		Assert.False(story.moreThan(25));
		// moreThanOrEq reads MyConst.nowLevel: 7001 counts as at least 7 but not as at least 12.
		MyConst.nowLevel = 7001;
		Assert.False(story.moreThanOrEq(12));
		Assert.True(story.moreThanOrEq(7));
		MyConst.nowLevel = 12;
		Assert.True(story.moreThanOrEq(12));
	}

	[Fact]
	public void Skipping_follows_the_chains_and_loads_the_scene_for_the_next_code()
	{
		Load(0);
		// Each pair is a code and the code a skip leads to, with the scene name that holds it. The
		// two steps let the queued load happen and the new scene run its first frame. The time
		// scale is expected back at 1.
		foreach ((int from, int to, string scene) in new[] { (7, 7001, "chapter0"), (7001, 8, "chapter0"), (33, 33001, "chapter1"), (11, 12, "chapter1"), (33001, 33002, "chapter1"), (33005, 36, "chapter2"), (40001, 41, "chapter2"), (45, 46, "chapter3") })
		{
			MyConst.nowLevel = from;
			Time.timeScale = 0.5f;
			StoryScr.instance.goSkip();
			Host.Step();
			Host.Step();
			Assert.Equal(to, MyConst.nowLevel);
			Assert.Equal(to, StoryScr.instance.nowLevel);
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
			Assert.Equal(1f, Time.timeScale);
		}
	}

	[Fact]
	public void A_death_leaves_a_corpse_where_the_hero_fell_and_respawns_him()
	{
		Load(0);
		StoryScr story = StoryScr.instance;
		HeroScr.instance.setPlace(5f, 2f);
		story.heroDie(Vector2.zero);
		Assert.True(story.corpse.activeSelf);
		AssertPlace(5f, 2f, story.corpse.transform.position);
		Assert.Equal(0f, story.corpse.transform.eulerAngles.z);
		AssertPlace(0f, 0f, HeroScr.instance.getPlace());

		// Once the corpse is hidden, a second death does not show it again.
		story.corpse.SetActive(false);
		story.heroDie(Vector2.zero);
		Assert.False(story.corpse.activeSelf);

		// With the hero at angle 1, the corpse is expected to be turned 90 degrees.
		HeroScr.instance.setAngle(1);
		HeroScr.instance.setPlace(3f, 1f);
		story.heroDie(Vector2.zero);
		Assert.Equal(90f, story.corpse.transform.eulerAngles.z);
	}

	[Fact]
	public void The_play_timer_survives_a_reload_and_saveTime_keeps_it()
	{
		Load(0);
		Host.Run(1f);
		float played = StoryScr.myTimer;
		Assert.True(played >= 1f);
		StoryScr.instance.restart();
		Host.Step();
		Host.Step();
		// The timer is static and must not fall back across the reload.
		Assert.True(StoryScr.myTimer >= played);
		StoryScr.instance.saveTime();
		Assert.Equal(StoryScr.myTimer, MyConst.endTime);
	}

	[Fact]
	public void Parts_are_swapped_saved_and_the_chapter_restarted_or_left()
	{
		Load(0);
		Assert.Same(StoryScr.instance.parts[0].GetComponent<partScr>(), partScr.instance);
		StoryScr.instance.activ(24);
		Assert.Same(Part("part24").GetComponent<partScr>(), partScr.instance);
		StoryScr.instance.fastAct(25);
		Assert.Equal(25, PlayerPrefs.GetInt("save"));
		Assert.False(Part("part24").activeSelf);
		Assert.True(Part("part25").activeSelf);
		StoryScr.instance.disActiv(25);
		Assert.False(Part("part25").activeSelf);

		// nextChapter loads build index 3, and a restart there reloads the same index.
		StoryScr.instance.nextChapter();
		Host.Step();
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		StoryScr.instance.restart();
		Host.Step();
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
	}
}
