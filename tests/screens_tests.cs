/*
 * Covers the screens around play: the hs-speed summary and the menu's scene buttons, options view
 * and drifting decor. It also covers the music and sound toggles, the in-game buttons that need a
 * second tap, and the mobile store buttons. Each check starts a scene through Host, sends clicks
 * and waits as commands, and reads back scene names, positions, colours and PlayerPrefs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class screens_tests
{
    private static readonly Color on = new Color(0f, 1f, 0f), off = new Color(1f, 0f, 0f);

    [Fact]
    public void hs_speed_shows_the_saved_game_and_a_click_after_two_seconds_goes_to_the_menu()
    {
        PlayerPrefs.SetInt("lasthighscorespeed", 700);
        PlayerPrefs.SetInt("highscorespeed", 900);
        PlayerPrefs.SetInt("totalmoves", 31);
        PlayerPrefs.SetInt("maxmultiplier", 4);
        Host.start("hs-speed");
        // In this scene the tt label shows totalmoves, 31 here.
        Assert.Equal(new[] { "700", "900", "31", "4" }, new[] { play.label("fs"), play.label("hs"), play.label("tt"), play.label("mm") });
        // Clicks within the first two seconds are ignored, so the scene stays on hs-speed.
        Host.command("click menu_listener");
        Assert.Equal("hs-speed", Engine.scene);
        Host.command("wait 2");
        Host.command("click menu_listener");
        Assert.Equal("menu", Engine.scene);
    }

    [Fact]
    public void the_menu_loads_the_modes_moves_the_view_to_options_and_back_and_drifts_its_decor()
    {
        // Each mode button is tried from a freshly started menu, since a click leaves the menu
        // scene.
        foreach ((string button, string scene) in new[] { ("speed_button", "speed"), ("moves_button", "moves"), ("mobile_button", "mobile") })
        {
            play.start("menu");
            Host.command("click " + button);
            Assert.Equal(scene, Engine.scene);
        }
        play.start("menu");
        string[] view = { "Main Camera", "sound_source", "ui_sound" };
        Host.command("click options_button");
        // The camera and both sound objects move to x 10 and back to 0, keeping z at -10.
        Assert.All(view, name => Assert.Equal(new Vector3(10f, 0f, -10f), GameObject.Find(name).transform.position));
        Host.command("click tomenu_button");
        Assert.All(view, name => Assert.Equal(new Vector3(0f, 0f, -10f), GameObject.Find(name).transform.position));
        Assert.NotEqual(new Color(1f, 1f, 1f), play.find<SpriteRenderer>("decor 0").color);
        // After 12 seconds, each decor piece has drifted into its own expected height band.
        Host.command("wait 12");
        Assert.InRange(GameObject.Find("decor 0").transform.position.y, -7f, -6f);
        Assert.InRange(GameObject.Find("decor 4").transform.position.y, -13.2f, -12f);
    }

    [Fact]
    public void the_toggles_flip_their_prefs_colours_and_sounds_and_the_sound_objects_are_kept()
    {
        // Prefs are reset by hand here rather than by play.start. This lets music be set on before
        // the menu loads, while sfx stays unset and reads as off.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("music", 1);
        Host.start("menu");
        AudioSource music = GameObject.Find("sound_source").audio, click = GameObject.Find("ui_sound").audio;
        Assert.True(music.isPlaying);
        Assert.Equal(on, play.find<SpriteRenderer>("m_tog").color);
        Host.command("click music_toggle");
        Assert.Equal((0, off, false), (PlayerPrefs.GetInt("music"), play.find<SpriteRenderer>("m_tog").color, music.isPlaying));
        Host.command("click music_toggle");
        Assert.Equal((1, on, true), (PlayerPrefs.GetInt("music"), play.find<SpriteRenderer>("m_tog").color, music.isPlaying));
        Assert.Equal(0, click.plays);
        Host.command("click sfx_toggle");
        // Turning sfx on plays the click once; turning it off plays none, so the count stays at 1.
        Assert.Equal((1, on, 1), (PlayerPrefs.GetInt("sfx"), play.find<SpriteRenderer>("s_tog").color, click.plays));
        Host.command("click sfx_toggle");
        Assert.Equal((0, off, 1), (PlayerPrefs.GetInt("sfx"), play.find<SpriteRenderer>("s_tog").color, click.plays));
        Host.command("click speed_button");
        // The same AudioSource objects survive the move to the speed scene.
        Assert.Same(music, GameObject.Find("sound_source").audio);
        Assert.Same(click, GameObject.Find("ui_sound").audio);
    }

    [Fact]
    public void the_game_buttons_act_only_on_a_second_tap_within_two_seconds()
    {
        play.start("speed");
        pause_button pause = play.find<pause_button>("m_pause");
        Host.command("click m_pause");
        // The two-second wait lets the first tap lapse. The next click then only arms the button
        // again, and the third one pauses.
        Host.command("wait 2");
        Host.command("click m_pause");
        Assert.False(pause.paused);
        Host.command("click m_pause");
        Assert.Equal((true, 0f), (pause.paused, Time.timeScale));
        GameObject board = GameObject.Find("background");
        Host.command("click restart_button");
        // The first restart click only arms the button. The second reloads the scene, giving a new
        // background object and a timeScale of 1 again.
        Assert.Same(board, GameObject.Find("background"));
        Host.command("click restart_button");
        Assert.NotSame(board, GameObject.Find("background"));
        Assert.Equal(("speed", 1f), (Engine.scene, Time.timeScale));
        Host.command("click menu_button");
        Assert.Equal("speed", Engine.scene);
        Host.command("click menu_button");
        Assert.Equal("menu", Engine.scene);
    }

    [Fact]
    public void the_store_buttons_ask_the_page_to_open_the_stores()
    {
        play.start("mobile");
        TextWriter console = Console.Out;
        StringWriter page = new StringWriter();
        // The page requests are written to the console, so its output is captured and restored
        // before the assertions run.
        Console.SetOut(page);
        Host.command("click open_app_store");
        Host.command("click open_google_play");
        Console.SetOut(console);
        Assert.Contains("page runs: window.open('https://itunes.apple.com/", page.ToString());
        Assert.Contains("page runs: window.open('https://play.google.com/store/", page.ToString());
    }
}
