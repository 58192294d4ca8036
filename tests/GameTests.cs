/*
 * Tests that play the game end to end through text commands and check the results. The constructor
 * gives each test its own saved-progress file and a fresh world, then starts the game. Run passes
 * "click", "key", "drive" and "wait" commands to Scenes.Run in order. Each test then checks scene
 * objects found by name, logged lines, PlayerPrefs and static game state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, on a fresh world and fresh saved progress, and
// plays it with the example's commands.
public class GameTests
{
    public GameTests()
    {
        // A new GUID file name means no earlier test or run leaves saved progress behind. The path
        // is set before Reset and Start so that startup loads from this empty file.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Engine.Reset();
        Scenes.Start();
    }

    /// <summary>
    /// Each command string goes to Scenes.Run in the order given.
    /// </summary>
    static void Run(params string[] commands) => Array.ForEach(commands, Scenes.Run);
    static GameObject Find(string name) => GameObject.Find(name);
    static bool Logged(string line) => Debug.lines.Contains(line);
    static string TextOf(string name) => Find(name).GetComponent<Text>().text;
    static GameManager Manager => Singleton<GameManager>.Instance;

    [Fact]
    public void MainMenuOpensUnderUiRootAndIsLogged()
    {
        Assert.Equal(Find("UIROOT").transform, Find("WindowMainMenu(Clone)").transform.parent);
        Assert.True(Logged("Analytics screen: Main Menu"));
        GameManager manager = Find("GameManager").GetComponent<GameManager>();
        Run("click ButtonTapHere");
        // Loading the level must keep the same GameManager instance rather than adding a second
        // one.
        Assert.Same(manager, Find("GameManager").GetComponent<GameManager>());
    }

    [Fact]
    public void PlayLoadsLevelOneWithTheSavedVehicleAndBanner()
    {
        // currentVehicle is zero-based while prefab names count from one, so index 2 spawns
        // VEHICLE-3.
        PlayerInfo.currentVehicle = 2;
        Run("click ButtonTapHere");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.NotNull(Find("RCCCanvas(Clone)"));
        Assert.NotNull(Find("VEHICLE-3(Clone)").GetComponent<RCCCarControllerV2>());
        Assert.True(Logged("Ads: banner loaded") && Logged("Ads: banner shown"));
    }

    [Fact]
    public void DrivingAddsKilometresUnlocksAndSavesWhenTheVehicleGoes()
    {
        PlayerInfo.kilometers = 9.95f;
        // 9.95 km plus a drive of 100 gives 10.05 km, so 100 counts as 0.1 km. Crossing 10 km
        // unlocks one vehicle. The label puts two spaces before KM.
        Run("click ButtonTapHere", "drive 100 1");
        Assert.Equal("10.05  KM", TextOf("DistanceTravelledText"));
        Assert.Equal(1, PlayerInfo.unlockedVehicles);
        Run("click ButtonBackToMenu BackToMenu");
        // Float sums are compared to two decimals.
        Assert.Equal(10.05f, PlayerPrefs.GetFloat("kilometers"), 2);
        Assert.Equal(1, PlayerPrefs.GetInt("unlockedVehicles"));
    }

    [Fact]
    public void DrivingWithoutTheDistanceTextStillCountsAndUnlocks()
    {
        PlayerInfo.kilometers = 9.95f;
        Run("click ButtonTapHere");
        // With the distance label gone, driving must still add kilometres and unlock.
        UnityEngine.Object.DestroyImmediate(Find("DistanceTravelledText"));
        Run("drive 100 1");
        Assert.Equal(10.05f, PlayerInfo.kilometers, 2);
        Assert.Equal(1, PlayerInfo.unlockedVehicles);
    }

    [Fact]
    public void UnlocksFollowTheHighestThresholdReached()
    {
        PlayerInfo.kilometers = 5;
        // 5 + 4.9 = 9.9 km stays under 10, so nothing is unlocked. Then 9.9 + 5.2 = 15.1 passes
        // both 10 and 15 in one step, giving 2 directly. Then 15.1 + 5.0 = 20.1 passes 20, giving
        // 3.
        Run("click ButtonTapHere", "drive 4900 1");
        Assert.Equal(0, PlayerInfo.unlockedVehicles);
        Run("drive 5200 1");
        Assert.Equal(2, PlayerInfo.unlockedVehicles);
        Run("drive 5000 1");
        Assert.Equal(3, PlayerInfo.unlockedVehicles);
    }

    [Fact]
    public void EmptyTankOpensRefuelThenAdAfterOneSecondAndContinueAfterThree()
    {
        // This drive empties the tank, so the vehicle and the RCC canvas are replaced by the
        // refuel window.
        Run("click ButtonTapHere", "drive 1982 99.1");
        Assert.NotNull(Find("FuelText"));
        Assert.Null(Find("VEHICLE-1(Clone)"));
        Assert.Null(Find("RCCCanvas(Clone)"));
        // 0.8 s then 0.2 s pins the interstitial to exactly one second. The extra 2 s brings the
        // Continue button in at three seconds.
        Run("wait 0.8");
        Assert.False(Logged("Ads: interstitial shown"));
        Run("wait 0.2");
        Assert.True(Logged("Ads: interstitial shown"));
        Assert.Null(Find("ButtonContinue"));
        Run("wait 2");
        Assert.NotNull(Find("ButtonContinue"));
        Run("click vehicleSelectionScript bikeFuelButtonContinue");
        Assert.Null(Find("FuelWindow"));
        Assert.NotNull(Find("RCCCanvas(Clone)"));
        // After refuelling, the vehicle respawns at z = 0, not where it stopped.
        Assert.Equal(0, Find("VEHICLE-1(Clone)").transform.position.z);
    }

    [Fact]
    public void GarageSwapsAnUnlockedVehicleAndSavesIt()
    {
        PlayerInfo.unlockedVehicles = 1;
        Run("wait 0.1", "click Garage vehicleTwo");
        Assert.Null(Find("VEHICLE-1(Clone)"));
        Assert.NotNull(Find("VEHICLE-2(Clone)"));
        // VEHICLE-2 is saved as index 1.
        Assert.Equal(1, PlayerPrefs.GetInt("currentVehicle"));
        // With one vehicle unlocked, only the second vehicle's lock is removed.
        Assert.Null(Find("Lock2"));
        Assert.NotNull(Find("Lock3"));
    }

    [Fact]
    public void GarageExplainsLockedAndInUseVehiclesForTwoSeconds()
    {
        Run("click Garage vehicleThree");
        // The locked vehicle stays unselected and the message names its 15 km threshold.
        Assert.Equal("Unlock vehicle by travelling 15km", TextOf("MessageText"));
        Assert.NotNull(Find("VEHICLE-1(Clone)"));
        // The message clears after two seconds.
        Run("wait 2");
        Assert.Equal("", TextOf("MessageText"));
        Run("click Garage vehicleOne");
        Assert.Equal("Vehicle in use", TextOf("MessageText"));
    }

    [Fact]
    public void PauseAndPlaySetTimeScaleOnce()
    {
        // The second Pause click must not undo the first, since the Pause button has already been
        // swapped for Play.
        Run("click ButtonTapHere", "click ButtonPause Pause", "click ButtonPause Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("Play"));
        Assert.Null(Find("Pause"));
        Run("click ButtonPause Play", "click ButtonPause Play");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("Pause"));
    }

    [Fact]
    public void MuteAndUnmuteReachEveryAudioSourceAndAreSaved()
    {
        Assert.False(Find("Music").GetComponent<AudioSource>().mute);
        Run("click ButtonSound Mute");
        Assert.True(Find("Music").GetComponent<AudioSource>().mute);
        Assert.NotNull(Find("SoundOff"));
        Assert.Equal(0, NGUITools.soundVolume);
        // A default of 1 is passed, so the check fails if mute saved nothing.
        Assert.Equal(0, PlayerPrefs.GetFloat("soundVolume", 1));
        Run("click ButtonSound Unmute");
        Assert.False(Find("Music").GetComponent<AudioSource>().mute);
        Assert.Equal(1, Manager.soundVolume);
    }

    [Fact]
    public void SavedProgressAndSoundChoiceSurviveARestart()
    {
        PlayerInfo.kilometers = 12.5f;
        PlayerInfo.unlockedVehicles = 1;
        PlayerInfo.currentVehicle = 1;
        Run("click ButtonSound Mute");
        // PlayerPrefs.path is kept, so this restart reads what the test saved.
        Engine.Reset();
        Scenes.Start();
        Assert.Equal(12.5f, PlayerInfo.kilometers);
        Assert.Equal(1, PlayerInfo.unlockedVehicles);
        Assert.NotNull(Find("VEHICLE-2(Clone)"));
        Assert.NotNull(Find("SoundOff"));
        Assert.Null(Find("SoundOn"));
        Assert.True(Find("Music").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void EscapeOpensThePreClosePromptAndYesQuits()
    {
        Run("key Escape");
        Assert.NotNull(Find("WindowPreClose(Clone)"));
        // Opening the prompt stops game time.
        Assert.Equal(0, Time.timeScale);
        Run("click ButtonYes");
        Assert.True(Logged("Analytics event: Backpage button click / Yes (Quit)") && Logged("Quit"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PreClosePromptOpensOnlyWhileGuiCheckAndResumesByNoEscapeOrZ()
    {
        // With guiCheck false, Escape must not open the prompt.
        Manager.guiCheck = false;
        Run("key Escape");
        Assert.Null(Find("WindowPreClose(Clone)"));
        Manager.guiCheck = true;
        // Each pass reopens the prompt and closes it another way. Every way must restore timeScale
        // 1 and guiCheck.
        foreach (string resume in new[] { "click ButtonNo", "key Escape", "key Z" })
        {
            Run("key Escape", resume);
            Assert.Null(Find("WindowPreClose(Clone)"));
            Assert.Equal(1, Time.timeScale);
            Assert.True(Manager.guiCheck);
        }
    }

    [Fact]
    public void WindowButtonsOpenTheNextOrPreviousWindowAndClose()
    {
        Run("click ButtonRateUs");
        // Rate Us replaces the main menu window, and Back restores it.
        Assert.Null(Find("WindowMainMenu(Clone)"));
        Assert.NotNull(Find("PopupRateMe(Clone)"));
        Run("click ButtonBack");
        Assert.NotNull(Find("WindowMainMenu(Clone)"));
        Assert.Null(Find("PopupRateMe(Clone)"));
        Run("click ButtonRateUs", "click ButtonCloseWindow");
        Assert.Null(Find("PopupRateMe(Clone)"));
        // Closing the rate popup counts as a "No" answer.
        Assert.True(Logged("Analytics event: Rate Screen / No"));
    }

    [Fact]
    public void RateMeConfirmsBeforeOpeningTheStoreAndLinkOpensItsUrl()
    {
        Run("click ButtonOpenLink");
        Assert.True(Logged("OpenURL: https://example.com/more-games"));
        // The first Rate Me click only shows the thank-you text. The second click logs "Yes",
        // opens the store and closes the popup.
        Run("click ButtonRateUs", "click ButtonRateMe");
        Assert.NotNull(Find("TextThankYou"));
        Assert.Null(Find("TextRateUs"));
        Assert.False(Logged("Analytics event: Rate Screen / Yes"));
        Run("click ButtonRateMe");
        Assert.True(Logged("Analytics event: Rate Screen / Yes"));
        Assert.True(Logged("OpenURL: market://details?id=com.valratro.RCMonsterTruckSimulator3D"));
        Assert.Null(Find("PopupRateMe(Clone)"));
    }

    [Fact]
    public void RateMeWithoutSpritesIsLoggedFromTheBackPage()
    {
        // Rate is clicked twice on the pre-close prompt. The open-store event must be logged and
        // the prompt must stay open.
        Run("key Escape", "click ButtonRate", "click ButtonRate");
        Assert.True(Logged("Analytics event: Backpage button click / Rate (Open store)"));
        Assert.NotNull(Find("WindowPreClose(Clone)"));
    }

    [Fact]
    public void NextLevelLoadsTheCurrentLevelBelowTwentyAndBackToMenuReturns()
    {
        Run("click ButtonTapHere");
        Manager.currentLevelIndex = 19;
        // Index 19 loads Level19, the current index itself rather than the next one. Index 20
        // returns to MainMenu.
        Run("click ButtonNextLevel");
        Assert.Equal("Level19", Application.loadedLevelName);
        Manager.currentLevelIndex = 20;
        Run("click ButtonNextLevel");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // Going back to the menu while paused must restore timeScale to 1.
        Run("click ButtonTapHere", "click ButtonPause Pause", "click ButtonBackToMenu BackToMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("WindowMainMenu(Clone)"));
    }

    [Fact]
    public void ControlsCycleThroughThree()
    {
        selectControls.control = 0;
        Run("click ButtonTapHere", "click ButtonControls changeControls");
        Assert.Equal(1, selectControls.control);
        // Controls go 0 → 1 → 2 → 0, so two more clicks after reaching 1 return to 0.
        Run("click ButtonControls changeControls", "click ButtonControls changeControls");
        Assert.Equal(0, selectControls.control);
    }

    [Fact]
    public void HAndUHideAndShowTheHud()
    {
        Run("click ButtonTapHere", "key H");
        Assert.Null(Find("HUD"));
        Run("key U");
        Assert.NotNull(Find("HUD"));
    }

    [Fact]
    public void CameraFollowsXAndZAtItsHeight()
    {
        Run("click ButtonTapHere", "drive 100 1");
        Vector3 camera = Find("Camera").transform.position;
        // After driving 100 along z, the camera copies the vehicle's x and z but keeps its own
        // height of 5.
        Assert.Equal((0f, 5f, 100f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void AiWheelFollowsItsColliderAndPathDrawsItsWaypoints()
    {
        Run("click ButtonTapHere");
        Transform wheel = Find("Wheel").transform;
        float spin = wheel.localEulerAngles.x;
        Run("wait 0.1");
        // The wheel turns 72 degrees in 0.1 s, wrapped into 0–360. Its position follows its
        // collider at (10, 0.4, 0).
        Assert.Equal((spin + 72) % 360, wheel.localEulerAngles.x, 2);
        Assert.Equal((10f, 0.4f, 0f), (wheel.position.x, wheel.position.y, wheel.position.z));
        // Consecutive waypoints are joined by gizmo lines.
        Assert.Contains("line (0.00, 0.00, 0.00) to (10.00, 0.00, 20.00)", Gizmos.drawn);
        Assert.Contains("line (10.00, 0.00, 20.00) to (20.00, 0.00, 0.00)", Gizmos.drawn);
    }

    [Fact]
    public void DisplayVehicleTurnsAtItsSpeed()
    {
        Transform display = Find("VEHICLE-1(Clone)").transform;
        float y = display.localEulerAngles.y;
        Run("wait 1");
        // The display vehicle turns 30 degrees per second.
        Assert.Equal(y + 30, display.localEulerAngles.y, 2);
    }

    [Fact]
    public void EffectsPlayWhereAskedUntilTheirDuration()
    {
        GameObject prefab = Engine.Prefab("Sparks");
        prefab.AddComponent<ParticleSystem>().duration = 2;
        prefab.transform.position = new Vector3(0, 1, 0);
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(5, 0, 0);
        // PlayEffect returns the particle duration. The clone is placed at the target plus the
        // prefab's offset: (5,0,0) + (0,1,0) = (5,1,0).
        Assert.Equal(2, EffectManager.PlayEffect(prefab, target));
        Assert.Equal(new Vector3(5, 1, 0), Find("Sparks").transform.position);
        Assert.True(EffectManager.IsEffectPlaying(prefab, target));
        EffectManager.PlayUnparentedEffect(prefab, new Vector3(0, 0, 9));
        // The unparented copy is a scene root and gets the same offset: (0,0,9) + (0,1,0) =
        // (0,1,9).
        Assert.Contains(Engine.Roots(), root => root.name == "Sparks" && root.transform.position.Equals(new Vector3(0, 1, 9)));
        // 2.1 s passes the 2 s duration, so the effect has ended and its clone is gone.
        Run("wait 2.1");
        Assert.False(EffectManager.IsEffectPlaying(prefab, target));
        Assert.Null(Find("Sparks"));
    }

    [Fact]
    public void EffectTimeOverridesTheDurationAndLoopKeepsIt()
    {
        GameObject prefab = Engine.Prefab("Smoke");
        prefab.AddComponent<ParticleSystem>().duration = 2;
        GameObject shortTarget = new GameObject("Short"), loopTarget = new GameObject("Loop");
        // A time of 0.5 replaces the 2 s duration, so the effect is gone by 0.6 s. The looping
        // effect is still playing after 3.6 s.
        EffectManager.PlayEffect(prefab, shortTarget, 0.5f);
        EffectManager.PlayEffect(prefab, loopTarget, 0, true);
        Run("wait 0.6");
        Assert.False(EffectManager.IsEffectPlaying(prefab, shortTarget));
        Run("wait 3");
        Assert.True(EffectManager.IsEffectPlaying(prefab, loopTarget));
    }

    [Fact]
    public void BannerWindowShowsTheBannerWhileActive()
    {
        Run("click ButtonTapHere");
        GameObject window = Find("vehicleSelectionScript").GetComponent<vehicleSelectionScript>().bannerFuelWindow;
        window.SetActive(true);
        window.SetActive(false);
        Run("wait 0.1");
        window.SetActive(true);
        Run("wait 0.1");
        window.SetActive(false);
        // The log must end with hide, show, hide, matching the window's last three changes of
        // active state.
        Assert.Equal(new[] { "Ads: banner hidden", "Ads: banner shown", "Ads: banner hidden" }, Debug.lines.GetRange(Debug.lines.Count - 3, 3));
    }
}
