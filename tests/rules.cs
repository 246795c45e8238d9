/*
 * Checks the numbers behind the game's behaviour one topic at a time, using the same launch
 * helpers. The topics are the saved keys and their XOR 77 encoding, per-mode tile ranges, colours
 * and achievements, damage and fever thresholds, play-time accrual, the rating and unlock
 * thresholds, the free-coin countdown, language fallback and grid slots. Several facts set values
 * directly on game or the craft, then run frames and assert what the next update made of them.
 */
using System;
using UnityEngine;
using Xunit;
using static launch;

/// <summary>The rules, edges and error paths behind what the game does, by topic.</summary>
public class rules {
	[Fact]
	public void each_mode_keeps_its_best_under_its_own_key_xor_77 () {
		start ();
		string[] keys = { "bestScore", "bestScore1", "bestScore2", "bestScore3", "bestScore4" };
		// Mode 0 keeps its best under bestScore and mode m under bestScore + m, each starting at
		// 0. In mode 3, 1003 is stored as 1003 ^ 77 = 934.
		for (int m = 0; m < 5; m++) {
			g.setMode (m);
			Assert.Equal (0, g.bestScore);
			g.bestScore = 1000 + m;
			Assert.Equal ((1000 + m) ^ 77, PlayerPrefs.GetInt (keys [m]));
			Assert.Equal (1000 + m, g.bestScore);
		}
		// modeSt reads the saved mode, and an out-of-range 9 falls back to Milkyway.
		PlayerPrefs.SetInt ("mode", 9);
		Assert.Equal (modeEn.Milkyway, g.modeSt);
	}

	[Fact]
	public void each_mode_has_its_wall_ranges_stage_colours_and_clear_achievement () {
		start ();
		g.setMode (1);
		Assert.Equal (new Vector2 (20, 25), g.stageMapTile [0]);
		Assert.Equal (new Vector2 (26, 31), g.stageMapTile [1]);
		Assert.Equal (new Vector2 (46, 61), g.stageMapTile [5]);
		// Stage colours come six per mode, at index 6 × mode + stage: mode 1 stage 2 is 8, and
		// mode 2 stage 5 is 17. Reaching stage 5 sends "c" + 2 × mode, so c2 for mode 1 and c4 for
		// mode 2.
		g.stageSetting (2);
		Assert.Equal (g.stageColorList [8], game.StageColor);
		Assert.Equal (g.stageColorList [8], g.wallBList [1].color);
		g.stageSetting (5);
		Assert.Contains ("c2", board.achievements);
		g.setMode (3);
		Assert.Equal (new Vector2 (81, 84), g.stageMapTile [0]);
		Assert.Equal (new Vector2 (85, 88), g.stageMapTile [1]);
		Assert.Equal (new Vector2 (97, 108), g.stageMapTile [5]);
		// Mode 4 draws every stage from the full range of 0 to 108.
		g.setMode (4);
		Assert.All (g.stageMapTile, t => Assert.Equal (new Vector2 (0, 108), t));
		g.setMode (2);
		Assert.Equal (new Vector2 (39, 44), g.stageMapTile [0]);
		Assert.Equal (new Vector2 (65, 80), g.stageMapTile [5]);
		g.stageSetting (5);
		Assert.Contains ("c4", board.achievements);
		Assert.Equal (g.stageColorList [17], game.StageColor);
	}

	[Fact]
	public void damage_scales_with_air_above_fifty_and_clamps_at_zero_then_takes_one () {
		start ();
		run ();
		// At 90 air the air speed rises to about 1.2, and a 10-point hit then costs 18. With the
		// third argument false, a hit on 5 air stops at 0, and a default hit on 0 air takes it to
		// −1.
		ch.airTimer = 90;
		Host.Run (0.05f);
		Assert.InRange (ch.airSpeed, 1.19f, 1.2f);
		ch.airSpeed = 1.2f;
		ch.airTimer = 90;
		ch.damage (10, false);
		Assert.Equal (72, ch.airTimer, 3);
		ch.airSpeed = 1;
		ch.airTimer = 5;
		ch.damage (10, false, false);
		Assert.Equal (0, ch.airTimer);
		ch.damage (10, false);
		Assert.Equal (-1, ch.airTimer);
	}

	[Fact]
	public void fever_starts_at_99_after_the_drain_locks_steering_at_first_and_ends_once () {
		start ();
		run ();
		// 99.05 drops under 99 within the frame's drain and 99.1 does not, so only the second
		// starts fever.
		ch.airTimer = 99.05f;
		Host.Frame ();
		Assert.False (ch.feverBl);
		ch.airTimer = 99.1f;
		Host.Frame ();
		Assert.True (ch.feverBl);
		// Steering is ignored for the first 0.1 s of fever and works by 0.6 s. Fever is over 2.2 s
		// after the release, with feverTimer expected at −100.
		Host.Touch (0.8f, 0.5f);
		Host.Run (0.1f);
		Assert.Equal (0, ch.transform.eulerAngles.z);
		Host.Run (0.5f);
		Assert.NotEqual (0, ch.transform.eulerAngles.z);
		Host.Release ();
		Host.Run (2.2f);
		Assert.False (ch.feverBl);
		Assert.Equal (-100, ch.feverTimer);
	}

