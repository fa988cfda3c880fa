/*
 * Drives the in-game HUD by mapping the player's health onto the slider and briefly showing the
 * picked-up-patient label.
 */
using UnityEngine;

public class P_HUD : GuiBMB<P_HUD>
{

    public UISlider          _healthBar;
    public GameObject        ReverseParkingGameObject;
    public UILabel           HudScoreLabel;
    public UILabel           PickedUpPatientLabel;

    public void               UpdateHealthBar()          
    {
        // Health is divided by 100, so a health of 75 sets the slider to 0.75.
        _healthBar.value = BMBSingleton<Player_Health>.I.MPlayerHealth / 100f;
    }

    /// <summary>
    /// Coroutine that shows the label and hides it again after three seconds.
    /// </summary>
    public System.Collections.IEnumerator enablePickedUpPatientLabelEnumerator()
    {
        BMBSingleton<P_HUD>.I.PickedUpPatientLabel.gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
        BMBSingleton<P_HUD>.I.PickedUpPatientLabel.gameObject.SetActive(false);
    }

}
