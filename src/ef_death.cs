/*
 * Starts hidden by disabling its own object in Awake; each later enable replays pt.
 */
using UnityEngine;

public class ef_death : MonoBehaviour {

	public ParticleSystem pt;

	float ef_time = 1f;
	float ef_timer = -100f;

	void Awake () {
		gameObject.SetActive (false);
	}

	void OnEnable () {
		pt.Play();
	}

} //end of class
