/*
 * Skid commands and cutscene playback are exercised by building, by hand, just enough of the game
 * scene for each test. The constructor clears the cutscene statics and marks scene init as ended.
 * Dispose restores that flag and nulls the singletons the helpers set, so no test sees another's
 * scene. Skid tests start a Custom game, then type terminal commands through
 * CommandsClassic.ClavierCMD. Cutscene tests assemble a timeline and a container, play it through
 * CutsceneManager, and step frames with EngineLoop.RunUntil, each wait capped at a frame count.
 * The state is then checked after the markers fire and after the cutscene ends.
 */
using System.Collections.Generic;
using System.Reflection;
using IFSCL;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Xunit;

namespace Game.Tests
{
    // The skid driven through its console commands (SkidbladnirCMD through the terminal's dispatch,
    // Skidbladnir, PrgSkidControl), and a cutscene played through CutsceneManager (SetAndPlayCutscene / PlayCutscene),
    // its timeline markers reaching the container (a MegaReceiver) and the game's state once it ends.
    public class SkidCutsceneTests : GameSceneTestBase
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the flag's value
        /// from before the constructor forces it to true, and Dispose puts it back.
        /// </summary>
        readonly bool initEndBefore = GameScene.initEnd;

        /// <summary>
        /// Runs before every test: the cutscene manager and container statics are reset and their
        /// player and current container cleared, so a playback left by an earlier test cannot leak
        /// in.
        /// </summary>
        public SkidCutsceneTests()
        {
            CutsceneContainer.RAZ_FromRestart();
            CutsceneManager.RAZ_FromRestart();
            CutsceneManager.cutscenePlayer = null;
            CutsceneManager._CONTAINER = null;
            GameScene.initEnd = true;
        }

        // The scene's singletons and lists set here are cleared, so other tests start without them.
        public override void Dispose()
        {
            // The base teardown runs first, then this class's statics are cleared.
            base.Dispose();
            GameScene.initEnd = initEndBefore;
            ProgramsF.allPrgLoaded = ProgramsBridge.allPrgLoaded = false; // the programs' load state that CreateAll sets, as a restart resets it
            CutsceneContainer.RAZ_FromRestart();
            CutsceneManager.RAZ_FromRestart();
            CutsceneManager.cutscenePlayer = null;
            CutsceneManager._CONTAINER = null;
            IFSCL.Displayable.RAZ_All();
            RealWorldCanvas.instance = null;
            RealWorldStage.instance = null;
            CameraBrain.instance = null;
            IFSCL.LayerMaskParameterList.instance = null;
            global::CursorData.instance = null;
            GameSceneData.instance = null;
            SkidPanelManager.instance = null;
            Pupitre.ClearLikeDomainReload();
            ProgramsF.RazAllPrg_FromRestart();
            EngineLoop.Reset();
        }

        // The scene's real-world canvas: each part it names (overlays, notifiers, pointer, and their own parts) made
        // as an object of its type under it; the canvas object stays inactive as a loaded, not yet shown, interface.
        static void RealWorldCanvasOfScene()
        {
            var go = new GameObject("RealWorldCanvas");
            go.SetActive(false);
            var canvas = go.AddComponent<RealWorldCanvas>();
            Parts(canvas, 2);
            RealWorldCanvas.instance = canvas;
        }

