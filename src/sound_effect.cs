/*
 * Plays this object's audio only when the sfx pref is 1, otherwise stops it; the object survives
 * scene loads.
 */
using UnityEngine;

public class sound_effect : MonoBehaviour
{
	private void Start()
	{
		DontDestroyOnLoad(this);
	}

	private void Update()
	{
	}

	public void Play()
	{
		if (PlayerPrefs.GetInt("sfx") == 1)
		{
			audio.Play();
		}
		else
		{
			audio.Stop();
		}
	}
}
