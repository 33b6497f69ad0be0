// The example host does the engine's part and no more: it builds each scene's objects, runs frames,
// feeds a player's commands and prints what the player would see. No rule of the game lives here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// All of the host's state is static. Each start clears the scene objects and the sound tally, then
/// loads a scene. Later calls to command and show act on whatever start built.
/// </summary>
public static class Host
{
    // The build order, so that loadedLevel and LoadLevel(int) work.
    public static readonly string[] levels = { "menu", "speed", "moves", "endless", "tutorial", "hs-speed", "hs-moves", "hs-endless", "mobile" };
    /// <summary>
    /// This is one frame at 60 frames per second. Every Frame call uses it, so "wait 1" runs about
    /// sixty frames; the exact count depends on float rounding in the subtraction.
    /// </summary>
    public const float step = 1f / 60f;
    /// <summary>
    /// Holds the play count of each AudioSource as of the last show. A sound is printed only when
    /// its count has risen since then.
    /// </summary>
    private static readonly Dictionary<AudioSource, int> heard = new Dictionary<AudioSource, int>();

    /// <summary>
    /// The first argument names the scene and the second seeds Random. Each input line is echoed
    /// after "&gt; " and followed by the new state, until input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        if (args.Length > 1) UnityEngine.Random.InitState(int.Parse(args[1]));
        start(args.Length > 0 ? args[0] : "menu");
        Console.Write(show());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            command(line.Trim());
            Console.Write(show());
        }
    }

    public static void start(string scene)
    {
        Engine.objects.Clear();
        heard.Clear();
        // Resets the time scale to 1 so that frames advance when a scene starts.
        Time.timeScale = 1f;
        Application.platform = RuntimePlatform.WindowsPlayer;
        // With 800 pixels, master's move threshold is 800 / 12 ≈ 66.7 and a swipe travels 800 / 4
        // = 200, so every swipe clears the threshold.
        Screen.height = 800;
        // Engine.levels and Engine.build must be set before Load, because loading a scene calls
        // build to create its objects.
        Engine.levels = levels;
        Engine.build = build;
        Engine.Load(scene);
        // Settling here means the first show already sees the starting tiles in place.
        settle();
    }

    // up, down, left, right, swipe DIRECTION, click NAME or wait SECONDS; then frames until the
    // board has settled.
    public static void command(string line)
    {
        // A limit of two keeps the rest of the line as one argument, so "click Main Camera" looks
        // up a name that contains a space.
        string[] words = line.Split(' ', 2);
        switch (words[0])
        {
            case "up": case "down": case "left": case "right":
                // The platform goes back to Windows because a swipe leaves it on Android, and
                // master reads arrow keys only on Windows platforms.
                Application.platform = RuntimePlatform.WindowsPlayer;
                // Builds the key name from the command, so "up" becomes "Up" + "Arrow", which is
                // UpArrow.
                Input.keys.Add(Enum.Parse<KeyCode>(char.ToUpper(line[0]) + line.Substring(1) + "Arrow"));
                Engine.Frame(step);
                break;
            case "swipe":
                swipe(words[1]);
                break;
            case "click":
                // An unknown name does nothing because of the null check.
                GameObject.Find(words[1])?.SendMessage("OnClick");
                break;
            case "wait":
                // For "wait 0.5" this runs about thirty frames; zero or a negative time runs none.
                for (float time = float.Parse(words[1]); time > 0f; time -= step) Engine.Frame(step);
                break;
            default:
                Console.WriteLine("commands: up, down, left, right, swipe DIRECTION, click NAME, wait SECONDS");
                break;
        }
        // Every command settles afterwards, including an unknown one.
        settle();
    }

    // A finger goes down, moves a quarter of the screen and lifts, one frame each.
    private static void swipe(string direction)
    {
        Application.platform = RuntimePlatform.Android;
        float far = Screen.height / 4f;
        Vector2 from = new Vector2(240f, 400f);
        // For "left", the finger goes from (240, 400) to (40, 400). Any other word leaves it at
        // (240, 400), so nothing moves.
        Vector2 to = new Vector2(from.x + (direction == "left" ? -far : direction == "right" ? far : 0f), from.y + (direction == "down" ? -far : direction == "up" ? far : 0f));
        // Began sets master's touch_down, Moved compares the finger against it, and Ended lets go.
        foreach ((Vector2 position, TouchPhase phase) in new[] { (from, TouchPhase.Began), (to, TouchPhase.Moved), (to, TouchPhase.Ended) })
        {
            Input.touches.Add(new Touch { position = position, phase = phase });
            Engine.Frame(step);
        }
    }

    // Runs frames until the tiles have looked the same for ten frames.
    public static void settle()
    {
        string last = null;
        // The 600-frame cap (ten seconds at step) returns even if the tiles never stop changing.
        for (int same = 0, frames = 0; same < 10 && frames < 600; frames++)
        {
            Engine.Frame(step);
            // The snapshot records position, scale and colour for each tile, so movement, growth
            // or a colour change all count as a change.
            string now = string.Join(";", GameObject.FindGameObjectsWithTag("tile").Select(o => o.transform.position.x + "," + o.transform.position.y + "," + o.transform.localScale.x + "," + hex(o.GetComponent<SpriteRenderer>().color)));
            // Any change resets the count to zero.
            same = now == last ? same + 1 : 0;
            last = now;
        }
    }

    // The scene, the colour on each board cell (. when empty), the camera, the tinted sprites, the
    // labels and the sounds started.
    public static string show()
    {
        StringBuilder text = new StringBuilder("scene: " + Engine.scene + "\n");
        GameObject[] tiles = GameObject.FindGameObjectsWithTag("tile");
        // Row r is y = 0.5 − r and column c is x = c − 2, matching master's grid vectors; row 0,
        // column 0 is (−2, 0.5). Parked tiles at x = 20 fall in no cell.
        for (int row = 0; row < 5 && tiles.Length > 0; row++)
        {
            for (int col = 0; col < 5; col++)
            {
                // When two tiles share a cell, the one with the smaller z is chosen. During a mix,
                // master pushes the disappearing tile 0.1 further back in z.
                GameObject tile = tiles.Where(o => Math.Abs(o.transform.position.x - (col - 2f)) < 0.01f && Math.Abs(o.transform.position.y - (0.5f - row)) < 0.01f).OrderBy(o => o.transform.position.z).FirstOrDefault();
                text.Append(tile == null ? "   .   " : " " + hex(tile.GetComponent<SpriteRenderer>().color));
            }
            text.Append('\n');
        }
        GameObject camera = GameObject.Find("Main Camera");
        if (camera != null) text.Append("camera: " + camera.transform.position.x + ", " + camera.transform.position.y + "\n");
        // Lists non-tile sprites whose colour is not white; alpha is ignored.
        string tinted = string.Join(", ", Engine.objects.Where(o => o.tag != "tile" && o.GetComponent<SpriteRenderer>() != null && hex(o.GetComponent<SpriteRenderer>().color) != "FFFFFF").Select(o => o.name + " " + hex(o.GetComponent<SpriteRenderer>().color)));
        if (tinted != "") text.Append("tinted: " + tinted + "\n");
        foreach (GameObject o in Engine.objects.Where(o => o.GetComponent<UILabel>() != null))
        {
            text.Append(o.name + ": " + o.GetComponent<UILabel>().text + "\n");
        }
        foreach (AudioSource source in Engine.objects.Select(o => o.audio).Where(a => a != null))
        {
            // A source seen for the first time counts from zero, so any play it has already made
            // is printed.
            if (source.plays > heard.GetValueOrDefault(source)) text.Append("sound: " + source.gameObject.name + "\n");
            heard[source] = source.plays;
        }
        return text.ToString();
    }

    /// <summary>
    /// Each channel is rounded to 0–255 and written as two hex digits, so (0.2, 0.6, 0.2) gives 51,
    /// 153, 51, which is "339933".
    /// </summary>
    private static string hex(Color color) => $"{(int)Math.Round(color.r * 255):X2}{(int)Math.Round(color.g * 255):X2}{(int)Math.Round(color.b * 255):X2}";

    // Kept objects stay as they are, so a scene does not make them again.
    private static GameObject make(string name, params Type[] types) => GameObject.Find(name) ?? new GameObject(name, types);

    private static void buttons(params Type[] scripts)
    {
        foreach (Type script in scripts) make(script.Name, typeof(SpriteRenderer), script);
    }

    private static void label(string name, params Type[] scripts)
    {
        // Prepend puts UILabel first, ahead of any handler scripts.
        UILabel label = make(name, scripts.Prepend(typeof(UILabel)).ToArray()).GetComponent<UILabel>();
        label.text = "0";
        label.fontSize = 200;
        label.gradientTop = new Color(0.5f, 1f, 0.5f);
        label.gradientBottom = new Color(0.2f, 0.6f, 0.2f);
    }

    // The tiles come first, so that they start before the board controller places any of them.
    private static void board(Type tile, Type controller, string counter, Type counter_script)
    {
        // There are 25 tiles, one per cell of the 5×5 board. Each is parked off the board at x =
        // 20 until master places it.
        for (int i = 0; i < 25; i++)
        {
            GameObject piece = make("tile " + i, typeof(SpriteRenderer), tile);
            piece.tag = "tile";
            piece.transform.position = new Vector3(20f, 0f, -1f);
        }
        make("mix_sound", typeof(AudioSource), typeof(sound_effect));
        make("match_sound", typeof(AudioSource), typeof(sound_effect));
        make("m_pause", typeof(SpriteRenderer), typeof(pause_button));
        buttons(typeof(restart_button), typeof(menu_button));
        // A null counter, as in the tutorial, leaves out all three labels.
        if (counter != null)
        {
            label("score", typeof(score_handler));
            label("multiplier", typeof(multiplier_handler));
            label(counter, counter_script);
        }
        // The controller is made last because master's Start looks up "multiplier", "score",
        // "moves" and "m_pause", which must already exist.
        make("background", controller);
    }

    private static void results(Type script, params string[] labels)
    {
        // These labels get no script, only the text settings.
        foreach (string name in labels) label(name);
        make(script.Name, script);
        buttons(typeof(menu_listener));
    }

    private static void build(string scene)
    {
        // Every scene asks for these two; make reuses them if they already exist.
        make("ui_sound", typeof(AudioSource), typeof(sound_effect));
        make("sound_source", typeof(AudioSource), typeof(sound_source));
        switch (scene)
        {
            case "menu":
                make("Main Camera").transform.position = new Vector3(0f, 0f, -10f);
                for (int i = 0; i < 5; i++)
                {
                    // The five decor sprites sit at y = −10, −5, 0, 5 and 10.
                    make("decor " + i, typeof(SpriteRenderer), typeof(random_colour), typeof(scroll_menu)).transform.position = new Vector3(-3f, 5f * i - 10f, 1f);
                }
                buttons(typeof(speed_button), typeof(moves_button), typeof(mobile_button), typeof(options_button), typeof(tomenu_button), typeof(music_toggle), typeof(sfx_toggle));
                make("m_tog", typeof(SpriteRenderer));
                make("s_tog", typeof(SpriteRenderer));
                break;
            case "speed":
                board(typeof(tile_s), typeof(master_s), "time", typeof(time_handler));
                break;
            case "moves":
                board(typeof(tile_m), typeof(master_m), "moves", typeof(moves_handler_m));
                break;
            case "endless":
                board(typeof(tile), typeof(master), "moves", typeof(moves_handler));
                break;
            case "tutorial":
                // The tutorial passes no counter, so it has no score, multiplier or counter
                // labels.
                board(typeof(tile_t), typeof(tutorial), null, null);
                break;
            case "hs-speed":
                results(typeof(score_speed), "fs", "hs", "tt", "mm");
                break;
            case "hs-moves":
                results(typeof(score_moves), "fs", "hs", "tt", "mm");
                break;
            case "hs-endless":
                results(typeof(score_endless), "fs", "hs", "tt", "mm", "tm");
                // Only the endless results scene adds a decor sprite.
                make("decor", typeof(SpriteRenderer), typeof(random_colour_endless));
                break;
            case "mobile":
                // The mobile scene has only buttons, including one back to the menu.
                buttons(typeof(open_app_store), typeof(open_google_play), typeof(menu_button));
                break;
        }
    }
}
