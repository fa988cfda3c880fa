/*
 * Game-wide clock started in Awake and unaffected by Time.timeScale. Time gives whole milliseconds
 * as a float, and TimeSec gives the same in seconds, so 1500 ms reads 1.5.
 */
using UnityEngine;
using System.Diagnostics;

public class PerT : BMBSingleton<PerT>
{
    private readonly Stopwatch _stopwatch = new Stopwatch();

    #region Properties
    public float Time { get { return _stopwatch.ElapsedMilliseconds; } }
    public float TimeSec { get { return _stopwatch.ElapsedMilliseconds * .001f; } }
    #endregion

    #region Unity methods
    protected override void Awake()
    {
        base.Awake();
        _stopwatch.Start();
    }
    #endregion
}
