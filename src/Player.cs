/*
 * Handles pausing: Escape flips paused only while inGame, and Update applies the flag every frame,
 * swapping the pause menu and HUD panels and setting Time.timeScale.
 */
using UnityEngine;

/// <summary>
/// Responsible for:
/// PauseGame();
/// UnPauseGame();
/// </summary>
public class Player : BMBSingleton<Player>
{
    public bool inGame;
    public bool paused;

    #region Methods
    #region Pause Game
    private void PauseGame()
    {
        // Checking timeScale first means the fades run once per change, not every frame.
        if (Time.timeScale == 0)
        { 
            return;
        }
        BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_PauseMenu>.PT);
        BMBSingleton<GuiManager>.I.FadeOutAShitTone(GuiBMB<P_HUD>.PT);
        Time.timeScale = 0;
    }

    public void UnPauseGame()
    {
        if (Time.timeScale == 1)
        { 
            return; 
        }
        BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_HUD>.PT);
        BMBSingleton<GuiManager>.I.FadeOutAShitTone(GuiBMB<P_PauseMenu>.PT);
        Time.timeScale = 1;
    }
    #endregion
    #endregion

    #region Unity methods

    public void Update()
    {

        // Outside a game Escape is ignored, but paused keeps its last value, and Update still
        // applies it.
        if (Input.GetKeyDown(KeyCode.Escape) && inGame)
        {
            paused = !paused;
        }

        if (paused)	PauseGame();
        else UnPauseGame();
    }

    #endregion
}
