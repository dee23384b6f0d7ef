using UnityEngine;

public class indi : MonoBehaviour {
	public TextMesh rendere;
	// Use this for initialization
	void Start () {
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
			// Loads the scene by name; the scene has to be present in the build list.
			Application.LoadLevel ("Menu");
		}
	}
	void OnMouseExit() {
       	rendere.color = new Vector4(0.9f,0.9f,0.9f,1f);
	}
}
