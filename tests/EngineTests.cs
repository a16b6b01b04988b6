/*
 * Checks the helpers the game's scripts run on, with each test starting from GameTest's freshly
 * built scene and moving game time on with Do("wait n"). The BCManager tests start an iterator
 * through BCManager.Begin and expect it to step on the manager's GameObject, to pause, resume and
 * stop, and to hand its host on to the next one. The asset bundle tests point Application.dataPath
 * at the test's save folder and expect InstantiateAssetBundle to build the GameObject from a file
 * found there, or to log a failed fetch when no file is found.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class EngineTests : GameTest
{
    int _steps;

    /// <summary>
    /// Takes one step per second of game time until _steps reaches 3. The assertion right after
    /// Begin expects the first step to run inside Begin itself.
    /// </summary>
    IEnumerator Count()
    {
        while (_steps < 3)
        {
            _steps++;
            yield return new WaitForSeconds(1);
        }
    }

    [Fact]
    public void BcRunsPausesResumesAndCompletes()
    {
        // A second manager, as a reloaded scene brings, goes and leaves the first one hosting the BCs.
        var manager = BCManager.I;
        new GameObject("BCManager").AddComponent<BCManager>();
        Assert.Same(manager, BCManager.I);

        BCAdvanced bc = null;
        int completed = 0, failed = 0;
        // The last two arguments are the completion and failure callbacks. Each one only counts
        // its calls, so the final tuple shows which of them fired and how often.
        BCManager.Begin(ref bc, Count(), null, () => completed++, () => failed++);
        Assert.Equal(1, _steps);
        Assert.Same(manager.gameObject, bc.Bcmb.gameObject);
        bc.Pause();
        Do("wait 2");
        Assert.Equal(1, _steps);
        // Resume is expected to run the next step at once, so _steps reaches 2 with no wait. Of
        // the following 2.1 s, the first second brings step 3, and the next ends the loop and
        // fires the completion callback once.
        bc.Resume();
        Assert.Equal(2, _steps);
        Do("wait 2.1");
        Assert.Equal((3, 1, 0), (_steps, completed, failed));
        Assert.False(bc.IsRunning);
    }

    [Fact]
    public void BcStopFailsAndMisuseThrows()
    {
        // Pausing a BC that was never begun through the manager is expected to throw a plain
        // Exception.
        Assert.Throws<Exception>(() => new BC().Pause());
        BCAdvanced bc = null;
        var failed = 0;
        BCManager.Begin(ref bc, Count(), null, null, () => failed++);
        // Resuming one that is running and not paused throws as well.
        Assert.Throws<Exception>(() => bc.Resume());
        var host = bc.Bcmb;
        // Stop(false) is expected to fire the failure callback once and to disable the host
        // component rather than destroy it, which the pooling check below depends on.
        bc.Stop(false);
        Assert.Equal(1, failed);
        Assert.False(host.enabled);
        Assert.Throws<Exception>(() => bc.Resume());

        // The stopped BC's host is pooled and runs the next one.
        BC next = null;
        BCManager.Begin(ref next, Count(), null);
        Assert.Same(host, next.Bcmb);
        Assert.True(host.enabled);
    }

    [Fact]
    public void AssetBundleLoadsFromTheDataFolder()
    {
        Application.dataPath = Application.persistentDataPath;
        // The file name is the bundle name given to the loader, with a fixed prefix and the
        // .unity3d extension. Its first line becomes the root's name and each later line becomes
        // one child, so child 1 is "Bus".
        File.WriteAllText(Path.Combine(Application.dataPath, "DrunkParkingAsset_Vehicles.unity3d"), "Vehicles\nVan\nBus\n");
        GameObject vehicles = null;
        var loader = new InstantiateAssetBundle("Asset_Vehicles", go => vehicles = go, null);
        // Progress is a percentage. It is 0 straight after construction and 100 once the load has
        // finished within a tenth of a second.
        Assert.Equal(0f, loader.Progress);
        Do("wait 0.1");
        Assert.Equal(100f, loader.Progress);
        Assert.Equal("Vehicles", vehicles.name);
        Assert.Equal("Bus", vehicles.transform.GetChild(1).name);
    }

    [Fact]
    public void AMissingAssetBundleTriesTheBackupHostAndFails()
    {
        Application.dataPath = Application.persistentDataPath;
        GameObject map = null;
        // No file for this bundle exists in the data folder, so the loader falls back to a network
        // fetch. The failed connection is logged as an exception and the callback never receives
        // an object.
        new InstantiateAssetBundle("Asset_Map", go => map = go, null);
        Do("wait 0.5");
        Assert.Null(map);
        Assert.Contains("Fetching Asset Bundle: www.bundlehost.example/games/DrunkParkingAsset_Map.unity3d", Log.ToString());
        Assert.Contains("Exception: System.Exception: Cannot connect to destination host", Log.ToString());
    }
}
