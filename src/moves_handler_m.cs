/*
 * Counts moves down from a starting value of 100, which reset also restores. The UILabel on the
 * same GameObject is rewritten after every change, and the count has no lower bound.
 */
using UnityEngine;

public class moves_handler_m : MonoBehaviour 
{
    private int moves;

	// Use this for initialization
	void Start () 
    {
        moves = 100;
        GetComponent<UILabel>().text = moves.ToString();
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void increase()
    {
        moves++;
        GetComponent<UILabel>().text = moves.ToString();
    }

    public void deacrease()
    {
        moves--;
        GetComponent<UILabel>().text = moves.ToString();
    }

    public void reset()
    {
        moves = 100;
        GetComponent<UILabel>().text = moves.ToString();
    }

    public int getMoves()
    {
        return moves;
    }
}
