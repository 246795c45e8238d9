/*
 * Opens and closes the language list panel, and closes it when a language is saved.
 */
using UnityEngine;

public class bt_language : MonoBehaviour {
	//	0:English, 1:Korean, 2:Japanese
	public GameObject languageList;
	private bool bl_listOpen;

	void Start () {
		languageList.SetActive (false);
		// A language button calls the static OnLanguageSave event after storing its choice, so the
		// open list closes itself.
		bt_languageList.OnLanguageSave += close;
	}
	
	void Update () {
		
	}

	public void onClick(){
		bl_listOpen = !bl_listOpen;
		languageList.SetActive (bl_listOpen);
	}

	/// <summary>
	/// Only acts when the list is open, so extra events change nothing.
	/// </summary>
	public void close(){
		if (bl_listOpen) {
			bl_listOpen = false;
			languageList.SetActive (bl_listOpen);
		}
	}
}
