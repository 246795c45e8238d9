/*
 * Plays the game end to end through the helpers imported from launch. Each fact calls start to
 * rebuild the scene on a fresh engine, and most then call run to tap the craft into flight. From
 * there a fact drives frames, touches and contacts through Host and checks the state left on game,
 * the craft, PlayerPrefs and the service singletons. A fact that calls start again with keepPrefs
 * checks what survives a relaunch through PlayerPrefs. Touches are fractions of screen width and
 * height, and bests and coins are stored XORed with 77, so those asserts compare against value ^
 * 77.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static launch;

/// <summary>What the game does, each played once through the scene the example builds.</summary>
public class jobs {
	/// <summary>
	/// The tutorial flies itself: with no touch, one second lifts the craft past y 5. Ending it
	/// puts the craft back at y 0, and the relaunch over the kept PlayerPrefs lands straight on the
	/// ready screen even with tutDone false.
	/// </summary>
	[Fact]
	public void first_launch_shows_the_tutorial_on_autopilot_and_the_next_launch_skips_it () {
		start (tutDone: false);
		Assert.Equal (gameEn.tut, g.gameSt);
		Assert.True (g.ui_tut.activeSelf);
		Host.Run (1);
		Assert.True (ch.transform.position.y > 5);
		Assert.True (scene.click ("bt_tutEnd"));
		Assert.Equal (gameEn.ready, g.gameSt);
		Assert.True (g.ui_ready.activeSelf);
		Assert.Equal (0, ch.transform.position.y);
		start (tutDone: false, keepPrefs: true);
		Assert.Equal (gameEn.ready, g.gameSt);
	}

	[Fact]
	public void a_touch_low_on_the_screen_starts_the_run_and_a_higher_one_does_not () {
		// A tap at half height is too high to start anything, while 0.3 is low enough and switches
		// both the game to play and the craft's control to fly.
		start ();
		Host.Touch (0.5f, 0.5f);
		Host.Frame ();
		Assert.Equal (gameEn.ready, g.gameSt);
		Host.Touch (0.5f, 0.3f);
		Host.Frame ();
		Assert.Equal (gameEn.play, g.gameSt);
		Assert.Equal (ctrlEn.fly, ch.ctrlSt);
	}

	[Fact]
	public void the_score_follows_the_height_and_stages_advance_to_the_clear () {
		start ();
		run ();
		Host.Run (1);
		// Score counts whole half-units of height times 100: at y 10.6, floor(21.2) = 21 gives
		// 2100, so passing 2000 needs more than y 10.5 after one second.
		int score = Mathf.FloorToInt (ch.transform.position.y * 2) * 100;
		Assert.True (score > 2000);
		// The label is the percent and then the score, with the percent being score / 2500 in
		// integer division, so 2100 shows as "0% 2100".
		Assert.Equal ((score / 2500) + "% " + score, g.score_tx.text);
		Text notice = g.pop_stageNotice.GetComponent<stageNotice> ().tx_stage;
		// y 260 scores floor(520) × 100 = 52000, and one frame there moves the game to stage 2,
		// whose colour is index 1 and is applied to the wall renderers too.
		ch.transform.position = new Vector3 (0, 260, 0);
		Host.Frame ();
		Assert.Equal ("2", notice.text);
		Assert.Equal (g.stageColorList [1], game.StageColor);
		Assert.Equal (g.stageColorList [1], g.wallBList [0].color);
		// y 1260 scores 252000, and 252000 / 2500 = 100.8 truncates to 100: the notice reads "100%
		// CLEAR" and mode 0's clear achievement c0 is sent.
		ch.transform.position = new Vector3 (0, 1260, 0);
		Host.Run (0.1f);
		Assert.Equal ("100% CLEAR", notice.text);
		Assert.StartsWith ("100% 252", g.score_tx.text);
		Assert.Contains ("c0", board.achievements);
	}

	[Fact]
	public void the_right_half_turns_clockwise_the_left_half_counter_clockwise_and_the_top_not_at_all () {
		start ();
		run ();
		Host.Touch (0.8f, 0.5f);
		Host.Run (0.1f);
		// Euler angles read back in the range 0 to 360, so the right half's clockwise turn of 30°
		// shows as 330.
		Assert.Equal (330, ch.transform.eulerAngles.z, 2);
		// Zeroing the heading between touches makes each check start from the same angle.
		ch.transform.eulerAngles = Vector3.zero;
		Host.Touch (0.2f, 0.5f);
		Host.Run (0.1f);
		Assert.Equal (30, ch.transform.eulerAngles.z, 2);
		ch.transform.eulerAngles = Vector3.zero;
		// A touch at 0.95 of the height falls in the band that steers neither way.
		Host.Touch (0.8f, 0.95f);
		Host.Run (0.1f);
		Assert.Equal (0, ch.transform.eulerAngles.z);
	}

	[Fact]
	public void air_drains_and_the_run_ends_with_the_best_saved_and_sent () {
		start ();
		run ();
		Host.Run (1);
		// After one second of flight the air timer is expected near 46; twelve more seconds run it
		// out, which ends the run.
		Assert.InRange (ch.airTimer, 45.5f, 46.5f);
		Host.Run (12);
		Assert.Equal (gameEn.gameOver, g.gameSt);
		int best = g.score;
		ui_result res = g.ui_result.GetComponent<ui_result> ();
		Assert.True (g.ui_result.activeSelf);
		Assert.Equal (best.ToString (), res.tx_score.text);
		Assert.Equal (best.ToString (), res.tx_best.text);
		// The best is stored XORed with 77, so a best of 2000 is saved as 1949, and the same best
		// goes to leaderboard lb0.
		Assert.Equal (best ^ 77, PlayerPrefs.GetInt ("bestScore"));
		Assert.Equal (best, board.scores ["lb0"]);
		scene.click ("bt_restart");
		run ();
		// Moving the craft 21 units sideways ends the second run in one frame. Its score is below
		// the first, so the result screen shows the new score against the unchanged best.
		ch.transform.position = new Vector3 (21, 0, 0);
		Host.Frame ();
		Assert.Equal (gameEn.gameOver, g.gameSt);
		Assert.Equal (g.score.ToString (), res.tx_score.text);
		Assert.Equal (best.ToString (), res.tx_best.text);
	}

	[Fact]
	public void restart_clears_the_map_returns_the_pool_docks_the_craft_and_shows_an_ad () {
		start ();
		run ();
		// Three seconds of play builds map chunks and pooled objects, which gives the restart
		// something to clear.
		Host.Run (3);
		// Past 50000 points, so the run ends in stage 2.
		ch.transform.position += new Vector3 (0, 300, 0);
		Host.Frame ();
		die ();
		Assert.NotEmpty (GameObject.FindGameObjectsWithTag ("map"));
		Assert.True (scene.click ("bt_restart"));
		Assert.Equal (gameEn.ready, g.gameSt);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("map"));
		for (int i = 0; i < g.poolBox.childCount; i++) Assert.False (g.poolBox.GetChild (i).gameObject.activeSelf);
		// Restart returns the craft to the origin in the rot control state that docking also
		// gives.
		Assert.Equal (Vector3.zero, ch.transform.position);
		Assert.Equal (ctrlEn.rot, ch.ctrlSt);
		// ad_manager counts a show only after a load, so one show here means an ad was loaded
		// before the restart asked for it.
		Assert.Equal (1, ad_manager.instance.shown);
		// The ready screen stays on the first stage.
		Host.Frame ();
		Assert.Equal (0, g.score);
		Assert.Equal (g.stageColorList [0], game.StageColor);
	}

	[Fact]
	public void the_map_is_made_ahead_of_the_camera_and_goes_away_below_it () {
		start ();
		run ();
		Host.Run (3);
		float camY = g.cam.transform.position.y;
		GameObject[] maps = GameObject.FindGameObjectsWithTag ("map");
		Assert.Contains (maps, m => m.transform.position.y > camY);
		// Chunk names are "map", an index and the clone suffix. In "map12(Clone)" the '(' is at 5,
		// so Substring(3, 2) yields 12. In stage 0 of mode 0 the index must fall within 0 to 5.
		Assert.All (maps, m => Assert.InRange (int.Parse (m.name.Substring (3, m.name.IndexOf ('(') - 3)), 0, 5));
		Transform pool = g.poolBox;
		Assert.Contains (Enumerable.Range (0, pool.childCount), i => pool.GetChild (i).name == "planet" && pool.GetChild (i).gameObject.activeSelf);
		Assert.Contains (Enumerable.Range (0, pool.childCount), i => pool.GetChild (i).name == "coin" && pool.GetChild (i).gameObject.activeSelf);
		// A chunk 24 units under the camera is expected to be disabled within one frame.
		maps [0].transform.position = new Vector3 (0, camY - 24, 0);
		Host.Frame ();
		Assert.False (maps [0].activeInHierarchy);
		// Zeroing the rocket counter and climbing 30 units makes a following frame place an
		// item_rocket, after which the counter is expected back between 30 and 39.
		g.countItemRocket = 0;
		ch.transform.position += new Vector3 (0, 30, 0);
		for (int i = 0; i < 5 && GameObject.Find ("item_rocket") == null; i++) Host.Frame ();
		Assert.NotNull (GameObject.Find ("item_rocket"));
		Assert.InRange (g.countItemRocket, 30, 39);
		// Narrowing stage 0's tile range to (4, 4) forces makeWall to pick chunk 4, which places
		// two enemies between y 500 and 510.
		g.stageMapTile [0] = new Vector2 (4, 4);
		g.makeWall (500);
		Assert.NotNull (GameObject.Find ("map4(Clone)"));
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("enemy").Count (e => e.transform.position.y >= 500 && e.transform.position.y <= 510));
	}

	[Fact]
	public void planets_heal_and_shrink_with_a_warning_edge_and_the_core_slows_and_pushes () {
		start ();
		run ();
		GameObject p = pooled ("planet", ch.transform.position);
		planet pl = p.GetComponent<planet> ();
		drawCircle dc = p.GetComponent<drawCircle> ();
		GameObject inner = child (p, "inner").gameObject;
		float r = pl.maxDistance;
		// The inner core's collider radius is a tenth of the field's reach.
		Assert.Equal (r * 0.1f, inner.GetComponent<CircleCollider2D> ().radius, 4);
		ch.airTimer = 30;
		// Each contact with the field adds 0.45 air, shrinks maxDistance by 0.03 and turns the
		// ring green. The ring sprite's scale follows as half of maxDistance, so 3 → 2.97 gives
		// 1.485.
		Host.Contact (ch.gameObject, p);
		Assert.Equal (30.45f, ch.airTimer, 3);
		Assert.Equal (r - 0.03f, pl.maxDistance, 4);
		Assert.Equal ((r - 0.03f) * 0.5f, dc.sprite.transform.localScale.x, 4);
		Assert.Equal (new Color (0.5f, 1, 0.3f, 0.7f), dc.sprite.color);
		// Being 0.5 inside the edge counts as the warning band, which turns the ring yellow.
		ch.transform.position = p.transform.position + new Vector3 (r - 0.5f, 0, 0);
		Rigidbody2D rb = ch.GetComponent<Rigidbody2D> ();
		float vx = rb.velocity.x;
		Host.Contact (ch.gameObject, p);
		Assert.Equal (new Color (1, 1, 0, 0.7f), dc.sprite.color);
		// The field pulls the craft back toward the centre.
		Assert.True (rb.velocity.x < vx);
		// A hit on the core scales the velocity by 0.8, so 2 becomes 1.6.
		rb.velocity = new Vector2 (0, 2);
		Host.Contact (ch.gameObject, inner);
		Assert.Equal (1.6f, rb.velocity.y, 4);
		// The push needs the planet's pull still on when the core updates.
		ch.gravityTimer = 1;
		Host.Frame ();
		Assert.True (rb.velocity.x > 0);
		// 0.2 s after the last contact the ring fades back to faint white.
		Host.Run (0.2f);
		Assert.Equal (new Color (1, 1, 1, 0.2f), dc.sprite.color);
	}

	[Fact]
	public void fever_fills_air_speeds_up_smashes_walls_blocks_damage_and_ends_at_fifty () {
		start ();
		run ();
		// 99.1 still starts fever after one frame's drain, and the start refills air to exactly
		// 100.
		ch.airTimer = 99.1f;
		Host.Frame ();
		Assert.True (ch.feverBl);
		Assert.Equal (100, ch.airTimer);
		// The fever bar's renderer switches on one frame after fever starts.
		Host.Frame ();
		Assert.True (GameObject.Find ("feverBar").GetComponent<SpriteRenderer> ().enabled);
		float y = ch.transform.position.y;
		Host.Run (0.1f);
		// Climbing more than 2.26 units in 0.1 s is the fever speed.
		Assert.True (ch.transform.position.y - y > 2.26f);
		// Damage taken during fever leaves the air at 100.
		ch.damage (10, true);
		Assert.Equal (100, ch.airTimer);
		GameObject c = chunk (3);
		// Fever smashes a plain wall by retagging it destroy, while a wallB keeps its tag.
		Host.Contact (ch.gameObject, child (c, "wall").gameObject);
		Host.Contact (ch.gameObject, child (c, "wallB").gameObject);
		Assert.Equal ("destroy", child (c, "wall").tag);
		Assert.Equal ("wallB", child (c, "wallB").tag);
		// 2.7 s later fever is over and the air is left just under 50.
		Host.Run (2.7f);
		Assert.False (ch.feverBl);
		Assert.InRange (ch.airTimer, 49.5f, 50);
		// A rocket item restarts fever and is returned to the pool on pickup. The 2.8 s wait lets
		// that fever run out, so the bestLine contact is shown to start a fever of its own.
		GameObject rocket = pooled ("item_rocket", ch.transform.position);
		Host.Contact (ch.gameObject, rocket);
		Assert.True (ch.feverBl);
		Assert.False (rocket.activeSelf);
		Host.Run (2.8f);
		g.bestLine.gameObject.SetActive (true);
		Host.Contact (ch.gameObject, g.bestLine.gameObject);
		Assert.True (ch.feverBl);
	}

	[Fact]
	public void a_coin_adds_one_shows_its_effect_and_is_saved () {
		start ();
		run ();
		GameObject c = pooled ("coin", ch.transform.position);
		Host.Contact (ch.gameObject, c);
		Assert.Equal (1, game.coin);
		// The coin total is saved XORed with 77, so 1 is stored as 76.
		Assert.Equal (1 ^ 77, PlayerPrefs.GetInt ("coin"));
		Assert.Equal ("1", GameObject.Find ("tx_coin").GetComponent<Text> ().text);
		Assert.False (c.activeSelf);
		// The pickup effect is a pooled object under poolBox and is disabled within 0.6 s.
		GameObject ef = GameObject.Find ("ef_coin");
		Assert.Equal (g.poolBox, ef.transform.parent);
		Host.Run (0.6f);
		Assert.False (ef.activeSelf);
	}

	[Fact]
	public void walls_bounce_and_cost_air_and_rocks_cost_more_and_stun () {
		start ();
		run ();
		Host.Run (0.05f);
		GameObject c0 = chunk (0), c1 = chunk (1), w = child (c0, "wall").gameObject;
		// From 40 air, below the fifty above which damage is scaled, a wall costs 10 and turns the
		// craft. A wallW costs 10 without turning it, and both get a destroy component.
		ch.airTimer = 40;
		Host.Contact (ch.gameObject, child (c0, "wall").gameObject);
		Assert.Equal (30, ch.airTimer, 3);
		Assert.NotEqual (0, ch.transform.eulerAngles.z);
		Assert.NotNull (child (c0, "wall").GetComponent<destroy> ());
		float z = ch.transform.eulerAngles.z;
		Host.Contact (ch.gameObject, child (c0, "wallW").gameObject);
		Assert.Equal (20, ch.airTimer, 3);
		Assert.Equal (z, ch.transform.eulerAngles.z);
		Assert.NotNull (child (c0, "wallW").GetComponent<destroy> ());
		// A wallS from chunk 1 costs at least the remaining 20, which clamps air at 0, and it is
		// not destroyed.
		Host.Contact (ch.gameObject, child (c1, "wallS").gameObject);
		Assert.Equal (0, ch.airTimer);
		Assert.Null (child (c1, "wallS").GetComponent<destroy> ());
		ch.airTimer = 40;
		// A rock costs 20 and stuns. 0.8 s later the craft is back in go and the first wall has
		// left the hierarchy.
		Host.Contact (ch.gameObject, pooled ("rock", ch.transform.position));
		Assert.Equal (20, ch.airTimer, 3);
		Assert.Equal (flyEn.stun, ch.flySt);
		Host.Run (0.8f);
		Assert.Equal (flyEn.go, ch.flySt);
		Assert.False (w.activeInHierarchy);
	}

	[Fact]
	public void enemies_hurt_knock_and_stun_the_craft_and_are_removed () {
		start ();
		run ();
		Host.Run (0.05f);
		ch.airTimer = 40;
		GameObject e = pooled ("enemy", ch.transform.position);
		// An enemy costs 20 air, stuns the craft and knocks it downward at 1 to 3 units per
		// second, and it is back in the pool 0.4 s later.
		Host.Contact (ch.gameObject, e);
		Assert.Equal (20, ch.airTimer, 3);
		Assert.Equal (flyEn.stun, ch.flySt);
		Assert.InRange (ch.GetComponent<Rigidbody2D> ().velocity.y, -3, -1);
		Host.Run (0.4f);
		Assert.False (e.activeSelf);
		Assert.Equal (g.poolBox, e.transform.parent);
		GameObject c = chunk (1);
		// Mirroring chunk 1 with an x scale of −1 makes its enemy2 walk left after one frame, and
		// touching it marks it with destroy.
		c.transform.localScale = new Vector3 (-1, 1, 1);
		Host.Frame ();
		enemy2 e2 = child (c, "enemy2").GetComponent<enemy2> ();
		Assert.Equal (-1, e2.moveDir.x);
		Host.Contact (ch.gameObject, e2.gameObject);
		Assert.NotNull (e2.GetComponent<destroy> ());
		GameObject s = chunk (3);
		// Chunk 3 fires a missile within 2.05 s. The missile breaks a wall it touches and is then
		// disabled.
		Host.Run (2.05f);
		GameObject missile = GameObject.Find ("missile");
		Host.Contact (missile, child (s, "wall").gameObject);
		Assert.NotNull (child (s, "wall").GetComponent<destroy> ());
		Assert.False (missile.activeSelf);
	}

	[Fact]
	public void the_craft_docks_at_a_station_only_when_slow_and_near () {
		start ();
		run ();
		Host.Run (0.5f);
		GameObject st = GameObject.Find ("station");
		// Near the station but still carrying the run's velocity, the craft stays in fly.
		ch.transform.position = new Vector3 (0.5f, 0.5f, 0);
		Host.Contact (ch.gameObject, st);
		Assert.Equal (ctrlEn.fly, ch.ctrlSt);
		ch.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0.6f);
		// At 0.6 the craft is slow enough, but at about 1.31 from the origin it is too far to
		// dock.
		ch.transform.position = new Vector3 (1, 0.85f, 0);
		Host.Contact (ch.gameObject, st);
		Assert.Equal (ctrlEn.fly, ch.ctrlSt);
		// Slow and about 0.71 from the origin, the craft docks: control becomes rot, and the craft
		// is snapped to the origin with no velocity.
		ch.transform.position = new Vector3 (0.5f, 0.5f, 0);
		Host.Contact (ch.gameObject, st);
		Assert.Equal (ctrlEn.rot, ch.ctrlSt);
		Assert.Equal (Vector3.zero, ch.transform.position);
		Assert.Equal (Vector2.zero, ch.GetComponent<Rigidbody2D> ().velocity);
	}

	[Fact]
	public void a_mode_unlocks_with_the_previous_best_and_choosing_it_applies_it () {
		start ();
		scene.click ("bt_mode");
		modeList tri = at<modeList> ("mode_Triangulum");
		Assert.False (tri.bt.interactable);
		ui_manager.close ("Mode");
		// With 250001 under bestScore, the next opening of the mode list unlocks Triangulum, plays
		// the unlock effect and switches to it, loading bg3, bgm3 and mode 3's tile ranges.
		PlayerPrefs.SetInt ("bestScore", 250001);
		scene.click ("bt_mode");
		Assert.True (tri.bt.interactable);
		GameObject ef = GameObject.Find ("ef_unlock(Clone)");
		Assert.NotNull (ef);
		Assert.Equal (modeEn.Triangulum, g.modeSt);
		Assert.Equal ("100%", at<modeList> ("mode_Milkyway").tx_percent.text);
		Assert.Equal ("bg3", g.bg.sr.sprite.name);
		Assert.Equal ("bgm3", g.bgm.GetComponent<AudioSource> ().clip.name);
		Assert.Equal (new Vector2 (81, 84), g.stageMapTile [0]);
		// The best-height line is hidden in Triangulum. Back in Milkyway it shows at y 1250, the
		// height that scores 250000 (2 × 1250 × 100).
		Assert.False (g.bestLine.gameObject.activeSelf);
		scene.click ("mode_Milkyway");
		Assert.Equal (modeEn.Milkyway, g.modeSt);
		Assert.Equal (gameEn.ready, g.gameSt);
		Assert.Equal (new Vector2 (0, 5), g.stageMapTile [0]);
		Assert.True (g.bestLine.gameObject.activeSelf);
		Assert.Equal (1250, g.bestLine.position.y);
		Host.Run (1.1f);
		Assert.False (ef.activeInHierarchy);
	}

	[Fact]
	public void the_shop_sells_a_character_for_coins_for_good_and_selects_owned_ones () {
		start ();
		scene.click ("bt_shop");
		Host.Frame ();
		shopList c2 = at<shopList> ("shop_char2");
		// char1 is owned from the start and offers SELECT, while char2 costs 300.
		Assert.Equal ("300", c2.tx_price.text);
		Assert.Equal ("SELECT", at<shopList> ("shop_char1").tx_price.text);
		scene.click ("shop_char2");
		Assert.Equal ("CRAFT 2", at<Text> ("tx_buyName").text);
		Assert.Equal ("300", at<Text> ("tx_buyPrice").text);
		// With no coins the purchase leaves char2 unowned and the buy panel open. With 350 it
		// takes 300, leaving 50, marks char2 owned and closes the panel.
		scene.click ("bt_buy");
		Assert.Equal (listEn.noHave, c2.listSt);
		Assert.NotNull (GameObject.Find ("Panel-Buy"));
		game.coin = 350;
		scene.click ("bt_buy");
		Assert.Equal (50, game.coin);
		Assert.Equal (listEn.have, c2.listSt);
		Assert.Null (GameObject.Find ("Panel-Buy"));
		scene.click ("shop_char2");
		Assert.True (g.charManager.skins [2].activeSelf);
		Assert.False (g.charManager.skins [1].activeSelf);
		// The relaunch keeps both the purchase and the selected skin through PlayerPrefs.
		start (keepPrefs: true);
		Assert.True (g.charManager.skins [2].activeSelf);
		scene.click ("bt_shop");
		Host.Frame ();
		Assert.Equal ("SELECT", at<shopList> ("shop_char2").tx_price.text);
		Assert.Equal ("600", at<shopList> ("shop_char5").tx_price.text);
	}

	[Fact]
	public void the_free_coin_counts_down_unlocks_and_pays_after_the_ad () {
		start ();
		btc_freeCoin free = at<btc_freeCoin> ("bt_freeCoin");
		// A fresh launch starts the 30-minute wait with the button disabled.
		Assert.Equal ("30:00", free.tx_timer.text);
		Assert.False (free.bt_this.interactable);
		Host.Reset ();
		// sysString holds a DateTime.ToBinary value as text. 31 minutes back is past the wait, so
		// the button is enabled.
		PlayerPrefs.SetString ("sysString", DateTime.Now.AddMinutes (-31).ToBinary ().ToString ());
		start (keepPrefs: true);
		free = at<btc_freeCoin> ("bt_freeCoin");
		Assert.True (free.bt_this.interactable);
		Host.Run (1.1f);
		Assert.True (free.unityAd.isReady);
		// The 100 coins arrive 0.6 s after the click. The button is then disabled again, and
		// further waiting pays nothing more.
		scene.click ("bt_freeCoin");
		Host.Run (0.6f);
		Assert.Equal (100, game.coin);
		Host.Run (0.5f);
		Assert.False (free.ef.activeSelf);
		Assert.False (free.bt_this.interactable);
		Assert.Equal (100, game.coin);
	}

	[Fact]
	public void the_sound_toggle_is_saved_pauses_audio_and_swaps_icon_and_labels () {
		start ();
		GameObject bt = GameObject.Find ("bt_sound");
		Assert.True (scene.click ("bt_sound"));
		// Sound off is saved as 0 and pauses AudioListener, swaps the icon to sound0 and shows the
		// off label.
		Assert.Equal (0, PlayerPrefs.GetInt ("option_sound"));
		Assert.True (AudioListener.pause);
		Assert.Equal ("sound0", bt.GetComponent<Image> ().sprite.name);
		Assert.True (child (bt, "tx_soundOff").gameObject.activeSelf);
		Assert.False (child (bt, "tx_soundOn").gameObject.activeSelf);
		// The relaunch restores the pause from PlayerPrefs.
		start (keepPrefs: true);
		Assert.True (AudioListener.pause);
		scene.click ("bt_sound");
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void a_language_choice_is_saved_closes_the_list_and_names_the_stages () {
		start ();
		GameObject list = child (GameObject.Find ("bt_language"), "languageList").gameObject;
		Assert.False (list.activeSelf);
		scene.click ("bt_language");
		Assert.True (list.activeSelf);
		scene.click ("lang_Korean");
		// Korean is saved as index 1, and the next setMode writes the stage name in Korean.
		Assert.Equal (1, PlayerPrefs.GetInt ("savedLanguage"));
		Assert.False (list.activeSelf);
		g.setMode (0);
		Assert.Equal ("우리 은하", g.pop_stageNotice.GetComponent<stageNotice> ().tx_stage.text);
	}

	[Fact]
	public void with_recording_on_a_run_is_recorded_and_shared () {
		start ();
		scene.click ("toggle_rec");
		Assert.True (toggle_rec.option_rec);
		Assert.Equal (1, PlayerPrefs.GetInt ("option_rec"));
		run ();
		Assert.True (Everyplay.IsRecording ());
		Host.Run (1);
		die ();
		// The metadata carries the score, the mode name and the percent as floor(score / 2500), so
		// a score of 23400 gives 9.
		Assert.Equal (g.score, Everyplay.metadata ["score"]);
		Assert.Equal ("MilkyWay", Everyplay.metadata ["mode"]);
		Assert.Equal (Mathf.FloorToInt (g.score / 2500f), Everyplay.metadata ["percent"]);
		// Right after death the share button is refused and shows its loading effect. After 1.1 s
		// recording has stopped, one recording exists and sharing opens.
		Assert.False (scene.click ("bt_shareVideo"));
		Assert.True (g.bt_shareVideo.ef_loading.activeSelf);
		Host.Run (1.1f);
		Assert.False (Everyplay.IsRecording ());
		Assert.Equal (1, Everyplay.recordings);
		Assert.True (scene.click ("bt_shareVideo"));
		Assert.Equal (1, Everyplay.sharingShown);
	}

	[Fact]
	public void the_back_key_and_the_pause_button_open_quit_or_pause_and_the_key_clicks_a_popups_button () {
		start ();
		// On the ready screen, back opens the quit popup and a second press closes it.
		back ();
		Assert.True (g.ui_quit.activeSelf);
		back ();
		Assert.False (g.ui_quit.activeSelf);
		run ();
		// During play the pause button brings up pause, and further back presses are expected to
		// hide ui_pauseOpen and then show it again.
		scene.click ("bt_pause");
		Assert.False (g.ui_pauseClose.activeSelf);
		back ();
		Assert.False (g.ui_pauseOpen.activeSelf);
		back ();
		Assert.True (g.ui_pauseOpen.activeSelf);
		back ();
		// Losing focus through Host.Pause also brings up ui_pauseOpen.
		Host.Pause (true);
		Assert.True (g.ui_pauseOpen.activeSelf);
		die ();
		scene.click ("bt_restart");
		Assert.False (g.ui_pauseOpen.activeInHierarchy || g.ui_pauseClose.activeInHierarchy);
		start ();
		back ();
		// Confirming quit asks the application to quit.
		scene.click ("bt_quitYes");
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void links_open_with_an_event_and_the_rating_popup_follows_a_big_new_best () {
		start ();
		scene.click ("bt_link");
		Assert.Equal ("https://example.com/more", Application.openedURLs.Last ());
		// Each link also sends an analytics event with category others, action link, the URL as
		// its label and value −1.
		Assert.Contains ("EVENT others/link/https://example.com/more/-1", GoogleAnalytics.Client.hits);
		Host.Reset ();
		PlayerPrefs.SetInt ("bestScore", 10000 ^ 77);
		start (keepPrefs: true);
		// The old best is 10000. runTo(500) scores 100000, which is over 85000 and 90000 above the
		// old best, so the rating popup opens 0.6 s later.
		runTo (500);
		Host.Run (0.6f);
		Assert.True (g.ui_give5.activeSelf);
		Assert.True (child (g.ui_ready, "banner_rate").gameObject.activeSelf);
		scene.click ("bt_rate");
		Assert.False (g.ui_give5.activeSelf);
		Assert.Equal ("https://example.com/rate", Application.openedURLs.Last ());
		// Rating is remembered, so after the relaunch the ready screen's rate banner stays hidden.
		start (keepPrefs: true);
		Assert.False (child (g.ui_ready, "banner_rate").gameObject.activeSelf);
	}

	[Fact]
	public void the_test_play_offer_appears_once_enough_play_time_has_built_up_and_lends_a_craft_for_one_run () {
		start ();
		// bonusTimer is the play time at which the offer falls due; 1 makes it due after about one
		// second of play.
		g.bonusTimer = 1;
		run ();
		Host.Run (0.5f);
		die ();
		scene.click ("bt_restart");
		Host.Run (0.3f);
		// Half a second of play is not yet enough, but one more second is, and the offer moves the
		// next due time to playTimer + 80.
		Assert.False (g.ui_testPlay.activeSelf);
		run ();
		Host.Run (1);
		die ();
		scene.click ("bt_restart");
		Host.Run (0.3f);
		Assert.True (g.ui_testPlay.activeSelf);
		Assert.Equal (g.playTimer + 80, g.bonusTimer, 3);
		scene.click ("bt_testPlayYes");
		Assert.False (g.ui_testPlay.activeSelf);
		run ();
		// Accepting lends skin 5 for the next run only. Afterwards skin 1 is back, selectChar is
		// still 1 and bl_bonusMode is cleared.
		Assert.True (g.charManager.skins [5].activeSelf);
		die ();
		scene.click ("bt_restart");
		Host.Run (0.3f);
		Assert.True (g.charManager.skins [1].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("selectChar"));
		Assert.Equal (0, g.bl_bonusMode);
	}

	[Fact]
	public void the_games_helper_buttons_give_coins_reset_prefs_set_the_stage_and_replay_the_tutorial () {
		start ();
		// bt_testCoin grants 500. bt_startStage and then bt_loadMode reload the ready screen at
		// stage 3. bt_prefReset clears PlayerPrefs, tut2 and the coins included, and bt_tut
		// replays the tutorial.
		scene.click ("bt_testCoin");
		Assert.Equal (500, game.coin);
		scene.click ("bt_startStage");
		scene.click ("bt_loadMode");
		Assert.Equal (gameEn.ready, g.gameSt);
		Assert.Equal ("3", g.pop_stageNotice.GetComponent<stageNotice> ().tx_stage.text);
		scene.click ("bt_prefReset");
		scene.click ("bt_tut");
		Assert.Equal (gameEn.tut, g.gameSt);
		Assert.True (g.ui_tut.activeSelf);
		Assert.False (PlayerPrefs.HasKey ("tut2"));
		Assert.Equal (0, game.coin);
	}

	[Fact]
	public void the_mode_and_shop_grids_lay_out_their_entries () {
		start ();
		scene.click ("bt_mode");
		Host.Frame ();
		Transform mg = GameObject.Find ("modeGrid").transform;
		// Mode entries sit at 0 and 100 and then every 150 (250, 400, 550). comingSoon sits one
		// step on at 700, and the content box is 800 wide.
		Assert.Equal (Vector3.zero, mg.GetChild (0).localPosition);
		Assert.Equal (new Vector3 (100, 0, 0), mg.GetChild (1).localPosition);
		Assert.Equal (new Vector3 (550, 0, 0), mg.GetChild (4).localPosition);
		Assert.Equal (new Vector3 (700, 0, 0), GameObject.Find ("comingSoon").transform.localPosition);
		Assert.Equal (new Vector2 (800, 300), ((RectTransform)mg.parent).sizeDelta);
		scene.click ("bt_shop");
		Host.Frame ();
		Transform sg = GameObject.Find ("shopGrid").transform;
		// Shop entries start at (133, 18) and step 150, so the sixth is at 133 + 5 × 150 = 883.
		Assert.Equal (new Vector3 (133, 18, 0), sg.GetChild (0).localPosition);
		Assert.Equal (new Vector3 (883, 18, 0), sg.GetChild (5).localPosition);
	}

	[Fact]
	public void ui_manager_reaches_panels_by_path_and_menu_manager_shows_one_menu () {
		start ();
		ui_manager.open ("Quit");
		Assert.True (ui_manager.isOpen ("Quit"));
		ui_manager.close ("Quit");
		Assert.False (g.ui_quit.activeSelf);
		// SendMessage to the Ready panel leaves the sound alone, while a broadcast reaches the
		// toggles beneath it, pausing audio and turning recording on.
		ui_manager.control_sendMessage ("Ready", "toggle");
		Assert.False (AudioListener.pause);
		ui_manager.control_Broadcast ("Ready", "toggle");
		Assert.True (AudioListener.pause);
		Assert.True (toggle_rec.option_rec);
		g.ui_tut.SetActive (true);
		// setSt is expected to hide ready at once, and setAll to hide the tutorial panel switched
		// on above while leaving result showing.
		g.menuManager.setSt (g.ui_result);
		Assert.False (g.ui_ready.activeSelf);
		g.menuManager.setAll ();
		Assert.False (g.ui_tut.activeSelf);
		Assert.True (g.ui_result.activeSelf);
	}

	[Fact]
	public void story_cuts_fade_in_and_lead_on_and_the_small_buttons_do_their_part () {
		start (tutDone: false);
		storyCut cut = at<storyCut> ("cut0");
		Host.Run (0.5f);
		// Half a second into the fade, the cut's text has a red value between 0.4 and 0.5.
		Assert.InRange (cut.tx.color.r, 0.4f, 0.5f);
		// Clicking a cut removes it and brings up the next one.
		scene.click ("cut0");
		Assert.Null (GameObject.Find ("cut0"));
		Assert.NotNull (GameObject.Find ("cut1"));
		bt_circleRestart restart = child (g.ui_result, "bt_restart").GetComponent<bt_circleRestart> ();
		restart.setSpr (1);
		Assert.Equal ("restart1", restart.img.sprite.name);
		start ();
		scene.click ("bt_shop");
		// In the shop, bt_buyProduct opens the product panel.
		scene.click ("bt_buyProduct");
		Assert.NotNull (GameObject.Find ("Panel-Product"));
	}

	[Fact]
	public void the_camera_follows_and_walls_turn_take_the_stage_colour_and_sort () {
		start ();
		run ();
		Host.Run (1);
		// The camera stays 3.5 to 4 above the craft and centred at x 0.
		Assert.InRange (g.cam.transform.position.y - ch.transform.position.y, 3.5f, 4);
		Assert.Equal (0, g.cam.transform.position.x);
		GameObject c = chunk (2);
		// The second child of chunk 2 turns 1.5° per frame. Mathf.Repeat wraps the expected angle
		// the way localEulerAngles does, so 359.5 becomes 1.
		Transform turning = c.transform.GetChild (1);
		Host.Frame ();
		float a = turning.localEulerAngles.z;
		Host.Frame ();
		Assert.Equal (Mathf.Repeat (a + 1.5f, 360), turning.localEulerAngles.z, 3);
		Assert.Equal (game.StageColor, turning.GetComponent<SpriteRenderer> ().color);
		// reset puts the camera back at y 4.
		g.cam.GetComponent<cam> ().reset ();
		Assert.Equal (4, g.cam.transform.position.y);
		Renderer bar = at<Renderer> ("feverBar");
		Assert.Equal ("Front", bar.sortingLayerName);
		Assert.Equal (2, bar.sortingOrder);
	}

	[Fact]
	public void a_drawn_circle_outlines_its_collider () {
		start ();
		GameObject o = new GameObject ("circle");
		o.AddComponent<CircleCollider2D> ().radius = 2;
		drawCircle dc = o.AddComponent<drawCircle> ();
		dc.collider = o.GetComponent<CircleCollider2D> ();
		dc.sprite = new GameObject ("sprite").AddComponent<SpriteRenderer> ();
		dc.isDrawStyle = true;
		dc.setup ();
		dc.reset ();
		LineRenderer line = o.GetComponent<LineRenderer> ();
		Assert.False (dc.sprite.enabled);
		// A radius of 2 drawn as 20 segments takes 21 points, the last one repeating the first.
		// Point 5 is a quarter turn round, at y 2.
		Assert.Equal (21, line.positions.Length);
		Assert.Equal (2, line.positions [0].x, 4);
		Assert.Equal (2, line.positions [5].y, 4);
		Assert.Equal (2, line.positions [20].x, 4);
		// warning turns the line yellow at 0.7 alpha, the same colour the planet ring uses for its
		// warning.
		dc.warning ();
		Assert.Equal (new Color (1, 1, 0, 0.7f), line.startColor);
	}

	[Fact]
	public void effects_flash_shake_twinkle_burn_and_play_the_death () {
		start ();
		run ();
		SpriteRenderer skin = g.charManager.skins [1].GetComponent<SpriteRenderer> ();
		// A hit flashes the skin red and shakes the camera off x 0, and both settle within 0.3 s.
		ch.damage (5, false);
		Host.Frame ();
		Assert.Equal (new Color (1, 0, 0, 1), skin.color);
		Assert.NotEqual (0, g.cam.transform.position.x);
		Host.Run (0.3f);
		Assert.Equal (Color.white, skin.color);
		Assert.Equal (0, g.cam.transform.position.x);
		// Air at 99.5 starts fever, and the fever bar's colour then changes between frames.
		ch.airTimer = 99.5f;
		Host.Run (0.2f);
		SpriteRenderer bar = GameObject.Find ("feverBar").GetComponent<SpriteRenderer> ();
		Color before = bar.color;
		Host.Run (0.1f);
		Assert.NotEqual (before, bar.color);
		ef_fire fire = at<ef_fire> ("ef_fire");
		Assert.False (fire.ef_sr.enabled);
		// A positive efTimer shows the fire effect, which goes off again once the timer runs out.
		fire.efTimer = 0.2f;
		Host.Frame ();
		Assert.True (fire.ef_sr.enabled);
		Host.Run (0.3f);
		Assert.False (fire.ef_sr.enabled);
		Host.Run (3);
		// Death plays ef_death at the craft's position.
		die ();
		Assert.True (ch.ef_death.activeSelf);
		Assert.True (ch.ef_death.GetComponent<ParticleSystem> ().isPlaying);
		Assert.Equal (ch.transform.position, ch.ef_death.transform.position);
	}

	[Fact]
	public void the_eraser_returns_pooled_objects_below_the_camera_and_leaves_others () {
		start ();
		run ();
		GameObject er = GameObject.Find ("eraser");
		GameObject coin = pooled ("coin", ch.transform.position);
		// The eraser returns the pooled objects it touches but leaves a chunk's wall active.
		Host.Contact (er, coin);
		Assert.False (coin.activeSelf);
		GameObject w = child (chunk (0), "wall").gameObject;
		Host.Contact (er, w);
		Assert.True (w.activeInHierarchy);
	}
}
