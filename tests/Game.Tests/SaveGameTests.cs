using System;
using System.IO;
using IFSCL;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.Skid;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using System.Collections.Generic;

namespace Game.Tests
{
    // The saves through Save/SaveGameManager as the game calls it (story save, load menu and load,
    // autosaves, custom-game option presets, the save-conflict popup), under a temp data root of their own.
    // Part 007's converter types through StringSerializationAPI are tested in SerializerConvertersTests.
    public class SaveGameTests : IDisposable
    {
        readonly string root;
        readonly string oldRoot, oldSavePath;

        public SaveGameTests()
        {
            EngineLoop.Reset();
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the tests' objects are in
            oldRoot = Environment.GetEnvironmentVariable("UNITY_DATA_ROOT");
            oldSavePath = VarG.savePath;
            root = Path.Combine(Path.GetTempPath(), "tsaves-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", root);
            VarG.savePath = Path.Combine(Application.persistentDataPath, "Saves");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", oldRoot);
            VarG.savePath = oldSavePath;
            if (Directory.Exists(root)) Directory.Delete(root, true);
            EngineLoop.SceneBuilder = null; // the scenes that the started game's start loaded
            // The scene's singletons and the game's state that these tests set.
            ProgramsF.allPrgLoaded = ProgramsBridge.allPrgLoaded = false; // the programs' load state that CreateAll sets, as a restart resets it
            RadialMenuV2.instance = null;
            BanqueSonore.instance = null;
            AmbianceManager.instance = null;
            CameraBrain.instance = null;
            RealPlayerParametersV2.instance = null;
            GameObjectiveList.listeLoaded = null;
            StoryConstantList.listeLoaded = null;
            GameSceneData.instance = null;
            FenlerenCore.instance = null;
            VmapCam.instance = null;
            GlobalMap3D.instance = null;
            NetHack3D.instance = null;
            AbstractVirtualWorld.instance = null;
            Skidbladnir.instance = null;
            VideoPlayer3D.Instance = null;
            VirtualCom3D.Instance = null;
            GameSceneTime.instance = null;
            MenuBasePause.pauseInstance = null;
            RAZ.restarting = true; // the game's characters, as a restart resets them
            RealUnit.RazALL_FromRestart();
            IFSCL.RealWorld.RealObjectif.RazALL_Objectives(); // the place marks of the scene, gone with it
            RAZ.restarting = false;
            MenuBase.baseInstance = null;
            IFSCL.UI.CursorData.instance = null;
            VirtualWorldScene.Clear(); // the virtual world that the started game set up
            VarG.overbike = VarG.overwing = VarG.overboard = null;
            VarG.gameMode = GameMode.Story;
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.currentChapter = null;
            ChapterManager.currentStep = -1;
            ChapterManager.loadWithPreLoadedStep = -1;
            SaveGameManager.isLoadingSavedGameData = false;
            PrgComCarte.liste.Clear();
            PrgScannerIndiv.RazAll_FromRestart();
        }

