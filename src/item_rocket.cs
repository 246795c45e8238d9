/*
 * Pooled rocket pickup that flickers while it waits; when an object tagged "char" touches it, the
 * pickup sets that object's feverBl and returns itself to the pool.
 */
using UnityEngine;

public class item_rocket : MonoBehaviour {

	public SpriteRenderer sr_this;

	void OnTriggerEnter2D ( Collider2D coll ){
		GameObject other = coll.gameObject;

		if(other.CompareTag("char")){
			other.GetComponent<character>().feverBl = true;
			gameObject.DestroyAPS();
		}

	}
	private float twinkleTimer=0;
	private float twinkleTime = 0.05f;
	private bool bl_twinkle = true;
	private float twinkleBright = 0.7f;
	// Update is called once per frame
	void Update () {
		// Flips between 70% grey and full white every 0.05 s.
		if(twinkleTimer < 0) {

			if(bl_twinkle){
				sr_this.color = new Color(twinkleBright, twinkleBright, twinkleBright, 1);
				bl_twinkle = false;
			} 
			else {
				sr_this.color = new Color(1,1,1,1);
				bl_twinkle = true;
			}
			twinkleTimer = twinkleTime;

		}
		else {
			twinkleTimer -= Time.deltaTime;
		}
	}
}
