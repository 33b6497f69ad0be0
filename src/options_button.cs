/*
 * On click plays the UI sound and moves the main camera, the music source and the UI sound object
 * together to the same point, (10, 0, -10).
 */
using UnityEngine;

public class options_button : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
		Vector3 optionsPosition = new Vector3(10f, 0f, -10f);
		GameObject.Find("Main Camera").transform.position = optionsPosition;
		GameObject.Find("sound_source").transform.position = optionsPosition;
		GameObject.Find("ui_sound").transform.position = optionsPosition;
	}
}
