/*
 * Runs a 60-second countdown shown on an NGUI UILabel: time drops by the frame time, is clamped at
 * 0 and is shown rounded. addSecond (+2) and takeSecond (-3) start a "pulse": the font jumps to
 * 500 and shrinks at 200 per second down to 200, and the gradient turns green or red. Once the
 * font is below 400, the gradient fades back toward the colours captured in Start. Below 5.5
 * seconds left, a red pulse repeats about once a second, timed by second_timer.
 */
using UnityEngine;

public class time_handler : MonoBehaviour {
	/// <summary>
	/// font_float keeps the fractional font size, because the UILabel font size is a whole number.
	/// </summary>
	private float time, font_float, second_timer;
	/// <summary>
	/// notify stays true while a pulse, including its colour fade, is still running.
	/// </summary>
	private bool notify;

	private Color color_top, color_bottom;

	// Use this for initialization
	void Start () {
		time = 60;
		second_timer = 0f;

		// These are saved so that each fade returns the label to its starting gradient.
		color_top = GetComponent<UILabel> ().gradientTop;
		color_bottom = GetComponent<UILabel> ().gradientBottom;
		GetComponent<UILabel>().text = time.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;

		//second timer corrects rapid font size change, ignoring later calls
		if (time < 5.5f) {
			// At 5.4 s, with the timer at 0, a pulse starts and the timer becomes 1; the next
			// pulse comes about one second later, near 4.4 s.
			if (second_timer > 0) {
				second_timer -= Time.deltaTime;
			} else {
				GetComponent<UILabel> ().fontSize = 500;
				font_float = 500;
				second_timer += 1;
				notify = true;
				GetComponent<UILabel> ().gradientTop = new Color (1f, 0f, 0f);
				GetComponent<UILabel> ().gradientBottom = new Color (1f, 0f, 0f);
			}
		} 
		// takeSecond can push time below zero, but the value is clamped here before it is shown.
		if (time < 0) {
			time = 0;
		}

		if (notify) {
			font_float -= 200f * Time.deltaTime;
			// Going from 500 to 200 takes 1.5 s, and the fade starts after 0.5 s, when the size
			// passes below 400.
			if (font_float < 200) {
				font_float = 200;
				// notify stays true until both gradients equal the saved colours, so the fade goes
				// on after the font has stopped shrinking.
				notify = GetComponent<UILabel> ().gradientTop != color_top || GetComponent<UILabel> ().gradientBottom != color_bottom;
			}
			GetComponent<UILabel>().fontSize = Mathf.RoundToInt(font_float);

			//time to return font to normal color
			if (font_float < 400) {
				// Each channel moves toward its target at 0.5 per second and is clamped so it
				// cannot overshoot; a red of 1 fading to 0 takes 2 s. Alpha is left unchanged.
				Color col;
				col = GetComponent<UILabel> ().gradientTop;
				if (col.r < color_top.r) {
					col.r += 0.5f * Time.deltaTime;
					if (col.r > color_top.r) {
						col.r = color_top.r;
					}
				} else if (col.r > color_top.r) {
					col.r -= 0.5f * Time.deltaTime;
					if (col.r < color_top.r) {
						col.r = color_top.r;
					}
				}
				if (col.g < color_top.g) {
					col.g += 0.5f * Time.deltaTime;
					if (col.g > color_top.g) {
						col.g = color_top.g;
					}
				} else if (col.g > color_top.g) {
					col.g -= 0.5f * Time.deltaTime;
					if (col.g < color_top.g) {
						col.g = color_top.g;
					}
				}
				if (col.b < color_top.b) {
					col.b += 0.5f * Time.deltaTime;
					if (col.b > color_top.b) {
						col.b = color_top.b;
					}
				} else if (col.b > color_top.b) {
					col.b -= 0.5f * Time.deltaTime;
					if (col.b < color_top.b) {
						col.b = color_top.b;
					}
				}
				GetComponent<UILabel> ().gradientTop = col;
				col = GetComponent<UILabel> ().gradientBottom;
				if (col.r < color_bottom.r) {
					col.r += 0.5f * Time.deltaTime;
					if (col.r > color_bottom.r) {
						col.r = color_bottom.r;
					}
				} else if (col.r > color_bottom.r) {
					col.r -= 0.5f * Time.deltaTime;
					if (col.r < color_bottom.r) {
						col.r = color_bottom.r;
					}
				}
				if (col.g < color_bottom.g) {
					col.g += 0.5f * Time.deltaTime;
					if (col.g > color_bottom.g) {
						col.g = color_bottom.g;
					}
				} else if (col.g > color_bottom.g) {
					col.g -= 0.5f * Time.deltaTime;
					if (col.g < color_bottom.g) {
						col.g = color_bottom.g;
					}
				}
				if (col.b < color_bottom.b) {
					col.b += 0.5f * Time.deltaTime;
					if (col.b > color_bottom.b) {
						col.b = color_bottom.b;
					}
				} else if (col.b > color_bottom.b) {
					col.b -= 0.5f * Time.deltaTime;
					if (col.b < color_bottom.b) {
						col.b = color_bottom.b;
					}
				}
				GetComponent<UILabel> ().gradientBottom = col;
			}
		}

		// Display is rounded, so 59.6 seconds shows as "60".
		GetComponent<UILabel>().text = Mathf.RoundToInt(time).ToString();
	}

	/// <summary>
	/// Restores 60 seconds only; a pulse in progress and second_timer carry on.
	/// </summary>
	public void reset() {
		time = 60;
		GetComponent<UILabel>().text = time.ToString();
	}

	public float getTime() {
		return time;
	}

	public void addSecond() {
		GetComponent<UILabel> ().fontSize = 500;
		font_float = 500;
		time += 2;
		notify = true;
		GetComponent<UILabel> ().gradientTop = new Color (0, 1f, 0f);
		GetComponent<UILabel> ().gradientBottom = new Color (0, 1f, 0f);
	}

	public void takeSecond() {
		GetComponent<UILabel> ().fontSize = 500;
		font_float = 500;
		time -= 3;
		notify = true;
		GetComponent<UILabel> ().gradientTop = new Color (1f, 0, 0f);
		GetComponent<UILabel> ().gradientBottom = new Color (1f, 0, 0f);
	}
}