        static T Make<T>() where T : Component
        {
            var go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        // The start's hooks that make the custom-game options and the empty challenge slots.
        static void OptionsAsAtStart()
        {
            if (LevelableOption.listeCustomGame.Count == 0)
                SavedGameOptions.GenerateLevelableOption();
            if (ChallengeOption.listeGame == null)
                ChallengeOption.GenerateEmptyChallenges();
        }

        // A slot of the load menu, as its prefab holds it.
        static ButtonSaveLoad SlotButton(GameObject menu)
        {
            var go = new GameObject("Slot");
            go.transform.SetParent(menu.transform);
            go.AddComponent<Image>();
            ButtonSaveLoad b = go.AddComponent<ButtonSaveLoad>();
            b.saveNumTXT = Make<TMPro.TextMeshProUGUI>();
            b.saveInfoTXT = Make<TMPro.TextMeshProUGUI>();
            b.storyInfoTXT = Make<TMPro.TextMeshProUGUI>();
            b.totalGameTimeTXT = Make<TMPro.TextMeshProUGUI>();
            b.tagNoteTXT = Make<TMPro.TextMeshProUGUI>();
            b.tagBuildDiffTXT = Make<TMPro.TextMeshProUGUI>();
            b.thumbnail = Make<Image>();
            b.tagNote = Make<Image>().gameObject;
            b.storyInfoBloc = new GameObject("StoryInfo");
            b.tagBuildDiff = new GameObject("BuildDiff");
            b.tagAutoSave = new GameObject("AutoSave");
            b.deleteBtn = new GameObject("Delete");
            b.blocAdd = new GameObject("Add");
            return b;
        }

        // The pause menu, whose save screen's list the game refills after each save.
        static void PauseMenu(LayoutGamesaves saves)
        {
            MenuBasePause pause = Make<MenuBasePause>();
            MenuBasePause.pauseInstance = pause;
            MenuBase.baseInstance = pause;
            pause.voiceLangageTXT = Make<TMPro.TextMeshProUGUI>();
            pause.textLangageTXT = Make<TMPro.TextMeshProUGUI>();
            pause.title = Make<TMPro.TextMeshProUGUI>();
            pause.underTitle = Make<TMPro.TextMeshProUGUI>();
            pause.layoutGamesaves = saves;
            IFSCL.UI.CursorData.PRE_LOAD(); // the shipped cursor set (BDD/CursorData_DB)
        }

        static UpperTabManager Tabs()
        {
            UpperTabManager manager = Make<UpperTabManager>();
            UpperTab tab = manager.gameObject.AddComponent<UpperTab>();
            manager.tabs = new List<UpperTab> { tab };
            manager.SelectUpperTab(tab);
            return manager;
        }

        static T Cam<T>() where T : IFSCL.AbstractWorld.Camera3D_Manager
        {
            T manager = Make<T>();
            manager.rtsCam = manager.gameObject.AddComponent<RTSCam.RtsCamera>();
            manager.rtCam = manager.gameObject.AddComponent<Camera>();
            return manager;
        }

        // Custom-game options saved as a numbered preset and as params_current beside a
        // custom save, then loaded back by LoadGameOptions from the profile's last preset and from that save.
        [Fact]
        public void CustomOptionsSaveAsPresetAndBesideASaveThenLoadBack()
        {
            VarG.gameMode = GameMode.Custom;
            OptionsAsAtStart();
            LevelableOption option = LevelableOption.GetOp(GameOptionName.xanaMeteor);
            string presetsFolder = SaveFolderUtilities.GetCustomGameOptionFolder();
            try
            {
                option.SetValue(0);
                SavedGameOptions.presetName.currentValue = "Kestrel";
                SavedGameOptions.filename = "params_" + SaveGameManager.GetGameOptionsFreeFileID();
                SaveGameManager.SaveGameOptions(false, false, 0);

                Assert.True(File.Exists(Path.Combine(presetsFolder, "params_000.json")));
                Assert.Equal("001", SaveGameManager.GetGameOptionsFreeFileID());
                Assert.Equal("Kestrel", SaveGameManager.GetGameOptionsPresetList()["params_000"].options["presetName"]);

                option.SetValue(1);
                SavedGameOptions.presetName.currentValue = "";
                SavedProfileOptions.lastFilename = "params_000.json";
                SaveGameManager.LoadGameOptions(false, false, false, -1);
                Assert.Equal(0, option.currentValue);
                Assert.Equal("Kestrel", SavedGameOptions.presetName.currentValue);
                Assert.Equal("params_000.json", SavedGameOptions.filename);

                // A custom save keeps its rules beside its data (params_current), read back when that slot loads.
                option.SetValue(1);
                SaveGameManager.SaveGameOptions(true, false, 3);
                Assert.True(File.Exists(Path.Combine(SaveFolderUtilities.GetSavedGameFolder(false, false, 3), "params_current.json")));
                option.SetValue(0);
                VarG.InitSavableData();
                ReadmeConfigList.PRE_LOAD();
                SaveGameManager.LoadAllOptionsByGameMode(3, false);
                Assert.Equal(1, option.currentValue);
                Assert.Equal("presetCurrent", SavedGameOptions.presetName.currentValue);
            }
            finally
            {
                option.ResetValue();
                SavedGameOptions.presetName.ResetValue();
                SavedGameOptions.filename = "";
                SavedProfileOptions.lastFilename = "";
                ReadmeConfigList.listeLoaded = null;
            }
        }

        // SaveConflict: an options file that cannot be written (its name taken by a folder) shows the
        // save-conflict popup with the game-options message, once, until the player closes it.
        [Fact]
        public void AFailedOptionsWriteShowsTheSaveConflictPopupOnce()
        {
            VarG.gameMode = GameMode.Custom;
            OptionsAsAtStart();
            GameObject prefab = EngineLoop.CreatePrefab("SaveConflictPrefab");
            var popupPrefab = prefab.AddComponent<SaveConflict>();
            var text = new GameObject("TXT");
            text.transform.SetParent(prefab.transform);
            popupPrefab.TXT = text.AddComponent<TMPro.TextMeshProUGUI>();
            GameSceneData.instance = ScriptableObject.CreateInstance<GameSceneData>();
            GameSceneData.instance.outResourcesPool = new UnityEngine.Object[] { prefab };

            Directory.CreateDirectory(Path.Combine(SaveFolderUtilities.GetCustomGameOptionFolder(), "params_004.json"));
            SavedGameOptions.filename = "params_004";
            try
            {
                SaveGameManager.SaveGameOptions(false, false, 0);
                SaveGameManager.SaveGameOptions(false, false, 0);

                SaveConflict[] shown = UnityEngine.Object.FindObjectsOfType<SaveConflict>();
                Assert.Single(shown);
                Assert.Equal(MSG.GetSentence("saveGameOptionsConflict") + "\n" + MSG.GetSentence("doWhitelist"), shown[0].TXT.text);

                shown[0].Hide();
                EngineLoop.Frame();
                SaveGameManager.SaveGameOptions(false, false, 0);
                Assert.Single(UnityEngine.Object.FindObjectsOfType<SaveConflict>());
            }
            finally
            {
                foreach (SaveConflict popup in UnityEngine.Object.FindObjectsOfType<SaveConflict>())
                    popup.Hide();
                SavedGameOptions.filename = "";
                SavedGameOptions.presetName.ResetValue();
            }
        }

        /// <summary>The window contents and the 3D views of the game scene that a whole-game save (TotalSave) reads.</summary>
        internal static void SavedParts()
        {
            // The window prefabs that the engine holds: the frame, and the contents that the save reads.
            ProgramsTests.HoldWindow<FMultiagentPrefab>(typeof(PrgMultiagent));
            ProgramsTests.HoldWindow<FCryptoSmasherPrefab>(typeof(PrgCryptoSmasher), 0, g => g.txtRenderer.material = new Material(Shader.Find("Standard")));
            ProgramsTests.HoldWindow<FTerminalPrefab>(typeof(PrgTerminal), 0, g => g.inputField.characterLimit = 35);
            ProgramsTests.HoldWindow<FLecteurCDPrefab>(typeof(PrgLecteurCD));
            ProgramsTests.HoldWindow<FDiaryTextWriterPrefab>(typeof(PrgDiaryTextWriter), 1);
            ProgramsTests.HoldWindow<FVideoPlayerPrefab>(typeof(PrgVideoPlayer));
            ProgramsTests.HoldWindow<FGMapPrefab>(typeof(PrgGMap), 0, g => g.upperTabManager = Tabs());
            ProgramsTests.HoldWindow<FFenlerenPrefab>(typeof(PrgFenleren), 0, g =>
            {
                foreach (Graphic text in new Graphic[] { g.date, g.decomptesec, g.decomptemsec, g.pointsTXT }) text.gameObject.AddComponent<Outline>();
            });
            ProgramsTests.HoldWindow<FNetControlPrefab>(typeof(PrgNetControl));
            ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1, g => // with a dot pair for each sector's tower, and no tower scanned
            {
                g.scannedTower = null;
                foreach (MonoscanTowerGroup group in new[] { g.towerGroup_carthage, g.towerGroup_desert, g.towerGroup_forest, g.towerGroup_ice, g.towerGroup_mountain, g.towerGroup_replika })
                {
                    var pair = new GameObject("dotPair").AddComponent<DotPair>();
                    pair.transform.SetParent(group.transform);
                    ProgramsTests.FillParts(pair);
                    group.dotPairs = new[] { pair };
                }
            });
            ProgramsTests.HoldWindow<FScannerIndivPrefab>(typeof(PrgScannerIndiv));
            FenlerenCore.instance = Make<FenlerenCore>();
            FenlerenCore.instance.time_TillReuse = new TimeUnitDateManager();
            VmapCam.instance = Cam<VmapCam>();
            VmapCam.instance.rtsCamMouse = VmapCam.instance.gameObject.AddComponent<RTSCam.RtsCameraMouse>(); // with its mouse control and post-process volume
            VmapCam.instance.ppVolume = VmapCam.instance.gameObject.AddComponent<UnityEngine.Rendering.Volume>();
            NetHack3D.instance = Cam<NetHack3D>();
            NetHack3D.instance.randomSeed = new int[0];
            NetHack3D.instance.allRelayAddresses = new List<string>();
            NetHack3D.instance.workingRelaysAdresses = new List<string>(); // and no relay spot, which a loaded save's seed regenerates
            NetHack3D.instance.fastPulseMat = new Material(Shader.Find("Standard"));
            NetHack3D.instance.relaysSpots = new Transform[0];
            NetHack3D.instance.slowPulses = NetHack3D.instance.fastPulses = new IFSCL.AbstractWorld.NetPulse3D[0];
            NetHack3D.instance.nmapLines = new LineRenderer[0];
            VideoPlayer3D.Instance = Cam<VideoPlayer3D>();
            VideoPlayer3D.Instance.playableDirector = VideoPlayer3D.Instance.gameObject.AddComponent<UnityEngine.Playables.PlayableDirector>();
            VirtualCom3D.Instance = Cam<VirtualCom3D>();
            VirtualCom3D.Instance.playableDirector = VirtualCom3D.Instance.gameObject.AddComponent<UnityEngine.Playables.PlayableDirector>();
        }

