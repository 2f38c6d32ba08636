/*
 * Runs the game's program layer inside the emulated engine loop and checks how it behaves. Each
 * test first registers the window prefabs that its programs will load in
 * Addressables.AssetDatabase. Scene then builds the sound bank, the scene data and the
 * supercomputer console, and lets ProgramsF.CreateAll run on a frame. The tests drive programs
 * through ExecuteOrClose, terminal commands passed to CommandsClassic.ClavierCMD, or direct calls,
 * and step EngineLoop frames so that opening, closing and page loading can finish. Program state,
 * procedures and singletons are static, so the constructor and Dispose reset them around every
 * test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.Programs.Helpers;
using IFSCL.Programs.Web;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // Programs created by ProgramsF.CreateAll, their windows opened and
    // closed, terminal commands taken by the Programs folder's handlers, the web browser's pages,
    // PrgTransition.Virtualiser.
    public class ProgramsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test and
        /// drops frames, consoles and programs that earlier tests left behind.
        /// </summary>
        public ProgramsTests()
        {
            EngineLoop.Reset();
            Pupitre.ClearLikeDomainReload();
            ProgramsF.RazAllPrg_FromRestart();
        }

        /// <summary>
        /// Clears every static that Scene and the tests fill (load flags, program registries,
        /// consoles, procedures, scanners, scene singletons) so that the next test starts from
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            ProgramsF.allPrgLoaded = ProgramsBridge.allPrgLoaded = false; // the programs' load state that CreateAll sets, as a restart resets it
            ProgramsF.RazAllPrg_FromRestart();
            Pupitre.ClearLikeDomainReload();
            // Procedures are static and can still be active after a test, such as the transition
            // that the virtualisation test initialises, so both are switched off here.
            GestionnaireProcedures.elevatorlock.DesactiverFromGestionnaire();
            GestionnaireProcedures.transition.DesactiverFromGestionnaire();
            Scanner.liste.Clear();
            GameScene.gVirtData = null;
            BanqueSonore.instance = null;
            GameSceneData.instance = null;
            StoryConstantList.listeLoaded = null;
            Elevator3D.Instance = null;
            EngineLoop.Reset();
        }

        // The supercomputer's console as the game scene holds it.
        private static PupitreSc MakeConsole()
        {
            // The object stays inactive while every serialized reference below is assigned, so
            // PupitreSc's wake-up code runs only at SetActive(true), when nothing it reads is
            // unset.
            var go = new GameObject("Pupitre_SC", typeof(GraphicRaycaster));
            go.SetActive(false);
            var p = go.AddComponent<PupitreSc>();
            p.infos = ScriptableObject.CreateInstance<PupitreInfos>();
            p.infos.osTarget = OSTarget.SC;
            p.infos.pType = PupitreType.SC;
            var bg = new GameObject("Background").AddComponent<IFSCL.OsBackground>();
            bg.barres = new GameObject("Bars");
            p.background = bg;
            p.shutdownOverlay = new GameObject("Overlay").AddComponent<Image>();
            p.windowContainer = new GameObject("Windows", typeof(RectTransform));
            p.canvas = new GameObject("Canvas", typeof(RectTransform), typeof(CanvasScaler)).AddComponent<Canvas>();
            p.rtCam = new GameObject("RtCam").AddComponent<Camera>();
            p.outscreenOutline = new GameObject("Outline").AddComponent<Image>();
            p.filtreRebootMainScreen = new GameObject("RebootFilter").AddComponent<Image>();
            p.filtreRebootSideScreens = new GameObject("RebootFilterSide").AddComponent<Image>();
            go.SetActive(true);
            return p;
        }

        // Fills a prefab's unset serialized parts (engine and text components, plain objects) with
        // child objects, as the prefab holds them.
        internal static void FillParts(Component owner, int gameDepth = 0)
        {
            // Only public instance fields are visited; fields that are not public are left as they
            // are.
            foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = f.FieldType;
                object v = f.GetValue(owner);
                // A component array gets an empty array when it is null, so code that walks it
                // sees zero items; an array that is already set is kept.
                if (t.IsArray && typeof(Component).IsAssignableFrom(t.GetElementType()))
                {
                    if (v == null) f.SetValue(owner, Array.CreateInstance(t.GetElementType(), 0));
                    continue;
                }
                // An engine object that is already assigned is kept, so values set by the prefab
                // or by an earlier call survive.
                if (v is UnityEngine.Object o && o != null) continue;
                // Lists are created only at gameDepth above 0, when the game's own parts are being
                // filled as well.
                if (gameDepth > 0 && v == null && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    f.SetValue(owner, Activator.CreateInstance(t));
                    continue;
                }
                // Types from UnityEngine namespaces or TMPro count as engine parts: they are
                // created but never recursed into.
                bool engine = t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace == "TMPro");
                // GameObject, Transform and RectTransform fields always get a part. A concrete
                // component gets one if it is an engine type, if gameDepth is above 0, or if it is
                // one of the three listed game types. Abstract types are skipped because
                // AddComponent cannot create them.
                if (t == typeof(GameObject) || t == typeof(Transform) || t == typeof(RectTransform)
                    || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && (engine || gameDepth > 0 || t == typeof(DragPanel) || t == typeof(KeyboardWindowInteract) || t == typeof(AutoCloseGauge))))
                {
                    // Each part is a child object named after its field, with a RectTransform so
                    // that UI layout code finds one.
                    var part = new GameObject(f.Name, typeof(RectTransform));
                    part.transform.SetParent(owner.transform, false);
                    // A GameObject field gets an Image on its part; a Transform field gets an
                    // Image and a Mask, and the field holds the part's transform.
                    if (t == typeof(GameObject)) { part.AddComponent<Image>(); f.SetValue(owner, part); }
                    else if (t == typeof(Transform) || t == typeof(RectTransform)) { part.AddComponent<Image>(); part.AddComponent<Mask>(); f.SetValue(owner, part.transform); }
                    else
                    {
                        Component c = part.AddComponent(t);
                        // Game components recurse one level shallower. At gameDepth 1, a game
                        // part's own game-typed fields are filled at depth 0, so only the three
                        // listed types are created under it; Math.Max keeps the depth from going
                        // below 0.
                        if (!engine) FillParts(c, Math.Max(0, gameDepth - 1));
                        f.SetValue(owner, c);
                    }
                }
            }
        }

        // The window prefabs as the engine's asset database (Addressables.AssetDatabase) holds them: the
        // frame (Fenetre with its parts) under the address that ProgramsF loads it by, and a program's
        // content (F*Prefab, its parts filled; with gameDepth, the game's own parts too) under the address
        // that Fenetre.initF computes from the program's class.
        internal static void HoldWindow<T>(Type program, int gameDepth = 0, Action<T> setup = null) where T : FContentPrefab
        {
            // Builds the frame prefab: a Fenetre with its parts filled, an OverCheck on the frame
            // itself as its border check, and IconesHautGauche on ihg with a Button on each of its
            // two buttons.
            var frame = EngineLoop.CreatePrefab("Fenetre");
            frame.AddComponent<RectTransform>();
            frame.AddComponent<AudioSource>();
            frame.AddComponent<UnityEngine.EventSystems.EventTrigger>();
            FillParts(frame.AddComponent<Fenetre>());
            // FillParts at depth 0 does not create OverCheck, so it is added here on the frame
            // object and assigned.
            frame.GetComponent<Fenetre>().borderOvercheck = frame.AddComponent<OverCheck>();
            // ihg exists only after FillParts has run above, which is why the corner icons are
            // added after it.
            var corner = frame.GetComponent<Fenetre>().ihg.AddComponent<IconesHautGauche>();
            FillParts(corner);
            corner.btn01.AddComponent<Button>();
            corner.btn02.AddComponent<Button>();
            // Each call rebuilds and registers the frame again, so the last frame held is the one
            // ProgramsF loads.
            UnityEngine.AddressableAssets.Addressables.AssetDatabase["Fenetre"] = frame;
            var go = EngineLoop.CreatePrefab(typeof(T).Name);
            go.AddComponent<RectTransform>();
            var content = go.AddComponent<T>();
            FillParts(content, gameDepth);
            // autoCloseGauge is always created by FillParts because it is one of the listed game
            // types; here it is linked back to its content.
            content.autoCloseGauge.link = content;
            // setup runs after the parts are filled, so it can use them (such as inputField) or
            // replace them.
            setup?.Invoke(content);
            UnityEngine.AddressableAssets.Addressables.AssetDatabase[ContentAddress(program)] = go;
        }

        // The address that Fenetre.initF computes from a program's class for its window's content.
        static string ContentAddress(Type program) => " INDEX not found" + program + "SkidFenleren_07";

        /// <summary>Whether the engine already holds the program's window content (a test's scene may hold its own).</summary>
        internal static bool HoldsWindow(Type program) => UnityEngine.AddressableAssets.Addressables.AssetDatabase.ContainsKey(ContentAddress(program));

        /// <summary>Every program's window (the frame, and the content that its program's graph is), as the engine holds them.</summary>
        internal static void HoldEveryWindow()
        {
            // HoldWindow is generic in the content type, which is known here only at run time, so
            // it is fetched by reflection and closed with MakeGenericMethod.
            MethodInfo hold = typeof(ProgramsTests).GetMethod(nameof(HoldWindow), BindingFlags.NonPublic | BindingFlags.Static);
            // Every concrete ProgramsF subclass in the game's assembly is visited.
            foreach (Type program in typeof(ProgramsF).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ProgramsF)) && !t.IsAbstract))
            {
                // Only programs with a public graph field of a concrete FContentPrefab subclass
                // are held; they use gameDepth 1 and no setup.
                FieldInfo graph = program.GetField("graph");
                if (graph != null && graph.FieldType.IsSubclassOf(typeof(FContentPrefab)) && !graph.FieldType.IsAbstract)
                    hold.MakeGenericMethod(graph.FieldType).Invoke(null, new object[] { program, 1, null });
            }
        }

        // ProgramsF.CreateAll, called in a frame as the game scene's Start calls it, and the frames that its windows take to load.
        internal static void CreateAllPrograms()
        {
            // CreateAll is queued for the next frame rather than called directly, and the ten
            // frames after it let it and its window loads run.
            EngineLoop.OnNextFrame(ProgramsF.CreateAll);
            Frames(10);
        }

        // The game scene's data: its sound bank, and the shipped scene data (its DB pool names the story constants list).
        private static void SceneData()
        {
            // A disabled 3D raycaster and a FenlerenCore are placed in the scene before the
            // programs are created.
            new GameObject("RtRaycaster").AddComponent<RTCam_3dRaycaster>().enabled = false;
            new GameObject("Fenleren").AddComponent<FenlerenCore>();
            // Cleared before the new bank wakes, so that no earlier test's bank is left as the
            // instance.
            BanqueSonore.instance = null;
            var bank = new GameObject("BanqueSonore", typeof(AudioSource));
            // Inactive until its data, source and window-opening clip are set, so that its wake-up
            // code sees them.
            bank.SetActive(false);
            var b = bank.AddComponent<BanqueSonore>();
            b.data = ScriptableObject.CreateInstance<BanqueSonoreData>();
            b.sourceBruitagesInterface = bank.GetComponent<AudioSource>();
            b.data.sonOuvertureFenetre = new AudioClip { name = "sonOuvertureFenetre" };
            bank.SetActive(true);
            // The shipped scene data is loaded by name through Resources.Load.
            GameSceneData.instance = Resources.Load<GameSceneData>("GameSceneData_DB");
            // Cleared so that the story constants list is not carried over from an earlier load.
            StoryConstantList.listeLoaded = null;
            IFSCL.ColorParameterList.PRE_LOAD();
            VarG.InitSavableData();
        }

        // The game scene as the programs need it: its data, the supercomputer's console (in use and
        // booted) with its terminal window, the scene's other objects, and every program created by ProgramsF.CreateAll.
        private FTerminalPrefab Scene(Action sceneObjects = null)
        {
            // The order matters: data, console, terminal window, the caller's scene objects, then
            // CreateAll. Programs are created last so that everything they look up already exists.
            SceneData();
            var sc = MakeConsole();
            // The terminal's input field is limited to 35 characters.
            HoldWindow<FTerminalPrefab>(typeof(PrgTerminal), 0, g => g.inputField.characterLimit = 35);
            sceneObjects?.Invoke();
            CreateAllPrograms();
            // The SC canvas is put in use and the console booted only once the programs exist.
            Pupitre.UseCanvas(PupitreType.SC);
            sc.OnBootCompleted();
            // The terminal program's graph is its window content; tests read its history text.
            return (FTerminalPrefab)ProgramsF.GetA_SC<PrgTerminal>().GetGraph();
        }

        /// <summary>
        /// 120 frames by default, the allowance that tests give a window to finish opening or
        /// closing.
        /// </summary>
        internal static void Frames(int n = 120)
        {
            for (int i = 0; i < n; i++) EngineLoop.Frame();
        }

        [Fact]
        public void AProgramWindowOpensOnlyWhenInstalledAndClosesAgain()
        {
            HoldWindow<FContentPrefab>(typeof(PrgSystemInfo));
            Scene();
            var info = ProgramsF.GetA_SC<PrgSystemInfo>();
            // The content's logicAction and the frame's programLink both point back to the program
            // that created them.
            Assert.Same(info, info.GetGraph().logicAction);
            Assert.Same(info, info.fGameObject.GetComponent<Fenetre>().programLink);

            // The program is not installed yet, so it stays closed even after frames have run.
            info.ExecuteOrClose();
            Frames(5);
            Assert.Equal(OpenCloseStatus.Closed, info.etat);

            info.installed = true;
            info.ExecuteOrClose();
            // The state becomes Opening at once, inside the call; Open is reached only after
            // frames.
            Assert.Equal(OpenCloseStatus.Opening, info.etat);
            Frames();
            Assert.Equal(OpenCloseStatus.Open, info.etat);
            Assert.True(info.fGameObject.activeSelf);
            Assert.Same(info, ProgramsF.latestWindowOpened);

            info.ExecuteOrClose();
            Frames();
            Assert.Equal(OpenCloseStatus.Closed, info.etat);
            Assert.False(info.fGameObject.activeSelf);

            // A window saved closed loads back closed, without being reopened.
            info.LoadPrgSave(new IFSCL.Save.PrgSubData(info), null);
            Assert.Equal(OpenCloseStatus.Closed, info.etat);
        }

        // A restart creates the programs afresh: the battles' registry then holds only the new battles, numbered from 0.
        [Fact]
        public void ARestartCreatesTheBattlesAfresh()
        {
            // A second CreateAll after RazAllPrg_FromRestart must give the same count. If the
            // registry kept the old battles, the count would double.
            Scene();
            int battles = PrgCombat.liste.Count;
            ProgramsF.RazAllPrg_FromRestart();
            CreateAllPrograms();
            Assert.Equal(battles, PrgCombat.liste.Count);
        }

        [Fact]
        public void TheWebCommandOpensTheBrowserAndALinkOpensItsPageOnceThePasswordIsCracked()
        {
            // The browser's content gets three skin colours and three pages: loading, home and
            // newsArchivesOrg, the last one appended.
            HoldWindow<FWebPrefab>(typeof(PrgWeb), 0, g =>
            {
                g.skinMainColor = new[] { Color.white, Color.green, Color.blue };
                g.loadingPage = Page<WebPageLoading>(g, WebPageType.loading);
                g.homePage = Page<WebPageHome>(g, WebPageType.home);
                Page<WebPage>(g, WebPageType.newsArchivesOrg);
            });
            Scene();
            var web = ProgramsF.GetA_SC<PrgWeb>();
            web.installed = true;
            var graph = (FWebPrefab)web.GetGraph();
            // Page appends each page, so the last page in webPages is the newsArchivesOrg page.
            WebPage news = graph.webPages.Last();
            // A link button that targets the news page from this browser.
            var link = new GameObject("Link").AddComponent<WebAccessButton>();
            link.fw = graph;
            link._wpt = WebPageType.newsArchivesOrg;

            // ClavierCMD returns true when the command is accepted.
            Assert.True(CommandsClassic.ClavierCMD("web"));
            Frames();
            Assert.Equal(OpenCloseStatus.Open, web.etat);
            Assert.Same(graph.homePage, graph.current);
            Assert.Equal("http://newURL.gouv/main", graph.urlTXT.text);

            // The link shows the password prompt and leaves the home page current; the page opens
            // only after OnCryptoCompleted.
            link.OnClick();
            Assert.True(graph.passwordPrompt.activeSelf);
            Assert.Same(graph.homePage, graph.current);
            web.OnCryptoCompleted();
            Frames();
            Assert.Same(news, graph.current);
            Assert.True(news.gameObject.activeSelf);
            // The address bar holds the article URL with the page's articleID, and the visit is
            // recorded first in the home page's last visited list, which enables the back button.
            Assert.Equal("http://newURL.gouv/article?op_id=[" + news.articleID + "]", graph.urlTXT.text);
            Assert.Equal(WebPageType.newsArchivesOrg, graph.homePage.lastVisited[0]);
            Assert.True(graph.prevBtn.interactable);
        }

        [Fact]
        public void SkidCommandsAreRefusedUntilTheSkidControlIsInstalled()
        {
            // PrgSkidControl starts uninstalled, so sktrans is refused (false) and its window
            // stays closed.
            Scene();
            var skTrans = ProgramsF.GetA_SC<PrgSkidTrans>();
            Assert.False(ProgramsF.GetA_SC<PrgSkidControl>().installed);

            Assert.False(CommandsClassic.ClavierCMD("sktrans"));
            Frames(5);
            Assert.Equal(OpenCloseStatus.Closed, skTrans.etat);
        }

        [Fact]
        public void VirtualisationIsRefusedUntilTheLinkAndVirtProceduresAreInitialised()
        {
            // notInit is built from the same words that the refusal message uses, so the history
            // can be searched for it.
            FTerminalPrefab terminal = Scene();
            var transition = ProgramsF.GetA_SC<PrgTransition>();
            string notInit = VarG.twoPoints + MSG.GetWord("procedure") + " " + MSG.GetWord("noinit");

            // With nothing initialised, the first refusal names the transition procedure.
            transition.Virtualiser();
            Assert.Contains(GestionnaireProcedures.transition.displayName + notInit, terminal.history.text);

            // Once transition is initialised, the refusal names the virt procedure instead and no
            // virtualisation starts.
            GestionnaireProcedures.transition.Initialiser(OSTarget.SC);
            transition.Virtualiser();
            Assert.Contains(GestionnaireProcedures.virt.displayName + notInit, terminal.history.text);
            Assert.False(PrgTransition.virtInProgress);
            // The transition is ended and given a frame so that it does not stay active.
            GestionnaireProcedures.transition.Terminer(false);
            Frames(1);
        }

        [Fact]
        public void TheElevatorCommandOpensItsProgramAndElevatorLabCallsTheLabFloor()
        {
            // The elevator content's arrow part gets an Animator.
            HoldWindow<FElevatorPrefab>(typeof(PrgElevator), 0, c => c.arrow.AddComponent<Animator>());
            Elevator3D cabin = null;
            // The callback runs inside Scene before CreateAll, so the elevator program finds the
            // cabin and the lock map when it is created.
            Scene(() =>
            {
                cabin = SceneObject<Elevator3D>();
                // An inactive shutter with an Animator is the lock map's only 2D door.
                var shutter = new GameObject("Shutter");
                shutter.SetActive(false);
                SceneObject<ElevatorLockMap2D>(map => map.doors2D = new List<Animator> { shutter.AddComponent<Animator>() });
            });
            var elevator = ProgramsF.GetA_SC<PrgElevator>();
            elevator.installed = true;

            Assert.True(CommandsClassic.ClavierCMD("elevator"));
            Frames();
            Assert.Equal(OpenCloseStatus.Open, elevator.etat);
            Assert.True(CommandsClassic.ClavierCMD("elevator.lab"));
            // elevator.lab calls level 1 on the cabin, and only once.
            Assert.Equal(new List<int> { 1 }, cabin.calledLevels);
        }

        // "portes" is the French word of "elevator.doors.open": the cabin's doors start opening.
        [Fact]
        public void ElevatorPortesOpenOpensTheCabinsDoors()
        {
            HoldWindow<FElevatorPrefab>(typeof(PrgElevator), 0, c => c.arrow.AddComponent<Animator>());
            Elevator3D cabin = null;
            Scene(() =>
            {
                // The cabin gets a FactoryDoorController as dc, whose status the test reads.
                cabin = SceneObject<Elevator3D>(ev => ev.dc = new GameObject("door").AddComponent<FactoryDoorController>());
                var shutter = new GameObject("Shutter");
                shutter.SetActive(false);
                SceneObject<ElevatorLockMap2D>(map => map.doors2D = new List<Animator> { shutter.AddComponent<Animator>() });
            });
            var elevator = ProgramsF.GetA_SC<PrgElevator>();
            elevator.installed = true;

            Assert.True(CommandsClassic.ClavierCMD("elevator"));
            Frames();
            Assert.True(CommandsClassic.ClavierCMD("elevator.portes.open"));
            // Any status other than Closed shows the doors have started opening.
            Assert.NotEqual(OpenCloseStatus.Closed, cabin.dc.currentStatus);
        }

        // A scene object: its serialized parts filled, then woken.
        private static T SceneObject<T>(Action<T> setup = null) where T : Component
        {
            // Inactive while its parts are filled and set up, so that its wake-up code sees them.
            var go = new GameObject(typeof(T).Name, typeof(RectTransform));
            go.SetActive(false);
            var c = go.AddComponent<T>();
            FillParts(c);
            setup?.Invoke(c);
            go.SetActive(true);
            return c;
        }

        /// <summary>
        /// Adds a page of the given type as a child of the browser content. FillParts has already
        /// given webPages an empty array, so Append has something to extend.
        /// </summary>
        private static T Page<T>(FWebPrefab graph, WebPageType type) where T : WebPage
        {
            var go = new GameObject(type.ToString(), typeof(RectTransform));
            go.transform.SetParent(graph.transform, false);
            var page = go.AddComponent<T>();
            page.wpType = type;
            FillParts(page);
            // The scrollbar created by FillParts is cleared, so the page has none.
            page.scrollbar = null;
            graph.webPages = graph.webPages.Append(page).ToArray();
            return page;
        }

        // A page opened again from the home page's last visited pages just after its first loading ended (while the
        // loading page still fades out) loads and shows.
        [Fact]
        public void APageReopenedFromTheHomePageJustAfterItsLoadingEndedLoadsAgain()
        {
            HoldWindow<FWebPrefab>(typeof(PrgWeb), 0, g =>
            {
                g.skinMainColor = new[] { Color.white, Color.green, Color.blue };
                g.loadingPage = Page<WebPageLoading>(g, WebPageType.loading);
                g.homePage = Page<WebPageHome>(g, WebPageType.home);
                g.homePage.main = g; // the home page's link to its browser window, as the prefab holds it
                Page<WebPage>(g, WebPageType.newsArchivesOrg);
            });
            Scene();
            var web = ProgramsF.GetA_SC<PrgWeb>();
            web.installed = true;
            var graph = (FWebPrefab)web.GetGraph();
            WebPage news = graph.webPages.Last();
            var link = new GameObject("Link").AddComponent<WebAccessButton>();
            link.fw = graph;
            link._wpt = WebPageType.newsArchivesOrg;
            // The first visit: open the browser, follow the link, crack the password, then go back
            // home.
            Assert.True(CommandsClassic.ClavierCMD("web"));
            Frames();
            link.OnClick();
            web.OnCryptoCompleted();
            Frames();
            graph.OnClick_HomeBtn();
            Frames();

            // RunUntil steps frames until the news page is current, for at most 600 frames.
            graph.homePage.OnClick_LastVisited(0);
            Assert.True(EngineLoop.RunUntil(() => graph.current == news, 600));
            // Home and reopen follow straight away, with no frames between, while the loading page
            // from the load that just ended still fades out.
            graph.OnClick_HomeBtn();
            graph.homePage.OnClick_LastVisited(0);
            Assert.True(EngineLoop.RunUntil(() => graph.current == news, 600));
            Assert.True(news.gameObject.activeSelf);
        }
    }
}
