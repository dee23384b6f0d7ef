/*
 * A level-select label that shows "Level N" on its parent TextMesh. The label is bright when N is
 * at most the saved "Record" and gray otherwise, turns yellow-green on hover, and loads scene
 * "Lvl"+N on click.
 */
using UnityEngine;

public class Vai : MonoBehaviour {
	public int ilmiolvl;
	public int rec;
	// Use this for initialization
	public TextMesh rendere;
	void Start () {
		rendere = transform.parent.gameObject.GetComponent<TextMesh>();
		rendere.text = "Level " + ilmiolvl;
		rec = PlayerPrefs.GetInt("Record");
		if (ilmiolvl <= rec) {
            colini = new Vector4(0.9f, 0.9f, 0.9f, 1f);
        } else {
            colini = new Vector4(0.3f, 0.3f, 0.3f, 1f);
        }
        rendere.color = colini;
    }
	public Color colini;
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseEnter() {
       	rendere.color = new Vector4(0.8f,0.9f,0.2f,1f);
	}
	void OnMouseOver() {
		if (Input.GetMouseButtonDown (0)) {
			Application.LoadLevel ("Lvl"+ilmiolvl);
		}
	}
	void OnMouseExit() {
		rendere.color = colini;
	}
}
