using UnityEngine;

public class bg : MonoBehaviour {
	public Sprite[] bgList;
	public SpriteRenderer sr;

	public void setBg(int mode){
		// One background sprite per mode, indexed by the mode number.
		sr.sprite = bgList [mode];
	}
}