        /// <summary>
        /// What the game scene holds that a whole-game save (TotalSave) reads: the window contents the save reads, the
        /// player, the radial menu, the lab and the 3D views, with the consoles, the scene data and the virtual world
        /// (its skid among them) of the game scene started with them (VirtualWorldScene) for a story game (or the mode
        /// given, with what else its scene holds); then a story game at chapter 1, step 5.
        /// </summary>
        static void StoryGameScene(GameMode mode = GameMode.Story, Action alsoHeld = null)
        {
            VarG.gameMode = mode;
            RadialMenuV2.instance = Make<RadialMenuV2>();
            RadialMenuV2.instance.radialButtons = new RadialMenuButton[0];
            BanqueSonore.instance = null;
            PrgComCarte.liste.Clear();
            SoftwareCode.PRE_LOAD(); // the preload's software codes
            SavedParts();
            PrgScannerIndiv.RazAll_FromRestart();
            // The game scene started with them and the virtual world (VirtualWorldScene), whose start sets
            // it up; then the preload's lists and a new game's data.
            // The scene's three vehicles, which the start links by their names.
            VirtualWorldScene.StartedGame(_ =>
            {
                foreach (string name in new[] { "overbike", "overwing", "overboard" }) new GameObject(name).AddComponent<OverVehicle>().nom = name;
                alsoHeld?.Invoke();
            }, mode);
            StoryConstantList.PRE_LOAD();
            GameObjectiveList.PRE_LOAD();
            foreach (Pupitre console in new Pupitre[] { PupitrePc.instance, PupitreLp.instance })
            {
                console.toolbar = Make<OSToolbar>();
                console.toolbar.diaryHint = new GameObject("DiaryHint");
            }
            foreach (Pupitre console in new Pupitre[] { PupitreSc.instance, PupitrePc.instance, PupitreLp.instance })
            {
                console.lecteurCd = Make<IFSCL.RealWorld.Inventory.Lecteur>();
                console.lecteurFd = Make<IFSCL.RealWorld.Inventory.Lecteur>();
            }
            ChapterConfig.PRE_LOAD();
            ChapterManager.currentChapter = ChapterConfig.Get(1);
            ChapterManager.currentStep = 5;
        }

