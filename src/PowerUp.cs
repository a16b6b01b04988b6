using System.Collections;
using UnityEngine;

public abstract class PowerUp<T> : ALRORIOSingleton<T>, IPowerUp where T : MonoBehaviour
{
    /// <summary>
    /// A null Duration means the power-up has no timer; Begin runs and nothing ends it.
    /// </summary>
    public float? Duration { get; set; }

    const float  ROT_SPEED = 5;

    protected BCAdvanced BCRunPowerup;
    float _remainingTime;
    float _startTime;
    
    private void Update()
    {
        ThisT.Rotate(0, Time.deltaTime * ROT_SPEED, 0);
    }

    void OnCompleted()
    {
        End();
    }

    void OnFailed()
    {
        // Records the milliseconds that were left. OnHit adds this to the next duration when the timer
        // is stopped early.
        _remainingTime -= PerT.I.Time - _startTime;
        End();
    }

    IEnumerator CR_Timer(float realDuration)
    {
        _startTime = PerT.I.Time;
        _remainingTime = realDuration;
        // Durations are in milliseconds, so 5000 waits for 5 seconds.
        yield return new WaitForSeconds(realDuration * 1E-3f);
    }

    public virtual void End()
    {
    }

    public void ForceStop()
    {
        if (BCManager.BcIsRunning(BCRunPowerup))
        {
            BCRunPowerup.Stop(true);
        }
    }

    public abstract void Begin();


    public void OnHit()
    {
        Debug.Log("Hit PowerUp: " + GetType());

        var duration = Duration;

        if (BCManager.BcIsRunning(BCRunPowerup))
        {
            // Re-collecting the power-up while its timer runs stops that timer, which ends the
            // effect, so Begin follows; a new one starts with the extended duration.
            BCRunPowerup.Stop(false);
            duration = Duration + _remainingTime;
        }

        Begin();

        if (!Duration.HasValue) return;

      BCManager.Begin(ref BCRunPowerup, CR_Timer(duration.Value), this, OnCompleted, OnFailed, "PowerUp Timer");
    }
}
