/*
 * Reads the stored endless-mode results from PlayerPrefs once at Start and writes them into the
 * labels found by name, with integers grouped by thousands through "n0".
 */
using UnityEngine;

public class score_endless : MonoBehaviour
{
	private void Start()
	{
		GameObject.Find("fs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("lasthighscoreendless").ToString("n0");
		GameObject.Find("hs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("highscoreendless").ToString("n0");
		// Rounds to two decimals, e.g. 12.3456 becomes 1234.56, then 1235, then 12.35.
		float totalTime = Mathf.RoundToInt(PlayerPrefs.GetFloat("totaltime") * 100f) / 100f;
		GameObject.Find("tt").GetComponent<UILabel>().text = totalTime.ToString() + " s";
		GameObject.Find("tm").GetComponent<UILabel>().text = PlayerPrefs.GetInt("totalmoves").ToString("n0");
		GameObject.Find("mm").GetComponent<UILabel>().text = PlayerPrefs.GetInt("maxmultiplier").ToString("n0");
	}

	private void Update()
	{
	}
}
