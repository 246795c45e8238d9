/*
 * A gravity field around a planet: while the character is inside the trigger it is pulled toward
 * the center and the field radius shrinks. The trigger radius is maxDistance, and setting it also
 * resets the drawn circle. On enable the planet gets a random skin and radius, and its inner
 * trigger gets a matching size.
 */
using UnityEngine;

public class planet : MonoBehaviour {
	public Sprite[] randomSkinList;
	public SpriteRenderer planet_sr;

	public float maxDistance {
		get{ return this_coll.radius; }
		// The drawCircle is fetched here as well as in Awake, so the setter works when it runs
		// before Awake has assigned circle.
		set{ circle = GetComponent<drawCircle>(); this_coll.radius = value; circle.reset(); }
	}
	public GameObject inner;
	public bool ignoreCpower;

	public float power = 3;
	public float cpower = 2;

	private float colorTimer = -100; 

	private drawCircle circle;

	public CircleCollider2D this_coll;

	void OnTriggerStay2D(Collider2D coll){
		GameObject col_gbj = coll.gameObject;

		float distance = Vector2.Distance(transform.position,col_gbj.transform.position);

		if( col_gbj.CompareTag("char") ){
			Vector3 norm = (transform.position - col_gbj.transform.position).normalized;
			float cpower_gbj = 0;
			if( ignoreCpower ){ cpower_gbj = 1; }else {
				// The pull weakens with distance; with maxDistance 4, distance 1, cpower 2 and
				// power 3 the force is (3/4)*2*3 = 4.5, and ignoreCpower makes it just power.
				cpower_gbj = ( maxDistance - distance ) / maxDistance * cpower;
			}

			// Outside the radius the factor would be negative, so it is clamped to zero and never
			// pushes outward.
			if( cpower_gbj < 0 ) { cpower_gbj = 0; }
			col_gbj.GetComponent<Rigidbody2D>().AddForce( norm * cpower_gbj * power );

			// Within 1 unit of the edge the circle shows its warning look.
			if( distance > maxDistance - 1 ){
				circle.warning( );
			} else {
				circle.on( );
			}

			colorTimer = 0.1f;
			// Every stay step shrinks the field by 0.03 and redraws the circle through the setter.
			maxDistance -= 0.03f;
		}
	}

	void OnTriggerExit2D(Collider2D coll) {
		GameObject col_gbj = coll.gameObject;

		if( col_gbj.CompareTag("char") ){
			circle.off( );
		}
	}

	void Awake(){
		circle = GetComponent<drawCircle>();
		circle.setup( );
	}

	void OnEnable(){
		// Integer Random.Range excludes the maximum, so any skin index is valid; float
		// Random.Range includes both radius ends.
		planet_sr.sprite = randomSkinList[ Random.Range( 0, randomSkinList.Length ) ];
		maxDistance = Random.Range( 2.25f, 4.75f );
		inner.GetComponent<planetInner>().setRadius( maxDistance );
	}


	void Update () {
		// colorTimer is refreshed to 0.1 while the character stays, so the circle turns off about
		// 0.1 s after contact stops; -100 stops it from repeating.
		if( colorTimer > 0 ){ colorTimer-=Time.deltaTime; }else if( colorTimer < 0 && colorTimer > -50 ){ circle.off( ); colorTimer = -100; }
	}

	/// <summary>
	/// Turns the object about z so that its AxisDeg direction points at the target in the XY plane.
	/// </summary>
	void LookAt2D (GameObject _gbjA, Vector3 _target, float AxisDeg) {
		float xx 						= _target.x - _gbjA.transform.position.x;
		float yy 						= _target.y - _gbjA.transform.position.y;
		float rad 						= Mathf.Atan2(yy,xx);
		float deg 						= rad *  Mathf.Rad2Deg;
		Vector3 gbjAEuler 				= _gbjA.transform.eulerAngles;
		_gbjA.transform.eulerAngles 	= new Vector3( gbjAEuler.x, gbjAEuler.y, (deg - AxisDeg));
	}
}
