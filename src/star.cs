using UnityEngine;

/// <summary>
/// A text button on the parent TextMesh that turns yellow-green on hover, returns to near white on
/// exit, and loads scene "nnn" when clicked.
/// </summary>
public class star : MonoBehaviour {
	public TextMesh rendere;
	public GameObject g;
	// Use this for initialization
	void Start () {
		g = transform.parent.gameObject;
		rendere = g.GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseEnter() {
       	rendere.color = new Vector4(0.8f,0.9f,0.2f,1f);
	}
	void OnMouseOver() {
		if (Input.GetMouseButtonDown (0)) {
			Application.LoadLevel ("nnn");
		}
	}
	void OnMouseExit() {
       	rendere.color = new Vector4(0.9f,0.9f,0.9f,1f);
	}
}
