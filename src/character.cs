/*
 * Drives the player ship. Each physics step it moves forward along its up axis, and while the
 * mouse is held on either half of the screen it turns. It bounces off walls and loses air when
 * hit. airTimer acts as both health and fever gauge: planet triggers refill it, damage drains it,
 * and reaching airFever minus 1 turns feverBl on. Fever breaks walls and ignores damage until
 * feverTimer runs out. Assigning ctrlSt, flySt and feverBl runs their setters' side effects, so
 * writing the properties rather than the backing fields is what launches, kills, stuns or starts
 * fever.
 */
using UnityEngine;

public class character : MonoBehaviour
{
    public GameObject startStation;
    public cam cam;

    public float startSpeed = 50f;
    public float maxSpeed = 6f;
    public float rotSpeed = 1f;

    /// <summary>
    /// Set to 0.05 on each physics step spent in a planet trigger. Update counts it down at ten
    /// times frame time, so it stays positive for about 0.005 seconds after leaving.
    /// </summary>
    public float gravityTimer = -1f;
    /// <summary>
    /// Air level restored when fever ends. Above it, airSpeed grows.
    /// </summary>
    public float airBasic = 50f;
    /// <summary>
    /// Fever threshold. Update turns fever on once airTimer reaches airFever minus 1 (99 with the
    /// defaults), and turning fever on fills airTimer to this value.
    /// </summary>
    public float airFever = 100f;
    public float feverTime = 2.7f;
    public float feverSpeed = 0.75f;
    public float airTimer;
    public float airTime = 1f;
    /// <summary>
    /// Computed in FixedUpdate: 1 at or below airBasic, plus 0.005 per unit above it, so airTimer
    /// 90 gives 1.2. damage scales losses by it.
    /// </summary>
    public float airSpeed;
    public float startFuel = 120f;
    public float fireTimer;
    public ef_damage ef_damage;
    public GameObject ef_death;
    public Vector3 resetPostion;
    public Quaternion resetRotation;
    private float mouseSx;
    public float fuel;

    public ParticleSystem ef_hit;
    public ParticleSystem ef_heal;
    public ParticleSystem ef_fever;
    public ParticleSystem ef_fever2;
    public AudioSource sound_fever;
    public AudioSource sound_heal;

    /// <summary>
    /// Values below -50 mean idle. When the countdown reaches zero or below but is still above -50,
    /// Update ends fever once and parks the timer at -100.
    /// </summary>
    public float feverTimer = -100f;

    //회기 애드 관련
    private float healTime = 0.1f;
    /// <summary>
    /// Refreshed to healTime by planet contact and counted down in Update. While it is positive and
    /// the ship is alive, the heal particles and looping sound run.
    /// </summary>
    private float healTimer = -100f;
    public float stunTime = 0.7f;
    private float stunTimer = -100f;

    public bool tutMode = true;

    private ctrlEn _ctrlSt = ctrlEn.rot;
    public ctrlEn ctrlSt
    {
        get
        {
            return _ctrlSt;
        }

        set
        {
            _ctrlSt = value;
            
            // rot hides the death effect. fly pushes the ship by startSpeed along its up axis.
            // dead shows the death effect at the ship and, if the ship is nearly still (speed
            // under about 2.24, the square root of 5), kicks it with force 550.
            switch (value)
            {
                case ctrlEn.rot:
                ef_death.SetActive(false);
                break;

                case ctrlEn.fly:
                GetComponent<Rigidbody2D>().AddForce(transform.up * startSpeed);
                break;

                case ctrlEn.dead:
                ef_death.SetActive(true);
                ef_death.transform.position = transform.position;
                if (GetComponent<Rigidbody2D>().velocity.sqrMagnitude < 5f)
                {
                    GetComponent<Rigidbody2D>().AddForce(transform.up * 550f);
                }
                break;


            }
        }
    }

    private flyEn _flySt = flyEn.go;
    public flyEn flySt
    {
        get
        {
            return _flySt;
        }

        set
        {
            _flySt = value;

            switch (value)
            {
                case flyEn.go:

                break;

                // Entering stun starts stunTimer, and Update sets flySt back to go when it
                // expires. Meanwhile FixedUpdate neither moves nor steers the ship, unless in
                // tutorial mode.
                case flyEn.stun:
                stunTimer = stunTime;
                break;
            }
        }
    }


