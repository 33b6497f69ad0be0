/*
 * Shows and flips the stored music setting, keeping the m_tog sprite green when the music pref is
 * 1 and red otherwise.
 */
using UnityEngine;

public class music_toggle : MonoBehaviour
{
	private void Start()
	{
		SpriteRenderer toggle = GameObject.Find("m_tog").GetComponent<SpriteRenderer>();
		// PlayerPrefs returns 0 for a missing key, so music shows as off until it is first
		// switched on.
		if (PlayerPrefs.GetInt("music") == 1)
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
		// Flipping pauses or plays sound_source directly, so the music changes at once without a
		// scene reload.
		if (PlayerPrefs.GetInt("music") == 1)
		{
			GameObject.Find("m_tog").GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
			GameObject.Find("sound_source").audio.Pause();
			PlayerPrefs.SetInt("music", 0);
		}
		else
		{
			GameObject.Find("m_tog").GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f);
			GameObject.Find("sound_source").audio.Play();
			PlayerPrefs.SetInt("music", 1);
		}
		GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
	}
}
