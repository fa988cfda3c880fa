using UnityEngine;

/// <summary>
/// I is the one instance of T in the scene, set in Awake.
/// </summary>
public class BMBSingleton<T> : BMB where T : MonoBehaviour
{
    public static T I;

    #region Unity methods
    protected override void Awake()
    {
        base.Awake();
        I = this as T;
    }
    #endregion
}
