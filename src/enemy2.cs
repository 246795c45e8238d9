/*
 * A variant of enemy that patrols along a fixed moveDir. Start mirrors moveDir when the parent has
 * negative x scale, derives the timer from startPercent and shifts the object to match.
 * FixedUpdate then reverses the velocity whenever turnTimer runs out. On contact with the player
 * during fever, it only knocks itself away if isCanDestory is set. Otherwise it deals stunning
 * damage, flings the ship and then knocks itself away. Unlike enemy, its spin is not scaled by
 * cPow.
 */
using UnityEngine;

public class enemy2 : MonoBehaviour
{
    public float startPercent;
    public bool isCanDestory = true;
    public bool isMove_bl = true;
    public bool isDamage_bl = true;

    public float turnTime = 5f;
    private float turnTimer = 1f;
    public float damage = 20f;
    public Vector2 moveDir;

    public Vector2 powX;
    public Vector2 powY;
    public Vector2 rotPow;
    public float cPow;

    private void OnTriggerEnter2D(Collider2D coll)
    {
        GameObject target = coll.gameObject;
        if (target.CompareTag("char"))
        {
            character ch = target.GetComponent<character>();
            if (ch.feverBl)
            {
                if (isCanDestory)
                {
                    gameObject.AddComponent<destroy>();
                }
            }
            else
            {
                if (isDamage_bl)
                {
                    // The two-argument overload with true always stuns and always plays the flash.
                    ch.damage(damage, true);
                }
                target.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(powX.x, powX.y), Random.Range(powY.x, powY.y)) * cPow;
                if (Random.Range(0, 2).Equals(0))
                {
                    target.GetComponent<Rigidbody2D>().angularVelocity = Random.Range(rotPow.x, rotPow.y);
                }
                else
                {
                    target.GetComponent<Rigidbody2D>().angularVelocity = -Random.Range(rotPow.x, rotPow.y);
                }

                if (isCanDestory)
                {
                    gameObject.AddComponent<destroy>();
                }
            }
        }
        else
        {
            if (target.CompareTag("charMissile"))
            {
                if (isCanDestory)
                {
                    gameObject.AddComponent<destroy>();
                }
                target.DestroyAPS();
            }
        }
    }

    void Start()
    {
        // transform.parent must be set, since Start reads its scale.
        if (transform.parent.localScale.x < 0f)
        {
            moveDir = new Vector2(-moveDir.x, moveDir.y);
        }
        // startPercent places the object partway through its first leg. With turnTime 5 and
        // startPercent 0.4, turnTimer is 3 and the object moves 2 × moveDir ahead, the distance it
        // would cover in 2 seconds.
        turnTimer = turnTime - turnTime * startPercent;

        transform.position = transform.position + new Vector3(moveDir.x, moveDir.y, 0f) * (turnTime - turnTimer);
        // moveDir is used directly as velocity, so its length is the speed.
        GetComponent<Rigidbody2D>().velocity = moveDir;
    }

    void FixedUpdate()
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
                // Inside FixedUpdate, Time.deltaTime returns the fixed step.
                turnTimer -= Time.deltaTime;
            }
        }
    }

    private void LookAt2D(GameObject _gbjA, Vector3 _target, float AxisDeg = 0)
    {
        float dx = _target.x - _gbjA.transform.position.x;
        float dy = _target.y - _gbjA.transform.position.y;
        float rotateDegree = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg;

        var v3 = _gbjA.transform.eulerAngles;
        _gbjA.transform.eulerAngles = new Vector3(v3.x, v3.y, rotateDegree - AxisDeg);
    }
}
