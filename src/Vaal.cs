using UnityEngine;

public class Vaal : MonoBehaviour {
	public TextMesh rendere;
	// Use this for initialization
	void Start () {
		// The TextMesh sits on the parent, so this script's own object only catches the mouse.
		rendere = transform.parent.gameObject.GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseEnter() {
       	rendere.color = new Vector4(0.8f,0.9f,0.2f,1f);
	}
	void OnMouseOver() {
		if (Input.GetMouseButtonDown (0)) {
			Application.LoadLevel ("Livelli");
		}
	}
	void OnMouseExit() {
       	rendere.color = new Vector4(0.9f,0.9f,0.9f,1f);
	}
}
