/*
 * The goal marker's sprite, whose alpha pulses on a one-second PingPong. It switches to a green
 * pulse once the object named "ns" enters its trigger and sets stato to 1.
 */
using UnityEngine;

public class arri : MonoBehaviour {

	// Use this for initialization
	void Start () {
		vinto = -1;
		ns1 = GameObject.Find ("ns");
		rendere = GetComponent<SpriteRenderer>();
	}
	public Color lerpedColor;
    public int stato;
	// Update is called once per frame
	void Update () {
        
		if (stato == 0) {

        lerpedColor = Color.Lerp(new Vector4(0.07f,0.28f,0f,1f),  new Vector4(0.07f,0.28f,0f,0f), Mathf.PingPong(Time.time, 1f));
                }
        else if (stato == 1){
        	lerpedColor = Color.Lerp(new Vector4(0.02f, 0.7f, 0.3f,1f), new Vector4(0f, 0.7f, 0.3f,0f), Mathf.PingPong(Time.time, 1f));
        }
         // These checks run after the first pair, so at stato 0 the red-toned pulse is the one
         // applied; at stato 1 both pairs pick the same green.
         if (stato == 0) {

        lerpedColor = Color.Lerp(new Vector4(0.9f,0.2f,0.3f,1f),  new Vector4(0.7f,0.2f,0.3f,0f), Mathf.PingPong(Time.time, 1f));
                }
        else if (stato == 1){
        	lerpedColor = Color.Lerp(new Vector4(0.02f, 0.7f, 0.3f,1f), new Vector4(0f, 0.7f, 0.3f,0f), Mathf.PingPong(Time.time, 1f));
        }
		rendere.color = lerpedColor;
    }
    public GameObject ns1;
    public int vinto;
    void  OnTriggerEnter2D (Collider2D collision)
	{
        if (collision.gameObject.name == "ns") {
        	stato = 1;

		}
    }
    public SpriteRenderer rendere;

}
