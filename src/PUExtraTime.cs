/*
 * Power-up with no timer: Awake clears Duration, so OnHit returns right after Begin, which does
 * nothing.
 */
using UnityEngine;

public class PUExtraTime : PowerUp<PUExtraTime>
{
    public float TimeBonus { get; set; }

    #region Unity methods
    protected override void Awake()
    {
        base.Awake();
        Duration = null;
    }
    #endregion

    #region Overridden methods
    public override void Begin()
    {
    }
    #endregion
}
