using UnityEngine;

/// <summary>
/// Readies the player for a level and switches it in and out of play.
/// </summary>
public class GameManager : BMBSingleton<GameManager>
{
    public Transform[] BeeperPoints;
    private Vector3 _playerStartPosition;

    #region Unity methods
    void Start()
    {
        _playerStartPosition = BMBSingleton<Player>.I.ThisT.position;
        BMBSingleton<PUBeepers>.I.SetBeepers(BeeperPoints);
    }
    #endregion

    #region Methods
    public void GetGameReady()
    {
        BMBSingleton<Player>.I.ThisT.position = _playerStartPosition;
        Time.timeScale = 1;
    }

    public void EnablePlayer()
    {
        BMBSingleton<Player>.I.GetComponent<CarControl>().enabled = true;
        BMBSingleton<PowerUpManager>.I.RunPowerUps = true;
    }

    public void DisablePlayer()
    {
        BMBSingleton<Player>.I.GetComponent<CarControl>().enabled = false;
        BMBSingleton<PowerUpManager>.I.RunPowerUps = false;
        BMBSingleton<Player>.I.inGame = false;
    }
    #endregion
}
