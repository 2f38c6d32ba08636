using System.Collections.Generic;
using System.Linq;
using IFSCL;
using IFSCL.Database;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // Objects that the game scene holds (consoles, the sound bank, the scene data, a terminal's
    // window content), made as the scene would hold them.
    internal static class GameSceneObjects
    {
        public static T Console<T>(OSTarget os, PupitreType type) where T : Pupitre
        {
            var go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            go.AddComponent<GraphicRaycaster>();
            T p = go.AddComponent<T>();
            p.infos = ScriptableObject.CreateInstance<PupitreInfos>();
            p.infos.osTarget = os;
            p.infos.pType = type;
            p.infos.startUpSound = new AudioClip { name = "startUpSound" }; // the sound that its boot plays
            p.shutdownOverlay = Child<Image>(go, "ShutdownOverlay");
            p.canvas = Child<Canvas>(go, "Canvas");
            p.canvas.gameObject.AddComponent<CanvasScaler>();
            p.rtCam = Child<Camera>(go, "RtCam");
            p.windowContainer = new GameObject("Windows", typeof(RectTransform));
            p.windowContainer.transform.SetParent(go.transform);
            var background = Child<IFSCL.OsBackground>(go, "Background");
            background.barres = new GameObject("Bars");
            p.background = background;
            if (p is PupitreSc sc)
            {
                sc.outscreenOutline = Child<Image>(go, "Outline");
                sc.filtreRebootMainScreen = Child<Image>(go, "RebootFilter");
                sc.filtreRebootSideScreens = Child<Image>(go, "RebootFilterSides");
                sc.interfaceHaute = Child<CanvasGroup>(go, "UpperInterface").gameObject.AddComponent<InterfaceBoutonsHaut>();
            }
            go.SetActive(true);
            return p;
        }

        /// <summary>
        /// The consoles of the scene (the lab's, the laptop and Carthage's booted, Jeremie's PC), its FENLEREN core, and the window prefabs
        /// that the engine holds (the frame, the terminal's content).
        /// </summary>
        public static void Consoles()
        {
            Pupitre.ClearLikeDomainReload();
            PupitrePc.instance = null;
            ProgramsF.RazAllPrg_FromRestart();
            ProgramsFRP.Raz_FromRestart();
            PrgComCarte.liste.Clear(); // the communication cards that the scene's programs made, as a restart clears them
            Console<PupitreSc>(OSTarget.SC, PupitreType.supercalculateur).SetStatus(BootStatus.booted);
            Console<PupitreLp>(OSTarget.LP, PupitreType.laptop).SetStatus(BootStatus.booted);
            Console<PupitreCa>(OSTarget.CA, PupitreType.carthage).SetStatus(BootStatus.booted);
            Console<PupitrePc>(OSTarget.PC_J, PupitreType.pcJeremie);
            new GameObject("FenlerenCore").AddComponent<FenlerenCore>();
            ProgramsTests.HoldWindow<FTerminalPrefab>(typeof(PrgTerminal), 0, g => { g.inputField.characterLimit = 35; g.gameObject.AddComponent<Animator>(); g.adn.AddComponent<Animator>(); });
        }

        /// <summary>The consoles, then every program created on them by the game's lister (ProgramsF.CreateAll); the player sits at the console named.</summary>
        public static void ConsolesWithPrograms(PupitreType seatedAt)
        {
            Consoles();
            ProgramsTests.CreateAllPrograms();
            new GameObject("RTCam_3dRaycaster").AddComponent<IFSCL.AbstractWorld.RTCam_3dRaycaster>();
            Pupitre.UseCanvas(seatedAt);
        }

        /// <summary>
        /// A scene object whose serialized references are all set: each empty field that names an
        /// object or a component gets a child holding one (inactive until the object wakes).
        /// </summary>
        public static T Filled<T>(string name, params System.Type[] own) where T : Component
        {
            var go = new GameObject(name, own);
            go.SetActive(false);
            T component = go.AddComponent<T>();
            foreach (var field in typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                if (field.GetValue(component) is Object o && o != null) continue;
                if (field.FieldType == typeof(GameObject))
                {
                    var part = new GameObject(field.Name);
                    part.transform.SetParent(go.transform);
                    field.SetValue(component, part);
                }
                else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
                {
                    var part = new GameObject(field.Name);
                    part.SetActive(false);
                    part.transform.SetParent(go.transform);
                    field.SetValue(component, field.FieldType == typeof(Transform) ? part.transform : part.AddComponent(field.FieldType));
                }
            }
            go.SetActive(true);
            return component;
        }

        /// <summary>
        /// The scenes that the game's start loads, built by the engine when the game asks for them (EngineLoop.SceneBuilder):
        /// the readme's (its overlay), the abstract world's (its stage and virtual world), and a chapter's
        /// (ChNN: its OverScene with a step container for each id given); and the game scene, as given, if the menu loads it.
        /// </summary>
        public static void StartScenes(System.Action gameScene = null, params int[] chapterSteps)
        {
            EngineLoop.SceneBuilder = name =>
            {
                if (name == "GameScene" && gameScene != null) gameScene();
                else if (name == "ReadmeScene")
                {
                    var readme = PauseMenuTests.Make<ReadmeOverlay>("ReadmeOverlay", false);
                    readme.container = Child<RectTransform>(readme.gameObject, "container");
                    readme.gameObject.SetActive(true);
                }
                else if (name == "Abstract3D_VirtualWorld")
                {
                    var stage = PauseMenuTests.Make<IFSCL.VirtualWorld.AbstractWorldStage>("AbstractWorldStage", false);
                    stage.RTCam_LyokoMap.AddComponent<Camera>();
                    stage.camLocatorLOAD.AddComponent<Camera>();
                    stage.camLocatorParentLOAD.AddComponent<Animator>();
                    foreach (MeshRenderer model in new[] { stage.skidMR, stage.navskidMR, stage.damagedMR }) model.sharedMaterial = new Material(Shader.Find("Standard")); // the skid's materials, which its models' colours set
                    stage.gameObject.SetActive(true);
                    var world = PauseMenuTests.Make<IFSCL.VirtualWorld.AbstractVirtualWorld>("AbstractVirtualWorld", false);
                    world.fxTarget.gameObject.AddComponent<LanvoVo.FaceCam>(); // its target effect and data sphere, which face the virtual map's camera
                    world.dataSphere.AddComponent<LanvoVo.FaceCam>();
                    world.gameObject.SetActive(true);
                }
                else if (name.StartsWith("Ch") && name.Length == 4)
                {
                    var go = new GameObject("OverScene_" + int.Parse(name.Substring(2)));
                    go.SetActive(false);
                    var overScene = go.AddComponent<IFSCL.OverScene>();
                    overScene.chapterConfig = ChapterConfig.Get(int.Parse(name.Substring(2)));
                    overScene.stepContainersM = new StepContainerM[0];
                    overScene.stepContainers = chapterSteps.Select(id =>
                    {
                        StepContainer step = Child<StepContainer>(go, "Step" + id);
                        step.id = id;
                        step.overScene = overScene;
                        return step;
                    }).ToArray();
                    go.SetActive(true);
                }
                else return false;
                return true;
            };
        }

        public static T Child<T>(GameObject parent, string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go.AddComponent<T>();
        }

        /// <summary>The sound bank (its mixer, sources, and a clip for each sound) and the shipped scene data (GameSceneData_DB, whose DB pool names the lists).</summary>
        public static void SceneData()
        {
            var bank = new GameObject("BanqueSonore");
            BanqueSonore b = bank.AddComponent<BanqueSonore>();
            b.data = ScriptableObject.CreateInstance<BanqueSonoreData>();
            foreach (var field in typeof(BanqueSonoreData).GetFields())
            {
                if (field.FieldType == typeof(AudioClip))
                {
                    field.SetValue(b.data, new AudioClip { name = field.Name });
                }
            }
            b.data.mainAudioMixer = new UnityEngine.Audio.AudioMixer();
            foreach (var field in typeof(BanqueSonore).GetFields())
            {
                if (field.FieldType == typeof(AudioSource))
                {
                    field.SetValue(b, Child<AudioSource>(bank, field.Name));
                }
            }
            bank.AddComponent<MissionMusicAI>();

            GameSceneData.instance = Resources.Load<GameSceneData>("GameSceneData_DB");
            // The scene data's prefab of a unit's shape on the elevator's 2D map, as the engine holds it.
            GameObject lifeForm = EngineLoop.CreatePrefab("LifeFormElevator2D");
            lifeForm.AddComponent<SpriteRenderer>();
            lifeForm.AddComponent<IFSCL.RealWorld.LifeFormElevator2D>().sphere = new GameObject("sphere");
            lifeForm.GetComponent<IFSCL.RealWorld.LifeFormElevator2D>().sphere.transform.SetParent(lifeForm.transform);
            GameSceneData.instance.elevatorLifeFormPrefab = lifeForm;
            GameObject objectiveLine = EngineLoop.CreatePrefab("ObjectiveLinePrefab"); // and the virtual map's objective line, as the engine holds its prefab
            objectiveLine.AddComponent<IFSCL.VirtualWorld.ObjectiveLine>().lr = objectiveLine.AddComponent<LineRenderer>();
            GameSceneData.instance.ObjectiveLinePrefab = objectiveLine;
            StoryConstantList.listeLoaded = null;
        }

        /// <summary>The radial menu with its nine buttons (each with its icon, background, fade and action) and its icons' sprites, named after the buttons' actions, as the scene holds them.</summary>
        public static void RadialMenu()
        {
            var radial = PauseMenuTests.Make<RadialMenuV2>("RadialMenu", false, typeof(CanvasGroup));
            RadialButton[] actions = { RadialButton.createMission, RadialButton.inventory, RadialButton.agenda, RadialButton.geniusHelp, RadialButton.commandsList, RadialButton.observeLatestItem, RadialButton.leaveInterface, RadialButton.fastTravel, RadialButton.bugReport };
            radial.radialButtons = actions.Select(action =>
            {
                RadialMenuButton button = PauseMenuTests.Make<RadialMenuButton>(action + "Button", true, typeof(Animator));
                button.radialButton = action;
                button.transform.SetParent(radial.transform);
                return button;
            }).ToArray();
            radial.spriteBtn = System.Enum.GetNames(typeof(RadialButton)).Select(name => new Sprite { name = name }).ToArray();
            radial.gameObject.SetActive(true);
        }

        /// <summary>
        /// The city map (GlobalMap3D, with its RTS camera and the phones' container) as the scene holds it, and the scene data's
        /// prefab of a phone's guide on it (its card, hue, selection circle and camera-facing part), as the engine holds it.
        /// </summary>
        public static void CityMap()
        {
            var go = new GameObject("GlobalMap3D");
            go.SetActive(false);
            GlobalMap3D map = go.AddComponent<GlobalMap3D>();
            ProgramsTests.FillParts(map);
            map.waterMat = map.detailsMat = map.mainRoadsMat = map.bgBoxMat = map.hoverMat = new Material(Shader.Find("Standard"));
            map.rtsCam = map.rtCam.gameObject.AddComponent<RTSCam.RtsCamera>(); // the RTS camera on the map's camera, with its mouse control
            map.rtsCam.camType = RtsCameraType.GMap;
            map.rtCam.gameObject.AddComponent<RTSCam.RtsCameraMouse>();
            go.SetActive(true);
            GameObject phone = EngineLoop.CreatePrefab("PhoneGuidePrefab");
            phone.AddComponent<RTSCam.FollowOnClick>();
            PhoneGuide guide = phone.AddComponent<PhoneGuide>();
            ProgramsTests.FillParts(guide);
            guide.card = Child<IFSCL.PhoneGuideCard>(guide.container, "card");
            ProgramsTests.FillParts(guide.card);
            guide.card.lineR.sharedMaterial = new Material(Shader.Find("Standard")); // its line's material, which its colour tints
            guide.changeHue = guide.bgSprite.gameObject.AddComponent<_2dxFX_AL_HSV>();
            Child<LanvoVo.FaceCam>(guide.container, "faceCam");
            GameSceneData.instance.outResourcesPool = GameSceneData.instance.outResourcesPool.Append(phone).ToArray();
        }

        /// <summary>Runs a loader of the preload (a Task_LOAD of the shipped data) in frames until it calls back.</summary>
        public static void Preload(System.Func<UnityEngine.Events.UnityAction, System.Threading.Tasks.Task> load)
        {
            bool loaded = false;
            EngineLoop.OnNextFrame(() => load(() => loaded = true));
            for (int i = 0; i < 5000 && !loaded; i++)
            {
                EngineLoop.Frame();
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>The launcher's preload of the lists that the game's start gives out: the items, video diaries and research subjects, and the string values that it sets (the lab's door code, the code rules' texts); and of the objectives, whose challenges the game's loop checks.</summary>
        public static void StartData()
        {
            foreach (var load in new System.Func<UnityEngine.Events.UnityAction, System.Threading.Tasks.Task>[] { IFSCL.RealWorld.Inventory.InventoryItem.Task_LOAD, VideoDiaryFile.Task_LOAD, ResearchSubject.LoadResearchSubjects, StringValue.Task_LOAD })
                Preload(load);
            GameObjectiveList.PRE_LOAD();
        }
    }

    // What every test of this file starts from and gives back: a fresh engine, a temp data folder
    // (the settings and profile saved by the flows), and the statics that the flows set.
    public abstract class GameSceneTestBase : System.IDisposable
    {
        readonly string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tgame-" + System.Guid.NewGuid().ToString("N"));
        readonly string oldRoot = System.Environment.GetEnvironmentVariable("UNITY_DATA_ROOT");
        readonly GameSceneData sceneData = GameSceneData.instance;
        readonly StoryConstantList constants = StoryConstantList.listeLoaded;
        readonly GameObjectiveList objectives = GameObjectiveList.listeLoaded;
        readonly IFSCL.Save.FKeysData fkeys = VarG.fkeys;
        readonly string completedChapters = IFSCL.Save.SavedProfileOptions.completedChList;
        readonly string savePath = VarG.savePath;

        protected GameSceneTestBase()
        {
            EngineLoop.Reset();
            System.Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", root);
            VarG.savePath = System.IO.Path.Combine(Application.persistentDataPath, "Saves"); // the saves' folder, under that data folder
            VarG.langage = "en";
            VarG.OnLangageChanged();
            VarG.modePause = false;
            VarG.gameMode = GameMode.Custom;
            VarG.currentGameLoadedFromAnySave = -1;
            EndGameStats.gameOverCalled = false;
            EndGameStats.localStats.failedChallenges.Clear();
            EndGameStats.localStats.successfulChallenges.Clear();
            IFSCL.OverScene.ClearLikeDomainReload();
            ChapterManager.RAZ_forMENU();
            ProgramsF.allPrgLoaded = false; // a fresh scene, whatever an earlier test's CreateAll left
            Fenetre.RazALL(); // nor an earlier test's program windows
            GameSceneLoop.RAZ_FromRestart(); // nor the loop's references to an earlier test's programs and disc readers
            Generic_PrgLecteur.RazAll_FromRestart();
            IFSCL.Database.TextDiaryFile.liste = new IFSCL.Database.TextDiaryFile[0]; // and no text diary of an earlier test's preload, which a restart re-locks
        }

        public virtual void Dispose()
        {
            EngineLoop.Reset();
            EngineLoop.SceneBuilder = null;
            GameSceneData.instance = sceneData;
            StoryConstantList.listeLoaded = constants;
            GameObjectiveList.listeLoaded = objectives;
            VarG.fkeys = fkeys;
            IFSCL.Save.SavedProfileOptions.completedChList = completedChapters;
            IFSCL.Save.SavedSettingsOptions.langageID.SetValue(0);
            VarG.langage = "en";
            VarG.OnLangageChanged();
            VarG.modePause = false;
            VarG.gameMode = GameMode.Custom;
            VarG.currentGameLoadedFromAnySave = -1;
            EndGameStats.gameOverCalled = false;
            EndGameStats.localStats.failedChallenges.Clear();
            EndGameStats.localStats.successfulChallenges.Clear();
            ChapterManager.RAZ_forMENU();
            ChapterConfig.loaded = null;
            IFSCL.OverScene.ClearLikeDomainReload();
            Pupitre.ClearLikeDomainReload();
            ProgramsF.RazAllPrg_FromRestart();
            ProgramsFRP.Raz_FromRestart();
            FenetreFocusManager.SetCurrent(null);
            GameScene.Instance = null;
            GameScene.initEnd = false;
            ProgramsF.allPrgLoaded = ProgramsBridge.allPrgLoaded = false; // the programs' load state that CreateAll sets, as a restart resets it
            GameSceneLoop.RAZ_FromRestart(); // and the loop's references to the programs and the disc readers' list, which a restart clears
            Generic_PrgLecteur.RazAll_FromRestart();
            VirtualWorldScene.Clear(); // the virtual world that a started game sets up
            RAZ.restarting = true; // the game's characters, as a restart resets them
            RealUnit.RazALL_FromRestart();
            PhoneGuide.RazALL_phones(); // and their phones' guides on the map
            MissionManager.Raz_FromRestart(); // the mission's start and its alerts (a tower that XANA takes raises one)
            IFSCL.RealWorld.RealObjectif.RazALL_Objectives(); // the place marks of the scene, gone with it
            IFSCL.RealWorld.Inventory.InventoryManager.RAZ(); // and the inventory that a Custom game's start fills
            RAZ.restarting = false;
            foreach (LevelableOption option in LevelableOption.listeCustomGame) option.ResetValue(); // the options' values before the player picks any
            RadialMenuV2.inputEnabled = false; // the radial menu's inputs, off as a fresh start has them
            MenuBase.currentMenuMode = MenuBaseModes.none; // and the pause menu's page, which its next opening goes back to
            Time.timeScale = 1f;
            System.Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", oldRoot);
            VarG.savePath = savePath;
            if (System.IO.Directory.Exists(root)) System.IO.Directory.Delete(root, true);
        }
    }

    // A typed line, through the terminal (PrgTerminal.CallEnter, ClavierCMD) to
    // CommandsClassic.ClavierCMD and the handler that takes it, or to the terminal's error.
    public class GameSceneTerminalTests : GameSceneTestBase
    {
        public GameSceneTerminalTests()
        {
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the tests' objects are in
            VarG.fkeys = null;
            VarG.InitSavableData();
            GameSceneObjects.SceneData();
        }

        static (PrgTerminal, FTerminalPrefab) OpenTerminal(OSTarget os)
        {
            IFSCL.ColorParameterList.PRE_LOAD();
            EnergyManager.Initialisation();
            PrgTerminal terminal = ProgramsF.GetAByOS<PrgTerminal>(os);
            terminal.installed = true;
            terminal.ExecuteOrClose();
            EngineLoop.Run(30);
            Assert.Equal(OpenCloseStatus.Open, terminal.etat);
            return (terminal, (FTerminalPrefab)terminal.GetGraph());
        }

        static void Type(PrgTerminal terminal, FTerminalPrefab graph, string line)
        {
            graph.inputField.text = line;
            terminal.CallEnter();
        }

        [Fact]
        public void ATypedLineReachesItsHandlerOrTheTerminalsError()
        {
            GameSceneObjects.ConsolesWithPrograms(PupitreType.supercalculateur);
            var (terminal, graph) = OpenTerminal(OSTarget.SC);

            Type(terminal, graph, "f.5.web");
            Assert.Equal("web", VarG.fkeys.F5command);
            Assert.StartsWith("<color=#0000FF>key configured</color>", graph.history.text);

            ProgramsF.GetA_SC<PrgHyperscan>().installed = true;
            Type(terminal, graph, "hyperscan.all");
            Assert.StartsWith("<color=#808080>proc. Unavailable</color>", graph.history.text);

            Type(terminal, graph, "zzz");
            Assert.StartsWith("<color=#808080>unknown command</color>", graph.history.text);
            Assert.Equal("", graph.inputField.text);

            // While the story locks the terminals' input, a typed line goes nowhere.
            StoryConstantList.GetREF(StoryConstantType.terminalsInputLocked).Set(true);
            string history = graph.history.text;
            Type(terminal, graph, "f.6.clock");
            Assert.Equal(history, graph.history.text);
            Assert.Equal("", VarG.fkeys.F6command);
            Assert.Equal(new List<string> { "f.5.web", "hyperscan.all", "zzz" }, graph.dernieresCommandes);
        }

        // A game started with the virtual world's objects in its scene has them set up by its start; a line typed
        // after the programs' install passes the virtual builder's parser (which looks the line up among the world's
        // builds) and reaches its own handler: "virt" has the transition program open on its virtualisation tab, and
        // the window opens on the virtualisation's data that the start made.
        [Fact]
        public void AStartedGameSetsUpItsVirtualWorldAndATypedVirtOpensTheTransitionWindow()
        {
            VirtualWorldScene world = VirtualWorldScene.StartedGame();
            Assert.Same(world.lyoko, VarG.scLyoko);
            Assert.Contains(world.lyoko, IFSCL.VirtualWorld.Supercalculateur.listeSc);
            Assert.Same(world.carthage, VarG.carthage);
            Assert.Same(world.mountain, VarG.montagne);
            Assert.NotNull(VarG.foret);
            Assert.NotNull(VarG.desert);
            Assert.NotNull(VarG.banquise);
            Assert.Equal(5, VarG.scLyoko.listeTerritoires.Count);
            Assert.Contains(world.tower, IFSCL.VirtualWorld.Tour.liste);
            Assert.NotNull(VarG.scLyoko.mazeManager);
            Assert.Same(world.garage, VarG.garageSkid);
            Assert.Contains(world.skid, IFSCL.VirtualWorld.SeaVehicle.listeSeaVehicles);
            Assert.Same(world.networkSector, VarG.reseauParam);
            Assert.Same(world.network, VarG.scReseau);
            Assert.Same(Scanner.liste[2], VarG.scanner2); // the lab's scanners, built and linked by the start
            Assert.NotNull(VarG.scLyoko.cached_SmapObject); // the virtual map's and the network's worlds, which a save's read moves
            Assert.NotNull(VarG.scLyoko.cachedVmapObject);

            PrgTerminal terminal = ProgramsF.GetA_SC<PrgTerminal>();
            terminal.ExecuteOrClose();
            EngineLoop.Run(30);
            var transition = (FTransitionPrefab)ProgramsF.GetA_SC<PrgTransition>().GetGraph();
            Type(terminal, (FTerminalPrefab)terminal.GetGraph(), "virt");
            Assert.Equal(UpperTabType.virt, transition.upperTabManager.tabOnOpening.tabType);
            EngineLoop.Run(30);
            Assert.Equal(OpenCloseStatus.Open, ProgramsF.GetA_SC<PrgTransition>().etat);
            Assert.True(GestionnaireProcedures.transition.IsActivated()); // the link procedure, initialised by the window's opening
        }

        // "revirtfront", the frontier revirtualisation's other name, passes the transition commands' word list as
        // "frontrevirt" does: typed with the window closed, it opens the transition window.
        [Fact]
        public void ATypedRevirtfrontOpensTheTransitionWindow()
        {
            VirtualWorldScene.StartedGame();
            PrgTerminal terminal = ProgramsF.GetA_SC<PrgTerminal>();
            terminal.ExecuteOrClose();
            EngineLoop.Run(30);
            Type(terminal, (FTerminalPrefab)terminal.GetGraph(), "revirtfront");
            EngineLoop.Run(30);
            Assert.Equal(OpenCloseStatus.Open, ProgramsF.GetA_SC<PrgTransition>().etat);
        }

        // A tower number that the global tower count allows but the sector has not (each sector of the started world has
        // one tower) is refused with the coordinates' error; the sector's own tower is chosen.
        [Fact]
        public void ATypedVirtToATowerTheSectorLacksIsRefusedAndItsOwnTowerIsChosen()
        {
            VirtualWorldScene world = VirtualWorldScene.StartedGame();
            PrgTerminal terminal = ProgramsF.GetA_SC<PrgTerminal>();
            terminal.ExecuteOrClose();
            EngineLoop.Run(30);
            var graph = (FTerminalPrefab)terminal.GetGraph();
            Type(terminal, graph, "virt");
            EngineLoop.Run(30);
            world.mountain.SetStatus(IFSCL.VirtualBuildStatus.created); // the sector built, as the world's build leaves it
            Assert.True(IFSCL.VirtualWorld.Tour.liste.Count > 2);

            Type(terminal, graph, "virt.to.mountain.2");
            Assert.Null(GameScene.gVirtData.tour);
            Type(terminal, graph, "virt.to.mountain.1");
            Assert.Same(world.tower, GameScene.gVirtData.tour);
            GestionnaireProcedures.virt.DesactiverFromGestionnaire(); // the virtualisation's procedure, which choosing a target initialised
        }

        // The network hack is created on the laptop, where its command and the map's handlers look it up: typed there
        // once it is installed, "nethack" starts opening its window.
        [Fact]
        public void ATypedNethackOnTheLaptopOpensTheNetworkHack()
        {
            ProgramsTests.HoldWindow<FNetHackPrefab>(typeof(PrgNetHack), 1);
            GameSceneObjects.ConsolesWithPrograms(PupitreType.laptop);
            var (terminal, graph) = OpenTerminal(OSTarget.LP);
            PrgNetHack hack = ProgramsF.GetA_LP<PrgNetHack>();
            hack.installed = true;

            Type(terminal, graph, "nethack");
            Assert.Equal(OpenCloseStatus.Opening, hack.etat);
        }

        // A program's code loaded for the first time in the laptop's macrocode editor gets, once its loading
        // bar is full, the program's name as the editor's title.
        [Fact]
        public void ACodeLoadedInTheMacrocodeEditorIsTitledOnceItsLoadingEnds()
        {
            GameSceneStartTests.MacrocodeWindows();
            GameSceneObjects.ConsolesWithPrograms(PupitreType.laptop);
            PrgMacrocodeEditeur editor = ProgramsF.GetA_LP<PrgMacrocodeEditeur>();
            editor.installed = true;
            editor.ExecuteOrClose();
            EngineLoop.Run(30);
            var code = new SoftwareCode(CdContentType.reboot, ProgramLangage.fortron, new CodeBlockType[0], false); // a disk's program code

            editor.graph.Configurer(code, null);
            Assert.True(EngineLoop.RunUntil(() => editor.graph.titleTXT.text.Contains(code.GetTranslatedName()), 600));
        }

        // "monoscan.stop" typed while the towers' scan window is open stops its scan and is taken by the
        // scan's handler, without the terminal's unknown command error.
        [Fact]
        public void ATypedMonoscanStopIsTakenByTheScanWithoutTheUnknownCommandError()
        {
            ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1);
            GameSceneObjects.ConsolesWithPrograms(PupitreType.supercalculateur);
            var (terminal, graph) = OpenTerminal(OSTarget.SC);
            PrgMonoscan monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
            monoscan.installed = true;
            monoscan.etat = OpenCloseStatus.Open;

            Type(terminal, graph, "monoscan.stop");
            Assert.True(monoscan.isResearching);
            Assert.DoesNotContain("unknown command", graph.history.text);
        }

        // A towers' search started on the scan window calls the towers of Lyoko's created sectors, from the
        // first one on.
        [Fact]
        public void ATowersSearchOnTheScanWindowCallsATower()
        {
            GameSceneStartTests.StartedCustomGame(_ =>
            {
                GameSceneStartTests.CarthageTunnelsAndCore(Object.FindObjectOfType<IFSCL.VirtualWorld.TerritoireCarthage>());
                ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1, g => g.scannedTower = null); // the towers' scan window, no tower scanned yet
            }, (IFSCL.GameOptionName.lyokoOnStartup, 1));
            PrgMonoscan monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
            monoscan.installed = true;
            monoscan.ExecuteOrClose();
            EngineLoop.Run(30);
            FMonoscanPrefab scan = monoscan.graph;

            scan.Start_ScanTillFindAny();
            EngineLoop.Run(30);
            Assert.NotNull(scan.scannedTower);
        }

        [Fact]
        public void QuitShutsDownTheConsoleInUse()
        {
            GameSceneObjects.ConsolesWithPrograms(PupitreType.laptop);
            var (terminal, graph) = OpenTerminal(OSTarget.LP);

            Type(terminal, graph, "quit");

            Assert.Equal(BootStatus.shuttingDown, PupitreLp.instance.GetStatus());
            Assert.Equal(BootStatus.booted, PupitreSc.instance.GetStatus());
        }
    }

    // The game's texts through MSG, in the language chosen by its flag, a key
    // that its table lacks, and a message line on the terminal of the console named.
    public class GameSceneTextsTests : GameSceneTestBase
    {
        [Fact]
        public void AKeysTextFollowsTheLanguageChosenByItsFlag()
        {
            GameSceneObjects.SceneData();
            var list = new GameObject("Flags").AddComponent<SpawnLangageFlags>();
            FlagButton Flag(int id)
            {
                var holder = new GameObject("Flag" + id);
                holder.transform.SetParent(list.transform);
                var flag = GameSceneObjects.Child<FlagButton>(holder, "Button");
                flag.selectionOutline = new GameObject("Outline");
                flag.SetupFlag(id, false, true);
                list.langageFlags.Add(holder);
                return flag;
            }
            Flag(0);
            FlagButton french = Flag(1);

            Assert.Equal("unknown command", MSG.GetWord("commandFalse"));
            french.OnClick();
            Assert.Equal("commande inconnue", MSG.GetWord("commandFalse"));
            Assert.Equal(" : ", VarG.twoPoints);
        }

        [Fact]
        public void AKeyThatItsTableLacksGivesAnEmptyText()
        {
            Assert.Equal("", MSG.GetWord("noSuchKey"));
            Assert.Equal("", MSG.GetChDynamic("NoSuchSheet", "commandFalse"));
        }

        [Fact]
        public void ADiaryFileShowsItsDatesParagraphs()
        {
            GameSceneObjects.Preload(IFSCL.Database.TextDiaryFile.Task_LOAD);

            Assert.Equal(new[] { Translations.DiaryJeremy.Instance.GetRow("rec_2002_07_12_0").GetStringData("en") }, IFSCL.Database.TextDiaryFile.liste[0].GetAllParagraphs());
        }

        [Fact]
        public void AMessageLineIsPrintedInItsColourOnTheNamedConsolesTerminal()
        {
            GameSceneObjects.SceneData();
            GameSceneObjects.ConsolesWithPrograms(PupitreType.supercalculateur);
            var sc = (FTerminalPrefab)ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).GetGraph();
            var lp = (FTerminalPrefab)ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LP).GetGraph();
            MSG.Aff("commandFalse", OSTarget.LP, MSGcolor.red);

            Assert.Equal("<color=#FF0000>unknown command</color>\n", lp.history.text);
            Assert.Equal("", sc.history.text);
        }
    }

    // A chapter started and its steps called (ChapterManager.StartChapter, CallStep),
    // with the chapter's scene (its OverScene and step containers) as the scene holds it.
    public class GameSceneChapterTests : GameSceneTestBase
    {
        static StepContainer Step(GameObject scene, IFSCL.OverScene overScene, int id)
        {
            StepContainer step = GameSceneObjects.Child<StepContainer>(scene, "Step" + id);
            step.id = id;
            step.overScene = overScene;
            return step;
        }

        [Fact]
        public void AStartedChapterRunsItsFirstStepThenTheStepCalled()
        {
            ChapterConfig.PRE_LOAD();
            ChapterConfig config = ChapterConfig.Get(4);
            VarG.currentGameLoadedFromAnySave = 0; // a saved game resumed: the chapter's config is not applied again
            var scene = new GameObject("OverScene_4");
            scene.SetActive(false);
            var overScene = scene.AddComponent<IFSCL.OverScene>();
            overScene.chapterConfig = config;
            overScene.stepContainersM = new StepContainerM[0];
            StepContainer step0 = Step(scene, overScene, 0);
            StepContainer step1 = Step(scene, overScene, 1);
            overScene.stepContainers = new[] { step0, step1 };
            scene.SetActive(true);

            ChapterManager.StartChapter(false);
            Assert.Equal(-1, ChapterManager.currentStep); // refused outside story mode

            ChapterManager.SetGameMode_AndChapter(4);
            ChapterManager.SetStepContainers(4);
            ChapterManager.StartChapter(false);
            Assert.Equal(0, ChapterManager.currentStep);
            Assert.True(step0.gameObject.activeSelf);
            Assert.False(step1.gameObject.activeSelf);
            EngineLoop.Frame();
            EngineLoop.Frame();
            Assert.False(step0.isLoadingStep);

            ChapterManager.CallStep(config, 1, false);
            Assert.Equal(1, ChapterManager.currentStep);
            Assert.False(step0.gameObject.activeSelf);
            Assert.True(step1.gameObject.activeSelf);
        }

        // A chapter launched from the story mode's chapter list (its button, confirmed) loads the game scene, whose
        // start, once the loading screen is clicked, loads the chapter's scene (Ch02, its steps) and runs its first step; a
        // step that the chapter lacks is refused by the chapter's own check.
        [Fact]
        public void AChapterLaunchedFromTheMenuRunsItsFirstStep()
        {
            SystemWorldCanvas system = StoryMenu("0,1", out ButtonChapter[] buttons, 0, 1);

            buttons[2].OnClick();
            PopupManager.instance.popupYesNo.Confirm();
            Assert.True(EngineLoop.RunUntil(() => system._loadingScreen.confirmStart.activeSelf, 300));
            GameSceneStartTests.Click();
            Assert.True(EngineLoop.RunUntil(() => ChapterManager.currentStep == 0, 600));

            ChapterManager.CallStep(ChapterManager.currentChapter, 7, false);
            Assert.Equal(0, ChapterManager.currentStep);
        }

        // Chapter 1 launched by a new player from the chapter list (its two warnings read, its intro video
        // declined) is set up at its time of day, under that time's sky, and runs its first step once the loading screen
        // is clicked.
        [Fact]
        public void ChapterOneLaunchedWithItsIntroDeclinedRunsItsFirstStep()
        {
            SystemWorldCanvas system = StoryMenu("", out ButtonChapter[] buttons, 0);
            PopupManager popups = PopupManager.instance;
            popups.popupRewatchSeries = MenuTestsKit.NewPopup<Popup>("Popup_RewatchSeries", popups.transform);
            popups.popupIntentionNote = MenuTestsKit.NewPopup<Popup>("Popup_IntentionNote", popups.transform);

            buttons[1].OnClick();
            popups.popupRewatchSeries.Confirm();
            popups.popupIntentionNote.Confirm();
            Assert.Equal(TypePopup.watchIntro, popups.popupYesNo.typePopup);
            popups.popupYesNo.Cancel();
            Assert.True(EngineLoop.RunUntil(() => system._loadingScreen.confirmStart.activeSelf, 300));
            GameSceneStartTests.Click();
            Assert.True(EngineLoop.RunUntil(() => ChapterManager.currentStep == 0, 600));
            ChapterConfig chapter = ChapterManager.currentChapter;
            Assert.Equal(1, chapter.id);
            Assert.Equal(chapter.timeUnitType, TimeManager.ABSTRACT_TIME.GetCurrentUnit());
            Assert.Equal(AmbianceManager.GetSkyTypeFromTimeUnit(chapter.timeUnitType), AmbianceManager.instance.GetCurrentSky());
        }

        // Chapter 2's step 5 sets Yumi, Odd and Ulrich at the river, in the world that the river's location
        // config names, and Odd in the game.
        [Fact]
        public void ChapterTwosStepFiveSetsItsHeroesAtTheRiver()
        {
            SystemWorldCanvas system = StoryMenu("0,1", out ButtonChapter[] buttons, 0, 5);
            buttons[2].OnClick();
            PopupManager.instance.popupYesNo.Confirm();
            Assert.True(EngineLoop.RunUntil(() => system._loadingScreen.confirmStart.activeSelf, 300));
            GameSceneStartTests.Click();
            Assert.True(EngineLoop.RunUntil(() => ChapterManager.currentStep == 0, 600));

            ChapterManager.CallStep(ChapterManager.currentChapter, 5, false);
            Assert.Equal(5, ChapterManager.currentStep);
            foreach (LyokoGuerrier hero in new[] { VarG.yumi, VarG.odd, VarG.ulrich })
            {
                Assert.Equal(LocationProperty.river, hero.GetLocation());
                Assert.Equal(LocConfig.Get(LocationProperty.river).worldType, hero.GetWorld());
            }
            Assert.True(VarG.odd.IsGameAvailable());
        }

        /// <summary>
        /// The story mode's chapter list (a button for each of its first three chapters, for a profile that has completed
        /// the chapters listed) over the launcher's canvases, and the game scene that a launched chapter loads (with what a
        /// chapter's set-up reaches, and the preload's story constants, which it sets) and the scenes that its start loads,
        /// built by the engine when the game asks for them, the chapter's scene with the steps given.
        /// </summary>
        internal static SystemWorldCanvas StoryMenu(string completed, out ButtonChapter[] buttons, params int[] steps)
        {
            if (LevelableOption.listeCustomGame.Count == 0) IFSCL.Save.SavedGameOptions.GenerateLevelableOption(); // the start's hooks
            EngineLoop.RunInitializeHooks(typeof(VarG).Assembly, RuntimeInitializeLoadType.AfterAssembliesLoaded);
            VarG.PRE_LOAD();
            MenuTestsKit.Sound();
            MenuTestsKit.Popups();
            SystemWorldCanvas system = MenuTestsKit.SystemCanvas();
            GameSceneObjects.SceneData();
            GameSceneObjects.StartData();
            foreach (Component kept in new Component[] { system, PopupManager.instance }) Object.DontDestroyOnLoad(kept.gameObject); // the launcher's
            IFSCL.Save.SavedProfileOptions.completedChList = completed;
            var layout = new GameObject("LayoutStoryGame").AddComponent<LayoutStoryGame>();
            layout.layoutTabs = new GameObject("Tabs");
            layout.layoutChapterButtons = new GameObject("ChapterButtons");
            buttons = Enumerable.Range(0, 3).Select(i => StoryModeMenuTests.ChapterButton(i, layout.layoutChapterButtons.transform)).ToArray();
            layout.Init();
            layout.UpdateButtonChapterList(MenuBaseModes.storyMain);
            GameSceneObjects.StartScenes(() =>
            {
                VirtualWorldScene.Held(out GameScene scene);
                GameSceneStartTests.CustomGameParts();
                StoryConstantList.PRE_LOAD();
                scene.gameObject.SetActive(true);
            }, steps);
            return system;
        }

        // A room's step calls the room's step script (chapter 92: its step 1 sets the date).
        [Fact]
        public void ARoomsStepRunsItsStepScript()
        {
            ChapterConfig.PRE_LOAD();
            ChapterConfig config = ChapterConfig.Get(92);
            VarG.currentGameLoadedFromAnySave = 0;
            var scene = new GameObject("OverScene_92");
            scene.SetActive(false);
            var overScene = scene.AddComponent<IFSCL.OverScene>();
            overScene.chapterConfig = config;
            overScene.stepContainersM = new StepContainerM[0];
            overScene.stepContainers = new[] { Step(scene, overScene, 1) };
            scene.SetActive(true);
            ChapterManager.SetGameMode_AndChapter(92);
            ChapterManager.SetStepContainers(92);

            ChapterManager.CallStep(config, 1, false);
            Assert.Equal(new System.DateTime(2001, 7, 1), TimeManager.ABSTRACT_TIME.dateTime.Date);
        }
    }

    // The results of an ended game (Results.CallGameEnded): the end recorded once, the
    // challenges sorted, the chapter won kept in the profile and the transition to the results.
    public class GameSceneResultsTests : GameSceneTestBase
    {
        static T Part<T>(string name, Transform parent) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            return go.AddComponent<T>();
        }

        /// <summary>The system canvas and its loading screen, as the game scene holds them.</summary>
        static LoadingScreen SystemCanvasWithLoadingScreen()
        {
            var go = new GameObject("SystemWorldCanvas");
            var system = go.AddComponent<SystemWorldCanvas>();
            system.canvas = go.AddComponent<Canvas>();
            system.antiClick = new GameObject("AntiClick");
            var loadingGo = new GameObject("LoadingScreen");
            loadingGo.transform.SetParent(go.transform);
            loadingGo.SetActive(false);
            var loading = loadingGo.AddComponent<LoadingScreen>();
            loading.canvasGroup = loadingGo.AddComponent<CanvasGroup>();
            loading.detailInfo = Part<TextMeshProUGUI>("Detail", loadingGo.transform);
            loading.xanaIcon = Part<Image>("Xana", loadingGo.transform);
            loading.bootIcon = new GameObject("Boot");
            loading.backgroundLoadingMenuToGame = new GameObject("Background");
            loading.bgSprite = Part<Image>("Bg", loadingGo.transform);
            loading.chapterPic = Part<Image>("ChapterPic", loadingGo.transform);
            loading.loadingInfoTxt = Part<TextMeshProUGUI>("LoadingInfo", loadingGo.transform);
            loading.hintBox = Part<IFSCL.UI.HintBox>("HintBox", loadingGo.transform);
            loading.hintBox.cv = loading.hintBox.gameObject.AddComponent<CanvasGroup>();
            loading.hintBox.contentTXT = Part<TextMeshProUGUI>("HintText", loading.hintBox.transform);
            loading.hintBox.titleTXT = Part<TextMeshProUGUI>("HintTitle", loading.hintBox.transform);
            loading.hintBox.SpritePortrait = Part<Image>("HintPortrait", loading.hintBox.transform);
            loading.confirmStart = new GameObject("ConfirmStart");
            loading.clickToContinue = new Text[0];
            loading.anchorBoot = Part<RectTransform>("AnchorBoot", loadingGo.transform);
            loading.chapterTitleCard = new GameObject("ChapterTitleCard");
            loading.chapterTitleTXT = Part<TextMeshProUGUI>("ChapterTitle", loadingGo.transform);
            loading.chapterNumTXT = Part<TextMeshProUGUI>("ChapterNum", loadingGo.transform);
            loading.loadingSaveCard = new GameObject("LoadingSaveCard");
            loading.loadingSaveCardTXT = Part<TextMeshProUGUI>("SaveCard", loadingGo.transform);
            loading.loadingSaveInfoTXT = Part<TextMeshProUGUI>("SaveInfo", loadingGo.transform);
            system._loadingScreen = loading;
            return loading;
        }

        [Fact]
        public void AWonChapterEndsOnceWithItsResults()
        {
            GameSceneObjects.SceneData();
            SystemCanvasWithLoadingScreen();
            ChapterConfig.PRE_LOAD();
            ChapterManager.currentChapter = ChapterConfig.Get(4);
            VarG.gameMode = GameMode.Story;
            GameObjectiveList.listeLoaded = null;
            GameObjectiveInstance won = GameObjectiveInstance.AddToGame(GameObjectiveREF.GetByEnum(GameObjective.challenge_buildLyoko), -1);
            GameObjectiveInstance lost = GameObjectiveInstance.AddToGame(GameObjectiveREF.GetByEnum(GameObjective.challenge_decypherDiary), -1);
            won.completed = true;

            Results.CallGameEnded("commandFalse", true, ResultType.Win);
            Results.CallGameEnded("", false, ResultType.Fail);

            Assert.True(EndGameStats.gameOverCalled);
            Assert.Equal(MSG.GetSentence("commandFalse"), EndGameStats.gameOverReason);
            Assert.Equal(ResultType.Win, EndGameStats.resultType);
            Assert.Equal(new[] { won }, EndGameStats.localStats.successfulChallenges);
            Assert.Equal(new[] { lost }, EndGameStats.localStats.failedChallenges);
            Assert.True(IFSCL.Save.SavedProfileOptions.IsChInCompletedList(4));
            Assert.Equal(MenuBaseModes.resultsHome, MenuBase.currentMenuMode);
            Assert.Equal(TransitionType.gameToResultWinOrNeutral, LoadingScreen.lastTransitionType);
        }

        [Fact]
        public void AGameOverLoadsTheResultsScene()
        {
            GameSceneObjects.SceneData();
            SystemCanvasWithLoadingScreen();
            GameObjectiveList.PRE_LOAD(); // the launcher's preload
            new GameObject("MainCamera").AddComponent<ScCamAnimator>().animator = new GameObject("CamAnimator").AddComponent<Animator>();

            Results.CallGameEnded("commandFalse", true, ResultType.Fail);

            Assert.True(EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "ResultsScene", 200));
        }

        // The game's end restarts its state (RAZ.ByRestart) on the way to the results.
        [Fact]
        public void AnObjectiveRegisteredInOneGameIsGoneAfterTheRestart()
        {
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the game's objects are in
            VirtualWorldScene world = VirtualWorldScene.StartedGame(_ =>
            {
                // What the end's pause reaches: the programs' windows, the pause menu, the radial menu.
                ProgramsTests.HoldWindow<FCarthageCoreStatusPrefab>(typeof(PrgCarthageCoreStatus));
                ProgramsTests.HoldWindow<FMasterCodePrefab>(typeof(PrgMasterCode));
                ProgramsTests.HoldWindow<FTaldalorEncryptPrefab>(typeof(PrgTaldalorEncrypt));
                var pause = PauseMenuTests.Make<MenuBasePause>("PauseMenu", false);
                pause.agendaFooterBtn.AddComponent<MenuButton>();
                pause.gameObject.SetActive(true);
                PauseMenuTests.Make<RadialMenuV2>("RadialMenu", true, typeof(CanvasGroup));
            });
            // Carthage's tunnels, which the restart closes, and the launcher's preload of the lists that it resets.
            world.carthage.tunnelMontagne = PauseMenuTests.Make<IFSCL.VirtualWorld.CarthageTunnelElement>("tunnelMontagne");
            world.carthage.tunnelForet = PauseMenuTests.Make<IFSCL.VirtualWorld.CarthageTunnelElement>("tunnelForet");
            world.carthage.tunnelBanquise = PauseMenuTests.Make<IFSCL.VirtualWorld.CarthageTunnelElement>("tunnelBanquise");
            GameObjectiveList.PRE_LOAD();
            GameSceneObjects.Preload(ResearchSubject.LoadResearchSubjects);
            Assert.NotEmpty(IFSCL.RealWorld.RealObjectif.listeObj);

            Results.CallGameEnded("", true, ResultType.Neutral);

            Assert.True(EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "ResultsScene", 200));
            Assert.Empty(IFSCL.RealWorld.RealObjectif.listeObj);
        }

        public override void Dispose()
        {
            GamePreInit.fullyLoaded = false;
            Results.Instance = null;
            IFSCL.UI.CursorData.instance = null;
            base.Dispose();
        }

        /// <summary>
        /// The results scene, built by the engine when it loads: the results screen (its fields, its right buttons each
        /// with its text and button) and the objects that its start finds by name.
        /// </summary>
        static Results ResultsScene()
        {
            var results = PauseMenuTests.Make<Results>("Results", false);
            BtnCapsule Capsule(string capsuleName)
            {
                var capsule = PauseMenuTests.Make<BtnCapsule>(capsuleName, false, typeof(RectTransform), typeof(Image));
                capsule.transform.SetParent(results.transform);
                Part<TextMeshProUGUI>("Text", capsule.transform);
                Part<Button>("Button", capsule.transform);
                capsule.gameObject.SetActive(true);
                return capsule;
            }
            results.btnsRight = Enumerable.Range(0, 9).Select(i => Capsule("BtnRight" + i)).ToArray();
            results.backButton = Capsule("BackButton");
            results.btnLeftDown = Capsule("BtnLeftDown");
            results.descr.background.gameObject.AddComponent<Image>();
            new GameObject("s'est fait ordonné de defendre la tour ");
            new GameObject("z").AddComponent<Camera>();
            results.gameObject.SetActive(true);
            return results;
        }

        // A game's end reaches the results scene, whose start ends the results' transition (the loading screen
        // hides), and the screen stays up.
        [Fact]
        public void TheResultsScreenEndsItsTransitionAndStaysUp()
        {
            GameSceneObjects.SceneData();
            LoadingScreen loading = SystemCanvasWithLoadingScreen();
            GameObjectiveList.PRE_LOAD(); // the launcher's preload (the objectives, the cursor set), done
            IFSCL.UI.CursorData.PRE_LOAD();
            GamePreInit.fullyLoaded = true;
            foreach (Component kept in new Component[] { SystemWorldCanvas.instance, BanqueSonore.instance }) Object.DontDestroyOnLoad(kept.gameObject); // the launcher's
            new GameObject("MainCamera").AddComponent<ScCamAnimator>().animator = new GameObject("CamAnimator").AddComponent<Animator>();
            Results results = null;
            EngineLoop.SceneBuilder = name => name == "ResultsScene" && (results = ResultsScene()) != null;

            Results.CallGameEnded("commandFalse", true, ResultType.Fail);

            Assert.True(EngineLoop.RunUntil(() => results != null && Results.Instance == results, 300));
            EngineLoop.Run(300);
            Assert.False(loading.gameObject.activeSelf);
            Assert.Equal("ResultsScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
    }

    // A new game started by GameScene (Awake, Start and its InitGame) and frames of its
    // loop (Update, GameSceneLoop.TickUpdate). InitGame runs here to the end of its init (initEnd)
    // and on to CursorManager.Check; its later steps need the whole world of the scene (the
    // pointer canvas, transfer bar, XANA camp, map items, characters, consoles' boot).
    public class GameSceneStartTests : GameSceneTestBase
    {
        public GameSceneStartTests()
        {
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the tests' objects are in
        }

        // The game scene's object (GameScene, its camera and debug target), not yet woken.
        internal static GameScene NewGameScene()
        {
            new GameObject("Components");
            var go = new GameObject("GameScene");
            go.SetActive(false);
            var scene = go.AddComponent<GameScene>();
            scene.mainCam = GameSceneObjects.Child<Camera>(go, "MainCamera");
            scene.mainCam.gameObject.AddComponent<Animator>();
            scene.vmapDbgTarget = new GameObject("VmapDebug");
            return scene;
        }

        /// <summary>
        /// The game scene started as a player starts it: its objects woken as the engine wakes them, the loading screen
        /// up as the menu's transition leaves it, frames until the loading screen shows its prompt, then a click, and
        /// frames until the game has started.
        /// </summary>
        internal static void StartedByClick(GameScene scene, System.Func<bool> started = null)
        {
            LoadingScreen loading = SystemWorldCanvas.instance._loadingScreen;
            loading.gameObject.SetActive(true);
            scene.gameObject.SetActive(true);
            Assert.True(EngineLoop.RunUntil(() => loading.confirmStart.activeSelf, 200));
            Click();
            Assert.True(EngineLoop.RunUntil(started ?? (() => GameScene.initEnd && !loading.gameObject.activeSelf), 600));
        }

        internal static void Click()
        {
            Input.PressKey(KeyCode.Mouse0);
            EngineLoop.Frame();
            Input.ReleaseKey(KeyCode.Mouse0);
        }

        // In a new Custom game, a typed "data" opens the data folder's window with the files that the start put in
        // the folder (DesktopFolderDB.Initialiser).
        [Fact]
        public void ANewCustomGamesTypedDataOpensTheDataFolderWithItsFiles()
        {
            ProgramsTests.HoldWindow<FFolderPrefab>(typeof(PrgFolder), 0, g => // the folder's window, with its file icon's template (its badges, label and animator)
            {
                ProgramsTests.FillParts(g.filePrefab.AddComponent<FolderFile>());
                GameSceneObjects.Child<TextMeshProUGUI>(g.filePrefab, "label");
                g.filePrefab.AddComponent<Animator>();
            });
            StartedCustomGame(null);
            PrgTerminal terminal = ProgramsF.GetA_SC<PrgTerminal>();
            terminal.ExecuteOrClose();
            EngineLoop.Run(30);
            ((FTerminalPrefab)terminal.GetGraph()).inputField.text = "data";
            terminal.CallEnter();
            EngineLoop.Run(180); // the window's opening, then its icons' appearing one by one

            PrgFolder folder = PrgFolder.GetSpecific(OSTarget.SC, FolderType.data);
            Assert.Equal(OpenCloseStatus.Open, folder.etat);
            Assert.Equal(new[] { "s.encrypt", "ae.id", "ae.canada", "ae.cv", "ae.france", "ae.dj", "anniv", "aelita", "president", "ulumi" }.OrderBy(n => n),
                folder.graph.listeFiles.Where(f => f.gameObject.activeSelf).Select(f => f.onClickTarget).OrderBy(n => n));
        }

        // A new Custom game started from the menu (the loading screen's transition to the game, the game scene
        // loaded as the engine loads it) waits on its loading screen until the player clicks the prompt; the click sets up
        // the real world, then the game starts once (InitGame builds the lab's three scanners), with Jérémie, the
        // player's unit, seated at the supercomputer's console in the lab. A second click does nothing more.
        [Fact]
        public void AGameStartedFromTheMenuStartsAtTheLoadingScreensClick()
        {
            if (LevelableOption.listeCustomGame.Count == 0) IFSCL.Save.SavedGameOptions.GenerateLevelableOption(); // the start's hooks
            EngineLoop.RunInitializeHooks(typeof(VarG).Assembly, RuntimeInitializeLoadType.AfterAssembliesLoaded);
            VarG.PRE_LOAD();
            MenuTestsKit.Popups();
            SystemWorldCanvas system = MenuTestsKit.SystemCanvas();
            GameSceneObjects.SceneData();
            GameSceneObjects.StartData();
            foreach (Component kept in new Component[] { system, PopupManager.instance }) Object.DontDestroyOnLoad(kept.gameObject); // the launcher's
            GameSceneObjects.StartScenes(() =>
            {
                VirtualWorldScene.Held(out GameScene scene);
                CustomGameParts();
                scene.gameObject.SetActive(true);
            });
            LoadingScreen loading = system._loadingScreen;

            loading.Call(TransitionType.menuToGame);
            Assert.True(EngineLoop.RunUntil(() => loading.confirmStart.activeSelf, 300));
            EngineLoop.Run(60);
            Assert.True(LoadingScreen.IsActive());
            Assert.False(GameScene.initEnd);
            Assert.Empty(Scanner.liste);

            Click();
            Assert.True(EngineLoop.RunUntil(() => GameScene.initEnd && !LoadingScreen.IsActive(), 600));
            EngineLoop.Run(60);
            RealPlayerParametersV2 player = RealPlayerParametersV2.instance;
            Assert.Same(VarG.jeremie, player.playedUnit);
            Assert.True(VarG.jeremie.isPlayer);
            Assert.Equal(LocationProperty.lab, player.GetLocationCached());
            Assert.Same(LabLocManager.instance.armChair, player.currentChair);
            Assert.Equal(RealCameraType.pupitre, CameraBrain.instance.realCameraType);
            Assert.Equal(OSTarget.SC, Pupitre.GetCurrentlyUsedOS());
            Assert.Equal(3, Scanner.liste.Count);

            Click();
            EngineLoop.Run(60);
            Assert.False(LoadingScreen.IsActive());
            Assert.Equal(3, Scanner.liste.Count);
        }

        // Carthage's four tunnels (with their models) and its core, as the scene holds them.
        internal static void CarthageTunnelsAndCore(IFSCL.VirtualWorld.TerritoireCarthage carthage)
        {
            IFSCL.VirtualWorld.CarthageTunnelElement Tunnel(string name)
            {
                var tunnel = PauseMenuTests.Make<IFSCL.VirtualWorld.CarthageTunnelElement>(name, false);
                foreach (GameObject mesh in new[] { tunnel.mesh, tunnel.meshPath }) mesh.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
                tunnel.gameObject.SetActive(true);
                return tunnel;
            }
            carthage.tunnelMontagne = Tunnel("tunnelMontagne");
            carthage.tunnelForet = Tunnel("tunnelForet");
            carthage.tunnelBanquise = Tunnel("tunnelBanquise");
            carthage.tunnelDesert = Tunnel("tunnelDesert");
            carthage.core = PauseMenuTests.Make<IFSCL.VirtualWorld.CarthageElement>("core");
        }

        /// <summary>
        /// The game scene as a whole game's save and load reach it (VirtualWorldScene.Held, with what else it holds): every
        /// program's window, the 3D views that the windows show, Carthage's parts and maze, the battles' prefabs, the
        /// consoles' drives and toolbars, the scene's vehicles and clock; the game scene's own object not yet woken.
        /// </summary>
        internal static GameScene WholeGameScene()
        {
            ProgramsTests.HoldEveryWindow(); // every program's window, which a loaded save reopens or closes, then those whose set-up reaches more parts
            ProgramsTests.HoldWindow<FSystemInfoPrefab>(typeof(PrgSystemInfo));
            ProgramsTests.HoldWindow<FComCartePrefab>(typeof(PrgComCarte), 1, g =>
            {
                foreach (MenuCom menu in new[] { g.menuPrincipal, g.menuSecondaire, g.menuSecondaireD, g.menuMaze }) menu.gameObject.AddComponent<CanvasGroup>();
            });
            ProgramsTests.HoldWindow<FVisuelUHDPrefab>(typeof(PrgVisuelUHD), 1, g => g.unstableBox.AddComponent<CanvasGroup>());
            MacrocodeWindows();
            VirtualWorldScene world = VirtualWorldScene.Held(out GameScene scene);
            PupitrePc.instance.firstBootScreen = PauseMenuTests.Make<FirstBootScreen>("FirstBootScreen", false); // Jérémie's PC's first boot screen, which its shutdown hides
            // The 3D views that the windows show (then those that the save reads; the battles' view stands with the battles), the consoles' connection grids, the elevator's map and the factory map's danger level.
            System.Reflection.MethodInfo make = typeof(PauseMenuTests).GetMethod(nameof(PauseMenuTests.Make), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            foreach (System.Type view in typeof(IFSCL.AbstractWorld.Camera3D_Manager).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(IFSCL.AbstractWorld.Camera3D_Manager)) && !t.IsAbstract && t != typeof(IFSCL.AbstractWorld.ElevatorLockMap2D) && t != typeof(IFSCL.AbstractWorld.ReplikaFactoryBattle3D)))
                if (view.GetField("Instance") != null || view.GetField("instance") != null) make.MakeGenericMethod(view).Invoke(null, new object[] { view.Name, true, new System.Type[0] });
            foreach (OSTarget os in new[] { OSTarget.SC, OSTarget.LP, OSTarget.PC_J })
            {
                var grid = PauseMenuTests.Make<IFSCL.AbstractWorld.GrilleConnexion3D>("GrilleConnexion3D_" + os, false);
                grid.osTarget = os;
                grid.gameObject.SetActive(true);
            }
            var lockMap = PauseMenuTests.Make<IFSCL.AbstractWorld.ElevatorLockMap2D>("ElevatorLockMap2D", false);
            lockMap.doors2D.Add(GameSceneObjects.Child<Animator>(lockMap.gameObject, "doorShutter"));
            lockMap.gameObject.SetActive(true);
            PauseMenuTests.Make<IFSCL.AbstractWorld.DangerLevelAlgorithm_TMap>("DangerLevelAlgorithm_TMap");
            SaveGameTests.SavedParts();
            // Carthage's tunnels and core, its maze's disc and its other parts, and the maze with a tile.
            CarthageTunnelsAndCore(world.carthage);
            world.carthage.mazeDisc = new GameObject("mazeDisc").AddComponent<IFSCL.VirtualWorld.CarthageElement>();
            world.carthage.mazeDisc.gameObject.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
            ProgramsTests.FillParts(world.carthage);
            var maze = PauseMenuTests.Make<IFSCL.VirtualWorld.MazeGenerator>("MazeGenerator", false);
            maze.carthageKeyModel.transform.SetParent(null);
            GameSceneObjects.Child<MeshRenderer>(maze.gameObject, "tile").sharedMaterial = new Material(Shader.Find("Standard"));
            maze.transform.GetChild(0).gameObject.AddComponent<BoxCollider>();
            maze.gameObject.SetActive(true);
            // The prefabs that the engine holds (the scene's data, which holds the battles' prefabs): the character cards'
            // graph, the legend's line and the effect of Carthage's destruction.
            GameSceneData data = GameSceneData.instance;
            data.cgPrefabLoad = PauseMenuTests.Make<CarteGraph>("CarteGraphPrefab", false);
            GameObject legend = EngineLoop.CreatePrefab("LegendBlocPrefab");
            ProgramsTests.FillParts(legend.AddComponent<IFSCL.LegendBloc>());
            data.outResourcesPool = data.outResourcesPool.Append(legend).ToArray();
            GameObject fx = EngineLoop.CreatePrefab("Fx_DestructionCarthage_Prefab");
            fx.AddComponent<IFSCL.VirtualWorld.Fx_Vmap>().ad = fx.AddComponent<AudioSource>();
            data.outResourcesPool_FX = new Object[] { fx };
            // The consoles' drives and the PCs' toolbars, the scene's vehicles, its clock, and what a Custom game's start reaches.
            foreach (Pupitre console in new Pupitre[] { PupitreSc.instance, PupitrePc.instance, PupitreLp.instance })
            {
                console.lecteurCd = PauseMenuTests.Make<IFSCL.RealWorld.Inventory.Lecteur>("LecteurCd", false);
                console.lecteurFd = PauseMenuTests.Make<IFSCL.RealWorld.Inventory.Lecteur>("LecteurFd", false);
                foreach (IFSCL.RealWorld.Inventory.Lecteur drive in new[] { console.lecteurCd, console.lecteurFd })
                {
                    drive.pupitreType = console.infos.pType; // the drive of its console
                    drive.gameObject.SetActive(true);
                }
            }
            foreach (Pupitre console in new Pupitre[] { PupitrePc.instance, PupitreLp.instance })
            {
                console.toolbar = PauseMenuTests.Make<OSToolbar>("Toolbar");
                console.toolbar.diaryHint = new GameObject("DiaryHint");
            }
            foreach (string name in new[] { "overbike", "overwing", "overboard" }) new GameObject(name).AddComponent<IFSCL.VirtualWorld.OverVehicle>().nom = name;
            PauseMenuTests.Make<GameSceneTime>("GameSceneTime");
            var bedroom = PauseMenuTests.Make<BedroomjLocManager>("BedroomjLocManager", false); // and Jérémie's bedroom, whose lights follow his computer
            bedroom.locConfig = Resources.Load<LocConfig>("DatabaseLC/LC_bedroomJ");
            bedroom.gameObject.SetActive(true);
            CustomGameParts();
            return scene;
        }

        // A Story game launched from the menu (chapter 2) runs its first step, whose step calls the next one, which
        // autosaves (the chapter's scene holds those events); the player quits the game to the results, whose autosaves
        // page loads that save: the newly started game, once its loading screen is clicked, is at that chapter's step with
        // the same player and place.
        [Fact]
        public void AStorySaveWrittenInAGameIsReadBackIntoANewlyStartedGame()
        {
            if (LevelableOption.listeCustomGame.Count == 0) IFSCL.Save.SavedGameOptions.GenerateLevelableOption(); // the start's hooks
            EngineLoop.RunInitializeHooks(typeof(VarG).Assembly, RuntimeInitializeLoadType.AfterAssembliesLoaded);
            VarG.PRE_LOAD();
            MenuTestsKit.Sound();
            MenuTestsKit.Popups();
            SystemWorldCanvas system = MenuTestsKit.SystemCanvas();
            GameSceneObjects.SceneData();
            GameObjectiveList.PRE_LOAD(); // the launcher's preload of the objectives, whose challenges an end sorts, and of the research subjects, which it resets
            GameSceneObjects.Preload(ResearchSubject.LoadResearchSubjects);
            foreach (Component kept in new Component[] { system, PopupManager.instance, BanqueSonore.instance }) Object.DontDestroyOnLoad(kept.gameObject); // the launcher's
            IFSCL.Save.SavedProfileOptions.completedChList = "0,1";
            var layout = new GameObject("LayoutStoryGame").AddComponent<LayoutStoryGame>();
            layout.layoutTabs = new GameObject("Tabs");
            layout.layoutChapterButtons = new GameObject("ChapterButtons");
            ButtonChapter[] buttons = Enumerable.Range(0, 3).Select(i => StoryModeMenuTests.ChapterButton(i, layout.layoutChapterButtons.transform)).ToArray();
            layout.Init();
            layout.UpdateButtonChapterList(MenuBaseModes.storyMain);
            GameSceneObjects.StartScenes(() =>
            {
                GameScene scene = WholeGameScene();
                StoryConstantList.PRE_LOAD();
                scene.gameObject.SetActive(true);
            }, 0, 1);
            System.Func<string, bool> build = EngineLoop.SceneBuilder;
            EngineLoop.SceneBuilder = name =>
            {
                if (!build(name)) return false;
                if (name == "Ch02")
                {
                    StepContainer[] steps = IFSCL.OverScene.GetBySceneName(2).stepContainers;
                    steps[0].eventResults = new[] { new EventResultAction { resultType = EventResult.callNextStep } };
                    steps[1].eventResults = new[] { new EventResultAction { resultType = EventResult.callAutoSavePUBLIC } };
                }
                return true;
            };
            buttons[2].OnClick();
            PopupManager.instance.popupYesNo.Confirm();
            Assert.True(EngineLoop.RunUntil(() => system._loadingScreen.confirmStart.activeSelf, 300));
            Click();
            Assert.True(EngineLoop.RunUntil(() => IFSCL.Save.SaveGameManager.DoesSaveFileExists("saveInfo", true, true, 0, "json"), 2000));
            Assert.Equal(1, ChapterManager.currentStep);
            RealUnit player = RealPlayerParametersV2.instance.playedUnit;
            LocationProperty place = RealPlayerParametersV2.instance.GetLocationCached();

            // The player quits the game (as the quit's confirmation ends it) to the results, whose autosaves page lists the
            // save (its button fills it); the slot is clicked and the load confirmed.
            Results.CallGameEnded("", true, ResultType.Neutral);
            Assert.True(EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "ResultsScene", 300));
            var saves = new GameObject("LayoutLoadGame");
            saves.SetActive(false);
            ButtonSaveLoad slot = MenuTestsKit.Make<ButtonSaveLoad>("Slot0", saves.transform);
            slot.gameObject.AddComponent<Image>();
            saves.AddComponent<LayoutGamesaves>();
            saves.SetActive(true);
            saves.GetComponent<LayoutGamesaves>().Fill(SaveType.storyAuto);
            slot.OnPointerClick();
            PopupManager.instance.popupYesNo.Confirm();
            Assert.True(EngineLoop.RunUntil(() => system._loadingScreen.confirmStart.activeSelf, 300));
            Click();
            Assert.True(EngineLoop.RunUntil(() => GameScene.initEnd && !LoadingScreen.IsActive() && !IFSCL.Save.SaveGameManager.isLoadingSavedGameData && ChapterManager.currentStep == 1, 600));

            Assert.Equal(2, ChapterManager.currentChapter.id);
            Assert.Same(player, RealPlayerParametersV2.instance.playedUnit);
            Assert.True(player.isPlayer);
            Assert.Equal(place, RealPlayerParametersV2.instance.GetLocationCached());

            // The player quits again: the restart clears the game's lists (the windows' programs among them), as between games.
            Results.CallGameEnded("", true, ResultType.Neutral);
            EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "ResultsScene", 300);
        }

        /// <summary>
        /// What a new Custom game's start also reaches in the game scene: the player's meters
        /// that the real-world canvas and the pause menu's agenda show, which it greys out.
        /// </summary>
        internal static void CustomGameParts()
        {
            var pause = PauseMenuTests.Make<MenuBasePause>("PauseMenu", false);
            pause.agendaFooterBtn.AddComponent<MenuButton>();
            pause.layout.AddComponent<RectTransform>(); // its layout, which slides and fades in
            pause.layout.AddComponent<CanvasGroup>();
            pause.gameObject.SetActive(true);
            foreach (UiMeterGroup meters in new[] { RealWorldCanvas.instance.uiMeterGroup, pause.agendaDisplay.uiMeterGroup })
                foreach (UiMeter meter in new[] { meters.discretionMeter, meters.inspirationMeter, meters.vitalityMeter })
                {
                    ProgramsTests.FillParts(meter, 1);
                    ProgramsTests.FillParts(meter.gauge);
                }
            MacrocodeWindows(); // and the laptop's macrocode windows, which its pick-up into Jérémie's inventory closes
        }

        // The macrocode compiler's and editor's windows, as the engine holds them.
        internal static void MacrocodeWindows()
        {
            ProgramsTests.HoldWindow<FMacrocodeCompilerPrefab>(typeof(PrgMacrocodeCompiler), 1);
            ProgramsTests.HoldWindow<FMacrocodeEditeurPrefab>(typeof(PrgMacrocodeEditeur), 1, g =>
            {
                g.gameObject.AddComponent<Image>();
                g.blockOverlay.link = g.compilationOverlay.link = g;
            });
        }

        static void Key(KeyCode key)
        {
            Input.PressKey(key);
            EngineLoop.Frame();
            Input.ReleaseKey(key);
            EngineLoop.Frame();
        }

        [Fact]
        public void ANewGameStartsAndItsLoopTicks()
        {
            VarG.modePause = true;
            ProgramsF.allCreated = false;
            VirtualWorldScene.StartedGame(scene =>
            {
                GameScene.initEnd = true;
                Time.timeScale = 0f;

                scene.gameObject.SetActive(true);
                Assert.Same(scene, GameScene.Instance);
                Assert.False(GameScene.initEnd);
                Assert.False(scene.vmapDbgTarget.activeSelf);
                Assert.Equal(1f, Time.timeScale);
            });
            Assert.True(ProgramsF.allCreated);
            Assert.False(VarG.modePause);
            Assert.True(GameScene.initEnd);

            System.DateTime clock = TimeManager.REALTIME_countdowns;
            EngineLoop.Frame();
            Assert.Equal(clock.AddSeconds(Time.deltaTime), TimeManager.REALTIME_countdowns);
        }

        // Once the programs' windows have loaded, the loop gets past its guard: the radial menu key brings the
        // radial menu to the pointer (to show it there), and Escape opens the pause menu.
        [Fact]
        public void KeysPressedInLaterFramesReachTheirHandlersThroughTheLoop()
        {
            RadialMenuV2 radial = null;
            MenuBasePause pause = null;
            VirtualWorldScene.StartedGame(_ =>
            {
                ProgramsTests.HoldWindow<FCarthageCoreStatusPrefab>(typeof(PrgCarthageCoreStatus));
                ProgramsTests.HoldWindow<FCarthageCountdownPrefab>(typeof(PrgCarthageCountdown));
                ProgramsTests.HoldWindow<FMasterCodePrefab>(typeof(PrgMasterCode));
                ProgramsTests.HoldWindow<FTaldalorEncryptPrefab>(typeof(PrgTaldalorEncrypt));
                IFSCL.ColorParameterList.PRE_LOAD();
                PauseMenuTests.Make<GameSceneTime>("GameSceneTime");
                PauseMenuTests.Make<PupitreSideScreens>("PupitreSideScreens"); // the lab's side monitors, which leaving the pause wakes
                pause = PauseMenuTests.Make<MenuBasePause>("PauseMenu", false);
                pause.agendaFooterBtn.AddComponent<MenuButton>();
                pause.gameObject.SetActive(true);
                radial = PauseMenuTests.Make<RadialMenuV2>("RadialMenu", false, typeof(CanvasGroup));
                radial.radialButtons = new RadialMenuButton[0];
                radial.gameObject.SetActive(true);
            });
            Assert.True(EngineLoop.RunUntil(() => ProgramsF.allPrgLoaded && ProgramsBridge.allPrgLoaded, 100));

            Input.mousePosition = new Vector3(300, 200, 0);
            Key(RadialMenuV2.menuKey);
            Assert.Equal(Input.mousePosition, radial.transform.position);

            Key(KeyCode.Escape);
            Assert.True(MenuBasePause.IsDisplayed());
            Assert.True(VarG.modePause);

            // The pause menu's Escape leaves it with the programs loaded, and the game runs again at its speed.
            pause.OnEscapeKey();
            Assert.False(VarG.modePause);
            Assert.Equal(1f, Time.timeScale);
        }

        // A new Custom game's start boots the lab's supercomputer, as the shipped option scInitOnStartup asks. The
        // scene holds the lab console shut down (as its file does), and what the Custom start and the boot reach on the way.
        [Fact]
        public void ANewCustomGameBootsTheLabsSupercomputer()
        {
            VirtualWorldScene.StartedGame(_ =>
            {
                PupitreSc.instance.SetStatus(BootStatus.shutdown);
                CustomGameParts(); // what a Custom game's start reaches
                PupitreSc.instance.firstBootScreen = PauseMenuTests.Make<FirstBootScreen>("FirstBootScreen", false);
                PupitreSc.instance.infos.startUpBar = PauseMenuTests.Make<IFSCL.OsStartupBar>("StartupBar", false);
                PauseMenuTests.Make<PupitreSideScreens>("PupitreSideScreens");
            }, GameMode.Custom, () => PupitreSc.instance.GetStatus() != BootStatus.shutdown); // the boot's end is its startup bar's animation, which plays nothing here

            Assert.Contains(PupitreSc.instance.GetStatus(), new[] { BootStatus.booting, BootStatus.booted });
        }

        // A new Custom game's start runs to its end: its quality check (which reaches the battle windows, whose
        // camera pivots are hidden) passes, the lab's console boots (its startup bar's animation calls the bar's state
        // events, as the engine plays them), then the radial menu takes input, and the start's last step shows a new
        // player the onboarding popup.
        [Fact]
        public void ANewCustomGamesStartRunsToItsEnd()
        {
            GameSceneObjects.Preload(HolovisFile.Task_LOAD); // the launcher's preload of the holovis files, one of which the start's end locks
            Popup onBoarding = null;
            StartedCustomGame(_ =>
            {
                onBoarding = PopupManager.instance.popupOnBoarding = MenuTestsKit.NewPopup<Popup>("Popup_OnBoarding", PopupManager.instance.transform);
                PupitreSc.instance.SetStatus(BootStatus.shutdown);
                PupitreSc.instance.firstBootScreen = PauseMenuTests.Make<FirstBootScreen>("FirstBootScreen", false);
                PupitreSc.instance.bootField = new GameObject("BootField"); // the console's boot text, hidden until the boot shows it
                PupitreSc.instance.bootField.SetActive(false);
                PupitreSc.instance.bootFieldTXT = GameSceneObjects.Child<TextMeshProUGUI>(PupitreSc.instance.bootField, "BootFieldTXT");
                var bar = EngineLoop.CreatePrefab("StartupBar").AddComponent<IFSCL.OsStartupBar>(); // the startup bar's prefab, with its figures' text
                bar.chargeTXT = GameSceneObjects.Child<TextMeshProUGUI>(bar.gameObject, "chargeTXT");
                PupitreSc.instance.infos.startUpBar = bar;
                PauseMenuTests.Make<PupitreSideScreens>("PupitreSideScreens");
            });
            Assert.Equal(BootStatus.booting, PupitreSc.instance.GetStatus());
            Assert.False(RadialMenuV2.inputEnabled);

            IFSCL.OsStartupBar startupBar = PupitreSc.instance.GetComponentInChildren<IFSCL.OsStartupBar>();
            foreach (int state in new[] { 2, 4, 6 }) // the states that the consoles take, in the animation's order
            {
                EngineLoop.Run(30);
                startupBar.AnmOnState(state);
            }
            Assert.True(EngineLoop.RunUntil(() => RadialMenuV2.inputEnabled, 300));
            Assert.Equal(BootStatus.booted, PupitreSc.instance.GetStatus());
            Assert.True(EngineLoop.RunUntil(() => onBoarding.activated, 300));
        }

        // A new Custom game started as the engine starts it, the player having picked the given startup options on the
        // Custom game's page, with the scene's parts that a Custom game's start reaches (CustomGameParts) and what the
        // test's scene also holds.
        internal static VirtualWorldScene StartedCustomGame(System.Action<GameScene> alsoHeld, params (IFSCL.GameOptionName option, int value)[] picks)
        {
            if (LevelableOption.listeCustomGame.Count == 0) IFSCL.Save.SavedGameOptions.GenerateLevelableOption(); // the start's hooks
            foreach (var pick in picks) LevelableOption.GetOp(pick.option).currentValue = pick.value;
            return VirtualWorldScene.StartedGame(scene =>
            {
                CustomGameParts();
                alsoHeld?.Invoke(scene);
            }, GameMode.Custom);
        }

        // A new Custom game's start sets up the game's own characters (VarG's) and applies the startup options
        // that the player picked to them: each hero is known and in play as its option says.
        [Fact]
        public void ANewCustomGameSetsItsHeroesFromTheStartupOptions()
        {
            var picks = new[] { (IFSCL.GameOptionName.aelitaLifeOnStartup, 2), (IFSCL.GameOptionName.oddOnStartup, 1),
                (IFSCL.GameOptionName.ulrichOnStartup, 1), (IFSCL.GameOptionName.yumiOnStartup, 0), (IFSCL.GameOptionName.williamOnStartup, 1) };
            var errors = new List<string>();
            Application.LogCallback keep = (text, stack, type) => errors.Add(text);
            Application.logMessageReceived += keep;
            try
            {
                StartedCustomGame(null, picks);
            }
            finally
            {
                Application.logMessageReceived -= keep;
            }
            Assert.DoesNotContain(errors, e => e.StartsWith("SetupAllFromPreferenceValue error"));
            LyokoGuerrier[] heroes = { VarG.aelita, VarG.odd, VarG.ulrich, VarG.yumi, VarG.william };
            for (int i = 0; i < heroes.Length; i++)
            {
                Assert.Equal(picks[i].Item2 >= 1, heroes[i].isKnownFromSC);
                Assert.Equal(picks[i].Item2 >= 1, heroes[i].IsGameAvailable());
            }
        }

        // A new Custom game with the option "Lyoko on startup" picked starts with Lyoko and its sectors created.
        [Fact]
        public void ANewCustomGameWithLyokoOnStartupHasLyokoCreated()
        {
            VirtualWorldScene world = StartedCustomGame(scene =>
            {
                CarthageTunnelsAndCore(Object.FindObjectOfType<IFSCL.VirtualWorld.TerritoireCarthage>());
                ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1); // the towers' scan window, which a tower's creation updates
            }, (IFSCL.GameOptionName.lyokoOnStartup, 1));
            Assert.Equal(IFSCL.VirtualBuildStatus.created, world.lyoko.GetStatus());
            Assert.All(world.lyoko.listeTerritoires, t => Assert.Equal(IFSCL.VirtualBuildStatus.created, t.GetStatus()));
            Assert.Contains(world.mountain, world.lyoko.listeTerritoires);
        }

        // A new Custom game with Lyoko on startup and Aelita's life at 1 has Aelita virtualised in a tower, from
        // the units' reference sheets that the start loads.
        [Fact]
        public void ANewCustomGameWithLyokoAndAelitaOnStartupHasAelitaVirtualisedInATower()
        {
            var errors = new List<string>();
            Application.LogCallback keep = (text, stack, type) => errors.Add(text);
            Application.logMessageReceived += keep;
            try
            {
                StartedCustomGame(scene =>
                {
                    CarthageTunnelsAndCore(Object.FindObjectOfType<IFSCL.VirtualWorld.TerritoireCarthage>());
                    ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1);
                    VirtualWorldScene.LyokoGuidePrefab();
                    ProgramsTests.HoldWindow<FVMapPrefab>(typeof(PrgVMap), 1, g => g.rawLocator.logo.AddComponent<Animator>()); // the virtual map, which locates her
                    DataLoader.miniCartesPoints_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCartePoint"); // as DataLoader.Initialiser (the menu's) loads it
                }, (IFSCL.GameOptionName.lyokoOnStartup, 1), (IFSCL.GameOptionName.aelitaLifeOnStartup, 1));
            }
            finally
            {
                Application.logMessageReceived -= keep;
            }
            Assert.DoesNotContain(errors, e => e.Contains("Couldn't find REF file"));
            Assert.True(VarG.aelita.IsVirt());
            Assert.True(VarG.aelita.GetGuide().inTour);
        }

        // A new Custom game with Aelita virtualised has the virtual map search her; a "vmap" search typed for her sector
        // while hers is still set is another target in the same sector, which the map locates in coordinate mode.
        [Fact]
        public void AVmapSearchForTheSectorOfTheSearchedWarriorLocatesCoordinates()
        {
            StartedCustomGame(scene =>
            {
                CarthageTunnelsAndCore(Object.FindObjectOfType<IFSCL.VirtualWorld.TerritoireCarthage>());
                ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1);
                VirtualWorldScene.LyokoGuidePrefab();
                ProgramsTests.HoldWindow<FVMapPrefab>(typeof(PrgVMap), 1, g => g.rawLocator.logo.AddComponent<Animator>()); // the virtual map, which locates her
                DataLoader.miniCartesPoints_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCartePoint"); // as DataLoader.Initialiser (the menu's) loads it
            }, (IFSCL.GameOptionName.lyokoOnStartup, 1), (IFSCL.GameOptionName.aelitaLifeOnStartup, 1));
            PrgVMap vmap = ProgramsF.GetA_SC<PrgVMap>();
            Assert.Equal("aelita", vmap.CRDLOC_Extract.GetObjectName(true)); // her search, still running
            PrgTerminal terminal = ProgramsF.GetA_SC<PrgTerminal>();
            terminal.ExecuteOrClose();
            EngineLoop.Run(30);
            var graph = (FTerminalPrefab)terminal.GetGraph();
            graph.inputField.text = "vmap." + VarG.aelita.GetGuide().GetTerritoire().GetNom();
            terminal.CallEnter();
            Assert.True(vmap.isLocatingCoordinates);
        }

        // A new Custom game's start gives Jérémie his items: his phone and laptop are in the inventory.
        [Fact]
        public void ANewCustomGamesInventoryHoldsJeremiesPhoneAndLaptop()
        {
            StartedCustomGame(null);
            Assert.True(IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("phoneJeremy"));
            Assert.True(IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("laptop"));
        }

        // A new Custom game with the option "Replika discovered" picked starts with one of the scene's replikas'
        // supercomputers discovered.
        [Fact]
        public void ANewCustomGameWithReplikaDiscoveredHasAReplikaDiscovered()
        {
            IFSCL.VirtualWorld.Supercalculateur replika = null;
            StartedCustomGame(_ =>
            {
                replika = new GameObject("replika").AddComponent<IFSCL.VirtualWorld.Supercalculateur>();
                replika.nom = "replika";
                replika.continent = Continent.asia;
                replika.canbeFound = true;
                IFSCL.VirtualWorld.SMap3D.Instance.gridScSpawnRef.v3_localPositions.Add(Vector3.zero); // a place of the sea map's grid, as the scene holds it
            }, (IFSCL.GameOptionName.replikaDiscovered, 1));
            Assert.True(replika.IsDiscovered());
        }

        // A new Custom game with "Lyoko on startup" and the sector 5 extras at 3 starts with the skid created in
        // Carthage with its four navskids, and powered; a typed "skid.autopilot.on" turns its autopilot on.
        [Fact]
        public void ANewCustomGameWithTheSector5ExtrasAt3HasTheSkidCreatedAndItsAutopilotTyped()
        {
            GameSceneObjects.Preload(StringValue.Task_LOAD); // the launcher's preload of the string values, which name the skid's modules,
            GameSceneObjects.Preload(HolovisFile.Task_LOAD); // and of the holovis files, one of which the start's end locks
            VirtualWorldScene world = StartedCustomGame(_ =>
            {
                CarthageTunnelsAndCore(Object.FindObjectOfType<IFSCL.VirtualWorld.TerritoireCarthage>());
                ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1, g => g.scannedTower = null); // the towers' scan window, no tower scanned yet
                SkidParts();
            }, (IFSCL.GameOptionName.lyokoOnStartup, 1), (IFSCL.GameOptionName.sector5ExtrasOnStartup, 3));
            Assert.Equal(IFSCL.VirtualBuildStatus.created, world.skid.GetStatus());
            Assert.Same(world.carthage, world.skid.GetGuide().GetTerritoire());
            Assert.All(IFSCL.Skid.Navskid.listeNavskid, n => Assert.True(n.IsMater()));
            Assert.Equal(IFSCL.Skid.RawPowerState.PowerReceived, world.skid.rawPowerState);

            PrgTerminal terminal = ProgramsF.GetA_SC<PrgTerminal>();
            terminal.ExecuteOrClose();
            EngineLoop.Run(30);
            ((FTerminalPrefab)terminal.GetGraph()).inputField.text = "skid.autopilot.on";
            terminal.CallEnter();
            Assert.True(world.skid.autopilot);
        }

        /// <summary>
        /// What the skid's creation reaches, as the game scene and the engine hold it: the four navskids, their control
        /// windows (their animator and gauges) and the views of their cameras, Carthage's skid anchors, graph and rooms'
        /// zones (each a mesh where its room is), the network sector's graph and sea blocks' target, the sea's danger level,
        /// the skid's cockpit view (its panels and model), and the game data's prefabs: the units' guide, the skid's and
        /// navskids' virtual map models and the units' spawn effect.
        /// </summary>
        static void SkidParts()
        {
            foreach (string name in new[] { "navskidP", "navskidR", "navskidY", "navskidS" }) new GameObject(name).AddComponent<IFSCL.Skid.Navskid>().nom = name;
            ProgramsTests.HoldWindow<FNavskidControlPrefab>(typeof(PrgNavskidControl), 1, g =>
            {
                g.gameObject.AddComponent<Animator>();
                ProgramsTests.FillParts(g.shieldHullDisplay, 1);
            });
            foreach (bool grey in new[] { false, true }) // and the two views of the navskids' cameras that the windows show
            {
                var view = PauseMenuTests.Make<IFSCL.AbstractWorld.Navskid3D>("Navskid3D", false);
                view.isGreyInstance = grey;
                view.gameObject.SetActive(true);
            }
            var carthage = Object.FindObjectOfType<IFSCL.VirtualWorld.TerritoireCarthage>();
            carthage.skidbladnirAnchor = GameSceneObjects.Child<IFSCL.VirtualWorld.CarthageElement>(carthage.gameObject, "skidbladnirAnchor");
            carthage.outGarageSkidAnchor = GameSceneObjects.Child<IFSCL.VirtualWorld.CarthageElement>(carthage.gameObject, "outGarageSkidAnchor");
            carthage.outGarageSkidAnchor.transform.localPosition = new Vector3(0, 0, 50);
            carthage.graph = new GameObject("graph");
            int rooms = 0;
            GameObject Zone(string name)
            {
                var zone = GameSceneObjects.Child<MeshRenderer>(carthage.gameObject, name).gameObject;
                zone.transform.localPosition = Vector3.up * 100 * ++rooms;
                return zone;
            }
            carthage.mazeEntryZone = Zone("mazeEntryZone");
            carthage.arenaZone = Zone("arenaZone");
            carthage.arenaZone2 = Zone("arenaZone2");
            carthage.towerRoomZone = Zone("towerRoomZone");
            carthage.domeBridgeZone = Zone("domeBridgeZone");
            carthage.coreRoomZone = Zone("coreRoomZone");
            carthage.garageRoomZone = Zone("garageRoomZone");
            carthage.garageElevatorZone = Zone("garageElevatorZone");
            carthage.domeElevatorZone = Zone("domeElevatorZone");
            carthage.keyRoomZone = Zone("keyRoomZone");
            var network = Object.FindObjectOfType<IFSCL.VirtualWorld.TerritoireReseau>();
            network.graph = new GameObject("graph");
            network.proceduralSeaBlocksTarget = new GameObject("seaBlocksTarget");
            new GameObject("DangerLevelAlgorithm_SMap").AddComponent<IFSCL.Skid.DangerLevelAlgorithm_SMap>();
            var cockpit = PauseMenuTests.Make<IFSCL.AbstractWorld.SkidControl3D>("SkidControl3D", false);
            cockpit.modelManager.gameObject.AddComponent<Animator>();
            cockpit.gameObject.SetActive(true);

            VirtualWorldScene.LyokoGuidePrefab();
            var skidModel = EngineLoop.CreatePrefab("vmapSkidbladnir").AddComponent<IFSCL.Skid.SkidbladnirVmap>();
            ProgramsTests.FillParts(skidModel, 1);
            skidModel.modelManager.gameObject.AddComponent<Animator>();
            GameSceneObjects.Child<ParticleSystem>(skidModel.gameObject, "expulseParticles");
            GameSceneObjects.Child<MeshRenderer>(skidModel.gameObject, "drainFX");
            skidModel.navskidAnchors = new[] { "navskidP", "navskidR", "navskidY", "navskidS" }.Select(n => GameSceneObjects.Child<Transform>(skidModel.gameObject, n + "Anchor").gameObject).ToArray();
            GameSceneData.instance.vmapSkidbladnir = skidModel.gameObject;
            var navskidModel = EngineLoop.CreatePrefab("vmapNavskid").AddComponent<IFSCL.Skid.NavskidVmap>();
            ProgramsTests.FillParts(navskidModel);
            navskidModel.gameObject.AddComponent<Animator>();
            GameSceneData.instance.vmapNavskid = navskidModel.gameObject;
            GameObject spawnFx = EngineLoop.CreatePrefab("Fx_LyokoGuideSpawn_Prefab");
            spawnFx.AddComponent<IFSCL.VirtualWorld.Fx_Vmap>().ad = spawnFx.AddComponent<AudioSource>();
            GameSceneData.instance.outResourcesPool_FX = new Object[] { spawnFx };
            DataLoader.miniCartesPoints_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCartePoint"); // the map points' sprite sheet, as DataLoader.Initialiser (the menu's) loads it
        }

        // The phone window lists the heroes who can be called with their numbers; the number shown, typed on
        // its keypad, reaches that hero, and a number that nobody has reaches nobody.
        [Fact]
        public void ThePhoneReachesAHeroByTheNumberItShows()
        {
            ProgramsTests.HoldWindow<FTelephonePrefab>(typeof(PrgTelephone), 2, g =>
            {
                g.buttonList = new List<GameObject>();
                for (int i = 0; i < 20; i++) g.buttonList.Add(new GameObject("key" + i, typeof(Button)));
                g.quickPhoneButtons_List = new BtnQuickPhone[12];
                for (int i = 0; i < g.quickPhoneButtons_List.Length; i++)
                {
                    g.quickPhoneButtons_List[i] = GameSceneObjects.Child<BtnQuickPhone>(g.gameObject, "quick" + i);
                    ProgramsTests.FillParts(g.quickPhoneButtons_List[i]);
                }
                g.audioSources = new[] { g.gameObject.AddComponent<AudioSource>(), g.gameObject.AddComponent<AudioSource>() };
                g.slidePortrait.AddComponent<Image>();
                g.phoneLiberationSystem.linked = g;
            });
            StartedCustomGame(null, (IFSCL.GameOptionName.oddOnStartup, 1));
            DataLoader.telephoneFaces_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_telephoneFaces"); // as DataLoader.Initialiser (the menu's) loads it
            PrgTelephone phone = ProgramsF.GetA_SC<PrgTelephone>();
            phone.ExecuteOrClose();
            EngineLoop.Run(30);
            var graph = (FTelephonePrefab)phone.GetGraph();
            BtnQuickPhone odd = System.Linq.Enumerable.Single(graph.quickPhoneButtons_List, b => b.charaName.text == VarG.odd.nomTraduit);

            void Dial(string number)
            {
                foreach (char digit in number) graph.telephone_boutonNum(digit - '0');
                graph.telephone_boutonNum(12); // the call key
            }
            Dial("0" + odd.phoneNum.text);
            Assert.Same(VarG.odd, phone.appelLG);

            graph.telephone_boutonNum(14); // hang up
            Dial("0612345678");
            Assert.Null(phone.appelLG);
        }

        // In a new Custom game, Escape opens the pause menu on its agenda, which holds the five days from today
        // (the start's agenda) and gives one to each of its planning bars.
        [Fact]
        public void ThePauseMenusAgendaHoldsFiveDaysAndItsPlanningBarsGetThem()
        {
            StartedCustomGame(_ => PauseMenusAgenda());
            Key(KeyCode.Escape);
            Assert.True(MenuBasePause.IsDisplayed());
            EngineLoop.Run(10);

            IFSCL.UI.AgendaDay[] days = IFSCL.UI.PlayerAgenda.instance.agendaDays;
            Assert.Equal(Enumerable.Range(0, 5).Select(i => TimeManager.ABSTRACT_TIME.dateTime.Date.AddDays(i)), days.Select(d => d.date));
            PlanningBar[] bars = MenuBasePause.pauseInstance.agendaDisplay.planningBars;
            Assert.Equal(days.Select(d => d.date.ToString("dd")), bars.Select(b => b.dayNumTxt.text));
            Assert.Equal(days.Select(d => d.date.DayOfYear), bars.Select(b => b.dayOfYear));
        }

        // The agenda's hour bar stands on the first planning bar's slot of the current unit (the day's twelve
        // units in order): at 17:00-19:00 (lateAfternoon) slot 9, at 08:00 (morning) slot 4, and nothing throws.
        [Fact]
        public void ThePauseMenusAgendaHourBarStandsOnTheCurrentUnitsSlot()
        {
            StartedCustomGame(_ =>
            {
                PauseMenusAgenda();
                foreach (PlanningBar bar in MenuBasePause.pauseInstance.agendaDisplay.planningBars) // the slots' places in the layout
                    for (int j = 0; j < bar.unitSlots.Length; j++) bar.unitSlots[j].transform.position = new Vector3(100 * j, 50 * bar.transform.GetSiblingIndex(), 0);
            });
            var thrown = new List<string>(); // what the agenda throws, and the planning bar's log of a unit with no slot
            Application.LogCallback keep = (text, stack, type) => { if ((type == LogType.Exception && stack.Contains("IFSCL.UI.")) || text.Contains("_unitType")) thrown.Add(text + stack); };
            Application.logMessageReceived += keep;
            try
            {
                TimeManager.Set(TimeUnitType.lateAfternoon); // the machine's clock at 17:00-19:00
                Key(KeyCode.Escape);
                Assert.Equal(MenuBaseModes.agenda, MenuBase.currentMenuMode);
                AgendaDisplay agenda = MenuBasePause.pauseInstance.agendaDisplay;
                Assert.Equal(agenda.planningBars[0].unitSlots[9].transform.position, agenda.hourBarPosition.position);

                TimeManager.Set(TimeUnitType.morning);
                EngineLoop.Run(5);
                Assert.Equal(agenda.planningBars[0].unitSlots[4].transform.position, agenda.hourBarPosition.position);
            }
            finally
            {
                Application.logMessageReceived -= keep;
            }
            Assert.Empty(thrown);
        }

        /// <summary>
        /// What the pause menu's agenda reaches, as the scene and the engine hold it: the programs' windows that the pause
        /// pauses, the system canvas's quick loading screen, the inventory's items layout, the CD drives' windows, the
        /// vehicles and the Guardian's and Scyphozoa's holders (whose ends the agenda marks), and the agenda's five planning
        /// bars (a day each, with its twelve time slots), its layout's rectangle and its wait widget's clock.
        /// </summary>
        internal static void PauseMenusAgenda()
        {
            ProgramsTests.HoldWindow<FCarthageCoreStatusPrefab>(typeof(PrgCarthageCoreStatus));
            ProgramsTests.HoldWindow<FCarthageCountdownPrefab>(typeof(PrgCarthageCountdown));
            ProgramsTests.HoldWindow<FMasterCodePrefab>(typeof(PrgMasterCode));
            ProgramsTests.HoldWindow<FTaldalorEncryptPrefab>(typeof(PrgTaldalorEncrypt));
            SystemWorldCanvas.instance.quickLoadingScreen = PauseMenuTests.Make<IFSCL.UI.QuickLoadingScreen>("QuickLoadingScreen");
            MenuBasePause.pauseInstance.inventoryDisplay.layoutItems.AddComponent<CanvasGroup>();
            ProgramsTests.HoldWindow<FLecteurCDPrefab>(typeof(PrgLecteurCD));
            foreach (string name in new[] { "overbike", "overwing", "overboard" }) new GameObject(name).AddComponent<IFSCL.VirtualWorld.OverVehicle>().nom = name;
            new GameObject("Meduse").AddComponent<IFSCL.VirtualWorld.MeduseFonctions>();
            new GameObject("Gardien").AddComponent<IFSCL.VirtualWorld.GardienFonctions>();
            AgendaDisplay agenda = MenuBasePause.pauseInstance.agendaDisplay;
            agenda.layoutAgenda.gameObject.AddComponent<RectTransform>();
            ProgramsTests.FillParts(agenda.waitWidget.clockMiniature);
            agenda.planningBars = Enumerable.Range(0, 5).Select(i =>
            {
                PlanningBar bar = PauseMenuTests.Make<PlanningBar>("PlanningBar" + i, false);
                bar.transform.SetParent(agenda.transform);
                bar.link = agenda;
                bar.unitSlots = Enumerable.Range(0, 12).Select(j =>
                {
                    var slot = new GameObject("UnitSlot" + j, typeof(RectTransform));
                    slot.transform.SetParent(bar.transform);
                    ProgramsTests.FillParts(slot.AddComponent<AgendaUnitSlot>());
                    return slot.GetComponent<AgendaUnitSlot>();
                }).ToArray();
                bar.gameObject.SetActive(true);
                return bar;
            }).ToArray();
        }
    }

    // A game over (Results.CallGameEnded) ends a started game; the next game, whose scene the engine loads in
    // place of the ended one's, takes its own game over.
    public class GameSceneRestartTests : GameSceneTestBase
    {
        [Fact]
        public void ARestartedGamesGameOverIsTaken()
        {
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the game's objects are in
            VirtualWorldScene.StartedGame();
            GameObjectiveList.PRE_LOAD(); // the preload's objectives, whose challenges an end sorts
            Results.CallGameEnded("decryptIncomplete", false, ResultType.Fail);
            Assert.True(EndGameStats.gameOverCalled);

            EngineLoop.LoadSceneNow("GameScene"); // the next game's scene, in place of the ended one's
            VirtualWorldScene.StartedGame();
            Results.CallGameEnded("skidUndockingFailing", false, ResultType.Fail);
            Assert.Equal(MSG.GetSentence("skidUndockingFailing"), EndGameStats.gameOverReason);
        }
    }

    // The upper bar's buttons (UI/UpperButton.Clic) reach the lab console's terminal through the
    // programs' bridge, which the terminal joins where it is created, in the game scene started as the engine starts it.
    public class GameSceneUpperBarTests : GameSceneTestBase
    {
        IFSCL.UI.UpperButton terminalButton, f5Button;

        public GameSceneUpperBarTests()
        {
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the tests' objects are in
            VarG.fkeys = new IFSCL.Save.FKeysData { F5command = "zzz" }; // the player's F5 key holds a command
            VarG.InitSavableData();
            Generic_PrgLecteur.RazAll_FromRestart(); // a fresh start's disc readers, whatever an earlier test's programs left
        }

        // The game scene (VirtualWorldScene), also holding the lab console's upper bar with its buttons, started by the
        // loading screen's click; the player sits at the lab console.
        PrgTerminal StartedScene()
        {
            VirtualWorldScene.StartedGame(_ =>
            {
                terminalButton = GameSceneObjects.Child<IFSCL.UI.UpperButton>(PupitreSc.instance.interfaceHaute.gameObject, "terminal");
                f5Button = GameSceneObjects.Child<IFSCL.UI.UpperButton>(PupitreSc.instance.interfaceHaute.gameObject, "shortcut5");
            });
            return ProgramsF.GetA_SC<PrgTerminal>();
        }

        [Fact]
        public void AnFKeyButtonRunsItsCommandOnTheLabTerminal()
        {
            var graph = (FTerminalPrefab)StartedScene().GetGraph();

            f5Button.Clic();
            Assert.StartsWith("zzz", graph.dernierecmd.text);
            Assert.StartsWith("<color=#808080>unknown command</color>", graph.history.text);
        }

        // The static state this test's loop sets, back to what a fresh start has.
        public override void Dispose()
        {
            CameraBrain.instance = null;
            GameSceneLoop.RAZ_FromRestart(); // the loop's cached program references, as a restart resets them
            Generic_PrgLecteur.RazAll_FromRestart();
            base.Dispose();
        }

        [Fact]
        public void TheTerminalButtonOpensTheLabTerminalAndItsFKeysRunTheirCommands()
        {
            // The game scene with its virtual world (VirtualWorldScene), also holding what its loop's timers reach: the
            // transition, disc readers', codes generator's, reboot's and hyperscan's windows, the Scyphozoa's and Guardian's
            // holders, the four navskids, and the camera brain in the consoles' interface camera.
            VirtualWorldScene.StartedGame(_ =>
            {
                terminalButton = GameSceneObjects.Child<IFSCL.UI.UpperButton>(PupitreSc.instance.interfaceHaute.gameObject, "terminal");
                ProgramsTests.HoldWindow<FLecteurCDPrefab>(typeof(PrgLecteurCD));
                ProgramsTests.HoldWindow<FLecteurFDPrefab>(typeof(PrgLecteurFD));
                ProgramsTests.HoldWindow<FMaterCodeGeneratorPrefab>(typeof(PrgMaterCodeGenerator));
                ProgramsTests.HoldWindow<FRebootPrefab>(typeof(PrgReboot));
                ProgramsTests.HoldWindow<FHyperscanPrefab>(typeof(PrgHyperscan));
                new GameObject("Meduse").AddComponent<IFSCL.VirtualWorld.MeduseFonctions>();
                new GameObject("Gardien").AddComponent<IFSCL.VirtualWorld.GardienFonctions>();
                foreach (string name in new[] { "navskidP", "navskidR", "navskidY", "navskidS" }) new GameObject(name).AddComponent<IFSCL.Skid.Navskid>().nom = name;
                PauseMenuTests.Make<CameraBrain>("CameraBrain").realCameraType = RealCameraType.pupitre;
                PauseMenuTests.Make<PupitreSideScreens>("PupitreSideScreens"); // and the lab's side screens, whose energy bar the loop fills
            });
            PrgTerminal terminal = ProgramsF.GetA_SC<PrgTerminal>();

            terminalButton.Clic();
            EngineLoop.Run(30);
            Assert.Equal(OpenCloseStatus.Open, terminal.etat);

            // At the lab console used in its interface camera, the opened terminal has the keyboard focus, so an
            // F-key pressed reaches it in the next frame through the loop (GameScene.Update, GameSceneLoop.TickUpdate, its
            // shortcut step) and runs the command that the player bound to it (here a binding itself).
            var graph = (FTerminalPrefab)terminal.GetGraph();
            graph.inputField.text = "f.6.f.7.web";
            terminal.CallEnter();
            Input.PressKey(KeyCode.F6);
            EngineLoop.Frame();
            Assert.StartsWith("f.7.web", graph.dernierecmd.text);
            Assert.Equal("web", VarG.fkeys.F7command);
        }
    }

    // In a Story game (chapter 2 launched from the menu), the chapter's step gives Jérémie a diary to write
    // (EventResult.addChapterDiaryToWrite); the diary writer's save puts it in Jérémie's diary folder, which the folder
    // window lists.
    public class GameSceneDiaryTests : GameSceneTestBase
    {
        [Fact]
        public void ASavedDiaryIsListedInJeremiesDiaryFolder()
        {
            GameSceneObjects.Preload(TextDiaryFile.Task_LOAD); // the launcher's preload of the text diaries
            TextDiaryFile diary = TextDiaryFile.liste[0];
            SystemWorldCanvas system = GameSceneChapterTests.StoryMenu("0,1", out ButtonChapter[] buttons, 0);
            ProgramsTests.HoldWindow<FDiaryTextWriterPrefab>(typeof(PrgDiaryTextWriter), 1); // the diary writer's window, with its date fields and mini windows
            ProgramsTests.HoldWindow<FFolderPrefab>(typeof(PrgFolder), 0, g => // the folder's window, with its file icon's template
            {
                ProgramsTests.FillParts(g.filePrefab.AddComponent<FolderFile>());
                GameSceneObjects.Child<TextMeshProUGUI>(g.filePrefab, "label");
                g.filePrefab.AddComponent<Animator>();
            });
            System.Func<string, bool> build = EngineLoop.SceneBuilder;
            EngineLoop.SceneBuilder = name =>
            {
                if (!build(name)) return false;
                if (name == "GameScene") // Jérémie's PC's toolbar, with its diary hint
                {
                    PupitrePc.instance.toolbar = PauseMenuTests.Make<OSToolbar>("Toolbar");
                    PupitrePc.instance.toolbar.diaryHint = new GameObject("DiaryHint");
                }
                if (name == "Ch02") // the chapter's first step, which gives Jérémie the diary to write
                    IFSCL.OverScene.GetBySceneName(2).stepContainers[0].eventResults = new[] { new EventResultAction { resultType = EventResult.addChapterDiaryToWrite, anyScriptable = diary } };
                return true;
            };
            buttons[2].OnClick();
            PopupManager.instance.popupYesNo.Confirm();
            Assert.True(EngineLoop.RunUntil(() => system._loadingScreen.confirmStart.activeSelf, 300));
            GameSceneStartTests.Click();
            Assert.True(EngineLoop.RunUntil(() => ChapterManager.currentStep == 0, 600));
            EngineLoop.Run(30);

            PrgDiaryTextWriter writer = ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.PC_J);
            Assert.Same(diary, writer.graph.diaryToWrite);
            writer.graph.OnClickOnSave(); // the save window's button
            PrgFolder.ExecutionMultiple(OSTarget.SC, FolderType.diaryJ); // Jérémie's diary folder opened at the player's console
            EngineLoop.Run(60);

            PrgFolder folder = PrgFolder.GetSpecific(OSTarget.SC, FolderType.diaryJ);
            Assert.Contains(diary.GetNom(), folder.graph.listeFiles.Where(f => f.gameObject.activeSelf).Select(f => f.onClickTarget));
        }

        // The folder windows and the folders' files that this game set, as a restart clears them.
        public override void Dispose()
        {
            PrgFolder.RazALL();
            IFSCL.DesktopFolderDB.RAZ();
            base.Dispose();
        }
    }

    // A new Custom game started as the engine starts it, whose scene holds the real world's waiting spot
    // (obj_buffer, where a unit waits while the scene of the place it goes to is not loaded): the start's units go to the
    // places the code names (at daytime RealUnit.randomPlacesAtDay), and a mission planned from the radial menu starts
    // with its team and ends at the next press.
    public class GameSceneMissionTests : GameSceneTestBase
    {
        public GameSceneMissionTests()
        {
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the tests' objects are in
        }

        // The mission planning's team option, back to the value its overlay wakes with, and no cathedral, as a fresh start has.
        public override void Dispose()
        {
            CreateMissionOverlay.teamOnMissionStartup.SetValue(1);
            CathedralLocManager.Instance = null;
            base.Dispose();
        }

        // The real world's waiting spot, as the whole game scene holds it.
        static void WaitingSpot()
        {
            var spot = new GameObject("obj_buffer");
            spot.SetActive(false);
            var mark = spot.AddComponent<IFSCL.RealWorld.RealObjectif>();
            mark.location = LocationProperty.buffer;
            mark.worldType = WorldType.eclipseTransit;
            spot.SetActive(true);
        }

        // The start (at the time of day of the machine's clock, which the game reads) gives every unit it makes its real
        // guide and runs to its end: Yumi, picked on startup, is known, waits on the waiting spot and is in the world of
        // the place she waits for, as every unit is (the start places Sissi, Hervé, Nicolas... at places of their own).
        [Fact]
        public void TheStartGivesEveryUnitItsRealGuide()
        {
            GameSceneStartTests.StartedCustomGame(_ => WaitingSpot(), (IFSCL.GameOptionName.ulrichOnStartup, 1), (IFSCL.GameOptionName.yumiOnStartup, 1));

            Assert.All(RealUnit.listeRu, u => Assert.NotNull(u.GetRealGuide()));
            Assert.True(VarG.yumi.isKnownFromSC);
            Assert.Equal(LocationProperty.buffer, VarG.yumi.GetLocation(true));
            Assert.All(RealUnit.listeRu, u => Assert.Equal(LocConfig.Get(u.GetLocation()).worldType, u.GetWorld()));
        }

        // With Lyoko, Ulrich and Yumi on startup, Aelita at 1 and no Earth troubles: the radial menu's "Create a mission"
        // opens the planning; the team starts on a random sector, Yumi is left out and Aelita picked; the launch starts
        // the mission with Ulrich virtualised in a tower beside Aelita (MissionTeamAssembler.Rassembler) and the
        // cathedral's crisis lock shut, and the fade ends. Once the end-mission control shows, pressing "Create a
        // mission" again ends the mission.
        [Fact]
        public void AMissionCreatedFromTheRadialMenuStartsWithItsTeamAndTheNextPressEndsIt()
        {
            GameSceneStartTests.StartedCustomGame(_ => MissionScene(), (IFSCL.GameOptionName.lyokoOnStartup, 1), (IFSCL.GameOptionName.ulrichOnStartup, 1),
                (IFSCL.GameOptionName.yumiOnStartup, 1), (IFSCL.GameOptionName.aelitaLifeOnStartup, 1), (IFSCL.GameOptionName.earthTroubles, 0));
            Assert.True(EngineLoop.RunUntil(() => RadialMenuV2.inputEnabled, 600));
            void PressCreateMission()
            {
                Input.PressKey(RadialMenuV2.menuKey);
                EngineLoop.Frame();
                Input.ReleaseKey(RadialMenuV2.menuKey);
                EngineLoop.Frame();
                RadialMenuButton create = RadialMenuV2.instance.radialButtons.Single(b => b.radialButton == RadialButton.createMission);
                create.CustomOnPointerEnter();
                create.CustomOnPointerClick();
            }

            PressCreateMission();
            CreateMissionOverlay planning = CreateMissionOverlay.instance;
            Assert.True(planning.gameObject.activeInHierarchy);
            planning.StartupTeamsBtnClick(BtnLineStatus.LeftClick);
            planning.teamPortraits.Single(p => p.lg == VarG.yumi).OnClickSelect();
            planning.teamPortraits.Single(p => p.lg == VarG.aelita).OnClickSelect();
            AgendaDisplay.instance.OnOverlayLaunchClick();
            Assert.True(EngineLoop.RunUntil(() => MissionManager.started && !FadeManager.IsFadingScreen(), 300));

            Assert.True(VarG.ulrich.IsVirt());
            Assert.True(VarG.ulrich.GetGuide().inTour);
            Assert.True(VarG.aelita.IsVirt());
            Assert.False(VarG.yumi.IsVirt());
            Assert.True(CathedralLocManager.Instance.crisisLock.activeSelf);

            Assert.True(EngineLoop.RunUntil(() => QuickAlertsManager.Instance.endMissionContainer.activeSelf, 120));
            PressCreateMission();
            Assert.False(MissionManager.started);
            Assert.False(CathedralLocManager.Instance.crisisLock.activeSelf);
        }

        // Each real guide that the start creates gets its model's animator, so the team of a launched mission
        // (Ulrich and Yumi), devirtualised by the lines typed on the lab console's terminal, leaves Lyoko and its
        // scanners with no exception, and no devirtualisation is left pending.
        [Fact]
        public void ALaunchedMissionsTeamIsDevirtualisedByTheTypedLines()
        {
            GameSceneStartTests.StartedCustomGame(_ =>
            {
                MissionScene();
                ScannersScene();
            }, (IFSCL.GameOptionName.lyokoOnStartup, 1), (IFSCL.GameOptionName.ulrichOnStartup, 1),
                (IFSCL.GameOptionName.yumiOnStartup, 1), (IFSCL.GameOptionName.aelitaLifeOnStartup, 1), (IFSCL.GameOptionName.earthTroubles, 0));
            Assert.True(EngineLoop.RunUntil(() => RadialMenuV2.inputEnabled, 600));
            Input.PressKey(RadialMenuV2.menuKey);
            EngineLoop.Frame();
            Input.ReleaseKey(RadialMenuV2.menuKey);
            EngineLoop.Frame();
            RadialMenuButton create = RadialMenuV2.instance.radialButtons.Single(b => b.radialButton == RadialButton.createMission);
            create.CustomOnPointerEnter();
            create.CustomOnPointerClick();
            CreateMissionOverlay.instance.StartupTeamsBtnClick(BtnLineStatus.LeftClick);
            AgendaDisplay.instance.OnOverlayLaunchClick();
            Assert.True(EngineLoop.RunUntil(() => MissionManager.started && !FadeManager.IsFadingScreen(), 300));
            Assert.True(VarG.ulrich.IsVirt() && VarG.yumi.IsVirt());

            var thrown = new List<string>();
            Application.LogCallback keep = (text, stack, type) =>
            {
                if (type == LogType.Exception && (stack.Contains("Scanner") || stack.Contains("canographe") || stack.IndexOf("devirt", System.StringComparison.OrdinalIgnoreCase) >= 0)) thrown.Add(text + stack);
            }; // what the devirtualisation and the scanners throw in the frames
            Application.logMessageReceived += keep;
            try
            {
                PrgTerminal terminal = ProgramsF.GetA_SC<PrgTerminal>();
                terminal.ExecuteOrClose();
                EngineLoop.Run(30);
                foreach (string line in new[] { "devirt", "devirt.ulrich", "devirt.yumi", "devirt.exe" })
                {
                    ((FTerminalPrefab)terminal.GetGraph()).inputField.text = line;
                    terminal.CallEnter();
                    EngineLoop.Run(30);
                }
                EngineLoop.Run(300);
            }
            finally
            {
                Application.logMessageReceived -= keep;
            }
            Assert.Empty(thrown);
            Assert.False(VarG.ulrich.IsVirt());
            Assert.False(VarG.yumi.IsVirt());
            Assert.Empty(VarG.devirtliste);
            Assert.All(Scanner.liste, s => Assert.Equal(CharacterBase.none, s.id_int)); // the scanners emptied
        }

        /// <summary>
        /// What a devirtualisation reaches, as the scene and the engine hold it: the creatures' holders (which its checks
        /// read), the scanners' window (a panel a scanner, with its virtualisation bars) and the scanners' room (its command
        /// box and its three scanners, each with its entry, inside and exit marks).
        /// </summary>
        static void ScannersScene()
        {
            new GameObject("Meduse").AddComponent<IFSCL.VirtualWorld.MeduseFonctions>();
            new GameObject("Gardien").AddComponent<IFSCL.VirtualWorld.GardienFonctions>();
            new GameObject("Taldalor").AddComponent<IFSCL.VirtualWorld.TaldalorFonctions>();
            ProgramsTests.HoldWindow<FScannersPrefab>(typeof(PrgScanners), 1, g => g.scannersListe = Enumerable.Range(0, 3).Select(i =>
            {
                var panel = new GameObject("scanner" + i, typeof(RectTransform)).AddComponent<IFSCL.ScannerUIContainer>();
                panel.transform.SetParent(g.transform, false);
                panel.barre_virt = new GameObject("barre_virt").AddComponent<Animator>();
                panel.barre_virt.transform.SetParent(panel.transform, false);
                panel.barre_green = new GameObject("barre_green").AddComponent<Animator>();
                panel.barre_green.transform.SetParent(panel.transform, false);
                return panel;
            }).ToList());
            var room = RealWorldScene.Part<IFSCL.RealWorld.ScannerLocManager>("ScannerLocManager", false, typeof(Cinemachine.CinemachineClearShot));
            room.locConfig = Resources.Load<LocConfig>("DatabaseLC/LC_scanners");
            room.commandBox.gameObject.AddComponent<IFSCL.RealWorld.Electrifiable>(); // its command box, which XANA may electrify
            room.scanographes = Enumerable.Range(0, 3).Select(i =>
            {
                var scanner = RealWorldScene.Part<IFSCL.RealWorld.Scanographe3D>("scanographe" + i);
                scanner.transform.SetParent(room.transform);
                foreach (IFSCL.RealWorld.RealObjectif mark in new[] { scanner.entree, scanner.inside, scanner.sortie }) mark.location = LocationProperty.scanners;
                return scanner;
            }).ToArray();
            room.gameObject.SetActive(true);
        }

        /// <summary>
        /// What the mission's steps reach, as the scene and the engine hold them: the waiting spot, the cathedral (whose
        /// crisis lock the mission shuts), Carthage's tunnels and core, the towers' scan window, the virtual units' prefab
        /// and the virtual map (for Aelita's start in a tower), the radial menu's shortcuts, the quick alerts' end-mission
        /// control (hidden until a mission runs), the pause menu's agenda, the scene's clock, the lab's side monitors, the transporter with its window, and the agenda's mission planning.
        /// </summary>
        static void MissionScene()
        {
            WaitingSpot();
            RealWorldScene.Cathedral();
            GameSceneStartTests.CarthageTunnelsAndCore(Object.FindObjectOfType<IFSCL.VirtualWorld.TerritoireCarthage>());
            ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1);
            VirtualWorldScene.LyokoGuidePrefab();
            ProgramsTests.HoldWindow<FVMapPrefab>(typeof(PrgVMap), 1, g => g.rawLocator.logo.AddComponent<Animator>());
            DataLoader.miniCartesPoints_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCartePoint"); // as DataLoader.Initialiser (the menu's) loads it
            new GameObject("RadialMenuShortcuts").AddComponent<RadialMenuShortcuts>();
            RealWorldCanvas.instance.quickInfoOverlay.alertsManager.endMissionContainer.SetActive(false);
            GameSceneStartTests.PauseMenusAgenda();
            PauseMenuTests.Make<GameSceneTime>("GameSceneTime");
            PauseMenuTests.Make<PupitreSideScreens>("PupitreSideScreens");
            new GameObject("Transporter").AddComponent<IFSCL.TransporterState>();
            ProgramsTests.HoldWindow<FTransporteurPrefab>(typeof(PrgTransporteur), 1);
            MissionPlanning();
        }

        // The agenda's mission planning (its four team portraits with their dropdowns, and its team and skid options'
        // buttons), in the pause menu's canvas, whose tooltip describes the options; the menu icons' atlas (blank).
        static void MissionPlanning()
        {
            AgendaDisplay agenda = MenuBasePause.pauseInstance.agendaDisplay;
            var overlay = RealWorldScene.Part<CreateMissionOverlay>("CreateMissionOverlay", false);
            overlay.transform.SetParent(agenda.transform);
            LgPortrait_MissionCreation Portrait(string name)
            {
                var portrait = RealWorldScene.Part<LgPortrait_MissionCreation>(name, false);
                portrait.transform.SetParent(overlay.transform);
                foreach (DropdownPos dropdown in new[] { portrait.skidPos_Dropdown, portrait.factoryPos_Dropdown })
                {
                    dropdown.dp.gameObject.AddComponent<Image>();
                    dropdown.dp.captionText = GameSceneObjects.Child<TextMeshProUGUI>(dropdown.dp.gameObject, "caption");
                }
                portrait.gameObject.SetActive(true);
                return portrait;
            }
            overlay.teamPortraits = Enumerable.Range(0, 4).Select(i => Portrait("portrait" + i)).ToArray();
            overlay.allPortraits = overlay.teamPortraits;
            ButtonBloc Option(string name)
            {
                var button = RealWorldScene.Part<ButtonBloc>(name, false, typeof(RectTransform), typeof(Image));
                button.transform.SetParent(overlay.transform);
                button.visual.material = new Material(Shader.Find("Standard")); // its icon's material, whose saturation it sets
                button.gameObject.SetActive(true);
                return button;
            }
            overlay.startupTeam = Option("startupTeam");
            overlay.startupSkid = Option("startupSkid");
            agenda.createMissionOverlay = overlay;
            MenuBasePause pause = MenuBasePause.pauseInstance;
            pause.gameObject.AddComponent<RectTransform>();
            pause.gameObject.AddComponent<Canvas>();
            pause.commonTooltip.gameObject.AddComponent<RectTransform>();
            GameSceneData.instance.menuIcons_atlas = new UnityEngine.U2D.SpriteAtlas();
            overlay.gameObject.SetActive(true);
        }
    }

    // In a new Custom game, the radial menu's "Inventory" opens the pause menu on the inventory page, which
    // shows Jérémie's starting items (a preview of each, from its item's prefab, and a slot button each); selecting one
    // shows its name, the menu's back button closes it, and the next pause opens again on the inventory.
    public class GameScenePauseInventoryTests : GameSceneTestBase
    {
        public GameScenePauseInventoryTests()
        {
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the test's objects are in
        }

        static void Key(KeyCode key)
        {
            Input.PressKey(key);
            EngineLoop.Frame();
            Input.ReleaseKey(key);
            EngineLoop.Run(10);
        }

        [Fact]
        public void TheRadialMenusInventoryShowsJeremiesItemsAndClosesByItsBackButton()
        {
            ButtonItem[] slots = null;
            MenuButton back = null;
            GameSceneStartTests.StartedCustomGame(_ =>
            {
                GameSceneStartTests.PauseMenusAgenda(); // what the pause menu's first opening (on its agenda) reaches
                new GameObject("RadialMenuShortcuts").AddComponent<RadialMenuShortcuts>(); // the radial menu's actions
                InventoryDisplay page = MenuBasePause.pauseInstance.inventoryDisplay; // the inventory page's item slots, and the menu's back button
                page.layoutItems.AddComponent<RectTransform>();
                slots = Enumerable.Range(0, 16).Select(i =>
                {
                    ButtonItem slot = PauseMenuTests.Make<ButtonItem>("slot" + i, false);
                    slot.transform.SetParent(page.layoutItems.transform);
                    slot.btt.gameObject.SetActive(true); // its button, which the player clicks
                    slot.gameObject.SetActive(true);
                    return slot;
                }).ToArray();
                back = MenuBasePause.pauseInstance.backBtn.gameObject.AddComponent<MenuButton>();
                back.enm = BtnLineAction.Back;
                back.bt = MenuBasePause.pauseInstance.backBtn;
                var rendering = PauseMenuTests.Make<InventoryRendering>("InventoryRendering", false); // the previews' camera, its rotation and container
                rendering.camControl.isUHD = false;
                rendering.camControl.transformTarget = rendering.previewItemContainer.transform;
                rendering.gameObject.SetActive(true);
            });
            var thrown = new List<string>(); // what the pause menu and its pages throw in the frames
            Application.LogCallback keep = (text, stack, type) => { if (type == LogType.Exception && (stack.Contains("IFSCL.UI.") || stack.Contains("InventoryRendering"))) thrown.Add(text + stack); };
            Application.logMessageReceived += keep;
            try
            {
                Key(KeyCode.Escape); // the pause menu's first opening, on its agenda, closed by its back button
                Assert.Equal(MenuBaseModes.agenda, MenuBase.currentMenuMode);
                back.OnPointerClick();
                EngineLoop.Run(10);
                Assert.False(MenuBasePause.IsDisplayed());

                RadialMenuButton inventoryButton = RadialMenuV2.instance.radialButtons.Single(b => b.radialButton == RadialButton.inventory);
                inventoryButton.CustomOnPointerEnter();
                inventoryButton.CustomOnPointerClick();
                EngineLoop.Run(10);
                Assert.True(MenuBasePause.IsDisplayed());
                Assert.Equal(MenuBaseModes.inventory, MenuBase.currentMenuMode);
                List<IFSCL.RealWorld.Inventory.InventoryItemInstance> held = IFSCL.RealWorld.Inventory.InventoryManager.GetPossessedItemList();
                Assert.Contains(held, i => i.item.nom == "phoneJeremy");
                Assert.Equal(held.Select(i => i.item), InventoryRendering.instance.previewItemLoaded.Select(p => p.itemRef));
                Assert.Equal(held.Count, slots.Count(s => s.bt.interactable && s.visual.enabled));

                slots[1].btt.GetComponent<ButtonAsChild>().OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { button = UnityEngine.EventSystems.PointerEventData.InputButton.Left });
                Assert.Equal(held[1].GetTranslatedName(), MenuBasePause.pauseInstance.inventoryDisplay.title_TXT.text);
                Assert.Same(held[1].item, InventoryRendering.instance.previewItemLoaded.Single(p => p.gameObject.activeSelf).itemRef);

                back.OnPointerClick();
                EngineLoop.Run(10);
                Assert.False(MenuBasePause.IsDisplayed());

                Key(KeyCode.Escape);
                Assert.True(MenuBasePause.IsDisplayed());
                Assert.Equal(MenuBaseModes.inventory, MenuBase.currentMenuMode);
            }
            finally
            {
                Application.logMessageReceived -= keep;
            }
            Assert.Empty(thrown);
        }

        // A book in the inventory, opened as a click on its closed cover opens it, shows its first page once its
        // cover has turned, so that the page can be clicked to turn it.
        [Fact]
        public void ABookOpenedInTheInventoryShowsItsFirstPageOnceItsCoverHasTurned()
        {
            IFSCL.RealWorld.Inventory.InventoryItem bookItem = null;
            Object shipped = null;
            ButtonItem[] slots = null;
            MenuButton back = null;
            GameSceneStartTests.StartedCustomGame(_ =>
            {
                GameSceneStartTests.PauseMenusAgenda();
                new GameObject("RadialMenuShortcuts").AddComponent<RadialMenuShortcuts>();
                InventoryDisplay page = MenuBasePause.pauseInstance.inventoryDisplay;
                page.layoutItems.AddComponent<RectTransform>();
                slots = Enumerable.Range(0, 16).Select(i =>
                {
                    ButtonItem slot = PauseMenuTests.Make<ButtonItem>("slot" + i, false);
                    slot.transform.SetParent(page.layoutItems.transform);
                    slot.btt.gameObject.SetActive(true);
                    slot.gameObject.SetActive(true);
                    return slot;
                }).ToArray();
                back = MenuBasePause.pauseInstance.backBtn.gameObject.AddComponent<MenuButton>();
                back.enm = BtnLineAction.Back;
                back.bt = MenuBasePause.pauseInstance.backBtn;
                var rendering = PauseMenuTests.Make<InventoryRendering>("InventoryRendering", false);
                rendering.camControl.isUHD = false;
                rendering.camControl.transformTarget = rendering.previewItemContainer.transform;
                rendering.gameObject.SetActive(true);
                bookItem = IFSCL.RealWorld.Inventory.InventoryItem.GetByName("book_vikingTales"); // the book's model, as the engine holds its prefab
                shipped = bookItem.prefab;
                GameObject model = EngineLoop.CreatePrefab("book_vikingTalesPrefab");
                model.AddComponent<BoxCollider>(); // the closed book's collider
                var element = model.AddComponent<InteractiveElement>();
                element.itemRef = bookItem;
                model.AddComponent<IFSCL.RealWorld.Inventory.SimpleBookDynamicPages>();
                var book = model.AddComponent<IFSCL.RealWorld.Inventory.SimpleBook>();
                book.ie = element;
                book.cover = GameSceneObjects.Child<BoxCollider>(model, "frontCover").gameObject;
                book.endCover = GameSceneObjects.Child<Transform>(model, "endCover").gameObject;
                book.frontPage = GameSceneObjects.Child<MeshRenderer>(model, "frontPage");
                book.frontPageCurved = GameSceneObjects.Child<MeshRenderer>(model, "frontPageCurved");
                book.backPageCurved = GameSceneObjects.Child<MeshRenderer>(model, "backPageCurved");
                foreach (MeshRenderer pageModel in new[] { book.frontPage, book.frontPageCurved, book.backPageCurved }) pageModel.sharedMaterial = new Material(Shader.Find("Standard"));
                book.pageList = new Texture2D[0];
                book.pageContent = new GameObject[0];
                bookItem.prefab = model;
            });
            try
            {
                IFSCL.RealWorld.Inventory.InventoryManager.AddItem(bookItem); // the book that Jérémie has taken
                Key(KeyCode.Escape); // the pause menu's first opening, on its agenda, closed by its back button
                back.OnPointerClick();
                EngineLoop.Run(10);
                RadialMenuButton inventoryButton = RadialMenuV2.instance.radialButtons.Single(b => b.radialButton == RadialButton.inventory);
                inventoryButton.CustomOnPointerEnter();
                inventoryButton.CustomOnPointerClick();
                EngineLoop.Run(10);
                int index = IFSCL.RealWorld.Inventory.InventoryManager.GetPossessedItemList().FindIndex(i => i.item == bookItem);
                slots[index].btt.GetComponent<ButtonAsChild>().OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { button = UnityEngine.EventSystems.PointerEventData.InputButton.Left });
                var shown = InventoryRendering.instance.previewItemLoaded.Single(p => p.gameObject.activeSelf).GetComponent<IFSCL.RealWorld.Inventory.SimpleBook>();

                shown.Open_Book(); // what a click on its closed cover does
                EngineLoop.Run(5);

                Assert.Equal(OpenCloseStatus.Open, shown.ie.openCloseStatus);
                Assert.True(shown.frontPage.gameObject.activeSelf);
            }
            finally
            {
                if (bookItem != null) bookItem.prefab = shipped; // the shipped placeholder, for the next tests
            }
        }
    }
}
