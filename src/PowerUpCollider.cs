/*
 * In Start, this binds to the PUBeepers singleton as an IPowerUp and calls OnHit once. Enabling or
 * disabling the component shows or hides its renderer.
 */
using System;
using UnityEngine;

public class PowerUpCollider : ALRORIO
{
    public IPowerUp ThisPowerUp { get; private set; }
    public Renderer ThisRen { get; private set; }

	protected override void Awake () 
    {
        base.Awake();
        ThisRen = renderer;
	}

   

    void Start()
    {
        SetPowerUp<PUBeepers>();
        OnTriggerEnter();
    }
    void SetPowerUp<T>() where T : MonoBehaviour
    {
        // The as cast yields null when the singleton does not implement IPowerUp, which leads to
        // the exception below.
        ThisPowerUp = ALRORIOSingleton<T>.I as IPowerUp;
        if (ThisPowerUp == null)
        {
            throw new InvalidCastException("SetPowerUp must take an object derived from PowerUp");
        }
    }

    void OnTriggerEnter()
    {
        ThisPowerUp.OnHit();
    }

    protected void OnEnable()
    {
        renderer.enabled = true;
    }

    protected void OnDisable()
    {
        renderer.enabled = false;
    }

}
