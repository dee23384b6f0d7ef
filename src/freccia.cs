using UnityEngine;

/// <summary>
/// Copies the linked ns stato every frame. At 0 the sprite blinks white on a 0.6 s PingPong, and
/// once a run starts (stato above 0) it becomes fully transparent.
/// </summary>
public class freccia : MonoBehaviour {
	public Color lerpedColor;
    public int stato;
  
	// Use this for initialization
	void Start () {
		rendere = GetComponent<SpriteRenderer>();
        stato = ttt.stato;
	}
    public freccia() {
        stato = -1;
    }

	// Update is called once per frame
	void Update () {
        stato = ttt.stato;
        if (stato == 0) {
            lerpedColor = Color.Lerp(new Vector4(1f,1f,1f,0.9f),  new Vector4(1f,1f,1f,0f), Mathf.PingPong(Time.time, 0.6f));
            
   
            }
        else if (stato > 0){
        lerpedColor = new Vector4(1f,1f,1f,0f);
        }
		rendere.color = lerpedColor;
    }
    public SpriteRenderer rendere;
    public ns ttt;
}
