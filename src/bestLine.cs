/*
 * Sets feverBl on a character when it enters this trigger while its control state is fly.
 */
using UnityEngine;

public class bestLine : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll){
		GameObject col_gbj = coll.gameObject;

		if( col_gbj.CompareTag("char") ){
			character cc = col_gbj.GetComponent<character>();

			if( cc.ctrlSt.Equals( ctrlEn.fly ) ){
				cc.feverBl = true;
			}
		}
	}
}
