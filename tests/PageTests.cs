/*
 * Exercises single pages by calling their members directly, or with short waits, and reading their
 * labels: hint text, HUD money figures, the post-game count, the round start countdown, the splash
 * screen with no loaders and the legacy menu's Play button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PageTests : GameTest
{
    [Fact]
    public void HintsPutANameInPlaceOfThePlaceholder()
    {
        var names = new[] { "Nick", "John", "Domm", "Harry", "Ana", "Jerry", "Carol", "Dave", "Bob", "Eric", "Gabby", "Hannah", "David" };
        PHints.I.ShowHints = true;
        var named = false;
        // Up to 20 seeds are tried, because a given seed may pick a hint that has no name in it.
        // Every hint shown must still have its #N# placeholder replaced.
        for (var seed = 0; seed < 20 && !named; seed++)
        {
            Random.seed = seed;
            PHints.I.ShowHintParked();
            var hint = Find<UILabel>("_hintLabel").text;
            Assert.DoesNotContain("#N#", hint);
            named = names.Any(hint.Contains);
            // Waits out the hint on screen before the next seed is tried.
            Do("wait 4.1");
        }
        Assert.True(named);
    }

    [Fact]
    public void HudShowsDamagesAndWhatIsLeftOfThisPark()
    {
        ScoreManager.I.Damages = 250;
        Assert.Equal("$250.00", Find<UILabel>("_damagesLabel").text);
        // This park is 1000 minus the damages, shown without a dollar sign, so 250 gives 750.00.
        // The loop checks that 1000 and 1200 both give 0.00 rather than a negative figure.
        Assert.Equal("750.00", Find<UILabel>("_thisParkLabel").text);
        foreach (var damages in new[] { 1000f, 1200f })
        {
            ScoreManager.I.Damages = damages;
            Assert.Equal("0.00", Find<UILabel>("_thisParkLabel").text);
        }
    }

    [Fact]
    public void PostGameCountsUpToTheFinalScoreWithBeeps()
    {
        ScoreManager.I.Cnt = 120;
        PPostGame.I.UpdateStats();
        var screen = Do("wait 12");
        Assert.Equal("120.00", Find<UILabel>("_postGameLabel").text);
        // Counting the pieces of the split finds how often the Money sound printed: exactly twice
        // while counting up to 120.
        Assert.Equal(2, screen.Split("Sound: Money").Length - 1);
        // The count has ended: nothing writes the label any more.
        Find<UILabel>("_postGameLabel").text = "";
        Do("wait 0.1");
        Assert.Equal("", Find<UILabel>("_postGameLabel").text);
    }

    [Fact]
    public void RoundStartCountsDownToGo()
    {
        PRoundStart.I.SetTime(3);
        Assert.Equal("3", Find<UILabel>("_startTimeLabel").text);
        // A time of 0 shows "Go!" instead of a digit.
        PRoundStart.I.SetTime(0);
        Assert.Equal("Go!", Find<UILabel>("_startTimeLabel").text);
    }

    [Fact]
    public void SplashShowsNoProgressWithoutLoaders()
    {
        Assert.Equal("0", Find<UILabel>("_mapThumbLabel").text);
        Assert.Equal(0f, Find<UISlider>("_vehiclesSlider").value);
        // With no loaders, the map count is 0, the vehicles slider is empty and the player label
        // is red.
        Assert.Equal(Color.red, Find<UILabel>("_playerLabel").color);
    }

    [Fact]
    public void LegacyMenuPlayShowsTheHudAndSettings()
    {
        Do("click PMenu Play", "wait 1");
        Assert.True(Shown<PHud>() && Shown<PSettings>() && !Shown<P_MainMenu>());
    }
}
