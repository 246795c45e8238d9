/*
 * Stores this button's language index and then raises a static event that listeners use to react
 * to the new choice.
 */
using UnityEngine;

public class bt_languageList : MonoBehaviour {

	//	0:English, 1:Korean, 2:Japanese
	public int num = 0;
	public delegate void OnLanguageSaveEvent ();
	public static event OnLanguageSaveEvent OnLanguageSave;

	public void onClick(){
		// stageNotice reads this key to pick which localized stage name to show.
		PlayerPrefs.SetInt ("savedLanguage", num);
		OnLanguageSave ();
	}
}
