/*
 * Awake stores the component's transform in ThisT, so subclasses overriding Awake must call
 * base.Awake.
 */
using UnityEngine;

public class ALRORIO : MonoBehaviour {

    [HideInInspector]
    public Transform ThisT;

    protected virtual void Awake()
    {
        ThisT = transform;
    }
}
