/*
 * Shows and flips the stored sound-effects setting, colouring the s_tog sprite green for 1 and red
 * otherwise.
 */
using UnityEngine;

public class sfx_toggle : MonoBehaviour
{
	private void Start()
	{
		SpriteRenderer toggle = GameObject.Find("s_tog").GetComponent<SpriteRenderer>();
		// A missing key reads as 0, so effects show as off until first enabled.
		if (PlayerPrefs.GetInt("sfx") == 1)
		{
			toggle.color = new Color(0f, 1f, 0f);
		}
		else
		{
			toggle.color = new Color(1f, 0f, 0f);
		}
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		if (PlayerPrefs.GetInt("sfx") == 1)
		{
			PlayerPrefs.SetInt("sfx", 0);
			GameObject.Find("s_tog").GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
		}
		else
		{
			PlayerPrefs.SetInt("sfx", 1);
			GameObject.Find("s_tog").GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f);
		}
		// This runs after the pref is written, so turning effects on plays the click and turning
		// them off stops it.
		GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
	}
}
