/*
 * Accumulates the score as amount times multiplier and mirrors it into the UILabel on the same
 * object.
 */
using UnityEngine;

public class score_handler : MonoBehaviour
{
	private int score;

	private void Start()
	{
		score = 0;
	}

	private void Update()
	{
	}

	public void increase(int amount, int multiplier)
	{
		// e.g. amount 3 with multiplier 4 adds 12.
		score += amount * multiplier;
		GetComponent<UILabel>().text = score.ToString("n0");
	}

	public void reset()
	{
		score = 0;
		GetComponent<UILabel>().text = score.ToString();
	}

	public int getScore()
	{
		return score;
	}
}
