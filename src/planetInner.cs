/*
 * Inner zone of a planet: when the character enters, its speed is cut to 80% and for 0.3 s it is
 * pushed along its right axis in proportion to its speed.
 */
using UnityEngine;

public class planetInner : MonoBehaviour {
	public GameObject character;
	public float power = 3;
	public float c_radius = 0.1f;

	public float rotTimer = -1;

	void OnTriggerEnter2D(Collider2D coll){
		GameObject col_gbj = coll.gameObject;

		if( col_gbj.CompareTag("char") ){
			character = col_gbj;
			// Keeps the current direction and scales the velocity by 0.8.
			character.GetComponent<Rigidbody2D>().velocity = character.GetComponent<Rigidbody2D>().velocity*0.8f;
			rotTimer = 0.3f;
		}
	}


	void Start () {
		
	}


	void Update () {
		// rotTimer starts at -1, so character is not read before the first entry, and the timer
		// only counts down while the character's gravityTimer is positive.
		if( rotTimer > 0 && character.GetComponent<character>().gravityTimer > 0){
			character.GetComponent<Rigidbody2D>().AddForce( character.transform.right * character.GetComponent<Rigidbody2D>().velocity.magnitude * power);
			rotTimer-=Time.deltaTime;
		}
	}

	/// <summary>
	/// The radius is a fraction of the planet's: 4 times the default 0.1 gives 0.4.
	/// </summary>
	public void setRadius(float parentRadius){
		GetComponent<CircleCollider2D> ().radius = parentRadius * c_radius;
	}
}
