/*
 * A moving hazard that reacts to trigger contact with the player. Outside fever it deals damage if
 * isDamage_bl is set, can stun, and flings the ship with a random velocity and spin. In every case
 * it then knocks itself away, through da's remove when isAps is set or by adding destroy
 * otherwise. A charMissile hit knocks it away the same way and removes the missile with
 * DestroyAPS. Update reverses the velocity each turnTime seconds.
 */
using UnityEngine;

public class enemy : MonoBehaviour
{
    public destroyA da;
    public bool isCanDestory = true;
    public bool isMove_bl = true;
    public bool isDamage_bl = true;
    public bool isStun = true;
    public bool isAps;

    public float speed = 5f;
    public float turnTime = 5f;
    /// <summary>
    /// Starting at -1 makes the first Update reverse the velocity set in OnEnable immediately.
    /// </summary>
    private float turnTimer = -1f;
    public float damage = 20f;
    private Vector2 moveDir;

    public Vector2 powX;
    public Vector2 powY;
    public Vector2 rotPow;
    /// <summary>
    /// Multiplies both the random fling velocity and the spin.
    /// </summary>
    public float cPow;

    private void OnTriggerEnter2D(Collider2D coll)
    {
        GameObject target = coll.gameObject;
        if (target.CompareTag("char"))
        {
            character ch = target.GetComponent<character>();
            if (!ch.feverBl)
            {
                bool bl_ef = true;
                // Zero or negative damage skips the colour flash in character.damage. The hit and
                // stun still apply.
                if (damage <= 0f)
                {
                    bl_ef = false;
                }
                if (isDamage_bl)
                {
                    target.GetComponent<character>().damage(damage, isStun, bl_ef);
                }
                // Each Vector2 is a min/max pair. powX (2,4), powY (1,3) and cPow 2 give a
                // velocity between (4,2) and (8,6).
                target.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(powX.x, powX.y), Random.Range(powY.x, powY.y)) * cPow;
                if (Random.Range(0, 2).Equals(0))
                {
                    target.GetComponent<Rigidbody2D>().angularVelocity = Random.Range(rotPow.x, rotPow.y) * cPow;
                }
                else
                {
                    target.GetComponent<Rigidbody2D>().angularVelocity = -Random.Range(rotPow.x, rotPow.y) * cPow;
                }
            }

            if (isAps)
            {
                da.remove();
            }
            else
            {
                gameObject.AddComponent<destroy>();
            }

        }
        else
        {
            if (target.CompareTag("charMissile"))
            {
                if (isAps)
                {
                    da.remove();
                }
                else
                {
                    gameObject.AddComponent<destroy>();
                }
                target.DestroyAPS();
            }
        }

        // A negative timer makes the next Update reverse the velocity at once.
        if(target.CompareTag("noEnemyZone")) {
            turnTimer = -1f;
        }
    }

    void OnEnable() {
        if (isMove_bl)
        {
            // x spans -1..1 but y only -0.3..0.3 before normalising, and normalising makes the
            // speed exactly speed. If both come out 0, the normalised vector is zero and the enemy
            // stays still.
            moveDir = new Vector2(Random.Range(-1f, 1f), Random.Range(-0.3f, 0.3f)).normalized;
            GetComponent<Rigidbody2D>().velocity = -moveDir * speed;
        }
    }

    void Update()
    {
        if (isMove_bl)
        {
            if (turnTimer < 0f)
            {
                GetComponent<Rigidbody2D>().velocity = -GetComponent<Rigidbody2D>().velocity;
                turnTimer = turnTime;
            }
            else
            {
                turnTimer -= Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Same helper as character.LookAt2D: it aims the local right axis, offset by AxisDeg, at the
    /// target.
    /// </summary>
    private void LookAt2D(GameObject _gbjA, Vector3 _target, float AxisDeg = 0)
    {
        float dx = _target.x - _gbjA.transform.position.x;
        float dy = _target.y - _gbjA.transform.position.y;
        float rotateDegree = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg;

        var v3 = _gbjA.transform.eulerAngles;
        _gbjA.transform.eulerAngles = new Vector3(v3.x, v3.y, rotateDegree - AxisDeg);
    }
}
