using System.Linq;
using UnityEngine;

/// <summary>
/// An entry of the level table; its number comes from the digits of its name ("Level 3" is 3).
/// Stars are saved in PlayerPrefs per level.
/// </summary>
public class LevelGui : BMB
{
    private const string STARS_STRING = "LevelStars";
    public int LevelNum;
    public float TimeToComplete;

    public bool IsUnlocked
    {
        get { return LevelNum <= BMBSingleton<P_Levels>.I.LevelUnlockedCnt; }
    }

    public int Stars
    {
        get { return PlayerPrefs.GetInt(STARS_STRING + LevelNum, 0); }
        set { PlayerPrefs.SetInt(STARS_STRING + LevelNum, value); }
    }

    #region Unity methods
    void Start()
    {
        UpdateGui();
    }
    #endregion

    public void SetLevelNum()
    {
        LevelNum = int.Parse(new string(name.Where(char.IsDigit).ToArray()));
    }

    public void UpdateGui()
    {
        GetComponent<UILabel>().text = IsUnlocked ? "Level " + LevelNum + " " + new string('*', Stars) : "Locked";
    }
}
