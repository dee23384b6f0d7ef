/*
 * Draws a translucent halo around its parent Planet, using that planet's color index and centering
 * itself on it. The halo pulses from the tint to transparent, and while "ns" is inside its trigger
 * it switches to a faster orange pulse.
 */
using UnityEngine;

public class grav : MonoBehaviour {
	public Color lerpedColor;
    public int stato;
	// Use this for initialization
	public grav() {
        stato = -1;
    }

    public SpriteRenderer rendere;
    public Color[] colori;
	public int cc;
	public GameObject eh;
	public Planet wat;
	void Start () {
		rendere = GetComponent<SpriteRenderer>();
        stato = 0;
        eh = transform.parent.gameObject;
        wat = eh.GetComponent<Planet>();
        // cc is read once here, while Planet sets cc in both Awake and Start, so the value read
        // depends on whether the parent's Start has already run.
        cc = wat.cc;
        colori = new Color[5];

        colori[1] = new Vector4(0.239f,0.4f,0.643f,0.7f);
        colori[2] = new Vector4(0.973f, 0.302f, 0.596f,0.7f);
        colori[3] = new Vector4(0.239f,0.78f, 0.239f,0.7f);	
        colori[4] = new Vector4(0.973f,0.725f,0.239f,0.7f);

        // localScale is relative to the parent, so the halo is three times the planet's size.
        transform.localScale = new Vector3(3f,3f,transform.localScale.z);
        transform.localPosition = new Vector3(0,0,transform.localPosition.z);
    }

	// Update is called once per frame
	void Update () {
        
        if (stato == 0) {
            
            lerpedColor = Color.Lerp(colori[cc],  new Vector4(0.9f,0.9f,0.9f,0f), Mathf.PingPong(Time.time, 0.6f));
            }
        else if (stato == 1){
            lerpedColor = Color.Lerp(new Vector4(0.83f,0.56f,0.41f,0.6f), new Vector4(0.83f,0.56f,0.41f,0f), Mathf.PingPong(Time.time, 0.3f));
            }
		rendere.color = lerpedColor;
	}
	void  OnTriggerEnter2D (Collider2D collision)
	{
        if (collision.gameObject.name == "ns") {
        	stato = 1;
		}
    }
	void  OnTriggerExit2D (Collider2D collision)
	{
        if (collision.gameObject.name == "ns") {
        	stato = 0;
		}
    }

}
