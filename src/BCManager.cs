using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// BC manager. this script manages the myriad of coroutines we wish to run concurrently without having to manually derive the necessary monobehaviour to run that coroutine.
/// </summary>
public class BCManager : MonoBehaviour 
{   
    /// <summary>
    /// Static handle to the manager; BC code reaches it only through the static members below.
    /// </summary>
    static public BCManager I;
    public static GameObject ThisGo { get; private set; }
    public static List<BC> Running { get; set; }

    private void Awake()
    {
        if(I != null)
        {
            Destroy( gameObject );
            return;
        }

        I = this;
        ThisGo = gameObject;
        // Keeps the manager across scene loads, so coroutine hosts added to its GameObject keep
        // running.
        DontDestroyOnLoad( this );
        Running = new List<BC>(); 
    }

    #region BC

    /// <summary>
    /// The caller's field is replaced, so any running BC in it is stopped first and a fresh BC
    /// starts.
    /// </summary>
    public static void Begin( ref BC bc, IEnumerator f, MonoBehaviour source, string name = "??" )
    {
        // If this is already running stop it first (this will also nullify this BC) then continue.
        if( BcIsRunning(bc) )
            bc.Stop();

        bc = new BC();
        bc.IE = f;
        StartBc( bc );
    }

    public static void Begin( ref BCAdvanced bca, IEnumerator f, MonoBehaviour source, System.Action onComplete = null, Action onFail = null,  string name = "??" )
    {
        // Stop(false) fires the old OnFail before the new callbacks are installed.
        if( BcIsRunning( bca ) )
            bca.Stop( false );

        bca = new BCAdvanced();
        bca.IE = f;
        bca.OnComplete = onComplete;
        bca.OnFail = onFail;
        StartBc( bca );
    }


    static void StartBc( BC bc )
    {
        CreateAndStartBCMB( bc );
    }

    static void CreateAndStartBCMB( BC bc )
    {
        // Reuses a pooled host when there is one, otherwise adds a new component to the manager's
        // GameObject; a reused host is re-enabled.
        bc.Bcmb = PoolerComponent<BCMB>.Get();

        if(bc.Bcmb == null)
            bc.Bcmb = ThisGo.AddComponent<BCMB>();        
        else
            bc.Bcmb.enabled = true;

        // The wrapper runs IE to its end and then calls Stop(true), so completion is reported.
        bc.Bcmb.StartCoroutine( bc.CR_YieldCoroutine( bc.Bcmb, bc.IE ));
    }

    /// <summary>
    /// Runs the same IEnumerator on a new host, so it carries on after its last yield.
    /// </summary>
    public static void Continue( BC bc )
    {
        CreateAndStartBCMB(bc);
    }
    
    public static bool BcIsRunning( BC bc )
    {
        // A BC that was never begun counts as not running.
        return bc != null && bc.IsRunning;
    }

    #endregion
}

/// <summary>
/// Dummy MonoBehaviour for running coroutines.
/// </summary>
public class BCMB : MonoBehaviour{}

/// <summary>
/// BC - (Bad name) our coroutine (API) object. This class effectively serves to separate a couroutine from any static BCManager instance it is automatically running in so that we may manage it; Pausing, Stopping, Restarting, commiting co-suicide, etc.
/// This class is not intended to be manually created. Use BCManager.Begin() instead.
/// </summary>
public class BC
{
    static GameObject _go;
    public string Name { get; set; }
    public IEnumerator IE { get; set; }
    public BCMB Bcmb { get; set; }
    /// <summary>
    /// Running means a host is attached; Pause and Stop clear it.
    /// </summary>
    public bool IsRunning 
    {
        get{ return Bcmb != null; }
    }    

    public IEnumerator CR_YieldCoroutine( BCMB bcmb, IEnumerator f )
    {
        yield return bcmb.StartCoroutine( f );
        // Reached only when f ends on its own, because Pause and Stop end this wrapper first.
        Stop(true);
    }

    public void Pause()
    {
        if( IE == null || Bcmb == null )
            throw new Exception( "BC never started but you are trying to pause! This message can occur if you've manually adjusted the run settings of the coroutine." );

        // IE is kept so Resume can continue it; only the host goes back to the pool.
        PoolBcmb();
    }

    public void Resume()
    {
        if( IE == null || IsRunning )
            throw new Exception( "BC either not created, or not paused! This message can occur if you've manually adjusted the run settings of the coroutine." );

        BCManager.Continue( this );
    }

    public virtual void Stop( bool completed = false )
    {
        PoolBcmb();
        // With IE cleared, Resume throws; a stopped BC must be started again with Begin.
        IE = null;
        BCManager.Running.Remove( this );
    }

    protected void PoolBcmb()
    {
        if( IsRunning )
        {
            // Ends both the wrapper and the inner coroutine before the host is pooled.
            Bcmb.StopAllCoroutines();
            PoolerComponent<BCMB>.Pool( Bcmb );
            Bcmb = null;
        }
    }

    #region HelperMethods

    public delegate bool Predicate();

    /// <summary>
    /// cond is checked before each step, so if it starts false, action never runs. T needs a
    /// parameterless constructor, e.g. WaitForEndOfFrame.
    /// </summary>
    public static IEnumerator CR_DoWhileCond<T>( Action action, Predicate cond) where T : YieldInstruction, new()
    {
        while(cond())
        {
            action();
            yield return new T();
        }
    }

    #endregion
}

/// <summary>
/// BC Advanced - in a seperate class to allow us to not waste time checking for delegates for every coroutine.
/// Allows you to pass in onComplete and onStop actions.
/// </summary>
public class BCAdvanced : BC
{
    public System.Action OnComplete { get; set;}
    public System.Action OnFail { get; set;}

    public override void Stop( bool completed = false )
    {
        // The base stop runs first, so the callbacks see a BC that is no longer running.
        base.Stop(completed);
        if(completed)
        {
            if(OnComplete != null)
                OnComplete();
        }
        else
        {
            if(OnFail != null)
                OnFail();
        }
    }
}
