using UnityEngine;

/// <summary>
/// Shows one craft skin, one object per prefCode, and keeps the choice under "selectChar".
/// </summary>
public class charManager : MonoBehaviour {
	public GameObject[] skins;

	void Start () {
		if (PlayerPrefs.HasKey ("selectChar")) {
			setCharacter (PlayerPrefs.GetInt ("selectChar"));
		}
	}

	public void setCharacter(int prefCode){
		for (int i = 0; i < skins.Length; i++) {
			skins [i].SetActive (i == prefCode);
		}
		PlayerPrefs.SetInt ("selectChar", prefCode);
	}
}
