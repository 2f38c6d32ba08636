/*
 * Runs the game's start program in-process and checks the launcher it brings up, the settings it
 * saves and reads back, a preload whose list files are missing, and the start button. The
 * constructor points UNITY_DATA_ROOT at a new temporary folder and sets VarG's save, shared and
 * screenshot paths under Application.persistentDataPath; Dispose puts the variable, those paths
 * and the static SavedSettingsOptions values back and deletes the folder. The options are static,
 * so without that reset one test's choices would carry into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IFSCL;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using Xunit;
using static IFSCL.Save.SavedSettingsOptions;

namespace Game.Tests
{
    // The start (startup hooks, then the launcher waiting for the preload), the launcher's settings
    // saved and read back by a fresh start, and the launcher's start button asking for the premenu.
    public class LauncherTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test writes to its own folder.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "tlaunch-" + Guid.NewGuid().ToString("N"));
        readonly string oldRoot = Environment.GetEnvironmentVariable("UNITY_DATA_ROOT");
        readonly string oldSavePath = VarG.savePath, oldSharedPath = VarG.sharedPath, oldScreenshotPath = VarG.screenshotPath;

        public LauncherTests()
        {
            EngineLoop.Reset();
            Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", root);
            VarG.savePath = Path.Combine(Application.persistentDataPath, "Saves");
            VarG.sharedPath = Path.Combine(Application.persistentDataPath, "Shared");
            VarG.screenshotPath = Path.Combine(Application.persistentDataPath, "Screenshots");
        }

        public void Dispose()
        {
            EngineLoop.Reset();
            // The settings' first values (SavedSettingsOptions), for the tests that follow.
            foreach (LevelableOption option in new[] { wantedResX, wantedResY, wantedRefreshRate, wantedFramerate })
            {
                option.SetValue(0);
            }
            wantedQualityIndex.SetValue(1);
            wantedVSyncCountIndex.SetValue(1);
            fullscreenMode.SetValue(1);
            Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", oldRoot);
            VarG.savePath = oldSavePath;
            VarG.sharedPath = oldSharedPath;
            VarG.screenshotPath = oldScreenshotPath;
            // The folder exists only if something wrote to it; Directory.Delete would throw on a
            // missing one.
            if (Directory.Exists(root))
            {
                Directory.Delete(root, true);
            }
        }

        /// <summary>Runs the start (Start.Program.Main) from a fresh preload; gives its exit code and what it printed.</summary>
        static (int code, string output) RunStart()
        {
            // Cleared first so the asserts that the preload finished and the cursor sets exist
            // check this run, not values a previous start left behind.
            GamePreInit.fullyLoaded = false;
            global::CursorData.instance = null;
            IFSCL.UI.CursorData.instance = null;
            // The console is swapped for a StringWriter and restored in finally even if Main
            // throws, so later output goes to the real console again.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                return (Start.Program.Main(), output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        /// <summary>
        /// Reads a named field of LauncherScene.instance, so after a second RunStart it reads the
        /// newest launcher.
        /// </summary>
        static T Field<T>(string name) => Start.Program.Field<T>(LauncherScene.instance, name);

        [Fact]
        public void TheStartRunsTheHooksThenTheLauncherGetsReadyWithTheSettings()
        {
            wantedResX.SetValue(0); // no saved resolution yet: the launcher takes the monitor's
            var (code, output) = RunStart();

            Assert.Equal(0, code);
            Assert.Contains("[start] launcher ready, waiting for a click.", output);
            Assert.DoesNotContain("DataPreload failed", output);
            // Hooks: the game options (SubsystemRegistration / AfterAssembliesLoaded) and the data preload (AfterSceneLoad).
            Assert.NotNull(GameOptionList.listeLoaded);
            Assert.NotNull(LevelableOption.GetOp(GameOptionName.lyokoOnStartup.ToString()));
            Assert.True(GamePreInit.fullyLoaded);
            Assert.NotNull(GameSceneData.instance);
            Assert.NotEmpty(InventoryItem.liste);
            Assert.NotEmpty(IFSCL.Database.TextDiaryFile.liste);
            Assert.NotNull(global::CursorData.instance); // the cursor set, read by both CursorManagers
            Assert.NotNull(IFSCL.UI.CursorData.instance);
            // The pre-init loaded the settings and closed; the launcher shows them.
            Assert.True(PreInitScene.instance.everythingLoaded);
            Assert.False(PreInitScene.instance.gameObject.activeSelf);
            Assert.False(Field<CanvasGroup>("waitPreInitCanvas").gameObject.activeSelf);
            Assert.Equal(QualitySettings.names[wantedQualityIndex.currentValue], Field<TextMeshProUGUI>("currentQualityText").text);
            Assert.Equal("1920 x 1080 @ 60Hz", Field<TextMeshProUGUI>("currentResolutionText").text);
            Assert.Equal(3, Field<GameObject>("resolutionScrollContent").transform.childCount);
        }

        [Fact]
        public void SettingsChosenInTheLauncherAreSavedThenReadBackByAFreshStart()
        {
            Assert.Equal(0, RunStart().code);
            LauncherScene launcher = LauncherScene.instance;

            // SetResolution(1) chooses 1600 x 900 at 60 Hz; SetVSyncCount(2) sets a vSyncCount of
            // 2, one frame every second refresh, so 60 Hz gives the 30 fps target checked below.
            launcher.SetQuality(2);
            launcher.SetResolution(1);
            launcher.SetVSyncCount(2);
            // The toggle is turned off first because SwitchFullscreen reads it; fullscreenMode
            // becomes 0.
            launcher.fullscreenToggle.isOn = false;
            launcher.SwitchFullscreen();

            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Assert.Equal(2, QualitySettings.vSyncCount);
            // After a choice the text joins resolution and rate with "|", while the start-up text
            // uses "@".
            Assert.Equal("1600 x 900 | 60Hz", launcher.currentResolutionText.text);
            Assert.Equal("Target vsync : 30fps", launcher.frameLimiterTXT.text);
            Assert.Equal(0, fullscreenMode.currentValue);
            string file = Path.Combine(VarG.sharedPath, "IFSCL" + VarG.followTxtVersionX + "settings.json");
            Assert.True(File.Exists(file));

            // Other values in memory, then a fresh start reads the saved ones back (SaveGameManager.LoadSettingsAndProfile).
            wantedQualityIndex.SetValue(0);
            wantedVSyncCountIndex.SetValue(1);
            wantedResX.SetValue(0);
            fullscreenMode.SetValue(1);
            EngineLoop.Reset();
            var (code, output) = RunStart();

            Assert.Equal(0, code);
            // Read back: quality 2 is shown as Medium and vsync index 2 as Half refresh rate, with
            // the 1600 x 900 and 30 fps chosen above.
            Assert.Contains("It shows: resolution 1600 x 900 @ 60Hz, quality Medium, vsync Half refresh rate, frame limit Target vsync : 30fps", output);
            Assert.Equal(2, wantedQualityIndex.currentValue);
            Assert.Equal(900, wantedResY.currentValue);
            Assert.False(LauncherScene.instance.fullscreenToggle.isOn);
        }

        [Fact]
        public void AListWhoseFileIsMissingIsReportedAndThePreloadGoesOn()
        {
            // The resources root and the loaded option list are kept to be restored in finally,
            // since both are shared with other tests.
            string oldResources = Environment.GetEnvironmentVariable("UNITY_RESOURCES_ROOT");
            GameOptionList oldOptions = GameOptionList.listeLoaded;
            var errors = new List<string>();
            Application.LogCallback keep = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
            Application.logMessageReceived += keep;
            bool calledBack = false;
            try
            {
                // An empty folder as the resources root, so neither the option list nor the
                // inventory list can be found.
                Environment.SetEnvironmentVariable("UNITY_RESOURCES_ROOT", Directory.CreateDirectory(Path.Combine(root, "NoResources")).FullName);
                GameOptionList.PRE_LOAD();
                // Started in a frame, as the preload is, so the loader's awaits come back to the frames.
                EngineLoop.OnNextFrame(() => InventoryItem.Task_LOAD(() => calledBack = true));
                // The loader polls its handle with Task.Delay(1): frames of a millisecond or so, for up to 5 s.
                for (int i = 0; i < 5000 && !calledBack; i++)
                {
                    EngineLoop.Frame();
                    System.Threading.Thread.Sleep(1);
                }
                // The loader must still call back after failing, or a preload waiting on it would
                // never go on.
                Assert.True(calledBack);

                Assert.Null(GameOptionList.listeLoaded);
                Assert.Null(InventoryItem.liste);
            }
            finally
            {
                Application.logMessageReceived -= keep;
                Environment.SetEnvironmentVariable("UNITY_RESOURCES_ROOT", oldResources);
                GameOptionList.listeLoaded = oldOptions;
            }
            // The option error must match exactly; the inventory error need only contain its text.
            Assert.Contains("list option scriptableObject not found", errors);
            Assert.Contains(errors, e => e.Contains("fail getting inventoryItem List"));
        }

        [Fact]
        public void TheStartButtonAppliesTheSettingsAndAsksForThePremenu()
        {
            Assert.Equal(0, RunStart().code);
            LauncherScene launcher = LauncherScene.instance;

            launcher.BtnClicStart();
            // Frames run until the engine loop records a requested scene, within RunUntil's limit
            // of 100.
            EngineLoop.RunUntil(() => EngineLoop.UnbuiltScene != null, 100);

            Assert.False(launcher.stage.activeSelf);
            Assert.EndsWith("PremenuScene", EngineLoop.UnbuiltScene);
            // Each test starts from a new folder with no saved settings, so these come from the
            // options' first values, which Dispose restores after every test, fullscreenMode 1
            // among them.
            Assert.True(Screen.fullScreen);
            Assert.Equal(wantedResX.currentValue, Screen.width);
            // Starting also writes the profile file next to the settings in VarG.sharedPath.
            Assert.True(File.Exists(Path.Combine(VarG.sharedPath, "IFSCL" + VarG.followTxtVersionX + "profile.json")));
        }
    }
}
