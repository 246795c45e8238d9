/*
 * While bl_twinkle is set, it moves every target TextMesh and SpriteRenderer to the next entry of
 * colors each chageTime seconds.
 */
using UnityEngine;

public class ef_colorTwinkle : MonoBehaviour
{
    public TextMesh[] targetTextmesh;
    public SpriteRenderer[] targetSprite;

    public float chageTime = 0.1f;
    public Color[] colors;
    public bool bl_twinkle = true;

    private int count = 0;
    private float timer;

    private void Awake()
    {
        timer = chageTime;
    }

    void Update()
    {
        if (bl_twinkle)
        {
            if (timer < 0f)
            {
                timer = chageTime;

                // Wraps after the last entry. With three colours the shown index goes 1, 2, 0, 1,
                // and so on. colors must hold at least one entry.
                if (count >= colors.Length - 1)
                {
                    count = 0;
                }
                else
                {
                    count++;
                }

                Color c = colors[count];
                foreach (TextMesh t in targetTextmesh)
                {
                    t.color = c;
                }

                foreach (SpriteRenderer s in targetSprite)
                {
                    s.color = c;
                }
                
            }

            // The countdown follows the check, so the first change comes after roughly chageTime
            // seconds.
            timer -= Time.deltaTime;
        }
    }
}
