/*
 * Tints this sprite with game.StageColor at Awake, and again whenever reset is called.
 */
using UnityEngine;

public class stageColorSet : MonoBehaviour {

	public static Color StageColor;
	void Awake(){
		GetComponent<SpriteRenderer> ().color = game.StageColor;
	}

	void Start () {
	}

	void Update () {
		
	}

	void reset(){
		GetComponent<SpriteRenderer> ().color = game.StageColor;
	}
}
