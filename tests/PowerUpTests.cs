/*
 * Triggers each power-up directly, through OnHit or the manager's RunPowerUps switch, then waits
 * in game time to check its effect and when it ends. The tests cover the parking beepers, the
 * bomb, hiding half of the cars, invulnerability and stopping all power-ups at once.
 */
using UnityEngine;
using Xunit;

public class PowerUpTests : GameTest
{
    [Fact]
    public void BeepersBeepWhereASensorIsNearAVehicle()
    {
        Do("dblclick 1");
        Assert.DoesNotContain("Sound: Beep", Do("wait 1"));
        // Beside the first vehicle, only the rear left sensor is near it.
        Player.I.transform.position = new Vector3(-47, 0, 21);
        // The beep plays at the sensor's own position, (-1, 0, -2) from the car's centre here.
        // Only that sensor's beeper sprite is filled.
        Assert.Contains("Sound: Beep at (-48.0, 0.0, 19.0)", Do("wait 1"));
        Assert.Equal(0f, Find<UISprite>("Beeper3").fillAmount);
        Assert.Equal(1f, Find<UISprite>("Beeper1").fillAmount);
    }

    [Fact]
    public void BombThrowsTheNearbyVehiclesAway()
    {
        Player.I.transform.position = new Vector3(-44, 0, 20);
        var far = GameObject.Find("Vehicle5").transform.position;
        PUBomb.I.OnHit();
        Do("wait 0.5");
        // From a car at x = -44, Vehicle1 is thrown further left and Vehicle2 further right, while
        // Vehicle5 is out of range and stays exactly where it was.
        Assert.True(GameObject.Find("Vehicle1").transform.position.x < -48);
        Assert.True(GameObject.Find("Vehicle2").transform.position.x > -40);
        Assert.Equal(far, GameObject.Find("Vehicle5").transform.position);
    }

    [Fact]
    public void HalfCarsHidesEverySecondCarFor30Seconds()
    {
        PUHalfCars.I.OnHit();
        Do("wait 29.5");
        // Half a second before the 30 s are up, only the even-numbered car of the three is still
        // hidden.
        Assert.True(GameObject.Find("Vehicle1") != null && GameObject.Find("Vehicle2") == null && GameObject.Find("Vehicle3") != null);
        Do("wait 1");
        Assert.NotNull(GameObject.Find("Vehicle2"));
    }

    [Fact]
    public void CollectingInvulnerableAgainKeepsItOnAndAddsWhatWasLeft()
    {
        PUInvulnerable.I.OnHit();
        Do("wait 4");
        PUInvulnerable.I.OnHit();
        Assert.True(PUInvulnerable.Invulnerable);
        // 10 s more, plus the 6 s that were left.
        Do("wait 12");
        Assert.True(PUInvulnerable.Invulnerable);
        Do("wait 9");
        Assert.False(PUInvulnerable.Invulnerable);
    }

    [Fact]
    public void StoppingThePowerUpsEndsEveryRunningOne()
    {
        PowerUpManager.I.RunPowerUps = true;
        PUInvulnerable.I.OnHit();
        PUHalfCars.I.OnHit();
        PowerUpManager.I.RunPowerUps = false;
        // Switching RunPowerUps off ends invulnerability, brings hidden cars back and hides the
        // beeper sprites at once, with no wait.
        Assert.False(PUInvulnerable.Invulnerable);
        Assert.NotNull(GameObject.Find("Vehicle2"));
        Assert.Equal(0f, Find<UISprite>("Beeper1").alpha);
    }
}
