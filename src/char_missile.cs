/*
 * Moves a pooled missile forward every physics step and despawns it when it hits something or when
 * its lifetime runs out.
 */
using UnityEngine;

public class char_missile : MonoBehaviour {
	public float missileTime = 1;
	public float missileSpeed = 1;
	private float missileTimer = 1;

	/// <summary>
	/// Pooled objects are reused, so the lifetime is reset on each enable.
	/// </summary>
	void OnEnable(){
		missileTimer = missileTime;
	}

	/// <summary>
	/// Walls tagged wallW get a destroy component, walls tagged wall are broken, and the missile is
	/// despawned after every collision.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll){
		GameObject gj = coll.gameObject;

		if( !gj.CompareTag("char") || !gj.CompareTag("wallB") ){
			if (gj.CompareTag ("wallW")) {
				gj.AddComponent<destroy> ();
			} else if( gj.CompareTag( "wall" )  ){
				gj.GetComponent<wall>().broken();
			}

		}
		gameObject.DestroyAPS();
	}

	/// <summary>
	/// Moves missileSpeed units along its up axis each fixed step, not scaled by time.
	/// </summary>
	void FixedUpdate () {
		transform.position += transform.up * missileSpeed;

		if (missileTimer > 0) {
			missileTimer -= Time.fixedDeltaTime;
		} else if (missileTimer > -50) {
			gameObject.DestroyAPS();
			missileTimer = -100;
		}
	}
}
