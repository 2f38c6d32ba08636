using System;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.AbstractWorld;
using IFSCL.Database;
using IFSCL.Programs;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The real world: a teleport, an interactive element used, a console booted and shut down,
    // the elevator sent to a floor, the inventory.
    public class RealWorldTests : IDisposable
    {
        public RealWorldTests()
        {
            EngineLoop.Reset();
            InventoryManager.RAZ();
        }

        public void Dispose()
        {
            InventoryManager.RAZ();
            InventoryItem.liste = null;
            RealPlayerParametersV2.instance = null;
            CameraBrain.instance = null;
            RealWorldStage.instance = null;
            LaptopDynamic.instance = null;
            BanqueSonore.instance = null;
            BanqueSonore.soundsOfCurrentSecond.Clear();
            PupitreLp.instance = null;
            PupitreSc.instance = null;
            Elevator3D.Instance = null;
            ElevatorLockMap2D.instance = null;
            ProgramsF.RazAllPrg_FromRestart();
            Pupitre.ClearLikeDomainReload();
            GameScene.initEnd = false;
            RAZ.restarting = true; // the game's characters, as a restart resets them
            RealUnit.RazALL_FromRestart();
            RAZ.restarting = false;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            H_camera.CurCamera = null;
            EngineLoop.Reset();
        }

        // A scene camera with the orbit controller keeps its view when it wakes: the holder made around it
        // takes its place and rotation, and the camera sits in it unrotated.
        [Fact]
        public void AnOrbitCameraKeepsItsViewWhenItWakes()
        {
            var go = new GameObject("mainCamera", typeof(Camera));
            go.transform.rotation = Quaternion.Euler(10, 30, 0);
            Vector3 view = go.transform.forward;

            go.AddComponent<H_camera>();

            Assert.True(Vector3.Distance(view, go.transform.forward) < 0.001f);
        }

        // The items are the shipped ones (label "items"), loaded as the preload loads them.
        [Fact]
        public void AnItemIsAddedToTheInventoryThenRemoved()
        {
            GameSceneObjects.Preload(InventoryItem.Task_LOAD);

            InventoryManager.AddItem("notebook");
            Assert.True(InventoryManager.IsItemInstancePossessed("notebook"));
            Assert.Equal(1, InventoryManager.GetItemPossessedCount());
            Assert.True(InventoryManager.GetPossessedInstance("notebook").item.IsITEM());

            InventoryManager.RemoveItem(InventoryManager.GetPossessedInstance("notebook"));
            Assert.False(InventoryManager.IsItemInstancePossessed("notebook"));
            Assert.Equal(0, InventoryManager.GetItemPossessedCount());
        }

        [Fact]
        public void AnItemAlreadyHeldOrUnknownIsNotAdded()
        {
            GameSceneObjects.Preload(InventoryItem.Task_LOAD);
            InventoryManager.AddItem("cd_reboot");

            InventoryManager.AddItem("cd_reboot");
            InventoryManager.AddItem("noSuchItem");

            Assert.Single(InventoryManager.GetPossessedItemList());
            Assert.Equal("cd_reboot", InventoryManager.GetPossessedItemList()[0].item.nom);
            // The other set (B) is untouched by adds to the current one.
            Assert.Empty(InventoryManager.GetPossessedItemList(SwapID.B));
        }

        // An item taken from the gain overlay (RealGainOverlay.Take) goes to the inventory and its scene element is destroyed.
        [Fact]
        public void ATakenItemIsAddedAndItsElementDestroyed()
        {
            GameSceneObjects.Preload(InventoryItem.Task_LOAD);
            var element = new GameObject("notebook").AddComponent<InteractiveElement>();
            element.itemRef = InventoryItem.GetByName("notebook");

            EngineLoop.OnNextFrame(element.OnObjectTaken_FromRealGainOverlay); // as the overlay's Take, from a frame's input
            EngineLoop.Run(3);

            Assert.True(InventoryManager.IsItemInstancePossessed("notebook"));
            Assert.True(element == null);
        }

        // The player as the game scene holds it: its body, the unit it plays, the third-person collider, with the
        // stage and camera brain singletons.
        static RealPlayerParametersV2 MakePlayer()
        {
            EngineLoop.LoadSceneNow("GameScene");
            var stage = new GameObject("RealWorld");
            stage.SetActive(false);
            RealWorldStage.instance = stage.AddComponent<RealWorldStage>();
            var brain = new GameObject("CameraBrain");
            brain.SetActive(false);
            CameraBrain.instance = brain.AddComponent<CameraBrain>();
            CameraBrain.instance.realCameraType = RealCameraType.fps;

            var go = new GameObject("RealPlayer");
            go.SetActive(false);
            go.AddComponent<Rigidbody>();
            var player = go.AddComponent<RealPlayerParametersV2>();
            player.playedUnit = VarG.jeremie; // the game's Jérémie
            var tps = new GameObject("tpsCollider");
            tps.transform.SetParent(go.transform);
            player.tpsCollider = tps.AddComponent<RealPlayerTpsCollider>();
            RealPlayerParametersV2.instance = player;
            return player;
        }

        [Fact]
        public void ThePlayerIsTakenToAnotherLocation()
        {
            RealPlayerParametersV2 player = MakePlayer();
            var target = new GameObject("obj_" + LocationProperty.lab);
            target.transform.position = new Vector3(12f, 3f, -7f);
            target.transform.rotation = Quaternion.Euler(0f, 90f, 0f);

            player.TeleportTo(LocationProperty.lab, FadeType.None);

            Assert.Equal(new Vector3(12f, 3f, -7f), player.transform.position);
            Assert.Equal(target.transform.rotation, player.transform.rotation);
            Assert.Same(RealWorldStage.instance.transform, player.transform.parent);
            Assert.False(player.isInsideElevator);
        }
    
        // A panel shown over a player walking in first person stops his controller; the control given back restarts it.
        [Fact]
        public void AFirstPersonPlayerGetsHisControllerBackAfterAPanel()
        {
            RealPlayerParametersV2 player = MakePlayer();
            player.tpsCharacter = player.gameObject.AddComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>();
            player.tpsCharacter.enabled = false;
            player.fpsController = player.gameObject.AddComponent<CustomFpsController>();
            CameraBrain.instance.fpsVCam = new GameObject("vcam_FPS").AddComponent<Cinemachine.CinemachineVirtualCamera>();

            RealPlayerParametersV2.OnDisplayPanel();
            Assert.False(player.fpsController.enabled);
            RealPlayerParametersV2.TryRestoreControl();

            Assert.True(player.fpsController.enabled);
            Assert.True(CameraBrain.instance.fpsVCam.enabled);
        }

        [Fact]
        public void TheClosedElevatorLocationPutsThePlayerInsideTheCar()
        {
            RealPlayerParametersV2 player = MakePlayer();
            var car = new GameObject("Elevator3D");
            car.SetActive(false);
            Elevator3D.Instance = car.AddComponent<Elevator3D>();
            RealWorldStage.instance.posMonteCharge_0 = new GameObject("posMonteCharge0");
            RealWorldStage.instance.posMonteCharge_0.transform.position = new Vector3(0f, -10f, 4f);

            player.TeleportTo(LocationProperty.closedElevator, FadeType.None, "obj_" + LocationProperty.lab);

            Assert.Equal(new Vector3(0f, -10f, 4f), player.transform.position);
            Assert.True(player.isInsideElevator);
            Assert.Same(car.transform, player.transform.parent);
        }

        [Fact]
        public void AClickedDoorOpensThenClosesOnTheNextClick()
        {
            MakePlayer();
            GameScene.initEnd = true;
            var go = new GameObject("door");
            Animator animator = go.AddComponent<Animator>();
            var door = go.AddComponent<InteractiveElement>();
            door.hasSwitchAction = true;
            door.interactiveEventType = InteractiveEventType.none;

            door.OnClick();
            Assert.Equal(OpenCloseStatus.Opening, door.openCloseStatus);
            Assert.True(animator.GetBool("Open"));

            // The door's "open" clip ends with its animation event.
            door.AnmOnOpenCompleted();
            Assert.Equal(OpenCloseStatus.Open, door.openCloseStatus);

            // A second click within a second of the first is dropped; after it, the door closes.
            door.OnClick();
            Assert.Equal(OpenCloseStatus.Open, door.openCloseStatus);
            EngineLoop.Run(70);
            door.OnClick();
            Assert.Equal(OpenCloseStatus.Closing, door.openCloseStatus);
            Assert.False(animator.GetBool("Open"));
        }

        [Fact]
        public void AClickBeforeTheGameHasStartedIsIgnored()
        {
            MakePlayer();
            GameScene.initEnd = false;
            var go = new GameObject("door");
            Animator animator = go.AddComponent<Animator>();
            var door = go.AddComponent<InteractiveElement>();
            door.hasSwitchAction = true;

            door.OnClick();

            Assert.Equal(OpenCloseStatus.Closed, door.openCloseStatus);
            Assert.False(animator.GetBool("Open"));
        }

        // The laptop console as its scene holds it: infos asset, screen overlay, background, a hidden first-boot
        // screen, its camera and the startup bar prefab; the chair in front of it.
        static PupitreLp MakeLaptop(Chair chair)
        {
            var laptopDynamic = new GameObject("laptopDynamic");
            laptopDynamic.SetActive(false);
            LaptopDynamic.instance = laptopDynamic.AddComponent<LaptopDynamic>();
            LaptopDynamic.instance.lpChair = chair;

            var bar = EngineLoop.CreatePrefab("startUpBar").AddComponent<IFSCL.OsStartupBar>();
            bar.chargeTXT = bar.gameObject.AddComponent<TMPro.TextMeshProUGUI>();
            var infos = ScriptableObject.CreateInstance<PupitreInfos>();
            infos.pType = PupitreType.laptop;
            infos.osTarget = OSTarget.LP;
            infos.startUpBar = bar;
            infos.startUpSound = new AudioClip { name = "startUpSound" }; // and the sound that its boot plays

            var go = new GameObject("PupitreLp");
            go.SetActive(false);
            var laptop = go.AddComponent<PupitreLp>();
            laptop.infos = infos;
            laptop.rtCam = go.AddComponent<Camera>();
            laptop.shutdownOverlay = new GameObject("shutdownOverlay").AddComponent<Image>();
            laptop.shutdownOverlay.transform.SetParent(go.transform);
            laptop.background = new GameObject("background").AddComponent<IFSCL.OsBackground>();
            laptop.background.transform.SetParent(go.transform);
            var firstBoot = new GameObject("firstBootScreen");
            firstBoot.SetActive(false);
            firstBoot.transform.SetParent(go.transform);
            laptop.firstBootScreen = firstBoot.AddComponent<FirstBootScreen>();
            go.SetActive(true);
            return laptop;
        }

        [Fact]
        public void AConsoleIsBootedFromItsScreenThenShutDown()
        {
            RealPlayerParametersV2 player = MakePlayer();
            var chairGo = new GameObject("lpChair");
            chairGo.SetActive(false);
            var chair = chairGo.AddComponent<Chair>();
            player.currentChair = chair;
            var banque = new GameObject("BanqueSonore");
            banque.SetActive(false);
            BanqueSonore.instance = banque.AddComponent<BanqueSonore>();
            BanqueSonore.instance.data = ScriptableObject.CreateInstance<BanqueSonoreData>();
            PupitreLp laptop = MakeLaptop(chair);
            EngineLoop.Frame();
            Assert.Equal(BootStatus.shutdown, laptop.GetStatus());

            // The seated player clicks the dark screen: the console boots, its overlay fades out and the startup bar runs.
            laptop.OnScreenClick();
            Assert.Equal(BootStatus.booting, laptop.GetStatus());
            EngineLoop.Run(3);
            Assert.False(laptop.shutdownOverlay.gameObject.activeSelf);
            Assert.True(laptop.background.gameObject.activeSelf);
            IFSCL.OsStartupBar bar = laptop.GetComponentInChildren<IFSCL.OsStartupBar>();
            Assert.NotNull(bar);
            // The bar's clip reaches its last state (animation event).
            bar.AnmOnState(6);
            Assert.Equal(BootStatus.booted, laptop.GetStatus());

            laptop.Shutdown(false);
            Assert.Equal(BootStatus.shuttingDown, laptop.GetStatus());
            Assert.True(laptop.shutdownOverlay.gameObject.activeSelf);
            EngineLoop.Run(60);
            Assert.Equal(BootStatus.shutdown, laptop.GetStatus());
            Assert.Equal(1f, laptop.shutdownOverlay.color.a);
            Assert.False(laptop.background.gameObject.activeSelf);
        }
    
        static T Child<T>(GameObject parent, string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go.AddComponent<T>();
        }

        // The factory elevator as the game scene holds it: its car, doors, lights and the stops' heights; one factory door
        // a stop on the stage; the supercomputer console's elevator program with its window and 2D map.
        static Elevator3D MakeElevator()
        {
            RealWorldStage stage = RealWorldStage.instance;
            stage.commandBoxes = new InteractiveElement[0];
            stage.cathedralAntifall = new GameObject("cathedralAntifall");
            stage.shutterRenderer = new GameObject("shutter").AddComponent<MeshRenderer>();
            stage.shutterCollider = stage.shutterRenderer.gameObject.AddComponent<BoxCollider>();
            for (int i = 0; i < 4; i++)
            {
                var door = new GameObject("factoryDoor" + i).AddComponent<FactoryDoorController>();
                door.orderID = i;
                stage.factoryDoorsList.Add(door);
            }

            var banque = new GameObject("BanqueSonore");
            banque.SetActive(false);
            BanqueSonore.instance = banque.AddComponent<BanqueSonore>();
            BanqueSonore.instance.data = ScriptableObject.CreateInstance<BanqueSonoreData>();
            BanqueSonore.instance.sourceWholeGame = banque.AddComponent<AudioSource>();
            BanqueSonore.instance.sourceElevatorLoop = banque.AddComponent<AudioSource>();

            var map = new GameObject("ElevatorLockMap2D");
            map.SetActive(false);
            ElevatorLockMap2D.instance = map.AddComponent<ElevatorLockMap2D>();
            ElevatorLockMap2D.instance.cam = Child<Camera>(map, "cam");
            ElevatorLockMap2D.instance.camRotater = new GameObject("camRotater");
            ElevatorLockMap2D.instance.miniBox = new GameObject("miniBox");
            var scGo = new GameObject("PupitreSc");
            scGo.SetActive(false);
            PupitreSc.instance = scGo.AddComponent<PupitreSc>();
            var program = new PrgElevator(65f, 90f, ProgramConfigName.elevatorController, false, KFocusType.NONE, OSTarget.SC, false);
            var window = new GameObject("FElevatorPrefab");
            program.graph = window.AddComponent<FElevatorPrefab>();
            program.graph.arrow = new GameObject("arrow");
            program.graph.arrow.AddComponent<Image>();
            program.graph.arrow.AddComponent<Animator>();
            program.graph.arrow.SetActive(false);

            var go = new GameObject("Elevator3D");
            go.SetActive(false);
            var ev = go.AddComponent<Elevator3D>();
            ev.insidePoses = new Transform[0];
            ev.shutterDoors = new DoorEvent[0];
            ev.elevatorLight = go.AddComponent<Light>();
            ev.audioSource = go.AddComponent<AudioSource>();
            ev.external3D_AudioSourceLoop = go.AddComponent<AudioSource>();
            ev.undergroundSideElevatorLight = Child<Light>(go, "undergroundSideLight");
            ev.catSideElevatorLight = Child<Light>(go, "catSideLight");
            foreach (string name in new[] { "boxIntCat", "boxIntSub" })
            {
                var box = Child<Animator>(go, name).gameObject.AddComponent<InteractiveElement>();
                if (name == "boxIntCat") ev.boxIntCat = box; else ev.boxIntSub = box;
            }
            ev.porteCoulissanteFront = Child<Animator>(go, "front");
            ev.porteCoulissanteRight = Child<Animator>(go, "right");
            ev.porteCoulissanteLeft = Child<Animator>(go, "left");
            ev.porteCoulissanteBack = Child<Animator>(go, "back");
            ev.walkPathUnderground = new GameObject("walkPathUnderground");
            ev.walkPathCat = new GameObject("walkPathCat");
            ev.tunnel = new GameObject("tunnel");
            ev.elevatorExtBox = new GameObject("elevatorExtBox");
            ev.elevatorCables = new GameObject("elevatorCables");
            ev.elevatorCablesMat = new Material((Shader)null);
            // Four stops and the shaft's bottom, which the travel bands read (elevatorHeightsY[4]).
            for (int i = 0; i < 5; i++)
            {
                var stop = new GameObject("height" + i);
                stop.transform.SetParent(go.transform);
                stop.transform.localPosition = new Vector3(0f, -10f * i, 0f);
                ev.elevatorHeights.Add(stop.transform);
            }
            go.SetActive(true);
            return ev;
        }

        [Fact]
        public void TheElevatorIsSentToTheFloorChosenInside()
        {
            MakePlayer();
            Elevator3D ev = MakeElevator();
            GameScene.initEnd = true;
            // A restart's reset leaves the car closed at stop 1.
            Assert.Equal(1, ev.positionIndex);
            Assert.Equal(OpenCloseStatus.Closed, ev.dc.currentStatus);

            ev.OnInteriorDigipad_ChooseLevel(3);
            Assert.Contains(3, ev.calledLevels);
            EngineLoop.Run(3);

            Assert.Equal(3, ev.destinationIndex);
            Assert.Equal(-30f, ev.destinationFloat);
            Assert.True(ev.isMoving);
            Assert.True(ev.IsGoingDown());
            Assert.InRange(ev.elevatorExtBox.transform.localPosition.y, -30f, -10f);
            // The console's elevator window shows the car moving down.
            FElevatorPrefab graph = ProgramsF.GetA_SC<PrgElevator>().graph;
            Assert.True(graph.arrow.activeSelf);
            Assert.Equal(0f, graph.arrow.transform.eulerAngles.z);

            // The car travels (MoveElevator, stepping each fixed update) and stops at the floor, opening its door.
            Assert.True(EngineLoop.RunUntil(() => !ev.isMoving, 2000));
            Assert.Equal(3, ev.positionIndex);
            Assert.Equal(-30f, ev.elevatorExtBox.transform.localPosition.y);
            Assert.DoesNotContain(3, ev.calledLevels);
            Assert.True(EngineLoop.RunUntil(() => ev.dc.currentStatus == OpenCloseStatus.Opening, 200));
        }
    
        [Fact]
        public void ACallAtTheCurrentFloorOpensTheDoorInsteadOfMoving()
        {
            MakePlayer();
            Elevator3D ev = MakeElevator();
            GameScene.initEnd = true;

            ev.OnInteriorDigipad_ChooseLevel(1);
            EngineLoop.Run(3);

            Assert.Empty(ev.calledLevels);
            Assert.False(ev.isMoving);
            Assert.Equal(1, ev.destinationIndex);
            Assert.Equal(OpenCloseStatus.Opening, ev.dc.currentStatus);
        }

        // A sound that the scene sets by the player's distance plays at full volume a metre from the player
        // (the engine keeps a source's volume between 0 and 1).
        [Fact]
        public void ASoundByThePlayersDistancePlaysFullNextToThePlayer()
        {
            RealPlayerParametersV2 player = MakePlayer();
            var go = new GameObject("SoundByDistance");
            go.SetActive(false);
            go.transform.position = player.transform.position + new Vector3(1f, 0f, 0f);
            var sound = go.AddComponent<AudioByPlayerDistance>();
            sound._audioSource = go.AddComponent<AudioSource>();
            go.SetActive(true);
            EngineLoop.Frame();

            Assert.Equal(1f, Mathf.Clamp01(sound._audioSource.volume));
        }

        // The car's interior digipad (its scene button) pressed while the car rests at a stop opens the stop's door.
        [Fact]
        public void TheInteriorDigipadAtAStopOpensTheDoor()
        {
            MakePlayer();
            Elevator3D ev = MakeElevator();
            GameScene.initEnd = true;
            Assert.Equal(OpenCloseStatus.Closed, ev.dc.currentStatus);

            ev.PressInteriorElevatorDigipad();
            EngineLoop.Run(3);

            Assert.False(ev.isMoving);
            Assert.NotEqual(OpenCloseStatus.Closed, ev.dc.currentStatus);
        }

        // Two of a room's camera overrides (its scene signals) in quick succession: once the last one's delay ends, the
        // clear shot's own blend is back.
        [Fact]
        public void AClearShotGetsItsOwnBlendBackAfterTwoQuickOverrides()
        {
            MakePlayer();
            var go = new GameObject("ClearShot_room");
            go.SetActive(false);
            var clearShot = go.AddComponent<Cinemachine.CinemachineClearShot>();
            var own = new Cinemachine.CinemachineBlendDefinition(Cinemachine.CinemachineBlendDefinition.Style.EaseInOut, 2f);
            clearShot.m_DefaultBlend = own;
            var overrides = go.AddComponent<AddToClearShotList>();
            go.SetActive(true);
            EngineLoop.Frame();

            overrides.ReactivateDefXAlt();
            EngineLoop.Frame();
            overrides.ReactivateDefXAlt();
            EngineLoop.Run(120); // two seconds

            Assert.Equal(own, clearShot.m_DefaultBlend);
            AddToClearShotList.RAZ_fromRestart(); // the clear shots' registry, as a restart resets it
        }

        // A scanner's chamber opened directly after its delay, as Scanner.Brancher opens it for a powered scanner that a
        // save loads, is open once the delay (2.5 s) has run.
        [Fact]
        public void AChamberOpenedDirectlyAfterItsDelayIsOpen()
        {
            EngineLoop.LoadSceneNow("GameScene");
            var chamber = RealWorldScene.Part<Scanographe3D>("scanographe0");
            Assert.Equal(OpenCloseStatus.Closed, chamber.currentStatus);

            chamber.Open(true, true, ScannerEnergyAction.none);
            EngineLoop.Run(200);

            Assert.Equal(OpenCloseStatus.Open, chamber.currentStatus);
        }

        // A clicked radio plays its next track once its switch sound has had a second to play.
        [Fact]
        public void AClickedRadioPlaysItsNextTrack()
        {
            MakePlayer();
            GameScene.initEnd = true;
            var go = new GameObject("oldRadio");
            go.SetActive(false);
            var radio = go.AddComponent<OldRadio>();
            radio.audioSource = go.AddComponent<AudioSource>();
            radio.audioSource.playOnAwake = false; // the scene's sources play when the game plays them
            radio.musiques = new[] { new AudioClip { name = "track0" }, new AudioClip { name = "track1" } };
            radio.audioSource.clip = radio.musiques[0];
            radio.radioSwitch = new AudioClip { name = "radioSwitch" };
            go.SetActive(true);

            radio.OnClick();
            EngineLoop.Run(70);

            Assert.Same(radio.musiques[1], radio.audioSource.clip);
            Assert.True(radio.audioSource.isPlaying);
        }

        // A skybox exposure override disabled while the sky has no stored base exposure leaves the sky's exposure
        // as it is, rather than turning it to 0 (a black sky).
        [Fact]
        public void ADisabledExposureOverrideLeavesAnUnlistedSkysExposure()
        {
            var go = new GameObject("skyOverride");
            go.SetActive(false);
            var skyOverride = go.AddComponent<SkyboxExposureOverride>();
            skyOverride.skyboxData = ScriptableObject.CreateInstance<SkyboxData>();
            skyOverride.exposure = 0.5f;
            go.SetActive(true);
            EngineLoop.Run(2);

            skyOverride.enabled = false;

            Assert.Equal(0.5f, RenderSettings.skybox.GetFloat("_Exposure"));
        }
    }

    // The real world of a game started by the loading screen's click.
    public class RealWorldGameSceneTests : GameSceneTestBase
    {
        public RealWorldGameSceneTests()
        {
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the tests' objects are in
        }

        // In a started game, a typed "gmap" then "gmap.telecom" shows the city map's telecom monitor, whose phone
        // bar shows a portrait for each phone that the map locates, that phone's guide shown on the map.
        [Fact]
        public void TheCityMapsTelecomMonitorShowsAPortraitForEachPhoneItLocates()
        {
            GameSceneStartTests.StartedCustomGame(_ =>
            {
                // The city map's window, as the engine holds it: its default tab (selected) and a free tab for a monitor, and the
                // telecom monitor (hidden until shown, with its phone bar); and the scene data's prefab of a phone's portrait.
                ProgramsTests.HoldWindow<FGMapPrefab>(typeof(PrgGMap), 1, g =>
                {
                    g.upperTabManager.tabs = new System.Collections.Generic.List<UpperTab>();
                    for (int i = 0; i < 2; i++)
                    {
                        UpperTab tab = new GameObject("tab (" + i + ")", typeof(RectTransform)).AddComponent<UpperTab>();
                        tab.transform.SetParent(g.upperTabManager.transform);
                        ProgramsTests.FillParts(tab);
                        (tab.num, tab.tabType, tab.closable) = (i, UpperTabType.monitor, i > 0);
                        g.upperTabManager.tabs.Add(tab);
                    }
                    g.upperTabManager.SelectUpperTab(g.upperTabManager.tabs[0]);
                    g.upperTabManager.selectionOutline.AddComponent<RectTransform>();
                    (g.monitorTelecom.monitorType, g.monitorTelecom.isDataSourceMandatory, g.monitorTelecom.prefabLink) = (RealMapItemType.telecom, false, g);
                    g.monitorTelecom.gameObject.SetActive(false);
                    g.monitorScreensList = new IFSCL.Programs.Monitor.MonitorScreen[] { g.monitorTelecom };
                });
                GameObject portrait = EngineLoop.CreatePrefab("PortraitPhonePrefab");
                portrait.AddComponent<Image>();
                portrait.AddComponent<Button>();
                ProgramsTests.FillParts(portrait.AddComponent<PortraitPhoneLoc>());
                GameSceneData.instance.outResourcesPool = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Append(GameSceneData.instance.outResourcesPool, portrait));
            }, (GameOptionName.oddOnStartup, 1), (GameOptionName.ulrichOnStartup, 1));
            DataLoader.phoneLocPortraits_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_phoneLocPortraits"); // as DataLoader.Initialiser (the menu's) loads it
            PrgTerminal terminal = ProgramsF.GetA_SC<PrgTerminal>();
            terminal.ExecuteOrClose();
            EngineLoop.Run(30);
            foreach (string line in new[] { "gmap", "gmap.telecom" })
            {
                ((FTerminalPrefab)terminal.GetGraph()).inputField.text = line;
                terminal.CallEnter();
                EngineLoop.Run(30);
            }
            IFSCL.Programs.Monitor.MonitorTelecoms monitor = ProgramsF.GetA_SC<PrgGMap>().graph.monitorTelecom;
            Assert.True(monitor.IsDisplayed());
            EngineLoop.Run(400); // a portrait every 0.75 s

            Assert.Equal(new[] { VarG.odd, VarG.ulrich }, monitor.locateLISTE);
            Assert.Equal(monitor.locateLISTE, System.Linq.Enumerable.Select(monitor.instantiatedPortraits, p => p.lg));
            Assert.All(monitor.instantiatedPortraits, p => Assert.True(p.gameObject.activeSelf));
            Assert.All(monitor.locateLISTE, lg => Assert.True(lg.phoneGuide.gameObject.activeSelf));
        }

        // In a started game, a secondary click on a closed switch element (a removable panel) opens it.
        [Fact]
        public void ASecondaryClickOnAClosedPanelOpensIt()
        {
            GameSceneStartTests.StartedCustomGame(null);
            var go = new GameObject("panel");
            Animator animator = go.AddComponent<Animator>();
            var panel = go.AddComponent<InteractiveElement>();
            panel.hasSwitchAction = true;
            panel.interactiveEventType = InteractiveEventType.openCloseRemovablePanel;

            panel.OnInteractSecondary();

            Assert.Equal(OpenCloseStatus.Opening, panel.openCloseStatus);
            Assert.True(animator.GetBool("Open"));
        }

        // The player seated at the lab's console stands up (leaving the chair pauses the consoles' video players) and goes
        // to the supercomputer's room, as the game's teleport takes him.
        [Fact]
        public void ThePlayerSeatedAtTheLabsConsoleGoesToTheSupercomputersRoom()
        {
            VirtualWorldScene.StartedGame(_ => new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>()); // and the scene's event system
            RealPlayerParametersV2 player = RealPlayerParametersV2.instance;
            Assert.Same(LabLocManager.instance.armChair, player.currentChair);

            player.TeleportTo(LocationProperty.superc, FadeType.None);
            EngineLoop.Run(10);

            Assert.Null(player.currentChair);
            Assert.False(Pupitre.IsUsingInterfaceCam());
            Assert.Equal(IFSCL.RealWorld.RealObjectif.GetByLocation(LocationProperty.superc).transform.position, player.transform.position);
        }

        // Kadic's place mark is in a scene not yet loaded, so a teleport there asks the engine for the scene that
        // Kadic's location config names and, once the engine has loaded it, takes the player to the mark.
        [Fact]
        public void ATeleportToKadicLoadsKadicsSceneThenTakesThePlayerThere()
        {
            GameSceneStartTests.StartedCustomGame(_ => new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>()); // and the scene's event system
            GameObject mark = null;
            System.Func<string, bool> build = EngineLoop.SceneBuilder;
            EngineLoop.SceneBuilder = name =>
            {
                if (name != "KadicExterior") return build(name);
                // Kadic's location manager and its place mark, as Kadic's scene holds them.
                var kadic = RealWorldScene.Part<LocManager>("KadicLocManager", false, typeof(Cinemachine.CinemachineClearShot));
                kadic.locConfig = Resources.Load<LocConfig>("DatabaseLC/LC_kadic");
                kadic.transform.position = new Vector3(300f, 0f, 0f);
                mark = new GameObject("obj_kadic");
                mark.transform.SetParent(kadic.transform, false);
                mark.AddComponent<IFSCL.RealWorld.RealObjectif>().location = LocationProperty.kadic;
                kadic.gameObject.SetActive(true);
                return true;
            };
            RealPlayerParametersV2 player = RealPlayerParametersV2.instance;

            player.TeleportTo(LocationProperty.kadic, FadeType.None);
            Assert.True(EngineLoop.RunUntil(() => mark != null, 10));
            EngineLoop.Run(5);

            Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("KadicExterior").isLoaded);
            Assert.Equal(new Vector3(300f, 0f, 0f), player.transform.position);
        }

        // In a started game, a typed "tv" opens the TV's window and shows the TV with its presenter, Claire, whose
        // asset the start loads from the shipped DatabaseTV. The scene holds the TV's window (its four sound bars and its
        // source) and the TV's 3D view with its info pictures (blank).
        [Fact]
        public void ATypedTvShowsTheTvWithClaire()
        {
            GameSceneStartTests.StartedCustomGame(_ =>
            {
                ProgramsTests.HoldWindow<FTelevisionPrefab>(typeof(PrgTelevision), 0, g =>
                {
                    g.soundBars = Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => GameSceneObjects.Child<Image>(g.gameObject, "soundBar" + i));
                    g.audioSources = new[] { g.gameObject.AddComponent<AudioSource>() };
                });
                var tv = PauseMenuTests.Make<Television3D>("Television3D", false);
                tv.ImagesInfo = new System.Collections.Generic.List<Sprite> { new Sprite { name = "tvImgInfo_Classic" }, new Sprite { name = "tvImgInfo_Weather" } };
                tv.bandeauInfo.AddComponent<RectTransform>(); // its banners, UI parts of the screen
                tv.BandeauEditionSpeciale.AddComponent<RectTransform>();
                tv.gameObject.SetActive(true);
            });
            PrgTerminal terminal = ProgramsF.GetA_SC<PrgTerminal>();
            terminal.ExecuteOrClose();
            EngineLoop.Run(30);

            ((FTerminalPrefab)terminal.GetGraph()).inputField.text = "tv";
            terminal.CallEnter();
            EngineLoop.Run(30);

            Assert.Equal(OpenCloseStatus.Open, ProgramsF.GetA_SC<PrgTelevision>().etat);
            Assert.True(Television3D.Instance.gameObject.activeSelf);
            Assert.Equal(PresentateurTvType.claire, Television3D.Instance.presentateurTV.presentateurType);
            Assert.Contains(Television3D.Instance.presentateurTV, IFSCL.RealWorld.PresentateurTV.refListe);
        }

        // In a new Custom game with Lyoko and Aelita (in her tower) on startup, the player leaves the lab's console
        // (the radial menu's "leave interface", then the Interact key to stand up): the game loop's fast steps keep cycling
        // through their four steps, and Aelita's timer of the units' step (her hit points' regain in her tower) keeps
        // running, with no console looked up for the player at none. The scene holds what the loop's timers reach.
        [Fact]
        public void TheLoopsFastStepsKeepRunningOnceThePlayerLeavesTheConsole()
        {
            IFSCL.UI.RadialMenuShortcuts shortcuts = null;
            GameSceneStartTests.StartedCustomGame(_ =>
            {
                new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>(); // the scene's event system
                shortcuts = IFSCL.UI.RadialMenuV2.instance.gameObject.AddComponent<IFSCL.UI.RadialMenuShortcuts>(); // the radial menu's actions
                ProgramsTests.HoldWindow<FLecteurCDPrefab>(typeof(PrgLecteurCD)); // the windows that the loop's timers reach
                ProgramsTests.HoldWindow<FLecteurFDPrefab>(typeof(PrgLecteurFD));
                ProgramsTests.HoldWindow<FMaterCodeGeneratorPrefab>(typeof(PrgMaterCodeGenerator));
                ProgramsTests.HoldWindow<FRebootPrefab>(typeof(PrgReboot));
                ProgramsTests.HoldWindow<FHyperscanPrefab>(typeof(PrgHyperscan));
                ProgramsTests.HoldWindow<FVisuelUHDPrefab>(typeof(PrgVisuelUHD), 1, g => g.unstableBox.AddComponent<CanvasGroup>());
                ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan), 1);
                ProgramsTests.HoldWindow<FVMapPrefab>(typeof(PrgVMap), 1, g => g.rawLocator.logo.AddComponent<Animator>());
                foreach (string name in new[] { "navskidP", "navskidR", "navskidY", "navskidS" }) new GameObject(name).AddComponent<IFSCL.Skid.Navskid>().nom = name;
                new GameObject("meduse").AddComponent<IFSCL.VirtualWorld.MeduseFonctions>();
                new GameObject("gardien").AddComponent<IFSCL.VirtualWorld.GardienFonctions>();
                PauseMenuTests.Make<PupitreSideScreens>("PupitreSideScreens");
                GameSceneData.instance.cgPrefabLoad = PauseMenuTests.Make<CarteGraph>("CarteGraphPrefab", false);
                PauseMenuTests.Make<IFSCL.AbstractWorld.VisuelAelita3D>("VisuelAelita3D");
                var towerInterior = PauseMenuTests.Make<IFSCL.VirtualWorld.TowerInterior3D>("TowerInterior3D", false);
                towerInterior.systemeParticules.AddComponent<ParticleSystem>();
                towerInterior.gameObject.SetActive(true);
                GameSceneStartTests.CarthageTunnelsAndCore(UnityEngine.Object.FindObjectOfType<IFSCL.VirtualWorld.TerritoireCarthage>());
                VirtualWorldScene.LyokoGuidePrefab();
                DataLoader.miniCartesPoints_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCartePoint"); // as DataLoader.Initialiser (the menu's) loads it
            }, (IFSCL.GameOptionName.lyokoOnStartup, 1), (IFSCL.GameOptionName.aelitaLifeOnStartup, 1));
            MainTimer regain = VarG.aelita.GetGuide().T_regainPV;
            var errors = new System.Collections.Generic.List<string>();
            Application.LogCallback keep = (text, stack, type) => errors.Add(text);
            Application.logMessageReceived += keep;
            try
            {
                Assert.True(shortcuts.RM_Event(IFSCL.UI.RadialButton.leaveInterface));
                EngineLoop.Frame();
                Input.PressKey(KeyCode.Space);
                EngineLoop.Frame();
                Input.ReleaseKey(KeyCode.Space);
                EngineLoop.Run(60);
                Assert.Null(RealPlayerParametersV2.instance.currentChair);

                float tick = regain.GetTickCount();
                var steps = new System.Collections.Generic.List<int>();
                for (int i = 0; i < 8; i++)
                {
                    EngineLoop.Frame();
                    steps.Add(GameSceneLoop.fastLoop);
                }
                Assert.All(steps, step => Assert.InRange(step, 0, 4));
                Assert.Contains(0, steps);
                Assert.NotEqual(tick, regain.GetTickCount());
            }
            finally
            {
                Application.logMessageReceived -= keep;
            }
            Assert.DoesNotContain(errors, e => e.StartsWith("OS PUPITRE FOR 'NONE'"));
        }

        // In a started game, a fade that reveals the screen while a location's scene (Kadic's) is being loaded
        // waits for the loads: it ends only once the engine has loaded that scene.
        [Fact]
        public void AFadeOutAskedWhileASceneLoadsEndsOnceTheSceneIsLoaded()
        {
            GameSceneStartTests.StartedCustomGame(null);
            bool ended = false, kadicLoaded = false;

            SceneLoadManager.FindAndLoadScene(LocationProperty.kadic);
            IFSCL.UI.FadeManager.instance.DoFadeOut(FadeType.Dark, 0.5f, () =>
            {
                ended = true;
                kadicLoaded = UnityEngine.SceneManagement.SceneManager.GetSceneByName("KadicExterior").isLoaded;
            });

            Assert.True(EngineLoop.RunUntil(() => ended, 30));
            Assert.True(kadicLoaded);
        }

        // In a started game, a street's traffic, as a location's scene holds it with the start time set on its
        // timeline, starts its timeline at that time when the scene shows it.
        [Fact]
        public void AStreetsTrafficStartsItsTimelineAtItsSetStartTime()
        {
            GameSceneStartTests.StartedCustomGame(null);
            var traffic = RealWorldScene.Part<TrafficActivator>("Traffic", false, typeof(AudioSource));
            traffic.startTimes = new[] { 12.5f };

            traffic.gameObject.SetActive(true);

            Assert.Equal(12.5, traffic.playableDirector.time);
            TrafficActivator.RAZ_OnRestart(); // the traffic list, as a restart clears it
        }

        // An item offered while another's gain overlay is still open is refused, so taking the shown item runs that item's
        // own action, not the refused one's.
        [Fact]
        public void TakingTheShownItemRunsItsOwnActionWhenASecondOfferIsRefused()
        {
            GameSceneStartTests.StartedCustomGame(_ =>
            {
                var rendering = PauseMenuTests.Make<InventoryRendering>("InventoryRendering", false); // the previews' camera, its rotation and container
                rendering.camControl.isUHD = false;
                rendering.camControl.transformTarget = rendering.previewItemContainer.transform;
                rendering.gameObject.SetActive(true);
            });
            IFSCL.UI.RealGainOverlay overlay = IFSCL.UI.RealWorldCanvas.instance.realGainOverlay;
            var done = new System.Collections.Generic.List<string>();

            overlay.Show(InventoryItem.GetByName("notebook"), null, true, () => done.Add("notebook"));
            overlay.Show(InventoryItem.GetByName("cd_reboot"), null, true, () => done.Add("cd_reboot"));
            Assert.Same(InventoryItem.GetByName("notebook"), overlay.currentItem);
            overlay.Take();

            Assert.Equal(new[] { "notebook" }, done);
        }

        // A story of Jim's started with a follow-up runs that follow-up once it has been read to its end and hidden.
        [Fact]
        public void AStoryReadToItsEndRunsItsCallersFollowUp()
        {
            GameSceneStartTests.StartedCustomGame(null);
            var story = PauseMenuTests.Make<JimStorySequence>("JimStorySequence");
            var file = ScriptableObject.CreateInstance<JimStoryFile>();
            file.pictures = new[] { Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero) };
            bool followedUp = false;

            JimStorySequence.CallInstance(file, () => followedUp = true);
            story.Anm_OnAppearComplete(); // the start animation's event
            EngineLoop.Run(150); // the paragraph is typed in
            Input.PressKey(KeyCode.Space);
            EngineLoop.Frame();
            Input.ReleaseKey(KeyCode.Space);
            Assert.Null(story.file); // the key press ended the story
            story.Anm_OnHiddenComplete(); // the end animation's event

            Assert.True(followedUp);
        }
    }

    // The real world of the game scene, as the scene holds it: the stage, the lab, the supercomputer's room, the
    // elevator, the player, the camera brain and the ambiance; the loading screen's click sets it up.
    internal static class RealWorldScene
    {
        /// <summary>
        /// A scene object as the engine deserializes it: each serialized field that names an object or a component
        /// holds one (a child, its own fields filled the same way, two levels down), arrays and lists are empty, and
        /// serialized plain classes and materials are there.
        /// </summary>
        public static T Part<T>(string name, bool activate = true, params System.Type[] alongside) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            foreach (System.Type type in alongside) go.AddComponent(type);
            T component = go.AddComponent<T>();
            Fill(component, 2, component);
            if (activate) go.SetActive(true);
            return component;
        }

        static void Fill(object target, int depth, Component owner)
        {
            var flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            for (System.Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            foreach (var field in t.GetFields(flags | System.Reflection.BindingFlags.DeclaredOnly))
            {
                if ((!field.IsPublic && !Attribute.IsDefined(field, typeof(SerializeField))) || field.IsInitOnly || Attribute.IsDefined(field, typeof(NonSerializedAttribute))) continue;
                object value = field.GetValue(target);
                System.Type type = field.FieldType;
                if (value is UnityEngine.Object o ? o != null : value != null)
                {
                    if (type.IsArray || type.IsValueType || value is UnityEngine.Object || value is string || value is System.Collections.IList) continue;
                    if (depth > 0 && Attribute.IsDefined(type, typeof(SerializableAttribute))) Fill(value, depth - 1, owner);
                    continue;
                }
                Transform parent = target is Component c ? c.transform : null;
                if (type.IsArray) field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>)) field.SetValue(target, Activator.CreateInstance(type));
                else if (type == typeof(string)) field.SetValue(target, "");
                else if (type == typeof(Material)) field.SetValue(target, new Material(Shader.Find("Standard")));
                else if (type == typeof(GameObject) && parent != null)
                {
                    var child = new GameObject(field.Name);
                    child.transform.SetParent(parent);
                    field.SetValue(target, child);
                }
                else if (type.IsInstanceOfType(owner)) field.SetValue(target, owner); // a part's link back to the object it is part of
                else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform) && parent != null && depth >= 0)
                {
                    var child = new GameObject(field.Name);
                    child.SetActive(false);
                    child.transform.SetParent(parent);
                    Component added = child.AddComponent(type);
                    if (added is AudioSource source) source.playOnAwake = false; // the scene's sources play when the game plays them
                    field.SetValue(target, added);
                    if (depth > 0) Fill(added, depth - 1, owner);
                    child.SetActive(true);
                }
                else if (!type.IsAbstract && !typeof(UnityEngine.Object).IsAssignableFrom(type) && Attribute.IsDefined(type, typeof(SerializableAttribute)) && type.GetConstructor(System.Type.EmptyTypes) != null && depth > 0)
                {
                    object plain = Activator.CreateInstance(type);
                    Fill(plain, depth - 1, owner);
                    field.SetValue(target, plain);
                }
            }
        }

        /// <summary>An object's mesh renderer with its material, as the scene paints it.</summary>
        static void Painted(GameObject go)
        {
            (go.GetComponent<MeshRenderer>() ?? go.AddComponent<MeshRenderer>()).sharedMaterial = new Material(Shader.Find("Standard"));
        }

        /// <summary>
        /// The factory's cathedral (its location manager, with its crisis lock, which a mission's start and end shut and
        /// open), as the whole game scene holds it beside the lab and the bridge. Not in Build: there a mission that XANA's
        /// attack starts would run on to its assemble-team screen, which pauses the game until the player continues.
        /// </summary>
        public static void Cathedral()
        {
            var cathedral = Part<CathedralLocManager>("CathedralLocManager", false);
            cathedral.locConfig = Resources.Load<LocConfig>("DatabaseLC/LC_cathedral");
            cathedral.gameObject.SetActive(true);
        }

        public static void Build()
        {
            LocConfig.PRE_LOAD(); // the preload's location configs (GamePreInit), which the scene's locations name
            new GameObject("A*").AddComponent<AstarPath>(); // the scene's pathfinder
            // The supercomputer's circuits, with the configurations (the engine's assets) they start in and require.
            var circuits = Part<SupercCircuitsManager>("SupercCircuitsManager");
            circuits.config_sc_CURRENT = ScriptableObject.CreateInstance<ScCircuitConfig>();
            circuits.requiredConfig = ScriptableObject.CreateInstance<ScCircuitConfig>();
            var bridge = Part<FactoryBridgeLocManager>("FactoryBridgeLocManager", false); // the factory's bridge
            bridge.locConfig = Resources.Load<LocConfig>("DatabaseLC/LC_bridgeFactory");
            bridge.gameObject.SetActive(true);
            var lab = Part<LabLocManager>("LabLocManager", false, typeof(Cinemachine.CinemachineClearShot)); // the lab, with its cameras' clear shot
            lab.locConfig = Resources.Load<LocConfig>("DatabaseLC/LC_lab");
            lab.upperScreen.sharedMaterial = lab.matrixMat;
            lab.armChair.pupitreType = PupitreType.supercalculateur; // the chair of the supercomputer's console
            lab.armChair.UUID = "armChair_lab"; // its id in the scene, which a save names the player's chair by
            var labBox = new GameObject("BBOX_lab", typeof(BoxCollider));
            labBox.transform.SetParent(lab.transform);
            labBox.GetComponent<BoxCollider>().size = new Vector3(20f, 6f, 20f); // the lab, where the player starts
            var labMark = new GameObject("obj_lab"); // the lab's place mark
            labMark.transform.SetParent(lab.transform);
            labMark.AddComponent<IFSCL.RealWorld.RealObjectif>().location = LocationProperty.lab;
            var box = labBox.AddComponent<IFSCL.RealWorld.LocationBoundingBox>();
            box.location = LocationProperty.lab;
            box.baseCollider = labBox.GetComponent<BoxCollider>();
            lab.gameObject.SetActive(true);
            var room = Part<SupercalculateurLocManager>("SupercalculateurLocManager", false, typeof(Cinemachine.CinemachineClearShot)); // and the supercomputer's room
            room.locConfig = Resources.Load<LocConfig>("DatabaseLC/LC_superc");
            Painted(room.supercalculateur.gameObject);
            Painted(room.floor);
            room.transform.position = new Vector3(0f, -40f, 0f); // below the lab, with its box and place mark
            var roomBox = new GameObject("BBOX_superc", typeof(BoxCollider));
            roomBox.transform.SetParent(room.transform, false);
            roomBox.GetComponent<BoxCollider>().size = new Vector3(20f, 6f, 20f);
            var roomMark = new GameObject("obj_superc"); // the room's place mark
            roomMark.transform.SetParent(room.transform, false);
            roomMark.AddComponent<IFSCL.RealWorld.RealObjectif>().location = LocationProperty.superc;
            var roomBounds = roomBox.AddComponent<IFSCL.RealWorld.LocationBoundingBox>();
            roomBounds.location = LocationProperty.superc;
            roomBounds.baseCollider = roomBox.GetComponent<BoxCollider>();
            room.gameObject.SetActive(true);
            // The elevator's location (inside its car, a trigger box).
            var inside = Part<ElevatorLocManager>("ElevatorLocManager", false, typeof(Cinemachine.CinemachineClearShot));
            inside.locConfig = Resources.Load<LocConfig>("DatabaseLC/LC_closedElevator");
            inside.insideTrigger = inside.gameObject.AddComponent<BoxCollider>();
            inside.transform.position = new Vector3(0f, -100f, 0f);
            inside.gameObject.SetActive(true);
            foreach (string name in new[] { "Holo3D_lab", "Holo3D_transporter" }) Part<IFSCL.RealWorld.Holo3D>(name);
            // The stage with the factory's elevator: its car, four stops and the shaft's bottom, a factory door a stop.
            var stage = Part<RealWorldStage>("RealWorld", false);
            Elevator3D elevator = stage.elevator3D;
            for (int i = 0; i < 5; i++)
            {
                var stop = new GameObject("height" + i);
                stop.transform.SetParent(elevator.transform);
                stop.transform.localPosition = new Vector3(0f, -10f * i, 0f);
                elevator.elevatorHeights.Add(stop.transform);
                if (i < 4) stage.factoryDoorsList.Add(Part<FactoryDoorController>("factoryDoor" + i));
            }
            stage.gameObject.SetActive(true);
            // The player, with its first-person camera, its name tag facing the camera, and its model's container, whose
            // models are the engine's skinned prefabs (a character's model falls back on the template's).
            var player = Part<RealPlayerParametersV2>("RealPlayer", false, typeof(Rigidbody), typeof(UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter), typeof(RotateToFpsCam));
            player.gameObject.AddComponent<CapsuleCollider>().enabled = false;
            player.feedback.AddComponent<LanvoVo.FaceCam>();
            player.feedback.AddComponent<LanvoVo.ScaleDistance>();
            new GameObject("vcam_FPS", typeof(Cinemachine.CinemachineVirtualCamera), typeof(MouseLookFPS)).transform.SetParent(player.transform);
            player.model3d_Container.useSkinned = true;
            var model = EngineLoop.CreatePrefab("_template");
            new GameObject("body", typeof(SkinnedMeshRenderer)).transform.SetParent(model.transform);
            model.AddComponent<Animator>();
            UnityEngine.AddressableAssets.Addressables.AssetDatabase["Assets/AddressableAssets/SkinnedMeshPrefabs/_template.prefab"] = model;
            player.gameObject.SetActive(true);
            Part<CameraBrain>("CameraBrain");
            // The ambiance: its reference lights (one a light preset, each with its base intensity) and the skyboxes.
            var ambiance = Part<AmbianceManager>("AmbianceManager", false);
            for (int i = 0; i < 8; i++) ambiance.dLightRef.Add(Part<Light>("dLight" + i, true, typeof(BaseIntensity)));
            ambiance.sfxAtmosphere.gameObject.AddComponent<AudioSource>();
            ambiance.skyboxData = ScriptableObject.CreateInstance<SkyboxData>();
            foreach (string sky in new[] { "dawn", "dusk", "mornAftern_Clear", "mornAftern_Rain", "mornAftern_Snow", "night", "red" })
                ambiance.skyboxData.dico[new Material(Shader.Find("Skybox/Procedural")) { name = "Skybox_" + sky }] = 1f;
            ambiance.gameObject.SetActive(true);
        }
    }
}
