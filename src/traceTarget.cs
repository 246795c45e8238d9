/*
 * Follows a target while keeping the offset it had at start, with x or y optionally held in place.
 */
using UnityEngine;

public class traceTarget : MonoBehaviour {

	public Transform target;
	private Vector3 posDistance;
	private Vector3 posStart;

	public bool x_fix = false;
	public bool y_fix = false;

	void Start () {
		// The offset and start position are taken once, so moving either object before Start
		// changes the kept offset.
		posDistance = transform.position - target.position;
		posStart = transform.position;
	}

	/// <summary>
	/// If both x_fix and y_fix are set, no branch matches and the object stays where it is.
	/// </summary>
	void FixedUpdate () {
		if (!x_fix && !y_fix) {
			transform.position = target.position + posDistance;
		} else if (!x_fix && y_fix) {
			transform.position = new Vector3( target.position.x + posDistance.x, transform.position.y, target.position.z + posDistance.z );
		} else if (x_fix && !y_fix) {
			transform.position = new Vector3 ( transform.position.x, target.position.y + posDistance.y, target.position.z + posDistance.z );
		}
	}

	/// <summary>
	/// Returns to the position recorded at Start, not to an offset from the target.
	/// </summary>
	public void reset(){
		transform.position = posStart;
	}
}
