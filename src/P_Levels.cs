/*
 * Tracks which level is selected and which are unlocked, saving the highest unlocked level number
 * in PlayerPrefs. Awake collects the LevelGui children into an array indexed by each one's level
 * number, then selects the highest unlocked level. OnLevelComplete stores the stars, unlocks the
 * next level when the newest one was finished, and advances the selection, wrapping to level 1
 * after the last. LoadSelectedLevel loads the selected level's map and resets the game singletons
 * so play can start.
 */
using System.Linq;
using UnityEngine;

public class P_Levels : GuiBMB<P_Levels>
{
    private const string CURRENT_LEVEL_STRING = "CurrentLevelGui";
    [SerializeField]
    private Transform _levelTableParent;
    [SerializeField]
    private ImlLevelEditorData _mapData;
    private LevelGui[] _levelsGui;
    public int CurrentLevelCnt;
    public float CurrentLevelFloat;

    public int LevelUnlockedCnt { get; private set; }

    public LevelGui CurrentLevelGui
    {
        // CurrentLevelCnt is 1-based, so level 3 maps to _levelsGui[2]; this only works while
        // CurrentLevelCnt is between 1 and the number of levels.
        get { return _levelsGui[CurrentLevelCnt - 1]; }
    }

    public int AllStars
    {
        get
        {
            // Only unlocked levels add their stars to the total.
            return _levelsGui
                .Where(l => l.IsUnlocked)
                .Sum(l => l.Stars);
        }
    }

    public int AllStarsAvailable
    {
        get
        {
            // Each level is worth at most three stars, so 20 levels give 60.
            return _levelsGui.Length * 3;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        // With nothing saved the default is 1, so level 1 is unlocked on a first run.
        LevelUnlockedCnt = PlayerPrefs.GetInt(CURRENT_LEVEL_STRING, 1);
        _levelsGui = new LevelGui[_levelTableParent.childCount];
        for (int i = 0; i < _levelTableParent.childCount; i++)
        {
            var l = _levelTableParent.GetChild(i).GetComponent<LevelGui>();
            l.SetLevelNum();
            // Slots are filled by LevelNum rather than by child order; each LevelNum must be
            // unique and within 1..childCount, or a slot stays null or the index throws.
            _levelsGui[l.LevelNum - 1] = l;
        }

        CurrentLevelCnt = LevelUnlockedCnt;
        // A saved value past the last level moves the selection back to the last level.
        if (OnHighestLevel)
        {
            CurrentLevelCnt = _levelsGui.Length;
        }
    }

    public void OnLevelComplete(int stars)
    {
        AirScript.startAirSmartWallAd();
        CurrentLevelGui.Stars = stars;

        // Only finishing the newest unlocked level unlocks another, so replays change nothing;
        // with 4 unlocked, finishing level 4 saves 5.
        if (CurrentLevelCnt >= LevelUnlockedCnt)
        {
            PlayerPrefs.SetInt(CURRENT_LEVEL_STRING, ++LevelUnlockedCnt);
        }

        CurrentLevelCnt++;
        // With 10 levels, finishing level 10 saves 11, then the selection wraps to 1 and
        // LevelUnlockedCnt drops back to 10 in memory only.
        if (OnHighestLevel)
        {
            CurrentLevelCnt = 1;
            LevelUnlockedCnt--;
            OnGameCompleted();
        }
        UpdateAllLevelGui ();
        BMBSingleton<ScoreSystem>.I.roundScore = 0 ;
        BMBSingleton<Player_Health>.I.MPlayerHealth = 100 ;
        BMBSingleton<PatientLauncher>.I.ResetVars();
    }

    public void UpdateAllLevelGui()
    {
        foreach(var l in _levelsGui)
        {
            l.UpdateGui();
        }
    }

    public void LoadSelectedLevel()
    {
	    Debug.Log("CURRENT LEVE: " + CurrentLevelCnt);
        _mapData.LoadLevel(CurrentLevelCnt);
        BMBSingleton<GuiManager>.I.FadeInAShitTone(P_HUD.PT);
        BMBSingleton<GuiManager>.I.FadeOutAShitTone(PT);

        BMBSingleton<GameManager>.I.GetGameReady();
        BMBSingleton<GameManager>.I.EnablePlayer();
        BMBSingleton<MiniteCounter>.I.timer = CurrentLevelGui.TimeToComplete;
        BMBSingleton<MiniteCounter>.I.analyticsTimer = 0f ;
        BMBSingleton<Player_Health>.I.ResetHealth();
        BMBSingleton<P_HUD>.I.UpdateHealthBar();
        BMBSingleton<ScoreSystem>.I.ResetPerGameScore();
        BMBSingleton<Player>.I.inGame = true;

        // Any timeScale whose magnitude is below 1, such as 0, is set back to 1.
        if (System.Math.Abs(Time.timeScale) < 1)
        {
            Time.timeScale = 1;
        }

        BMBSingleton<ParkingChecker>.I.enabled = true ;

        BMBSingleton<PatientLauncher>.I.CheckPatientsWithinMap();
        BMBSingleton<LookAtTargetSpot>.I.GetTargetSpot();
        BMBSingleton<PatientsHealth>.I.Health = 0;

        ResetPlayer();
    }

    public void ResetPlayer()
    {
        // Full brake, full handbrake and zero velocity together hold the car still at the start.
        BMBSingleton<Player>.I.GetComponent<CarControl>().brakeInput = 1f;
        BMBSingleton<Player>.I.GetComponent<CarControl>().handbrakeInput = 1f ;

        BMBSingleton<Player>.I.rigidbody.velocity = Vector3.zero ;
    }

    private void OnGameCompleted()
    {
        Debug.LogError("YOU FUCKING WON!");
    }

    private bool OnHighestLevel
    {
        get
        {
            // Becomes true once the selection runs past the last level.
            return CurrentLevelCnt > _levelsGui.Length;
        }
    }

    private void Back()
    {
        BMBSingleton<GuiManager>.I.GoBack();
    }

    public void ClickedBratalin()
    {
        Application.OpenURL("http://www.moregames-portal.example/?utm_source=PARKIT_3D_SCHOOL_BUS_GAME&utm_medium=CPC&utm_content=MORE_GAMES_BUTTON&utm_campaign=GAME");
    }
}
