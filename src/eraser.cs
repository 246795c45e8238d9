/*
 * Removes, with DestroyAPS, objects that reach it through a collision or a trigger, but only those
 * whose direct parent is the ps Transform. Anything else is left alone.
 */
using UnityEngine;

public class eraser : MonoBehaviour {

    public game game;
    public string[] doNotEraseList;
    public Transform ps;

    void OnCollisionEnter2D(Collision2D coll)
    {
        GameObject target = coll.gameObject;

        remove(target);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        GameObject target = coll.gameObject;

        remove(target);
    }

    private void remove(GameObject gbj)
    {
        // Only direct children match. Deeper descendants of ps are ignored.
        if (gbj.transform.parent == ps)
        {
            gbj.DestroyAPS();
            return;
        }
    }
}
