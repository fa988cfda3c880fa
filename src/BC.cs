using System.Collections;
using UnityEngine;

/// <summary>
/// Handle of a coroutine started through BCManager.
/// </summary>
public class BC
{
    public string Name;
    public bool IsRunning;
    private MonoBehaviour _owner;
    private Coroutine _coroutine;

    public void Run(IEnumerator routine, MonoBehaviour owner, string name)
    {
        Name = name;
        _owner = owner;
        IsRunning = true;
        _coroutine = owner.StartCoroutine(CR_Run(routine));
    }

    /// <summary>
    /// Ends the routine; failed tells a BCAdvanced to call its onFailed.
    /// </summary>
    public virtual void Stop(bool failed)
    {
        IsRunning = false;
        if (_coroutine != null)
            _owner.StopCoroutine(_coroutine);
    }

    protected virtual void OnCompleted()
    {
    }

    private IEnumerator CR_Run(IEnumerator routine)
    {
        while (routine.MoveNext())
            yield return routine.Current;
        IsRunning = false;
        OnCompleted();
    }
}
