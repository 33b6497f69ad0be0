/*
 * Plays the speed scene and checks its core rules. Moves slide tiles and spawn one, and a match
 * pays colour points times the multiplier and shifts the clock once the move settles. Mixes follow
 * the colour table and raise the multiplier, while a plain move lowers it. A pause blocks moves,
 * and both the timeout and a full board save results and load hs-speed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class speed_tests
{
    // Gives each tile on the board a different colour that neither matches nor mixes.
    private static void neutral()
    {
        string[] colours = { "green", "purple", "orange", "pink", "brown" };
        tile_s[] tiles = play.board<tile_s>();
        // Indexes the colour list by board position, so it serves boards of up to five tiles.
        for (int i = 0; i < tiles.Length; i++) tiles[i].setColor(play.colour[colours[i]]);
    }

    [Fact]
    public void arrow_keys_and_swipes_slide_the_tiles_and_each_move_spawns_a_tile()
    {
        play.start("speed");
        tile_s[] first = play.board<tile_s>();
        Host.command("left");
        // Left takes both starting tiles to x -2 and adds a third tile; the swipe right then takes
        // them to x 2 and adds a fourth.
        Assert.All(first, tile => Assert.Equal(-2f, tile.transform.position.x));
        Assert.Equal(3, play.board<tile_s>().Length);
        Host.command("swipe right");
        Assert.All(first, tile => Assert.Equal(2f, tile.transform.position.x));
        Assert.Equal(4, play.board<tile_s>().Length);
    }

    [Theory]
    [InlineData("red", 200, 2, 0f)]
    [InlineData("pink", 1000, 2, 2f)]
    [InlineData("brown", 50, 1, -3f)]
    public void a_match_pays_its_points_times_the_multiplier_when_the_move_settles(string colour, int score, int multiplier, float seconds)
    {
        play.start("speed");
        PlayerPrefs.SetInt("sfx", 1);
        play.find<multiplier_handler>("multiplier").increase();
        foreach (tile_s tile in play.board<tile_s>()) tile.setColor(play.colour[colour]);
        float time = play.find<time_handler>("time").getTime();
        Input.keys.Add(KeyCode.UpArrow);
        // Only one frame runs, so the score must still be 0; the points arrive at Host.settle.
        Engine.Frame(Host.step);
        Assert.Equal(0, play.find<score_handler>("score").getScore());
        Host.settle();
        Assert.Equal(score, play.find<score_handler>("score").getScore());
        Assert.Equal(multiplier.ToString(), play.label("multiplier"));
        Assert.InRange(play.find<time_handler>("time").getTime() - time, seconds - 1f, seconds);
        Assert.True(GameObject.Find("match_sound").audio.isPlaying);
        // The two matched tiles are gone and only the spawned one is left.
        Assert.Single(play.board<tile_s>());
    }

    // Seed 5's yellow tile stands still in row 0 while the red one slides up into it. A primary
    // standing tile gives the colour to the sliding one, a secondary one keeps it.
    [Theory]
    [InlineData("yellow", "red", "orange", "tile b")]
    [InlineData("orange", "red", "dark_orange", "tile c")]
    public void a_mix_follows_the_colour_table_in_either_order_and_raises_the_multiplier(string still, string sliding, string mixed, string sprite)
    {
        play.start("speed");
        PlayerPrefs.SetInt("sfx", 1);
        tile_s[] tiles = play.board<tile_s>();
        tiles[0].setColor(play.colour[still]);
        tiles[1].setColor(play.colour[sliding]);
        Host.command("up");
        tile_s top = play.board<tile_s>()[0];
        // x -1 is the column both tiles shared and y 0.5 is row 0; the second tile on the board is
        // the spawned one.
        Assert.Equal(new Vector3(-1f, 0.5f, -1f), top.transform.position);
        Assert.Equal(mixed, top.getColor());
        Assert.Equal(sprite, top.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("2", play.label("multiplier"));
        Assert.Equal(2, play.board<tile_s>().Length);
        Assert.True(GameObject.Find("mix_sound").audio.isPlaying);
    }

    [Fact]
    public void a_move_with_neither_match_nor_mix_lowers_the_multiplier_once_it_was_not_just_earned()
    {
        play.start("speed");
        play.find<multiplier_handler>("multiplier").increase();
        neutral();
        Host.command("up");
        // The multiplier is still 2 because it was raised just before this move, so it is not
        // lowered yet; the second plain move drops it to 1.
        Assert.Equal("2", play.label("multiplier"));
        neutral();
        Host.command("left");
        Assert.Equal("1", play.label("multiplier"));
        Assert.Equal("0", play.label("score"));
    }

    [Fact]
    public void a_paused_game_ignores_a_move()
    {
        play.start("speed");
        Host.command("click m_pause");
        Host.command("click m_pause");
        Vector3[] before = play.board<tile_s>().Select(tile => tile.transform.position).ToArray();
        Host.command("up");
        Host.command("swipe left");
        Assert.Equal(before, play.board<tile_s>().Select(tile => tile.transform.position).ToArray());
    }

    [Theory]
    [InlineData("timeout", 50, 100)]
    [InlineData("full board", 150, 150)]
    public void the_timeout_and_the_full_board_save_a_higher_score_and_load_hs_speed(string ending, int best, int saved_best)
    {
        play.start("speed");
        PlayerPrefs.SetInt("highscorespeed", best);
        // The red match scores 100 at multiplier 1. A saved best of 50 is replaced, while a saved
        // best of 150 is kept.
        foreach (tile_s tile in play.board<tile_s>()) tile.setColor(play.colour["red"]);
        Host.command("up");
        if (ending == "timeout")
        {
            Host.command("wait 61");
        }
        else
        {
            // Marking every tile in use makes the board full, so the down move ends the game.
            foreach (GameObject tile in GameObject.FindGameObjectsWithTag("tile")) tile.GetComponent<tile_s>().in_use = true;
            Host.command("down");
        }
        Assert.Equal("hs-speed", Engine.scene);
        Assert.Equal(saved_best, PlayerPrefs.GetInt("highscorespeed"));
        Assert.Equal(100, PlayerPrefs.GetInt("lasthighscorespeed"));
        Assert.Equal(1, PlayerPrefs.GetInt("totalmoves"));
        Assert.Equal(1, PlayerPrefs.GetInt("maxmultiplier"));
        Assert.Equal("100", play.label("fs"));
    }
}
