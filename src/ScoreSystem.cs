public class ScoreSystem : BMBSingleton<ScoreSystem>
{
    public int roundScore;

    #region Unity methods
    void Update()
    {
        BMBSingleton<P_HUD>.I.HudScoreLabel.text = roundScore.ToString();
    }
    #endregion

    public void ResetPerGameScore()
    {
        roundScore = 0;
    }
}
