/*
 * Links an object to one power-up singleton and forwards hits to it. Start binds the beepers
 * power-up and calls OnTriggerEnter at once, so OnHit runs as soon as the object starts. Enabling
 * or disabling the component shows or hides its renderer.
 */
using System;
using UnityEngine;

/// <summary>
/// This object pools a powerup
/// </summary>
public class PowerUpCollider : BMB
{
    public IPowerUp ThisPowerUp { get; private set; }
    public Renderer ThisRen { get; private set; }

    #region Unity methods
    protected override void Awake()
    {
        base.Awake();
        ThisRen = renderer;
    }

    void Start()
    {
        SetPowerUp<PUBeepers>();
        OnTriggerEnter();
    }
    #endregion

    /// <summary>
    /// Sets the powerup to check;
    /// </summary>
    /// <typeparam name="T"></typeparam>
    private void SetPowerUp<T>() where T : MonoBehaviour
    {
        // The cast gives null when the singleton does not implement IPowerUp, and that null
        // becomes the exception.
        ThisPowerUp = BMBSingleton<T>.I as IPowerUp;
        if (ThisPowerUp == null)
            throw new InvalidCastException("SetPowerUp must take an object derived from PowerUp");
    }

    #region OnTrigger
    void OnTriggerEnter()
    {
        ThisPowerUp.OnHit();
    }
    #endregion
    #region OnEnable/OnDisable
    protected void OnEnable()
    {
        renderer.enabled = true;
    }
    protected void OnDisable()
    {
        renderer.enabled = false;
    }
    #endregion
}