    private bool _feverBl = false;
    public bool feverBl
    {
        get
        {
            return _feverBl;
        }
        set
        {
            _feverBl = value;

            // Filling air to airFever keeps it above the fever threshold. Zeroing the rotation
            // points the ship straight up.
            if (value)
            {
                airTimer = airFever;
                transform.eulerAngles = Vector3.zero;
                feverTimer = feverTime;
                ef_fever.Play();
                ef_fever2.Play();
                sound_fever.Play();
            }
            else
            {
                // Dropping air to airBasic puts it below the fever threshold, so Update does not
                // switch fever straight back on.
                airTimer = airBasic;
                ef_fever.Stop();
                ef_fever2.Stop();
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        GameObject target = coll.gameObject;

        // During fever, every wall tag except wallB is knocked away by adding destroy. Otherwise
        // wallW is knocked away for 10 damage. The other tags bounce the ship: wall is also told
        // it is broken, and wallS costs 25 instead of 10.
        if (target.CompareTag("wall") || target.CompareTag("wallB") || target.CompareTag("wallW") || target.CompareTag("wallS"))
        {
            if (feverBl)
            {
                if (!target.CompareTag("wallB"))
                {
                    target.AddComponent<destroy>();
                }
            }
            else
            {
                if (target.CompareTag("wallW"))
                {
                    target.AddComponent<destroy>();
                    damage(10f, false);
                }
                else
                {
                    if (target.CompareTag("wall"))
                    {
                        target.GetComponent<wall>().broken();
                    }

                    // 벽 튕기는 공식
                    ContactPoint2D contact = coll.contacts[0];

                    Vector3 shipMoveDir = transform.TransformDirection(Vector3.up);
                    Vector3 reflectDir = Vector3.Reflect(shipMoveDir, contact.normal);

                    transform.rotation = Quaternion.FromToRotation(Vector3.up, reflectDir);

                    //혹시 모를 z축을 0으로
                    transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);

                    if (target.CompareTag("wallS"))
                    {

                        damage(25f, false);
                    }
                    else
                    {
                        damage(10f, false);
                    }
                }
            }
        }

        // Rocks deal 20 damage with stun, but only while flying outside fever.
        if (ctrlSt.Equals(ctrlEn.fly) && coll.gameObject.CompareTag("rock") && !feverBl)
        {
            damage(20f, true);
        }
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        GameObject target = coll.gameObject;

        // Each physics step inside a planet outside fever adds 0.45 air (unless dead) and keeps
        // healing active. At Unity's default 0.02 s step that is 22.5 air per second, against a
        // drain of 4 per second.
        if (target.CompareTag("planet") && !feverBl)
        {
            gravityTimer = 0.05f;

            if (!ctrlSt.Equals(ctrlEn.dead))
            {
                airTimer += 0.45f;
            }
            healTimer = healTime;
        }
    }



    void Start()
    {
        // docking restores airTimer from airTime, so every dock starts the ship at airBasic.
        airTime = airBasic;
        resetPostion = transform.position;
        resetRotation = transform.rotation;
        reset();
    }

    void FixedUpdate()
    {
        // && binds before ||, so the ship advances when flying and not stunned, or at any time in
        // tutorial mode.
        if (ctrlSt.Equals(ctrlEn.fly) && flySt.Equals(flyEn.go) || tutMode)
        {
            if (airTimer > airBasic)
            {
                airSpeed = 1f + (airTimer - airBasic) * 0.005f;
            }
            else
            {
                airSpeed = 1f;
            }

            if (!feverBl)
            {
                // Each step moves 0.0377 × maxSpeed units, about 0.226 with the default 6.
                transform.position += transform.up * 0.0377f * maxSpeed;
            }
            else
            {
                // Fever scales the step by 1 + feverTimer × feverSpeed: 1 + 2.7 × 0.75 = 3.025 at
                // fever start, tapering towards 1 as the timer ends.
                transform.position += transform.up * 0.0377f * maxSpeed * (1f + feverTimer * feverSpeed);
            }
        }

        //원터치
        if (ctrlSt.Equals(ctrlEn.fly) && Input.GetMouseButton(0) && flySt.Equals(flyEn.go) && !ctrlSt.Equals(ctrlEn.dead))
        {
            // Touches in the top tenth of the screen are ignored, and so is all steering in
            // tutorial mode. Holding the right half turns clockwise and the left half
            // counterclockwise, by maxSpeed × rotSpeed degrees per step (6 with the defaults).
            // Steering is locked while feverTimer is still at least 80% of feverTime, the first
            // fifth of a fever.
            if (Input.mousePosition.y < Screen.height * 0.9f && !tutMode)
            {
                if (Input.mousePosition.x > Screen.width * 0.5f)
                {
                    if (feverTimer < feverTime * 0.8f)
                    {
                        transform.eulerAngles += new Vector3(0f, 0f, -maxSpeed * rotSpeed);
                    }
                    else
                    {

                    }
                }
                else
                {
                    if (feverTimer < feverTime * 0.8f)
                    {
                        transform.eulerAngles += new Vector3(0f, 0f, maxSpeed * rotSpeed);
                    }
                    else
                    {

                    }
                }
            }
            else
            {

            }
        }

    }

    void Update()
    {
        //회복

        if (healTimer > 0f && !ctrlSt.Equals(ctrlEn.dead))
        {
            ef_heal.emissionRate = 15f;
            if (sound_heal.isPlaying.Equals(false))
            {
                sound_heal.Play();
            }
            sound_heal.loop = true;
            healTimer -= Time.fixedDeltaTime;
        }
        else
        {
            ef_heal.emissionRate = 0f;
            sound_heal.loop = false;
        }

        //피버 타이머
        if (feverTimer > 0f)
        {
            feverTimer -= Time.deltaTime;
        }
        else
        {
            if (feverTimer > -50f)
            {
                // Assigning through the property stops the fever effects and resets air to
                // airBasic.
                feverBl = false;
                feverTimer = -100f;
            }
        }

        //스턴 타이머
        if (stunTimer > 0f)
        {
            stunTimer -= Time.deltaTime;
        }
        else
        {
            if (stunTimer > -50f)
            {
                flySt = flyEn.go;
                stunTimer = -100f;
            }
        }

        if (gravityTimer > 0f)
        {
            gravityTimer -= Time.deltaTime * 10f;
        }

        // Air drains at 4 per second only while flying outside fever and tutorial. From 50 it
        // empties in 12.5 seconds without planet refills.
        if (ctrlSt.Equals(ctrlEn.fly) && airTimer > 0f && !feverBl && !tutMode)
        {
            airTimer -= Time.deltaTime * 4f;
        }

        if (airTimer >= airFever - 1f && !feverBl)
        {
            feverBl = true;
        }

        // A dead ship spins 3 degrees clockwise per frame.
        if (ctrlSt.Equals(ctrlEn.dead))
        {
            transform.eulerAngles += new Vector3(0f, 0f, -3f);
        }
    }

    public void onMouseButtonUp()
    {
        // In the rot state this adds the launch force along the up axis without changing ctrlSt.
        if (ctrlSt.Equals(ctrlEn.rot))
        {
            GetComponent<Rigidbody2D>().AddForce(transform.up * startSpeed);
        }
        else
        {
            if (ctrlSt.Equals(ctrlEn.fly) && fuel > 0f)
            {
                
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
        }
    }

    /// <summary>
    /// Clearing feverBl first stops the fever effects. Its air reset is then overwritten by
    /// airTime. The ship takes the station's pose with all motion zeroed, and the setters put it in
    /// rot and go, which hides the death effect.
    /// </summary>
    public void docking(GameObject station)
    {
        feverBl = false;
        transform.position = station.transform.position;
        transform.rotation = station.transform.rotation;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().angularVelocity = 0f;
        fuel = startFuel;
        airTimer = airTime;
        ctrlSt = ctrlEn.rot;
        flySt = flyEn.go;
    }

    /// <summary>
    /// Ignored during fever. The loss is dmg × (1 + (airSpeed − 1) × 4), so at airTimer 90
    /// (airSpeed 1.2) a 10-point hit removes 18. Air is clamped at 0, but if it is already 0 or
    /// below, each hit subtracts 1 more. The method then optionally stuns and plays the camera
    /// call, particles, sound and colour flash.
    /// </summary>
    public void damage(float dmg, bool stun_bl)
    {
        if (feverBl) { return; }

        if (airTimer > 0f)
        {
            float newAir = airTimer - dmg * (1f + (airSpeed - 1f) * 4f);
            if (newAir > 0f)
            {
                airTimer = newAir;
            }
            else
            {
                airTimer = 0f;
            }
        }
        else
        {
            airTimer -= 1f;
        }

        if (stun_bl)
        {
            flySt = flyEn.stun;
        }

        cam.damageCam();
        ef_hit.Play();
        GetComponent<AudioSource>().Play();
        ef_damage.effect();
    }
    /// <summary>
    /// Same as the two-argument overload, except the ef_damage flash runs only when bl_ef is true.
    /// enemy passes false for non-positive damage.
    /// </summary>
    public void damage(float dmg, bool stun_bl, bool bl_ef)
    {
        if (feverBl) { return; }

        if (airTimer > 0f)
        {
            float newAir = airTimer - dmg * (1f + (airSpeed - 1f) * 4f);
            if (newAir > 0f)
            {
                airTimer = newAir;
            }
            else
            {
                airTimer = 0f;
            }
        }
        else
        {
            airTimer -= 1f;
        }

        if (stun_bl)
        {
            flySt = flyEn.stun;
        }

        cam.damageCam();
        ef_hit.Play();
        GetComponent<AudioSource>().Play();
        if (bl_ef)
        {
            ef_damage.effect();
        }
    }
    public void reset()
    {
        docking(startStation);
    }

    /// <summary>
    /// Sets z rotation so the local right axis, offset by AxisDeg degrees, points at the target.
    /// AxisDeg 90 aims the up axis instead. x and y rotation are kept.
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
