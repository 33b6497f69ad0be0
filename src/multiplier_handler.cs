/*
 * Shows the score multiplier on the UILabel of the same object and animates each change. increase
 * raises it and decrease lowers it, never below 1; each change snaps the label to font size 500 in
 * green or red. Update then shrinks the font back to 200 and fades the gradient toward the colours
 * captured at Start. A decrease directly after an increase only clears last_increase, so one
 * decrease after an increase leaves the value unchanged.
 */
using UnityEngine;

public class multiplier_handler : MonoBehaviour 
{
    private int multiplier;
    /// <summary>
    /// Set by increase and cleared by every decrease. Example: at 3 right after an increase, the
    /// next decrease keeps 3 and the one after that gives 2.
    /// </summary>
    private bool last_increase;

    /// <summary>
    /// Keeps Update animating until both font size and gradient have returned.
    /// </summary>
    private bool notify;
    /// <summary>
    /// Font size kept as a float so small per-frame steps add up before being rounded for the
    /// label.
    /// </summary>
    private float font_float;

    /// <summary>
    /// Gradient colours read at Start; the fade always heads back to these.
    /// </summary>
    private Color color_top;
    private Color color_bottom;

	// Use this for initialization
	void Start () 
    {
        multiplier = 1;
        last_increase = false;
        color_top = GetComponent<UILabel>().gradientTop;
        color_bottom = GetComponent<UILabel>().gradientBottom;
        GetComponent<UILabel>().text = multiplier.ToString();
    }
	
	// Update is called once per frame
	void Update () 
    {
        if(notify)
        {
            // Uses scaled time: 500 down to 200 at 200 per second takes 1.5 seconds, and the
            // animation halts while Time.timeScale is 0.
            font_float -= 200f * Time.deltaTime;
            
            if(font_float < 200f)
            {
                font_float = 200f;
                notify = GetComponent<UILabel>().gradientTop != color_top || GetComponent<UILabel>().gradientBottom != color_bottom;
            }

            GetComponent<UILabel>().fontSize = Mathf.RoundToInt(font_float);

            // The colour only starts to fade back once the font is below 400, which is 0.5 seconds
            // in. Each channel then moves 0.5 per second toward the colour the label had at Start,
            // so a full change of 1 takes 2 seconds. notify stays set at 200 until the colour is back.
            if(font_float < 400f)
            {
                Color color_temp = GetComponent<UILabel>().gradientTop;

                if(color_temp.r < color_top.r)
                {
                    color_temp.r += 0.5f * Time.deltaTime;
                    if(color_temp.r > color_top.r) color_temp.r = color_top.r;
                }
                else if(color_temp.r > color_top.r)
                {
                    color_temp.r -= 0.5f * Time.deltaTime;
                    if(color_temp.r < color_top.r) color_temp.r = color_top.r;
                }

                if(color_temp.g < color_top.g)
                {
                    color_temp.g += 0.5f * Time.deltaTime;
                    if(color_temp.g > color_top.g) color_temp.g = color_top.g;
                }
                else if(color_temp.g > color_top.g)
                {
                    color_temp.g -= 0.5f * Time.deltaTime;
                    if(color_temp.g < color_top.g) color_temp.g = color_top.g;
                }

                if(color_temp.b < color_top.b)
                {
                    color_temp.b += 0.5f * Time.deltaTime;
                    if(color_temp.b > color_top.b) color_temp.b = color_top.b;
                }
                else if(color_temp.b > color_top.b)
                {
                    color_temp.b -= 0.5f * Time.deltaTime;
                    if(color_temp.b < color_top.b) color_temp.b = color_top.b;
                }

                GetComponent<UILabel>().gradientTop = color_temp;

                color_temp = GetComponent<UILabel>().gradientBottom;

                if(color_temp.r < color_bottom.r)
                {
                    color_temp.r += 0.5f * Time.deltaTime;
                    if(color_temp.r > color_bottom.r) color_temp.r = color_bottom.r;
                }
                else if(color_temp.r > color_bottom.r)
                {
                    color_temp.r -= 0.5f * Time.deltaTime;
                    if(color_temp.r < color_bottom.r) color_temp.r = color_bottom.r;
                }

                if(color_temp.g < color_bottom.g)
                {
                    color_temp.g += 0.5f * Time.deltaTime;
                    if(color_temp.g > color_bottom.g) color_temp.g = color_bottom.g;
                }
                else if(color_temp.g > color_bottom.g)
                {
                    color_temp.g -= 0.5f * Time.deltaTime;
                    if(color_temp.g < color_bottom.g) color_temp.g = color_bottom.g;
                }

                if(color_temp.b < color_bottom.b)
                {
                    color_temp.b += 0.5f * Time.deltaTime;
                    if(color_temp.b > color_bottom.b) color_temp.b = color_bottom.b;
                }
                else if(color_temp.b > color_bottom.b)
                {
                    color_temp.b -= 0.5f * Time.deltaTime;
                    if(color_temp.b < color_bottom.b) color_temp.b = color_bottom.b;
                }

                GetComponent<UILabel>().gradientBottom = color_temp;
                
            }
        }
	}

    /// <summary>
    /// There is no upper bound, and each call restarts the green flash even mid-animation.
    /// </summary>
    public void increase()
    {
        multiplier++;
        last_increase = true;

        GetComponent<UILabel>().fontSize = 500;
        font_float = 500;
        GetComponent<UILabel>().gradientTop = new Color(0f,1f,0f);
        GetComponent<UILabel>().gradientBottom = new Color(0f,1f,0f);

        notify = true;

        GetComponent<UILabel>().text = multiplier.ToString();
    }

    public void decrease()
    {
        // At 1 nothing changes, but the flag below is still cleared.
        if(multiplier > 1 && !last_increase)
        {
            multiplier--;

            GetComponent<UILabel>().fontSize = 500;
            font_float = 500;
            GetComponent<UILabel>().gradientTop = new Color(1f,0f,0f);
            GetComponent<UILabel>().gradientBottom = new Color(1f,0f,0f);

            notify = true;
        }

        last_increase = false;
        GetComponent<UILabel>().text = multiplier.ToString();
    }

    /// <summary>
    /// Sets the value back to 1 without starting a flash; an animation already running carries on.
    /// </summary>
    public void reset()
    {
        multiplier = 1;
        last_increase = false;
        GetComponent<UILabel>().text = multiplier.ToString();
    }

    public int getMultiplier()
    {
        return multiplier;
    }
}
