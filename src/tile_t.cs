/*
 * Drives one coloured tile sprite: it can grow in from zero scale, slide toward a target along one
 * of four directions, and then carry out deferred actions once the shared tutorial component on
 * the "background" object reports still_moving as false. Outside code sets the flags (moving,
 * change_color, mixed, matched, must_disable), and updateTile, run every frame from Update,
 * handles at most one of them per frame, in a fixed priority order. disable returns the tile to an
 * unused, parked state, and getColor turns its current colour back into a name.
 */
using UnityEngine;

public class tile_t : MonoBehaviour {
	private tutorial m;
	public string move_direction;
	public Vector3 move_target;
	public Color target_color;
	public bool to_scale, moving, must_disable, in_use, mixed, matched, change_color;

	// Use this for initialization
	void Start () {
		// m has to be found before the first updateTile, because every frame in which the tile is
		// not moving reads m.still_moving.
		m = GameObject.Find ("background").GetComponent<tutorial> ();

		in_use = false;
		moving = false;
		matched = false;
		mixed = false;
	}
	
	// Update is called once per frame
	void Update () {
		//SCALING
		if (to_scale) {
			Vector3 scale = transform.localScale;
			scale.x += 1.5f*Time.deltaTime;
			// Width grows by 1.5 per second, so after scaleIn it goes from 0 to the 0.32 cap in
			// about 0.21 s.
			if (scale.x > 0.32f) {
				scale.x = 0.32f;
				to_scale = false;
			}
			// y copies x, so the tile stays square while it grows.
			scale.y = scale.x;
			transform.localScale = scale;
		}
		updateTile ();
	}

	public void updateTile() {
		if (moving) {
			Vector3 pos = transform.position;
			// Speed is 12 units per second along the chosen axis.
			float dis = 12*Time.deltaTime;
			//check direction
			switch (move_direction) {
				case "up":
					pos.y += dis;
					if (pos.y > move_target.y) {
						// On overshoot the whole position snaps to move_target, so the other axis
						// is set exactly as well.
						pos = move_target;
						moving = false;
					}
					break;
				case "down":
					pos.y -= dis;
					if (pos.y < move_target.y) {
						pos = move_target;
						moving = false;
					}
					break;
				case "left":
					pos.x -= dis;
					if (pos.x < move_target.x) {
						pos = move_target;
						moving = false;
					}
					break;
				case "right":
					pos.x += dis;
					if (pos.x > move_target.x) {
						pos = move_target;
						moving = false;
					}
					break;
			}
			transform.position = pos;
		} else if (!m.still_moving && change_color) {
			GetComponent<SpriteRenderer> ().color = target_color;
			change_color = false;
		} else if (!m.still_moving && mixed) {
			m.mix_sound.Play ();
			mixed = false;
		} else if (!m.still_moving && matched) {
			m.match_sound.Play ();
			// disable clears matched, so the match sound plays only once.
			disable();
		} else if (!m.still_moving && must_disable) {
			disable();
		}
	}

	public void changeTexture(Sprite new_tex) {
		GetComponent<SpriteRenderer> ().sprite = new_tex;
	}

	/// <summary>
	/// Parks the tile at (20, 0, -3) and clears its state flags, but leaves change_color and
	/// to_scale as they are.
	/// </summary>
	public void disable() {
		in_use = false;
		transform.position = new Vector3(20, 0, -3);
		moving = false;
		mixed = false;
		matched = false;
		must_disable = false;
	}

	public void scaleIn() {
		transform.localScale = new Vector3 (0, 0, 1);
		to_scale = true;
	}

	public void setColor (Color new_color) {
		GetComponent<SpriteRenderer> ().color = new_color;
	}

	public void setPosition (Vector3 new_position) {
		transform.position = new_position;
	}

	/// <summary>
	/// Compares the renderer colour with a fixed palette, checked in order, and returns "error" for
	/// any colour not in it.
	/// </summary>
	public string getColor() {
		Color col = GetComponent<SpriteRenderer> ().color;
		if (col == new Color (1f, 0, 0)) {
			return "red";
		} else if (col == new Color (1f, 1f, 0)) {
			return "yellow";
		} else if (col == new Color (0, 0, 1f)) {
			return "blue";
		} else if (col == new Color (0.1f, 1f, 0.1f)) {
			return "green";
		} else if (col == new Color (1f, 0.6f, 0)) {
			return "orange";
		} else if (col == new Color (0.8f, 0f, 1f)) {
			return "purple";
		} else if (col == new Color (1f, 0.45f, 0f)) {
			return "dark_orange";
		} else if (col == new Color (1f, 0.85f, 0.1f)) {
			return "light_orange";
		} else if (col == new Color (1f, 0f, 0.8f)) {
			return "pink";
		} else if (col == new Color (0.6f, 0f, 1f)) {
			return "violet";
		} else if (col == new Color (0.7f, 1f, 0f)) {
			return "lime_green";
		} else if (col == new Color (0.1f, 0.8f, 0.4f)) {
			return "dark_green";
		} else if (col == new Color (0.8f, 0.5f, 0.2f)) {
			return "brown";
		} else {
			return "error";
		}
	}
}
