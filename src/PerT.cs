/*
 * A Stopwatch starts in Awake and reports the elapsed time since then, in milliseconds through
 * Time and in seconds through TimeSec.
 */
using UnityEngine;
using System.Diagnostics;

public class PerT : ALRORIOSingleton<PerT>
{
    private readonly Stopwatch _stopwatch = new Stopwatch();

    protected override void Awake ()
    {
        base.Awake();
        _stopwatch.Start();
    }

    /// <summary>
    /// Elapsed milliseconds
    /// </summary>
    public float Time
    {
        get { return _stopwatch.ElapsedMilliseconds; }
    }

    public float TimeSec
    {
        // Uses whole milliseconds, so 2500 ms gives 2.5 seconds.
        get { return _stopwatch.ElapsedMilliseconds * .001f; }
    }
}
