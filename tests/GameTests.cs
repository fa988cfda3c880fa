/*
 * End-to-end checks of the game's flow. Each test starts a scene through Engine, advances
 * simulated time with Wait, and drives input through the inherited helpers Click, Move, Crash,
 * Menu and StartLevel, or through Engine.Press. Results are read from panel alpha, singleton
 * instances reached through BMBSingleton, PlayerPrefs and the captured console text in Out. Waits
 * add up within a test, so each assertion checks the state at a cumulative moment of play.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void PreloaderShowsProgressThenLoadsLevel1()
    {
        Engine.Load("Preloader");
        PreLoader preLoader = Object.FindObjectsOfType<PreLoader>()[0];
        // The checks fall at 0.5, 0.6, 3.1 and 5.0 seconds after loading. The caption holds
        // through the first two, the label reads 62% at 3.1, and by 5.0 the bar is hidden and the
        // preloader destroyed.
        Wait(.5f);
        Assert.Equal("Fixing the hospital", preLoader.label.text);
        Wait(.1f);
        Assert.Equal("Fixing the hospital", preLoader.label.text);
        Wait(2.5f);
        Assert.Equal("62%", preLoader.label.text);
        Wait(1.9f);
        Assert.False(preLoader.progressBar.gameObject.activeSelf);
        // This uses the overloaded == so that a destroyed PreLoader reads as null. Assert.Null
        // would see the live reference and fail.
        Assert.True(preLoader == null);
        Assert.NotNull(GameObject.Find("P_ArRush"));
    }

    [Fact]
    public void SplashGivesWayToMainMenu()
    {
        Engine.Load("Level1");
        // At 1 second the splash panel is shown and the menu hidden. By 4.5 seconds the two have
        // swapped.
        Wait(1);
        Assert.Equal(1, Alpha("P_ArRush"));
        Assert.Equal(0, Alpha("P_MainMenu"));
        Wait(3.5f);
        Assert.Equal(0, Alpha("P_ArRush"));
        Assert.Equal(1, Alpha("P_MainMenu"));
    }

    [Fact]
    public void MenusOpenTheirPanelsAndBackReturns()
    {
        Menu();
        // Pressing Back on the options panel before it was ever opened must leave the main menu
        // showing.
        Click("P_Options", "Back");
        Wait(1);
        Assert.Equal(1, Alpha("P_MainMenu"));
        foreach (string[] item in new[] { new[] { "StartGame", "P_Levels" }, new[] { "Options", "P_Options" }, new[] { "Credits", "P_Credits" } })
        {
            Click("P_MainMenu", item[0]);
            Wait(1);
            Assert.Equal(0, Alpha("P_MainMenu"));
            Assert.Equal(1, Alpha(item[1]));
            Click(item[1], "Back");
            Wait(1);
            Assert.Equal(1, Alpha("P_MainMenu"));
            Assert.Equal(0, Alpha(item[1]));
        }
        // A visit to Credits is reported as an analytics event in the console output.
        Assert.Contains("GA event: Checked Credits 1", Out.ToString());
    }

    [Fact]
    public void OptionsSetQuality()
    {
        Menu();
        Click("P_Options", "Medium");
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Click("P_Options", "Good");
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Click("P_Options", "Fast");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void LevelListReadsProgressAndPlacesEntriesByNumber()
    {
        Menu();
        // With no saved progress, only the first level counts as unlocked.
        Assert.Equal(1, BMBSingleton<P_Levels>.I.LevelUnlockedCnt);

        Engine.Reset();
        PlayerPrefs.SetInt("CurrentLevelGui", 2);
        PlayerPrefs.SetInt("LevelStars1", 3);
        Engine.Scenes["Shuffled"] = () =>
        {
            Scenes.Level1();
            Transform table = GameObject.Find("LevelTable").transform;
            Transform first = table.GetChild(0);
            first.parent = null;
            first.parent = table;
        };
        Engine.Load("Shuffled");
        Wait(.1f);
        P_Levels levels = BMBSingleton<P_Levels>.I;
        Assert.Equal(2, levels.CurrentLevelGui.LevelNum);
        Assert.Equal(new[] { "Level 2 ", "Locked", "Level 1 ***" }, levels.GetComponentsInChildren<UILabel>().Select(l => l.text));
        Assert.Equal(3, levels.AllStars);
        // Three entries at three stars each give 9 available, and only level 1's saved 3 stars are
        // earned.
        Assert.Equal(9, levels.AllStarsAvailable);
    }

    [Fact]
    public void StartingALevelLoadsItsMap()
    {
        StartLevel();
        Assert.Equal(1, Alpha("P_HUD"));
        Assert.Equal(0, Alpha("P_Levels"));
        Assert.Equal(100, BMBSingleton<Player_Health>.I.MPlayerHealth);
        Assert.Equal(1, BMBSingleton<P_HUD>.I._healthBar.value);
        Assert.Equal(1, BMBSingleton<PatientLauncher>.I.PatientsToPickUp);
        // Level 1 has one patient and the guide arrow aims at it. The parking spot stays absent
        // until the patients are picked up.
        Assert.Equal(GameObject.Find("Patient 1.1"), BMBSingleton<LookAtTargetSpot>.I._targetSpot);
        Assert.Null(GameObject.Find("TargetSpot[S]"));
        Assert.True(BMBSingleton<Player>.I.inGame);
    }

    [Fact]
    public void EscapePausesAndMenusLeave()
    {
        StartLevel();
        Engine.Press(KeyCode.Escape);
        Wait(1);
        Assert.Equal(1, Alpha("P_PauseMenu"));
        // Pausing freezes time, and Continue restores timeScale to 1.
        Assert.Equal(0, Time.timeScale);
        Click("P_PauseMenu", "Continue");
        Wait(1);
        Assert.Equal(1, Alpha("P_HUD"));
        Assert.Equal(0, Alpha("P_PauseMenu"));
        Assert.Equal(1, Time.timeScale);

        Engine.Press(KeyCode.Escape);
        Wait(1);
        Click("P_PauseMenu", "MainMenu");
        Wait(1);
        Assert.Equal(1, Alpha("P_MainMenu"));
        Assert.Equal(0, Alpha("P_HUD"));
        // From the main menu, Escape must not open the pause menu, and time keeps running.
        Engine.Press(KeyCode.Escape);
        Wait(1);
        Assert.Equal(0, Alpha("P_PauseMenu"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CrashesCostHealthUntilTheLevelIsLost()
    {
        StartLevel();
        Player_Health health = BMBSingleton<Player_Health>.I;
        // Floor contact and a hit of 1 leave health at 100. Two hits of 20 together take 20, and
        // the bar shows 80 of 100 as 0.8.
        Crash("Floor", 50);
        Crash("Wall", 1);
        Assert.Equal(100, health.MPlayerHealth);
        Crash("Wall", 20);
        Crash("Wall", 20);
        Assert.Equal(80, health.MPlayerHealth);
        Assert.Equal(.8f, BMBSingleton<P_HUD>.I._healthBar.value);
        Assert.True(BMBSingleton<ScoreSystem>.I.roundScore < 0);
        // After about a second, the HUD label catches up with the negative round score.
        Wait(1.1f);
        Assert.Equal(BMBSingleton<ScoreSystem>.I.roundScore.ToString(), BMBSingleton<P_HUD>.I.HudScoreLabel.text);

        // While invulnerable, a hit of 20 costs nothing, and 10.2 seconds later the effect has
        // ended.
        BMBSingleton<PUInvulnerable>.I.OnHit();
        Crash("Wall", 20);
        Assert.Equal(80, health.MPlayerHealth);
        Wait(10.2f);
        Assert.False(PUInvulnerable.Invulnerable);

        // A hit of 200 ends the round, shows the lost screen and logs the failure.
        Crash("Wall", 200);
        Wait(1);
        Assert.Equal(1, Alpha("P_YouLostScreen"));
        Assert.Equal(0, Alpha("P_HUD"));
        Assert.False(BMBSingleton<Player>.I.inGame);
        Assert.Contains("GA event: Failed Level 1 1", Out.ToString());
        Click("P_YouLostScreen", "Back");
        Wait(1);
        Assert.Equal(1, Alpha("P_MainMenu"));
    }

    [Fact]
    public void PatientsArePickedUpAfterFiveSecondsOnEnd()
    {
        // Level 2 is chosen so that both of its patients can be tested.
        PlayerPrefs.SetInt("CurrentLevelGui", 2);
        StartLevel();
        PatientLauncher launcher = BMBSingleton<PatientLauncher>.I;
        // The player waits three seconds at the patient, steps away, then waits three more. At 3
        // seconds into the second stay the patient is still there, and at 5.2 it is gone, so
        // leaving restarts the five-second count.
        Move("Player", new Vector3(-15, 0, 20));
        Wait(3);
        Move("Player", Vector3.zero);
        Wait(.1f);
        Move("Player", new Vector3(-15, 0, 20));
        Wait(3);
        Assert.NotNull(GameObject.Find("Patient 2.1"));
        Wait(2.2f);
        Assert.Null(GameObject.Find("Patient 2.1"));
        Assert.Equal(1, launcher.PatientsToPickUp);
        Assert.Equal(1, launcher.CurrentPatient);
        Assert.Equal(100, BMBSingleton<PatientsHealth>.I.Health);
        Assert.True(BMBSingleton<P_HUD>.I.PickedUpPatientLabel.gameObject.activeSelf);
        Assert.Equal(GameObject.Find("Patient 2.2"), BMBSingleton<LookAtTargetSpot>.I._targetSpot);
        Assert.Null(GameObject.Find("TargetSpot[S]"));
        Wait(3);
        Assert.False(BMBSingleton<P_HUD>.I.PickedUpPatientLabel.gameObject.activeSelf);

        // The second patient also takes 5.2 seconds. With none left, the arrow turns to the
        // parking spot, which now appears.
        Move("Player", new Vector3(15, 0, 20));
        Wait(5.2f);
        Assert.Equal(0, launcher.PatientsToPickUp);
        Assert.Equal(GameObject.Find("TargetSpot[S]"), BMBSingleton<LookAtTargetSpot>.I._targetSpot);
        Assert.NotNull(GameObject.Find("TargetSpot[S]"));
    }

    [Fact]
    public void LosingACarriedPatientFailsTheLevel()
    {
        StartLevel();
        // A hit of 2 does not end the round. Only the carried patient's health reaching 0 does.
        Crash("Wall", 2);
        Wait(.1f);
        Assert.True(BMBSingleton<Player>.I.inGame);
        Move("Player", new Vector3(0, 0, 20));
        Wait(5.2f);
        BMBSingleton<PatientsHealth>.I.Health = 0;
        Wait(1);
        Assert.False(BMBSingleton<Player>.I.inGame);
        Assert.Equal(1, Alpha("P_YouLostScreen"));
    }

    [Fact]
    public void ParkingCompletesTheLevelWithStarsByHealth()
    {
        StartLevel();
        // After a hit of 60 the level earns 2 stars, and completing level 1 selects and saves
        // level 2.
        Crash("Wall", 60);
        CompleteLevel();
        P_Levels levels = BMBSingleton<P_Levels>.I;
        Assert.Equal(2, levels.CurrentLevelGui.LevelNum);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelStars1", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevelGui", 0));
        Assert.Equal("Level 2 ", levels.CurrentLevelGui.GetComponent<UILabel>().text);
        Assert.Equal(1, Alpha("P_Levels"));
        Assert.Equal(0, Alpha("P_HUD"));
        Assert.False(BMBSingleton<Player>.I.inGame);
        Assert.Contains("Ad: smart wall ad would show", Out.ToString());
    }

    [Fact]
    public void AfterTheLastLevelPlayWrapsAndReplaysUnlockNothing()
    {
        // Completing level 3 wraps the selection back to 1 while 3 levels stay unlocked. Replaying
        // level 1 then saves CurrentLevelGui as 4 without unlocking more.
        PlayerPrefs.SetInt("CurrentLevelGui", 3);
        StartLevel();
        CompleteLevel();
        P_Levels levels = BMBSingleton<P_Levels>.I;
        Assert.Equal(3, PlayerPrefs.GetInt("LevelStars3", 0));
        Assert.Equal(1, levels.CurrentLevelCnt);
        Assert.Equal(3, levels.LevelUnlockedCnt);

        Click("P_Levels", "LoadSelectedLevel");
        Wait(1);
        Assert.NotNull(GameObject.Find("Patient 1.1"));
        CompleteLevel();
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevelGui", 0));
        Assert.Equal(3, levels.LevelUnlockedCnt);
        Assert.Equal(2, levels.CurrentLevelCnt);
    }

    [Fact]
    public void PowerUpTimersRestartAndEndWithTheGame()
    {
        StartLevel();
        Transform cars = BMBSingleton<VehicleSorter>.I.transform;
        // With a long duration, the power-up hides every second car: cars 1 and 3 of the first
        // four.
        BMBSingleton<PUHalfCars>.I.Duration = 1000;
        BMBSingleton<PUHalfCars>.I.OnHit();
        Assert.Equal(new[] { true, false, true, false }, Enumerable.Range(0, 4).Select(i => cars.GetChild(i).gameObject.activeSelf));
        // PerT keeps real time, so the half second is slept as well as played.
        Thread.Sleep(500);
        Wait(.5f);
        // A second hit while the power-up is active restarts its timer. Car 1 is still hidden 1.2
        // seconds later and back after 1.6.
        BMBSingleton<PUHalfCars>.I.OnHit();
        Wait(1.2f);
        Assert.False(cars.GetChild(1).gameObject.activeSelf);
        Wait(.4f);
        Assert.True(cars.GetChild(1).gameObject.activeSelf);

        BMBSingleton<PUHalfCars>.I.OnHit();
        // Leaving for the main menu while the power-up runs brings the hidden cars back at once.
        Click("P_PauseMenu", "MainMenu");
        Assert.True(cars.GetChild(3).gameObject.activeSelf);
    }

    [Fact]
    public void BeepersSenseTrafficAtEachCorner()
    {
        StartLevel();
        UISprite[] sprites = BMBSingleton<P_HUD>.I.GetComponentsInChildren<UISprite>();
        Assert.All(sprites, s => Assert.Equal(1, s.alpha));
        // A car placed close to the player empties one corner's beeper and plays the beep at the
        // car's position.
        Move("Car 1", new Vector3(-1, 0, 2));
        Wait(1);
        Assert.Equal(new float[] { 0, 1, 1, 1 }, sprites.Select(s => s.fillAmount));
        Assert.Contains("Plays Beep at (-1.0, 0.0, 2.0)", Out.ToString());

        // ForceStop hides all four sprites, and moving the player shows them again within 0.2
        // seconds.
        BMBSingleton<PUBeepers>.I.ForceStop();
        Assert.All(sprites, s => Assert.Equal(0, s.alpha));
        Move("Player", new Vector3(10, 0, 10));
        Wait(.2f);
        Assert.All(sprites, s => Assert.Equal(1, s.alpha));
    }

    [Fact]
    public void ArrowTurnsOnlyWhenFartherThanFive()
    {
        StartLevel();
        Transform arrow = BMBSingleton<LookAtTargetSpot>.I.transform;
        Move("Player", new Vector3(10, 0, 20));
        Wait(.1f);
        // The expected -90 relies on the stub's unwrapped angles. The second spot is meant to lie
        // within five of the target, so the arrow keeps its earlier heading.
        Assert.Equal(-90, arrow.eulerAngles.y, 3);
        Move("Player", new Vector3(2, 0, 17));
        Wait(.1f);
        Assert.Equal(-90, arrow.eulerAngles.y, 3);
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        Engine.Load("Preloader");
        Click("PreLoader", "ClickedBratalin");
        Menu();
        Click("P_Levels", "ClickedBratalin");
        foreach (string handler in new[] { "ClickedMoreGames", "Preloader", "ClickedLogo", "ClickedFaceBook", "ClickedTwitter", "Y8" })
            Click("LinkManager", handler);
        string[] lines = Out.ToString().Split('\n');
        // Eight pages open: one from each of the two ClickedBratalin clicks and one from each of
        // the six LinkManager handlers. Six of these clicks log an analytics event.
        Assert.Equal(8, lines.Count(l => l.StartsWith("Opens http")));
        Assert.Equal(6, lines.Count(l => l.StartsWith("GA event: Clicked")));
        Assert.Contains("utm_content=BRATALIN_LOGO", lines[0]);
        Assert.Contains("utm_content=MORE_GAMES_BUTTON", lines[1]);
    }
}
