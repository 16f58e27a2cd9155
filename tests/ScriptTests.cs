/*
 * Checks the level scripts one at a time. Where a test needs the hero, it loads a checkpoint scene
 * first. It adds the script under test with Add, so its fields are wired before it wakes. It then
 * drives the script by setting Input, sending contact and mouse messages with SendMessage, or
 * running the host for some seconds. Each test asserts on places, colours, sounds, animations and
 * saved prefs. Sounds are counted with Played, which matches clips against the sound bar's list by
 * index.
 */
using UnityEngine;
using Xunit;

/// <summary>The level scripts, each added to the example's scene as a level would hold it.</summary>
public class ScriptTests : SceneTest
{
	[Fact]
	public void The_ending_walks_the_hero_while_held_and_zooms_and_animates_past_x_14()
	{
		Load(0);
		HeroScr.instance.blockMove = true;
		HeroScr.instance.setPlace(0f, 0f);
		// The glow is put on the main camera so the last assertion can see the ending switch it
		// off.
		Camera.main.gameObject.AddComponent<CameraFilterPack_Glow_Glow>();
		EndCkisheScr end = Add<EndCkisheScr>(e =>
		{
			e.gameObject.AddComponent<Animation>();
			e.camf = Camera.main.gameObject;
			e.sr1 = Child(e).AddComponent<SpriteRenderer>();
			e.sr2 = Child(e).AddComponent<SpriteRenderer>();
			// pe starts inactive so that reaching x 9 can be seen to switch it on.
			e.pe = Child(e, false);
		});
		Input.mouseHeld = true;
		Host.Run(1f);
		Assert.Equal(5f, HeroScr.instance.getRb().velocity.x);
		// One second at 5 units a second from x 0 gives about 5. The lower bound of 4.8 leaves
		// room for steps before the velocity takes effect.
		Assert.InRange(HeroScr.instance.getX(), 4.8f, 5f);
		Input.mouseHeld = false;
		Host.Step();
		// Letting go is expected to stop the hero within one step.
		Assert.Equal(0f, HeroScr.instance.getRb().velocity.x);

		// At x 9 the test expects pe to be shown and sr1 at half alpha.
		HeroScr.instance.setPlace(9f, -5f);
		Host.Step();
		Assert.True(end.pe.activeSelf);
		Assert.Equal(0.5f, end.sr1.color.a, 3);
		// Past x 14 the camera is expected to zoom to 10 at once. The animation starts only after
		// a further second, and the glow goes off by then.
		HeroScr.instance.setPlace(14.5f, -5f);
		Host.Step();
		Assert.Equal(10f, Camera.main.orthographicSize);
		Assert.False(end.GetComponent<Animation>().isPlaying);
		Host.Run(1f);
		Assert.True(end.GetComponent<Animation>().isPlaying);
		Assert.False(Camera.main.GetComponent<CameraFilterPack_Glow_Glow>().enabled);
	}

	[Fact]
	public void Level_music_is_the_last_entry_not_above_the_code_and_its_pitch_is_reset_on_leaving()
	{
		AudioClip[] clips = { new AudioClip(), new AudioClip(), new AudioClip() };
		Load(34001);
		// At code 34001 the last entry of {0, 12, 34001} not above the code is index 2, so
		// clips[2] plays at pitch 0.5.
		Add<setMusicOLevelScr>(m => (m.fromLevel, m.music, m.pitch) = (new[] { 0, 12, 34001 }, clips, 0.5f));
		Host.Step();
		Assert.Same(clips[2], Music.clip);
		Assert.True(Music.isPlaying);
		Assert.Equal(0.5f, Music.pitch);
		// Restarting is expected to set the pitch back to 1 within one step.
		StoryScr.instance.restart();
		Host.Step();
		Assert.Equal(1f, Music.pitch);

		Load(5);
		// At code 5 only the entry 0 is not above it, so clips[0] plays.
		Add<setMusicOLevelScr>(m => (m.fromLevel, m.music) = (new[] { 0, 12, 34001 }, clips));
		Host.Step();
		Assert.Same(clips[0], Music.clip);
		// With {0, 3} the last entry not above 5 is 3, whose clip is null. The later script is
		// expected to leave the music clip null.
		Add<setMusicOLevelScr>(m => (m.fromLevel, m.music) = (new[] { 0, 3 }, new[] { clips[0], null }));
		Host.Step();
		Assert.Null(Music.clip);
	}

