/*
 * A player-placed planet that gets one of four random colors and, while the "ns" ball's stato is
 * 2, pulls that ball's rigidbody toward its own center whenever the ball is within range. Touching
 * the planet counts as a failed run: the ball is set to stato 3 and moved back to the start point.
 * Clicking the planet hands its transform to the camera's script, which then drags it with the
 * mouse.
 */
using UnityEngine;

public class Planet : MonoBehaviour {

	public int grav;
	public GameObject ns;
	public ns nn;
    public Rigidbody2D rb;
    public float dis;
    public float angle;

	public int spinto = 0;

	public float scale;

    public float stato = 0f;
    public float state = 0f;

	public ns nss;
	public SpriteRenderer rendere;
	public float numdiv;
	public script cos;
	public GameObject caam;
	public Camera cam;
	public Color[] colori;
	public int cc;

	// Use this for initialization
	public void Awake () {

		cc = UnityEngine.Random.Range(1,4);

	}

	public void Start () {
		caam = GameObject.Find("Main Camera");
		// This replaces the Awake roll. Floor of Range(1f, 4.9f) gives 1 to 4, matching the four
		// filled slots of colori; index 0 is never filled or chosen.
		cc = (int)Mathf.Floor(UnityEngine.Random.Range(1f,4.9f));
		colori = new Color[5];

		colori[1] = new Vector4(0.094f,0.298f,0.596f,1f);
		colori[2] = new Vector4(0.902f, 0.071f, 0.071f,1f);
		colori[3] = new Vector4(0.055f,0.722f, 0.055f,1f);	
		colori[4] = new Vector4(0.902f,0.592f,0.071f,1f);



		rendere = GetComponent<SpriteRenderer>();
		cam = caam.GetComponent<Camera>();
		cos = cam.GetComponent<script>();
		spinto = 0;
		stato = 0;
		state = 0f;
		grav = 4;
		rendere.color = colori[cc];
		ns = GameObject.Find ("ns");
		rb = ns.GetComponent<Rigidbody2D>();
        scale = transform.localScale.x;
        // This replaces the earlier value of 4 and is truncated, so a scale of 3 gives 0.
        grav = (int)(scale/6f);
        numdiv = 1.5f;
    }

	// Update is called once per frame
	void Update () {

        if (nss.stato == 2) {
            dis = Vector2.Distance(new Vector2(transform.position.x,transform.position.y) , new Vector2(ns.transform.position.x,ns.transform.position.y));
            // The range is scale/numdiv. With scale 3 and numdiv 1.5 the pull starts inside
            // distance 2.
            if (dis < scale/numdiv) {
                angle = GetAngle(new Vector2(transform.position.x,transform.position.y),new Vector2(ns.transform.position.x,ns.transform.position.y));
                // angle points from the planet to the ball, so adding 180 points from the ball
                // back to the planet. For scale 3 at distance 1 the force magnitude is 3 * (2 - 1)
                // = 3, and it grows as the ball gets closer.
                rb.AddForce(new Vector2((int)scale * Mathf.Cos((angle + 180) * Mathf.Deg2Rad) * (scale/numdiv - dis),  (int)scale * Mathf.Sin((angle + 180) * Mathf.Deg2Rad) * (scale/numdiv - dis)));
            }
        }
	}
	
    /// <summary>
    /// Returns the direction from `from` to `to` in degrees. Atan alone only covers -90 to 90, so
    /// 180 is added when dx is negative to reach the left half-plane.
    /// </summary>
    public virtual float GetAngle(Vector2 from,Vector2 to){
    	float angle;
    	angle = 0f;
    	float dx;
    	float dy;
    	dx = (to.x - from.x);
    	dy = (to.y - from.y);
    	if (dx < 0) {
    		angle = Mathf.Atan((dy/dx)) * Mathf.Rad2Deg + 180;
    	}
    	else{
        angle = Mathf.Atan((dy/dx)) * Mathf.Rad2Deg;
        	}

        return angle;
    }
	public void  OnCollisionEnter2D (Collision2D collision)
	{
        // ns treats stato 3 as a crash to be resolved after its wall delay, and vinto 0 records
        // the run as lost.
        if ((collision.gameObject.name == "ns")) {
        	nss.stato = 3;
        	nss.vinto = 0;
			var pos = nss.transform.position;
			pos.x = -6.61f;
			pos.y = -0.07f;
			nss.transform.position = pos;
			rendere.color = new Vector4(0.8f,0.3f,0.2f,1f);
        	print ("wooo");
		}
    }
	void OnMouseEnter() {
       	rendere.color = new Vector4(0.8f,0.9f,0.2f,1f);
	}
	void OnMouseOver() {
		if (Input.GetMouseButtonDown (0)) {
			// Setting selected and state 4 makes script move this planet to the mouse each frame
			// until the button is released.
			cos.selected = this.gameObject.transform;
			print (cos.state);
			cos.state = 4;
		}
	}
	void OnMouseExit() {
		rendere.color = colori[cc];
	}
}
