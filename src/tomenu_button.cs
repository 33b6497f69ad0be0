using UnityEngine;

public class tomenu_button : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick () {
		GameObject.Find ("ui_sound").GetComponent<sound_effect> ().Play ();

		// Returns to the menu by moving the camera and both audio objects to the origin view. The
		// audio objects move with the camera so sounds stay audible at the listener.
		GameObject.Find ("Main Camera").transform.position = new Vector3(0, 0, -10);
		GameObject.Find ("sound_source").transform.position = new Vector3(0, 0, -10);
		GameObject.Find ("ui_sound").transform.position = new Vector3(0, 0, -10);
	}
}
