public class Analytics : BMBSingleton<Analytics>
{
    public void LevelFailed()
    {
        GA.API.Design.NewEvent("Failed Level " + BMBSingleton<P_Levels>.I.CurrentLevelCnt, 1f);
    }
}
