/*
 * The RunPowerUps setter starts or stops a looping coroutine through BCManager. Turning it off
 * also calls ForceStop on every IPowerUp found among the active scene MonoBehaviours. Each pass of
 * the loop only waits 2 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class PowerUpManager : ALRORIOSingleton<PowerUpManager> 
{


    
    private BC _bcRunPowerUps;

    private bool _runPowerUps;
    public bool RunPowerUps
    {
        get { return _runPowerUps; }
        set
        {
            _runPowerUps = value;
            if (_runPowerUps)
            {
                // Starts the loop only when it is not already running, so setting true again does
                // not create a second loop.
                if (!BCManager.BcIsRunning(_bcRunPowerUps))
                    BCManager.Begin(ref _bcRunPowerUps, CR_RunPowerUps(), this, "Run PowerUps");
            }
            else
            {
                if (BCManager.BcIsRunning(_bcRunPowerUps))
                {
                    _bcRunPowerUps.Stop(false);
                }
                // FindObjectsOfType returns only active objects, so inactive power-ups are not
                // force-stopped.
                foreach (var powerUp in FindObjectsOfType<MonoBehaviour>().OfType<IPowerUp>())
                {
                    powerUp.ForceStop();
                }
            }
        }
    }

    IEnumerator CR_RunPowerUps()
    {
        while (true)
        {

            yield return new WaitForSeconds(2);
        }
    }

    
}
