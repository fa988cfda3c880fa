/// <summary>
/// The traffic cars are its children.
/// </summary>
public class VehicleSorter : BMBSingleton<VehicleSorter>
{
    public void CarsCutHalf()
    {
        SetEverySecondCarActive(false);
    }

    public void CarsRestoreHalf()
    {
        SetEverySecondCarActive(true);
    }

    private void SetEverySecondCarActive(bool active)
    {
        for (int i = 1; i < ThisT.childCount; i += 2)
        {
            ThisT.GetChild(i).gameObject.SetActive(active);
        }
    }
}
