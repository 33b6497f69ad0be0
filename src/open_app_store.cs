/*
 * On click plays the UI sound, then runs JavaScript in the hosting web page that opens the iOS
 * store listing in a new window.
 */
using UnityEngine;

public class open_app_store : MonoBehaviour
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
		Application.ExternalEval("window.open('https://itunes.apple.com/us/app/mix-and-match-colours/idAPP_STORE_ID?ls=1&mt=8','Mix and Match: Colours - iOS')");
	}
}