        /// <summary>
        /// Fills, by reflection, each Component or GameObject field of the owner that holds no live
        /// object with a new inactive child object of that field's type; fields already holding a
        /// live object are kept. With depth 2, the owner's fields are filled, then the fields of
        /// each new component, and it stops there; depth 1 fills only the owner's own fields.
        /// </summary>
        static void Parts(Component owner, int depth)
        {
            foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                bool isPart = typeof(Component).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(GameObject);
                // Abstract field types are skipped because AddComponent cannot create them.
                // Unity's overloaded != treats a destroyed object as null, so a field holding a
                // destroyed object is refilled too.
                if (!isPart || f.FieldType.IsAbstract || f.GetValue(owner) is Object o && o != null)
                {
                    continue;
                }
                var part = new GameObject(f.Name);
                // Inactive before any component is added, so the new parts' Awake and OnEnable do
                // not run while the scene is still half built.
                part.SetActive(false);
                part.transform.SetParent(owner.transform);
                // A GameObject field takes the child itself, and there is nothing under it to
                // recurse into.
                if (f.FieldType == typeof(GameObject))
                {
                    f.SetValue(owner, part);
                    continue;
                }
                Component c = part.AddComponent(f.FieldType);
                f.SetValue(owner, c);
                if (depth > 1)
                {
                    Parts(c, depth - 1);
                }
            }
        }

        /// <summary>
        /// Builds the sound bank with its data asset and all five audio sources while inactive,
        /// then activates it so its startup finds them set; later code reads it back through
        /// BanqueSonore.instance.
        /// </summary>
        static void SoundBank()
        {
            var go = new GameObject("BanqueSonore");
            go.SetActive(false);
            var bank = go.AddComponent<BanqueSonore>();
            bank.data = ScriptableObject.CreateInstance<BanqueSonoreData>();
            bank.sourceBruitagesMenu = go.AddComponent<AudioSource>();
            bank.sourceBruitagesInterface = go.AddComponent<AudioSource>();
            bank.sourceMusic_Safe = go.AddComponent<AudioSource>();
            bank.sourceMusicJingle = go.AddComponent<AudioSource>();
            bank.sourceCutscene = go.AddComponent<AudioSource>();
            go.SetActive(true);
        }

        // The skid in the virtual world of a new Custom game started with it (VirtualWorldScene), the player having picked
        // the given startup options: created, powered, its guide in the sea; its instrument panels as the scene holds them;
        // the player at the supercomputer.
        static Skidbladnir SkidAtTheSupercomputer(System.Action<GameScene> alsoHeld = null, params (IFSCL.GameOptionName, int)[] picks)
        {
            EngineLoop.LoadSceneNow("GameScene"); // the scene the engine loads, which the test's objects are in
            // The instrument panels stay inactive; Parts fills their text and other fields two
            // levels deep, so the skid's commands have a heading text to write into.
            var panelsGo = new GameObject("SkidPanels");
            panelsGo.SetActive(false);
            SkidPanelManager panels = panelsGo.AddComponent<SkidPanelManager>();
            Parts(panels, 2);
            // The heading and the second text object each get a CanvasGroup next to their text
            // component.
            panels.capTXT.gameObject.AddComponent<CanvasGroup>();
            panels.crdTXT.gameObject.AddComponent<CanvasGroup>();
            SkidPanelManager.instance = panels;
            // The modules' names: the shipped string values (label "valString"), loaded as the preload loads them.
            GameSceneObjects.Preload(StringValue.Task_LOAD);

            // alsoHeld and picks go straight to the game start, so callers can add scene objects
            // and startup options; the Same check ensures the game's global skid is the one
            // returned.
            Skidbladnir skid = GameSceneStartTests.StartedCustomGame(alsoHeld, picks).skid;
            Assert.Same(skid, VarG.skidbladnir);
            var guideGo = new GameObject("SkidGuide");
            guideGo.SetActive(false);
            // The guide and its battle profile are set by hand and left inactive.
            skid.linkedLGuide = guideGo.AddComponent<LyokoGuide>();
            skid.linkedLGuide.battleProfile = guideGo.AddComponent<BattleProfile>();
            // Created status and received power are set directly rather than reached through the
            // game's build and power sequence.
            skid.SetStatus(VirtualBuildStatus.created);
            skid.rawPowerState = RawPowerState.PowerReceived;
            return skid;
        }

        /// <summary>
        /// A marker asset at the given time in seconds along the timeline.
        /// </summary>
        static T Marker<T>(double time) where T : Marker
        {
            T marker = ScriptableObject.CreateInstance<T>();
            marker.time = time;
            return marker;
        }

        // A timeline asset holding one marker track with the given markers.
        static TimelineAsset Timeline(string name, params Marker[] markers)
        {
            var track = ScriptableObject.CreateInstance<MarkerTrack>();
            // The markers are written into the track's private list, and the track into the
            // timeline's private marker-track field, so the timeline carries them when played.
            typeof(TrackAsset).GetField("m_Markers", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(track, new List<Marker>(markers));
            var timeline = ScriptableObject.CreateInstance<TimelineAsset>();
            timeline.name = name;
            typeof(TimelineAsset).GetField("m_MarkerTrack", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(timeline, track);
            return timeline;
        }

        // The scene's cutscene player (found by name) and a container whose director holds the timeline.
        static CutsceneContainer Scene(TimelineAsset timeline, params EventResultAction[] onComplete)
        {
            // The singletons a cutscene touches are created first: the real-world canvas, cursors,
            // popup manager, scene data, a third-person camera, and the sound bank. Then comes the
            // player, whose info text must exist.
            RealWorldCanvasOfScene();
            global::CursorData.PRE_LOAD(); // the shipped cursor set (BDD/CursorData_DB)
            new GameObject("PopupManager").AddComponent<PopupManager>();
            GameSceneData.instance = ScriptableObject.CreateInstance<GameSceneData>();
            var brain = new GameObject("CameraBrain");
            brain.SetActive(false);
            CameraBrain.instance = brain.AddComponent<CameraBrain>();
            CameraBrain.instance.realCameraType = RealCameraType.tps;
            CameraBrain.instance.cam = brain.AddComponent<Camera>();
            SoundBank();
            var playerGo = new GameObject("CutscenePlayer");
            var player = playerGo.AddComponent<CutscenePlayer>();
            player.infoCutsceneTXT = new GameObject("Info").AddComponent<TextMeshProUGUI>();

            var go = new GameObject("CT_Test");
            // The container's object is built inactive and all its fields are set before
            // activation, so its startup sees a complete container.
            go.SetActive(false);
            var director = go.AddComponent<PlayableDirector>();
            // With play on awake off, the timeline starts only when CutsceneManager plays it, not
            // as soon as the object activates.
            director.playOnAwake = false;
            director.playableAsset = timeline;
            var container = go.AddComponent<CutsceneContainer>();
            container.linkedDirector = director;
            // No start events; the end events are those the caller passes; and NONE leaves the
            // desk panel as it is when the cutscene ends.
            container.onStartEvents = new EventResultAction[0];
            container.onCompleteEvents = onComplete;
            container.repopOnPupitre = PupitreType.NONE;
            go.SetActive(true);
            // One frame is stepped after activation, so the container's startup has run before a
            // test plays anything.
            EngineLoop.Frame();
            return container;
        }

        [Fact]
        public void TheSkidIsSteeredByCommandOnlyWithAPilotAboard()
        {
            Skidbladnir skid = SkidAtTheSupercomputer();
            LyokoGuerrier pilot = VarG.yumi; // the game's own Yumi
            try
            {
                // Nobody aboard: the heading order is refused and the heading stays.
                Assert.True(CommandsClassic.ClavierCMD("skid.cap.120"));
                Assert.NotEqual(120f, skid.capRotationTarget.y);

                skid.SetSeaDriver(pilot);
                Assert.True(skid.IsThereDriver());
                Assert.True(CommandsClassic.ClavierCMD("skid.cap.120"));
                Assert.Equal(120f, skid.capRotationTarget.y);
                // With a pilot set, the heading target and the panel text both take the ordered
                // value.
                Assert.Equal("120°", SkidPanelManager.instance.capTXT.text);

                skid.SetSeaDriver(null);
                Assert.False(skid.IsThereDriver());
                // Once the driver is removed, the new 45 is refused and the heading keeps the 120
                // set earlier.
                Assert.True(CommandsClassic.ClavierCMD("skid.cap.45"));
                Assert.Equal(120f, skid.capRotationTarget.y);
            }
            finally
            {
                // Empties StringValue's private static list that the preload filled, so later
                // tests start without the loaded strings.
                typeof(StringValue).GetField("liste", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new List<StringValue>());
            }
        }

        // The transfer program: "sktrans" opens it with the skid docked (in boarding mode, its pilot
        // buttons set from the skid's driver), "sktrans.dbq"/"sktrans.ebq" set its mode, and a warrior's name
        // selects then deselects him for leaving the skid.
        [Fact]
        public void TheTransferModeAndSelectionAreSetBySktransCommands()
        {
            // The scene's four navskids.
            var navskids = new Navskid[4];
            // The navskids are created inside the callback, during the game's start, so the game
            // can pick them up; their names come out as navskidP, navskidR, navskidY and navskidS.
            Skidbladnir skid = SkidAtTheSupercomputer(_ =>
            {
                for (int i = 0; i < 4; i++)
                {
                    navskids[i] = new GameObject("navskid" + "PRYS"[i]).AddComponent<Navskid>();
                    navskids[i].nom = navskids[i].name;
                }
            }, (IFSCL.GameOptionName.ulrichOnStartup, 1));
            // The game's four navskid globals hold the created objects, in P, R, Y, S order.
            Assert.Equal(navskids, new[] { VarG.navskidP, VarG.navskidR, VarG.navskidY, VarG.navskidS });
            // Docked in the garage, so the transfer program opens in boarding mode.
            skid.dockedType = SeaVehicleDockType.garageSkid;
            skid.linkedLGuide.carthageProfile = skid.linkedLGuide.gameObject.AddComponent<CarthageProfile>();
            // The boarding and garage 3D views each get a model; their static instances are nulled
            // in the finally block.
            new GameObject("Embarquement3D").AddComponent<IFSCL.AbstractWorld.Embarquement3D>().garageSkidModel = new GameObject("Model");
            new GameObject("GarageSkid3D").AddComponent<IFSCL.AbstractWorld.GarageSkid3D>().garageSkidModel = new GameObject("Model");
            var trans = ProgramsF.GetA_SC<PrgSkidTrans>();
            trans.installed = true;
            // Each AudioClip field of the bank's data gets an empty named clip, so sounds the
            // program plays have a clip to use.
            foreach (FieldInfo clip in typeof(BanqueSonoreData).GetFields())
            {
                if (clip.FieldType == typeof(AudioClip))
                    clip.SetValue(BanqueSonore.instance.data, new AudioClip { name = clip.Name });
            }
            // The program's first pilot button, reached through its graph.
            BtnSkidLw button = ((FSkidTransPrefab)trans.GetGraph()).btnSkidLw[0];
            LyokoGuerrier pilot = VarG.ulrich; // known and in play, as the player picked
            bool startedBefore = MissionManager.started;
            // A mission counts as started for the commands; the earlier value is restored
            // afterwards.
            MissionManager.started = true;
            try
            {
                skid.SetSeaDriver(pilot);
                Assert.True(CommandsClassic.ClavierCMD("sktrans"));
                // Up to 120 frames are allowed for the program to finish opening.
                Assert.True(EngineLoop.RunUntil(() => trans.IsOpen(true), 120));
                Assert.Equal(SkidTransMode.embarquement, trans.skidTransMode);
                Assert.Same(pilot, button.lgREF);

                Assert.True(CommandsClassic.ClavierCMD("sktrans.dbq"));
                Assert.Equal(SkidTransMode.debarquement, trans.skidTransMode);
                // The first use of the name adds the pilot to the leaving selection; the second
                // removes him again.
                Assert.True(CommandsClassic.ClavierCMD("sktrans.ulrich"));
                Assert.Equal(new[] { pilot }, trans.dbqSelection);
                Assert.True(CommandsClassic.ClavierCMD("sktrans.ulrich"));
                Assert.Empty(trans.dbqSelection);

                Assert.True(CommandsClassic.ClavierCMD("sktrans.ebq"));
                Assert.Equal(SkidTransMode.embarquement, trans.skidTransMode);
            }
            finally
            {
                MissionManager.started = startedBefore;
                IFSCL.AbstractWorld.Embarquement3D.Instance = null;
                IFSCL.AbstractWorld.GarageSkid3D.Instance = null;
                typeof(StringValue).GetField("liste", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new List<StringValue>());
            }
        }

        [Fact]
        public void ACutscenePlaysItsMarkersIntoTheContainerAndRestoresTheGameWhenItEnds()
        {
            var realWorld = new GameObject("RealWorld");
            // The real-world stage and its exterior parts start inactive, so the ShowExtFactory
            // marker's effect can be seen.
            realWorld.SetActive(false);
            var stage = realWorld.AddComponent<RealWorldStage>();
            stage.exteriorElements = new GameObject("Exterior");
            stage.exteriorElements.SetActive(false);
            stage.factoryExtFront = new GameObject("FactoryFront");
            stage.factoryExtFront.SetActive(false);
            RealWorldStage.instance = stage;
            IFSCL.LayerMaskParameterList.instance = ScriptableObject.CreateInstance<IFSCL.LayerMaskParameterList>();
            // Layer 9 as a mask, 1 << 9 = 512, which the camera is expected to take when the
            // factory exterior is shown.
            IFSCL.LayerMaskParameterList.instance.factoryExtCullingMask = 1 << 9;

            var door = new GameObject("Door");
            door.SetActive(false);
            var shown = door.AddComponent<IFSCL.Displayable>();
            shown.container = new GameObject("DoorContainer");
            shown.UUID = "door";
            door.SetActive(true);
            // The displayable's container is still hidden after activation; the end event is what
            // must show it.
            Assert.False(shown.container.activeSelf);
            var onEnd = new EventResultAction { resultType = EventResult.showDisplayable, displayable = shown };

            // Markers at 0.1 s (show exterior), 0.3 s (fade out, the end) and 5.0 s, the last on
            // the timeline.
            var marker = Marker<CommonMarker>(0.1);
            marker.eventType = CommonMarkerEvent.ShowExtFactory;
            var end = Marker<CommonMarker>(0.3);
            end.eventType = CommonMarkerEvent.FadeOut;
            var later = Marker<CommonMarker>(5.0);
            later.eventType = CommonMarkerEvent.FadeMusicOut;
            TimelineAsset timeline = Timeline("CT_Test", marker, end, later);
            CutsceneContainer container = Scene(timeline, onEnd);

            // A timeline that no container of the scene holds is not played.
            CutsceneManager.PlayCutscene(Timeline("CT_Unknown"), DirectorWrapMode.None, true);
            Assert.Null(CutsceneManager._CONTAINER);

            bool started = false;
            // The callback fires once playback has started; up to 60 frames are allowed for that.
            CutsceneManager.SetAndPlayCutscene(timeline, DirectorWrapMode.None, true, container, false, () => started = true);
            Assert.True(EngineLoop.RunUntil(() => started, 60));
            Assert.True(CutsceneManager.IsPlayingCutscene());
            Assert.Same(container, CutsceneManager._CONTAINER);
            // Right after start, 0.1 s has not been reached, so the exterior and the door are
            // still hidden.
            Assert.False(stage.exteriorElements.activeSelf);
            Assert.False(shown.container.activeSelf);

            // The 0.1 s marker shows the exterior and the factory front, and sets the camera's
            // culling mask to 512, while the cutscene still plays.
            Assert.True(EngineLoop.RunUntil(() => stage.exteriorElements.activeSelf, 60));
            Assert.True(stage.factoryExtFront.activeSelf);
            Assert.Equal(1 << 9, CameraBrain.instance.cam.cullingMask);
            Assert.True(CutsceneManager.IsPlayingCutscene());

            // The end marker stops it long before the timeline's last marker (5 s).
            Assert.True(EngineLoop.RunUntil(() => !CutsceneManager.IsPlayingCutscene(), 60));
            // At the end the current container is cleared, and the container's end event has shown
            // the door.
            Assert.Null(CutsceneManager._CONTAINER);
            Assert.True(shown.container.activeSelf);
        }

        // A class subtitle clip whose exchange is left unassigned: the banner the scene's class subtitle manager holds
        // is recycled, and the cutscene plays on to its end marker without an error.
        [Fact]
        public void AClassSubtitleClipWithNoExchangeLeavesTheCutscenePlayingToItsEnd()
        {
            var end = Marker<CommonMarker>(0.3);
            end.eventType = CommonMarkerEvent.FadeOut;
            TimelineAsset timeline = Timeline("CT_ClassSubtitle", end);
            var track = ScriptableObject.CreateInstance<ClassExchangeSwitcherTrack>();
            // A 1 s class-exchange clip from 0 with no exchange set; the 0.3 s end marker stops
            // playback before the clip finishes.
            var clip = new TimelineClip { start = 0d, duration = 1d, asset = ScriptableObject.CreateInstance<ClassExchangeSwitcherClip>() };
            typeof(TrackAsset).GetField("m_Clips", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(track, new List<TimelineClip> { clip });
            typeof(TimelineAsset).GetField("m_Tracks", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(timeline, new List<TrackAsset> { track });

            var bannerGo = new GameObject("ClassSubtitleBanner");
            bannerGo.AddComponent<RectTransform>();
            var banner = bannerGo.AddComponent<ClassSubtitleBanner>();
            // Parts at depth 1 gives the banner its text field and other direct parts, nothing
            // deeper.
            Parts(banner, 1);
            new GameObject("ClassSubtitleManager").AddComponent<ClassSubtitleManager>().classSubtitleBannerOnLoad = banner;
            CutsceneContainer container = Scene(timeline);
            var errors = new List<string>();
            // Collects only exceptions logged during playback; the handler is removed in the
            // finally block, even if a wait fails.
            Application.LogCallback keep = (text, stack, type) =>
            {
                if (type == LogType.Exception)
                    errors.Add(text);
            };
            Application.logMessageReceived += keep;
            try
            {
                bool started = false;
                CutsceneManager.SetAndPlayCutscene(timeline, DirectorWrapMode.None, true, container, false, () => started = true);
                Assert.True(EngineLoop.RunUntil(() => started, 60));
                Assert.True(EngineLoop.RunUntil(() => !CutsceneManager.IsPlayingCutscene(), 60));
            }
            finally
            {
                Application.logMessageReceived -= keep;
                // Clears the static banner and latest exchange that the clip's playback may have
                // set, so later tests start without them.
                ClassSubtitleManager.classSubtitleBanner = null;
                ClassExchangeSwitcherBehaviour.ClearLatestClassExchange();
            }
            Assert.Empty(errors);
            Assert.Null(CutsceneManager._CONTAINER);
            // After the cutscene the banner object is inactive and its text is empty.
            Assert.False(bannerGo.activeSelf);
            Assert.Equal("", banner.textfield.text);
        }

        [Fact]
        public void ACutsceneWhoseVirtualComTrackFindsNoVirtualComStillPlaysAndEnds()
        {
            // The end marker at 0.1 s stops playback while the 0.5 s control clip is still
            // running.
            var end = Marker<CommonMarker>(0.1);
            end.eventType = CommonMarkerEvent.FadeOut;
            TimelineAsset timeline = Timeline("CT_VirtualCom", end);
            // The timeline's control track that drives the virtual com, with one clip; the scene holds no virtual com.
            var track = ScriptableObject.CreateInstance<ControlTrack>();
            // The track and clip are named after the virtual com, and the control asset has no
            // source object set.
            track.name = "VirtualCom3D";
            var clip = new TimelineClip { start = 0d, duration = 0.5, displayName = "VirtualCom3D", asset = ScriptableObject.CreateInstance<ControlPlayableAsset>() };
            typeof(TrackAsset).GetField("m_Clips", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(track, new List<TimelineClip> { clip });
            typeof(TimelineAsset).GetField("m_Tracks", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(timeline, new List<TrackAsset> { track });
            CutsceneContainer container = Scene(timeline);

            bool started = false;
            CutsceneManager.SetAndPlayCutscene(timeline, DirectorWrapMode.None, true, container, false, () => started = true);
            Assert.True(EngineLoop.RunUntil(() => started, 60));
            Assert.True(EngineLoop.RunUntil(() => !CutsceneManager.IsPlayingCutscene(), 60));
            // Playback still ends and releases the container.
            Assert.Null(CutsceneManager._CONTAINER);
        }

        // A cutscene's synthe caption track with two clips: while the first plays, the caption's frame (which reveals
        // its text) follows that clip's time, not that of the later clip, which has not started yet.
        [Fact]
        public void ASynthesCaptionFollowsTheClipThatPlays()
        {
            // Two clips, 0 to 1 s and 2 to 3 s; this timeline has no markers, so the test never
            // waits for an end.
            var track = ScriptableObject.CreateInstance<IFSCL.Cutscenes.SyntheControlTrack>();
            typeof(TrackAsset).GetField("m_Clips", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(track, new List<TimelineClip>
            {
                new TimelineClip { start = 0, duration = 1, asset = ScriptableObject.CreateInstance<SyntheControlClip>() },
                new TimelineClip { start = 2, duration = 1, asset = ScriptableObject.CreateInstance<SyntheControlClip>() },
            });
            TimelineAsset timeline = Timeline("CT_Test");
            typeof(TimelineAsset).GetField("m_Tracks", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(timeline, new List<TrackAsset> { track });
            CutsceneContainer container = Scene(timeline);
            // The scene's caption, bound to the track in the container's director; its lines have no translated text.
            var synthe = GameSceneObjects.Filled<CutsceneSynthe>("Synthe");
            // Both translation lines are blanked.
            synthe.directTranslation.content = synthe.directTranslation2.content = "";
            // The caption is bound to the track on the container's director, so the track's clips
            // drive it.
            container.linkedDirector.SetGenericBinding(track, synthe);

            bool started = false;
            CutsceneManager.SetAndPlayCutscene(timeline, DirectorWrapMode.None, true, container, false, () => started = true);
            // Frames run until playback has started and the director is at least 0.5 s in, inside
            // the first clip, with up to 120 frames allowed.
            Assert.True(EngineLoop.RunUntil(() => started && container.linkedDirector.time >= 0.5, 120));
            Assert.Equal(1f, synthe.canvasGroup.alpha);
            // The frame equals the director time rounded up to hundredths: at 0.513 s, ceil(51.3)
            // = 52, giving 0.52.
            Assert.Equal(Mathf.CeilToInt((float)container.linkedDirector.time * 100) / 100f, synthe.currentFrame);
        }
    }
}
