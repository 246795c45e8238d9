/*
 * Fires one pooled missile from each shooter transform every cycleTime seconds, starting cycleTime
 * after enable.
 */
using UnityEngine;

public class char_shooter : MonoBehaviour {
	public GameObject missile;
	public Transform[] shooter;
	public float cycleTime = 2;

	void OnEnable () {
		Invoke ("shoot", cycleTime);
	}

	/// <summary>
	/// Each call reschedules itself, so with 3 shooters and cycleTime 2 it spawns 3 missiles every
	/// 2 seconds.
	/// </summary>
	public void shoot () {
		for (int i = 0; i < shooter.Length; i++) {
			game.ps.InstantiateAPS (missile.name, shooter [i].position, shooter [i].rotation);
		}
		Invoke("shoot", cycleTime);
	}
}
