using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part of the scenes: builds every object that the scripts look up, each named
/// after its class, with the fields a scene would set.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["Preloader"] = Preloader;
        Engine.Scenes["Level1"] = Level1;
    }

    public static void Preloader()
    {
        PreLoader preLoader = Add<PreLoader>();
        preLoader.label = Obj("Label", preLoader.transform).AddComponent<UILabel>();
        preLoader.progressBar = Obj("ProgressBar", preLoader.transform).AddComponent<UISlider>();
    }

    public static void Level1()
    {
        Panel<P_ArRush>();
        Panel<P_MainMenu>();
        P_Levels levels = Panel<P_Levels>();
        Transform table = Obj("LevelTable", levels.transform).transform;
        for (int n = 1; n <= 3; n++)
        {
            GameObject entry = Obj("Level " + n, table);
            entry.AddComponent<UILabel>();
            entry.AddComponent<LevelGui>().TimeToComplete = 60 * n;
        }
        Set(levels, "_levelTableParent", table);
        Panel<P_Options>();
        Panel<P_Credits>();
        P_HUD hud = Panel<P_HUD>();
        hud._healthBar = Obj("HealthBar", hud.transform).AddComponent<UISlider>();
        hud.HudScoreLabel = Obj("ScoreLabel", hud.transform).AddComponent<UILabel>();
        hud.PickedUpPatientLabel = Obj("PickedUpPatientLabel", hud.transform).AddComponent<UILabel>();
        hud.PickedUpPatientLabel.text = "Patient picked up";
        hud.PickedUpPatientLabel.gameObject.SetActive(false);
        hud.ReverseParkingGameObject = Obj("ReverseParking", hud.transform);
        UISprite[] sprites = new UISprite[4];
        for (int i = 0; i < 4; i++)
        {
            sprites[i] = Obj("Beeper " + (i + 1), hud.transform).AddComponent<UISprite>();
            sprites[i].alpha = 0;
        }
        Panel<P_PauseMenu>();
        Panel<P_YouLostScreen>();

        Add<GuiManager>();
        Add<PerT>();
        Add<ScoreSystem>();
        Add<MiniteCounter>();
        Add<Analytics>();
        Add<LinkManager>();
        Add<PowerUpManager>();
        Add<PatientLauncher>();
        Add<Win_Lose_Condition>().damage = 10;
        PUBeepers beepers = Add<PUBeepers>();
        beepers.enabled = false;
        Set(beepers, "_beep", new AudioClip { name = "Beep" });
        Set(beepers, "_sprites", sprites);
        Add<PUExtraTime>();
        Add<PUHalfCars>();
        Add<PUInvulnerable>();

        Transform traffic = Add<VehicleSorter>().transform;
        for (int i = 0; i < 4; i++)
        {
            GameObject car = Obj("Car " + (i + 1), traffic, 50 + 10 * i, 0, -50);
            car.layer = 11;
            car.AddComponent<BoxCollider>();
        }

        GameObject player = Obj("Player", null);
        player.tag = "Player";
        player.AddComponent<Player>();
        player.AddComponent<Player_Health>();
        player.AddComponent<PatientsHealth>();
        player.AddComponent<CarControl>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
        Transform[] points = new Transform[4];
        for (int i = 0; i < 4; i++)
            points[i] = Obj("BeeperPoint " + (i + 1), player.transform, i % 2 == 0 ? -1 : 1, 0, i < 2 ? 2 : -2).transform;
        Add<GameManager>().BeeperPoints = points;
        Obj("Arrow", player.transform, 0, 2, 0).AddComponent<LookAtTargetSpot>();

        GameObject spot = Obj("TargetSpot[S]", null, 0, 0, 40);
        spot.AddComponent<TurnOnTargetSpot>();
        spot.AddComponent<ParkingChecker>().enabled = false;
        Trigger(spot, new Vector3(4, 2, 6));

        ImlLevelEditorData data = Add<ImlLevelEditorData>();
        float[][] patients = { new float[] { 0, 20 }, new float[] { -15, 20, 15, 20 }, new float[] { -15, 30, 15, 10 } };
        data.Maps = new GameObject[patients.Length];
        for (int m = 0; m < patients.Length; m++)
        {
            GameObject map = Obj("Map " + (m + 1), data.transform);
            for (int p = 0; p < patients[m].Length; p += 2)
                Trigger(Obj("Patient " + (m + 1) + "." + (p / 2 + 1), map.transform, patients[m][p], 0, patients[m][p + 1]), Vector3.one * 2).AddComponent<PickUpPatient>();
            GameObject pickup = Trigger(Obj("PowerUp " + (m + 1), map.transform, 10, 0, 10), Vector3.one);
            pickup.AddComponent<Renderer>();
            pickup.AddComponent<PowerUpCollider>();
            map.SetActive(false);
            data.Maps[m] = map;
        }
        Set(levels, "_mapData", data);

        Obj("Floor", null).tag = "Floor";
        Obj("Wall", null, 0, 0, -20);
    }

    private static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    private static T Add<T>() where T : Component
    {
        return Obj(typeof(T).Name, null).AddComponent<T>();
    }

    private static T Panel<T>() where T : Component
    {
        GameObject go = Obj(typeof(T).Name, null);
        go.AddComponent<UIPanel>();
        go.AddComponent<PanelTween>();
        return go.AddComponent<T>();
    }

    private static GameObject Trigger(GameObject go, Vector3 size)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = size;
        return go;
    }

    /// <summary>
    /// Sets a serialized private field, as a scene file does.
    /// </summary>
    private static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
