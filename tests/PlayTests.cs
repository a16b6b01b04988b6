/*
 * Plays levels through the console, where a double click on a level number loads it, axis, hold,
 * release and key drive the car, and wait moves game time on. The tests check where a level puts
 * the car, spot and arrow, how the countdown runs and stops, how pausing and leaving behave, and
 * which positions count as parked. They also check how stars and score follow the time left, and
 * how finishing a level saves and unlocks progress in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    string Park()
    {
        // Loads level 1, drives forward for 2 s, coasts for 1 s, brakes with Space for 1 s and
        // waits 1 s more. On level 1 this ends on the spot, and the text printed on the way is
        // returned.
        return Do("dblclick 1", "axis Vertical 1", "wait 2", "axis Vertical 0", "wait 1", "hold Space", "wait 1", "release Space", "wait 1");
    }

    /// <summary>
    /// The car's yaw in degrees: 0 along +z and 90 along +x. Adding 360 before the modulo keeps
    /// negative angles in 0..360, so a forward of (-1, 0, 0) gives atan2(-1, 0) = -90, which
    /// becomes 270.
    /// </summary>
    static float Heading { get { return (Mathf.Atan2(Player.I.transform.forward.x, Player.I.transform.forward.z) * Mathf.Rad2Deg + 360) % 360; } }

    [Fact]
    public void LoadingALevelPlacesCarSpotAndArrowAndShowsTheHud()
    {
        PlayerPrefs.SetInt("CurrentLevelGui", 8);
        Restart();
        // Health and the health bar are lowered first, so that the full bar after loading shows
        // the load reset both.
        Find<UISprite>("_healthBar").fillAmount = 0.4f;
        Player_Health.I.MPlayerHealth = 40;
        Do("dblclick 8", "wait 1");

        Assert.True(Shown<PHud>() && !Shown<P_MainMenu>());
        // Level 8 puts the car at z = 40 facing -z (heading 180), with the spot 20 units straight
        // ahead.
        Assert.Equal(new Vector3(12, 0, 40), Player.I.transform.position);
        Assert.Equal(180, Heading, 3);
        Assert.Equal(new Vector3(12, 0, 20), TargetSpot.I.transform.position);
        var arrow = LookAtTargetSpot.I.transform;
        Assert.True(Vector3.Angle(arrow.forward, TargetSpot.I.transform.position - arrow.position) < 1);
        Assert.Equal("0", Find<UILabel>("_scoreLabel").text);
        Assert.Equal(1f, Find<UISprite>("_healthBar").fillAmount);
        Assert.True(CarControl.I.readUserInput);
    }

    [Fact]
    public void CountdownRunsWhilePlayingAndStopsAtZero()
    {
        // Before any level starts the countdown is 0. One second into level 1 it reads 59, so it
        // starts at 60, while analyticsTimer counts up from 0.
        Do("wait 1");
        Assert.Equal(0f, MiniteCounter.I.timer);
        Do("dblclick 1", "wait 1");
        Assert.Equal(59f, MiniteCounter.I.timer, 1);
        Assert.Equal(1f, MiniteCounter.I.analyticsTimer, 1);
        // Sixty more seconds bring it to exactly 0 and no lower.
        Do("wait 60");
        Assert.Equal(0f, MiniteCounter.I.timer);
    }

    [Fact]
    public void ArrowKeysDriveTheCarAndSpaceStopsIt()
    {
        Do("dblclick 1", "hold UpArrow", "wait 1");
        Assert.InRange(Player.I.transform.position.z, 2, 4);
        Do("hold LeftArrow", "wait 1", "release LeftArrow", "release UpArrow");
        // Turning left from heading 0 wraps below 360, which is why Heading adds 360 and the range
        // sits at 270..350.
        Assert.InRange(Heading, 270, 350);
        Do("hold DownArrow", "wait 3");
        // Holding the Down arrow long enough makes the car move backwards relative to its own
        // forward direction.
        Assert.True(Vector3.Dot(Player.I.rigidbody.velocity, Player.I.transform.forward) < 0);
        Do("release DownArrow", "hold Space", "wait 1");
        // Holding Space stops the car completely, not just close to zero.
        Assert.Equal(0f, Player.I.rigidbody.velocity.magnitude);
    }

    [Fact]
    public void ParkingEndsTheLevelWithGradeStarsAndTheCountedScore()
    {
        Assert.Contains("Sound: YouParked", Park());
        Assert.True(Shown<P_ScoreScreen>() && !Shown<PHud>());
        Assert.Equal("Expert", Find<UILabel>("gradeText").text);
        Assert.Equal("Star copy", Find<UISprite>("star3").spriteName);
        // The score is computed before the 6 s wait, so the timer must not change after parking.
        // It is the time left times five, rounded and padded to three digits, so 54.2 s gives
        // "271".
        var score = Mathf.RoundToInt(MiniteCounter.I.timer * 5).ToString("000");
        Do("wait 6");
        Assert.Equal(score, GameObject.Find("MainMenu/Camera/P_ScoreScreen/Centre/Text/ScoreTitle/Score").GetComponent<UILabel>().text);

        // Finishing level 1 unlocks level 2, makes it current, saves the unlocked count and
        // records 3 stars for level 1.
        Assert.Equal(2, P_Levels.I.LevelUnlockedCnt);
        Assert.Equal(2, P_Levels.I.CurrentLevelCnt);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevelGui"));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelStars1"));
        Assert.False(CarControl.I.readUserInput);
    }

    [Fact]
    public void ScoreScreenContinueShowsTheLoadingScreenThenTheLevelList()
    {
        Park();
        // The loading screen is still up 2.5 s after Continue, and the level list follows within
        // another second.
        Do("click P_ScoreScreen Continue", "wait 2.5");
        Assert.True(Shown<P_LoadingScreen>() && !Shown<P_Levels>());
        Do("wait 1");
        Assert.True(Shown<P_Levels>());
    }

    [Fact]
    public void EscapePausesContinueResumesAndMainMenuLeaves()
    {
        Do("dblclick 1", "key Escape", "wait 1");
        Assert.True(Shown<P_PauseMenu>() && !Shown<PHud>());
        var timer = MiniteCounter.I.timer;
        Do("wait 1");
        // While paused, a second of game waiting leaves the countdown unchanged.
        Assert.Equal(timer, MiniteCounter.I.timer);

        Do("click P_PauseMenu Continue", "wait 1");
        Assert.True(Shown<PHud>() && !Shown<P_PauseMenu>());
        Assert.Equal(1f, Time.timeScale);

        Do("key Escape", "wait 1", "click P_PauseMenu MainMenu", "wait 1");
        Assert.True(Shown<P_MainMenu>() && !Shown<PHud>() && !Shown<P_PauseMenu>());
        Assert.Equal(1f, Time.timeScale);
        // Escape on the main menu does not open the pause menu.
        Do("key Escape", "wait 1");
        Assert.True(Shown<P_MainMenu>() && !Shown<P_PauseMenu>());
    }

    [Fact]
    public void MainMenuFromThePauseMenuStopsARollingCarFromParking()
    {
        // The car is still rolling when the Up arrow is released. Leaving for the main menu must
        // stop it before it can reach the spot, so no park sound plays, no score screen shows and
        // nothing unlocks.
        var screen = Do("dblclick 1", "wait 1", "hold UpArrow", "wait 2.1", "release UpArrow", "key Escape", "wait 0.5",
            "click P_PauseMenu MainMenu", "wait 2");
        Assert.True(Shown<P_MainMenu>() && !Shown<P_ScoreScreen>());
        Assert.DoesNotContain("Sound: YouParked", screen);
        Assert.Equal(1, P_Levels.I.LevelUnlockedCnt);
    }

    [Fact]
    public void StarsFollowTheTimeLeftAndItsFallBacks()
    {
        // Level 1 gives three stars above 40 s left and two from 20 s; level 10 sets neither, so 5 and 3 count.
        foreach (var (level, timeLeft, stars) in new[] { (1, 40.2f, 3), (1, 40f, 2), (1, 20f, 2), (1, 19.8f, 1), (10, 5.2f, 3), (10, 5f, 2), (10, 3f, 2), (10, 2.8f, 1) })
        {
            P_Levels.I.CurrentLevelCnt = level;
            MiniteCounter.I.timer = timeLeft;
            ScoreSystem.I.roundScore = 10;
            int got;
            // Stars come from strict comparisons with the time left. On level 1, 40.2 s is above
            // 40 and earns three stars, exactly 40 s earns two, 20 s earns two and 19.8 s earns
            // one. The score adds five points per second left, so 10 + 40.2 × 5 gives 211.
            ScoreSystem.I.ScoreWorkOut(out got);
            Assert.Equal(stars, got);
            Assert.Equal(Mathf.RoundToInt(10 + timeLeft * 5), ScoreSystem.I.roundScore);
        }
    }

    [Fact]
    public void OnlyTheHighestLevelUnlocksTheNextAndTheLastWrapsToTheFirst()
    {
        PlayerPrefs.SetInt("CurrentLevelGui", 3);
        Restart();
        Do("dblclick 1");
        // Finishing level 1 while three levels are unlocked leaves the unlocked count at 3. Only
        // finishing level 3, the highest unlocked, raises it to 4 and saves it.
        GameManager.I.OnPark();
        Assert.Equal(3, P_Levels.I.LevelUnlockedCnt);
        Do("dblclick 3");
        GameManager.I.OnPark();
        Assert.Equal(4, P_Levels.I.LevelUnlockedCnt);
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevelGui"));

        PlayerPrefs.SetInt("CurrentLevelGui", 12);
        Restart();
        Do("dblclick 12");
        GameManager.I.OnPark();
        // Finishing level 12 wraps the current level to 1 but saves 13, one more than the unlocked
        // count. After a restart, that 13 comes back as current level 12.
        Assert.Equal(1, P_Levels.I.CurrentLevelCnt);
        Assert.Equal(12, P_Levels.I.LevelUnlockedCnt);
        Assert.Equal(13, PlayerPrefs.GetInt("CurrentLevelGui"));
        Restart();
        Assert.Equal(12, P_Levels.I.CurrentLevelCnt);
    }

    [Fact]
    public void ParkingNeedsTheCarNearStraightEitherWayAndSlow()
    {
        Do("dblclick 1", "wait 1");
        var spot = TargetSpot.I.transform.position;
        // Each case is (offset along x, heading, speed, parks). An offset of 7 parks and 8 does
        // not; a heading of 20 fails while 170 parks reversed; a speed of 1.5 is too fast.
        foreach (var (aside, heading, speed, parks) in new[] { (8f, 0f, 0f, false), (7f, 0f, 0f, true), (0f, 20f, 0f, false), (0f, 170f, 0f, true), (0f, 0f, 1.5f, false) })
        {
            // ParkingChecker disables itself once the car counts as parked, so each case
            // re-enables it and reads the flag after one 0.02 s step.
            ParkingChecker.I.enabled = true;
            Player.I.transform.position = spot + new Vector3(aside, 0, 0);
            Player.I.transform.rotation = Quaternion.Euler(0, heading, 0);
            Player.I.rigidbody.velocity = Player.I.transform.forward * speed;
            Do("wait 0.02");
            Assert.Equal(parks, !ParkingChecker.I.enabled);
        }
    }
}
