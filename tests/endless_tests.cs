/*
 * Drives the endless scene through Host and Engine. It checks that the move counter rises from 0
 * and that a mix recolours at once. It also checks that a full board ends the game and saves its
 * results for hs-endless.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class endless_tests
{
    [Fact]
    public void each_settled_move_counts_up_and_a_mix_turns_the_kept_tile_its_new_colour_at_once()
    {
        play.start("endless");
        Assert.Equal("0", play.label("moves"));
        Input.keys.Add(KeyCode.UpArrow);
        // Only a single frame runs before Host.settle, so finding orange here shows that the
        // recolour happens immediately.
        Engine.Frame(Host.step);
        Assert.Contains(play.endless_orange, play.board<SpriteRenderer>().Select(sprite => sprite.color));
        Host.settle();
        tile top = play.board<tile>()[0];
        Assert.Equal(("orange", -1f), (top.getColor(), top.transform.position.x));
        Assert.Equal(("1", "2"), (play.label("moves"), play.label("multiplier")));
    }

    [Fact]
    public void a_full_board_ends_the_game_saves_it_and_shows_it_in_hs_endless()
    {
        play.start("endless");
        PlayerPrefs.SetInt("highscoreendless", 150);
        foreach (tile tile in play.board<tile>()) tile.setColor(play.colour["red"]);
        Host.command("up");
        // This wait counts toward totaltime, which is why the range below runs from 1.5 to 3
        // seconds.
        Host.command("wait 1");
        Assert.Equal("endless", Engine.scene);
        foreach (GameObject tile in GameObject.FindGameObjectsWithTag("tile")) tile.GetComponent<tile>().in_use = true;
        Host.command("left");
        Assert.Equal("hs-endless", Engine.scene);
        // The red match scored 100, below the saved 150, so the best stays 150 while the last
        // score becomes 100.
        Assert.Equal((150, 100, 1, 1), (PlayerPrefs.GetInt("highscoreendless"), PlayerPrefs.GetInt("lasthighscoreendless"), PlayerPrefs.GetInt("totalmoves"), PlayerPrefs.GetInt("maxmultiplier")));
        Assert.InRange(PlayerPrefs.GetFloat("totaltime"), 1.5f, 3f);
        Assert.Equal(new[] { "100", "150", "1", "1" }, new[] { play.label("fs"), play.label("hs"), play.label("tm"), play.label("mm") });
        Assert.EndsWith(" s", play.label("tt"));
    }
}
