/*
 * Shows one mode entry that is unlocked by a score preference and displays a percentage; clicking
 * it calls game.setMode with modeNum.
 */
using UnityEngine;
using UnityEngine.UI;

public class modeList : MonoBehaviour {

	public game game;
	public int modeNum;

	public string needKey;
	public string scoreKey;
	public Text tx_percent;

	public Button bt;
	public GameObject ef;

	public GameObject[] gbj_lock;
	public GameObject[] gbj_unlock;

	void Awake() {
		gameObject.GetComponent<Button> ().onClick.AddListener( handleButton );
	}

	void OnEnable(){
		// The target button stays off unless one of the unlock checks below passes.
		bt.interactable = false;
		if (needKey == string.Empty) {
			bt.interactable = true;
			unlock ();
		} else {
			// A mode with a needKey unlocks only when that stored value is above 250000.
			if (PlayerPrefs.HasKey (needKey) && PlayerPrefs.GetInt(needKey) > 250000) {
				bt.interactable = true;
				unlock ();

				// The needKey + "Clear" flag makes the unlock effect and automatic selection
				// happen only the first time.
				if (!PlayerPrefs.HasKey (needKey + "Clear")) {
					GameObject g =  Instantiate( ef, transform.position, Quaternion.identity ) as GameObject;
					g.transform.parent = transform.parent;
					g.transform.localScale = Vector3.one;
					// The effect is placed 140 units right of this entry in the parent's local
					// space.
					g.transform.localPosition = transform.localPosition + new Vector3 (140, 0, 0);

					PlayerPrefs.SetInt (needKey + "Clear", 1);
					handleButton ();
				}
			}
		}

		int percent = 0;
		if (PlayerPrefs.HasKey (scoreKey)) {
			// The stored value is XORed with 77 and integer-divided by 2500, so a result of 250000
			// after the XOR shows "100%".
			percent = (PlayerPrefs.GetInt (scoreKey) ^ 77) / 2500;
		}
		tx_percent.text = percent + "%";
	}

	void unlock(){
		for (int i=0; i<gbj_lock.Length; i++) {
			gbj_lock [i].SetActive (false);
		}
		for (int i=0; i<gbj_unlock.Length; i++) {
			gbj_unlock [i].SetActive (true);
		}
	}

	/// <summary>
	/// Also added as this object's own Button listener in Awake.
	/// </summary>
	void handleButton(){
		game.setMode (modeNum);
	}
}
