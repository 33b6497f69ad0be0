using UnityEngine;

/// <summary>
/// Menu button that needs two taps: the first arms it for two seconds and the second within that
/// time goes to the menu.
/// </summary>
public class menu_button : MonoBehaviour 
{
    private float tap_timer;

	// Use this for initialization
	void Start () 
    {
        tap_timer = 0;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(tap_timer > 0)
        {
            // Uses unscaled time so the countdown still runs while the game is paused with
            // timeScale at 0.
            tap_timer -= (1.0f * Time.unscaledDeltaTime);
            if(tap_timer < 0) tap_timer = 0;
            // As the timer runs down the sprite fades from a green tint back to white.
            GetComponent<SpriteRenderer>().color = new Color(1f - (tap_timer/2.0f),1f,1f - (tap_timer/2.0f));
        }
	}

    //Unity makes sure this is always when your click is over this GameObject
    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        
        if(tap_timer > 0)
        {
            // The timescale is put back to 1 here because a pause may have set it to 0 and the
            // menu scene would inherit it.
            Time.timeScale = 1f;
            Application.LoadLevel("menu");
        }
        else
        {
            tap_timer = 2.0f;
        }
    }
}
