/*
 * Shows a bar while the character's fever runs. Each frame it enables the sprite and twinkle
 * effect and sets the x scale to the remaining feverTimer seconds, 2.7 at fever start shrinking
 * towards 0. Otherwise it hides both.
 */
using UnityEngine;

public class feverBar : MonoBehaviour
{
    public character ch;
    public ef_colorTwinkle ef;
    public SpriteRenderer sr;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(ch.feverTimer > 0f) {
            setOn();
            transform.localScale = new Vector3(ch.feverTimer, 0.4f, 0f);
        } else {
            setOff();
        }

        
    }

    private void setOn()
    {
        ef.enabled = true;
        sr.enabled = true;
    }

    private void setOff()
    {
        ef.enabled = false;
        sr.enabled = false;
    }

}
