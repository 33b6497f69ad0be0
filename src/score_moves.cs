/*
 * Reads the stored scores, total time and peak multiplier from PlayerPrefs once at Start and
 * writes them into the labels found by name.
 */
using UnityEngine;

public class score_moves : MonoBehaviour
{
	private void Start()
	{
		GameObject.Find("fs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("lasthighscore").ToString("n0");
		GameObject.Find("hs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("highscore").ToString("n0");
		// Rounding to hundredths keeps the label short, e.g. 7.456 shows as "7.46 s".
		float totalTime = Mathf.RoundToInt(PlayerPrefs.GetFloat("totaltime") * 100f) / 100f;
		GameObject.Find("tt").GetComponent<UILabel>().text = totalTime.ToString() + " s";
		GameObject.Find("mm").GetComponent<UILabel>().text = PlayerPrefs.GetInt("maxmultiplier").ToString("n0");
	}

	private void Update()
	{
	}
}
