using UnityEngine;

/// <summary>
/// On the target spot. While enabled, the player staying five seconds on end in its trigger
/// completes the level; stars come from the player's health.
/// </summary>
public class ParkingChecker : BMBSingleton<ParkingChecker>
{
    private const float PARK_TIME = 5f;
    public float Timer;

    #region OnTrigger
    void OnTriggerStay(Collider other)
    {
        // Trigger messages reach disabled behaviours too.
        if (!enabled || other.tag != "Player") return;

        Timer += Time.deltaTime;
        if (Timer >= PARK_TIME)
        {
            LevelComplete();
        }
    }

    void OnTriggerExit(Collider exit)
    {
        Timer = 0;
    }
    #endregion

    private void LevelComplete()
    {
        Timer = 0;
        enabled = false;
        BMBSingleton<GameManager>.I.DisablePlayer();
        BMBSingleton<GuiManager>.I.FadeOutAShitTone(P_HUD.PT);
        BMBSingleton<GuiManager>.I.FadeInAShitTone(P_Levels.PT);

        float health = BMBSingleton<Player_Health>.I.MPlayerHealth;
        BMBSingleton<P_Levels>.I.OnLevelComplete(health > 66 ? 3 : health > 33 ? 2 : 1);
    }
}
