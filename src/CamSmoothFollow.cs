using UnityEngine;

/// <summary>
/// The camera that follows the car smoothly from behind and above.
/// </summary>
public class CamSmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance   = 10;
    public float height     = 5;
    public float damping    = 3;

    void LateUpdate()
    {
        var wantedPosition = target.position - target.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wantedPosition, damping * Time.deltaTime);
        transform.LookAt(target);
    }
}
