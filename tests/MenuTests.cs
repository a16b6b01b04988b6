/*
 * Drives the menu panels through the console commands that GameTest.Do runs (click, dblclick,
 * slide, key, axis, hold and wait) and checks which panels are visible afterwards. The tests cover
 * the Back history, how the settings sliders map to volume and quality, how saved progress appears
 * in the level list, when the rate prompt shows and what its buttons lead to, and that every link
 * prints its address. Progress set through PlayerPrefs only takes effect after Restart, which
 * rebuilds the scene from the saved file.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartShowsTheMainMenuWithTheCarStoppedAndDeaf()
    {
        // A panel counts as on screen when its alpha is above zero, and at start only the main
        // menu passes that test.
        Assert.Equal(new[] { "P_MainMenu" }, Object.FindObjectsOfType<UIPanel>().Where(p => p.alpha > 0).Select(p => p.name));
        var start = Player.I.transform.position;
        // The axis and the held Up arrow both ask the car to go forward, yet it stays put because
        // the main menu leaves readUserInput off.
        Do("axis Vertical 1", "hold UpArrow", "wait 1");
        Assert.Equal(start, Player.I.transform.position);
        Assert.False(CarControl.I.readUserInput);
    }

    [Fact]
    public void MainMenuOpensEachPageAndBackReturnsAlongTheHistory()
    {
        Do("click P_MainMenu StartGame", "wait 1");
        Assert.True(Shown<P_Levels>() && !Shown<P_MainMenu>());
        Do("click P_Levels Back", "wait 1");
        Assert.True(Shown<P_MainMenu>() && !Shown<P_Levels>());

        Do("click P_MainMenu Options", "wait 1");
        Assert.True(Shown<PSettings>());
        // Settings are closed with the main menu's Back button, not a button on PSettings.
        Do("click P_MainMenu Back", "wait 1");
        Assert.True(Shown<P_MainMenu>() && !Shown<PSettings>());

        Do("click P_MainMenu Credits", "wait 1", "click P_Credits Back", "wait 1");
        Assert.True(Shown<P_MainMenu>() && !Shown<P_Credits>());

        // The tutorial pushes no history: Back with nothing to go back to leaves the screen as it is.
        Do("click P_MainMenu Tutorial", "wait 1", "click P_MainMenu Back", "wait 1");
        Assert.True(Shown<P_Tutorial>() && !Shown<P_MainMenu>());
        Do("click P_Tutorial Continue", "wait 1");
        Assert.True(Shown<P_MainMenu>() && !Shown<P_Tutorial>());
    }

    [Fact]
    public void SettingsSetVolumeAndQuality()
    {
        // The volume label shows the slider value as a whole percent, so 0.5 gives "50", while
        // AudioListener.volume takes the raw value.
        Do("click P_MainMenu Options", "slide _volumeSlider 0.5");
        Assert.Equal("50", Find<UILabel>("_volumeSliderLabel").text);
        Assert.Equal(0.5f, AudioListener.volume);

        // At zero the label reads Off instead of "0" and the volume title turns red.
        Do("slide _volumeSlider 0", "wait 1");
        Assert.Equal("Off", Find<UILabel>("_volumeSliderLabel").text);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(Color.red, Find<UILabel>("_volumeLabel").color);

        // Each pair maps a slider value to a quality level: 0 gives 0, 0.667 gives 2 and 1 gives
        // 3. The label counts from 1, so 0.667 shows "3".
        foreach (var step in new[] { (0f, 0), (0.667f, 2), (1f, 3) })
        {
            Do("slide _qualitySlider " + step.Item1);
            Assert.Equal((step.Item2 + 1).ToString(), Find<UILabel>("_qualitySliderLabel").text);
            Assert.Equal(step.Item2, QualitySettings.GetQualityLevel());
        }
    }

    [Fact]
    public void LevelListShowsSavedProgressAndLocks()
    {
        Assert.Equal(1, P_Levels.I.LevelUnlockedCnt);
        // CurrentLevelGui is the number of unlocked levels, and LevelStarsN is the number of stars
        // earned on level N. Both are written to the prefs file at once and read back by the
        // Restart below.
        PlayerPrefs.SetInt("CurrentLevelGui", 3);
        PlayerPrefs.SetInt("LevelStars1", 3);
        PlayerPrefs.SetInt("LevelStars2", 1);
        Restart();
        var screen = Do("click P_MainMenu StartGame", "wait 1", "show");

        // Earned stars use the sprite "Star copy" and the rest "StarGreyed". Level 3 is unlocked
        // but has no saved stars, so all of its stars are greyed, and level 4 is beyond the
        // unlocked count.
        Assert.Contains("Table/1: Label 1, Star1 Star copy, Star2 Star copy, Star3 Star copy", screen);
        Assert.Contains("Table/2: Label 2, Star1 Star copy, Star2 StarGreyed, Star3 StarGreyed", screen);
        Assert.Contains("Table/3: Label 3, Star1 StarGreyed", screen);
        Assert.Contains("Table/4: (locked), Star1 StarGreyed", screen);

        // A locked level takes no click.
        Do("click 4", "dblclick 4");
        // The current level is still 3, the value loaded from CurrentLevelGui, because neither the
        // click nor the double click on the locked level 4 changed it.
        Assert.Equal(3, P_Levels.I.CurrentLevelCnt);
        Assert.True(Shown<P_Levels>());
    }

    [Fact]
    public void LevelClickSelectsAndDoubleClickLoads()
    {
        PlayerPrefs.SetInt("CurrentLevelGui", 3);
        Restart();
        // A single click only selects level 2 and leaves the list on screen.
        Do("click P_MainMenu StartGame", "wait 1", "click 2", "wait 1");
        Assert.Equal(2, P_Levels.I.CurrentLevelCnt);
        Assert.True(Shown<P_Levels>() && !Shown<PHud>());

        Do("dblclick 2", "wait 1");
        Assert.True(Shown<PHud>() && !Shown<P_Levels>());
        // The double click loads level 2, which places the car at this start point.
        Assert.Equal(new Vector3(-36, 0, 0), Player.I.transform.position);
    }

    [Fact]
    public void RatePromptOnTheSixthLevelStarted()
    {
        // Five level starts bring no prompt within the following 2 s.
        for (var i = 0; i < 5; i++)
            Do("dblclick 1");
        Do("wait 2");
        Assert.False(Shown<P_RateUsScreen>());

        Do("dblclick 1", "wait 2");
        Assert.True(Shown<P_RateUsScreen>() && !Shown<PHud>());
        // While the prompt is up, the HUD is hidden and driving input is off. Choosing No restores
        // both.
        Assert.False(CarControl.I.readUserInput);
        Do("click P_RateUsScreen NoToRateApp", "wait 1");
        Assert.True(Shown<PHud>() && CarControl.I.readUserInput);

        // Escape on the frame that the prompt shows pauses the game behind it: Yes returns to the
        // pause menu, not to a frozen HUD.
        for (var i = 0; i < 5; i++)
            Do("dblclick 1");
        Do("dblclick 1", "wait 0.9667", "key Escape", "wait 0.1");
        // A time scale of 0 shows that the pause triggered by Escape took hold behind the prompt.
        Assert.True(Shown<P_RateUsScreen>() && Time.timeScale == 0);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=", Do("click P_RateUsScreen YesToRateApp"));
        Do("wait 1");
        Assert.True(Shown<P_PauseMenu>() && !Shown<PHud>());

        // Once rated, not again, after a restart too.
        Restart();
        // Restart keeps the prefs file, so the rated state is read back and six more starts still
        // bring no prompt.
        for (var i = 0; i < 6; i++)
            Do("dblclick 1");
        Do("wait 2");
        Assert.False(Shown<P_RateUsScreen>());
    }

    [Fact]
    public void EachLinkOpensItsAddress()
    {
        var clicks = new[] { "LinkManager ClickedMoreGames", "LinkManager Preloader", "LinkManager ClickedLogo", "LinkManager ClickedFaceBook",
            "LinkManager ClickedTwitter", "LinkManager Y8", "P_Levels ClickedBratalin", "P_LoadingScreen ClickedBratalin" };
        // Each click must print exactly one line holding an http or https address with no spaces,
        // and nothing else.
        foreach (var click in clicks)
            Assert.Matches("^Open URL: https?://[^ ]+\r?\n$", Do("click " + click));
    }
}
