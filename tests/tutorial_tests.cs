/*
 * Plays the tutorial board with sound effects on. The seed 5 tiles mix into orange, two orange
 * tiles match, and a full board returns to the menu rather than a score screen.
 */
using UnityEngine;
using Xunit;

public class tutorial_tests
{
    [Fact]
    public void the_practice_board_slides_mixes_and_matches_with_sounds_and_a_full_board_goes_to_the_menu()
    {
        play.start("tutorial");
        PlayerPrefs.SetInt("sfx", 1);
        Host.command("up");
        tile_t[] tiles = play.board<tile_t>();
        Assert.Equal(("orange", "tile b", 0.5f), (tiles[0].getColor(), tiles[0].GetComponent<SpriteRenderer>().sprite.name, tiles[0].transform.position.y));
        Assert.True(GameObject.Find("mix_sound").audio.isPlaying);
        Host.command("right");
        foreach (tile_t tile in play.board<tile_t>()) tile.setColor(play.colour["orange"]);
        Host.command("up");
        // The orange pair is removed and the move spawns one tile, leaving two.
        Assert.Equal(2, play.board<tile_t>().Length);
        Assert.True(GameObject.Find("match_sound").audio.isPlaying);
        foreach (GameObject tile in GameObject.FindGameObjectsWithTag("tile")) tile.GetComponent<tile_t>().in_use = true;
        Host.command("down");
        Assert.Equal("menu", Engine.scene);
    }
}
