/*
 * Builds each of the example's scenes in code and registers the builders by name, so that
 * SceneManager.LoadScene("Main") empties the scene and runs BuildMain. The builders run while
 * Engine.building is set, so no component wakes as it is added; LoadPending wakes the whole scene
 * after the builder returns. Because of this, Wire can set a script's fields by reflection after
 * AddComponent and the script still finds them filled in Awake. Register must run before the first
 * load; a name with no builder gives an empty scene.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's scenes, built in code in place of the scene files: each script placed and its fields
/// wired as the inspector would, with the tags the scripts look up and the objects inactive that the
/// code turns on. Missing art is a blank Sprite or AudioMixer.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Assigning by index rather than Add lets Register run again, as each test's Game.Load does,
    /// without a duplicate-key exception.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders["Loading"] = BuildLoading;
        SceneManager.builders["Main"] = BuildMain;
        SceneManager.builders["GamePlay"] = BuildGamePlay;
    }

    public static void BuildLoading()
    {
        // The GameObject constructor adds the object to Engine.Objects, so creating it is enough
        // to put it in the scene.
        new GameObject("Loading").AddComponent<Loading_Script>();
        new GameObject("AdsManager").AddComponent<AdsManager>();
    }

    public static void BuildMain()
    {
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        Wire(menu, "MainMenuPanel", true);
        Wire(menu, "LevelSelectionPanel", false);
        Wire(menu, "LoadingPanel", false);
        Wire(menu, "QuitPanel", false);

        LevelsHandlerLock locks = new GameObject("LevelsHandlerLock").AddComponent<LevelsHandlerLock>();
        // Index n holds Lock_(n+1), so Lock_1 is at index 0.
        locks.LockImages = new GameObject[30];
        for (int n = 0; n < 30; n++)
        {
            locks.LockImages[n] = new GameObject("Lock_" + (n + 1));
        }

        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        sound.SoundOn = new Sprite { name = "SoundOn" };
        sound.SoundOff = new Sprite { name = "SoundOff" };
        // A fresh mixer holds no parameters, so GetFloat("Music") fails until something sets it
        // outside Awake.
        sound.audio = new AudioMixer();
        sound.Sound = NewButton("SoundButton", sound.SoundOn);

        new GameObject("ShowcaseVehicle").AddComponent<GarageRotate>();
        new GameObject("AdsManager").AddComponent<AdsManager>();
    }

    public static void BuildGamePlay()
    {
        GameObject vehicle = new GameObject("Vehicle");
        // The Rigidbody shares the GamePlay object; the tests read its constraints through
        // Game.Vehicle.
        vehicle.AddComponent<Rigidbody>();
        GamePlay play = vehicle.AddComponent<GamePlay>();
        GameObject playPanel = Wire(play, "PlayPanel", true);
        // Wire returns the panel so that the ads script can go on it; the panel is inactive, so
        // that script gets Awake and OnEnable only when the panel is turned on.
        Wire(play, "LevelCompletePanel", false).AddComponent<AdsOnComplete>();
        Wire(play, "LevelFailPanel", false).AddComponent<AdsOnFail>();
        foreach (string field in new[] { "Instruction_Panel_1", "Instruction_Panel_2", "Instruction_Panel_3", "Good_job_Panel",
            "WaterFall", "Fire", "Victums", "Ambulance_Staff", "Roits" })
        {
            Wire(play, field, false);
        }
        Wire(play, "Fire_Camera", true);
        Wire(play, "TimeImage", true);
        for (int n = 1; n <= 30; n++)
        {
            // All 30 pickups start active and tagged alike; Program.Stay and Enter take the first
            // active one by tag, so the tests expect only the level's own pickup to be left.
            GameObject pickup = Wire(play, "Pick_level_" + n, true);
            pickup.tag = "PickPassenger";
            pickup.AddComponent<Collider>();
        }
        // Drop points exist only for these four levels, and they start inactive.
        foreach (int n in new[] { 1, 2, 12, 20 })
        {
            GameObject drop = Wire(play, "Drop_Point_" + n, false);
            drop.tag = "DropPassenger";
            drop.AddComponent<Collider>();
        }
        play.Player = new GameObject[3];
        for (int n = 0; n < 3; n++)
        {
            play.Player[n] = new GameObject("Player_" + n);
            play.Player[n].SetActive(false);
        }
        play.TimeText = new GameObject("TimeText").AddComponent<Text>();

        // Disabled before the scene wakes, the canon gets no OnEnable, Start or Update until
        // something sets enabled to true.
        new GameObject("WaterCanon") { tag = "WaterCanon" }.AddComponent<CanonRotate>().enabled = false;
        new GameObject("CanonTarget") { tag = "CanonTarget" }.transform.position = new Vector3(10, 0, 0);
        new GameObject("Water") { tag = "Water" }.AddComponent<Collider>();
        GameObject staffTarget = new GameObject("StaffTarget") { tag = "StaffTarget" };
        staffTarget.AddComponent<Collider>();
        staffTarget.transform.position = new Vector3(4, 0, 0);
        // play.Victums must already have been set by the Wire loop above, or these calls would
        // throw.
        play.Victums.AddComponent<Animator>();
        play.Victums.AddComponent<MaleMoveAndSit>();
        new GameObject("Arrow").AddComponent<ArrowControl>();
        new GameObject("ArrowMarker") { tag = "NewArrow" }.transform.position = new Vector3(-3, 0, 0);
        new GameObject("Coin").AddComponent<CoinRotate>();

        PlayUI ui = new GameObject("PlayUI").AddComponent<PlayUI>();
        // PlayUI gets the same PlayPanel object rather than a second Wire, so both scripts show
        // and hide one panel.
        ui.PlayPanel = playPanel;
        Wire(ui, "PausePanel", false).AddComponent<AdsOnPause>();
        ui.Tilt = new Sprite { name = "Tilt" };
        ui.Arrow = new Sprite { name = "Arrow" };
        ui.Steer = new Sprite { name = "Steer" };
        ui.TiltArrowSteer = NewButton("SteeringButton", ui.Arrow);

        // AdsManager.Awake sets the static Instance, so each scene load replaces it with a new
        // manager whose counts start at zero.
        new GameObject("AdsManager").AddComponent<AdsManager>();
    }

    /// <summary>
    /// A new object named after the owner's field, set into that field as the inspector would.
    /// </summary>
    static GameObject Wire(Component owner, string field, bool active)
    {
        GameObject gameObject = new GameObject(field);
        gameObject.SetActive(active);
        // GetField without binding flags finds only public fields: a misspelt or private field
        // name gives null, and SetValue then throws NullReferenceException.
        owner.GetType().GetField(field).SetValue(owner, gameObject);
        return gameObject;
    }

    static Button NewButton(string name, Sprite sprite)
    {
        GameObject gameObject = new GameObject(name);
        // The Image goes on first, so Button.image, which looks up the Image on its own object,
        // finds it.
        gameObject.AddComponent<Image>().sprite = sprite;
        return gameObject.AddComponent<Button>();
    }
}