	[Fact]
	public void play_time_accrues_only_in_the_first_35_seconds_of_a_run () {
		start ();
		run ();
		// With 34.9 s of the run already counted, one more second adds only the 0.1 s before 35 to
		// playTimer.
		g.partPlayTimer = 34.9f;
		float before = g.playTimer;
		Host.Run (1);
		Assert.InRange (g.playTimer - before, 0.1f, 0.12f);
	}

	[Fact]
	public void the_rating_popup_needs_a_new_best_over_85000_and_40000_above_the_old () {
		start ();
		// runTo(400) scores 80000, which is under 85000. From an old best of 60000, runTo(475)
		// scores 95000, which is only 35000 higher. Neither opens the popup.
		runTo (400);
		Host.Run (0.6f);
		Assert.False (g.ui_give5.activeSelf);
		Host.Reset ();
		PlayerPrefs.SetInt ("bestScore", 60000 ^ 77);
		start (keepPrefs: true);
		runTo (475);
		Host.Run (0.6f);
		Assert.False (g.ui_give5.activeSelf);
	}

	[Fact]
	public void the_free_coin_countdown_shows_the_time_left_and_loads_the_ad_near_the_end () {
		// The wait is 30 minutes from the stored time, shown as minutes and two-digit seconds, so
		// 12:55 elapsed leaves 17:05. Only the last case, with two seconds left, has the ad
		// loading.
		string[] expected = { "17:05", "17:30", "25:00", "0:02" };
		int[,] elapsed = { { 12, 55 }, { 12, 30 }, { 5, 0 }, { 29, 58 } };
		for (int i = 0; i < expected.Length; i++) {
			Host.Reset ();
			PlayerPrefs.SetString ("sysString", DateTime.Now.AddMinutes (-elapsed [i, 0]).AddSeconds (-elapsed [i, 1]).ToBinary ().ToString ());
			start (keepPrefs: true);
			btc_freeCoin free = at<btc_freeCoin> ("bt_freeCoin");
			Assert.Equal (expected [i], free.tx_timer.text);
			Assert.Equal (i == 3, free.unityAd.isCo);
		}
	}

	[Fact]
	public void stage_names_follow_the_system_language_and_fall_back_to_english () {
		start ();
		// A Japanese system language names mode 0 in Japanese, while mode 2 shows M83. A saved
		// language of 0 overrides the system language with English.
		game.language = SystemLanguage.Japanese;
		g.setMode (0);
		stageNotice notice = g.pop_stageNotice.GetComponent<stageNotice> ();
		Assert.Equal ("天の川銀河", notice.tx_stage.text);
		g.setMode (2);
		Assert.Equal ("M83", notice.tx_stage.text);
		PlayerPrefs.SetInt ("savedLanguage", 0);
		g.setMode (0);
		Assert.Equal ("MILKY WAY", notice.tx_stage.text);
	}

	[Fact]
	public void a_mode_unlocks_only_above_250000_and_selects_itself_only_the_first_time () {
		Host.Reset ();
		// A best of exactly 250000 keeps Triangulum locked and Andromeda at 0%. The switch to
		// Triangulum happens on the first unlock only, so the next opening of the list keeps
		// Milkyway.
		PlayerPrefs.SetInt ("bestScore", 250000);
		start (keepPrefs: true);
		scene.click ("bt_mode");
		Assert.False (at<modeList> ("mode_Triangulum").bt.interactable);
		Assert.Equal ("0%", at<modeList> ("mode_Andromeda").tx_percent.text);
		ui_manager.close ("Mode");
		PlayerPrefs.SetInt ("bestScore", 250001);
		scene.click ("bt_mode");
		Assert.Equal (modeEn.Triangulum, g.modeSt);
		scene.click ("mode_Milkyway");
		ui_manager.close ("Mode");
		scene.click ("bt_mode");
		Assert.Equal (modeEn.Milkyway, g.modeSt);
		Assert.True (at<modeList> ("mode_Triangulum").bt.interactable);
	}

	[Fact]
	public void shuffled_grids_keep_their_slots () {
		start ();
		GameObject a = new GameObject ("grid"), b = new GameObject ("gridNomal");
		for (int i = 0; i < 5; i++) {
			new GameObject ("a" + i).transform.parent = a.transform;
			new GameObject ("b" + i).transform.parent = b.transform;
		}
		// grid pins its first two children at 0 and 100 and shuffles the other three over 250, 400
		// and 550. gridNomal shuffles all five over 133 to 733 in steps of 150. Sorting compares
		// the slots whatever order they land in.
		grid gr = a.AddComponent<grid> ();
		gr.comingSoon = new GameObject ("soon").transform;
		gr.contentsBox = new GameObject ("box", typeof(RectTransform)).GetComponent<RectTransform> ();
		b.AddComponent<gridNomal> ().contentsBox = gr.contentsBox;
		Host.Frame ();
		Assert.Equal (0, a.transform.GetChild (0).localPosition.x);
		Assert.Equal (100, a.transform.GetChild (1).localPosition.x);
		float[] xa = new float[3], xb = new float[5];
		for (int i = 0; i < 3; i++) xa [i] = a.transform.GetChild (i + 2).localPosition.x;
		for (int i = 0; i < 5; i++) xb [i] = b.transform.GetChild (i).localPosition.x;
		Array.Sort (xa);
		Array.Sort (xb);
		Assert.Equal (new float[] { 250, 400, 550 }, xa);
		Assert.Equal (new float[] { 133, 283, 433, 583, 733 }, xb);
	}
}
