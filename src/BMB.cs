using UnityEngine;

/// <summary>
/// Base of the game's behaviours; ThisT caches the transform in Awake.
/// </summary>
public class BMB : MonoBehaviour
{
    public Transform ThisT;

    #region Unity methods
    protected virtual void Awake()
    {
        ThisT = transform;
    }
    #endregion
}
