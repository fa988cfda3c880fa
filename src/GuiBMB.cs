using UnityEngine;

/// <summary>
/// A GUI panel's singleton; PT is the PanelTween on the same object, set in Awake.
/// </summary>
public class GuiBMB<T> : BMBSingleton<T> where T : MonoBehaviour
{
    public static PanelTween PT;

    #region Unity methods
    protected override void Awake()
    {
        base.Awake();
        PT = GetComponent<PanelTween>();
    }
    #endregion
}
