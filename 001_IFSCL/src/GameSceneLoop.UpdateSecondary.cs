/*
 * Runs the game's per-frame logic through two static entry points, Update and UpdateSecondary,
 * which are built the same way. Each advances a countdown clock, returns unless the game is
 * playable, and handles global hotkeys. While time runs and no pause, game over, quit or restart
 * is under way, each then ticks timers across the real and virtual world. Program instances are
 * looked up once into static fields, and clearing webSc makes the next update fetch them all
 * again. Heavier work is spread over frames by two shared counters, then UI-state guards decide
 * whether shutdown keys, per-frame graphics and screenshots are handled.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    //Update de la partie Virtuelle/Réelle

    public partial class GameSceneLoop
    {
        /// <summary>
        /// Frame counter for the slow schedule, shared by Update and UpdateSecondary. Both rewind
        /// it to -1 at step 71, so one slow cycle spans 72 counted frames, 0 through 71.
        /// </summary>
        public static int slowLoop = 0;
        /// <summary>
        /// Frame counter for the fast schedule, shared by both update methods. Update rewinds it to
        /// -1 after case 3 and UpdateSecondary rewinds it to 0 after case 4. Each therefore sees a
        /// four-frame cycle, but the phase one method sees depends on the value the other last left
        /// here.
        /// </summary>
        public static int fastLoop = 0;

        /// <summary>
        /// Cached web programs, one per OS target, fetched together with the program fields below.
        /// Only webSc is ever tested for null, so it acts as the marker that the whole cache has
        /// been filled.
        /// </summary>
        public static PrgWeb webSc = null;
        public static PrgWeb webPc = null;
        public static PrgWeb webLp = null;

        /// <summary>
        /// Cached single-instance programs used by the schedules below. They keep their references
        /// until webSc is cleared and the next eligible update refills them.
        /// </summary>
        public static PrgFenleren fenleren = null;
        public static PrgEnergieStat energieStat = null;
        public static PrgXanaTerrestre xanaT = null;
        public static PrgCryptoSmasher crypto = null;
        public static PrgVirtualBuilder vbuilder = null;
        public static PrgHyperscan hyperscan = null;
        public static PrgSuperscan superscan = null;
        public static PrgTransition trans = null;
        public static PrgEnergieTransm transm = null;
        public static PrgJournalDecrypt journalDecrypt = null;
        public static PrgCarthageDataFlux carthageFlux = null;
        public static PrgVMap vmap = null;
        public static PrgMonoscan monoscan = null;
        public static PrgGMap gmap = null;
        public static PrgClonageLG clonage = null;
        public static PrgVisuelUHD vis = null;

        #region Désactivation OPTIMISATION/PURGE FONCTION
        /// <summary>
        /// Main per-frame driver. The countdown clock and end-game stats advance on every call,
        /// even when the game is not playable. Everything after the playable check needs a playable
        /// state.
        /// </summary>
        public static void Update()
        {
            // Time.deltaTime is scaled by Time.timeScale, so this clock stops advancing while the
            // time scale is 0.
            TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);
            EndGameStats.Update();
            // Returning here skips hotkeys, timers and input alike whenever the game is not in a
            // playable state.
            bool flag = GameScene.IsPlayableState();
            if (!flag)
            {
                return;
            }
            if (Input.GetKeyDown(KeyCode.Delete))
            {
                GameSceneInputs.CheckIgnorePopupReport();
            }
            if (Input.GetKeyDown((KeyCode)81) || Input.GetKeyDown(KeyCode.Tilde))
            {
                GameSceneInputs.CheckAlertCondition();
            }
            // The radial menu toggles on its menu key: an open menu is hidden, and a closed one is
            // first moved to the mouse position and then shown. The toggle is ignored while the
            // other key tested here is held, or when the active scene's name equals the compared
            // string.
            if (SceneManager.GetActiveScene().name != "" && Input.GetKeyDown(RadialMenuV2.menuKey) && !Input.GetKey((KeyCode)(-50)))
            {
                if (RadialMenuV2.IsOpen())
                {
                    RadialMenuV2.Hide();
                }
                else
                {
                    RadialMenuV2.RadialMenuToScreenPoint(Input.mousePosition);
                    RadialMenuV2.Show();
                }
            }
            // A time scale of 0 skips both the timers and the whole input-guard chain below, so
            // nothing further happens in a frozen frame.
            if (Time.timeScale > 0f)
            {
                // Only the timer work depends on these flags. The guard chain after this block
                // still runs while paused, as long as time is running.
                if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd)
                {
                    CursorManager.UpdateCursor();
                    FenetreFocusManager.UpdateTimers();
                    DiffVirtManager.UpdateTimers();
                    RealMeteore.UpdateTimers();
                    RealAutobus.UpdateTimersFast();
                    // Fills the program cache on the first eligible frame and again after webSc is
                    // cleared. Only webSc is tested, so if its lookup yields null the whole block
                    // repeats every frame.
                    if (webSc == null)
                    {
                        fenleren = ProgramsF.GetA_SC<PrgFenleren>();
                        webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Lunix);
                        webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Noline);
                        webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Checkup);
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
                    // Everything from here up to the counter increments runs on every eligible
                    // frame, in this order, before the staggered work.
                    fenleren.UpdateTimersFast();
                    webSc.UpdateTimersFast();
                    webPc.UpdateTimersFast();
                    webLp.UpdateTimersFast();
                    energieStat.UpdateTimers();
                    ScannerUIContainer.UpdateUI();
                    GaugeVirtualObject.UpdateTimers();
                    global::IFSCL.RealWorld.TowerAttack.UpdateTimersFast();
                    xanaT.UpdateTimersFast();
                    crypto.UpdateTimersFast();
                    Generic_PrgLecteur.UpdateTimersFast_ALL();
                    PrgTelephone.UpdateSmsWithHorloge();
                    LyokoGuerrier.UpdateAllTimerFast();
                    global::IFSCL.VirtualWorld.Supercalculateur.UpdateTimersFast();
                    VarG.skidbladnir.UpdateTimersFast();
                    VarG.navskidP.UpdateTimers();
                    VarG.navskidR.UpdateTimers();
                    VarG.navskidY.UpdateTimers();
                    VarG.navskidS.UpdateTimers();
                    CountdownsManager.UpdateTimers();
                    hyperscan.UpdateTimersFast();
                    PrgMaterCodeGenerator.Instance.UpdateTimersFast();
                    RealPylon.UpdateTimersVerySlow();
                    fastLoop++;
                    slowLoop++;
                    // Fast schedule: the counter reads 1, 2, 3, then case 3 rewinds it to -1 and
                    // the next frame reads 0. Each case therefore runs once every four frames, and
                    // from a fresh start the first case 0 comes on the fourth eligible frame. vmap
                    // is ticked in both case 0 and case 1, so it runs twice per cycle.
                    switch (fastLoop)
                    {
                        case 0:
                            superscan.UpdateTimersFast();
                            ProgramsF.Reboot_reOpenUpdate();
                            trans.UpdateTimersFast();
                            vmap.UpdateTimersFast();
                            LyokoGuerrier.UpdateAllTimers();
                            break;
                        case 1:
                            vmap.UpdateTimersFast();
                            journalDecrypt.UpdateTimersFast();
                            carthageFlux.UpdateTimersFast();
                            break;
                        case 2:
                            {
                                global::IFSCL.VirtualWorld.Tour.UpdateAllTimersFast();
                                // The visual program is ticked only while its IsOpen check, called
                                // here with true, passes.
                                if (vis.IsOpen(true))
                                {
                                    vis.UpdateTimersFast();
                                }
                                break;
                            }
                        case 3:
                            CombatScene.UpdateTimers();
                            global::IFSCL.VirtualWorld.LyokoGuide.UpdateAllTimersFast();
                            ReplikaGuide.UpdateTimers();
                            superscan.UpdateTimers();
                            monoscan.UpdateTimers();
                            clonage.UpdateTimers();
                            global::IFSCL.VirtualWorld.Supercalculateur.UpdateTimers();
                            VarG.meduseFonction.UpdateTimersFast();
                            VarG.gardienFonction.UpdateTimersFast();
                            // The fast counter is rewound here to -1, so the next increment runs
                            // case 0 again.
                            fastLoop = -1;
                            break;
                    }
                    // Slow schedule: the counter runs from 0 to 71, and only steps 0, 6, 54 and 71
                    // do work, each once per 72 frames. From a fresh start, step 6 runs on the 6th
                    // eligible frame, step 54 on the 54th and step 71 on the 71st. Step 0 runs
                    // first on the 72nd.
                    switch (slowLoop)
                    {
                        case 0:
                            // The fuel gauge gets current energy over initial energy. The float
                            // cast keeps the quotient fractional, so 300 over 400 gives 0.75.
                            PupitreSideScreens.instance.UpdateFuelRocket((float)Camps.jeremie.energyProvider.tauxACTUEL / Camps.jeremie.tauxEnergieInitial);
                            SeaVehicle.UpdateTimersVerySlow();
                            FrontiereProfile.UpdateTimers();
                            global::IFSCL.RealWorld.TowerAttack.UpdateTimers();
                            Camps.UpdateTimers();
                            // These two programs are looked up on every slow cycle instead of
                            // being taken from the cache.
                            ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
                            ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
                            Camps.xana.hiveMind.UsualBossToHarassCheck();
                            PhoneGuide.UpdateTimers();
                            MissionManager.UpdateTimerSlow();
                            break;

                        // Challenge and optional-objective completion is checked only here, once
                        // per slow cycle; UpdateSecondary has no such step.
                        case 54:
                            GameObjectiveList.CheckAreChallenges_Completed();
                            GameObjectiveList.CheckAreOptionalObjective_Completed();
                            break;

                        case 6:
                            PrgTelephone.UpdateTimers_ALL();
                            ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers();
                            vbuilder.UpdateTimers();
                            hyperscan.UpdateTimers();
                            ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();
                            BarreTransfert.graph.UpdateGraph();
                            break;

                        case 71:
                            // Only combat programs whose IsVisible check passes are ticked on this
                            // step.
                            foreach (PrgCombat item in PrgCombat.liste)
                            {
                                if (item.IsVisible())
                                {
                                    item.UpdateTimers();
                                }
                            }
                            // Setting slowLoop to -1 restarts the slow schedule, so the case 0
                            // work runs again on the next increment.
                            slowLoop = -1;
                            break;
                    }
                }

                // && binds tighter than ||, so this is true in two cases: a user report exists and
                // is not being submitted, or a pause flag or the agenda's waiting time is set.
                // Either way the rest of the frame's input handling is skipped.
                bool flag2 = global::UserReportingScript.instance && global::UserReportingScript.instance.CurrentUserReport != null && !global::UserReportingScript.instance.IsSubmitting() || (VarG.modePauseRebootFENLEREN || VarG.modePause || AgendaDisplay.instance != null && AgendaDisplay.instance.isWaitingTime);
                if (flag2)
                {
                    return;
                }
                // Each guard from here on ends the frame early. A cutscene, fade, team or alert
                // screen, overlay, question popup, eye-catch state or firewall block therefore
                // prevents the shutdown keys, graphics updates and screenshot below.
                if (global::IFSCL.Cutscenes.CutsceneManager.IsPlayingCutscene())
                {
                    return;
                }
                if (FadeManager.IsFading())
                {
                    return;
                }
                if (RealWorldCanvas.IsAssembleTeamOrAlertVisible())
                {
                    return;
                }
                if (RealWorldCanvas.IsAnyOverlayVisible())
                {
                    return;
                }
                if (PopupManager.IsQuestionVisible(false))
                {
                    return;
                }
                if (EyeCatchScreen.IsMoveAllowed())
                {
                    return;
                }
                if (PrgFirewall.IsBlockMouseMove())
                {
                    return;
                }
                // Shutdown is confirmed only when a console is in use and its shutdown bar is
                // active. The return keeps the hide check below from also running in the same
                // frame.
                if (Input.GetKeyDown((KeyCode)29) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
                {
                    Pupitre.GetCurrentlyUsed().Shutdown(true, false);
                    return;
                }

                // The same conditions, with H instead, hide the shutdown bar rather than shutting
                // down.
                if (Input.GetKeyDown(KeyCode.H) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
                {
                    Pupitre.GetCurrentlyUsed().HideShutdownBar(true);
                    return;
                }
                // These frame-sensitive updates run only when no guard returned and no shutdown
                // key was handled this frame.
                FenetreFocusManager.UpdateFrameSensitiveGraphicalUpdate();
                FirstBootScreen.UpdateVeryFast();
                PupitreCa.UpdateTimesFastInPupitre();
                // The screenshot needs one key held while the other key of its pair goes down this
                // frame; either of the two pairs works.
                if ((Input.GetKey((KeyCode)(-48)) && Input.GetKeyDown((KeyCode)(-1))) || (Input.GetKeyDown((KeyCode)(-91)) && Input.GetKey((KeyCode)(-84))))
                {
                    ScreenshotTool.TakeScreenshotof2x();
                }
            }
        }

        #endregion Désactivation OPTIMISATION/PURGE FONCTION

        /// <summary>
        /// Clearing webSc alone is enough to force a full cache refill on the next eligible update.
        /// The other fields keep their old references until then.
        /// </summary>
        public static void OnApplicationQuit()
        {
            webSc = null;
        }

        /// <summary>
        /// Same effect as OnApplicationQuit: the next eligible update looks up every cached program
        /// again.
        /// </summary>
        public static void ResetPrograms()
        {
            webSc = null;
        }

        #region Désactivation OPTIMISATION/PURGE FONCTION

        /// <summary>
        /// Second per-frame driver with the same structure as Update. It differs in its hotkeys, in
        /// calling RealAutobus.UpdateTimers instead of the fast variant, and in the arguments
        /// passed to the visual and question-popup checks. Its schedules also differ: the fast
        /// cycle uses cases 1 to 4, and the slow cycle has steps 0, 5 and 71 with no objective
        /// check.
        /// </summary>
        public static void UpdateSecondary()
        {
            TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);
            EndGameStats.Update();
            bool flag = GameScene.IsPlayableState();
            if (!flag)
            {
                return;
            }
            // The report-ignore and alert checks are bound to different keys here than in Update.
            if (Input.GetKeyDown(KeyCode.Hash))
            {
                GameSceneInputs.CheckIgnorePopupReport();
            }
            if (Input.GetKeyDown((KeyCode)(-73)) || Input.GetKeyDown((KeyCode)(-46)))
            {
                GameSceneInputs.CheckAlertCondition();
            }
            if (SceneManager.GetActiveScene().name != ":" && Input.GetKeyDown(RadialMenuV2.menuKey) && !Input.GetKey((KeyCode)(-26)))
            {
                if (RadialMenuV2.IsOpen())
                {
                    RadialMenuV2.Hide();
                }
                else
                {
                    RadialMenuV2.RadialMenuToScreenPoint(Input.mousePosition);
                    RadialMenuV2.Show();
                }
            }
            if (Time.timeScale > 0f)
            {
                if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd)
                {
                    CursorManager.UpdateCursor();
                    FenetreFocusManager.UpdateTimers();
                    DiffVirtManager.UpdateTimers();
                    RealMeteore.UpdateTimers();
                    // Here the bus gets its regular timer update rather than UpdateTimersFast as
                    // in Update.
                    RealAutobus.UpdateTimers();
                    // Same lazy refill as in Update, writing the same static fields, so a cache
                    // filled by either method serves both.
                    if (webSc == null)
                    {
                        fenleren = ProgramsF.GetA_SC<PrgFenleren>();
                        webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Lunix);
                        webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Noline);
                        webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Checkup);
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
                    ScannerUIContainer.UpdateUI();
                    GaugeVirtualObject.UpdateTimers();
                    global::IFSCL.RealWorld.TowerAttack.UpdateTimersFast();
                    xanaT.UpdateTimersFast();
                    crypto.UpdateTimersFast();
                    Generic_PrgLecteur.UpdateTimersFast_ALL();
                    PrgTelephone.UpdateSmsWithHorloge();
                    LyokoGuerrier.UpdateAllTimerFast();
                    global::IFSCL.VirtualWorld.Supercalculateur.UpdateTimersFast();
                    VarG.skidbladnir.UpdateTimersFast();
                    VarG.navskidP.UpdateTimers();
                    VarG.navskidR.UpdateTimers();
                    VarG.navskidY.UpdateTimers();
                    VarG.navskidS.UpdateTimers();
                    CountdownsManager.UpdateTimers();
                    hyperscan.UpdateTimersFast();
                    PrgMaterCodeGenerator.Instance.UpdateTimersFast();
                    RealPylon.UpdateTimersVerySlow();
                    fastLoop++;
                    slowLoop++;
                    // Fast schedule with cases 1 to 4: case 4 sets the counter to 0 and the next
                    // frame reads 1. Each case still runs once every four frames, and from a fresh
                    // start case 1 runs on the first eligible frame.
                    switch (fastLoop)
                    {
                        case 1:
                            superscan.UpdateTimersFast();
                            ProgramsF.Reboot_reOpenUpdate();
                            trans.UpdateTimersFast();
                            vmap.UpdateTimersFast();
                            LyokoGuerrier.UpdateAllTimers();
                            break;
                        case 2:
                            vmap.UpdateTimersFast();
                            journalDecrypt.UpdateTimersFast();
                            carthageFlux.UpdateTimersFast();
                            break;
                        case 3:
                            {
                                global::IFSCL.VirtualWorld.Tour.UpdateAllTimersFast();
                                // The visual check is called with false here, where Update passes
                                // true.
                                if (vis.IsOpen(false))
                                {
                                    vis.UpdateTimersFast();
                                }
                                break;
                            }
                        case 4:
                            CombatScene.UpdateTimers();
                            global::IFSCL.VirtualWorld.LyokoGuide.UpdateAllTimersFast();
                            ReplikaGuide.UpdateTimers();
                            superscan.UpdateTimers();
                            monoscan.UpdateTimers();
                            clonage.UpdateTimers();
                            global::IFSCL.VirtualWorld.Supercalculateur.UpdateTimers();
                            VarG.meduseFonction.UpdateTimersFast();
                            VarG.gardienFonction.UpdateTimersFast();
                            // Resetting to 0 rather than -1 matches this schedule's cases being
                            // numbered 1 to 4 instead of 0 to 3.
                            fastLoop = 0;
                            break;
                    }
                    // Slow schedule: steps 0, 5 and 71 do work, each once per 72 frames. From a
                    // fresh start, step 5 runs on the 5th eligible frame.
                    switch (slowLoop)
                    {
                        case 0:
                            PupitreSideScreens.instance.UpdateFuelRocket((float)Camps.jeremie.energyProvider.tauxACTUEL / Camps.jeremie.tauxEnergieInitial);
                            SeaVehicle.UpdateTimersVerySlow();
                            FrontiereProfile.UpdateTimers();
                            global::IFSCL.RealWorld.TowerAttack.UpdateTimers();
                            Camps.UpdateTimers();
                            ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
                            ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
                            Camps.xana.hiveMind.UsualBossToHarassCheck();
                            PhoneGuide.UpdateTimers();
                            MissionManager.UpdateTimerSlow();
                            break;

                        // The telephone, vehicle-assembly and transfer-graph work that Update does
                        // at step 6 happens here at step 5.
                        case 5:
                            PrgTelephone.UpdateTimers_ALL();
                            ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers();
                            vbuilder.UpdateTimers();
                            hyperscan.UpdateTimers();
                            ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();
                            BarreTransfert.graph.UpdateGraph();
                            break;

                        case 71:
                            foreach (PrgCombat item in PrgCombat.liste)
                            {
                                if (item.IsVisible())
                                {
                                    item.UpdateTimers();
                                }
                            }
                            // The slow counter is rewound to -1 here, so the next slow case seen
                            // is 0.
                            slowLoop = -1;
                            break;
                    }
                }

                // Same guard as in Update: precedence separates the report test from the pause and
                // agenda flags, and either group skips the rest of the frame.
                bool flag2 = global::UserReportingScript.instance && global::UserReportingScript.instance.CurrentUserReport != null && !global::UserReportingScript.instance.IsSubmitting() || (VarG.modePauseRebootFENLEREN || VarG.modePause || AgendaDisplay.instance != null && AgendaDisplay.instance.isWaitingTime);
                if (flag2)
                {
                    return;
                }
                if (global::IFSCL.Cutscenes.CutsceneManager.IsPlayingCutscene())
                {
                    return;
                }
                if (FadeManager.IsFading())
                {
                    return;
                }
                if (RealWorldCanvas.IsAssembleTeamOrAlertVisible())
                {
                    return;
                }
                if (RealWorldCanvas.IsAnyOverlayVisible())
                {
                    return;
                }
                // The question-popup check gets true here, where Update passes false.
                if (PopupManager.IsQuestionVisible(true))
                {
                    return;
                }
                if (EyeCatchScreen.IsMoveAllowed())
                {
                    return;
                }
                if (PrgFirewall.IsBlockMouseMove())
                {
                    return;
                }
                // Shutdown handling as in Update, bound to different key codes. The return stops
                // the hide check from firing in the same frame.
                if (Input.GetKeyDown((KeyCode)(-65)) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
                {
                    Pupitre.GetCurrentlyUsed().Shutdown(true, false);
                    return;
                }
                if (Input.GetKeyDown((KeyCode)(-107)) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
                {
                    Pupitre.GetCurrentlyUsed().HideShutdownBar(true);
                    return;
                }
                FenetreFocusManager.UpdateFrameSensitiveGraphicalUpdate();
                FirstBootScreen.UpdateVeryFast();
                PupitreCa.UpdateTimesFastInPupitre();

                // The screenshot shortcut here uses different key pairs, each with one key held
                // and one pressed this frame; either pair is enough.
                if ((Input.GetKey(KeyCode.P) && Input.GetKeyDown((KeyCode)(-198))) || (Input.GetKeyDown((KeyCode)(-92)) && Input.GetKey((KeyCode)151)))
                {
                    ScreenshotTool.TakeScreenshotof2x();
                }
            }
        }

        #endregion Désactivation OPTIMISATION/PURGE FONCTION

        /// <summary>
        /// Like ResetPrograms, this clears only webSc, which is enough to make the next eligible
        /// update fetch every cached program again.
        /// </summary>
        public static void ClearPrograms()
        {
            webSc = null;
        }

    }
}
