/*
 * Reads the stored speed-mode scores from PlayerPrefs once at Start and writes them into the named
 * labels; here the tt label shows the total moves count.
 */
using UnityEngine;

public class score_speed : MonoBehaviour
{
	private void Start()
	{
		GameObject.Find("fs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("lasthighscorespeed").ToString("n0");
		GameObject.Find("hs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("highscorespeed").ToString("n0");
		GameObject.Find("tt").GetComponent<UILabel>().text = PlayerPrefs.GetInt("totalmoves").ToString("n0");
		GameObject.Find("mm").GetComponent<UILabel>().text = PlayerPrefs.GetInt("maxmultiplier").ToString("n0");
	}

	private void Update()
	{
	}
}
