/*
 * Like destroy, but started by calling remove instead of by being added. remove disables the
 * assigned collider and starts the same random 0.3-second fly-off. Update then removes the object
 * with DestroyAPS, and OnEnable turns the collider back on when the object is enabled again.
 */
using UnityEngine;

public class destroyA : MonoBehaviour
{
    public Collider2D collider;

    private float xspeed;
    private float yspeed;
    private float rspeed;
    private float destroyTime = 0.3f;
    /// <summary>
    /// -100 means idle. The &gt; -50 check lets the expiry branch run once, so each remove leads to
    /// a single DestroyAPS call.
    /// </summary>
    private float timer = -100f;

    void OnEnable()
    {
        collider.enabled = true;
    }

    private void Update()
    {
        if (timer > 0f)
        {
            timer -= Time.deltaTime;

            transform.position += new Vector3(xspeed, yspeed, 0f);
            transform.eulerAngles += new Vector3(0f, 0f, rspeed);
        }
        else
        {
            if (timer > -50f)
            {
                timer = -100f;
                gameObject.DestroyAPS();
            }
        }
    }

    public void remove()
    {
        collider.enabled = false;
        xspeed = Random.Range(1.4f, 2.1f);
        if (Random.Range(0, 2).Equals(0))
        {
            xspeed = -xspeed;
        }
        yspeed = Random.Range(1.4f, 2.1f);

        rspeed = Random.Range(25f, 35f);
        if (Random.Range(0, 2).Equals(0))
        {
            rspeed = -rspeed;
        }

        timer = destroyTime;
    }

}
