/*
 * Checks the scene's moving props and a few helpers in the built scene: the ambulance light, the
 * rotor, mines, how vehicles are reset when a level loads, losing at zero health,
 * GameManager.FromInt's list of set bits, PerT's real-time clock and the ad calls.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
    [Fact]
    public void AmbulanceLightSwapsSidesEveryHalfSecond()
    {
        var light = GameObject.Find("AmbulanceLight").transform;
        var x = light.localPosition.x;
        Do("wait 0.5");
        // Every half second the light's local x flips sign, and two flips bring it back to where
        // it started.
        Assert.Equal(-x, light.localPosition.x);
        Do("wait 0.5");
        Assert.Equal(x, light.localPosition.x);
    }

    [Fact]
    public void RotorTurns750DegreesASecond()
    {
        var rotor = GameObject.Find("Rotor").transform;
        var forward = rotor.forward;
        Do("wait 0.1");
        // At 750 degrees a second, 0.1 s turns the rotor 75 degrees, checked to whole degrees.
        Assert.Equal(75, Vector3.Angle(forward, rotor.forward), 0);
    }

    [Fact]
    public void AMineStaysOnTheFloorAndExplodesUnderTheCar()
    {
        var mine = GameObject.Find("Mine1").transform;
        Assert.Equal(new Vector3(-16, 0, 10), mine.position);
        Player.I.transform.position = new Vector3(-16, 0, 9);
        Do("wait 0.1");
        // A car one unit from the mine sets it off: the mine moves out to (1000, 1000, 1000) and
        // the explosion appears where the mine was.
        Assert.Equal(new Vector3(1000, 1000, 1000), mine.position);
        Assert.Equal(new Vector3(-16, 0, 10), GameObject.Find("Explosion(Clone)").transform.position);
    }

    [Fact]
    public void LoadingALevelPutsTheVehiclesBack()
    {
        var van = GameObject.Find("Vehicle2");
        var start = van.transform.position;
        van.transform.position += new Vector3(5, 2, 0);
        van.GetComponent<Rigidbody>().velocity = Vector3.up;
        van.SetActive(false);
        Do("dblclick 1");
        Assert.True(van.activeSelf);
        // Loading a level makes the vehicle active again, restores its start position and clears
        // its velocity.
        Assert.Equal(start, van.transform.position);
        Assert.Equal(Vector3.zero, van.GetComponent<Rigidbody>().velocity);

        // A restart's new scene leaves none of the old scene's vehicles in the list.
        Restart();
        // Cnt must equal the number of VehicleHealth objects in the new scene, so no entries from
        // the old scene are left in the list.
        Assert.Equal(Object.FindObjectsOfType<VehicleHealth>().Length, VehicleHealth.Cnt);
    }

    [Fact]
    public void HealthAtZeroLosesTheGame()
    {
        Win_Lose_Condition.I.Damage(60);
        Assert.DoesNotContain("Lost Game", Log.ToString());
        Win_Lose_Condition.I.Health(60);
        // Damage(60) leaves 40 health and no loss, and Health(60) also takes away 60, giving -20
        // and the lost-game log line. Health therefore started at 100.
        Assert.Equal(-20, Win_Lose_Condition.I.health);
        Assert.Contains("Lost Game", Log.ToString());
    }

    [Fact]
    public void FromIntListsTheSetBits()
    {
        // 10 is binary 1010, so bits 1 and 3 are set. 0 has no set bits, and -1 has all 32 bits
        // set, so the last one listed is 31.
        Assert.Equal(new[] { 1, 3 }, GameManager.I.FromInt(10));
        Assert.Empty(GameManager.I.FromInt(0));
        Assert.Equal(31, GameManager.I.FromInt(-1).Last());
    }

    [Fact]
    public void PerTKeepsRealTimeWhilePaused()
    {
        // With the time scale at 0, PerT must still advance with the wall clock. Time is in
        // milliseconds and TimeSec in seconds, so a 30 ms sleep adds at least 30 to Time and at
        // least 0.03 to TimeSec.
        Time.timeScale = 0;
        var start = PerT.I.Time;
        Thread.Sleep(30);
        Assert.True(PerT.I.Time >= start + 30);
        Assert.InRange(PerT.I.TimeSec, (start + 30) / 1000, PerT.I.Time / 1000 + 0.001f);
    }

    [Fact]
    public void AdsCallsReachTheAdSdk()
    {
        Assert.Contains("Chartboost: init YOUR_CHARTBOOST_APP_ID", Screen.ToString());
        P_Levels.I.ads.RequestInter();
        P_Levels.I.ads.DisplayInter();
        // Carriage returns are removed so the two printed lines match however the platform ends a
        // line.
        Assert.Contains("Chartboost: cacheInterstitial Default\nChartboost: showInterstitial Default", Screen.ToString().Replace("\r", ""));
    }
}
