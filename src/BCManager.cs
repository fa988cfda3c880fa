using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Starts coroutines behind BC handles; a handle still running is stopped first.
/// </summary>
public static class BCManager
{
    public static void Begin(ref BC bc, IEnumerator routine, MonoBehaviour owner, string name)
    {
        StopIfRunning(bc);
        bc = new BC();
        bc.Run(routine, owner, name);
    }

    public static void Begin(ref BCAdvanced bc, IEnumerator routine, MonoBehaviour owner, Action onCompleted, Action onFailed, string name)
    {
        StopIfRunning(bc);
        bc = new BCAdvanced(onCompleted, onFailed);
        bc.Run(routine, owner, name);
    }

    public static bool BcIsRunning(BC bc)
    {
        return bc != null && bc.IsRunning;
    }

    private static void StopIfRunning(BC bc)
    {
        if (BcIsRunning(bc))
            bc.Stop(false);
    }
}
