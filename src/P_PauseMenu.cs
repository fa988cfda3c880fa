/*
 * Handles the pause menu: Continue clears the player's paused flag. MainMenu swaps the HUD and
 * pause screens for the main menu, disables the player, readies the game and resets the current
 * patient.
 */
using UnityEngine;

public class P_PauseMenu : GuiBMB<P_PauseMenu>
{
	public void Continue()
    {
		BMBSingleton<Player>.I.paused = false;
    }

    public void MainMenu()
    {
        BMBSingleton<GuiManager>.I.FadeOutAShitTone(P_HUD.PT);
        BMBSingleton<GuiManager>.I.FadeOutAShitTone(P_PauseMenu.PT);
        BMBSingleton<GuiManager>.I.FadeInAShitTone(P_MainMenu.PT);
		BMBSingleton<GameManager>.I.DisablePlayer();
        BMBSingleton<GameManager>.I.GetGameReady();
		BMBSingleton<Player>.I.paused = false;
        BMBSingleton<PatientLauncher>.I.CurrentPatient = 0 ;
    }
}
