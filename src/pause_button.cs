/*
 * Pauses and resumes play with a two-tap confirm: the first click arms a two-second window, and a
 * second click inside it flips Time.timeScale between 1 and 0.
 */
using UnityEngine;

public class pause_button : MonoBehaviour
{
	private float tap_timer;
	public bool paused;

	private void Start()
	{
		tap_timer = 0f;
		paused = false;
	}

	private void Update()
	{
		if (tap_timer > 0f)
		{
			// Unscaled time keeps the countdown running while timeScale is 0.
			tap_timer -= Time.unscaledDeltaTime;
			if (tap_timer < 0f)
			{
				tap_timer = 0f;
			}

			// fade runs from 1 to 0, so the sprite goes from green toward red when paused, or
			// toward white when not.
			float fade = tap_timer / 2f;
			if (paused)
			{
				GetComponent<SpriteRenderer>().color = new Color(1f - fade, fade, 0f);
			}
			else
			{
				GetComponent<SpriteRenderer>().color = new Color(1f - fade, 1f, 1f - fade);
			}
		}
		else if (paused)
		{
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
		}
	}

	private void OnClick()
	{
		GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
		if (tap_timer > 0f)
		{
			Time.timeScale = paused ? 1f : 0f;
			paused = !paused;
			tap_timer = 0f;
		}
		else
		{
			tap_timer = 2f;
		}
	}
}
