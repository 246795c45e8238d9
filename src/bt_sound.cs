/*
 * Keeps the sound option in PlayerPrefs and mirrors it on a button sprite, two text objects and
 * the global audio pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class bt_sound : MonoBehaviour {

	public Image img_this;
	public Sprite[] sp_this;
	public GameObject[] tx_this;

	/// <summary>
	/// Reads "option_sound": 0 means off, any other stored value means on, and a missing key also
	/// means on.
	/// </summary>
	public bool bl_sound{
		get {
			bool bl;
			if (PlayerPrefs.HasKey ("option_sound")) {
				if (PlayerPrefs.GetInt ("option_sound").Equals (0))
					bl = false;
				else
					bl = true;
			} else {
				bl = true;
			}
			return bl;
		}
		// Off stores 0 and selects index 0 of sp_this and tx_this; on stores 1 and selects index
		// 1, so each array needs at least two entries.
		set {
			int a;
			if (!value) {
				a = 0;
				tx_this[0].SetActive (true);
				tx_this[1].SetActive (false);
				AudioListener.pause = true;
			} else {
				a = 1;
				tx_this[0].SetActive (false);
				tx_this[1].SetActive (true);
				AudioListener.pause = false;
			}
			img_this.sprite = sp_this [a];
			PlayerPrefs.SetInt ("option_sound", a);
		}
	}

	/// <summary>
	/// Writes the stored value back through the setter so the sprite, texts and AudioListener match
	/// it at start.
	/// </summary>
	void Start () {
		bl_sound = bl_sound;
	}

	public void toggle(){
		if (bl_sound) {
			bl_sound = false;
		} else {
			bl_sound = true;
		}
	}
}