        // A story game saved in slot 0 from the pause menu (saveInfo.json and totalSave.save), listed by
        // the menu's save list as it lists saves (LayoutGamesaves.Fill), then loaded the load menu's way
        // (LoadStoryGameSave waiting for the loading screen): the saved step is kept for the game scene and the
        // whole-game data reads back.
        [Fact]
        public void AStorySaveIsListedByTheLoadMenuAndLoadsIntoAFreshStart()
        {
            StoryGameScene();
            var menu = new GameObject("LayoutGamesaves");
            menu.SetActive(false);
            ButtonSaveLoad first = SlotButton(menu), second = SlotButton(menu);
            PauseMenu(menu.AddComponent<LayoutGamesaves>());
            menu.SetActive(true);
            VarG.vitality.currentLevel = 3;

            // As the pause menu's save slot 0 saves (ButtonSaveLoad.SaveGame); the menu's list is refilled after.
            SaveGameManager.SaveStoryGame(0, false, false);

            string slot = SaveFolderUtilities.GetSavedGameFolder(true, false, 0);
            Assert.True(File.Exists(Path.Combine(slot, "saveInfo.json")));
            Assert.True(File.Exists(Path.Combine(slot, "totalSave.save")));
            Assert.False(first.isEmpty);
            Assert.Equal(1, first.chapterNum);
            Assert.Equal(5, first.stepNum);
            Assert.True(first.storyInfoBloc.activeSelf);
            Assert.StartsWith("total ", first.totalGameTimeTXT.text);
            Assert.True(second.isEmpty);

            // A fresh start: nothing of the saved game left in the running one.
            ChapterManager.currentStep = -1;
            ChapterManager.loadWithPreLoadedStep = -1;
            VarG.vitality.currentLevel = 0;
            VarG.currentGameLoadedFromAnySave = -1;

            SaveGameManager.LoadStoryGameSave(first.buttonId, true, false);
            Assert.Equal(5, ChapterManager.loadWithPreLoadedStep);
            Assert.Equal(0, VarG.currentGameLoadedFromAnySave);
            Assert.True(SaveGameManager.isLoadingSavedGameData);
            TotalSave saved = SaveGameManager.Load_AndDeserialize<TotalSave>("totalSave", true, false, 0, "save");
            Assert.Equal(3, saved.gdVAR.playerVitality);
            Assert.Equal(5, SaveGameManager.Load_AndDeserialize<GameInfoData>("saveInfo", true, false, 0, "json").step);
        }

