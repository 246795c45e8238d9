/*
 * One shop entry for a character: its state, noHave or have, sets its look, and a click either
 * opens the buy panel or selects the character. Ownership is saved under "char" + prefCode.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopList : MonoBehaviour {

	public charManager charManager;

	public int prefCode;
	public string charName;

	public int price = 0;

	public bool bl_basicChar = false;

	public Color padColorOff;
	public Color padColorOn;
	public GameObject ui_buy;
	public GameObject priceIcon;
	public Image[] img;
	public Button bt;
	public Text tx_price;
	public Text tx_name;

	public bool bl_sample = false;

	public listEn _listSt;

	/// <summary>
	/// Setting have on a non-sample entry also saves the ownership value, so a basic character is
	/// recorded as owned once Start runs.
	/// </summary>
	public listEn listSt{
		get{
			return _listSt;
		}set{
			_listSt = value;

			switch( value ){
			case listEn.noHave:
				tx_price.text = price.ToString ();
				for (int i = 0; i < img.Length; i++) {
					img [i].color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
				}
				GetComponent<Image> ().color = padColorOff;
				break;
			case listEn.have:
				if (bl_sample) {
					priceIcon.SetActive (false);
					GetComponent<Image> ().color = new Color( 0,0,0, 0 );
					tx_price.text = string.Empty;
				} else {
					priceIcon.SetActive (false);
					// Start treats the entry as owned only if this exact value is stored.
					PlayerPrefs.SetInt ("char" + prefCode, 1753);
					for (int i = 0; i < img.Length; i++) {
						img [i].color = new Color(1, 1, 1, 1);
					}
					GetComponent<Image> ().color = padColorOn;
					tx_price.text = "SELECT";
				}
				break;
			}
		}
	}

	void Start(){
		if (!bl_sample) {
			// Sample entries always show as have, with no price and a clear pad.
			if ((PlayerPrefs.HasKey ("char" + prefCode) && PlayerPrefs.GetInt ("char" + prefCode) == 1753) || bl_basicChar) {
				listSt = listEn.have;
			} else {
				listSt = listEn.noHave;
			}
		} else {
			listSt = listEn.have;
		}
	}

	/// <summary>
	/// Reads the backing field, so the visuals are not reapplied.
	/// </summary>
	public void onClick(){
		switch (_listSt) {
		case listEn.noHave:
			openUiBuy ();
			break;
		case listEn.have:
			selectChar ();
			break;
		}
	}

	public void openUiBuy(){
		// Hands this entry to the buy panel before showing it, so the panel knows which character
		// is being bought.
		ui_buy.GetComponent<ui_buy> ().target = GetComponent<shopList> ();
		ui_buy.SetActive (true);
	}

	public void selectChar(){
		charManager.setCharacter (prefCode);
	}
}
