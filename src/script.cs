/*
 * Camera-side planet placement: state 0 copies the scene's "Planet" object at the clicked world
 * point, and state 1 sizes it by drag distance until release. After num placements it enters state
 * 2 and launches the ball through its stato. State 3 waits for a click to enter state 4, where the
 * selected planet follows the mouse until release.
 */
using UnityEngine;

public class script : MonoBehaviour {
	
	public int state;
    public GameObject prefab;
    public GameObject messo;
	// Use this for initialization

	void Start () {
		state = -1;
        vince = -1;
        c_num = 0;
    	cam = GetComponent<Camera>();
		// Record only ever rises, so levels unlocked on the selection screen stay unlocked.
		if (PlayerPrefs.GetInt("Record") < lvl) {
			PlayerPrefs.SetInt("Record", lvl);
		}
		if (eee.prova == 0) {
			state = 0;
		}
		prefab = GameObject.Find ("Planet");
		Application.targetFrameRate = 15;
	}
	public Vector3 v3;
    public Vector3 v3due;
    public float dis;
    public int num;
    public int c_num;
    public int vince;
    public ns eee;
    public float fps;
    public Transform selected;
    public Camera cam;
    public int lvl;
    public int tent;
	// Update is called once per frame
	void Update () {
		fps = 1f/Time.deltaTime;

		if (state == 0) {
            if (Input.GetMouseButtonDown(0)) {
                v3 = Input.mousePosition;
                // z sets how far in front of the camera the screen point is projected into the
                // world.
                v3.z = 10.0f;
                v3 = Camera.main.ScreenToWorldPoint(v3); 
                 messo = Instantiate(prefab, v3, transform.rotation) as GameObject;
                state = 1;
            }
        }
	else if (state == 1) {
            v3due = Input.mousePosition;
            v3due.z = 10.0f;
            v3due = Camera.main.ScreenToWorldPoint(v3due); 
            dis = Vector3.Distance(v3,v3due);

            // The drag is clamped to 0.5 to 2.5, so the scale runs from 1 to 5; for example, a 3.2
            // drag gives a scale of 5.
            if (dis < 0.5f) {
                dis = 0.5f;
            }
            else if (dis > 2.5f) {
                dis = 2.5f;
            }
			var size = messo.transform.localScale;
			size.x = dis*2;
			size.y = dis*2;
			messo.transform.localScale = size;

            
            if (Input.GetMouseButtonUp(0)) {
                state = 0;
                c_num++;
                if (c_num == num) {
                	state = 2;
                    eee.stato = 1;
                }
            }
        }
    else if (state == 3) {
            if (Input.GetMouseButtonDown(0)) {
                state = 4;
                eee.stato = 0;
            }
    }
    else if (state == 4) {
        if (selected != null)
        {
            v3 = Input.mousePosition;
            v3.z = 10.0f;
            v3 = Camera.main.ScreenToWorldPoint(v3);
            selected.position = v3;
        }

        if (Input.GetMouseButtonUp(0))
        {
            print ("hey");
            state = 3;
            selected = null;
        }
    }
	}
}
