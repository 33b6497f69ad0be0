/*
 * Plays the moves scene, where a 100-move budget counts down on each settled move. It checks the
 * tertiary match refund and the end of the game at zero moves.
 */
using UnityEngine;
using Xunit;

public class moves_tests
{
    [Fact]
    public void each_settled_move_counts_down_from_100_and_a_tertiary_match_gives_a_move_back()
    {
        play.start("moves");
        Assert.Equal("100", play.label("moves"));
        foreach (tile_m tile in play.board<tile_m>()) tile.setColor(play.colour["pink"]);
        Host.command("up");
        // The pink match pays 500 at multiplier 1, and the move it costs is given back, so the
        // count stays at 100.
        Assert.Equal(("100", "500"), (play.label("moves"), play.label("score")));
        tile_m spawned = play.board<tile_m>()[0];
        Host.command("left");
        Assert.Equal("99", play.label("moves"));
        Assert.Equal(-2f, spawned.transform.position.x);
    }

    [Fact]
    public void the_game_ends_at_zero_moves_saves_it_and_shows_it_in_hs_moves()
    {
        play.start("moves");
        PlayerPrefs.SetInt("highscore", 50);
        moves_handler_m moves = play.find<moves_handler_m>("moves");
        // Ninety-eight calls leave two moves, which the up and the left below then spend.
        for (int i = 0; i < 98; i++) moves.deacrease();
        foreach (tile_m tile in play.board<tile_m>()) tile.setColor(play.colour["red"]);
        Host.command("up");
        Assert.Equal("moves", Engine.scene);
        Host.command("left");
        Assert.Equal("hs-moves", Engine.scene);
        // The red match's 100 beats the saved 50, so both records become 100.
        Assert.Equal((100, 100, 1), (PlayerPrefs.GetInt("highscore"), PlayerPrefs.GetInt("lasthighscore"), PlayerPrefs.GetInt("maxmultiplier")));
        Assert.InRange(PlayerPrefs.GetFloat("totaltime"), 0.5f, 2f);
        Assert.Equal(new[] { "100", "100", "1" }, new[] { play.label("fs"), play.label("hs"), play.label("mm") });
        Assert.EndsWith(" s", play.label("tt"));
    }
}
