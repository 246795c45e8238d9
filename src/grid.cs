/*
 * Lays out child items in a scrolling row 150 units apart, optionally shuffling their order, then
 * places a coming-soon marker after them and sizes the content box to fit.
 */
using UnityEngine;

public class grid : MonoBehaviour {

	public bool bl_random=true;
	public float extraX;
	public Transform comingSoon;
	public RectTransform contentsBox;
	// Use this for initialization
	void Start () {
		int children = transform.childCount;

		int[] childId = new int[children];
		for(int i=0; i<children; i++) {
			childId[i] = i;
		}
		if(bl_random){
			randomizeArray(childId);
		}
		// Slot 0 is never moved; for example, 4 children go to x 100, 250 and 400, the marker to
		// 550, and the box width to 650 plus extraX.
		for(int i=1; i<children; i++){
			transform.GetChild(childId[i]).localPosition = new Vector3(i*150-50,0,0);
		}

			comingSoon.localPosition = new Vector3(children*150-50 ,0, 0);

		contentsBox.sizeDelta = new Vector2(children*150+50+extraX, 300);
	}


	private void randomizeArray(int[] ar_int) {
		// The shuffle starts at index 2, so the first two ids keep their order.
		for(int i=2; i<ar_int.Length; i++) {
			int target;

			//get a random value
			target = Random.Range(i, ar_int.Length);

			swap (ar_int, i, target);
		}
	}

	private void swap ( int[] ar_int, int id1, int id2 ) {
		int temp;

		temp = ar_int [id1];
		ar_int [id1] = ar_int [id2];
		ar_int [id2] = temp;

	}
}
