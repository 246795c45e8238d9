/*
 * Destroys this object once it sits more than 23 units below the main camera.
 */
using UnityEngine;

public class map : MonoBehaviour {
	public GameObject[] enemy;
	public bool autoRock_bl=true, autoEnemy_bl=true;
	public int enemyNum;

	void Update () {
		if (transform.position.y < Camera.main.transform.position.y - 23) {
			Destroy (gameObject);
		}
	}
}
