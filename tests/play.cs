using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class play
{
    // The colours as tile_s, tile_m and tile_t name them.
    public static readonly Dictionary<string, Color> colour = new Dictionary<string, Color>
    {
        ["red"] = new Color(1f, 0f, 0f), ["yellow"] = new Color(1f, 1f, 0f), ["green"] = new Color(0.1f, 1f, 0.1f),
        ["orange"] = new Color(1f, 0.6f, 0f), ["purple"] = new Color(0.8f, 0f, 1f), ["pink"] = new Color(1f, 0f, 0.8f),
        ["brown"] = new Color(0.8f, 0.5f, 0.2f),
    };

    // tile and random_colour name (1, 0.7, 0) orange.
    public static readonly Color endless_orange = new Color(1f, 0.7f, 0f);

    // Fresh prefs, a seeded Random and the scene as the example host builds it. Seed 5 starts a
    // board with a yellow tile in column 1, row 1 and a red one below it in row 3.
    public static void start(string scene, int seed = 5)
    {
        PlayerPrefs.DeleteAll();
        Random.InitState(seed);
        Host.start(scene);
    }

    public static T find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static string label(string name) => find<UILabel>(name).text;

    // The tiles on the board, top to bottom, then left to right.
    public static T[] board<T>() => GameObject.FindGameObjectsWithTag("tile").Where(o => o.transform.position.x < 10f)
        .OrderByDescending(o => o.transform.position.y).ThenBy(o => o.transform.position.x).Select(o => o.GetComponent<T>()).ToArray();
}
