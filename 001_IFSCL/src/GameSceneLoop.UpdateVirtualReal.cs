/*
 * Runs the per-frame game logic for two scene modes through UpdateVirtual and UpdateReal. Each
 * frame, either method advances a shared countdown clock, checks for game over and handles a few
 * global keys. Then, while the game is running and not paused, it ticks many program and world
 * timers. Program references are looked up once into static fields, with webSc as the marker;
 * Reboot and ResetLoop clear it so the next gated frame fetches them again. Work is spread over
 * frames by two shared counters, and a chain of early returns blocks input handling while any
 * overlay, cutscene, fade, popup or pause state is active.
 */
using IFSCL.Alerts;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    /// <summary>
    /// Holds only static state, so both update methods share the same counters and cached program
    /// references. Moving between the two modes keeps the counters where they were, and keeps the
    /// cached references until Reboot or ResetLoop clears webSc.
    /// </summary>
    public class GameSceneLoop
    {
        /// <summary>
        /// Counters that pick which staggered batch runs. slowLoop goes up by one on each frame
        /// that passes the gate in either update method and wraps back to 0 after 122, so a
        /// slow case runs once per cycle, when the counter holds exactly that value.
        /// </summary>
        public static int slowLoop;
        /// <summary>
        /// Goes up by one on each gated frame. Case 4 of each update method's switch sets it back
        /// to 0, so from the default 0 it runs 1, 2, 3, 4, then 0 and on to 1 again, and each case
        /// fires once every four gated frames.
        /// </summary>
        public static int fastLoop;
        /// <summary>
        /// The cached program fields are all filled in the same lookup block, but only webSc is
        /// tested for null, so it stands for the whole set. The three PrgWeb fields are looked up
        /// by OS code, and the codes differ between UpdateVirtual and UpdateReal, so whichever
        /// method runs the lookup decides which programs they hold until the next reset.
        /// </summary>
        public static PrgWeb webSc;
        public static PrgWeb webPc;
        public static PrgWeb webLp;
        public static PrgFenleren fenleren;
        public static PrgEnergieStat energieStat;
        public static PrgXanaTerrestre xanaT;
        public static PrgCryptoSmasher crypto;
        public static PrgVirtualBuilder vbuilder;
        public static PrgHyperscan hyperscan;
        public static PrgSuperscan superscan;
        public static PrgTransition trans;
        public static PrgEnergieTransm transm;
        public static PrgJournalDecrypt journalDecrypt;
        public static PrgCarthageDataFlux carthageFlux;
        public static PrgVMap vmap;
        public static PrgMonoscan monoscan;
        public static PrgGMap gmap;
        public static PrgClonageLG clonage;
        public static PrgVisuelUHD vis;

        /// <summary>
        /// Per-frame entry for the virtual mode. The clock and game-over check always run;
        /// everything else needs GameScene.CanContinueTests, the timer block also needs a running
        /// unpaused game, and input handling needs none of the blocking screens to be up.
        /// </summary>
        public static void UpdateVirtual()
        {
            // Time.deltaTime is scaled by Time.timeScale, so this clock stands still while
            // timeScale is 0. It still advances under the pause flags tested further down, because
            // it runs before any of them.
            TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);
            EndGameStats.CheckForGameOverUpdate();
            // Ends the frame, including all key handling, when the scene reports it cannot go on;
            // the clock and game-over check above have already run.
            if (!GameScene.CanContinueTests()) return;

            if (Input.GetKeyDown((KeyCode)14))
                GameSceneInputs.ActivateAntennaDebugInputs();

            if (Input.GetKeyDown((KeyCode)(-7)) || Input.GetKeyDown((KeyCode)(-175)))
                GameSceneInputs.PlugLaptopAntenna();

            if (SceneManager.GetActiveScene().name != "obj_ScannerSortie_")
            {
                // Toggles the radial menu on a key-down of RadialMenuV2.menuKey, unless the other
                // key is held at the same time. When opening, the mouse position is handed to
                // ForceNextShow before ShowMenu is called.
                if (Input.GetKeyDown(RadialMenuV2.menuKey) && !Input.GetKey((KeyCode)187))
                {
                    if (RadialMenuV2.IsDisplayed())
                    {
                        RadialMenuV2.HideMenu();
                    }
                    else
                    {
                        RadialMenuV2.ForceNextShow(Input.mousePosition);
                        RadialMenuV2.ShowMenu();
                    }
                }
            }

            // With timeScale at 0, nothing below runs: neither the timers nor the input checks.
            // The timer block also needs all five conditions of the next test, but the input
            // section after it only needs timeScale above 0.
            if (Time.timeScale > 0f)
            {
                if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting &&
                    GameScene.initEnd)
                {
                    CursorManager.UpdateCursor();

                    //permet d'utiliser seulement les inputs ouvert par les fenêtres appropriées
                    FenetreFocusManager.CheckAtEachUpdate();

                    //Traversée des portails de diffusion
                    DiffVirtManager.CheckForEachUpdate();

                    RealMeteore.UpdateTimerFast();
                    RealAutobus.UpdateFast();

                    //Démarrage des processus globaux du décor virtuel
                    if (webSc == null)
                    {
                        // Runs on the first gated frame and again after Reboot or ResetLoop set
                        // webSc to null. The per-frame calls just below use these fields, so this
                        // block has to run before them in the same frame.
                        fenleren = ProgramsF.GetA_SC<PrgFenleren>();
                        webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.code_md);
                        webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.code_pc);
                        webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.code_lp);
                        energieStat = ProgramsF.GetA_SC<PrgEnergieStat>();
                        xanaT = ProgramsF.GetA_SC<PrgXanaTerrestre>();
                        crypto = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        vbuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
                        hyperscan = ProgramsF.GetA_SC<PrgHyperscan>();
                        trans = ProgramsF.GetA_SC<PrgTransition>();
                        transm = ProgramsF.GetA_SC<PrgEnergieTransm>();
                        superscan = ProgramsF.GetA_SC<PrgSuperscan>();
                        journalDecrypt = ProgramsF.GetA_SC<PrgJournalDecrypt>();
                        carthageFlux = ProgramsF.GetA_SC<PrgCarthageDataFlux>();
                        vmap = ProgramsF.GetA_SC<PrgVMap>();
                        gmap = ProgramsF.GetA_SC<PrgGMap>();
                        monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
                        clonage = ProgramsF.GetA_SC<PrgClonageLG>();
                        vis = ProgramsF.GetA_SC<PrgVisuelUHD>();
                    }

                    // These calls run on every gated frame, in this order, before the counters are
                    // stepped.
                    fenleren.UpdateTimersFast();
                    webSc.UpdateTimersFast();
                    webPc.UpdateTimersFast();
                    webLp.UpdateTimersFast();
                    energieStat.UpdateTimers();
                    ScannerUIContainer.CheckForUpdate();
                    GaugeVirtualObject.UpdateAllWaitCounter();
                    TowerAttack.UpdateTimers();

                    xanaT.UpdateTimersFast();
                    crypto.UpdateTimersFast();
                    Generic_PrgLecteur.UpdateTimersFast_ALL();
                    PrgTelephone.UpdateTimers_ALL();
                    LyokoGuerrier.UpdateAllTimerFast();
                    Supercalculateur.UpdateTimersFast();

                    VarG.skidbladnir.UpdateTimersFast();
                    VarG.navskidP.UpdateTimersFast();
                    VarG.navskidR.UpdateTimersFast();
                    VarG.navskidY.UpdateTimersFast();
                    VarG.navskidS.UpdateTimersFast();
                    CountdownsManager.UpdateTimersFast();
                    hyperscan.UpdateTimersFast();
                    PrgMaterCodeGenerator.Instance.UpdateTimersFast();
                    RealPylon.UpdateTimersFast();

                    // Both counters step once per gated frame. For slowLoop, 122 becomes 123,
                    // which is above 122 and resets to 0, so case 0 fires on the frame right after
                    // case 122, and a full cycle is 123 gated frames. At a steady 60 frames per
                    // second that is about 2.05 seconds.
                    fastLoop += 1;
                    slowLoop += 1;
                    if (slowLoop > 122) slowLoop = 0;

                    // Splits the lighter updates over four consecutive gated frames, so each group
                    // runs once every fourth frame.
                    switch (fastLoop)
                    {
                        case 1:

                            superscan.UpdateTimersFast();
                            ProgramsF.Reboot_reOpenUpdate();
                            trans.UpdateTimersFast();

                            // vmap.UpdateTimersFast is called here and again in case 2, so it runs
                            // twice in each four-frame cycle, and vmap.UpdateTimers also runs in
                            // slow case 0.
                            vmap.UpdateTimersFast();

                            LyokoGuerrier.CheckForOrderToPlugLaptop();
                            break;
                        case 2:
                            vmap.UpdateTimersFast();
                            journalDecrypt.UpdateTimersFast();
                            carthageFlux.UpdateTimersFast();
                            break;
                        case 3:
                            Tour.UpdateAllTimersFast();
                            // The visual program is only ticked while IsOpen(false) reports it
                            // open.
                            if (vis.IsOpen(false)) vis.UpdateTimersFast();
                            break;
                        case 4:
                            CombatScene.UpdateTimersFast();
                            LyokoGuide.UpdateAllTimersFast();
                            ReplikaGuide.UpdateAllTimersFast();

                            // superscan gets its fast update in case 1 and its regular
                            // UpdateTimers here, so each happens once per four gated frames.
                            // Supercalculateur's fast update runs every gated frame, and its
                            // regular one only here.
                            superscan.UpdateTimers();
                            monoscan.UpdateTimers();
                            clonage.UpdateTimers();

                            Supercalculateur.UpdateTimers();

                            VarG.meduseFonction.UpdateFunction();
                            VarG.gardienFonction.UpdateFunction();
                            // Set back to 0 so the next increment lands on case 1 and the
                            // four-frame cycle starts again.
                            fastLoop = 0;
                            break;
                    }

                    switch (slowLoop)
                    {
                        // Handles a waiting laptop-plug order, if one is set. If the order is at
                        // dRealWorldArtifice and the antenna is down, the character sends an SMS
                        // and ReconnectAntenna(true, true) follows. If it is there and the antenna
                        // is up, nothing happens. At any other location, ReconnectAntenna(false,
                        // true) runs without a message. The check repeats every 123 gated frames
                        // while the order is set.
                        case 0:

                            // Update WAITING orders < active GAME < REAL
                            if (LyokoGuerrier.hasOrderToPlugLaptop != null)
                            {
                                if (LyokoGuerrier.hasOrderToPlugLaptop.GetLocation(true) ==
                                    LocationProperty.dRealWorldArtifice)
                                {
                                    if (!RealWorldStage.instance.isAntennaConnected)
                                    {
                                        // Picks the message text by character; the default branch
                                        // covers every character other than the three named cases.
                                        switch (LyokoGuerrier.hasOrderToPlugLaptop.character)
                                        {
                                            case CharacterBase.ulrich:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(
                                                    LyokoGuerrier.hasOrderToPlugLaptop.character,
                                                    MSG.GetWord("CanAttackAtAnyTime + TryAttackWhileWaiting"));
                                                break;
                                            case CharacterBase.odd:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(
                                                    LyokoGuerrier.hasOrderToPlugLaptop.character,
                                                    MSG.GetSms("couldn't catch save story info"));
                                                break;
                                            case CharacterBase.aelita:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(
                                                    LyokoGuerrier.hasOrderToPlugLaptop.character,
                                                    MSG.GetSms("dispo"));
                                                break;
                                            default:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(
                                                    LyokoGuerrier.hasOrderToPlugLaptop.character,
                                                    MSG.GetSms("K"));
                                                break;
                                        }

                                        // Reached only when the antenna was not connected, and
                                        // only after the message has been displayed.
                                        RealWorldStage.instance.ReconnectAntenna(true, true);
                                    }
                                }
                                else
                                {
                                    RealWorldStage.instance.ReconnectAntenna(false, true);
                                }
                            }

                            // The three terminals are fetched through ProgramsF on each pass
                            // rather than taken from the cached fields.
                            transm.UpdateBarreEnergie();
                            vmap.UpdateTimers();
                            gmap.UpdateTimers();
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.code_aelita).UpdateTimers();
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.code_delmurs).UpdateTimers();
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.code_pc).UpdateTimers();
                            break;
                        case 122:
                            // Objective checks run once per 123 gated frames, on the frame just
                            // before case 0.
                            GameObjectiveList.CheckTextInspector();
                            GameObjectiveList.CheckForEachUpdate();
                            break;
                    }
                }

                // && binds tighter than ||. The frame ends if a user report exists and is not
                // being submitted, or either pause flag is set, or the agenda exists and is in
                // waiting time. The first part also needs UserReportingScript.instance to pass
                // Unity's object truth test.
                if (UserReportingScript.instance &&
                    UserReportingScript.instance.CurrentUserReport != null &&
                    !UserReportingScript.instance.IsSubmitting() ||
                    VarG.modePauseRebootFENLEREN || VarG.modePause || AgendaDisplay.instance != null &&
                    AgendaDisplay.instance.isWaitingTime) return;

                // Each of these checks ends the frame before any of the input handling below, so
                // keys are ignored while that screen element is up.
                if (CutsceneManager.IsCutscenePlaying()) return;

                if (FadeManager.IsFadingScreen()) return;

                if (RealWorldCanvas.IsAssembleTeamOrAlertVisible()) return;

                if (RealWorldCanvas.IsPhoneAppLauncherDisplayed()) return;

                if (PopupManager.IsTherePopupActivated(true)) return;

                if (EyeCatchScreen.IsDisplayed()) return;

                if (PrgFirewall.IsDemarchagePopupDisplayed()) return;

                // Escape, while the shutdown bar of the console in use is active, calls Shutdown
                // with first argument false and ends the frame. && short-circuits, so
                // IsShutDownBarActivated is never called on a null console.
                if (Input.GetKeyDown(KeyCode.Escape)
                    && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
                {
                    Pupitre.GetCurrentlyUsed().Shutdown(false, true);
                    return;
                }

                // This key hides the bar instead. Because the shutdown check comes first and
                // returns, if both keys go down on the same frame only the shutdown happens.
                if (Input.GetKeyDown((KeyCode)(-42))
                    && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
                {
                    Pupitre.GetCurrentlyUsed().HideShutdownBar(true);

                    return;
                }

                //Permet de fermer la fenêtre principale en cliquant n'importe où.
                FenetreFocusManager.CheckAtUpdateFenetreFront();
                FirstBootScreen.CheckForEachUpdate( );

                // Shortcut handling is reached only after every early return above has passed.
                PupitreCa.ShortcutsTrigger();

                // Asks for a screenshot on either of two combinations, each pairing one held key
                // with one key-down; && groups each pair before ||.
                if (Input.GetKey(KeyCode.Alpha5) && Input.GetKeyDown(KeyCode.Clear) ||
                    Input.GetKeyDown((KeyCode)169) && Input.GetKey((KeyCode)(-31)))
                {
                    ScreenshotTool.RequestNewScreenshot();
                }
            }
        }
        
        /// <summary>
        /// Only clears the marker field. The next gated frame in either update method re-runs the
        /// whole lookup, while fastLoop and slowLoop keep their values.
        /// </summary>
        public static void Reboot()
        {
            webSc = null;
        }

        /// <summary>
        /// Has the same effect as Reboot: the references are fetched again on the next gated frame,
        /// and the four-frame and 123-frame cycles continue from where they were.
        /// </summary>
        public static void ResetLoop()
        {
            webSc = null;
        }

        /// <summary>
        /// Per-frame entry for the real mode. It follows the same steps as UpdateVirtual, with its
        /// own keys, scene name, web OS codes and shutdown arguments, and its slow cycle acts on
        /// case 1.
        /// </summary>
        public static void UpdateReal()
        {
            // Scaled by timeScale like the virtual clock. Both methods add to the same TimeManager
            // value.
            TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);
            EndGameStats.CheckForGameOverUpdate();
            if (!GameScene.CanContinueTests()) return;

            if (Input.GetKeyDown(KeyCode.Dollar))
                GameSceneInputs.ActivateAntennaDebugInputs();

            if (Input.GetKeyDown((KeyCode)(-73)) || Input.GetKeyDown((KeyCode)(-195)))
                GameSceneInputs.PlugLaptopAntenna();

            if (SceneManager.GetActiveScene().name != "_ColorCurrentFresnel")
            {
                if (Input.GetKeyDown(RadialMenuV2.menuKey) && !Input.GetKey(KeyCode.Greater))
                {
                    if (RadialMenuV2.IsDisplayed())
                    {
                        RadialMenuV2.HideMenu();
                    }
                    else
                    {
                        RadialMenuV2.ForceNextShow(Input.mousePosition);
                        RadialMenuV2.ShowMenu();
                    }
                }
            }

            if (Time.timeScale > 0f)
            {
                if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting &&
                    GameScene.initEnd)
                {
                    CursorManager.UpdateCursor();

                    //permet d'utiliser seulement les inputs ouvert par les fenêtres appropriées
                    FenetreFocusManager.CheckAtEachUpdate();

                    //Traversée des portails de diffusion
                    DiffVirtManager.CheckForEachUpdate();

                    RealMeteore.UpdateTimersFast();
                    RealAutobus.UpdateTimersFast();

                    //Démarrage des processus globaux du décor virtuel
                    if (webSc == null)
                    {
                        // If UpdateVirtual already ran the lookup, webSc is not null and this
                        // block is skipped. The web fields then keep the programs chosen there
                        // until Reboot or ResetLoop.
                        fenleren = ProgramsF.GetA_SC<PrgFenleren>();
                        webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.code_aelita);
                        webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.code_collegien);
                        webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.code_ordinateur);
                        energieStat = ProgramsF.GetA_SC<PrgEnergieStat>();
                        xanaT = ProgramsF.GetA_SC<PrgXanaTerrestre>();
                        crypto = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        vbuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
                        hyperscan = ProgramsF.GetA_SC<PrgHyperscan>();
                        trans = ProgramsF.GetA_SC<PrgTransition>();
                        transm = ProgramsF.GetA_SC<PrgEnergieTransm>();
                        superscan = ProgramsF.GetA_SC<PrgSuperscan>();
                        journalDecrypt = ProgramsF.GetA_SC<PrgJournalDecrypt>();
                        carthageFlux = ProgramsF.GetA_SC<PrgCarthageDataFlux>();
                        vmap = ProgramsF.GetA_SC<PrgVMap>();
                        gmap = ProgramsF.GetA_SC<PrgGMap>();
                        monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
                        clonage = ProgramsF.GetA_SC<PrgClonageLG>();
                        vis = ProgramsF.GetA_SC<PrgVisuelUHD>();
                    }

                    fenleren.UpdateTimersFast();
                    webSc.UpdateTimersFast();
                    webPc.UpdateTimersFast();
                    webLp.UpdateTimersFast();
                    energieStat.UpdateTimers();
                    ScannerUIContainer.CheckForUpdate();
                    GaugeVirtualObject.UpdateAllWaitCounter();
                    TowerAttack.UpdateTimers();

                    xanaT.UpdateTimersFast();
                    crypto.UpdateTimersFast();
                    Generic_PrgLecteur.UpdateTimersFast_ALL();
                    PrgTelephone.UpdateTimersFast_ALL();
                    LyokoGuerrier.UpdateAllTimerFast();
                    Supercalculateur.UpdateTimersFast();

                    VarG.skidbladnir.UpdateTimersFast();
                    VarG.navskidP.UpdateTimersFast();
                    VarG.navskidR.UpdateTimersFast();
                    VarG.navskidY.UpdateTimersFast();
                    VarG.navskidS.UpdateTimersFast();
                    CountdownsManager.UpdateTimersFast();
                    hyperscan.UpdateTimersFast();
                    PrgMaterCodeGenerator.Instance.UpdateTimersFast();
                    RealPylon.UpdateTimersFast();

                    // These are the same static counters UpdateVirtual steps, so gated frames in
                    // either method advance one shared cycle.
                    fastLoop += 1;
                    slowLoop += 1;
                    if (slowLoop > 122) slowLoop = 0;

                    switch (fastLoop)
                    {
                        case 1:

                            superscan.UpdateTimersFast();
                            ProgramsF.Reboot_reOpenUpdate();
                            trans.UpdateTimersFast();

                            vmap.UpdateTimersFast();

                            LyokoGuerrier.CheckForOrderToPlugLaptop();
                            break;
                        case 2:
                            vmap.UpdateTimersFast();
                            journalDecrypt.UpdateTimersFast();
                            carthageFlux.UpdateTimersFast();
                            break;
                        case 3:
                            Tour.UpdateAllTimersFast();
                            if (vis.IsOpen(false)) vis.UpdateTimersFast();
                            break;
                        case 4:
                            CombatScene.UpdateTimersFast();
                            LyokoGuide.UpdateAllTimersFast();
                            ReplikaGuide.UpdateAllTimersFast();

                            superscan.UpdateTimers();
                            monoscan.UpdateTimers();
                            clonage.UpdateTimers();

                            Supercalculateur.UpdateTimers();

                            VarG.meduseFonction.UpdateFunction();
                            VarG.gardienFonction.UpdateFunction();
                            fastLoop = 0;
                            break;
                    }

                    switch (slowLoop)
                    {
                        // Slow case 1 runs once per 123 gated frames, on the frame after the
                        // counter wraps to 0.
                        case 1:

                            // Passes the current energy as a fraction of the initial amount. For
                            // example, 750 over 1000 gives 0.75; casting the divisor to float
                            // makes this a float division.
                            PupitreSideScreens.instance.UpdateEnergyBar(
                                Camps.jeremie.energyProvider.tauxACTUEL / (float) Camps.jeremie.tauxEnergieInitial);

                            SeaVehicle.UpdateAllTimers();
                            FrontiereProfile.UpdateAllTimers();
                            // TowerAttack.UpdateTimers already ran earlier in this frame, so on
                            // this frame it runs twice.
                            TowerAttack.UpdateTimers();

                            Camps.UpdateTimers();
                            // Looked up through ProgramsF on each pass, without a cached field.
                            ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
                            ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
                            Camps.xana.hiveMind.UsualBossToHarassCheck();
                            PhoneGuide.CheckForEachSlowUpdate();

                            MissionManager.CheckForEachSlowUpdate();
                            break;
                    }
                }

                // Same grouping as in UpdateVirtual: a pending unsubmitted user report, either
                // pause flag, or an agenda in waiting time ends the frame.
                if (UserReportingScript.instance &&
                    UserReportingScript.instance.CurrentUserReport != null &&
                    !UserReportingScript.instance.IsSubmitting() ||
                    VarG.modePauseRebootFENLEREN || VarG.modePause || AgendaDisplay.instance != null &&
                    AgendaDisplay.instance.isWaitingTime) return;


                // As in UpdateVirtual, each of these ends the frame before any shutdown-bar,
                // focus, shortcut or screenshot input is read.
                if (CutsceneManager.IsCutscenePlaying()) return;

                if (FadeManager.IsFadingScreen()) return;

                if (RealWorldCanvas.IsAssembleTeamOrAlertVisible()) return;

                if (RealWorldCanvas.IsPhoneAppLauncherDisplayed()) return;

                if (PopupManager.IsTherePopupActivated(true)) return;

                if (EyeCatchScreen.IsDisplayed()) return;

                if (PrgFirewall.IsDemarchagePopupDisplayed()) return;

                if (Input.GetKeyDown(KeyCode.Alpha4)
                    && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
                {
                    // Shuts down the console in use with first argument true, then ends the frame.
                    Pupitre.GetCurrentlyUsed().Shutdown(true, true);
                    return;
                }

                if (Input.GetKeyDown((KeyCode)(-31))
                    && Pupitre.GetCurrentlyUsed() != null
                    && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
                {
                    // Hides the shutdown bar with argument false and ends the frame. It is only
                    // reached if the shutdown key above was not pressed.
                    Pupitre.GetCurrentlyUsed().HideShutdownBar(false);

                    return;
                }

                //Permet de fermer la fenêtre principale en cliquant n'importe où.
                FenetreFocusManager.CheckAtUpdateFenetreFront();
                FirstBootScreen.CheckForEachUpdate( );
                // Runs after the front-window check on every frame that passes the early returns.
                PupitreCa.ShortcutsTrigger();

                if (Input.GetKey((KeyCode)(-178)) && Input.GetKeyDown((KeyCode)129) ||
                    Input.GetKeyDown(KeyCode.RightCurlyBracket) && Input.GetKey((KeyCode)(-44)))
                {
                    // Asks for a screenshot on either of the two key combinations above.
                    ScreenshotTool.RequestNewScreenshot();
                }
            }
        }
    }
}
