/*
 * Drives the game scene's per-call update in two variants that follow the same stages. Each
 * variant advances a real-time clock and play-time tracking, reads a few global hotkeys, and stops
 * if time is not running. It then ticks many subsystems and program windows, but only when nothing
 * pauses the game and initialisation has finished. Program references are fetched once and kept in
 * static fields that both methods share, and so are the counters fastLoop and slowLoop. These
 * counters spread less urgent work over passes: fastLoop cases run every 4 passes, and slowLoop
 * cases every 76 passes in UpdateLoop or every 12 in the alternate loop. A chain of early returns
 * then blocks the remaining input handling while any overlay, pause or cutscene is active.
 */
namespace IFSCL;

public class GameSceneLoop
{
    /// <summary>
    /// Slow-cycle counter, read by the switch on it in each loop method. UpdateLoop sets it back to
    /// 0 after its case 76, the alternate loop after its case 12.
    /// </summary>
    public static int slowLoop;

    /// <summary>
    /// Phase counter for the four-pass cycle, shared by both loop methods. UpdateLoop moves it
    /// through 1 to 4 and resets it to 0, while the alternate loop moves it through 0 to 3 and
    /// resets it to -1. The value one method leaves decides which case the other runs next.
    /// </summary>
    public static int fastLoop;

    /// <summary>
    /// Also serves as the sentinel for the lazy lookup. While it is null, each gated pass fetches
    /// every program reference below again. Once it is set, the whole lookup block is skipped and
    /// the cached references are reused.
    /// </summary>
    public static Programs.PrgWeb webSc;

    public static Programs.PrgWeb webPc;

    /// <summary>
    /// UpdateLoop fetches this for OSTarget.Olympe and the alternate loop for
    /// OSTarget.Olympe_LINUX. Whichever method first fills webSc decides the value, because the
    /// lookup block is skipped after that.
    /// </summary>
    public static Programs.PrgWeb webLp;

    /// <summary>
    /// These references are filled together in either method's lookup block and then called on
    /// every gated pass or from a counter case.
    /// </summary>
    public static Programs.PrgFenleren fenleren;

    public static Programs.PrgEnergieStat energieStat;

    public static Programs.PrgXanaTerrestre xanaT;

    public static Programs.PrgCryptoSmasher crypto;

    public static Programs.PrgVirtualBuilder vbuilder;

    public static Programs.PrgHyperscan hyperscan;

    public static Programs.PrgSuperscan superscan;

    public static Programs.PrgTransition trans;

    public static Programs.PrgEnergieTransm transm;

    public static Programs.PrgJournalDecrypt journalDecrypt;

    public static Programs.PrgCarthageDataFlux carthageFlux;

    public static Programs.PrgVMap vmap;

    public static Programs.PrgMonoscan monoscan;

    public static Programs.PrgGMap gmap;

    public static Programs.PrgClonageLG clonage;

    public static Programs.PrgVisuelUHD vis;

