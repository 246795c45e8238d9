/*
 * Builds the game's object graph in code and reads it back for the command loop. make runs through
 * Host.Load. It creates live objects, inactive prefabs and inactive panels whose names carry a
 * "Panel-" prefix, then hands game the references it needs in one block at its end. Small builders
 * place each object at a local offset under its parent and attach colliders, buttons, texts and
 * sprites. click, hit, show and status look objects up by name or go through the static game,
 * craft and ui fields, so they work only after build.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// The scene as the Unity scene would hold it, built in code: blank placeholders for the art, the
/// buttons wired to their handlers, the prefabs kept inactive.
/// </summary>
public class scene {
	/// <summary>
	/// Filled in by make; click, hit and status dereference them, so they stay null until build has
	/// run.
	/// </summary>
	public static game game;
	public static character craft;
	public static Transform ui;

	/// <summary>
	/// make is private and is reached only through this Host.Load call.
	/// </summary>
	public static void build(){
		Host.Load (make);
	}

	static void make(){
		GameObject camera = obj ("Main Camera", null, 0, 4);
		// The MainCamera tag is what Camera.main looks for.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		// The trace target is set further down, once the craft's object exists.
		traceTarget trace = camera.AddComponent<traceTarget> ();
		trace.x_fix = true;
		cam cm = camera.AddComponent<cam> ();

		GameObject station = obj ("station", null, 0, 0);
		trigger (station, 1.5f);
		station.AddComponent<station> ();

		GameObject ch = obj ("character", null, 0, 0);
		ch.tag = "char";
		Rigidbody2D rg = ch.AddComponent<Rigidbody2D> ();
		ch.AddComponent<CircleCollider2D> ().radius = 0.3f;
		ch.AddComponent<AudioSource> ();
		craft = ch.AddComponent<character> ();
		craft.tutMode = false;
		craft.startStation = station;
		craft.cam = cm;
		charManager chars = ch.AddComponent<charManager> ();
		chars.skins = new GameObject[6];
		SpriteRenderer[] skinSr = new SpriteRenderer[6];
		for (int i = 0; i < 6; i++) {
			chars.skins [i] = obj ("char" + i, ch.transform, 0, 0);
			skinSr [i] = chars.skins [i].AddComponent<SpriteRenderer> ();
			skinSr [i].sprite = new Sprite { name = "char" + i };
			// Only skin 1 starts visible, matching the free basic craft at shop index 1;
			// charManager.Start switches to the stored "selectChar" when that key exists.
			chars.skins [i].SetActive (i == 1);
		}
		craft.ef_damage = ch.AddComponent<ef_damage> ();
		craft.ef_damage.targetSprite = skinSr;
		craft.ef_damage.targetTextmesh = new TextMesh[0];
		craft.ef_hit = particles ("ef_hit", ch.transform);
		craft.ef_heal = particles ("ef_heal", ch.transform);
		craft.ef_fever = particles ("ef_fever", ch.transform);
		craft.ef_fever2 = particles ("ef_fever2", ch.transform);
		craft.sound_fever = obj ("sound_fever", ch.transform, 0, 0).AddComponent<AudioSource> ();
		craft.sound_heal = obj ("sound_heal", ch.transform, 0, 0).AddComponent<AudioSource> ();
		trace.target = ch.transform;
		GameObject fire = obj ("ef_fire", ch.transform, 0, -0.4f);
		fire.AddComponent<ef_fire> ().ef_sr = fire.AddComponent<SpriteRenderer> ();

		GameObject death = obj ("ef_death", null, 0, 0);
		death.AddComponent<ef_death> ().pt = death.AddComponent<ParticleSystem> ();
		craft.ef_death = death;

		GameObject best = obj ("bestLine", null, 0, 0);
		best.AddComponent<SpriteRenderer> ();
		trigger (best, 0.5f);
		best.AddComponent<bestLine> ();

		// eraser, both wallB objects, feverBar and bg are children of the camera, so they keep
		// these local offsets wherever the camera moves.
		GameObject eraserObj = obj ("eraser", camera.transform, 0, -14);
		trigger (eraserObj, 8);
		eraser er = eraserObj.AddComponent<eraser> ();
		SpriteRenderer[] wallB = new SpriteRenderer[2];
		for (int i = 0; i < 2; i++) {
			// i = 0 gives the left wall at x -6.5 and i = 1 the right one at 6.5; both renderers
			// go to game.wallBList at the end.
			GameObject w = obj ("wallB", camera.transform, i == 0 ? -6.5f : 6.5f, 0);
			w.tag = "wallB";
			wallB [i] = w.AddComponent<SpriteRenderer> ();
			w.AddComponent<CircleCollider2D> ();
		}
		GameObject bar = obj ("feverBar", camera.transform, 0, 7);
		feverBar fb = bar.AddComponent<feverBar> ();
		fb.ch = craft;
		fb.sr = bar.AddComponent<SpriteRenderer> ();
		fb.sr.sortingOrder = 2;
		bar.AddComponent<sort> ().sortName = "Front";
		fb.ef = bar.AddComponent<ef_colorTwinkle> ();
		fb.ef.targetSprite = new[] { fb.sr };
		fb.ef.targetTextmesh = new TextMesh[0];
		fb.ef.colors = new[] { new Color (1, 0.3f, 0.3f), new Color (1, 1, 0.3f), new Color (0.3f, 1, 1) };
		GameObject bgObj = obj ("bg", camera.transform, 0, 0);
		bg back = bgObj.AddComponent<bg> ();
		back.sr = bgObj.AddComponent<SpriteRenderer> ();
		// Five sprites, bg0 to bg4, one for each modeEn value, so bg.setBg can index them with any
		// mode from 0 to 4.
		back.bgList = sprites ("bg", 5);
		GameObject bgmObj = obj ("bgm", null, 0, 0);
		bgmObj.AddComponent<AudioSource> ();
		bgm music = bgmObj.AddComponent<bgm> ();
		music.bgmList = new AudioClip[5];
		// Five clips, one per mode number, for bgm.setBgm to index.
		for (int i = 0; i < 5; i++) music.bgmList [i] = new AudioClip { name = "bgm" + i };

		// Prefabs: inactive objects that only get copied.
		GameObject planet = prefab ("planet");
		planet.tag = "planet";
		// The single radius-3 trigger serves as both drawCircle.collider and planet.this_coll.
		CircleCollider2D field = trigger (planet, 3);
		GameObject skin = obj ("skin", planet.transform, 0, 0);
		GameObject circle = obj ("circle", planet.transform, 0, 0);
		GameObject inner = obj ("inner", planet.transform, 0, 0);
		// A second, small trigger on the inner child carries planetInner, separate from the
		// planet's outer field.
		trigger (inner, 0.3f);
		inner.AddComponent<planetInner> ();
		drawCircle dc = planet.AddComponent<drawCircle> ();
		dc.sprite = circle.AddComponent<SpriteRenderer> ();
		dc.collider = field;
		planet p = planet.AddComponent<planet> ();
		p.randomSkinList = sprites ("planet", 3);
		p.planet_sr = skin.AddComponent<SpriteRenderer> ();
		p.inner = inner;
		p.this_coll = field;

		GameObject coin = prefab ("coin");
		coin.AddComponent<SpriteRenderer> ();
		trigger (coin, 0.4f);
		coin.AddComponent<coin> ();

		GameObject rock = prefab ("rock");
		rock.tag = "rock";
		rock.AddComponent<SpriteRenderer> ();
		rock.AddComponent<CircleCollider2D> ();

		GameObject enemy = prefab ("enemy");
		enemy.tag = "enemy";
		enemy.AddComponent<SpriteRenderer> ();
		enemy.AddComponent<Rigidbody2D> ();
		destroyA da = enemy.AddComponent<destroyA> ();
		// The enemy's 0.5 trigger is also handed to destroyA.
		da.collider = trigger (enemy, 0.5f);
		enemy en = enemy.AddComponent<enemy> ();
		en.da = da;
		en.isAps = true;
		en.speed = 1;
		en.powX = new Vector2 (-3, 3);
		en.powY = new Vector2 (-3, -1);
		en.rotPow = new Vector2 (100, 200);
		en.cPow = 1;

		GameObject rocket = prefab ("item_rocket");
		trigger (rocket, 0.5f);
		rocket.AddComponent<item_rocket> ().sr_this = rocket.AddComponent<SpriteRenderer> ();

		GameObject efCoin = prefab ("ef_coin");
		efCoin.AddComponent<SpriteRenderer> ();
		efCoin.AddComponent<ef_basic> ();
		// Every events call passes a times array and a functions array of equal length.
		events (efCoin, new[] { 0.5f }, new[] { "del" });

		GameObject missile = prefab ("missile");
		missile.tag = "charMissile";
		missile.AddComponent<CircleCollider2D> ().radius = 0.2f;
		missile.AddComponent<char_missile> ().missileSpeed = 0.1f;

		GameObject efUnlock = prefab ("ef_unlock");
		// efUnlock is not in the pool's prefab list; the mode entries receive it as m.ef.
		efUnlock.AddComponent<ef_basic> ().isAps = false;
		events (efUnlock, new[] { 1f }, new[] { "del" });

		GameObject[] walls = new GameObject[109];
		// chunk picks its layout from i % 5, so 109 chunks give 22 each for remainders 0 to 3 and
		// 21 for remainder 4.
		for (int i = 0; i < walls.Length; i++) walls [i] = chunk (i, enemy, missile);

		GameObject pool = obj ("PoolingSystem", null, 0, 0);
		// The pool finds prefabs by object name, so planet, coin, rock, enemy, item_rocket,
		// ef_coin and missile are the names InstantiateAPS can copy; the map chunks and ef_unlock
		// are absent from this list.
		pool.AddComponent<PoolingSystem> ().prefabList = new[] { planet, coin, rock, enemy, rocket, efCoin, missile };
		// Pooled copies are parented to this transform, which game also receives as poolBox.
		er.ps = pool.transform;

		// The interface: panels named "Panel-..." under the ui_manager root.
		GameObject root = obj ("ui", null, 0, 0);
		// status and panels start their search for "Panel-" objects from this root.
		ui = root.transform;
		root.AddComponent<ui_manager> ();
		menuManager menu = root.AddComponent<menuManager> ();
		// The pause menuManager sits on its own object; its currentMenu is set below to
		// Panel-PauseClose.
		menuManager pauseMenu = obj ("pauseMenu", null, 0, 0).AddComponent<menuManager> ();
		GameObject gameObj = obj ("game", null, 0, 0);
		game = gameObj.AddComponent<game> ();
		gameObj.AddComponent<ad_manager> ();
		er.game = game;
		Text coinText = text ("tx_coin", ui, "0");

		GameObject tut = panel ("Tut", ui);
		GameObject next = null;
		// The cuts are built backwards, from 2 to 0, so that each cut's nextCut can point at the
		// one made just before; cut2 keeps a null nextCut.
		for (int i = 2; i >= 0; i--) {
			GameObject cutObj = obj ("cut" + i, tut.transform, 0, 0);
			storyCut cut = cutObj.AddComponent<storyCut> ();
			cut.img = cutObj.AddComponent<Image> ();
			cut.tx = text ("tx_cut", cutObj.transform, "");
			cut.nextCut = next;
			button (cutObj, cut.next);
			// Only cut0 starts visible.
			cutObj.SetActive (i == 0);
			next = cutObj;
		}
		button ("bt_tutEnd", tut.transform, game.tut_end);

		GameObject ready = panel ("Ready", ui);
		button ("bt_mode", ready.transform, () => ui_manager.open ("Mode"));
		button ("bt_shop", ready.transform, () => ui_manager.open ("Shop"));
		// The button is made with no listener because bt_sound does not exist yet; sound.toggle is
		// attached once it has been added.
		GameObject soundObj = button ("bt_sound", ready.transform, null).gameObject;
		bt_sound sound = soundObj.AddComponent<bt_sound> ();
		sound.img_this = soundObj.GetComponent<Image> ();
		sound.sp_this = sprites ("sound", 2);
		// The off text object sits at index 0 and the on one at index 1.
		sound.tx_this = new[] { obj ("tx_soundOff", soundObj.transform, 0, 0), obj ("tx_soundOn", soundObj.transform, 0, 0) };
		soundObj.GetComponent<Button> ().onClick.AddListener (sound.toggle);
		GameObject langObj = obj ("bt_language", ready.transform, 0, 0);
		bt_language lang = langObj.AddComponent<bt_language> ();
		button (langObj, lang.onClick);
		lang.languageList = obj ("languageList", langObj.transform, 0, 0);
		string[] langNames = { "English", "Korean", "Japanese" };
		for (int i = 0; i < 3; i++) {
			// The language entries stack downward at y 0, -60 and -120, with num 0, 1 and 2.
			GameObject entry = obj ("lang_" + langNames [i], lang.languageList.transform, 0, -60 * i);
			bt_languageList l = entry.AddComponent<bt_languageList> ();
			l.num = i;
			button (entry, l.onClick);
		}
		GameObject recObj = button ("toggle_rec", ready.transform, null).gameObject;
		toggle_rec rec = recObj.AddComponent<toggle_rec> ();
		rec.img_this = recObj.GetComponent<Image> ();
		// toggle_rec.set indexes these two sprites with 0 for off and 1 for on.
		rec.sp_this = sprites ("rec", 2);
		recObj.GetComponent<Button> ().onClick.AddListener (rec.toggle);
		GameObject reward = obj ("ef_freeCoin", ui, 0, 0);
		ef_getCoin getCoin = reward.AddComponent<ef_getCoin> ();
		getCoin.ac = reward.AddComponent<AudioSource> ();
		// The reward effect hangs from the ui root rather than from Ready and starts inactive.
		events (reward, new[] { 0.5f, 1f }, new[] { "getCoin", "remove" });
		reward.SetActive (false);
		GameObject freeObj = obj ("bt_freeCoin", ready.transform, 0, 0);
		freeObj.AddComponent<Image> ();
		btc_freeCoin free = freeObj.AddComponent<btc_freeCoin> ();
		// button reuses the Image added just before, so the freeCoin graphic and the button share
		// one Image.
		free.bt_this = button (freeObj, free.onClick);
		free.tx_timer = text ("tx_timer", freeObj.transform, "");
		free.efHilight = obj ("efHilight", freeObj.transform, 0, 0);
		free.reward = 100;
		free.ef = reward;
		free.unityAd = freeObj.AddComponent<UnityAdsSet> ();
		free.unityAd.target = free;
		// link gives both platform fields the same url.
		link ("bt_link", ready.transform, "https://example.com/more");
		GameObject banner = link ("banner_rate", ready.transform, "https://example.com/rate");
		banner.AddComponent<banner_rate> ();
		// Going to rate (the banner or the popup's bt_rate) stores "banner_rate": the popup is not offered again and the banner hides from the next launch.
		UnityAction rated = () => PlayerPrefs.SetInt ("banner_rate", 1);
		banner.GetComponent<Button> ().onClick.AddListener (rated);
		button ("bt_tut", ready.transform, game.tut_start);
		button ("bt_testCoin", ready.transform, game.test_coin);
		button ("bt_prefReset", ready.transform, game.pref_reset);
		button ("bt_startStage", ready.transform, () => game.setStartStage (2));
		button ("bt_loadMode", ready.transform, game.loadMode);

		GameObject inGame = panel ("InGame", ui);
		Text scoreText = text ("tx_score", inGame.transform, "");
		Text fuelText = text ("tx_fuel", inGame.transform, "");
		GameObject airText = obj ("airText", inGame.transform, 0, 0);

		GameObject result = panel ("Result", ui);
		ui_result res = result.AddComponent<ui_result> ();
		res.tx_score = text ("tx_resultScore", result.transform, "");
		res.tx_best = text ("tx_resultBest", result.transform, "");
		Button restart = button ("bt_restart", result.transform, game.restart);
		bt_circleRestart circleRestart = restart.gameObject.AddComponent<bt_circleRestart> ();
		circleRestart.img = restart.GetComponent<Image> ();
		circleRestart.spr = sprites ("restart", 2);
		// The restart button starts on restart0, the first of the two sprites.
		circleRestart.img.sprite = circleRestart.spr [0];
		GameObject shareObj = obj ("bt_shareVideo", result.transform, 0, 0);
		bt_shareVideo share = shareObj.AddComponent<bt_shareVideo> ();
		share.img_this = shareObj.AddComponent<Image> ();
		// The Image set as img_this is the one button then reuses as the click target's graphic.
		share.bt_this = button (shareObj, share.onClick);
		share.ef_this = obj ("ef_share", shareObj.transform, 0, 0);
		share.ef_loading = obj ("ef_loading", shareObj.transform, 0, 0);

		GameObject quit = panel ("Quit", ui);
		button ("bt_quitYes", quit.transform, game.quit);
		// The No choice only hides the Quit panel.
		escapeButton ("bt_quitNo", quit.transform, () => quit.SetActive (false));
		GameObject give5 = panel ("Give5", ui);
		// The rate button ends up with three listeners that run in the order added: link's
		// urlOpen, then rated, then closing the Give5 popup.
		Button rate = link ("bt_rate", give5.transform, "https://example.com/rate").GetComponent<Button> ();
		rate.onClick.AddListener (rated);
		rate.onClick.AddListener (() => give5.SetActive (false));
		escapeButton ("bt_give5Close", give5.transform, () => give5.SetActive (false));
		GameObject testPlay = panel ("TestPlay", ui);
		escapeButton ("bt_testPlayClose", testPlay.transform, () => testPlay.SetActive (false));
		// The accepted offer lends the dearest craft for one run; game.checkBonusPlay gives back craft 1.
		button ("bt_testPlayYes", testPlay.transform, () => {
			// The shop loop prices skin 5 at 100 × 6 = 600 coins, the highest of the six.
			chars.setCharacter (5);
			game.bl_bonusMode = 1;
			testPlay.SetActive (false);
		});
		// The pause panels sit in the run's panel; the pause button is shown until the run is paused.
		GameObject pauseOpen = panel ("Pause", inGame.transform);
		// Made with obj rather than panel, so, unlike Panel-Pause, it starts active; while InGame
		// is open, status reports it as InGame/PauseClose.
		GameObject pauseClose = obj ("Panel-PauseClose", inGame.transform, 0, 0);
		pauseMenu.currentMenu = pauseClose;
		escapeButton ("bt_resume", pauseOpen.transform, () => pauseMenu.setSt (pauseClose));
		button ("bt_pause", pauseClose.transform, () => pauseMenu.setSt (pauseOpen));

		GameObject notice = panel ("StageNotice", ui);
		stageNotice sn = notice.AddComponent<stageNotice> ();
		sn.cg_this = notice.AddComponent<CanvasGroup> ();
		sn.bg = notice.AddComponent<Image> ();
		sn.tx_stage = text ("tx_stage", notice.transform, "");
		sn.tx_other = obj ("tx_other", notice.transform, 0, 0);
		// Each string array holds three entries in the same order as the language list, num 0 to
		// 2.
		sn.milkywayString = new[] { "MILKY WAY", "우리 은하", "天の川銀河" };
		sn.triangulumString = new[] { "TRIANGULUM", "삼각형자리 은하", "さんかく座銀河" };
		sn.andromedaString = new[] { "ANDROMEDA", "안드로메다 은하", "アンドロメダ銀河" };
		sn.nebulaString = new[] { "NEBULA", "성운", "星雲" };
		// The m83 name has text only in the first entry.
		sn.m83String = new[] { "M83", "", "" };

		// Each mode after Milkyway opens with the previous mode's best score.
		GameObject modePanel = panel ("Mode", ui);
		// rect = true builds the object with a RectTransform, so this cast succeeds; a plain obj
		// would throw InvalidCastException here.
		RectTransform modeBox = (RectTransform)obj ("contents", modePanel.transform, 0, 0, true).transform;
		GameObject modeGrid = obj ("modeGrid", modeBox, 0, 0);
		string[] modeNames = { "Milkyway", "Triangulum", "Andromeda", "Nebula", "m83" };
		// These are the modeEn values of the names in turn: Milkyway 0, Triangulum 3, Andromeda 1,
		// Nebula 4, m83 2. Each score key carries the same number, except Milkyway's plain
		// "bestScore".
		int[] modeNums = { 0, 3, 1, 4, 2 };
		string[] modeKeys = { "bestScore", "bestScore3", "bestScore1", "bestScore4", "bestScore2" };
		for (int i = 0; i < 5; i++) {
			GameObject entry = obj ("mode_" + modeNames [i], modeGrid.transform, 0, 0);
			modeList m = entry.AddComponent<modeList> ();
			m.game = game;
			m.modeNum = modeNums [i];
			// Each entry needs the previous entry's score key; for example Andromeda (i = 2) needs
			// "bestScore3", which is Triangulum's key, and Milkyway needs the empty string.
			m.needKey = i == 0 ? string.Empty : modeKeys [i - 1];
			m.scoreKey = modeKeys [i];
			m.bt = button (entry, null);
			m.tx_percent = text ("tx_percent", entry.transform, "");
			m.ef = efUnlock;
			m.gbj_lock = new[] { obj ("lock", entry.transform, 0, 0) };
			m.gbj_unlock = new[] { obj ("unlock", entry.transform, 0, 0) };
			// Each entry starts with its lock object shown and its unlock object hidden.
			m.gbj_unlock [0].SetActive (false);
		}
		grid mg = modeGrid.AddComponent<grid> ();
		mg.bl_random = false;
		mg.contentsBox = modeBox;
		mg.comingSoon = obj ("comingSoon", modeBox, 0, 0).transform;
		button ("bt_modeClose", modePanel.transform, () => ui_manager.close ("Mode"));

		GameObject shop = panel ("Shop", ui);
		RectTransform shopBox = (RectTransform)obj ("contents", shop.transform, 0, 0, true).transform;
		GameObject shopGrid = obj ("shopGrid", shopBox, 0, 0);
		// Buy is a "Panel-" child of Shop, so when it is open status shows Shop/Buy.
		GameObject buyPanel = panel ("Buy", shop.transform);
		ui_buy buy = buyPanel.AddComponent<ui_buy> ();
		buy.tx_name = text ("tx_buyName", buyPanel.transform, "");
		buy.tx_price = text ("tx_buyPrice", buyPanel.transform, "");
		button ("bt_buy", buyPanel.transform, buy.buy);
		button ("bt_buyClose", buyPanel.transform, buy.close);
		for (int i = 0; i < 6; i++) {
			GameObject entry = obj ("shop_char" + i, shopGrid.transform, 0, 0);
			shopList s = entry.AddComponent<shopList> ();
			s.charManager = chars;
			s.prefCode = i;
			s.charName = "CRAFT " + i;
			// The prices for i = 0 to 5 come out as 100, 0, 300, 400, 500 and 600.
			s.price = i == 1 ? 0 : 100 * (i + 1);
			s.bl_basicChar = i == 1;
			s.padColorOff = new Color (0.3f, 0.3f, 0.3f);
			s.padColorOn = new Color (1, 1, 1);
			s.ui_buy = buyPanel;
			s.priceIcon = obj ("priceIcon", entry.transform, 0, 0);
			s.img = new[] { obj ("icon", entry.transform, 0, 0).AddComponent<Image> () };
			s.tx_price = text ("tx_price", entry.transform, "");
			s.tx_name = text ("tx_name", entry.transform, s.charName);
			s.bt = button (entry, s.onClick);
		}
		gridNomal sg = shopGrid.AddComponent<gridNomal> ();
		sg.bl_random = false;
		sg.contentsBox = shopBox;
		GameObject product = panel ("Product", ui);
		button ("bt_productClose", product.transform, () => product.SetActive (false));
		GameObject productObj = obj ("bt_buyProduct", shop.transform, 0, 0);
		bt_buyProduct bp = productObj.AddComponent<bt_buyProduct> ();
		bp.ui_buyChar = product;
		button (productObj, bp.OnClick);
		button ("bt_shopClose", shop.transform, () => ui_manager.close ("Shop"));

		// menu.all holds only these four panels; Mode, Shop, the popups and the notice are left
		// out.
		menu.all = new[] { tut, ready, inGame, result };

		game.bg = back;
		game.bgm = music;
		game.poolBox = pool.transform;
		game.stageColorList = new Color[30];
		// i / 6 picks the red step and i % 6 the green step. For example, i = 7 gives (0.35, 0.78,
		// 0.5) and i = 29 gives (0.8, 0.3, 0.5).
		for (int i = 0; i < 30; i++) game.stageColorList [i] = new Color (0.2f + 0.15f * (i / 6), 0.9f - 0.12f * (i % 6), 0.5f);
		// Six entries, all left at zero.
		game.stageMapTile = new Vector2[6];
		game.wallBList = wallB;
		game.menuManager = menu;
		game.pauseMenuManager = pauseMenu;
		game.charManager = chars;
		game.ui_pauseOpen = pauseOpen;
		game.ui_pauseClose = pauseClose;
		game.ui_ready = ready;
		game.ui_inGame = inGame;
		game.ui_result = result;
		game.ui_quit = quit;
		game.ui_give5 = give5;
		game.ui_tut = tut;
		game.ui_testPlay = testPlay;
		game.bt_shareVideo = share;
		// pop_tut and ui_tut are the same panel object.
		game.pop_tut = tut;
		game.pop_stageNotice = notice;
		game.itemRocket_pf = rocket;
		game.planet_pf = planet;
		game.coin_pf = coin;
		game.rock_pf = rock;
		game.enemy_pf = enemy;
		game.wall_pf = walls;
		game.character = ch;
		game.character_ch = craft;
		game.character_rg = rg;
		game.cam = camera;
		game.fuel_tx = fuelText;
		game.score_tx = scoreText;
		game._coin_tx = coinText;
		game.airText = airText;
		game.bestLine = best.transform;
	}

	/// <summary>Wall chunk i: walls tagged wall, wallW, wallS or wallB, some with an enemy2, a rotateWall or a char_shooter.</summary>
	static GameObject chunk(int i, GameObject enemy, GameObject missile){
		// Chunks are inactive prefabs named map0 to map108, all tagged map.
		GameObject c = prefab ("map" + i);
		c.tag = "map";
		map m = c.AddComponent<map> ();
		// An empty enemy array is the default; only layout 4 replaces it.
		m.enemy = new GameObject[0];
		// Every chunk has this plain wall, with a wall component, at (-3, 2).
		GameObject a = wallPart ("wall", c.transform, -3, 2);
		a.AddComponent<wall> ();
		// Part b sits at (3, 6). Its tag comes from i % 5: 0 gives wallW, 1 gives wallS, 2 gives
		// wall, 3 gives wallB and 4 gives wall. For example, i = 7 has remainder 2 and becomes a
		// rotating wall.
		GameObject b = wallPart (new[] { "wallW", "wallS", "wall", "wallB", "wall" } [i % 5], c.transform, 3, 6);
		switch (i % 5) {
		case 1:
			// Remainder 1 adds an enemy2 child at (0, 4) beside the wallS part, which gets no
			// extra component.
			GameObject e = obj ("enemy2", c.transform, 0, 4);
			e.AddComponent<Rigidbody2D> ();
			trigger (e, 0.5f);
			enemy2 e2 = e.AddComponent<enemy2> ();
			e2.moveDir = new Vector2 (1, 0);
			e2.startPercent = 0.5f;
			e2.powX = new Vector2 (-3, 3);
			e2.powY = new Vector2 (-3, -1);
			e2.rotPow = new Vector2 (100, 200);
			e2.cPow = 1;
			break;
		case 2:
			b.AddComponent<wall> ();
			b.AddComponent<rotateWall> ();
			break;
		case 3:
			// Remainder 3 makes the wallB part shoot the missile prefab from a muzzle one unit
			// below it.
			char_shooter s = b.AddComponent<char_shooter> ();
			s.missile = missile;
			s.shooter = new[] { obj ("muzzle", b.transform, 0, -1).transform };
			break;
		case 4:
			b.AddComponent<wall> ();
			// Remainder 4 points the map at the inactive enemy prefab with an enemyNum of 2.
			m.enemy = new[] { enemy };
			m.enemyNum = 2;
			break;
		}
		return c;
	}

	static GameObject wallPart(string tag, Transform parent, float x, float y){
		GameObject w = obj (tag, parent, x, y);
		// The object's name doubles as its tag.
		w.tag = tag;
		w.AddComponent<SpriteRenderer> ();
		// A solid collider of radius 1, not a trigger.
		w.AddComponent<CircleCollider2D> ().radius = 1;
		w.AddComponent<stageColorSet> ();
		return w;
	}

	static GameObject obj(string name, Transform parent, float x, float y, bool rect = false){
		GameObject g = rect ? new GameObject (name, typeof(RectTransform)) : new GameObject (name);
		// The parent is set before localPosition, so x and y are offsets from the parent; with a
		// null parent they are world coordinates.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y, 0);
		return g;
	}

	static GameObject prefab(string name){
		GameObject g = obj (name, null, 0, 0);
		// Inactive prefabs stay invisible to GameObject.Find, so click and show cannot reach them.
		g.SetActive (false);
		return g;
	}

	static GameObject panel(string name, Transform parent){
		GameObject g = obj ("Panel-" + name, parent, 0, 0);
		// The "Panel-" prefix is what panels looks for and strips.
		g.SetActive (false);
		return g;
	}

	static CircleCollider2D trigger(GameObject g, float radius){
		CircleCollider2D c = g.AddComponent<CircleCollider2D> ();
		c.isTrigger = true;
		c.radius = radius;
		return c;
	}

	static ParticleSystem particles(string name, Transform parent){
		return obj (name, parent, 0, 0).AddComponent<ParticleSystem> ();
	}

	/// <summary>
	/// The sprites are named by suffix; for example, sprites("bg", 5) gives bg0 to bg4, the names
	/// show prints in brackets.
	/// </summary>
	static Sprite[] sprites(string name, int count){
		Sprite[] s = new Sprite[count];
		for (int i = 0; i < count; i++) s [i] = new Sprite { name = name + i };
		return s;
	}

	static void events(GameObject g, float[] times, string[] functions){
		AnimationEvents a = g.AddComponent<AnimationEvents> ();
		a.times = times;
		a.functions = functions;
	}

	static Text text(string name, Transform parent, string value){
		Text t = obj (name, parent, 0, 0).AddComponent<Text> ();
		t.text = value;
		return t;
	}

	static Button button(GameObject g, UnityAction onClick){
		// An Image already on the object is reused rather than a second one being added.
		if (g.GetComponent<Image> () == null) g.AddComponent<Image> ();
		Button b = g.AddComponent<Button> ();
		// A null onClick leaves the button without a listener, for callers that attach one later.
		if (onClick != null) b.onClick.AddListener (onClick);
		return b;
	}

	static Button button(string name, Transform parent, UnityAction onClick){
		return button (obj (name, parent, 0, 0), onClick);
	}

	static void escapeButton(string name, Transform parent, UnityAction onClick){
		button (name, parent, onClick).gameObject.AddComponent<androidEscapeBt> ();
	}

	static GameObject link(string name, Transform parent, string url){
		GameObject g = obj (name, parent, 0, 0);
		bt_link l = g.AddComponent<bt_link> ();
		l.url_android = url;
		l.url_ios = url;
		// urlOpen is the first listener, so any added afterwards run after the url opens.
		button (g, l.urlOpen);
		return g;
	}

	/// <summary>Clicks the Button of the active object of that name if it is interactable.</summary>
	public static bool click(string name){
		// GameObject.Find returns only active objects, so a hidden panel's button is reported as
		// missing.
		GameObject g = GameObject.Find (name);
		Button b = g == null ? null : g.GetComponent<Button> ();
		if (b == null || !b.interactable) return false;
		// Invoke runs every listener at once, in the order they were added.
		b.onClick.Invoke ();
		return true;
	}

	/// <summary>Reports a contact between the craft and the nearest active object of that name.</summary>
	public static bool hit(string name){
		// The lookup is made from the craft's current position.
		GameObject g = Host.Nearest (name, craft.transform.position);
		if (g == null) return false;
		Host.Contact (craft.gameObject, g);
		return true;
	}

	/// <summary>"NAME:" and what the active object NAME and the active objects under it show (texts and sprites), or null if it is not active.</summary>
	public static string show(string name){
		GameObject g = GameObject.Find (name);
		// For example, the open Result panel gives text such as "Panel-Result: tx_resultScore="12"
		// tx_resultBest="40" bt_restart=[restart0]".
		return g == null ? null : name + ":" + shows (g.transform);
	}

	static string shows(Transform t){
		// An inactive object hides itself and its whole subtree.
		if (!t.gameObject.activeSelf) return "";
		Text tx = t.GetComponent<Text> ();
		Image img = t.GetComponent<Image> ();
		SpriteRenderer sr = t.GetComponent<SpriteRenderer> ();
		Sprite sp = img != null ? img.sprite : sr != null ? sr.sprite : null;
		// A Text wins over a sprite, and an Image's sprite over a SpriteRenderer's; objects with
		// neither add only their children's output.
		string s = tx != null ? " " + t.name + "=\"" + tx.text + "\"" : sp != null ? " " + t.name + "=[" + sp.name + "]" : "";
		for (int i = 0; i < t.childCount; i++) s += shows (t.GetChild (i));
		return s;
	}

	/// <summary>Game state, open panels, score text, coins, air and fever.</summary>
	public static string status(){
		// The static field named game hides the game class inside scene, so global:: is needed to
		// reach the class's static coin.
		return "state=" + game.gameSt + " panel=" + panels (ui) + " score=\"" + game.score_tx.text + "\" coins=" + global::game.coin
			+ " air=" + craft.airTimer.ToString ("F1") + " fever=" + (craft.feverBl ? "on" : "off");
	}

	static string panels(Transform t){
		string s = "";
		for (int i = 0; i < t.childCount; i++) {
			GameObject c = t.GetChild (i).gameObject;
			// Only active direct children named "Panel-" count, and the search goes deeper only
			// inside those.
			if (!c.activeSelf || !c.name.StartsWith ("Panel-")) continue;
			string inner = panels (c.transform);
			// Substring(6) drops "Panel-". For example, an open InGame holding PauseClose, beside
			// an open StageNotice, yields "InGame/PauseClose,StageNotice".
			s += (s == "" ? "" : ",") + c.name.Substring (6) + (inner == "" ? "" : "/" + inner);
		}
		return s;
	}
}
