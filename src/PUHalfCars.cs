/*
 * Thirty-second power-up (Duration is in milliseconds) that has the vehicle sorter cut the cars on
 * Begin and restore them on End.
 */
using UnityEngine;

public class PUHalfCars : PowerUp<PUHalfCars> {
    #region Unity methods
    protected override void Awake()
    {
        base.Awake();
        Duration = 30000;
    }
    #endregion

    #region Overridden methods
    public override void Begin()
    {
        BMBSingleton<VehicleSorter>.I.CarsCutHalf();
    }

    public override void End()
    {
        BMBSingleton<VehicleSorter>.I.CarsRestoreHalf();
    }
    #endregion
}
