/*
 * Counts moves from 0 and writes the count into the UILabel on the same GameObject after every
 * change. The count has no lower bound, so repeated deacrease calls go negative.
 */
using UnityEngine;

public class moves_handler : MonoBehaviour 
{
    private int moves;

	// Use this for initialization
	void Start () 
    {
        moves = 0;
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
        moves = 0;
        GetComponent<UILabel>().text = moves.ToString();
    }

    public int getMoves()
    {
        return moves;
    }
}
