/*
 * On click plays the UI sound, then runs JavaScript in the hosting web page that opens the Google
 * Play listing in a new window.
 */
using UnityEngine;

public class open_google_play : MonoBehaviour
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
		Application.ExternalEval("window.open('https://play.google.com/store/apps/details?id=com.EvdeMex.MixandMatch','Mix and Match: Colours - Google Play')");
	}
}
