/*
 * Reloads the current scene after a two-tap confirm; the first click arms a two-second window that
 * fades the sprite from green back to white.
 */
using UnityEngine;

public class restart_button : MonoBehaviour
{
	private float tap_timer;

	private void Start()
	{
		tap_timer = 0f;
	}

	private void Update()
	{
		if (tap_timer > 0f)
		{
			tap_timer -= Time.unscaledDeltaTime;
			if (tap_timer < 0f)
			{
				tap_timer = 0f;
			}

			float fade = tap_timer / 2f;
			GetComponent<SpriteRenderer>().color = new Color(1f - fade, 1f, 1f - fade);
		}
	}

	private void OnClick()
	{
		GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
		if (tap_timer > 0f)
		{
			// timeScale is static and outlives the reload, so it is reset here or a restart from
			// pause would stay frozen.
			Time.timeScale = 1f;
			Application.LoadLevel(Application.loadedLevel);
		}
		else
		{
			tap_timer = 2f;
		}
	}
}
