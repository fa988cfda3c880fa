using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads the preloader, then plays the commands read from standard
/// input, one a line, in frames of 0.1 s.
/// </summary>
public static class Program
{
    private const float FRAME = .1f;

    public static void Main()
    {
        Scenes.Register();
        Engine.Load("Preloader");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            Console.WriteLine("> " + line);
            try
            {
                Play(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("Can't: " + e.Message);
            }
        }
    }

    private static void Play(string[] w)
    {
        switch (w[0])
        {
            case "wait":
                for (int i = (int)Math.Round(Number(w[1]) / FRAME); i > 0; i--)
                    Engine.Frame(FRAME);
                break;
            case "click":
                Find(w[1]).SendMessage(w[2]);
                break;
            case "key":
                Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                break;
            case "move":
                Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                break;
            case "crash":
                Collision hit = new Collision();
                hit.gameObject = Find("Wall");
                hit.relativeVelocity = new Vector3(0, 0, Number(w[1]));
                Find("Player").SendMessage("OnCollisionEnter", hit);
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("commands are wait, click, key, move, crash and show");
        }
    }

    private static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    private static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
            throw new ArgumentException("no object " + name);
        return go;
    }

    /// <summary>
    /// What the screen shows: the visible panels with their widgets, then the game's state.
    /// </summary>
    private static void Show()
    {
        foreach (PreLoader preLoader in UnityEngine.Object.FindObjectsOfType<PreLoader>())
            Console.WriteLine("Preloader: " + preLoader.label.text + ", bar " + (preLoader.progressBar.gameObject.activeSelf ? preLoader.progressBar.value.ToString("0.00") : "hidden"));
        foreach (UIPanel panel in UnityEngine.Object.FindObjectsOfType<UIPanel>().Where(p => p.alpha > 0))
        {
            Console.WriteLine(panel.name + " (alpha " + panel.alpha.ToString("0.00") + ")");
            foreach (UILabel label in panel.GetComponentsInChildren<UILabel>().Where(l => l.gameObject.activeInHierarchy))
                Console.WriteLine("  " + label.name + ": " + label.text);
            foreach (UISlider bar in panel.GetComponentsInChildren<UISlider>())
                Console.WriteLine("  " + bar.name + ": " + bar.value.ToString("0.00"));
            foreach (UISprite sprite in panel.GetComponentsInChildren<UISprite>().Where(s => s.alpha > 0))
                Console.WriteLine("  " + sprite.name + ": fill " + sprite.fillAmount);
        }
        if (BMBSingleton<Player>.I == null)
            return;
        GameObject target = BMBSingleton<LookAtTargetSpot>.I._targetSpot;
        Console.WriteLine("Player at " + BMBSingleton<Player>.I.transform.position + ", health " + BMBSingleton<Player_Health>.I.MPlayerHealth
            + ", patient health " + BMBSingleton<PatientsHealth>.I.Health + ", score " + BMBSingleton<ScoreSystem>.I.roundScore
            + ", patients left " + BMBSingleton<PatientLauncher>.I.PatientsToPickUp);
        Console.WriteLine("Arrow on " + (target == null ? "nothing" : target.name + " at " + target.transform.position)
            + ", target spot " + (GameObject.Find("TargetSpot[S]") != null ? "on" : "off"));
        Console.WriteLine("inGame " + BMBSingleton<Player>.I.inGame + ", paused " + BMBSingleton<Player>.I.paused + ", timeScale " + Time.timeScale
            + ", quality " + QualitySettings.GetQualityLevel() + ", levels unlocked " + BMBSingleton<P_Levels>.I.LevelUnlockedCnt
            + ", current level " + BMBSingleton<P_Levels>.I.CurrentLevelCnt);
    }
}
