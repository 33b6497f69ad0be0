/*
 * Checks the speed scene's labels. The multiplier never shows below 1, turns green when raised and
 * red when lowered. The score shows points times the multiplier, and the time label flashes and
 * then returns to its starting colours.
 */
using UnityEngine;
using Xunit;

public class hud_tests
{
    [Fact]
    public void the_labels_show_the_score_a_multiplier_of_at_least_one_and_a_flashing_countdown()
    {
        play.start("speed");
        multiplier_handler multiplier = play.find<multiplier_handler>("multiplier");
        multiplier.decrease();
        Assert.Equal("1", play.label("multiplier"));
        multiplier.increase();
        Assert.Equal(("2", new Color(0f, 1f, 0f)), (play.label("multiplier"), play.find<UILabel>("multiplier").gradientTop));
        multiplier.decrease();
        multiplier.decrease();
        Assert.Equal(("1", new Color(1f, 0f, 0f)), (play.label("multiplier"), play.find<UILabel>("multiplier").gradientTop));
        // 150 points at multiplier 2 give 300.
        play.find<score_handler>("score").increase(150, 2);
        Assert.Equal("300", play.label("score"));
        Host.command("wait 55");
        Assert.Equal("4", play.label("time"));
        Assert.InRange(play.find<UILabel>("time").gradientTop.g, 0f, 0.5f);
    }

    [Fact]
    public void the_time_label_fades_back_to_its_own_top_and_bottom_colours_after_a_flash()
    {
        play.start("speed");
        UILabel label = play.find<UILabel>("time");
        // The colours are read before the flash, so the check does not depend on their actual
        // values.
        Color top = label.gradientTop, bottom = label.gradientBottom;
        play.find<time_handler>("time").addSecond();
        Host.command("wait 2");
        Assert.Equal((top, bottom), (label.gradientTop, label.gradientBottom));
    }
}
