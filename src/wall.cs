using UnityEngine;

public class wall : MonoBehaviour {

	/// <summary>
	/// The wall breaks away: it is knocked off the same way destroy does it.
	/// </summary>
	public void broken(){
		gameObject.AddComponent<destroy> ();
	}
}
