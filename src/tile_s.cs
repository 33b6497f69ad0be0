/*
 * Drives one reusable tile with a scale-in effect and delayed recolouring. Each frame Update grows
 * the tile if scaleIn started it, then runs updateTile. After a slide toward move_target ends and
 * the master_s on background reports still_moving false, updateTile applies one pending action per
 * frame: a recolour, a mix sound, or a match sound followed by disable.
 */
using UnityEngine;

public class tile_s : MonoBehaviour
{
	private master_s m;
	public string move_direction;
	public Vector3 move_target;
	public bool to_scale;
	public bool moving;
	public bool must_disable;
	public bool in_use;
	public bool mixed;
	public bool matched;
	public bool change_color;
	/// <summary>
	/// Holds the colour for a pending change_color, applied only after the board stops moving.
	/// </summary>
	public Color target_color;

	private void Start()
	{
		m = GameObject.Find("background").GetComponent<master_s>();
		in_use = false;
		moving = false;
		matched = false;
		mixed = false;
	}

	private void Update()
	{
		if (to_scale)
		{
			Vector3 scale = transform.localScale;
			// Grows 1.5 per second up to 0.32, e.g. about 0.21 s from zero; y follows x so the
			// tile stays square.
			scale.x += 1.5f * Time.deltaTime;
			if (scale.x > 0.32f)
			{
				scale.x = 0.32f;
				to_scale = false;
			}
			scale.y = scale.x;
			transform.localScale = scale;
		}
		updateTile();
	}

	public void updateTile()
	{
		if (moving)
		{
			Vector3 position = transform.position;
			// The tile moves 12 units per second on the axis move_direction names. Passing the
			// target snaps it onto move_target and ends the move.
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
		else if (!m.still_moving && change_color)
		{
			GetComponent<SpriteRenderer>().color = target_color;
			change_color = false;
		}
		else if (!m.still_moving && mixed)
		{
			// Clearing mixed after the sound makes it play once.
			m.mix_sound.Play();
			mixed = false;
		}
		else if (!m.still_moving && matched)
		{
			// Plays the match sound through the board's shared source, then parks the tile.
			m.match_sound.Play();
			disable();
		}
		else if (!m.still_moving && must_disable)
		{
			disable();
		}
	}

	public void scaleIn()
	{
		// Collapses the tile to zero with z 1 so Update can grow it back.
		transform.localScale = new Vector3(0f, 0f, 1f);
		to_scale = true;
	}

	public void changeTexture(Sprite new_tex)
	{
		GetComponent<SpriteRenderer>().sprite = new_tex;
	}

	public void disable()
	{
		in_use = false;
		// Parks the tile at the fixed point (20, 0, -1) and resets its movement and result flags
		// for reuse.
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
		// Returns the first palette name equal to the sprite colour, or "error" when nothing
		// matches.
		Color color = GetComponent<SpriteRenderer>().color;
		if (color == new Color(1f, 0f, 0f)) return "red";
		if (color == new Color(1f, 1f, 0f)) return "yellow";
		if (color == new Color(0f, 0f, 1f)) return "blue";
		if (color == new Color(0.1f, 1f, 0.1f)) return "green";
		// In this palette orange is (1, 0.6, 0).
		if (color == new Color(1f, 0.6f, 0f)) return "orange";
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
