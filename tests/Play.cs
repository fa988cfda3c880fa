/*
 * Sets up a cleared engine and the start's scenes for each test, then drives play by stepping
 * time, sending messages to objects found by name, faking collisions and reading panel alpha; Out
 * collects everything the game prints.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a cleared engine with the start's scenes; what the game prints is kept in Out.
/// </summary>
public abstract class Play
{
    protected readonly StringWriter Out = new StringWriter();

    protected Play()
    {
        Engine.Reset();
        Scenes.Register();
        Console.SetOut(Out);
        // Error output is discarded, so only Out is checked.
        Console.SetError(TextWriter.Null);
    }

    protected static void Wait(float seconds)
    {
        // Time advances in 0.1-second frames, with seconds×10 rounded: 4.5 gives 45 frames, and
        // 0.04 gives none.
        for (int i = (int)Math.Round(seconds * 10); i > 0; i--)
            Engine.Frame(.1f);
    }

    protected static void Menu()
    {
        Engine.Load("Level1");
        Wait(4.5f);
    }

    protected static void StartLevel()
    {
        Menu();
        Click("P_MainMenu", "StartGame");
        Click("P_Levels", "LoadSelectedLevel");
        Wait(1);
    }

    protected static void Click(string name, string method)
    {
        GameObject.Find(name).SendMessage(method);
    }

    protected static void Move(string name, Vector3 position)
    {
        GameObject.Find(name).transform.position = position;
    }

    protected static void Crash(string obstacle, float speed)
    {
        Collision hit = new Collision();
        hit.gameObject = GameObject.Find(obstacle);
        // The crash speed is carried only on the z axis of the relative velocity.
        hit.relativeVelocity = new Vector3(0, 0, speed);
        GameObject.Find("Player").SendMessage("OnCollisionEnter", hit);
    }

    protected static float Alpha(string panel)
    {
        return GameObject.Find(panel).GetComponent<UIPanel>().alpha;
    }

    /// <summary>
    /// Parks five seconds at each patient in turn, then at the target spot.
    /// </summary>
    protected static void CompleteLevel()
    {
        foreach (GameObject patient in BMBSingleton<PatientLauncher>.I.PatientList)
        {
            Move("Player", patient.transform.position);
            // 5.2 seconds is 52 frames, leaving a margin over five seconds of summed frame times.
            Wait(5.2f);
        }
        Move("Player", new Vector3(0, 0, 40));
        // 60 frames at the spot passes ParkingChecker's five-second PARK_TIME.
        Wait(6);
    }
}
