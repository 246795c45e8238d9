/*
 * Drives a video-share button through three states and opens the Everyplay sharing modal on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class bt_shareVideo : MonoBehaviour {

	public Image img_this;
	public GameObject ef_this;
	public GameObject ef_loading;
	public Button bt_this;

	public void on(){
		img_this.color = new Color (1, 1, 1, 1);
		ef_this.SetActive (true);
		bt_this.interactable = true;
		ef_loading.SetActive (false);
	}

	public void off(){
		img_this.color = new Color (1, 1, 1, 0.5f);
		ef_this.SetActive (false);
		bt_this.interactable = false;
		ef_loading.SetActive (false);
	}

	/// <summary>
	/// The waiting state is half transparent and not clickable, like off, but shows the effect and
	/// the loading indicator.
	/// </summary>
	public void wait(){
		img_this.color = new Color (1, 1, 1, 0.5f);
		ef_this.SetActive (true);
		bt_this.interactable = false;
		ef_loading.SetActive (true);
	}

	public void onClick(){
		Everyplay.ShowSharingModal ();
		print ("showSharingModal");
	}
}
