/*
 * Swaps the image's sprite to an entry of spr chosen by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class bt_circleRestart : MonoBehaviour {

	public Image img;
	public Sprite[] spr;

	/// <summary>
	/// num must be a valid index into spr, or the array access throws.
	/// </summary>
	public void setSpr( int num ){
		img.sprite = spr [num];
	}
}
