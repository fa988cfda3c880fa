using System.Collections;
using UnityEngine;

public interface IPowerUp
{
    /// <summary>
    /// null -> Will run forever
    /// non-null -> Will run for the value of Duration in miliseconds
    /// </summary>
    float? Duration { get; set; }
    /// <summary>
    /// Begins the powerup, will run for miliseconds as per Duration if specified
    /// will NOT get called every update - equivalent of start
    /// </summary>
    void Begin();
    /// <summary>
    /// If supported, it will forcibly stop the running powerup
    /// </summary>
    void End();
    void ForceStop();
    /// <summary>
    /// Start the powerup from the start
    /// </summary>
    void OnHit();
}

/// <summary>
/// Base for timed power-ups: OnHit runs Begin and then a millisecond timer that calls End when it
/// finishes.
/// </summary>
public abstract class PowerUp<T> : BMBSingleton<T>, IPowerUp where T : MonoBehaviour
{
    private const float ROT_SPEED = 5f;

    /// <summary>
    /// null -> Will run forever
    /// non-null -> Will run for the value of Duration in miliseconds
    /// </summary>
    public float? Duration { get; set; }
    #region Unity methods
    private void Update()
    {
        // Spins the pickup at 5 degrees per second.
        ThisT.Rotate(0, ROT_SPEED * Time.deltaTime, 0);
    }
    #endregion
    
    protected BCAdvanced BCRunPowerup;
    private float _remainingTime, _startTime, _realDuration;

    #region Overridden methods

    /// <summary>
    /// Begins the powerup, will run for miliseconds as per Duration if specified
    /// will NOT get called every update - equivalent of start
    /// </summary>
    public abstract void Begin();
    #endregion
    private void OnCompleted()
    {
        End();
    }
    private void OnFailed()
    {
        // Stores the time left on the timer, in milliseconds like Duration.
        _remainingTime = _realDuration - (BMBSingleton<PerT>.I.Time - _startTime);
        End();
    }

    private IEnumerator CR_Timer(float realDuration)
    {
        _startTime = BMBSingleton<PerT>.I.Time;
        _realDuration = realDuration;
        // Converts milliseconds to seconds for WaitForSeconds.
        yield return new WaitForSeconds(realDuration * .001f);
    }

    /// <summary>
    /// If supported, it will forcibly stop the running powerup
    /// </summary>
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

    /// <summary>
    /// Start the powerup from the start
    /// </summary>
    public void OnHit()
    {
        Debug.Log("Hit PowerUp: " + GetType());
        Begin();
        // Power-ups with no duration only run Begin and never get a timer.
        if (!Duration.HasValue)
        {
            return;
        }
        
        var dur = Duration;

        // Picking the same power-up up again restarts its timer, and the time left on the running
        // one is added to the new duration.
        if (BCManager.BcIsRunning(BCRunPowerup))
        {
            BCRunPowerup.Stop(false);
            _remainingTime = _realDuration - (BMBSingleton<PerT>.I.Time - _startTime);
            dur = dur + _remainingTime;
        }
        BCManager.Begin(ref BCRunPowerup, CR_Timer((float) dur), this, OnCompleted, OnFailed, "PowerUp Timer");
    }
}
