using UnityEngine;

/// <summary>
/// Goes to the menu on a click, but only after the scene has been open for more than 2 seconds, so
/// a leftover tap is ignored.
/// </summary>
public class menu_listener : MonoBehaviour 
{
    float timer;

	// Use this for initialization
	void Start () 
    {
        timer = 0f;
	}
	
	// Update is called once per frame
	void Update () 
    {
        timer += Time.unscaledDeltaTime;
	}

    //Unity makes sure this is always when your click is over this GameObject
    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();

        if(timer > 2f)
        {
            Application.LoadLevel("menu");
        }
    }
}
