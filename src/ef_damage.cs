/*
 * Flashes target sprites and text meshes after a hit. effect starts loopNum cycles, each redTime
 * seconds in damagedColor and then whiteTime seconds in basicColor. bl_wanning keeps the cycle
 * going indefinitely and shows text in wanningColor during the pale part. Each frame first resets
 * everything to basicColor, then the current phase overrides it. bl_dead instead paints only
 * sprites deadColor.
 */
using UnityEngine;

public class ef_damage : MonoBehaviour
{
    public TextMesh[] targetTextmesh;
    public SpriteRenderer[] targetSprite;
    public Color damagedColor = new Color(1f, 0f, 0f, 1f);
    public Color basicColor = new Color(1f, 1f, 1f, 1f);
    public Color wanningColor = new Color(1f, 1f, 1f, 1f);
    public Color deadColor = new Color(1f, 1f, 1f, 1f);

    public float redTime = 0.3f;
    public float whiteTime = 0.2f;
    public int loopNum = 2;
    private int countLoop;
    private float timer;

    public bool bl_wanning;
    public bool bl_dead;


    void Update()
    {
        if (!bl_dead)
        {
            foreach (SpriteRenderer s in targetSprite)
            {
                s.color = basicColor;
            }

            foreach (TextMesh t in targetTextmesh)
            {
                t.color = basicColor;
            }

            // timer counts down from redTime + whiteTime. Above whiteTime is the red phase, and
            // between 0 and whiteTime the basic phase. With the defaults a cycle is 0.5 s, so two
            // loops last about one second.
            if (countLoop > 0 || bl_wanning)
            {
                if (timer > whiteTime)
                {
                    foreach (TextMesh t in targetTextmesh)
                    {
                        t.color = damagedColor;
                    }
                    foreach (SpriteRenderer s in targetSprite)
                    {
                        s.color = damagedColor;
                    }
                }
                else if (timer > 0f)
                {
                    foreach (TextMesh t in targetTextmesh)
                    {
                        if (!bl_wanning)
                        {
                            t.color = basicColor;
                        }
                        else
                        {
                            t.color = wanningColor;
                        }
                    }
                    foreach (SpriteRenderer s in targetSprite)
                    {
                        s.color = basicColor;
                    }
                }
                else
                {

                    // Reloading the timer ends one loop. With bl_wanning set, countLoop keeps
                    // decreasing below zero until effect sets it back to loopNum.
                    timer = redTime + whiteTime;
                    countLoop--;
                }
                timer -= Time.deltaTime;
            }
        }
        else
        {
            // In the dead state only sprites are recoloured. Text meshes keep their last colour.
            foreach (SpriteRenderer s in targetSprite)
            {
                s.color = deadColor;
            }
        }
    }

    public void effect()
    {
        timer = redTime + whiteTime;
        countLoop = loopNum;
    }
}
