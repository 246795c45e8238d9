/*
 * Hides this object at start if the "banner_rate" preference key exists, whatever value it holds.
 */
using UnityEngine;

public class banner_rate : MonoBehaviour {

	void Start () {
		if (PlayerPrefs.HasKey ( "banner_rate" )) {
			gameObject.SetActive( false );
		}
	}
}
