using UnityEngine;

/// <summary>
/// The camera follows the craft through traceTarget on the same object; damageCam shakes it
/// sideways for a moment and it settles back.
/// </summary>
public class cam : MonoBehaviour {
	public bool tutMode;
	public float shakeTime = 0.3f;
	public float shakePower = 0.15f;

	private float shakeTimer = -100;
	private float baseX;

	void Start () {
		baseX = transform.position.x;
	}

	void Update () {
		// -100 means idle; between -50 and 0 the shake just ended, so x returns once.
		if (shakeTimer > 0) {
			shakeTimer -= Time.deltaTime;
			transform.position = new Vector3 (baseX + Random.Range (-shakePower, shakePower), transform.position.y, transform.position.z);
		} else if (shakeTimer > -50) {
			transform.position = new Vector3 (baseX, transform.position.y, transform.position.z);
			shakeTimer = -100;
		}
	}

	public void damageCam(){
		shakeTimer = shakeTime;
	}

	public void reset(){
		GetComponent<traceTarget> ().reset ();
	}
}
