/*
 * Lets the hardware Escape key (the Android back button) press this object's Button, and registers
 * the object as game.escapeFocus while it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class androidEscapeBt : MonoBehaviour {

	private Button bt_target;

	void Awake(){
		bt_target = GetComponent<Button> ();
	}

	void OnEnable(){
		// The focus is set on enable and cleared on disable, so it follows this object's active
		// state.
		game.escapeFocus = gameObject;
	}
	void OnDisable(){
		game.escapeFocus = null;
	}

	void Update () {
		// GetKeyDown is true only on the frame the key goes down, so one press fires onClick once.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			bt_target.onClick.Invoke ();
		}
	}
}
