/*
 * Kept across scene loads, this object starts or stops its music at Start to match the music pref.
 */
using UnityEngine;

public class sound_source : MonoBehaviour
{
	private void Start()
	{
		DontDestroyOnLoad(this);
		if (PlayerPrefs.GetInt("music") == 1)
		{
			audio.Play();
		}
		else
		{
			audio.Stop();
		}
	}

	private void Update()
	{
	}
}
