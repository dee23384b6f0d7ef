/*
 * Keeps this object pinned to its starting position with a fully frozen rigidbody while the "ns"
 * object's stato is 5. It lifts every constraint once stato becomes 2, so physics can move it
 * during a run.
 */
using UnityEngine;

public class Aster : MonoBehaviour {

	// Use this for initialization
	void Start () {
		hey = gameObject.transform.position;
		ttt = GameObject.Find ("ns");
		bu = ttt.GetComponent<ns>();
		ttt2 = GameObject.Find ("Main Camera");
		bu2 = ttt2.GetComponent<script> ();
		lvl = bu2.lvl;
		rb = gameObject.GetComponent<Rigidbody2D>();
	}
	public Vector3 hey;
	public GameObject ttt;
	public GameObject ttt2;
	public ns bu;
	public script bu2;
	public int lvl;
	public Rigidbody2D rb;
	// Update is called once per frame
	void Update () {
	if (bu.stato == 5) {
			gameObject.transform.position = hey;
			rb.constraints = RigidbodyConstraints2D.FreezeAll;
		}
	if (bu.stato == 2) {
            rb.constraints = RigidbodyConstraints2D.None;
        }
	}
}
