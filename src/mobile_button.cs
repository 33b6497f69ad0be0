using UnityEngine;

/// <summary>
/// Loads the mobile scene on a click.
/// </summary>
public class mobile_button : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    //Unity makes sure this is always when your click is over this GameObject
    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        Application.LoadLevel("mobile");
    }
}
