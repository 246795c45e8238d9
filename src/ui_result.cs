/*
 * Writes the run's score and best score into the two result texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_result : MonoBehaviour {
	public Text tx_score;
	public Text tx_best;

	public void setting(int score, int bestScore){
		tx_score.text = score.ToString ();
		tx_best.text = bestScore.ToString ();
	}
}
