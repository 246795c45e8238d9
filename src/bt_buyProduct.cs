/*
 * Activates the ui_buyChar panel when the button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class bt_buyProduct : MonoBehaviour {

	public GameObject ui_buyChar;

	public void OnClick(){
		ui_buyChar.SetActive (true);
	}
}
