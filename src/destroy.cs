/*
 * Knocks an object away once the component is added. Awake retags the object destroy and disables
 * its collider so it cannot hit again, then picks random speeds. Update applies them each frame
 * for 0.3 seconds before destroying the object.
 */
using UnityEngine;

public class destroy : MonoBehaviour
{
    private float xspeed;
    private float yspeed;
    private float rspeed;
    private float timer = 0.3f;

    private void Awake()
    {
        gameObject.tag = "destroy";
        GetComponent<Collider2D>().enabled = false;

        // Speeds are per frame, not scaled by time: 1.4 to 2.1 units sideways in a random
        // direction, always upward, and 25 to 35 degrees of spin either way.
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
            Destroy(gameObject);
        }
    }
}
