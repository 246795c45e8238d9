/*
 * Docks the character at this station when it enters slowly and near the center.
 */
using UnityEngine;

public class station : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll){
		GameObject col_gbj = coll.gameObject;

		if( col_gbj.CompareTag("char") ){
			// Docking needs speed below 0.7 and an XY distance below 1.3; velocity is zeroed
			// before docking is called.
			if (coll.GetComponent<Rigidbody2D> ().velocity.magnitude < 0.7f && Distance2D(col_gbj.transform.position, transform.position) < 1.3f) {
				coll.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
				col_gbj.GetComponent<character> ().docking (gameObject);
			} else {
			}
		}
	}

	void Start () {
		
	}

	void Update () {
		
	}

	/// <summary>
	/// Ignores z, so depth does not affect the docking distance.
	/// </summary>
	private float Distance2D(Vector3 v3a, Vector3 v3b) {
		Vector2 v2a = new Vector2 (v3a.x, v3a.y);
		Vector2 v2b = new Vector2 (v3b.x, v3b.y);
		return Vector2.Distance(v2a, v2b);
	}
}
