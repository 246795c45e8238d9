/*
 * Sets the renderer's sorting layer at start, and its sorting order too when that is nonzero.
 */
using UnityEngine;

public class sort : MonoBehaviour {
	public string sortName;
	public int sortOrder;

	void Start(){
		GetComponent<Renderer>().sortingLayerName = sortName;
		// A sortOrder of 0 leaves the renderer's existing order unchanged.
		if( !sortOrder.Equals( 0 ) ) GetComponent<Renderer>().sortingOrder = sortOrder;
	}
}
