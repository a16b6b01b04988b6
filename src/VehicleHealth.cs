using UnityEngine;

/// <summary>
/// A vehicle of the scene. Reset puts it back where it stood at Awake, at rest and active.
/// </summary>
public class VehicleHealth : ALRORIOList<VehicleHealth>
{
    Vector3     _startPosition;
    Quaternion  _startRotation;

    protected override void Awake()
    {
        base.Awake();
        _startPosition = ThisT.position;
        _startRotation = ThisT.rotation;
    }

    public void Reset()
    {
        ThisT.position = _startPosition;
        ThisT.rotation = _startRotation;
        rigidbody.velocity = Vector3.zero;
        gameObject.SetActive(true);
    }
}
