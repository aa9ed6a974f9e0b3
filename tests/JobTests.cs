/*
 * Drives the example through its scenes: each test resets and loads a scene with Game.Load, acts
 * through Program's taps and contacts and Engine.Run, and then asserts on the objects shown,
 * PlayerPrefs, ad counts and Time.timeScale. Timed steps are checked by running to one frame short
 * of the moment, asserting that nothing has happened yet, and then running one more 0.02 s frame.
 * Engine.Run rounds seconds / 0.02 to a frame count, so 5.98 s is 299 frames. The engine's state
 * is static, so these tests rely on running one at a time.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One test for each job of the game, through the example's scenes.
/// </summary>
public class JobTests
{
    [Fact]
    public void LoadingAsksForOneInterstitialAndOpensMainAfterSixSeconds()
    {
        Game.Load("Loading");
        // Keep this reference: loading Main builds a new AdsManager and replaces Instance, and the
        // interstitial is counted on this one.
        AdsManager ads = AdsManager.Instance;
        // After 299 frames the scene is still Loading; the 300th frame ends with LoadPending
        // switching to Main.
        Engine.Run(5.98f);
        Assert.Equal("Loading", Game.Scene);
        Engine.Run(0.02f);
        Assert.Equal("Main", Game.Scene);
        Assert.Equal(1, ads.interstitials);
    }

    [Fact]
    public void MainMenuOpensLevelSelectionTheQuitDialogAndTheStore()
    {
        Game.Load("Main");
        Program.Tap("OnPlay");
        Assert.True(Game.Shown("LevelSelectionPanel"));
        Assert.False(Game.Shown("MainMenuPanel"));
        Program.Tap("BackFromLevels");
        Assert.True(Game.Shown("MainMenuPanel"));
        Assert.False(Game.Shown("LevelSelectionPanel"));
        Program.Tap("Exit");
        Assert.True(Game.Shown("QuitPanel"));
        Assert.False(Game.Shown("MainMenuPanel"));
        // The test expects Exit to ask for one interstitial.
        Assert.Equal(1, AdsManager.Instance.interstitials);
        Program.Tap("No");
        Assert.False(Game.Shown("QuitPanel"));
        Assert.True(Game.Shown("MainMenuPanel"));

        bool quit = false;
        Action onQuit = () => quit = true;
        // Application.Quit raises quitting; the handler is removed afterwards so that later quits
        // leave this local alone.
        Application.quitting += onQuit;
        // OpenURL writes to the console, which Game.Printed captures.
        string printed = Game.Printed(() =>
        {
            Program.Tap("OnRateUs");
            Program.Tap("MoreGames");
            Program.Tap("Yes");
        });
        Application.quitting -= onQuit;
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=YOUR_APP_ID", printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=YOUR_DEVELOPER_ID", printed);
        Assert.True(quit);
    }

    [Fact]
    public void LevelClickSavesTheLevelAndOpensGamePlayAfterThreeSeconds()
    {
        Game.Load("Main");
        AdsManager ads = AdsManager.Instance;
        Program.Tap("OnPlay");
        // Tap passes 4 as the argument to every onLevelClick method in the scene.
        Program.Tap("onLevelClick", 4);
        Assert.Equal(4, PlayerPrefs.GetInt("Level_num"));
        Assert.True(Game.Shown("LoadingPanel"));
        Assert.False(Game.Shown("LevelSelectionPanel"));
        Engine.Run(2.98f);
        Assert.Equal(0, ads.interstitials);
        Engine.Run(0.02f);
        Assert.Equal(1, ads.interstitials);
        Assert.Equal("GamePlay", Game.Scene);
        // Level_num 4 leaves only Pick_level_5 active: the pickup's number is the level number
        // plus one.
        Assert.Equal(new[] { "Pick_level_5" }, Game.ShownStartingWith("Pick_level_"));
    }

    [Fact]
    public void TheFirstLevelNumLockImagesAreHidden()
    {
        Game.Load("Main");
        // With levelNum unset, 29 of the 30 locks are expected to show; after levelNum 3 and a
        // reload, 27 are expected, with Lock_1 to Lock_3 hidden.
        Assert.Equal(29, Game.ShownStartingWith("Lock_").Length);
        Assert.False(Game.Shown("Lock_1"));
        PlayerPrefs.SetInt("levelNum", 3);
        // Called outside a frame, LoadScene rebuilds at once, and PlayerPrefs, being static,
        // survive the reload.
        SceneManager.LoadScene("Main");
        Assert.Equal(27, Game.ShownStartingWith("Lock_").Length);
        Assert.False(Game.Shown("Lock_3"));
        Assert.True(Game.Shown("Lock_4"));
    }

    [Fact]
    public void SoundButtonMutesAndTheNextSceneRestoresIt()
    {
        Game.Load("Main");
        Program.Tap("musicOnff");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        // The reload builds a new mixer, and the stub drops values set during Awake, so the -80
        // expected here has to be set after Awake.
        SceneManager.LoadScene("Main");
        Assert.Equal("SoundOff", SoundSprite());
        Assert.Equal(-80, Music());
        Program.Tap("musicOnff");
        Assert.Equal("SoundOn", SoundSprite());
        Assert.Equal(0, Music());
        Assert.Equal(2, PlayerPrefs.GetInt("Sound"));
    }

    internal static string SoundSprite()
    {
        return Game.Get<SoundManager>().Sound.image.sprite.name;
    }

    internal static float Music()
    {
        // NaN when Music was never set, so an assertion against a number fails instead of reading
        // 0.
        return Game.Get<SoundManager>().audio.GetFloat("Music", out float value) ? value : float.NaN;
    }

    [Fact]
    public void VictimLevelStartsWithItsBodyPickupVictimsBriefingAndTimer()
    {
        Game.Load("GamePlay", 1);
        Assert.Equal(new[] { "Pick_level_2" }, Game.ShownStartingWith("Pick_level_"));
        Assert.True(Game.Shown("Victums"));
        Assert.True(Game.Shown("Instruction_Panel_2"));
        Assert.False(Game.Shown("PlayPanel"));
        // 249 frames still show the briefing; the 250th, at 5 s, is expected to replace it with
        // PlayPanel and the timer text "55".
        Engine.Run(4.98f);
        Assert.True(Game.Shown("Instruction_Panel_2"));
        Engine.Run(0.02f);
        Assert.False(Game.Shown("Instruction_Panel_2"));
        Assert.True(Game.Shown("PlayPanel"));
        Assert.Equal("55", Game.Get<GamePlay>().TimeText.text);
    }

    [Fact]
    public void FirePickupFreezesTheVehicleAndBriefsForThreeSeconds()
    {
        Game.Load("GamePlay", 0);
        // 102 frames of OnTriggerStay with the first active PickPassenger's collider; once no such
        // object is left, the calls stop.
        Program.Stay("PickPassenger", 2.04f);
        Assert.Empty(Game.ShownStartingWith("Pick_level_"));
        Assert.Equal(RigidbodyConstraints.FreezePosition, Game.Vehicle);
        Assert.True(Game.Shown("Fire"));
        // Level 0's drop point is expected to be Drop_Point_20.
        Assert.Equal(new[] { "Drop_Point_20" }, Game.ShownStartingWith("Drop_Point_"));
        Assert.True(Game.Shown("Instruction_Panel_1"));
        Assert.False(Game.Shown("PlayPanel"));
        Engine.Run(2.98f);
        Assert.True(Game.Shown("Instruction_Panel_1"));
        Engine.Run(0.02f);
        Assert.False(Game.Shown("Instruction_Panel_1"));
        Assert.True(Game.Shown("PlayPanel"));
        Assert.Equal(RigidbodyConstraints.None, Game.Vehicle);
    }

    [Fact]
    public void FireDropSpraysThenCompletesAndUnlocksTheNextLevel()
    {
        Game.Load("GamePlay", 0);
        Game.PickUpAndDrop();
        CanonRotate canon = Game.Get<CanonRotate>();
        Assert.True(canon.enabled);
        Assert.True(Game.Shown("WaterFall"));
        // The expected facing (1, 0) is the direction from the origin to the CanonTarget at (10,
        // 0, 0), once normalized.
        Engine.Run(10);
        Game.AssertFacing(1, 0, canon);
        Assert.False(Game.Shown("Fire"));
        Assert.False(Game.Shown("WaterFall"));
        // 99 frames, then one more: the complete panel is expected exactly 2 s after the spray
        // ends.
        Engine.Run(1.98f);
        Assert.False(Game.Shown("LevelCompletePanel"));
        Engine.Run(0.02f);
        Assert.True(Game.Shown("LevelCompletePanel"));
        Assert.False(Game.Shown("PlayPanel"));
        Assert.False(canon.enabled);
        Assert.True(GamePlay.NextLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("levelNum"));
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void TouchingWaterFailsTheLevelAndPausesAudio()
    {
        Game.Load("GamePlay", 0);
        // Hit sends OnCollisionEnter with a Collision around the first active object tagged Water.
        Program.Hit("Water");
        Assert.True(Game.Shown("LevelFailPanel"));
        Assert.False(Game.Shown("PlayPanel"));
        Assert.True(AudioListener.pause);
        Assert.Equal(0.00001f, Time.timeScale);
    }

    [Fact]
    public void PauseResumeRestartHomeAndRateUs()
    {
        Game.Load("GamePlay", 0);
        Program.Tap("OnPause");
        Assert.True(Game.Shown("PausePanel"));
        Assert.False(Game.Shown("PlayPanel"));
        Assert.True(AudioListener.pause);
        // After 100 paused frames, the timer text is expected still to be the Text's default empty
        // string.
        Engine.Run(2);
        Assert.Equal("", Game.Get<GamePlay>().TimeText.text);
        Program.Tap("OnResume");
        Assert.False(Game.Shown("PausePanel"));
        Assert.True(Game.Shown("PlayPanel"));
        Assert.False(AudioListener.pause);
        Engine.Run(1);
        Assert.Equal("149", Game.Get<GamePlay>().TimeText.text);

        Program.Tap("OnPause");
        // Game.Get returns the first GamePlay in Engine.Objects, and a reload empties that list,
        // so NotSame shows that the scene was rebuilt.
        GamePlay before = Game.Get<GamePlay>();
        Program.Tap("OnRestart");
        Assert.NotSame(before, Game.Get<GamePlay>());
        Assert.True(Game.Shown("PlayPanel"));
        Assert.False(AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.drivinggame",
            Game.Printed(() => Program.Tap("OnRateUs")));
        Program.Tap("OnPause");
        Program.Tap("OnHomeClick");
        Assert.Equal("Main", Game.Scene);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void SteeringButtonCyclesTiltWheelAndArrows()
    {
        // Set to true before the load so that the test can check that GamePlay's load turns it
        // off.
        RCC_Settings.Instance.useAccelerometerForSteering = true;
        Game.Load("GamePlay", 0);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Program.Tap("SwitchBeteenSteeringTiltArrow");
        AssertSteering("Tilt", true, false);
        Program.Tap("SwitchBeteenSteeringTiltArrow");
        AssertSteering("Steer", false, true);
        Program.Tap("SwitchBeteenSteeringTiltArrow");
        AssertSteering("Arrow", false, false);
    }

    static void AssertSteering(string sprite, bool tilt, bool wheel)
    {
        Assert.Equal(sprite, Game.Get<PlayUI>().TiltArrowSteer.image.sprite.name);
        Assert.Equal(tilt, RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal(wheel, RCC_Settings.Instance.useSteeringWheelForSteering);
    }

    [Fact]
    public void EachPanelEnableReportsOnceToAdsManager()
    {
        Game.Load("GamePlay", 1);
        AdsManager ads = AdsManager.Instance;
        // Each time PausePanel is activated, its scripts get OnEnable again, so two pauses are
        // expected to report twice.
        Program.Tap("OnPause");
        Program.Tap("OnResume");
        Program.Tap("OnPause");
        Program.Tap("OnResume");
        Game.PickUpAndDrop();
        Program.Hit("Water");
        Assert.Equal(2, ads.paused);
        Assert.Equal(1, ads.completed);
        Assert.Equal(1, ads.failed);
    }

    [Fact]
    public void PropsFaceTheirTargetsSpinAndWalk()
    {
        Game.Load("GamePlay", 1);
        MaleMoveAndSit male = Game.Get<MaleMoveAndSit>();
        // 15 frames of Update.
        Engine.Run(0.3f);
        // The ArrowMarker at (-3, 0, 0), seen from the origin, gives the facing (-1, 0).
        Game.AssertFacing(-1, 0, Game.Get<ArrowControl>());
        // Rotate turns the initial facing (0, 0, 1) about up into (sin θ, 0, cos θ), so (-0.866,
        // 0.5) is a turn of -60 degrees.
        Game.AssertFacing(-0.866f, 0.5f, Game.Get<CoinRotate>());
        // The facing (1, 0) points at the StaffTarget at (4, 0, 0); the victim is expected to have
        // moved to x = 0.6 after 0.3 s.
        Game.AssertFacing(1, 0, male);
        Assert.Equal(0.6f, male.transform.position.x, 3);
        // OnTriggerEnter with the StaffTarget's collider is expected to stop the walk at 0.6 and
        // set ReachAtTaxi.
        Program.Enter("StaffTarget");
        Engine.Run(1);
        Assert.Equal(0.6f, male.transform.position.x, 3);
        Assert.True(male.GetComponent<Animator>().GetBool("ReachAtTaxi"));

        Game.Load("Main");
        Engine.Run(1.5f);
        // After 75 frames, (-0.866, -0.5) is a turn of -120 degrees from (0, 0, 1), because sin θ
        // = -0.866 and cos θ = -0.5.
        Game.AssertFacing(-0.866f, -0.5f, Game.Get<GarageRotate>());
    }
}