	[Fact]
	public void A_story_wall_hides_by_maxLevel_flag70_and_chlvl_and_shows_its_child_on_touch()
	{
		// With maxLevel at 7, the walls below are each expected to hide or stay according to their
		// flags and chlvl.
		PlayerPrefs.SetInt("maxLevel", 7);
		Assert.False(Add<StoryWallScr>(w => (w.flag, w.chlvl) = (true, 100)).gameObject.activeSelf);
		MyConst.nowLevel = 70;
		// With nowLevel 70, a flag2 wall hides until flag70 is set, and a chlvl 70 wall hides
		// regardless.
		Assert.False(Add<StoryWallScr>(w => (w.flag2, w.chlvl) = (true, 100)).gameObject.activeSelf);
		MyConst.flag70 = true;
		Assert.True(Add<StoryWallScr>(w => (w.flag2, w.chlvl) = (true, 100)).gameObject.activeSelf);
		Assert.False(Add<StoryWallScr>(w => w.chlvl = 70).gameObject.activeSelf);

		StoryWallScr wall = Add<StoryWallScr>(w => { w.chlvl = 100; Child(w, false); });
		GameObject player = new GameObject("player") { tag = "Player" };
		// A contact from an object not tagged Player leaves the hidden child off. The contact from
		// the Player-tagged object shows it.
		wall.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("box")));
		Assert.False(wall.transform.GetChild(0).gameObject.activeSelf);
		wall.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(player));
		Assert.True(wall.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void A_light_trigger_fires_once_until_refreshed()
	{
		Load(0);
		// The light child starts hidden at (1, 1), the place that refresh is expected to restore.
		SvetTriggerScr svet = Add<SvetTriggerScr>(s => Child(s, false).transform.position = new Vector3(1f, 1f));
		GameObject light = svet.transform.GetChild(0).gameObject;
		svet.gameObject.SendMessage("OnTriggerEnter2D", Player);
		// The second entry adds nothing: sound 10 plays once and the light stays on.
		svet.gameObject.SendMessage("OnTriggerEnter2D", Player);
		Assert.Equal(1, Played(10));
		Assert.True(light.activeSelf);
		light.transform.position = new Vector3(5f, 5f);
		// refresh is expected to hide the light and put it back at (1, 1) after it was moved to
		// (5, 5).
		svet.refresh();
		Assert.False(light.activeSelf);
		AssertPlace(1f, 1f, light.transform.position);
		svet.gameObject.SendMessage("OnTriggerEnter2D", Player);
		Assert.Equal(2, Played(10));
		// With sound off, an entry still lights the light but plays nothing, so the count stays at
		// 2.
		MyConst.isSound = false;
		svet.refresh();
		svet.gameObject.SendMessage("OnTriggerEnter2D", Player);
		Assert.Equal(2, Played(10));
		Assert.True(light.activeSelf);
	}

	[Fact]
	public void A_teleport_moves_the_hero_and_from_the_second_entry_left_of_x_20_tells_the_part()
	{
		Load(0);
		RecordingPart part = Add<RecordingPart>();
		// near sits at x 10 and sends the hero to x 3. far sits at x 25, right of x 20, and keeps
		// its default target.
		TelStScr near = Add<TelStScr>(t => (t.transform.position, t.new_place) = (new Vector3(10f, 0f), new Vector2(3f, 0f)));
		TelStScr far = Add<TelStScr>(t => t.transform.position = new Vector3(25f, 0f));
		near.gameObject.SendMessage("OnTriggerEnter2D", Player);
		Assert.Equal(3f, HeroScr.instance.getX());
		Assert.Equal(1, Played(9));
		// The first entry moves the hero and plays sound 9 but does not tell the part.
		Assert.Empty(part.did);
		near.gameObject.SendMessage("OnTriggerEnter2D", Player);
		near.gameObject.SendMessage("OnTriggerEnter2D", Player);
		// Each later entry at near calls doThis(3) on the part once.
		Assert.Equal(new[] { 3, 3 }, part.did);
		far.gameObject.SendMessage("OnTriggerEnter2D", Player);
		far.gameObject.SendMessage("OnTriggerEnter2D", Player);
		// Entries at far, right of x 20, add nothing to the part.
		Assert.Equal(2, part.did.Count);
	}

	[Fact]
	public void A_text_keeps_15_units_ahead_of_the_hero_only_at_his_height()
	{
		Load(0);
		TextShowScr near = Add<TextShowScr>(t => t.transform.position = new Vector3(0f, 1f));
		TextShowScr far = Add<TextShowScr>(t => t.transform.position = new Vector3(0f, 2f));
		Host.Step();
		// The text at y 1 is expected to jump to x 6.5 after one step. The one at y 2 stays where
		// it was.
		AssertPlace(6.5f, 1f, near.transform.position);
		AssertPlace(0f, 2f, far.transform.position);
	}

	[Fact]
	public void A_pressed_collider_is_a_trigger_until_released()
	{
		// The collider is added in setUp so it exists when the script wakes.
		TouchInTrigerScr touch = Add<TouchInTrigerScr>(t => t.gameObject.AddComponent<Collider2D>());
		touch.gameObject.SendMessage("OnMouseDown");
		Assert.True(touch.GetComponent<Collider2D>().isTrigger);
		touch.gameObject.SendMessage("OnMouseUp");
		Assert.False(touch.GetComponent<Collider2D>().isTrigger);
	}

	/// <summary>
	/// Children 0 and 1 are active, and child 1 is the cap checked below. boom starts inactive and
	/// is taken out of the button's hierarchy.
	/// </summary>
	private static TouchThisButtonScr Button(int chlvl, StoryWallScr wall) => Add<TouchThisButtonScr>(b =>
	{
		b.gameObject.AddComponent<AudioSource>();
		Child(b);
		Child(b);
		(b.ds, b.boom, b.chlvl) = (wall, Child(b, false), chlvl);
		b.boom.transform.SetParent(null);
	});

	[Fact]
	public void A_button_opens_its_wall_once_and_a_chlvl_4_button_waits_on_code_3_for_the_hero()
	{
		Load(0);
		StoryWallScr wall = Add<StoryWallScr>(w => w.chlvl = 100);
		TouchThisButtonScr button = Button(100, wall);
		Transform cap = button.transform.GetChild(1);
		button.gameObject.SendMessage("OnMouseDown");
		Assert.False(wall.gameObject.activeSelf);
		// Pressing opens the wall at once and sinks the cap by 0.1. Releasing lifts it back, shows
		// boom and hides the button.
		Assert.Equal(-0.1f, cap.localPosition.y, 4);
		button.gameObject.SendMessage("OnMouseUp");
		Assert.Equal(0f, cap.localPosition.y);
		Assert.True(button.boom.activeSelf);
		Assert.False(button.gameObject.activeSelf);

		Load(3);
		RecordingPart part = Add<RecordingPart>();
		wall = Add<StoryWallScr>(w => w.chlvl = 100);
		// At code 3, a chlvl 4 button pressed before the hero reaches (49, 0.3) leaves the wall
		// standing.
		button = Button(4, wall);
		Host.Step();
		button.gameObject.SendMessage("OnMouseDown");
		Assert.True(wall.gameObject.activeSelf);
		HeroScr.instance.setPlace(49f, 0.3f);
		Host.Step();
		button.gameObject.SendMessage("OnMouseDown");
		button.gameObject.SendMessage("OnMouseUp");
		Assert.False(wall.gameObject.activeSelf);
		// Once the hero is there, pressing and releasing opens the wall and calls doThis(1) on the
		// part.
		Assert.Equal(new[] { 1 }, part.did);
	}

	[Fact]
	public void A_tunnel_fades_out_while_the_hero_is_in_and_back_after_stopping_at_its_bounds()
	{
		Load(0);
		// The tunnel's alpha is expected to move 1 per second toward 0 while the hero is inside,
		// and back toward 1 once he leaves.
		TunelShowScr tunnel = Add<TunelShowScr>(t => t.gameObject.AddComponent<SpriteRenderer>());
		SpriteRenderer sr = tunnel.GetComponent<SpriteRenderer>();
		tunnel.gameObject.SendMessage("OnTriggerEnter2D", Player);
		Host.Run(0.5f);
		Assert.Equal(0.5f, sr.color.a, 3);
		Host.Run(1f);
		// After 1.5 seconds the alpha has passed the bound, and it is held at 0 rather than going
		// negative.
		Assert.Equal(0f, sr.color.a);
		tunnel.gameObject.SendMessage("OnTriggerExit2D", Player);
		Host.Run(1.5f);
		// After leaving, 1.5 seconds carries the alpha from 0 to its upper bound of 1, where it
		// stops.
		Assert.Equal(1f, sr.color.a);
	}

	/// <summary>
	/// restart and boom start hidden, sound starts shown, and one rotator is attached so that its
	/// disabling can be checked.
	/// </summary>
	private static agregatScr Machine() => Add<agregatScr>(a =>
	{
		a.gameObject.AddComponent<Animator>();
		a.lts = Child(a).AddComponent<LocTextScr>();
		a.lts.gameObject.AddComponent<TextMesh>();
		(a.restart, a.boom, a.sound) = (Child(a, false), Child(a, false), Child(a));
		a.rs = new[] { Child(a).AddComponent<RotationMovingScr>() };
	});

	[Fact]
	public void The_machine_breaks_on_the_player_or_the_helper_and_only_the_helper_saves_it_broken()
	{
		Load(0);
		agregatScr machine = Machine();
		machine.OnTriggerEnter2D(Player);
		Assert.Equal(Say("text1_50"), machine.lts.getTM().text);
		Assert.True(machine.boom.activeSelf);
		Host.Run(1f);
		// One second after the player breaks the machine, the hero is expected at (-40, -2) and
		// the break animation to have played once.
		AssertPlace(-40f, -2f, HeroScr.instance.getPlace());
		Assert.Equal(new[] { "agregatRazval" }, machine.GetComponent<Animator>().played);
		Host.Run(3f);
		Assert.Equal(Say("text1_51"), machine.lts.getTM().text);
		Assert.True(machine.restart.activeSelf);
		Assert.False(machine.sound.activeSelf);
		Host.Run(5f);
		// The player's break never saves, so the agregat pref stays 0.
		Assert.False(machine.rs[0].enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("agregat"));

		machine = Machine();
		// A collider named help2body counts as the helper. Its break saves agregat as 1 and leaves
		// restart hidden.
		machine.OnTriggerEnter2D(new GameObject("help2body").AddComponent<Collider2D>());
		Host.Run(1f);
		Assert.Equal(1, PlayerPrefs.GetInt("agregat"));
		Assert.False(machine.restart.activeSelf);

		// With agregat saved, a new machine is expected to wake already broken, with the animation
		// played and its sound hidden.
		machine = Machine();
		Assert.Equal(new[] { "agregatRazval" }, machine.GetComponent<Animator>().played);
		Assert.False(machine.sound.activeSelf);
	}

	[Fact]
	public void A_cloud_drifts_at_half_the_speed_of_a_body_on_it()
	{
		cloudsScr cloud = Add<cloudsScr>(c => c.gameObject.AddComponent<Rigidbody2D>());
		Rigidbody2D body = new GameObject("body").AddComponent<Rigidbody2D>();
		body.velocity = new Vector2(4f, 2f);
		cloud.gameObject.SendMessage("OnTriggerStay2D", body.gameObject.AddComponent<Collider2D>());
		// A body moving at (4, 2) on the cloud gives the cloud half of it, (2, 1).
		AssertPlace(2f, 1f, cloud.GetComponent<Rigidbody2D>().velocity);
	}
}
