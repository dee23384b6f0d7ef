using UnityEngine;

public class Menu : MonoBehaviour {
	public int lvl;

	// Use this for initialization
	void Start () {
		// A first run has no saved record, so it is seeded with 1 to leave the first level open.
		if (PlayerPrefs.HasKey ("Record")) {
            lvl = PlayerPrefs.GetInt("Record");
        }
        else{
            PlayerPrefs.SetInt("Record", 1);
            lvl = PlayerPrefs.GetInt("Record");
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
