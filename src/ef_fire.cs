/*
 * Shows ef_sr while efTimer is non-negative, counting the timer down each frame. A positive value
 * shows the sprite for about that many seconds, and a negative one hides it.
 */
using UnityEngine;

public class ef_fire : MonoBehaviour
{
    public SpriteRenderer ef_sr;
    public float efTimer = -1f;

    void Update()
    {
        if (efTimer < 0f)
        {
            ef_sr.enabled = false;
        }
        else
        {
            ef_sr.enabled = true;
            efTimer -= Time.deltaTime;
        }
    }

}