        // A custom game started as the engine starts it, saved in slot 0 as the pause menu's slot saves it
        // (ButtonSaveLoad.SaveGame): its rules beside its data, and each software code's blocks with their seeds, which
        // the start generated.
        [Fact]
        public void ACustomGameIsSavedWithItsSoftwareCodesSeeds()
        {
            OptionsAsAtStart();
            StoryGameScene(GameMode.Custom, GameSceneStartTests.CustomGameParts);

            SaveGameManager.SaveCustomGame(0, false, false);

            string slot = SaveFolderUtilities.GetSavedGameFolder(false, false, 0);
            Assert.True(File.Exists(Path.Combine(slot, "params_current.json")));
            TotalSave saved = SaveGameManager.Load_AndDeserialize<TotalSave>("totalSave", false, false, 0, "save");
            Assert.Equal(SoftwareCode.liste.Count, saved.gdSOF.listeSoft.Length);
            Assert.All(saved.gdSOF.listeSoft, code => Assert.Contains(code.blockCodeSubData, block => block.seedData.methodSeedData.Count > 0));
        }

        // A timer saved paused (the Fenleren countdown frozen by its cutscene event) loads paused into the fresh,
        // stopped timer of a new start, and UnPause then resumes it.
        [Fact]
        public void ATimerSavedPausedLoadsPausedAndResumes()
        {
            var saved = new MainTimer(0);
            saved.Start();
            saved.Pause();
            var loaded = new MainTimer(0);

            loaded.LoadFrom_Savegame(saved.GenerateSave());
            Assert.True(loaded.IsPaused());
            loaded.UnPause();
            Assert.True(loaded.IsRunning());
        }

