using UnityEngine;

/// <summary>
/// A relaunch label that highlights on hover. A click works only while the ball's stato is 5, and
/// it sets that stato to 1 to launch again and the camera script's state to 2.
/// </summary>
public class play : MonoBehaviour {
	public TextMesh rendere;
	public ns cos;
	public script wo;
	// Use this for initialization
	void Start () {rendere = transform.parent.gameObject.GetComponent<TextMesh>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseEnter() {
       	rendere.color = new Vector4(0.8f,0.9f,0.2f,1f);
	}
	void OnMouseOver() {
		rendere.color = new Vector4(0.8f,0.9f,0.2f,1f);
		if (cos.stato == 5) {
			if (Input.GetMouseButtonDown(0))
			{
				cos.stato = 1;
				wo.state = 2;
			}
		}
	}
	void OnMouseExit() {
       	rendere.color = new Vector4(0.9f,0.9f,0.9f,1f);
	}
}
