using UnityEngine;

/// <summary>
/// The level's countdown. While enabled, timer counts down to 0 and analyticsTimer counts up.
/// </summary>
public class MiniteCounter : ALRORIOSingleton<MiniteCounter>
{
    public float timer;
    public float analyticsTimer;

    void Update()
    {
        timer = Mathf.Max(0, timer - Time.deltaTime);
        analyticsTimer += Time.deltaTime;
    }
}
