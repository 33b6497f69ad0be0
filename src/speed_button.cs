/*
 * On click plays the UI sound, then loads the scene named "speed".
 */
using UnityEngine;

public class speed_button : MonoBehaviour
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
		Application.LoadLevel("speed");
	}
}
