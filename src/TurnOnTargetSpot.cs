/*
 * Shows or hides its own game object to match the flag.
 */
using UnityEngine;

public class TurnOnTargetSpot : BMBSingleton<TurnOnTargetSpot>
{
    public void CheckIfTargetSpotShouldBeTurnedOn(bool check)
    {
        Debug.Log("Enabled = :: " + check);
        ThisT.gameObject.SetActive(check);
    }
}