        // DoAutoSave makes none while a save-blocking condition holds (the scene not yet started, the
        // player in the elevator); each autosave takes slot 0 and moves the older ones up a slot, and after eight
        // the oldest is dropped.
        [Fact]
        public void AutosavesRotateThroughEightSlotsAndNoneWhileBlocked()
        {
            StoryGameScene();
            new GameObject("GameSceneTime").AddComponent<GameSceneTime>();
            PauseMenu(Make<LayoutGamesaves>());
            bool initEnd = GameScene.initEnd;
            var lines = new List<string>();
            Application.LogCallback keep = (text, stack, type) => lines.Add(text);
            Application.logMessageReceived += keep;
            try
            {
                GameScene.initEnd = false;
                SaveGameManager.DoAutoSave();
                EngineLoop.Run(200);
                Assert.Contains("cannot autoSave: GameScene not Init end", lines);

                GameScene.initEnd = true;
                RealPlayerParametersV2.instance.isInsideElevator = true;
                SaveGameManager.DoAutoSave();
                EngineLoop.Run(200);
                Assert.Contains("cannot autoSave: " + MSG.GetPopupSentence("cannotSaveInsideElevator"), lines);
                Assert.False(SaveGameManager.DoesDirectoryFileExists(true, true, 0));
                RealPlayerParametersV2.instance.isInsideElevator = false;

                for (int step = 1; step <= 9; step++)
                {
                    ChapterManager.currentStep = step;
                    SaveGameManager.DoAutoSave();
                    EngineLoop.Run(200);
                }
            }
            finally
            {
                Application.logMessageReceived -= keep;
                GameScene.initEnd = initEnd;
            }
            Assert.Equal(9, SaveGameManager.Load_AndDeserialize<GameInfoData>("saveInfo", true, true, 0, "json").step);
            Assert.Equal(2, SaveGameManager.Load_AndDeserialize<GameInfoData>("saveInfo", true, true, 7, "json").step);
            Assert.False(SaveGameManager.DoesDirectoryFileExists(true, true, 8));
        }

        // A story save whose video diaries include one that the game no longer ships (renamed since): loading it
        // skips that name and unlocks the others it lists.
        [Fact]
        public void ASaveListingAnUnknownVideoDiaryStillLoadsTheOthers()
        {
            StoryGameScene();
            PauseMenu(Make<LayoutGamesaves>());
            SaveGameManager.SaveStoryGame(0, false, false); // with the four video diaries that a new game unlocks
            string file = Path.Combine(SaveFolderUtilities.GetSavedGameFolder(true, false, 0), "totalSave.save");
            string data;
            using (var reader = new BinaryReader(File.OpenRead(file))) data = reader.ReadString();
            Assert.Contains("\"DF_day0200\"", data);
            using (var writer = new BinaryWriter(File.Create(file))) writer.Write(data.Replace("\"DF_day0200\"", "\"DF_day0200_old\""));

            // The save's video diaries part, read back as the load restores it (SaveGameManager.LoadCommonGameData).
            VideoDiaryFile.LoadFromSaveGame(SaveGameManager.Load_AndDeserialize<TotalSave>("totalSave", true, false, 0, "save").gdDIARY);

            Assert.False(VideoDiaryFile.GetDiary("DF_day0200").unlocked);
            Assert.True(VideoDiaryFile.GetDiary("DF_day0206").unlocked);
            Assert.True(VideoDiaryFile.GetDiary("DF_day2546").unlocked);
        }
    }
}
