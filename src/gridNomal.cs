/*
 * Places child items in a row, gap units apart, in a random order when bl_random is set.
 */
using UnityEngine;

public class gridNomal : MonoBehaviour {

	public bool bl_random=true;
	public RectTransform contentsBox;
	public float gap=150;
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
		for(int i=0; i<children; i++){
			// Slot i goes to x = (i+1)*gap - 17, so with a gap of 150 the slots sit at 133, 283
			// and 433, all at y 18.
			transform.GetChild(childId[i]).localPosition = new Vector3((i+1)*gap-17, 18, 0);
		}

	}


	private void randomizeArray(int[] ar_int) {
		// Each position swaps with a random position at or after itself, so every order is
		// possible.
		for(int i=0; i<ar_int.Length; i++) {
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
