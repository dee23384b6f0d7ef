/*
 * The ball's run state machine: 0 waits, 1 applies one launch force and moves to 2 (flying), 3
 * waits 2.7 s after a crash, and 4 stops the ball and either spends a try and resets it or reloads
 * the level. State 5 idles until relaunched, and 6 loads the next level after reaching "arrivo".
 * It also displays the remaining tries and slides the "try again" banner across the screen.
 */
using UnityEngine;

public class ns : MonoBehaviour {
	public Rigidbody2D rb;
    public int stato;
    public TextMesh testo;

	// Use this for initialization
	public void Awake () {
    	tr = GameObject.Find("try again sfo");
		arr = GameObject.Find("arrivo");
		trry = GameObject.Find("tenta");
		testo = trry.GetComponent<TextMesh>();
		Application.targetFrameRate = 15;
		stato = 0;
	}
    public float t1;
    public float t2;
	void Start () {
		rb = GetComponent<Rigidbody2D>();
		tryagain = 0;
	}
	public GameObject arr;
    public int vinto;
    public script cos;
    public int prova;
	// Update is called once per frame
	public float tem;
    public GameObject tr;
    public GameObject trry;
    public int tryagain;
	void Update () {
        // In prova mode the launch starts by itself 3 seconds after the level loads.
        if ((prova == 1) && (stato == 0) && (Time.timeSinceLevelLoad > 3f)) {
            stato = 1;
        }
		testo.text = ("Try: " + cos.tent);
    	if (tryagain == 1) {
    		// The banner advances 0.5 per frame. From -11 to 17.5 takes 57 frames, about 3.8 s at
    		// 15 fps, and then it parks at -18.5.
    		if (tr.transform.position.x < 17.5f) {
				var pos2 = tr.transform.position;
				pos2.x = pos2.x + 0.5f;
				tr.transform.position = pos2;
				print (tr.transform.position.x);
        	}
        	else{
        		tryagain = 0;
				var pos = tr.transform.position;
				pos.x = -18.5f;
				tr.transform.position = pos;
        	}
        }
        if (stato == 1) {
            rb.AddForce(new Vector2(50 , -50));
            stato = 2;
        }
        if ((stato == 3) && (Time.time - t1 > 2.7f)) {
        	stato = 4;
        	print ("yuyu2");
        }
        if (stato == 4) {
			rb.velocity = new Vector2(0, 0);
        	stato = 5;
            if (cos.tent > 0) {
        		tryagain = 1;
			var pos = tr.transform.position;
			pos.x = -11;
			tr.transform.position = pos;
        		cos.tent = cos.tent - 1;
			var pos2 = transform.position;
			pos2.x = -6.61f;
			pos2.y = -0.07f;
			transform.position = pos2;
        	}
			else {
				Application.LoadLevel("lvl" + cos.lvl);
			}
			// This check comes after the branch above, so in prova mode "lvl1" is loaded either
			// way.
			if (prova == 1){
				Application.LoadLevel("lvl1");
			}
			}
		if (stato == 6) {
			Application.LoadLevel("lvl" + (cos.lvl + 1) );
		}
	}

    public virtual void OnTriggerEnter2D(Collider2D collision) {
        print ("xxxxx");
    	if (collision.gameObject.name == "arrivo") {
        	stato = 6;
        	t1 = Time.time;
            vinto = 1;
        }
        else if (collision.gameObject.tag == "Muro"){
            print ("yyyy");
            stato = 3;
            t1 = Time.time;
            vinto = 0;
        }
    }
}
