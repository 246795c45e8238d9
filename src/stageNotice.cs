/*
 * Shows a stage-name banner that fades in, holds and fades out over four seconds, then disables
 * itself. One notice overload shows a raw string. The other maps a known galaxy key to a localized
 * name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class stageNotice : MonoBehaviour {
	public string[] milkywayString;
	public string[] triangulumString;
	public string[] andromedaString;
	public string[] nebulaString;
	public string[] m83String;

	public Text tx_stage;
	public GameObject tx_other;
	public CanvasGroup cg_this;

	public Image bg;
	private static Dictionary<string, int> ajw;

	/// <summary>
	/// -100 means idle, so if the object is enabled without a notice, Update disables it in its
	/// first frame.
	/// </summary>
	private float atimer = -100;
	private float atime = 4; //show sec


	void Start () {
	}

	/// <summary>
	/// With atime 4 the alpha rises from 0 to 1 in the first second, holds until 1 second is left,
	/// then falls to 0.
	/// </summary>
	void Update () {
		if (atimer > 0) {
			atimer -= Time.deltaTime;
			if (atimer > 3) {
				cg_this.alpha = 1 - (atimer - 3);
			}else if (atimer > 1) {
				cg_this.alpha = 1;
			}else{
				cg_this.alpha = atimer;
			}
		}else{
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Shows str as given, with the extra text object, at y 44.
	/// </summary>
	public void notice(string str){
		tx_other.SetActive (true);
		bg.color = new Color (game.StageColor.r, game.StageColor.g, game.StageColor.b, 0.2f);
		tx_stage.text = str;
		tx_stage.transform.localPosition = new Vector3 (0, 44, 0);

		atimer = atime;
	}

	/// <summary>
	/// start controls whether the extra text shows; the stage name sits lower, at y 18.
	/// </summary>
	public void notice(string str, bool start ){
		tx_other.SetActive ( start );
		bg.color = new Color (game.StageColor.r, game.StageColor.g, game.StageColor.b, 0.2f);

		// Each array is indexed by language: 0 English, 1 Korean, 2 Japanese.
		string[] names = milkywayString;
		bool known = false;
		switch (str) {
		case "MilkyWay":
			names = milkywayString;
			known = true;
			break;
		case "Triangulum":
			names = triangulumString;
			known = true;
			break;
		case "Andromeda":
			names = andromedaString;
			known = true;
			break;
		case "Nebula":
			names = nebulaString;
			known = true;
			break;
		case "M83":
			names = m83String;
			known = true;
			break;
		}

		if (known) {
			int langNum = 0;

			// A saved choice from the language buttons comes first; otherwise the system language
			// picks Korean or Japanese, and anything else is English.
			if (PlayerPrefs.HasKey ("savedLanguage")) {
				langNum = PlayerPrefs.GetInt ("savedLanguage");
			} else {
				if (game.language == SystemLanguage.Korean) {
					langNum = 1;
				} else if (game.language == SystemLanguage.Japanese) {
					langNum = 2;
				}
			}

			// An empty entry falls back to the English name at index 0.
			if (names [langNum] == string.Empty) {
				langNum = 0;
			}

			tx_stage.text = names [langNum];
		} else {
			tx_stage.text = str;
		}
		tx_stage.transform.localPosition = new Vector3 (0, 18, 0);

		atimer = atime;
	}
}
