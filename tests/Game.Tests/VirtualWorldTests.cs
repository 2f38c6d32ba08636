using System;
using System.Linq;
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The virtual world's objects as the game scene holds them, each with its serialized values and not yet
    // set up (the supercomputers "lyoko" and "reseau", Carthage and the four surface sectors with a tower each, the
    // network sector, the replikas' sector, the skid's garage and the skid, with the 3D views and program windows that
    // their set-up reaches), and the game scene started with them as the engine starts it: the game's start
    // (GameScene.InitGame) sets them up.
    internal class VirtualWorldScene
    {
        public Supercalculateur lyoko, network;
        public TerritoireCarthage carthage;
        public Territoire mountain;
        public TerritoireReseau networkSector;
        public Tour tower;
        public GarageSkidState garage;
        public IFSCL.Skid.Skidbladnir skid;

        static T Part<T>(string name, Transform parent) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            return go.AddComponent<T>();
        }

        static Supercalculateur Supercomputer(string name, Continent continent)
        {
            var sc = new GameObject(name).AddComponent<Supercalculateur>();
            sc.nom = name;
            sc.continent = continent;
            sc.canbeFound = sc.discoveredOnStartup = continent != Continent.none;
            return sc;
        }

        // A sector (inactive until its parts are set) with its name, type, supercomputer and sea.
        static T Sector<T>(string name, TerritoireType type, Supercalculateur sc) where T : Territoire
        {
            var go = new GameObject(name);
            go.SetActive(false);
            T sector = go.AddComponent<T>();
            sector.nom = name;
            sector.tType = type;
            sector.superc = sc;
            sector.seaPlane = Part<MeshRenderer>("seaPlane", go.transform).gameObject;
            sector.dissolveMaterials = new Material[0];
            sector.listeJumps = new System.Collections.Generic.List<LyokoElement>();
            return sector;
        }

        static MeshRenderer Painted(GameObject go)
        {
            var renderer = go.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = new Material(Shader.Find("Standard"));
            return renderer;
        }

        // A tower of the sector, with its parts (model, fog of war, map card, virtualisation zone), woken once they are set.
        internal static Tour Tower(Territoire sector)
        {
            var go = new GameObject("tower");
            go.SetActive(false);
            go.transform.SetParent(sector.transform);
            Painted(go);
            go.AddComponent<MeshFilter>();
            go.AddComponent<RTSCam.FollowOnClick>();
            go.AddComponent<Pathfinding.NavmeshCut>();
            var tower = go.AddComponent<Tour>();
            tower.fow = Part<TourFOW>("fow", go.transform);
            tower.fow.meshRenderer = Painted(tower.fow.gameObject);
            tower.fow.gameObject.AddComponent<MeshFilter>();
            tower.fow.t = tower;
            tower.fow.onSelected = new GameObject("onSelected");
            tower.miniCarteT = Part<MiniCarteTour>("card", go.transform);
            tower.miniCarteT.gameObject.AddComponent<SpriteRenderer>();
            tower.miniCarteT.line = Part<LineRenderer>("line", tower.miniCarteT.transform);
            tower.miniCarteT.TXTWord = Part<TextMesh>("word", tower.miniCarteT.transform);
            tower.miniCarteT.TXTNum = Part<TextMesh>("num", tower.miniCarteT.transform);
            tower.zoneVirt = Part<LyokoElement>("zone", go.transform);
            tower.zoneVirt.transform.localPosition = new Vector3(0, 5, 0);
            tower.regenLgFx = new GameObject("regenFx");
            tower.longDistanceTrigger = new GameObject("longDistanceTrigger"); // and what its destruction switches off
            go.AddComponent<MeshCollider>();
            tower.noVirtZone = Part<NoVirtZone>("noVirtZone", go.transform);
            Painted(tower.noVirtZone.gameObject);
            sector.towerList.Add(tower);
            go.SetActive(true);
            return tower;
        }

        // The six holographic views (the consoles', the lab's, the locator's, ...), each with its miniature of the five sectors.
        static void Holograms()
        {
            var sectors = new[] { "carthage", "mountain", "forest", "desert", "ice" };
            foreach (string name in new[] { "Holo3D_sc", "Holo3D_laptop", "Holo3D_lab", "Holo3D_locator", "Holo3D_linkWindow", "Holo3D_transporter" })
            {
                var go = new GameObject(name);
                go.SetActive(false);
                var holo = go.AddComponent<IFSCL.Holo3D>();
                holo.lyoko3D = Part<Lyoko3D>("lyoko3D", go.transform);
                holo.lyoko3D.territoires = sectors.Select(n => Part<MeshRenderer>(n, holo.lyoko3D.transform).gameObject).ToArray();
                holo.lyoko3D.territoiresDissolveMesh = sectors.Select(n => Part<MeshRenderer>(n + "Dissolve", holo.lyoko3D.transform)).ToArray();
                foreach (MeshRenderer mesh in holo.lyoko3D.territoiresDissolveMesh) mesh.material = new Material(Shader.Find("Standard")); // their dissolving material
                holo.lyoko3D.territoiresDissolve = holo.lyoko3D.territoiresDissolveMesh.Select(m => m.gameObject).ToArray();
                go.SetActive(true);
            }
        }

        // The windows of the programs that the world's set-up reaches (Carthage's countdown, the skid's control and
        // transfer, the transition), as the engine holds their prefabs.
        static void Windows()
        {
            ProgramsTests.HoldWindow<FCarthageCountdownPrefab>(typeof(PrgCarthageCountdown));
            ProgramsTests.HoldWindow<FSkidControlPrefab>(typeof(PrgSkidControl), 3);
            ProgramsTests.HoldWindow<FSkidTransPrefab>(typeof(PrgSkidTrans), 1, g =>
            {
                var button = Part<BtnSkidLw>("btn_skidbladnir", g.transform);
                ProgramsTests.FillParts(button, 1);
                g.btnSkidLw = new[] { button };
            });
            // The transition program's window (its background, and its upper tabs: the virtualisation tab, selected), which
            // the start's scanners update.
            ProgramsTests.HoldWindow<FTransitionPrefab>(typeof(PrgTransition), 2, g =>
            {
                g.virtFond.gameObject.AddComponent<Animator>();
                g.virtFond.barretteVerteSector.gameObject.AddComponent<UnityEngine.UI.Image>();
                var tab = Part<UpperTab>("virtTab", g.transform);
                tab.tabType = UpperTabType.virt;
                tab.animator = tab.gameObject.AddComponent<Animator>();
                tab.imageCase = tab.gameObject.AddComponent<UnityEngine.UI.Image>();
                tab.tabTXT = Part<TMPro.TextMeshProUGUI>("text", tab.transform);
                g.upperTabManager.tabs = new System.Collections.Generic.List<UpperTab> { tab };
                g.upperTabManager.SelectUpperTab(tab);
                g.upperTabManager.selectionOutline.AddComponent<RectTransform>();
                for (int i = 0; i < 3; i++) // the three scanners' gauges and cameras
                {
                    g.stayContent.scanJauges.Add(new GameObject("scanJauge" + i, typeof(UnityEngine.UI.Image)).AddComponent<Animator>());
                    g.stayContent.scanJaugesStopFeeback.Add(new GameObject("scanJaugeStop" + i));
                    g.virtFond.camListe.Add(new GameObject("scanCam" + i, typeof(UnityEngine.UI.Image), typeof(Animator)));
                }
            });
            // The transfer card's window, which the transition window opens with it.
            ProgramsTests.HoldWindow<FCarteScannPrefab>(typeof(PrgCarteScann), 2, c =>
            {
                c.carteChoixBase.gameObject.AddComponent<UnityEngine.UI.Image>();
                c.carteDechargement.gameObject.AddComponent<UnityEngine.UI.Image>();
            });
        }

        /// <summary>
        /// The 3D views that the transition program's window reaches, as the scene holds them.
        /// </summary>
        static void TransitionWindow()
        {
            PauseMenuTests.Make<AnalysisBasic3D>("AnalysisBasic3D");
            var miniature = PauseMenuTests.Make<SectorMiniature3D>("SectorMiniature3D", false);
            miniature.separatedSector.AddComponent<MeshFilter>();
            miniature.gameObject.SetActive(true);
            var character = PauseMenuTests.Make<IFSCL.TransLg3D>("TransLg3D", false);
            character.meshRenderer.sharedMaterial = new Material(Shader.Find("Standard"));
            character.gameObject.SetActive(true);
        }

        /// <summary>
        /// The scene's quality manager (OptimizationManager) with its serialized fields (its render textures, the locator's
        /// volume, the cameras of the views whose quality it sets), and what its quality change reaches: the windows whose
        /// screens it sets (the virtual map's with its target and coordinates' mark, the skid's docking field's, the
        /// superscan's with its tower field's camera, the city map's) and the battles' windows with what they load (the game
        /// data's battle scene, zones and camera pivot, whose camera holds its post-processing volume; the game scene's
        /// container and render textures of its battles; the replika factory's battle view).
        /// </summary>
        static void QualityManager(GameScene scene)
        {
            var go = new GameObject("OptimizationManager");
            go.SetActive(false);
            var manager = go.AddComponent<OptimizationManager>();
            foreach (System.Reflection.FieldInfo field in typeof(OptimizationManager).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                if (field.FieldType == typeof(RenderTexture)) field.SetValue(manager, new RenderTexture(256, 256, 24));
                else if (field.FieldType == typeof(Texture2D)) field.SetValue(manager, new Texture2D(256, 256));
                else if (field.FieldType == typeof(GameObject)) field.SetValue(manager, Part<Camera>(field.Name, go.transform).gameObject);
                else if (typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(manager, Part<Transform>(field.Name, go.transform).gameObject.AddComponent(field.FieldType));
            }
            go.SetActive(true);
            // Each window as the engine holds it, unless the test's scene holds its own.
            void Hold<T>(Type program) where T : FContentPrefab
            {
                if (!ProgramsTests.HoldsWindow(program)) ProgramsTests.HoldWindow<T>(program, 1);
            }
            Hold<FVMapPrefab>(typeof(PrgVMap)); // the virtual map, its target and its coordinates' mark
            var cibleOver = new GameObject("CibleOver").AddComponent<CibleOver>(); // with its line, and no point linked yet
            cibleOver.line = Part<LineRenderer>("line", cibleOver.transform);
            cibleOver.line.positionCount = 2;
            var target = new GameObject("TargetCRD");
            target.AddComponent<MeshRenderer>();
            target.AddComponent<MiniCarteCrd>();
            Hold<FSkidDockingFieldPrefab>(typeof(PrgSkidDockingField));
            Hold<FSuperscanPrefab>(typeof(PrgSuperscan));
            Hold<FGMapPrefab>(typeof(PrgGMap));
            Hold<FCombatPrefab>(typeof(PrgCombat));
            PauseMenuTests.Make<SuperscanTowerField3D>("SuperscanTowerField3D");
            scene.combatScenesContainerLOAD = new GameObject("CombatScenes");
            scene.targetTextureBattleCamLOAD = Enumerable.Range(0, 4).Select(i => new RenderTexture(1, 1, 0)).ToList();
            scene.targetTextureBattleCARDSCamLOAD = Enumerable.Range(0, 4).Select(i => new RenderTexture(1, 1, 0)).ToList();
            GameSceneData data = GameSceneData.instance = UnityEngine.Object.Instantiate(GameSceneData.instance); // this scene's, not the shared asset
            data.combatScenePrefab = PauseMenuTests.Make<CombatScene>("CombatScenePrefab", false).gameObject;
            data.battleZonePrefab = PauseMenuTests.Make<BattleZone>("BattleZonePrefab", false).gameObject;
            data.battleZonePrefabSea = PauseMenuTests.Make<BattleZone>("BattleZonePrefabSea", false).gameObject;
            data.battleZonePrefabTranslated = PauseMenuTests.Make<BattleZone>("BattleZonePrefabTranslated", false).gameObject;
            var pivot = PauseMenuTests.Make<PivotCam>("PivotCamPrefab", false);
            Part<UnityEngine.Rendering.Volume>("postProcess", pivot.camN.transform);
            data.PIVOT_CamCombatPrefab = pivot.gameObject;
            PauseMenuTests.Make<ReplikaFactoryBattle3D>("ReplikaFactoryBattle3D"); // and the replika factory's battle view, which a battle's end checks
        }

        VirtualWorldScene()
        {
            Windows();
            TransitionWindow();
            Holograms();
            PauseMenuTests.Make<VmapCam>("VmapCam");
            Painted(PauseMenuTests.Make<SMap3D>("SMap3D").worldPrefab.gameObject); // the virtual map's world icon, with its model
            // The scene data's prefab that each sector instantiates (its reboot wave), as the engine holds it.
            GameSceneData.instance.outResourcesPool = new UnityEngine.Object[] { EngineLoop.CreatePrefab("RebootWavePrefab") };
            // The real-world guide's prefab that the start instantiates for each character, as the engine holds it, with its
            // model's container, whose models are the engine's skinned prefabs.
            GameObject realGuide = EngineLoop.CreatePrefab("RealGuide");
            realGuide.AddComponent<Pathfinding.RVO.RVOController>();
            realGuide.AddComponent<AIPathEnhanced>();
            LG_3dSwap model = Part<LG_3dSwap>("model", realGuide.transform);
            model.useSkinned = true;
            model.LGModel_skinnedContainer = Part<Transform>("LGModel_skinnedContainer", model.transform).gameObject;
            realGuide.AddComponent<IFSCL.RealWorld.RealGuide>().lg3dSwap = model;
            GameSceneData.instance.realGuidePrefab = realGuide;
            lyoko = Supercomputer("lyoko", Continent.europe);
            typeof(VirtualBuild).GetField("status", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(lyoko, VirtualBuildStatus.notCreated); // its serialized status: not yet created
            carthage = Sector<TerritoireCarthage>("carthage", TerritoireType.carthage, lyoko);
            carthage.antiFallMazeClosingCollider = new GameObject("antiFallMazeClosingCollider");
            carthage.navmeshFlee = new GameObject("navmeshFlee");
            carthage.carthageDomeSensors = new GameObject("carthageDomeSensors");
            carthage.carthageInterface = Part<CarthageElement>("carthageInterface", carthage.transform);
            carthage.mazeDisc = Part<CarthageElement>("mazeDisc", carthage.transform);
            carthage.embarkingPod_entrance = Part<CarthageElement>("embarkingPod_entrance", carthage.transform); // the pods' entrance, which every unit's timer compares with its alternative objective
            carthage.destroyFX = Part<CarthageElement>("destroyFX", carthage.transform);
            carthage.destroyFX.gameObject.AddComponent<MeshRenderer>();
            carthage.stairsMeshRenderer = Part<MeshRenderer>("stairs", carthage.transform);
            carthage.garageSkid3d = Part<Animator>("garageSkid3d", carthage.transform).gameObject;
            carthage.garageSkidMaterials = new Material[0];
            carthage.gameObject.SetActive(true);
            foreach (string name in new[] { "mountain", "forest", "desert", "ice" })
            {
                Territoire sector = Sector<Territoire>(name, TerritoireType.surface, lyoko);
                Tour sectorTower = Tower(sector);
                // Its ground: the terrain's collider on the sectors' layer, which the units' fall check casts down to from
                // 10 above them; its top at the height of the tower's virtualisation zone, where new units appear.
                var ground = Part<BoxCollider>("ground", sector.transform);
                ground.gameObject.layer = LayerMask.NameToLayer("territoireVmap");
                ground.size = new Vector3(1000, 10, 1000);
                sector.gameObject.SetActive(true);
                if (name == "mountain") (mountain, tower) = (sector, sectorTower);
            }
            network = Supercomputer("reseau", Continent.none);
            networkSector = Sector<TerritoireReseau>("reseau", TerritoireType.reseau, network);
            networkSector.proceduralSeaBlocksGenerator = new GameObject("seaBlocks");
            // Its virtual map's world and hub prefabs, as the engine holds them, and its sea's material.
            var world = EngineLoop.CreatePrefab("reseauWorld").AddComponent<WorldVmap>();
            ProgramsTests.FillParts(world);
            networkSector.prefabReseauWorld = world.gameObject;
            networkSector.prefabReseauHub = EngineLoop.CreatePrefab("reseauHub");
            networkSector.prefabReseauHub.AddComponent<IFSCL.VirtualWorld.HubVmap>();
            networkSector.seaWireframeColor = new Material(Shader.Find("Standard"));
            networkSector.gameObject.SetActive(true);
            Sector<TerritoireReplika>("replika", TerritoireType.replika, null).gameObject.SetActive(true);
            garage = new GameObject("GarageSkid").AddComponent<GarageSkidState>();
            var skidObject = new GameObject("Skidbladnir");
            skidObject.SetActive(false);
            skid = skidObject.AddComponent<IFSCL.Skid.Skidbladnir>();
            skid.nom = "skidbladnir";
            skidObject.SetActive(true);
        }

        /// <summary>
        /// The virtual units' prefab that LyokoGuide.Create instantiates, as the engine holds it (the scene data's): the
        /// guide with its pathfinding parts, its map point, fog indicator, trigger, fall blip and map card.
        /// </summary>
        internal static void LyokoGuidePrefab()
        {
            GameObject prefab = EngineLoop.CreatePrefab("LyokoGuidePrefab");
            prefab.AddComponent<Pathfinding.Seeker>();
            prefab.AddComponent<AIPathEnhanced>();
            prefab.AddComponent<EnhancedRvoController>();
            prefab.AddComponent<Pathfinding.SimpleSmoothModifier>();
            prefab.AddComponent<RTSCam.FollowOnClick>();
            Part<IFSCL.ChuteBlipFX>("blipChute", prefab.transform);
            var guide = prefab.AddComponent<LyokoGuide>();
            guide.elementType = ElementTypes.LyokoGuide;
            guide.hiddenByFowIndicator = Part<Transform>("hiddenByFowIndicator", prefab.transform).gameObject;
            guide.Mpoint = Part<SpriteRenderer>("Mpoint", prefab.transform).gameObject;
            guide.triggerCollider = Part<SphereCollider>("trigger", prefab.transform);
            guide.Mcarte = Part<SpriteRenderer>("card", prefab.transform).gameObject.AddComponent<MiniCarte>();
            guide.Mcarte.linkedPoint = guide; // the card marks its guide, which its line joins (two points)
            guide.Mcarte.line = Part<LineRenderer>("line", guide.Mcarte.transform);
            guide.Mcarte.line.positionCount = 2;
            guide.Mcarte.symbSprite = Part<SpriteRenderer>("symbol", guide.Mcarte.transform);
            guide.Mcarte.McarteSYMB = guide.Mcarte.symbSprite.gameObject;
            GameSceneData.instance.lyokoGuidePrefab = prefab;
        }

        /// <summary>
        /// The game scene (its data, consoles, real-world canvas with its transfer bar, popups and system canvas)
        /// with the virtual world's objects (and what a test's scene also holds) and the scenes that its start loads,
        /// woken as the engine wakes it after the start's hooks for a story game, then frames until its start has set up
        /// the world; the player sits at the lab's console.
        /// </summary>
        public static VirtualWorldScene StartedGame(Action<GameScene> alsoHeld = null, GameMode mode = GameMode.Story, Func<bool> started = null)
        {
            if (LevelableOption.listeCustomGame.Count == 0) IFSCL.Save.SavedGameOptions.GenerateLevelableOption(); // the start's hooks
            EngineLoop.RunInitializeHooks(typeof(VarG).Assembly, RuntimeInitializeLoadType.AfterAssembliesLoaded);
            VarG.gameMode = mode;
            MenuTestsKit.Popups();
            MenuTestsKit.SystemCanvas();
            GameSceneObjects.SceneData();
            GameSceneObjects.StartData();
            var world = Held(out GameScene gameScene);
            alsoHeld?.Invoke(gameScene);
            GameSceneObjects.StartScenes(); // and the scenes that its start loads
            GameSceneStartTests.StartedByClick(gameScene, started);
            Pupitre.UseCanvas(PupitreType.supercalculateur);
            return world;
        }

        /// <summary>
        /// The game scene's objects (its consoles, real-world canvas with its transfer bar, the virtual world, the real
        /// world, the city map and the radial menu), with the game scene's own object not yet woken.
        /// </summary>
        internal static VirtualWorldScene Held(out GameScene gameScene)
        {
            GameSceneObjects.Consoles();
            PauseMenuTests.Make<IFSCL.UI.RealWorldCanvas>("RealWorldCanvas", true, typeof(UnityEngine.UI.GraphicRaycaster), typeof(CanvasGroup));
            new GameObject("RTCam_3dRaycaster").AddComponent<RTCam_3dRaycaster>();
            // The sprite sheets of the transfer bar's and towers' cards, as DataLoader.Initialiser (the menu's) loads them.
            DataLoader.carteJeuAPPV_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/AP_PV_AnimBitmap");
            DataLoader.miniCartes_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCarte");
            DataLoader.carteJeuFond_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuFond"); // and the transfer card's
            DataLoader.carteJeuPortrait_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuPortrait");
            DataLoader.camScanPortraits_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_scanPortraits"); // and the transition window's scanner cameras'
            var bar = PauseMenuTests.Make<BarreTransfertGraph>("BarreTransfert", true, typeof(RectTransform), typeof(CanvasGroup)); // the transfer bar, which fades in
            foreach (CarteGraph card in new[] { bar.cartetransf1, bar.cartetransf2, bar.cartetransf3, bar.cartetransf4, bar.cartetransf5 })
                card.gameObject.AddComponent<Animator>();
            PupitreSc.instance.barreTransfert = bar.gameObject;
            var world = new VirtualWorldScene();
            RealWorldScene.Build();
            GameSceneObjects.CityMap();
            GameSceneObjects.RadialMenu();
            gameScene = GameSceneStartTests.NewGameScene();
            QualityManager(gameScene);
            return world;
        }

        /// <summary>The virtual world's lists and links back to a fresh start's, as a restart clears them.</summary>
        public static void Clear()
        {
            Supercalculateur.ClearLikeDomainReload();
            Territoire.ClearLikeDomainReload();
            SeaVehicle.RazALL();
            Vehicle.ClearLikeDomainReload();
            VirtualBuild.listeVirtualBuilds.Clear();
            Tour.liste.Clear();
            SupercalculateurHub.RazALL_FromRestart();
            Scanner.liste.Clear(); // the scanners that the start built
            CombatScene.ClearLikeDomainReload(); // the battles' scenes that the scene's combat windows set up
            IFSCL.Programs.Fenetre.RazALL(); // the programs' windows of the scene, gone with it
            VarG.scLyoko = VarG.scReseau = null;
            VarG.carthage = VarG.carthageParam = null;
            VarG.montagne = VarG.foret = VarG.desert = VarG.banquise = VarG.reseau = null;
            VarG.reseauParam = null;
            VarG.replika = VarG.replikaParam = null;
            VarG.replika_carthage = null;
            VarG.garageSkid = null;
            VarG.skidbladnir = null;
            IFSCL.Skid.Skidbladnir.instance = null;
            IFSCL.Skid.Navskid.listeNavskid.Clear();
            VarG.navskidP = VarG.navskidR = VarG.navskidY = VarG.navskidS = null;
            VmapCam.instance = null;
            SMap3D.Instance = null;
            LyokoGuide.RazALL(); // and the units, with their continuous checks off
        }
    }

    // The virtual world (a battle started, a tower activated and deactivated, a
    // clone asked for) and one of the abstract world's 3D views (the replika factory map).
    public class VirtualWorldTests : GameSceneTestBase
    {
        public VirtualWorldTests()
        {
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the tests' objects are in
            PrgCombat.ClearLikeDomainReload(); // a fresh start's battle list (other tests' scenes create battles too)
            GameSceneLoop.RAZ_FromRestart(); // and the loop's cached program references and disc readers, whatever an earlier test's programs left
            Generic_PrgLecteur.RazAll_FromRestart();
        }

        // The static state these tests set, back to what a fresh start has.
        public override void Dispose()
        {
            ProgramsF.RazAllPrg_FromRestart();
            ProgramsF.allPrgLoaded = ProgramsBridge.allPrgLoaded = false; // the programs' load state that CreateAll sets, as a restart resets it
            PrgCombat.ClearLikeDomainReload();
            CombatScene.ClearLikeDomainReload(); // the battles' scenes that the combat windows set up
            PrgScannerIndiv.RazAll_FromRestart();
            Camera3D_Manager.RAZ_ALL();
            ReplikaGuide.groupLeader = null;
            PupitreSc.instance = null;
            PupitrePc.instance = null;
            PupitreLp.instance = null;
            PupitreCa.instance = null;
            VarG.meduseFonction = null;
            RefLyokoLife.refListe.Clear();
            IFSCL.BattleActionList.listeLoaded = null;
            VarG.gardienFonction = null;
            GameSceneData.instance = null;
            IFSCL.ColorParameterList.instance = null;
            LayerMaskParameterList.instance = null;
            Clonage3D.Instance = null;
            BanqueSonore.instance = null;
            ReplikaFactoryMap3D.instance = null;
            DangerLevelAlgorithm_TMap.instance = null;
            RTCam_3dRaycaster.instance = null;
            MissionMusicAI.instance = null;
            base.Dispose();
        }

        static T Make<T>(string name, Transform parent = null) where T : Component
        {
            var go = new GameObject(name);
            if (parent != null)
            {
                go.transform.SetParent(parent);
            }
            return go.AddComponent<T>();
        }

        static BattleTXT BattleText(string name, Transform parent)
        {
            var text = Make<BattleTXT>(name, parent);
            text.anim = text.gameObject.AddComponent<Animator>();
            text.TXT = Make<TMPro.TextMeshProUGUI>("txt", text.transform);
            text.TXT_HL = Make<TMPro.TextMeshProUGUI>("txtHL", text.transform);
            return text;
        }

        // The battle card prefab (GameSceneData.carteGraphCombat) with its status icons, or as given the units' card
        // prefab (GameSceneData.cgPrefabLoad).
        static GameObject MakeBattleCardPrefab(string name = "carteGraphCombat", CardType type = CardType.battle)
        {
            DataLoader.carteJeuAPPV_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/AP_PV_AnimBitmap");
            DataLoader.carteJeuPortrait_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuPortrait");
            DataLoader.carteJeuFond_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuFond");
            var card = EngineLoop.CreatePrefab(name);
            card.AddComponent<Animator>();
            card.AddComponent<UnityEngine.UI.Image>();
            var graph = card.AddComponent<CarteGraph>();
            graph.cardType = type;
            graph.statusContainer = Make<IFSCL.StatusContainer>("status", card.transform);
            ProgramsTests.FillParts(graph.statusContainer);
            foreach (var icon in graph.statusContainer.GetComponentsInChildren<Transform>(true))
            {
                if (icon.parent == graph.statusContainer.transform)
                {
                    Make<TMPro.TextMeshProUGUI>("count", icon);
                }
            }
            graph.modificateur = Make<ModificateurColors>("modificateur", card.transform);
            graph.modificateur.gameObject.AddComponent<UnityEngine.UI.Image>();
            graph.backFace = Make<UnityEngine.UI.Image>("backFace", card.transform).gameObject;
            ProgramsTests.FillParts(graph);
            return card;
        }

        // The combat window's content as the engine holds its prefab: its actions display and texts.
        static void HoldCombatWindow() => ProgramsTests.HoldWindow<FCombatPrefab>(typeof(PrgCombat), 0, graph =>
        {
            graph.battleActionsDisplay = Make<BattleActionsDisplay>("actions", graph.transform);
            graph.battleActionsDisplay.actionButtons = new BattleActionButton[0];
            graph.battleActionsDisplay.clickBackBtn = new GameObject("back");
            graph.currentActionTXT = Make<TMPro.TextMeshProUGUI>("current", graph.transform);
            graph.nextActionTXT = Make<TMPro.TextMeshProUGUI>("next", graph.transform);
            graph.descriptionTXT = Make<TMPro.TextMeshProUGUI>("description", graph.transform);
            graph.descriptionContainer = new GameObject("descriptionBox");
            graph.targetNameTXT = Make<TMPro.TextMeshProUGUI>("target", graph.transform);
            graph.targetNameContainer = new GameObject("targetBox");
        });

        // The monoscan's window, with a dot pair for each sector's tower, which a tower's creation and destruction show.
        static void HoldMonoscanWithDotPairs() => ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1, g =>
        {
            foreach (MonoscanTowerGroup group in new[] { g.towerGroup_carthage, g.towerGroup_desert, g.towerGroup_forest, g.towerGroup_ice, g.towerGroup_mountain, g.towerGroup_replika })
            {
                var pair = Make<DotPair>("dotPair", group.transform);
                ProgramsTests.FillParts(pair);
                group.dotPairs = new[] { pair };
            }
        });

        static RectTransform Rect(string name, Transform parent)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent);
            return go.GetComponent<RectTransform>();
        }

        static GameObject ZonePrefab(string name, bool sea = false)
        {
            var zone = EngineLoop.CreatePrefab(name).AddComponent<BattleZone>();
            zone.versus = Make<SpriteRenderer>("versus", zone.transform);
            zone.seaZone = sea;
            return zone.gameObject;
        }

        // What the combat windows load from (FCombatPrefab.Initialisation): the battle scene, its three zones and its
        // camera pivot as the game data's prefabs (the scene with one card slot a side), and the game scene's container
        // and render textures for its four battles.
        static void HoldBattles(GameScene gameScene)
        {
            var sceneObject = EngineLoop.CreatePrefab("combatScene");
            sceneObject.AddComponent<RectTransform>();
            var scene = sceneObject.AddComponent<CombatScene>();
            scene.targetting = sceneObject.AddComponent<CombatSceneTargetting>();
            scene.targetting.csLink = scene;
            scene.utilities = sceneObject.AddComponent<CombatSceneUtilities>();
            scene.utilities.csLink = scene;
            scene.rawImageBattle = Make<UnityEngine.UI.RawImage>("rawImageBattle", sceneObject.transform);
            scene.versusTxt = Make<VersusTXT>("versus", sceneObject.transform);
            scene.versusTxt.gameObject.AddComponent<UnityEngine.UI.Image>();
            scene.versusTxt.anim = scene.versusTxt.gameObject.AddComponent<Animator>();
            scene.attackTxt = BattleText("attack", sceneObject.transform);
            scene.generalTxt = BattleText("general", sceneObject.transform);
            scene.criticTxt = BattleText("critic", sceneObject.transform);
            scene.fleeFailedTxt = BattleText("fleeFailed", sceneObject.transform);
            scene.camCards = Make<Camera>("camCards", sceneObject.transform);
            scene.positioning = Make<CombatScenePositioning>("positioning", sceneObject.transform);
            scene.positioning.JeremiePosBig = Rect("jBig", sceneObject.transform);
            scene.positioning.JeremiePosBig.gameObject.AddComponent<UnityEngine.UI.Image>();
            scene.positioning.XanaPosBig = Rect("xBig", sceneObject.transform);
            scene.positioning.XanaPosBig.gameObject.AddComponent<UnityEngine.UI.Image>();
            scene.positioning.CartesPosJeremie.Add(Make<UnityEngine.UI.Image>("slotJ", sceneObject.transform).transform);
            scene.positioning.CartesPosXana.Add(Make<UnityEngine.UI.Image>("slotX", sceneObject.transform).transform);
            scene.conteneurJeremieResize = Rect("cJ", sceneObject.transform);
            scene.conteneurXanaResize = Rect("cX", sceneObject.transform);
            scene.conteneurOverVResize = Rect("cO", sceneObject.transform);
            GameSceneData.instance.combatScenePrefab = sceneObject;
            GameSceneData.instance.battleZonePrefab = ZonePrefab("battleZone");
            GameSceneData.instance.battleZonePrefabSea = ZonePrefab("battleZoneSea", sea: true);
            GameSceneData.instance.battleZonePrefabTranslated = ZonePrefab("battleZoneTranslated");
            var pivot = EngineLoop.CreatePrefab("pivot");
            pivot.AddComponent<PivotCam>().camN = Make<Camera>("camN", pivot.transform);
            Make<UnityEngine.Rendering.Volume>("postProcess", pivot.GetComponent<PivotCam>().camN.transform); // its camera's post-processing volume
            GameSceneData.instance.PIVOT_CamCombatPrefab = pivot;
            GameSceneData.instance.carteGraphCombat = MakeBattleCardPrefab();
            gameScene.combatScenesContainerLOAD = new GameObject("combatScenes");
            gameScene.targetTextureBattleCamLOAD = Enumerable.Range(0, 4).Select(i => new RenderTexture(256, 256, 0)).ToList();
            gameScene.targetTextureBattleCARDSCamLOAD = Enumerable.Range(0, 4).Select(i => new RenderTexture(256, 256, 0)).ToList();
        }

        // A new Custom game with Lyoko on startup and Aelita's life at 1 (Aelita virtualised in a tower),
        // started as the engine starts it; XANA takes the tower of her sector and sends a monster after her, which the game
        // creates; Aelita gets out of her tower by the player's order on her communication card, and the monster reaching her
        // starts a battle through the game's collision (PrgCombat.BattleCollide), read from the units' reference sheets and
        // the battle actions that the game ships.
        [Fact]
        public void ABattleStartsBetweenAWarriorAndAMonster()
        {
            HoldCombatWindow();
            GameSceneStartTests.StartedCustomGame(gameScene =>
            {
                HoldBattles(gameScene);
                // What Lyoko's creation and Aelita's virtualisation reach (as the test of her start holds them), and
                // Carthage's tower, with which XANA's monster creation compares its tower.
                var carthage = UnityEngine.Object.FindObjectOfType<TerritoireCarthage>();
                GameSceneStartTests.CarthageTunnelsAndCore(carthage);
                VirtualWorldScene.Tower(carthage);
                ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1);
                VirtualWorldScene.LyokoGuidePrefab();
                ProgramsTests.HoldWindow<FVMapPrefab>(typeof(PrgVMap), 1, g =>
                {
                    g.rawLocator.gameObject.AddComponent<CanvasGroup>(); // the locator's fading group, and its sector logo's animator
                    g.rawLocator.logo.AddComponent<Animator>();
                });
                DataLoader.miniCartesPoints_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCartePoint"); // as DataLoader.Initialiser (the menu's) loads it
                // What the loop's timers reach: the disc readers', codes generator's, reboot's and hyperscan's windows, the
                // four navskids, the Scyphozoa's and Guardian's holders, Aelita's visual (its window with the cards' prefab,
                // its camera and the tower's inside), the lab's side monitors, and the earth-link window that XANA's
                // attack opens.
                ProgramsTests.HoldWindow<FLecteurCDPrefab>(typeof(PrgLecteurCD));
                ProgramsTests.HoldWindow<FLecteurFDPrefab>(typeof(PrgLecteurFD));
                ProgramsTests.HoldWindow<FMaterCodeGeneratorPrefab>(typeof(PrgMaterCodeGenerator));
                ProgramsTests.HoldWindow<FRebootPrefab>(typeof(PrgReboot));
                ProgramsTests.HoldWindow<FHyperscanPrefab>(typeof(PrgHyperscan));
                foreach (string name in new[] { "navskidP", "navskidR", "navskidY", "navskidS" }) new GameObject(name).AddComponent<IFSCL.Skid.Navskid>().nom = name;
                new GameObject("meduse").AddComponent<MeduseFonctions>();
                new GameObject("gardien").AddComponent<GardienFonctions>();
                ProgramsTests.HoldWindow<FVisuelUHDPrefab>(typeof(PrgVisuelUHD), 1, g => g.unstableBox.AddComponent<CanvasGroup>());
                GameSceneData.instance.cgPrefabLoad = MakeBattleCardPrefab("CarteGraphPrefab", CardType.regular).GetComponent<CarteGraph>();
                PauseMenuTests.Make<VisuelAelita3D>("VisuelAelita3D");
                var towerInterior = PauseMenuTests.Make<TowerInterior3D>("TowerInterior3D", false);
                towerInterior.systemeParticules.AddComponent<ParticleSystem>();
                towerInterior.gameObject.SetActive(true);
                PauseMenuTests.Make<PupitreSideScreens>("PupitreSideScreens");
                ProgramsTests.HoldWindow<FXanaTerrestrePrefab>(typeof(PrgXanaTerrestre), 1);
                // What a monster's creation reaches: the units' spawn effect and the slots of a group's units.
                GameObject spawnFx = EngineLoop.CreatePrefab("Fx_LyokoGuideSpawn_Prefab");
                spawnFx.AddComponent<Fx_Vmap>().ad = spawnFx.AddComponent<AudioSource>();
                GameSceneData.instance.outResourcesPool_FX = new UnityEngine.Object[] { spawnFx };
                var grouping = new GameObject("Grouping").AddComponent<Grouping>();
                for (int i = 0; i < 5; i++) grouping.offsetListLOAD.Add(Make<Transform>("slot" + i, grouping.transform));
                // The communication card's window: its symbol's animator and its four menus (hidden until shown), each with
                // its buttons.
                ProgramsTests.HoldWindow<FComCartePrefab>(typeof(PrgComCarte), 1, g =>
                {
                    g.symbole.AddComponent<Animator>();
                    foreach (var (menu, type) in new[] { (g.menuPrincipal, TypeMenu.principal), (g.menuSecondaire, TypeMenu.secondaire), (g.menuSecondaireD, TypeMenu.secondaireD), (g.menuMaze, TypeMenu.maze) })
                    {
                        menu.typeM = type;
                        menu.gameObject.AddComponent<UnityEngine.UI.Image>();
                        menu.gameObject.AddComponent<CanvasGroup>();
                        for (int i = 0; i < 8; i++) ProgramsTests.FillParts(Make<BtnCom>("btn" + i, menu.transform));
                        menu.gameObject.SetActive(false);
                    }
                });
            }, (GameOptionName.lyokoOnStartup, 1), (GameOptionName.aelitaLifeOnStartup, 1));
            LyokoGuide aelita = VarG.aelita.GetGuide();
            Tour tower = aelita.GetTerritoire().towerList[0];

            // XANA takes the tower of her sector, as its turn does: its check on the loop's slow step sends a monster after
            // her, created once its appearance ends.
            Camps.xana.ActiverTour(tower.inUniverseID, true);
            LyokoGuide monster = null;
            Assert.True(EngineLoop.RunUntil(() => (monster = LyokoGuide.liste.FirstOrDefault(g => g != null && g.camp == Camp.XANA && g.nestedIN == null && g.status == VirtualBuildStatus.created)) != null, 600));
            Assert.Same(aelita.GetTerritoire(), monster.GetTerritoire());
            Assert.Same(aelita, monster.objectif);

            // The virtual map's locator bar ends its animation (the engine plays its event): the map centres on Aelita and
            // opens her communication card, on its actions in her tower; the player clicks "get out". Once out, the monster
            // reaches her and their collision starts the battle.
            ((FVMapPrefab)ProgramsF.GetA_SC<PrgVMap>().GetGraph()).rawLocator.Anm_OnLocEnded();
            EngineLoop.Run(30);
            PrgComCarte card = PrgComCarte.liste.Single(c => c.nom == "aelita");
            card.graph.menuSecondaire.GetBtnArray().Single(b => b.gameObject.activeSelf && b.buttonAction == TypeButtonAction.sortirTour).Btn();
            Assert.True(EngineLoop.RunUntil(() => aelita.battleProfile.inBattle, 1000));
            CombatScene scene = aelita.battleProfile.currentCombatScene;

            Assert.Equal(BattleState.ongoing, scene.battleState);
            Assert.True(aelita.battleProfile.inBattle);
            Assert.True(monster.battleProfile.inBattle);
            Assert.Equal("- " + MSG.GetWord("combat") + " -", scene.generalTxt.TXT.text);
            // One card a side was dealt from the card prefab; both units wait for their card
            // (assigned at the end of the turn, PrepareEndTurn), the player camp attacking first.
            Assert.Single(scene.playerBattleGuides);
            Assert.Single(scene.enemyBattleGuides);
            Assert.Equal(new[] { aelita }, scene.playerGuides_rajout);
            Assert.Equal(new[] { monster }, scene.enemyGuides_rajout);
            Assert.Same(scene, monster.battleProfile.currentCombatScene);
            Assert.Equal(Camp.JEREMIE, scene.currentAttacker);
            Assert.True(MissionMusicAI.instance.IsOngoingBattle);

            // The banner's animation events end it: the units get their cards (PrepareNewTurn) and
            // Tour1 picks the attacker, the player camp's first card.
            scene.generalTxt.endAnimAppear();
            scene.generalTxt.endAnimDisappear();
            for (int i = 0; i < 5; i++) EngineLoop.Frame();
            var aelitaCard = scene.currentBattleGuide;
            var monsterCard = scene.enemyBattleGuides[0];
            Assert.Same(aelita, aelitaCard.linkedGuide);
            Assert.Same(monster, monsterCard.linkedGuide);
            float pv = monsterCard.PV;

            // The player picks the basic attack with the window's auto-target button; once the versus
            // banner's animation ends, step 1 deals its damage: 40 (low) x attacker's ATT / target's DEF.
            scene.TargetFromIA(BattleAction.basicAttack);
            Assert.Equal(new[] { monsterCard }, scene.targetting.battleG_Targets);
            scene.versusTxt.endAnim_callSuiteTour();
            for (int i = 0; i < 60; i++) EngineLoop.Frame();
            Assert.Equal(pv - 40 * aelitaCard.ATT / monsterCard.DEF, monsterCard.PV);
            Assert.True(monsterCard.PV < pv);

            // The turn's closing animation ends: the next turn passes to the monster's side, one
            // complete turn done.
            scene.versusTxt.endAnim_callTour3();
            for (int i = 0; i < 60; i++) EngineLoop.Frame();
            Assert.Equal(Camp.XANA, scene.currentAttacker);
            Assert.Same(monsterCard, scene.currentBattleGuide);
            Assert.Equal(1, scene.tourCompletTotal);
        }

        // The player's click on an action hides the combat window's actions panel (its hide clip plays), and the
        // back button pressed before the clip ends shows it again: the clip's end, which the engine plays only if the
        // hide clip still runs, leaves the panel shown.
        [Fact]
        public void TheActionsPanelShownAgainWhileItHidesStaysShown()
        {
            HoldCombatWindow();
            VirtualWorldScene.StartedGame();
            FCombatPrefab graph = PrgCombat.liste[0].graph;
            BattleActionsDisplay actions = graph.battleActionsDisplay;
            actions.combatPrefab = graph; // the panel's window and animator, as its prefab holds them
            Animator animator = actions.gameObject.AddComponent<Animator>();
            PrgCombat.liste[0].OpenWin(false, true); // the combat window, open
            EngineLoop.Run(5);
            actions.Display(true);

            actions.Display(false); // the action's click
            actions.Display(true); // the back button, while the hide clip plays
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("battleActionDisplay_Hide")) actions.AnmOnHideComplete(); // the clip's end event

            Assert.True(actions.gameObject.activeSelf);
            Assert.False(actions.isHiding);
        }

        // The tower of a sector of the scene, set up by the game's start.
        [Fact]
        public void ATowerIsActivatedByItsCampThenDeactivatedToNeutral()
        {
            ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan));
            var world = VirtualWorldScene.StartedGame();
            Tour tower = world.tower;
            Assert.Same(world.mountain, tower.GetTerritoire());
            Assert.Contains(tower, VarG.montagne.towerList);
            // The colour table's map-card colours, as its asset holds them.
            IFSCL.ColorParameterList.instance.LGuideColorGreen = Color.green;
            IFSCL.ColorParameterList.instance.LGuideColorBlue = Color.blue;
            tower.status = VirtualBuildStatus.created;

            int energy = Camps.jeremie.energyProvider.tauxACTUEL;

            Camps.jeremie.ActiverTour(tower.inUniverseID, true);
            Assert.Equal(Camp.JEREMIE, tower.activation);
            Assert.True(Tour.IsThereActiveAnywhere(Camp.JEREMIE));
            Assert.Equal(energy - DepensesEnergetiques.tour.maintien, Camps.jeremie.energyProvider.tauxACTUEL);
            Assert.Equal(Color.green, tower.miniCarteT.line.startColor);

            tower.Desactiver(Camp.NEUTRE);
            Assert.Equal(Camp.NEUTRE, tower.activation);
            Assert.False(Tour.IsThereActiveAnywhere(Camp.JEREMIE));
            Assert.Equal(energy, Camps.jeremie.energyProvider.tauxACTUEL);
            Assert.Equal(Color.blue, tower.miniCarteT.line.startColor);
        }

        [Fact]
        public void ATowerKnockedOutOrNotYetBuiltIsNotActivatedAndCostsNothing()
        {
            ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan));
            Tour tower = VirtualWorldScene.StartedGame().tower;
            int energy = Camps.jeremie.energyProvider.tauxACTUEL;

            tower.status = VirtualBuildStatus.inCreation;
            Camps.jeremie.ActiverTour(tower.inUniverseID, true);
            tower.status = VirtualBuildStatus.created;
            tower.hp = 0;
            Camps.jeremie.ActiverTour(tower.inUniverseID, true);

            Assert.Equal(Camp.NEUTRE, tower.activation);
            Assert.Equal(energy, Camps.jeremie.energyProvider.tauxACTUEL);
        }

        [Fact]
        public void ACloneIsAskedForAWarriorAtASectorPointAndItsEnergyPaid()
        {
            ProgramsTests.HoldWindow<FClonageLGPrefab>(typeof(PrgClonageLG), 0, w =>
            {
                w.selectInfo = w.gameObject.AddComponent<UnityEngine.UI.Text>();
                w.targetTextFieldAnimator = w.gameObject.AddComponent<Animator>();
            });
            ProgramsTests.HoldWindow<FScannerIndivPrefab>(typeof(PrgScannerIndiv));
            PrgScannerIndiv.liste.Clear();
            var clonage3D = new GameObject("Clonage3D");
            clonage3D.SetActive(false);
            Clonage3D.Instance = clonage3D.AddComponent<Clonage3D>();
            var sector = GameSceneStartTests.StartedCustomGame(null, (IFSCL.GameOptionName.oddOnStartup, 1)).mountain;
            LyokoGuerrier odd = VarG.odd; // known, as the player picked

            EngineLoop.Run(10);
            var cloning = ProgramsF.GetA_SC<PrgClonageLG>();
            var window = (FClonageLGPrefab)cloning.GetGraph();

            cloning.VirtClone();
            Assert.Equal(VirtualBuildStatus.notCreated, cloning.cloneStatus);

            cloning.SetCRD(CRDManager.C(sector, new Vector3(10, 0, 10), false));
            cloning.SetCloneLW(odd);
            Assert.Same(odd, cloning.lwSelected);
            Assert.StartsWith(odd.nomTraduit.ToUpper(), window.selectInfo.text);
            int energy = Camps.jeremie.energyProvider.tauxACTUEL;

            cloning.VirtClone();
            Assert.Equal(VirtualBuildStatus.inCreation, cloning.cloneStatus);
            Assert.Equal(energy - DepensesEnergetiques.cloneae.maintien, Camps.jeremie.energyProvider.tauxACTUEL);

            // A second request while the clone is being made is refused and costs nothing more.
            cloning.VirtClone();
            Assert.Equal(VirtualBuildStatus.inCreation, cloning.cloneStatus);
            Assert.Equal(energy - DepensesEnergetiques.cloneae.maintien, Camps.jeremie.energyProvider.tauxACTUEL);
        }

        // Carthage's countdown window, opened (as its Execution opens it once the shell is connected), moves its content,
        // saved off the origin in its prefab, to (0;0), sized as the set of its design (the basic one, the settings' default).
        [Fact]
        public void TheCountdownWindowOpensWithItsContentAtTheOriginSizedAsItsDesign()
        {
            VirtualWorldScene.StartedGame(_ => ProgramsTests.HoldWindow<FCarthageCountdownPrefab>(typeof(PrgCarthageCountdown), 1, g =>
            {
                g.GetComponent<RectTransform>().anchoredPosition = new Vector2(40, -25);
                g.ensemble_basic.GetComponent<RectTransform>().sizeDelta = new Vector2(512, 300);
            }));
            PrgCarthageCountdown countdown = ProgramsF.GetA_SC<PrgCarthageCountdown>();

            countdown.OpenWin(false, true);
            EngineLoop.Run(5);

            RectTransform content = countdown.graph.GetComponent<RectTransform>();
            Assert.Equal(Vector2.zero, content.anchoredPosition);
            Assert.Equal(new Vector2(512, 300), content.sizeDelta);
        }

        // The virtual map's window, opened as the game opens it (Supercalculateur, the skid's teleport), closes by
        // its close button, with the way-tower and legend windows that it closes on the lab's console.
        [Fact]
        public void TheVirtualMapsWindowOpensAndCloses()
        {
            VirtualWorldScene.StartedGame(_ =>
            {
                ProgramsTests.HoldWindow<FVMapPrefab>(typeof(PrgVMap), 1, g =>
                {
                    g.rawLocator.gameObject.AddComponent<CanvasGroup>(); // the locator's fading group, and its sector logo's animator
                    g.rawLocator.logo.AddComponent<Animator>();
                }); // the virtual map, its target and its coordinates' mark
                var cibleOver = new GameObject("CibleOver").AddComponent<CibleOver>(); // with no point to follow yet
                cibleOver.line = GameSceneObjects.Child<LineRenderer>(cibleOver.gameObject, "line");
                cibleOver.line.positionCount = 2;
                var target = new GameObject("TargetCRD");
                target.AddComponent<MeshRenderer>();
                target.AddComponent<MiniCarteCrd>();
                ProgramsTests.HoldWindow<FWayTowerPrefab>(typeof(EVVANO.Programs.PrgWayTower));
                ProgramsTests.HoldWindow<FLegendPrefab>(typeof(PrgLegend)); // and the legend, with its line's prefab
                GameObject legend = EngineLoop.CreatePrefab("LegendBlocPrefab");
                ProgramsTests.FillParts(legend.AddComponent<LegendBloc>());
                GameSceneData.instance.outResourcesPool = GameSceneData.instance.outResourcesPool.Append(legend).ToArray();
            });
            PrgVMap vmap = ProgramsF.GetA_SC<PrgVMap>();

            vmap.Execution(false, false);
            EngineLoop.Run(30);
            Assert.Equal(OpenCloseStatus.Open, vmap.etat);

            vmap.Bhd_btn02(); // the window's close button
            EngineLoop.Run(30);
            Assert.Equal(OpenCloseStatus.Closed, vmap.etat);
        }

        [Fact]
        public void TheReplikaFactoryMapFollowsTheNewGroupLeaderToItsFloor()
        {
            var mapObject = new GameObject("ReplikaFactoryMap3D");
            mapObject.SetActive(false);
            var map = mapObject.AddComponent<ReplikaFactoryMap3D>();
            map.rtCam = Make<Camera>("rtCam", mapObject.transform);
            map.rtsCam = map.rtCam.gameObject.AddComponent<RTSCam.RtsCamera>();
            map.rtsCamMouse = map.rtCam.gameObject.AddComponent<RTSCam.RtsCameraMouse>();
            map.prevSnapshotCam = Make<Camera>("snapshotCam", mapObject.transform);
            map.rkFeedback = Make<RkHoverFeedback>("rkFeedback", mapObject.transform);
            map.rkFeedback.faceCam = map.rkFeedback.gameObject.AddComponent<LanvoVo.FaceCam>();
            map.pathDrawer = Make<ReplikaPathDrawer>("pathDrawer", mapObject.transform);
            map.selectionTarget = new GameObject("selectionTarget");
            Make<Animator>("selectionFx", map.selectionTarget.transform);
            map.camBoundsSetter = Make<SetCamBounds>("bounds", mapObject.transform);
            map.camBoundsSetter.rtsCam = map.rtsCam;
            map.camBoundsSetter.boundsMinMax_level_1 = new[] { new Vector3(100, 0, 0), new Vector3(200, 10, 0) };
            mapObject.SetActive(true);
            Assert.Same(map, ReplikaFactoryMap3D.instance);
            Assert.False(mapObject.activeSelf);

            DangerLevelAlgorithm_TMap.instance = Make<DangerLevelAlgorithm_TMap>("tmapDanger");
            var guideObject = new GameObject("aelita");
            guideObject.SetActive(false);
            var guide = guideObject.AddComponent<ReplikaGuide>();
            guide.factoryLevel = 1;
            map.rtsCam.LookAt = new Vector3(300, 0, 40);

            // A guide becomes the group leader (ReplikaGuide.SetAsLeaderOrFollower), which tells the map.
            ReplikaGuide.groupLeader = guide;
            map.OnGroupCompositionChanged();

            Assert.True(map.selectionTarget.activeSelf);
            Assert.Equal(Vector3.one * 2f, map.selectionTarget.transform.localScale);
            Assert.Same(guideObject.transform, map.rtsCam.FollowTarget);
            // From floor 0 to floor 1 the view moves one floor (260 units) along x, within floor 1's bounds.
            Assert.Equal(new Vector3(560, 0, 40), map.rtsCam.LookAt);
            Assert.Equal(new Vector3(100, 0, 0), map.rtsCam.MinBounds);
        }

        // Aelita, virtualised with Odd not, gets her AP reloaded (her communication card's reload button): the reload view
        // shows her card, and its end gives her back what she misses to reach 8 AP, from her own AP.
        [Fact]
        public void AnAPReloadShowsTheReloadedWarriorAndTopsHerUpToEight()
        {
            ProgramsTests.HoldWindow<FReloadLwPrefab>(typeof(PrgReloadLw));
            GameSceneStartTests.StartedCustomGame(scene =>
            {
                GameSceneStartTests.CarthageTunnelsAndCore(UnityEngine.Object.FindObjectOfType<TerritoireCarthage>());
                ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1);
                VirtualWorldScene.LyokoGuidePrefab();
                ProgramsTests.HoldWindow<FVMapPrefab>(typeof(PrgVMap), 1, g => g.rawLocator.logo.AddComponent<Animator>()); // the virtual map, which locates her
                DataLoader.miniCartesPoints_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCartePoint"); // as DataLoader.Initialiser (the menu's) loads it
                var view = PauseMenuTests.Make<ReloadLw3D>("ReloadLw3D", false); // the reload view, with its cards' colours and its materials
                view.CardColor_Odd = new Color32(200, 0, 200, 255);
                view.CardColor_Aelita = new Color32(255, 150, 200, 255);
                view.mats = new[] { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
                view.gameObject.SetActive(true);
            }, (GameOptionName.lyokoOnStartup, 1), (GameOptionName.aelitaLifeOnStartup, 1));
            Assert.True(VarG.aelita.IsVirt());
            Assert.False(VarG.odd.IsVirt());
            VarG.aelita.GetGuide().battleProfile.AP = 5; // 3 AP spent in a battle

            var reload = ProgramsF.GetAByOS<PrgReloadLw>(OSTarget.SC);
            reload.SetLW("aelita");
            reload.ExecuteOrClose();
            EngineLoop.Run(30);
            Assert.Equal(OpenCloseStatus.Open, reload.etat);
            Assert.Equal((Color)ReloadLw3D.Instance.CardColor_Aelita, ReloadLw3D.Instance.card.color);

            ReloadLw3D.Instance.Anm_OnAnimEnds(); // the reload clip's last event, which the engine plays
            EngineLoop.Run(30);
            Assert.Equal(OpenCloseStatus.Closed, reload.etat);
            Assert.Equal(8, VarG.aelita.GetGuide().battleProfile.AP);
        }

        // The superscan's tower view, asked in each of its ways for the colour that a scanned tower standing (not
        // knocked out) is to take, takes its camp's.
        [Fact]
        public void TheSuperscanViewTakesTheCampColourOfAStandingScannedTower()
        {
            HoldMonoscanWithDotPairs();
            var world = VirtualWorldScene.StartedGame(scene => PauseMenuTests.Make<TourSuperscan3D>("TourSuperscan3D"));
            world.tower.Creer(true); // the sector's tower, built
            ProgramsF.GetA_SC<PrgSuperscan>().DisplayTower(world.tower.inUniverseID); // the tower asked for on the superscan
            TourSuperscan3D view = TourSuperscan3D.instance;

            foreach (Action<Camps> ask in new Action<Camps>[] { view.SetUpcomingColorScanned, view.SetUpcomingColorUnscanned, view.SetUpcomingColorDisabledAlt, view.SetUpcomingColorOutOfOrderAlt })
            {
                view.newCC = Color.black;
                ask(Camps.jeremie);
                Assert.Equal((Color32)Camps.jeremie.towerColorSuperscan, view.newCC);
            }
        }

        // A tower destroyed under the fog of war (its fog mesh plays the vanish) and built again before that
        // vanish ends is created, and the old vanish's end does not undo it.
        [Fact]
        public void ATowerBuiltAgainWhileItsFogVanishPlaysEndsCreated()
        {
            HoldMonoscanWithDotPairs();
            Tour tower = VirtualWorldScene.StartedGame().tower;
            tower.status = VirtualBuildStatus.created;
            tower.fow.gameObject.SetActive(true); // the fog of war on

            tower.Detruire();
            tower.Creer();
            EngineLoop.Run(5);

            Assert.Equal(VirtualBuildStatus.created, tower.status);
        }
    }
}
