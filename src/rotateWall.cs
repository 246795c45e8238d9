/*
 * Spins the object about z by a fixed amount every frame, from an optional random start angle.
 */
using UnityEngine;

public class rotateWall : MonoBehaviour {
	public float rotSpeed = 1.5f;

	public bool isRandomStart = true;
	void Start () {
		if (isRandomStart) {
			// Integer Random.Range gives 0 to 359 degrees.
			transform.localEulerAngles = transform.localEulerAngles + new Vector3 (0, 0, Random.Range (0, 360));
		}
	}

	void Update () {
		// Adds rotSpeed degrees every frame, not scaled by time, so the speed depends on frame
		// rate.
		transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, 0, rotSpeed);
	}
}
