using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The video recording option, kept under "option_rec" like bt_sound keeps "option_sound"; off
/// until it is switched on.
/// </summary>
public class toggle_rec : MonoBehaviour {
	public static bool option_rec;

	public Image img_this;
	public Sprite[] sp_this;

	void Start () {
		set (PlayerPrefs.GetInt ("option_rec").Equals (1));
	}

	public void toggle(){
		set (!option_rec);
	}

	private void set(bool value){
		option_rec = value;
		int a = value ? 1 : 0;
		img_this.sprite = sp_this [a];
		PlayerPrefs.SetInt ("option_rec", a);
	}
}
