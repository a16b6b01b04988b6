using UnityEngine;

/// <summary>
/// The car's controller, on the Player's GameObject. While readUserInput is on it reads the player's
/// input into its inputs each frame; each physics step it drives the car's Rigidbody from them.
/// gearInput is the gear: 0 forward, -1 reverse.
/// </summary>
public class CarControl : ALRORIOSingleton<CarControl>
{
    const float MAX_SPEED           = 12;
    const float MAX_REVERSE_SPEED   = 5;
    const float ACCELERATION        = 6;
    const float BRAKING             = 15;
    const float ROLLING_RESISTANCE  = 3;
    const float TURN_SPEED          = 60;

    public bool     readUserInput;
    public float    steerInput;
    public float    motorInput;
    public float    brakeInput;
    public float    handbrakeInput;
    public int      gearInput;

    /// <summary>
    /// The four parking-sensor points at the car's corners, where the beepers listen.
    /// </summary>
    [SerializeField]
    Transform[] _sensors;

    void Start()
    {
        PUBeepers.I.SetBeepers(_sensors);
    }

    void Update()
    {
        if (!readUserInput)
            return;

        // Forward, or reverse while the Vertical axis is held back.
        var vertical = Input.GetAxis("Vertical");
        if (vertical != 0)
            gearInput = vertical < 0 ? -1 : 0;
        motorInput = Mathf.Abs(vertical);
        steerInput = Input.GetAxis("Horizontal");
        brakeInput = 0;
        handbrakeInput = Input.GetKey(KeyCode.Space) ? 1 : 0;
    }

    void FixedUpdate()
    {
        var speed = Vector3.Dot(rigidbody.velocity, ThisT.forward);
        var brake = Mathf.Max(brakeInput, handbrakeInput);

        if (brake > 0)
            speed = Mathf.MoveTowards(speed, 0, BRAKING * brake * Time.deltaTime);
        else if (motorInput > 0)
            speed = Mathf.MoveTowards(speed, motorInput * (gearInput < 0 ? -MAX_REVERSE_SPEED : MAX_SPEED), ACCELERATION * Time.deltaTime);
        else
            speed = Mathf.MoveTowards(speed, 0, ROLLING_RESISTANCE * Time.deltaTime);

        // Turns in proportion to speed, so a car at rest does not turn.
        ThisT.Rotate(0, steerInput * TURN_SPEED * speed / MAX_SPEED * Time.deltaTime, 0);
        rigidbody.velocity = ThisT.forward * speed;
    }
}
