/*
 * Drives one reusable board tile. While moving it slides toward move_target, and once stopped it
 * waits for the master component on background to report still_moving false before acting on its
 * flags. A matched or must_disable tile is then parked by disable, which clears in_use. getColor
 * maps the sprite colour back to a name from a fixed palette.
 */
using UnityEngine;

public class tile : MonoBehaviour
{
	private master m;
	/// <summary>
	/// Expected to be "up", "down", "left" or "right"; any other value leaves the position
	/// unchanged while moving stays true.
	/// </summary>
	public string move_direction;
	public Vector3 move_target;
	public bool moving;
	public bool must_disable;
	public bool in_use;
	public bool mixed;
	public bool matched;

	private void Start()
	{
		m = GameObject.Find("background").GetComponent<master>();
		in_use = false;
		moving = false;
		matched = false;
		mixed = false;
	}

	private void Update()
	{
		updateTile();
	}

	public void updateTile()
	{
		if (moving)
		{
			Vector3 position = transform.position;
			// The tile moves 12 units per second along one axis, e.g. 0.2 per frame at 60 fps. A
			// step that passes the target snaps to move_target, so overshoot never shows.
			float step = 12f * Time.deltaTime;
			switch (move_direction)
			{
				case "up":
					position.y += step;
					if (position.y > move_target.y)
					{
						position = move_target;
						moving = false;
					}
					break;
				case "down":
					position.y -= step;
					if (position.y < move_target.y)
					{
						position = move_target;
						moving = false;
					}
					break;
				case "left":
					position.x -= step;
					if (position.x < move_target.x)
					{
						position = move_target;
						moving = false;
					}
					break;
				case "right":
					position.x += step;
					if (position.x > move_target.x)
					{
						position = move_target;
						moving = false;
					}
					break;
			}
			transform.position = position;
		}
		else if (!m.still_moving && mixed)
		{
			mixed = false;
		}
		else if (!m.still_moving && matched)
		{
			disable();
		}
		else if (!m.still_moving && must_disable)
		{
			disable();
		}
	}

	public void disable()
	{
		in_use = false;
		// Every state flag is cleared and the tile is parked at the fixed point (20, 0, -1), so it
		// can be reused from a clean state.
		transform.position = new Vector3(20f, 0f, -1f);
		moving = false;
		mixed = false;
		matched = false;
		must_disable = false;
	}

	public void setColor(Color new_color)
	{
		GetComponent<SpriteRenderer>().color = new_color;
	}

	public void setPosition(Vector3 new_position)
	{
		transform.position = new_position;
	}

	public string getColor()
	{
		// Returns the first palette entry equal to the sprite colour, or "error" if none matches.
		// Brown is listed, though neither random colour script assigns it.
		Color color = GetComponent<SpriteRenderer>().color;
		if (color == new Color(1f, 0f, 0f)) return "red";
		if (color == new Color(1f, 1f, 0f)) return "yellow";
		if (color == new Color(0f, 0f, 1f)) return "blue";
		if (color == new Color(0.1f, 1f, 0.1f)) return "green";
		if (color == new Color(1f, 0.7f, 0f)) return "orange";
		if (color == new Color(0.8f, 0f, 1f)) return "purple";
		if (color == new Color(1f, 0.45f, 0f)) return "dark_orange";
		if (color == new Color(1f, 0.85f, 0.1f)) return "light_orange";
		if (color == new Color(1f, 0f, 0.8f)) return "pink";
		if (color == new Color(0.6f, 0f, 1f)) return "violet";
		if (color == new Color(0.7f, 1f, 0f)) return "lime_green";
		if (color == new Color(0.1f, 0.8f, 0.4f)) return "dark_green";
		if (color == new Color(0.8f, 0.5f, 0.2f)) return "brown";
		return "error";
	}
}
