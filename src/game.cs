/*
 * Drives one round of an upward-scrolling game. The gameSt setter is a state machine over tut,
 * ready, play and gameOver that resets the map, character, camera and UI, and the modeSt setter
 * picks a level set and then always enters ready. Update turns the character's height into a score
 * and advances stages at score thresholds. It also spawns planets, coins, walls, enemies and
 * rocket items ahead of the camera through the pooling system, and ends the round when the
 * character leaves the sides or runs out of air. Coins, best scores and the best height are kept
 * in PlayerPrefs in XOR-masked form through their properties.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class game : MonoBehaviour
{
	public static SystemLanguage language;
	#region obj

	public GameObject ui_pauseOpen;
	public GameObject ui_pauseClose;
	/// <summary>
	/// Seconds played in the current round; ready resets it, and Update stops counting both timers
	/// once it passes 35.
	/// </summary>
	public float partPlayTimer=0;
	/// <summary>
	/// Play time summed over rounds, with at most about 35 seconds from each round; checkBonusPlay
	/// compares it with bonusTimer.
	/// </summary>
	public float playTimer=0;
	/// <summary>
	/// The playTimer value after which the test-play popup may show; Start randomizes it to 50..90,
	/// and each showing moves it bonusTime seconds past the current playTimer.
	/// </summary>
	public float bonusTimer=100;
	public float bonusTime=80;
	/// <summary>
	/// Takes the values 0, 1 and 2: entering play moves 1 to 2, and checkBonusPlay turns 2 into a
	/// switch to character 1 and then back to 0.
	/// </summary>
	public int bl_bonusMode=0;

	/// <summary>
	/// Pool used by the make* methods and by makeWall; Start assigns it, so spawning needs Start to
	/// have run.
	/// </summary>
	public static PoolingSystem ps;

	public bg bg;
	public bgm bgm;
	[SerializeField]
	public Transform poolBox;

	public Color[] stageColorList;
	/// <summary>
	/// For each stage, x and y hold the inclusive range of wall_pf indices that makeWall may pick
	/// from; the modeSt setter rebuilds them.
	/// </summary>
	public Vector2[] stageMapTile;
	public SpriteRenderer[] wallBList;

	public menuManager menuManager;
	public menuManager pauseMenuManager;
	public charManager charManager;

	public GameObject ui_ready;
	public GameObject ui_inGame;
	public GameObject ui_result;
	public GameObject ui_quit;
	public GameObject ui_give5;
	public GameObject ui_tut;
	public GameObject ui_testPlay;
	public bt_shareVideo bt_shareVideo;

	public GameObject pop_tut;
	public GameObject pop_stageNotice;
	public GameObject itemRocket_pf, planet_pf, coin_pf, rock_pf,enemy_pf;
	public GameObject[] wall_pf;

	public GameObject character;
	public character character_ch;
	public Rigidbody2D character_rg;

	public GameObject cam;
	public int score=0;
	/// <summary>
	/// Row index into stageMapTile and into the stage colors; only stageSetting changes it.
	/// </summary>
	private int currentStage=0;

	public int startStage;

	//각종 오브젝트 생성에 관련된 변수들
	private float camSy;
	private float characterSy;
	/// <summary>
	/// Spawned objects get an x in -6..6, half of mapWidth on each side; makeTarget advances by
	/// about makeSpace units per batch.
	/// </summary>
	private float mapWidth = 12, makeSpace = 15f;
	/// <summary>
	/// makeTarget is the height of the next spawn batch and makeComplete the height of the last
	/// batch made; a batch is made whenever makeTarget moves above makeComplete.
	/// </summary>
	private float makeSpaceRandom, makeTarget, makeComplete;
	public Text fuel_tx;
	public Text score_tx; 
	[SerializeField]
	public Text _coin_tx;
	/// <summary>
	/// Static copy of _coin_tx, so the static coin setter can update the label; Awake assigns it.
	/// </summary>
	public static Text coin_tx;
	public int adsCountFull = 4, adsCountCurrent = 2;
	/// <summary>
	/// Spawn batches left before the next rocket item; Update counts it down.
	/// </summary>
	public int countItemRocket=0;

	public GameObject airText;
	public Transform bestLine;
	/// <summary>
	/// While this is set, Update ignores Escape.
	/// </summary>
	public static GameObject escapeFocus = null;

	public string currentModeName = "MilkyWay";
	#endregion

	#region prop
	private pauseEn _pauseSt;
	public pauseEn pauseSt {
		set {
			_pauseSt = value;
		}
		get {
			return _pauseSt;
		}
	}

	/// <summary>
	/// Mode index 0..4 as stored under the "mode" key; the modeSt getter refreshes it from
	/// PlayerPrefs on every read, and stageSetting uses it to pick a row of six stage colors.
	/// </summary>
	public int _modeSt = 0;
	public modeEn modeSt {
		set {
			//starSt 값 정하기
			int firstWall = 0;
			int wallsPerStage = 6;
			int mNum = 0;
			// Triangulum uses 4 wall prefabs per stage instead of 6.
			switch( value ) {
				case modeEn.Milkyway :
					mNum = 0;
					firstWall = 0;
					currentModeName="MilkyWay";
					break;
				case modeEn.Andromeda :
					mNum = 1;
					firstWall = 20;
					currentModeName="Andromeda";
					break;
				case modeEn.m83 :
					mNum = 2;
					firstWall = 39;
					currentModeName="M83";
					break;
				case modeEn.Triangulum :
					mNum = 3;
					firstWall = 81;
					wallsPerStage = 4;
					currentModeName="Triangulum";
					break;
				case modeEn.Nebula :
					mNum = 4;
					firstWall = 0;
					currentModeName="Nebula";
					break;
			}
			// Saved first so that later reads of modeSt, such as the bestScore key choice during
			// gameOver, see the new mode.
			PlayerPrefs.SetInt("mode", mNum);
			bgm.setBgm(mNum);
			bg.setBg(mNum);



			// Nebula gives every stage the same range, 0..108, so walls come from the whole prefab
			// list.
			if(mNum == 4) {
				for(int i=0; i<stageMapTile.Length; i++){
					stageMapTile[i].x = 0;
					stageMapTile[i].y = 108;
				}
			}
			else {
				// Each stage gets wallsPerStage walls in an inclusive range from firstWall on. The
				// last stage starts 4 earlier and spans two stages' worth. Example for Andromeda
				// with 6 stages: stage 0 is 20..25, and stage 5 is 46..61.
				for(int i=0; i<stageMapTile.Length; i++){
					// With four walls per stage, Triangulum stage 0 covers 81..84 and stage 1
					// covers 85..88.
					stageMapTile[i].x = firstWall+i*wallsPerStage;
					stageMapTile[i].y = firstWall+i*wallsPerStage+wallsPerStage-1;
					if(i == stageMapTile.Length-1){
						stageMapTile[i].x = firstWall+i*wallsPerStage-4;
						stageMapTile[i].y = firstWall+i*wallsPerStage+wallsPerStage*2-1;
					}
				}
			}
			_modeSt = mNum;
			// Setting gameSt to ready runs the full round reset, so every mode change also
			// restarts the round.
			gameSt = gameEn.ready;
		}
		get {
			// With no saved mode, Milkyway (0) is returned; a stored value outside 0..4 also falls
			// back to Milkyway.
			if (PlayerPrefs.HasKey ("mode")) {
				_modeSt =  PlayerPrefs.GetInt ("mode");
			} else {

				_modeSt = 0;
			}
			modeEn m = modeEn.Milkyway;
			switch(_modeSt) {
				case 0 :
					m = modeEn.Milkyway;
					break;
				case 1 :
					m = modeEn.Andromeda;
					break;
				case 2 :
					m = modeEn.m83;
					break;
				case 3 :
					m = modeEn.Triangulum;
					break;
				case 4 :
					m = modeEn.Nebula;
					break;
			}
			return m;
		}
	}
	private gameEn _gameSt;
	public gameEn gameSt {
		set {
			_gameSt = value;

			// A page-view hit is created before the switch, so each state below can send its
			// screen hit.
			GoogleAnalytics.Client.CreateHit (GoogleAnalyticsHitType.PAGEVIEW);
			switch(value) {
			case gameEn.tut :
				//팝업 씬들 보이기
				GoogleAnalytics.Client.SendScreenHit ("st-tut");
				if(Everyplay.IsRecording()){
					Everyplay.StopRecording();
				}
				cam.GetComponent<cam>().tutMode = true;
				pauseSt = pauseEn.stop;
				// The countdown starts so high that no rocket items appear during the tutorial.
				countItemRocket = 9999999;

				stageSetting(startStage);

				ui_tut.SetActive(true);
				menuManager.setSt(ui_tut);

				character_ch.reset();
				cam.GetComponent<cam>().reset();

				// Putting makeTarget 5 units below the camera's start and makeComplete far below
				// it makes Update spawn the first batch on its next frame.
				makeTarget = camSy - 5;
				makeComplete = camSy - 100;


				//모든 맵 지우기
				GameObject[] deleteObj = GameObject.FindGameObjectsWithTag ("map");
				foreach(GameObject obj in deleteObj) {
					Destroy(obj);
				}

				//풀 오브젝트 지우기
				for(int i=0; i<poolBox.childCount; i++){
					poolBox.GetChild(i).gameObject.DestroyAPS();
				}

				character_ch.tutMode = true;

				airText.SetActive(false);
				// Hides the two side walls for the tutorial; tut_end shows them again.
				wallBList[0].gameObject.SetActive(false);
				wallBList[1].gameObject.SetActive(false);


				break;
			case gameEn.ready :
				GoogleAnalytics.Client.SendScreenHit ("st-ready");
				bt_shareVideo.off();
				if(Everyplay.IsRecording()){
					Everyplay.StopRecording();
				}

				// An interstitial ad is requested on each entry to ready, including the one the
				// modeSt setter triggers.
				ad_manager.instance.showInterstitialAd();

				partPlayTimer = 0;
				score = 0;
				// Runs the bonus check 0.2 s later instead of inside this setter.
				Invoke("checkBonusPlay",0.2f);

				cam.GetComponent<cam>().tutMode = false;
				pauseSt = pauseEn.play;

				// The first rocket item appears after 0 to 24 spawn batches.
				countItemRocket = Random.Range(0,25);

				stageSetting(startStage);

				ui_tut.SetActive(false);
				menuManager.setSt(ui_ready);

				character_ch.reset();
				cam.GetComponent<cam>().reset();
				ui_result.SetActive(false);

				makeTarget = camSy - 5;
				makeComplete = camSy - 100;


				//모든 맵 지우기
				GameObject[] readyDeleteObj = GameObject.FindGameObjectsWithTag ("map");
				foreach(GameObject obj in readyDeleteObj) {
					Destroy(obj);
				}

				//풀 오브젝트 지우기
				for(int i=0; i<poolBox.childCount; i++){
					poolBox.GetChild(i).gameObject.DestroyAPS();
				}




				// Placed after the map is cleared, so the line shows the stored best for the
				// current mode.
				setBestLine();


				//캐릭터 회전Ctrl 상태
				character_ch.ctrlSt = ctrlEn.rot;
				character_ch.flySt = flyEn.go;

				break;
			case gameEn.play :
				GoogleAnalytics.Client.SendScreenHit ("st-play");

				GoogleAnalytics.Client.CreateHit (GoogleAnalyticsHitType.EVENT);
				GoogleAnalytics.Client.SendEventHit ("gamePlay", "playMode", currentModeName, -1, false);


				// A pending bonus round (1) becomes active (2) when play starts; checkBonusPlay on
				// the next ready clears it.
				if(bl_bonusMode == 1){
					bl_bonusMode = 2;
				}



				// Sound usage is reported only if the sound option has been saved.
				if(PlayerPrefs.HasKey("option_sound")){
					if(PlayerPrefs.GetInt("option_sound").Equals(0)){
						GoogleAnalytics.Client.SendEventHit ("gamePlay", "sound", "off", -1, false);
					}
					else{
						GoogleAnalytics.Client.SendEventHit ("gamePlay", "sound", "on", -1, false);
					}
				}


				if(toggle_rec.option_rec){
					Everyplay.StartRecording();
					print("StartRecording");
				}


				// Re-applies startStage, so play begins with that stage's walls and colors and
				// shows its stage notice again.
				stageSetting(startStage);

				menuManager.setSt(ui_inGame);

				//캐릭터 회전Ctrl 상태
				character_ch.ctrlSt = ctrlEn.fly;
				character_ch.flySt = flyEn.go;
				break;
			case gameEn.gameOver :
				GoogleAnalytics.Client.SendScreenHit ("st-over");

				GoogleAnalytics.Client.CreateHit (GoogleAnalyticsHitType.EVENT);
				// The stage is reported 1-based; for example, currentStage 2 is sent as "stage 3".
				GoogleAnalytics.Client.SendEventHit ("gamePlay", "Score_"+currentModeName, "stage "+(currentStage+1).ToString(), score, false);

				GoogleAnalytics.Client.CreateHit (GoogleAnalyticsHitType.EVENT);
				GoogleAnalytics.Client.SendEventHit ("gamePlay", "playChar", character.name, score, false);


				// Each map piece still present at death is reported by name.
				GameObject[] deadMap = GameObject.FindGameObjectsWithTag("map");
				for(int i=0; i<deadMap.Length; i++) {
					GoogleAnalytics.Client.SendEventHit ("gamePlay", "deadMap", deadMap[i].name, -1, false);
				}

				if(toggle_rec.option_rec){
					Everyplay.SetMetadata("score", score);
					Everyplay.SetMetadata("mode", currentModeName);
					// Progress percent with 250000 counted as 100%; for example, a score of 125000
					// sends 50.
					Everyplay.SetMetadata("percent", Mathf.FloorToInt( score / 250000f * 100 ));
					StartCoroutine ("CoStopRecord");
				}


				// Loads the next interstitial so that it is ready for the following ready state.
				ad_manager.instance.loadInterstitialAd();




				character_ch.ctrlSt = ctrlEn.dead;

				menuManager.setSt(ui_result);

				// bestScore reads and writes under the key for the current mode. The rating popup
				// opens only when no "banner_rate" key exists, the new record beats the old one by
				// more than 40000 and the score exceeds 85000; for example, 90000 over a best of
				// 45000 qualifies.
				if(score > bestScore){
					if(!PlayerPrefs.HasKey("banner_rate") && score - bestScore >40000 && score>85000) {
						Invoke("open_ui_give5", 0.5f);
					}
					bestScore = score;
					bestScoreY = Mathf.CeilToInt(character_ch.transform.position.y);
					// The leaderboard id is "lb" plus the mode index, for example "lb3" for
					// Triangulum.
					SA.Pattern.Singleton< UM_GameServiceManager >.instance.SubmitScore( "lb"+_modeSt.ToString(), score);
					print("saveScoreToLeaderBoard - "+"lb"+_modeSt.ToString());

				}

				// Runs after the possible record update, so the result screen receives the new
				// best when one was set.
				ui_result.GetComponent<ui_result>().setting (score, bestScore);

				break;

			}
		}
		get {
			return _gameSt;
		}
	}

	private int _bestScore;
	public int bestScore {
		set { 
			// Each mode has its own key: "bestScore" for Milkyway and "bestScore1" to "bestScore4"
			// for the others.
			string name = "bestScore";

			switch(modeSt) {

				case modeEn.Milkyway :
					name = "bestScore";
					break;
				case modeEn.Andromeda :
					name = "bestScore1";
					break;
				case modeEn.m83 :
					name = "bestScore2";
					break;
				case modeEn.Triangulum :
					name = "bestScore3";
					break;
				case modeEn.Nebula :
					name = "bestScore4";
					break;
			}

			// Stored XOR 77 and XORed again on read, since the same operation undoes itself: 1000
			// is stored as 933 and read back as 1000.
			_bestScore = value ^ 77;

			PlayerPrefs.SetInt(name, _bestScore);

		}
		get {
			string name = "bestScore";

			switch(modeSt) {
			case modeEn.Milkyway :
				name = "bestScore";
				break;
			case modeEn.Andromeda :
				name = "bestScore1";
				break;
			case modeEn.m83 :
				name = "bestScore2";
				break;
			case modeEn.Triangulum :
				name = "bestScore3";
				break;
			case modeEn.Nebula :
				name = "bestScore4";
				break;
			}



			if (PlayerPrefs.HasKey (name)) {
				_bestScore =  PlayerPrefs.GetInt (name);
			} else {

				// A missing key reads back as 77 ^ 77, which is 0.
				_bestScore =  77;
			}
			return _bestScore ^ 77;
		}
	}
	private static int _coin;
	public static int coin {
		set { 
			_coin = value ^ 77;
			PlayerPrefs.SetInt("coin", _coin);

			// Needs coin_tx to be assigned first, which Awake does before it touches coin.
			coin_tx.text = value.ToString();
		}
		get {
			if (PlayerPrefs.HasKey ("coin")) {
				_coin =  PlayerPrefs.GetInt ("coin");
			} else {
				
				_coin = 77;
			}
			return _coin ^ 77;
		}
	}

	private int _bestScoreY;
	public int bestScoreY {
		set { 
			_bestScoreY = value ^ 77;
			PlayerPrefs.SetInt("bestScoreY", _bestScoreY);
		}
		get {
			if (PlayerPrefs.HasKey ("bestScoreY")) {
				_bestScoreY =  PlayerPrefs.GetInt ("bestScoreY");
			} else {

				// A missing key reads back as -125 ^ 77, which is -50.
				_bestScoreY =  -125;
			}
			return _bestScoreY ^ 77;
		}
	}
	#endregion

	private void Awake(){

		// westMode is switched on by a marker in the app's bundle identifier; it is static and
		// nothing here turns it off.
		if(Application.bundleIdentifier.Contains("ShowtimeW")) {
			westMode = true;
		}
		print("westMode : "+westMode.ToString());

		language = Application.systemLanguage;
		print (language);
		GoogleAnalytics.StartTracking ();

		// Must come before the coin = coin line, because the setter writes to coin_tx; coin = coin
		// then re-saves the stored value and shows it.
		coin_tx = _coin_tx;
		coin = coin;

	}

	public static Color StageColor = new Color(1,0.15f,0.76f);

	public static bool westMode = false;
	// Use this for initialization
	void Start () {


		// The first test-play prompt comes after 50 to 90 seconds of summed play.
		bonusTimer = Random.Range(50f,90f);

		ps = PoolingSystem.Instance;

		// The camera's starting height is the base for the spawn resets in tut and ready.
		camSy = cam.transform.position.y;

		// On a launch without the "tut2" key, the mode is applied (which enters ready) and then
		// the game switches straight to the tutorial and marks it as seen.
		if(PlayerPrefs.HasKey("tut2")){

			modeSt = modeSt;
		} else {
			modeSt = modeSt;
			gameSt = gameEn.tut;
			PlayerPrefs.SetInt ("tut2", 1);

		}

		Everyplay.FaceCamSetPreviewOrigin (Everyplay.FaceCamPreviewOrigin.TopLeft);
	}

	public void loadMode(){

		// Re-applies the saved mode, which also restarts the round in ready.
		modeSt = modeSt;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The timers stop once partPlayTimer reaches 35, so a long round adds at most about 35
		// seconds.
		if(gameSt == gameEn.play && partPlayTimer<35){
			playTimer += Time.deltaTime;
			partPlayTimer += Time.deltaTime;
		}

		// A held press in the bottom 35% of the screen starts play from ready, unless the game is
		// paused; mouse y counts from the bottom.
		if(Input.GetMouseButton(0) && gameSt == gameEn.ready && pauseSt == pauseEn.play){

			if(Input.mousePosition.y < Screen.height*0.35f){
				gameSt = gameEn.play;
			}

		}
		if(gameSt == gameEn.play ){

			// Two points per unit climbed, floored, then times 100: climbing 12.34 units gives
			// floor(24.68) = 24, so a score of 2400.
			score = Mathf.FloorToInt ((character.transform.position.y - characterSy ) *2f)*100;
		}

		//맵 이동두
		if(stageMapTile.Length > currentStage+1 && score > (currentStage+1) * 50000) {
			// Stages advance every 50000 points, at most one per frame: stage 0 moves to 1 above
			// 50000, stage 1 moves to 2 above 100000, and advancing stops at the last stage.
			stageSetting (currentStage+1);
		}

		// Shows the percent of 250000 and then the raw score, for example "40% 100000".
		score_tx.text = Mathf.Floor(score/250000f*100).ToString()+"% "+ score.ToString();

		// Once the camera rises past makeTarget + 1, makeTarget jumps about makeSpace units
		// higher, at most once per frame.
		if(cam.transform.position.y-1 > makeTarget) {
			makeTarget += Random.Range(makeSpace - makeSpaceRandom*0.5f, makeSpace + makeSpaceRandom*0.5f); 
		}

		// Because makeComplete is set to makeTarget at the end, each new makeTarget yields exactly
		// one batch; nothing spawns after game over.
		if(makeTarget > makeComplete && gameSt != gameEn.gameOver) {
			//행성 만들기
			makePlanet (Random.Range(makeTarget, makeTarget+5f), 3.5f, 2.5f);
			// A second planet spawns on a 50% chance.
			if(Random.Range(0,2).Equals(0)) {
				makePlanet (Random.Range(makeTarget, makeTarget+10f), 3.5f, 2.5f);

			}
			//코인 만들기

			if(Random.Range(0,35).Equals(0)){
				// A 1-in-35 chance spawns a burst of 7 coins in this batch.
				for(int i=0, a=7; i<a; i++) {
					makeCoin (Random.Range(makeTarget, makeTarget+5f));
				}
			}
			else {
				// Otherwise the integer Random.Range(1,3) excludes 3, giving 1 or 2 coins.
				for(int i=0, a=Random.Range(1,3); i<a; i++) {
					makeCoin (Random.Range(makeTarget, makeTarget+5f));
				}
			}
			makeWall(makeTarget);

			//로켓 만들기
			if(countItemRocket <= 0){
				makeItem (itemRocket_pf,Random.Range(makeTarget, makeTarget+5f));
				// The next rocket comes 30 to 39 batches later.
				countItemRocket = Random.Range(30,40);
			}
			else {
				countItemRocket--;
			}

			makeComplete = makeTarget;
		}



		//게임오버 상황

		if (gameSt == gameEn.play) {
			// Moving more than 20 units to either side ends the round.
			if (Mathf.Abs (character.transform.position.x) > 20) { 
				gameSt = gameEn.gameOver;
			}

			// Running out of air ends the round only while the character is in fly control.
			if (character_ch.airTimer <= 0 && character_ch.ctrlSt == ctrlEn.fly) { 
				gameSt = gameEn.gameOver;
			}
		}


		//key control
		if(Input.GetKeyDown(KeyCode.Escape)) {

			// Escape acts only while nothing holds escapeFocus; outside play it opens the quit
			// popup, and in play it opens or closes the pause menu depending on pauseSt.
			if(escapeFocus == null){
				if(gameSt != gameEn.play) {
					ui_quit.SetActive(true);

				}
				else { 
					if(pauseSt == pauseEn.play ) {
						pauseMenuManager.setSt (ui_pauseOpen);
					}
					else {
						pauseMenuManager.setSt ( ui_pauseClose );
					}
				}
			}

		}

	}

	/// <summary>
	/// Each make* method takes a pool entry by name and places it at a random x in
	/// -mapWidth/2..mapWidth/2, at height ty.
	/// </summary>
	public void makePlanet (float ty, float gsize, float grandom) {
		ps.InstantiateAPS("planet", new Vector3(Random.Range(-mapWidth*0.5f, mapWidth*0.5f), ty, 0f), Quaternion.identity);
	}

	public void makeCoin(float ty) {
		ps.InstantiateAPS("coin", new Vector3(Random.Range(-mapWidth*0.5f, mapWidth*0.5f), ty, 0f), Quaternion.identity);
	}

	public void makeRock(float ty) {
		ps.InstantiateAPS("rock", new Vector3(Random.Range(-mapWidth*0.5f, mapWidth*0.5f), ty, 0f), Quaternion.identity);
	}

	public void makeEnemy (float ty) {
		ps.InstantiateAPS("enemy", new Vector3(Random.Range(-mapWidth*0.5f, mapWidth*0.5f), ty, 0f), Quaternion.identity);
	}

	public void makeItem(GameObject item, float ty) {
		// The pool entry is looked up by the fixed name "item_rocket".
		ps.InstantiateAPS("item_rocket", new Vector3(Random.Range(-mapWidth*0.5f, mapWidth*0.5f), ty, 0f), Quaternion.identity);
	}

	public void makeWall(float ty) {
		// The integer Random.Range excludes its max, so adding 1 makes the stage's y inclusive:
		// for Andromeda stage 0 (20..25), any index from 20 to 25 can be picked.
		GameObject obj = Instantiate (wall_pf [Random.Range (Mathf.FloorToInt (stageMapTile [currentStage].x), Mathf.FloorToInt (stageMapTile [currentStage].y + 1))], new Vector3 (0f, ty, 0f), Quaternion.identity) as GameObject;
		
		// Half of the walls are mirrored horizontally.
		if( Random.Range(0,2).Equals(0)) {
			obj.transform.localScale = new Vector3(-1,1,1);
		}
		
		
		
		map obj_sc = obj.GetComponent<map> ();
		
		// Enemies are pooled by prefab name, so each name in the map's enemy list must match a
		// pool entry; enemyNum of them are placed within 10 units above the wall.
		int enemySize = obj_sc.enemy.Length;
		if(enemySize > 0) {
			for(int i=0; i< obj_sc.enemyNum; i++) {
				int index = Random.Range(0,enemySize);
				
				ps.InstantiateAPS(obj_sc.enemy[index].name, new Vector3(Random.Range(-mapWidth*0.5f, mapWidth*0.5f), Random.Range(ty, ty+10f), 0f), Quaternion.identity);
				
			}
		}
	}

	/// <summary>
	/// The color index is stageNum + mode * 6, so Andromeda (1) stage 2 uses color 8; every listed
	/// wall sprite gets the same color.
	/// </summary>
	public void stageSetting(int stageNum) {
		currentStage = stageNum;
		StageColor = stageColorList [stageNum + _modeSt * 6];

		foreach(SpriteRenderer item in wallBList){
			item.color = stageColorList[stageNum + _modeSt * 6];
		}

		pop_stageNotice.SetActive (true);
		// The last stage shows "100% CLEAR" and unlocks that mode's achievement; stage 0 shows the
		// mode name, and other stages show their 1-based number.
		if( stageNum.Equals(stageMapTile.Length-1) ) {
			pop_stageNotice.GetComponent<stageNotice>().notice("100% CLEAR",false);

			switch(modeSt) {
				case modeEn.Milkyway :
					SA.Pattern.Singleton< UM_GameServiceManager >.Instance.UnlockAchievement("c0");
					break;
				case modeEn.Triangulum :
					SA.Pattern.Singleton< UM_GameServiceManager >.Instance.UnlockAchievement("c1");
					break;
				case modeEn.Andromeda :
					SA.Pattern.Singleton< UM_GameServiceManager >.Instance.UnlockAchievement("c2");
					break;
				case modeEn.Nebula :
					SA.Pattern.Singleton< UM_GameServiceManager >.Instance.UnlockAchievement("c3");
					break;
				case modeEn.m83 :
					SA.Pattern.Singleton< UM_GameServiceManager >.Instance.UnlockAchievement("c4");
					break;
			}
		}
		else if ( stageNum.Equals(0) ) {
			pop_stageNotice.GetComponent<stageNotice>().notice(currentModeName,false);
		}
		else {
			pop_stageNotice.GetComponent<stageNotice>().notice((stageNum+1).ToString());
		}
	}

	public void restart() {

		gameSt = gameEn.ready;
	}

	/// <summary>
	/// Takes effect at the next entry to tut, ready or play, each of which calls
	/// stageSetting(startStage).
	/// </summary>
	public void setStartStage(int num){
		startStage = num;
	}

	/// <summary>
	/// Distance in the x-y plane, ignoring z.
	/// </summary>
	float Distance2D(Vector3 v3a, Vector3 v3b) {
		Vector2 a = new Vector2 (v3a.x, v3a.y);
		Vector2 b = new Vector2 (v3b.x, v3b.y);
		return Vector2.Distance (a, b);
	}

	public void tut_start(){
		gameSt = gameEn.tut;
	}

	/// <summary>
	/// Restores what tut hid, then enters ready, which resets the round.
	/// </summary>
	public void tut_end(){
		airText.SetActive (true);
		wallBList[0].gameObject.SetActive(true);
		wallBList[1].gameObject.SetActive(true);
		character_ch.tutMode = false;
		gameSt = gameEn.ready;
	}

	public void pref_reset(){	
		// Clears every saved value, including coins, best scores, the mode and the tutorial flag.
		PlayerPrefs.DeleteAll ();
	}

	public void test_coin(){	
		coin += 500;
	}

	/// <summary>
	/// Puts the share button into its waiting state, then after one second enables it and stops the
	/// recording.
	/// </summary>
	IEnumerator CoStopRecord(){

		bt_shareVideo.wait ();
		yield return new WaitForSeconds (1f);
		bt_shareVideo.on ();
		Everyplay.StopRecording();
		print("stop recording");
	}

		
	/// <summary>
	/// Writes the mode first; modeSt = modeSt then reads it back through the getter and re-applies
	/// it.
	/// </summary>
	public void setMode(int num){	
		PlayerPrefs.SetInt ("mode", num);
		modeSt = modeSt;

		setBestLine ();
	}

	public void setBestLine(){

		string name="bestScore";

		switch(modeSt) {

			case modeEn.Milkyway :
				name = "bestScore";
				break;
			case modeEn.Andromeda :
				name = "bestScore1";
				break;
			case modeEn.m83 :
				name = "bestScore2";
				break;
			case modeEn.Triangulum :
				name = "bestScore3";
				break;
			case modeEn.Nebula :
				name = "bestScore4";
				break;
		}

		// Uses PlayerPrefs.GetInt directly; a value below 1 hides the line, otherwise its height
		// is the value divided by 200 (integer division) plus characterSy, so 40000 places it 200
		// above characterSy.
		if(PlayerPrefs.GetInt (name) < 1) {
			bestLine.gameObject.SetActive (false);
		} else { 
			bestLine.gameObject.SetActive (true);
			bestLine.position = new Vector3 ( bestLine.position.x, PlayerPrefs.GetInt (name)/200 + characterSy, bestLine.position.z);
		}
	}

	public void open_ui_give5(){

		ui_give5.SetActive (true);
	}

	/// <summary>
	/// Runs 0.2 s after each ready. State 2 switches to character 1 and clears the bonus; state 0
	/// shows the test-play popup once playTimer passes bonusTimer and then moves bonusTimer ahead,
	/// so playTimer 95 with bonusTime 80 sets it to 175.
	/// </summary>
	public void checkBonusPlay(){

		if(bl_bonusMode == 1){
			
		}
		else if(bl_bonusMode == 2){
			charManager.setCharacter(1);
			bl_bonusMode = 0;
		}
		else {
			if(playTimer > bonusTimer){
				ui_testPlay.SetActive(true);
				bonusTimer = playTimer + bonusTime;
			}
		}

	}

	public void quit(){
		Application.Quit();
	}

	void OnApplicationPause(bool pauseStatus) {
		// When the app goes to the background mid-round while unpaused, the pause menu is opened.
		if(pauseStatus){
			if(gameSt==gameEn.play && pauseSt == pauseEn.play) {
				pauseMenuManager.setSt (ui_pauseOpen);
			}
		}
	}



}
