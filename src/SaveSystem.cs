/*
 * Empty singleton with no fields or methods of its own.
 */
using UnityEngine;

public class SaveSystem : BMBSingleton<SaveSystem>
{
    #region Fields/Variables

    #endregion

    #region Properties

    #endregion

    #region Unity methods

    #endregion

    #region Methods

    #endregion
}
