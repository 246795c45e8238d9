/*
 * One panel of a story sequence: it fades its text and image up from black when enabled, and next
 * moves on to the following panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class storyCut : MonoBehaviour {
	public GameObject nextCut;
	public Text tx;
	public Image img;

	void OnEnable(){
		StartCoroutine ("coFade");
	}
	void OnDisable(){
		StopCoroutine ("coFade");
	}

	public void next(){
		if (nextCut != null) {
			nextCut.SetActive (true);
		}
		// Deactivating runs OnDisable, which stops the fade.
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Adds 0.015 each frame, so after 67 frames the value passes 1 (1.005) and the loop ends.
	/// </summary>
	IEnumerator coFade(){
		float tb = 0;
		while (true) {
			tb += 0.015f;
			tx.color = new Color ( tb, tb, tb, 1);
			img.color = new Color ( tb, tb, tb, 1);
			if (tb > 1) {
				tb = 0;
				break;
			}
			yield return new WaitForEndOfFrame ();
		}
	}
}
