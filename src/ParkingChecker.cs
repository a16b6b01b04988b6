/*
 * While the car controller is enabled, this checks each frame whether the player sits in the
 * target spot. The player must be within 7.5 units, facing within 15 degrees of the spot's heading
 * or its opposite, and moving slower than 1. If so, it calls GameManager.OnPark, and it repeats
 * that call each frame while all three hold.
 */
using UnityEngine;

public class ParkingChecker : ALRORIOSingleton<ParkingChecker>
{
    public enum TypeOfParking
    {
        Reverse,
        Normal
    }

    
    [SerializeField]
    private float _angle;
    public float _angleThreshold;
    public float _distThreshold;
    [SerializeField]
    private float _distance;

    public AudioSource YouWinSound;

    public TypeOfParking CurrentParkingRequired;
    
     protected override void Awake ()
    {
        base.Awake();
        // These values replace whatever the inspector set.
        _distThreshold = 7.5f;
        _angleThreshold = 15;
    }
    
    
    void Update ()
    {
        if (CarControl.I.enabled)
        {
            CheckParking();
        }
        
	}

    void CheckParking()
    {
        _angle = Vector3.Angle(TargetSpot.I.transform.forward, Player.I.transform.forward);
        _distance = Vector3.Distance(Player.I.transform.position, TargetSpot.I.transform.position);


        if (_distance < _distThreshold)
        {
            // Vector3.Angle returns 0 to 180 degrees. An angle of 170 gives |170-180| = 10, which
            // is under 15, so reverse parking passes; an angle of 30 fails both tests.
            if (_angle < _angleThreshold || Mathf.Abs(_angle - 180) < _angleThreshold)
            {
                if (Player.I.rigidbody.velocity.magnitude < 1)
                {
                    GameManager.I.OnPark();
                }
            }
        }
    }
}
