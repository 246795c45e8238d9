/*
 * When an object tagged char enters its trigger, it spawns the ef_coin effect at its own pose,
 * removes itself with DestroyAPS and adds one to game.coin.
 */
using UnityEngine;

public class coin : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D coll)
    {
        GameObject target = coll.gameObject;

        if (target.CompareTag("char"))
        {
            game.ps.InstantiateAPS("ef_coin", transform.position, transform.rotation);
            gameObject.DestroyAPS();

            game.coin++;
        }
    }

}
