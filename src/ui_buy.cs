using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Purchase panel for one shop entry. The price is paid from game.coin; with too few coins nothing
/// changes.
/// </summary>
public class ui_buy : MonoBehaviour {
	public shopList target;
	public Text tx_name;
	public Text tx_price;

	void OnEnable(){
		tx_name.text = target.charName;
		tx_price.text = target.price.ToString ();
	}

	public void buy(){
		if (game.coin >= target.price) {
			game.coin -= target.price;
			target.listSt = listEn.have;
			close ();
		}
	}

	public void close(){
		gameObject.SetActive (false);
	}
}
