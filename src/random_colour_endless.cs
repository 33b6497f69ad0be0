/*
 * Gives this object's sprite one of twelve fixed colours, chosen at random once at Start.
 */
using UnityEngine;

public class random_colour_endless : MonoBehaviour
{
	private void Start()
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		// Random.Range(0, 12) yields 0 through 11, one per case, so no sprite is left uncoloured;
		// e.g. 6 sets (1, 0.45, 0), which tile.getColor reads back as "dark_orange".
		switch (Random.Range(0, 12))
		{
			case 0: sprite.color = new Color(1f, 0f, 0f); break;
			case 1: sprite.color = new Color(1f, 1f, 0f); break;
			case 2: sprite.color = new Color(0f, 0f, 1f); break;
			case 3: sprite.color = new Color(0.1f, 1f, 0.1f); break;
			case 4: sprite.color = new Color(1f, 0.7f, 0f); break;
			case 5: sprite.color = new Color(0.8f, 0f, 1f); break;
			case 6: sprite.color = new Color(1f, 0.45f, 0f); break;
			case 7: sprite.color = new Color(1f, 0.85f, 0.1f); break;
			case 8: sprite.color = new Color(1f, 0f, 0.8f); break;
			case 9: sprite.color = new Color(0.6f, 0f, 1f); break;
			case 10: sprite.color = new Color(0.7f, 1f, 0f); break;
			case 11: sprite.color = new Color(0.1f, 0.8f, 0.4f); break;
		}
	}

	private void Update()
	{
	}
}