    /// <summary>
    /// Runs in four stages: clock and play-time tracking, global hotkeys, the gated simulation
    /// block driven by the two counters, and finally per-frame input handling that any open overlay
    /// can cut short.
    /// </summary>
    public static void UpdateLoop()
    {
        // Runs before the scene check, so this clock advances even while the scene is not loaded.
        // Time.deltaTime is scaled by Time.timeScale, so nothing is added while time is stopped.
        TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(UnityEngine.Time.deltaTime);
        EndGameStats.TrackPlayTime();
        // Nothing past this point runs until the game scene reports that it is loaded.
        if (!GameScene.IsLoaded())
        {
            return;
        }
        // These hotkeys are read before the timeScale check, so they still respond while time is
        // stopped. GetKeyDown is true only in the frame the key goes down.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Z))
        {
            GameSceneInputs.OnKeyEscape();
        }
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Hash) || UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode)150))
        {
            GameSceneInputs.OnKeyQuickAction();
        }
        // The same key toggles the radial menu, which opens at the mouse position. The toggle is
        // skipped in the scene with the name shown here and while G is held.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "incorrectValue" && UnityEngine.Input.GetKeyDown(UI.RadialMenuV2.menuKey) && !UnityEngine.Input.GetKey(UnityEngine.KeyCode.G))
        {
            if (UI.RadialMenuV2.IsShown())
            {
                UI.RadialMenuV2.Hide();
            }
            else
            {
                UI.RadialMenuV2.SetPosition(UnityEngine.Input.mousePosition);
                UI.RadialMenuV2.Show();
            }
        }
        // Any timeScale not above zero, such as 0 while time is stopped, ends the call here. That
        // skips the simulation and also the later input handling.
        if (!(UnityEngine.Time.timeScale > 0f))
        {
            return;
        }
        // When this gate fails, the counters do not advance either. The periodic cases then pick
        // up where they stopped once the gate passes again.
        if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd)
        {
            CursorManager.UpdateCursor();
            FenetreFocusManager.CheckFocusStatus();
            DiffVirtManager.UpdateDiffusion();
            RealMeteore.UpdateTimersFast();
            RealAutobus.UpdateTimersFast();
            // Runs in the first gated pass. Every call below relies on these references having
            // been fetched.
            if (webSc == null)
            {
                fenleren = ProgramsF.GetA_SC<Programs.PrgFenleren>();
                webSc = ProgramsF.GetAByOS<Programs.PrgWeb>(OSTarget.Aelita);
                webPc = ProgramsF.GetAByOS<Programs.PrgWeb>(OSTarget.Ssl);
                webLp = ProgramsF.GetAByOS<Programs.PrgWeb>(OSTarget.Olympe);
                energieStat = ProgramsF.GetA_SC<Programs.PrgEnergieStat>();
                xanaT = ProgramsF.GetA_SC<Programs.PrgXanaTerrestre>();
                crypto = ProgramsF.GetA_SC<Programs.PrgCryptoSmasher>();
                vbuilder = ProgramsF.GetA_SC<Programs.PrgVirtualBuilder>();
                hyperscan = ProgramsF.GetA_SC<Programs.PrgHyperscan>();
                trans = ProgramsF.GetA_SC<Programs.PrgTransition>();
                transm = ProgramsF.GetA_SC<Programs.PrgEnergieTransm>();
                superscan = ProgramsF.GetA_SC<Programs.PrgSuperscan>();
                journalDecrypt = ProgramsF.GetA_SC<Programs.PrgJournalDecrypt>();
                carthageFlux = ProgramsF.GetA_SC<Programs.PrgCarthageDataFlux>();
                vmap = ProgramsF.GetA_SC<Programs.PrgVMap>();
                gmap = ProgramsF.GetA_SC<Programs.PrgGMap>();
                monoscan = ProgramsF.GetA_SC<Programs.PrgMonoscan>();
                clonage = ProgramsF.GetA_SC<Programs.PrgClonageLG>();
                vis = ProgramsF.GetA_SC<Programs.PrgVisuelUHD>();
            }
            // Work that runs on every gated pass, ahead of the counter-driven cases.
            fenleren.UpdateTimersFast();
            webSc.UpdateTimersFast();
            webPc.UpdateTimersFast();
            webLp.UpdateTimersFast();
            energieStat.UpdateTimers();
            ScannerUIContainer.UpdateScannerUIs();
            GaugeVirtualObject.UpdateGauges();
            RealWorld.TowerAttack.UpdateAttacksFast();
            xanaT.UpdateTimersFast();
            crypto.UpdateTimersFast();
            Programs.Generic_PrgLecteur.UpdateTimersFast_ALL();
            Programs.PrgTelephone.UpdateTimersFast_ALL();
            LyokoGuerrier.UpdateTimersFast();
            VirtualWorld.Supercalculateur.UpdateTimersFast();
            VarG.skidbladnir.UpdateTimersFast();
            VarG.navskidP.UpdateTimersFast_DisableSkid();
            VarG.navskidR.UpdateTimersFast();
            VarG.navskidY.UpdateTimersFast_DisableSkid();
            VarG.navskidS.UpdateTimersFast_Stationary();
            Programs.CountdownsManager.UpdateCountdowns();
            hyperscan.UpdateTimersFast();
            Programs.PrgMaterCodeGenerator.Instance.UpdateTimersFast();
            RealWorld.RealPylon.UpdatePylons();
            // Both counters advance before their switches read them, so a counter left at 0 leads
            // to case 1 in this pass.
            fastLoop++;
            slowLoop += 1;
            // Case 4 sets fastLoop to 0, and the next pass increments it before the switch, so the
            // following pass lands on case 1. Cases 1 to 4 then each run once every four passes.
            switch (fastLoop)
            {
            case 1:
                superscan.UpdateTimersFast();
                ProgramsF.Reboot_reOpenUpdate();
                trans.UpdateTimersFast();
                vmap.UpdateTimersFast();
                LyokoGuerrier.CheckOrders();
                break;
            case 2:
                vmap.UpdateTimersFast();
                journalDecrypt.UpdateTimersFast();
                carthageFlux.UpdateTimersFast();
                break;
            case 3:
                VirtualWorld.Tour.UpdateAllTimersFast();
                if (vis.IsOpen(ignoreCoord: true))
                {
                    vis.UpdateTimersFast();
                }
                break;
            case 4:
                VirtualWorld.CombatScene.UpdateTimersFast();
                VirtualWorld.LyokoGuide.UpdateAllTimersFast();
                ReplikaGuide.UpdateReplikas();
                superscan.UpdateTimers();
                monoscan.UpdateTimers();
                clonage.UpdateTimers();
                VirtualWorld.Supercalculateur.UpdateState();
                VarG.meduseFonction.UpdateTimersFast();
                VarG.gardienFonction.UpdateTimersFast();
                fastLoop = 0;
                break;
            }
            // With slowLoop starting at 0, gated pass 1 runs case 1 and pass 8 runs case 8. Pass
            // 76 updates objectives and resets the counter, and pass 77 runs case 1 again, so each
            // case runs once per 76 gated passes.
            switch (slowLoop)
            {
            case 1:
                // The float casts give a fractional ratio, so a current level of 50 against an
                // initial 200 sends 0.25 to the side screens.
                RealWorld.PupitreSideScreens.instance.SetEnergyLevel((float)Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial);
                VirtualWorld.SeaVehicle.UpdateVehicles();
                VirtualWorld.FrontiereProfile.UpdateProfile();
                RealWorld.TowerAttack.UpdateAttacks();
                Camps.UpdateTimers();
                // These two programs are looked up on each run of this case rather than taken from
                // the cached fields.
                ProgramsF.GetA_SC<Programs.PrgCarthageCoreStatus>().UpdateTimers();
                ProgramsF.GetA_SC<Programs.PrgMegascan>().UpdateTimers();
                Camps.xana.hiveMind.UsualBossToHarassCheck();
                PhoneGuide.UpdateGuide();
                MissionManager.UpdateMissions();
                break;
            case 8:
                Programs.PrgTelephone.UpdateTimers_ALL();
                ProgramsF.GetA_SC<Programs.PrgBubbleTaldalor>().UpdateTimers();
                vbuilder.UpdateTimers();
                hyperscan.UpdateTimers();
                ProgramsF.GetA_SC<Programs.PrgAssemblerVehicle>().UpdateTimers();
                BarreTransfert.graph.UpdateGraph();
                break;
            case 76:
                GameObjectiveList.UpdateObjectives();
                GameObjectiveList.CheckObjectivesState();
                slowLoop = 0;
                break;
            }
        }
        // The && operators bind tighter than ||. The call returns if a user report is open and not
        // being submitted, if either pause flag is set, or if the agenda display exists and is
        // waiting. The bool and UnityEngine.Object casts use Unity's checks, which treat destroyed
        // objects as null.
        if ((bool)global::UserReportingScript.instance && global::UserReportingScript.instance.CurrentUserReport != null && !global::UserReportingScript.instance.IsSubmitting() || VarG.modePauseRebootFENLEREN || VarG.modePause || (UnityEngine.Object)UI.AgendaDisplay.instance != (UnityEngine.Object)null && UI.AgendaDisplay.instance.isWaitingTime)
        {
            return;
        }
        // Each check in this chain returns early, which skips focus, boot-screen, console-input
        // and screenshot handling while that condition holds.
        if (Cutscenes.CutsceneManager.IsPlaying())
        {
            return;
        }
        if (UI.FadeManager.IsFading())
        {
            return;
        }
        if (UI.RealWorldCanvas.IsAssembleTeamOrAlertVisible())
        {
            return;
        }
        if (UI.RealWorldCanvas.IsPhoneVisible())
        {
            return;
        }
        if (UI.PopupManager.IsAnyPopupVisible(ignorePhoneCall: false))
        {
            return;
        }
        if (EyeCatchScreen.IsShowing())
        {
            return;
        }
        // A true result means the firewall program handled the key in this frame, so the remaining
        // handling is skipped.
        if (Programs.PrgFirewall.TryOnKeyReturn())
        {
            return;
        }
        // Shuts down the active console only while its shutdown bar is showing. The return keeps
        // the hide branch below from running in the same frame.
        if (UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode)(-20)) && (UnityEngine.Object)RealWorld.Pupitre.GetActive() != (UnityEngine.Object)null && RealWorld.Pupitre.GetActive().IsShutDownBarActivated())
        {
            RealWorld.Pupitre.GetActive().Shutdown(animated: true, anonymMode: true);
            return;
        }
        // A different key, under the same condition, hides the shutdown bar with animation instead
        // of shutting the console down.
        if (UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode)(-12)) && (UnityEngine.Object)RealWorld.Pupitre.GetActive() != (UnityEngine.Object)null && RealWorld.Pupitre.GetActive().IsShutDownBarActivated())
        {
            RealWorld.Pupitre.GetActive().HideShutdownBar(animated: true);
            return;
        }
        // Reached only when none of the checks above has returned.
        FenetreFocusManager.UpdateFocus();
        FirstBootScreen.UpdateScreen();
        RealWorld.PupitreCa.UpdateInputs();
        // Takes a screenshot for either of two combinations, each one a held key plus a key
        // pressed in this frame.
        if ((UnityEngine.Input.GetKey((UnityEngine.KeyCode)(-54)) && UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode)170)) || (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Q) && UnityEngine.Input.GetKey((UnityEngine.KeyCode)(-100))))
        {
            ScreenshotTool.TakeScreenshot();
        }
    }

    /// <summary>
    /// Follows the same stages as UpdateLoop. It gates on GameScene.IsActive, calls differently
    /// named members in several places, uses other key codes and a different scene name, and runs a
    /// 0 to 3 fast cycle and a 12-pass slow cycle.
    /// </summary>
    public static void UpdateLoopAlternate()
    {
        // Advances the same real-time clock as UpdateLoop before the scene check, and tracks play
        // time through UpdatePlayTime.
        TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(UnityEngine.Time.deltaTime);
        EndGameStats.UpdatePlayTime();
        if (!GameScene.IsActive())
        {
            return;
        }
        // Like UpdateLoop's hotkeys, these are read before the timeScale check and work while time
        // is stopped. Zoom-out responds to either of two keys.
        if (UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode)(-97)))
        {
            GameSceneInputs.OnKeyCancel();
        }
        if (UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode)(-112)) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Minus))
        {
            GameSceneInputs.OnKeyZoomOut();
        }
        // Toggles the radial menu unless the active scene has the name shown here or the Dollar
        // key is held. It opens at the mouse position and closes on the next press.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "MILANO" && UnityEngine.Input.GetKeyDown(UI.RadialMenuV2.menuKey) && !UnityEngine.Input.GetKey(UnityEngine.KeyCode.Dollar))
        {
            if (UI.RadialMenuV2.IsOpen())
            {
                UI.RadialMenuV2.Close();
            }
            else
            {
                UI.RadialMenuV2.MoveTo(UnityEngine.Input.mousePosition);
                UI.RadialMenuV2.Open();
            }
        }
        // A timeScale that is not above zero ends the call here, as in UpdateLoop.
        if (!(UnityEngine.Time.timeScale > 0f))
        {
            return;
        }
        // Same gate as UpdateLoop. While it fails, neither counter advances.
        if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd)
        {
            CursorManager.UpdateCursor();
            FenetreFocusManager.CheckFocus();
            DiffVirtManager.UpdateDiffusionFast();
            RealMeteore.UpdateMeteors();
            RealAutobus.UpdateBus();
            // Fills the same shared fields as UpdateLoop's lookup, except that webLp is fetched
            // for OSTarget.Olympe_LINUX.
            if (webSc == null)
            {
                fenleren = ProgramsF.GetA_SC<Programs.PrgFenleren>();
                webSc = ProgramsF.GetAByOS<Programs.PrgWeb>(OSTarget.Aelita);
                webPc = ProgramsF.GetAByOS<Programs.PrgWeb>(OSTarget.Ssl);
                webLp = ProgramsF.GetAByOS<Programs.PrgWeb>(OSTarget.Olympe_LINUX);
                energieStat = ProgramsF.GetA_SC<Programs.PrgEnergieStat>();
                xanaT = ProgramsF.GetA_SC<Programs.PrgXanaTerrestre>();
                crypto = ProgramsF.GetA_SC<Programs.PrgCryptoSmasher>();
                vbuilder = ProgramsF.GetA_SC<Programs.PrgVirtualBuilder>();
                hyperscan = ProgramsF.GetA_SC<Programs.PrgHyperscan>();
                trans = ProgramsF.GetA_SC<Programs.PrgTransition>();
                transm = ProgramsF.GetA_SC<Programs.PrgEnergieTransm>();
                superscan = ProgramsF.GetA_SC<Programs.PrgSuperscan>();
                journalDecrypt = ProgramsF.GetA_SC<Programs.PrgJournalDecrypt>();
                carthageFlux = ProgramsF.GetA_SC<Programs.PrgCarthageDataFlux>();
                vmap = ProgramsF.GetA_SC<Programs.PrgVMap>();
                gmap = ProgramsF.GetA_SC<Programs.PrgGMap>();
                monoscan = ProgramsF.GetA_SC<Programs.PrgMonoscan>();
                clonage = ProgramsF.GetA_SC<Programs.PrgClonageLG>();
                vis = ProgramsF.GetA_SC<Programs.PrgVisuelUHD>();
            }
            fenleren.UpdateTimersFast();
            webSc.UpdateTimersFast();
            webPc.UpdateTimersFast();
            webLp.UpdateTimersFast();
            energieStat.UpdateTimers();
            ScannerUIContainer.RefreshScannerUIs();
            GaugeVirtualObject.RefreshGauges();
            RealWorld.TowerAttack.RefreshAttacks();
            xanaT.UpdateTimersFast();
            crypto.UpdateTimersFast();
            Programs.Generic_PrgLecteur.UpdateTimersFast_ALL();
            Programs.PrgTelephone.UpdateTimersFast_ALL();
            LyokoGuerrier.UpdateTimersFast();
            VirtualWorld.Supercalculateur.UpdateTimersFast();
            VarG.skidbladnir.UpdateTimersFast();
            VarG.navskidP.UpdateTimersFast();
            VarG.navskidR.UpdateTimersFast_Silent();
            VarG.navskidY.UpdateTimersFast();
            VarG.navskidS.UpdateTimersFast();
            Programs.CountdownsManager.RefreshCountdowns();
            hyperscan.UpdateTimersFast();
            Programs.PrgMaterCodeGenerator.Instance.UpdateTimersFast();
            RealWorld.RealPylon.RefreshPylons();
            // Starting from the default 0, the first pass raises fastLoop to 1 and runs case 1.
            // Case 0 first runs on the pass after case 3 has reset the counter to -1.
            fastLoop++;
            slowLoop += 1;
            // Case 3 sets fastLoop to -1, and the next pass increments it to 0, so each case runs
            // once every four passes.
            switch (fastLoop)
            {
            case 0:
                superscan.UpdateTimersFast();
                ProgramsF.Reboot_reOpenUpdate();
                trans.UpdateTimersFast();
                vmap.UpdateTimersFast();
                LyokoGuerrier.CheckOrders();
                break;
            case 1:
                vmap.UpdateTimersFast();
                journalDecrypt.UpdateTimersFast();
                carthageFlux.UpdateTimersFast();
                break;
            case 2:
                VirtualWorld.Tour.UpdateTowers();
                if (vis.IsOpen(ignoreCoord: true))
                {
                    vis.UpdateTimersFast();
                }
                break;
            case 3:
                VirtualWorld.CombatScene.UpdateCombat();
                VirtualWorld.LyokoGuide.UpdateAllTimersFast();
                ReplikaGuide.UpdateReplikas();
                superscan.UpdateTimers();
                monoscan.UpdateTimers();
                clonage.UpdateTimers();
                VirtualWorld.Supercalculateur.UpdateTimers();
                VarG.meduseFonction.UpdateTimersFast5();
                VarG.gardienFonction.UpdateTimersFast();
                fastLoop = -1;
                break;
            }
            // Case 12 sets slowLoop to 0, so the next pass runs case 1 again.
            switch (slowLoop)
            {
            // Runs once per 12 gated passes. Starting from 0, that is passes 1, 13, 25 and so on.
            case 1:
                RealWorld.PupitreSideScreens.instance.SetEnergyLevel((float)Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial);
                VirtualWorld.SeaVehicle.UpdateAllTimers();
                VirtualWorld.FrontiereProfile.EffacementProgressif();
                RealWorld.TowerAttack.UpdateTimers();
                Camps.UpdateTimers();
                ProgramsF.GetA_SC<Programs.PrgCarthageCoreStatus>().UpdateTimers();
                ProgramsF.GetA_SC<Programs.PrgMegascan>().UpdateTimers();
                Camps.xana.hiveMind.UsualBossToHarassCheck();
                PhoneGuide.CheckGuide();
                MissionManager.CheckMissions();
                break;
            case 12:
                {
                    // Walks every combat program in the shared list but updates timers only for
                    // the visible ones. Hidden ones miss this cycle's update.
                    foreach (Programs.PrgCombat item in Programs.PrgCombat.liste)
                    {
                        if (item.IsVisible())
                        {
                            item.UpdateTimers();
                        }
                    }
                    // The reset comes after the loop, so every visible combat program has been
                    // updated before the slow cycle starts again.
                    slowLoop = 0;
                    break;
                }
            }
        }
        // Same blocking condition as in UpdateLoop. A pending user report, either pause flag or a
        // waiting agenda stops the input handling below.
        if ((bool)global::UserReportingScript.instance && global::UserReportingScript.instance.CurrentUserReport != null && !global::UserReportingScript.instance.IsSubmitting() || VarG.modePauseRebootFENLEREN || VarG.modePause || (UnityEngine.Object)UI.AgendaDisplay.instance != (UnityEngine.Object)null && UI.AgendaDisplay.instance.isWaitingTime)
        {
            return;
        }
        // The checks from here on use the alternate member names, but each still returns early and
        // skips the input handling at the end.
        if (Cutscenes.CutsceneManager.IsRunning())
        {
            return;
        }
        if (UI.FadeManager.IsFadeVisible())
        {
            return;
        }
        if (UI.RealWorldCanvas.IsAssembleTeamOrAlertVisible())
        {
            return;
        }
        if (UI.RealWorldCanvas.IsDialogVisible())
        {
            return;
        }
        if (UI.PopupManager.IsTherePopupActivated(ignorePhoneCall: false))
        {
            return;
        }
        if (EyeCatchScreen.IsDisplayed())
        {
            return;
        }
        // A true result means the firewall program consumed the key for this frame.
        if (Programs.PrgFirewall.TryHandleKey())
        {
            return;
        }
        // Each branch returns, so only one console action runs per frame.
        if (UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode)(-35)) && (UnityEngine.Object)RealWorld.Pupitre.GetCurrentlyUsed() != (UnityEngine.Object)null && RealWorld.Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
        {
            RealWorld.Pupitre.GetCurrentlyUsed().Shutdown(animated: true, anonymMode: true);
            return;
        }
        // This check uses GetActive, while the shutdown check above uses GetCurrentlyUsed. It also
        // hides the bar without animation.
        if (UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode)(-86)) && (UnityEngine.Object)RealWorld.Pupitre.GetActive() != (UnityEngine.Object)null && RealWorld.Pupitre.GetActive().IsShutDownBarActivated())
        {
            RealWorld.Pupitre.GetActive().HideShutdownBar(animated: false);
            return;
        }
        // Reached only after every blocking check has passed.
        FenetreFocusManager.UpdateFocus();
        FirstBootScreen.RefreshScreen();
        RealWorld.PupitreCa.HandleInputs();
        // Takes a screenshot for either of two combinations, each pairing a held key with a key
        // pressed in this frame, using this variant's own codes.
        if ((UnityEngine.Input.GetKey((UnityEngine.KeyCode)129) && UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode)2)) || (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.RightParen) && UnityEngine.Input.GetKey((UnityEngine.KeyCode)7)))
        {
            ScreenshotTool.CaptureScreenshot();
        }
    }
}
