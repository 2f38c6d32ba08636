/*
 * Per-frame game loop that advances a real-time countdown clock, handles global hotkeys and the
 * radial menu, then drives timer updates across the game's programs and world systems. Program
 * instances are fetched once into shared static fields, with webSc as the marker that the cache is
 * filled; the two reset methods null that marker to force a refetch. Two shared counters, fastLoop
 * and slowLoop, spread work across frames so that only some updates run on a given frame. After
 * the updates, a chain of early returns blocks console input while any cutscene, fade, overlay,
 * popup or similar screen is up. DectUpdateAll_Bureau5 follows the same structure with different
 * member variants, OS targets and slow schedule, and shares every counter and cached field with
 * DectUpdateAll.
 */
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    // CENTRALISATION EN 1 SEULE LIGNE DE TOUTES LES UPDATES, UPDATEFIXED, ETC... DU JEU
    // Permet de savoir en 1 seul point toutes les fonctions qui sont appellées à chaque
    // update (et donc purge ou courte mise à jour) du jeu.

    public partial class GameSceneLoop
    {
        /// <summary>
        /// Work order matters: the countdown clock and end-game stats advance before the
        /// canPerformGameActions gate, so they keep running on frames where every other step is
        /// skipped.
        /// </summary>
        public static void DectUpdateAll()
        {
            // Time.deltaTime is scaled by Time.timeScale, so this clock stops while timeScale is
            // 0. At 60 fps and scale 1, each call adds about 0.0167 s.
            TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);
            EndGameStats.EndGameStatsUpdate();

            // When this is false, the frame ends here, so no hotkey, radial menu, timer or console
            // input is handled.
            if (!GameScene.canPerformGameActions()) return; // On check le gameSC et non SC, sinon c'est pas lancé de le début.

            // GetKeyDown is true only on the frame the key goes down, so holding Tab calls the
            // escape callback once, not every frame.
            if (Input.GetKeyDown(KeyCode.Tab))
                GameSceneInputs.EscapeCallback();

            // Either of the two key codes triggers the F3 callback, and pressing both on the same
            // frame still calls it once because of the short-circuit ||.
            if (Input.GetKeyDown((KeyCode)(-60)) || Input.GetKeyDown((KeyCode)(-100)))
                GameSceneInputs.F3Callback();

            // The radial menu toggles on menuKey, except in the scene named here or while the
            // listed key is held. An open menu is hidden; a closed one is moved to the cursor and
            // shown.
            if (SceneManager.GetActiveScene().name != "devirtImpoParalyser" && Input.GetKeyDown(RadialMenuV2.menuKey) && !Input.GetKey((KeyCode)199))
            {
                if (RadialMenuV2.IsOpened())
                {
                    RadialMenuV2.Hide();
                }
                else
                {
                    // Position is set before Show so the menu first appears at the mouse location
                    // rather than at its previous spot.
                    RadialMenuV2.SetPosition(Input.mousePosition);
                    RadialMenuV2.Show();
                }
            }

            // The whole block below, including console input, is skipped when time runs at 0.1 or
            // slower. For example, timeScale 0 skips it and timeScale 0.5 lets it run.
            if (Time.timeScale > 0.1f)
            {
                // Subsystem timers run only while the game is unpaused, not over, not quitting,
                // not restarting and fully initialised. Input handling further down still runs
                // when this is false, as long as timeScale is above 0.1.
                if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd)
                {
                    CursorManager.UpdateCursor();
                    FenetreFocusManager.CheckFocus();
                    DiffVirtManager.CheckAllFocus();
                    RealMeteore.UpdateAll();
                    RealAutobus.BusUpdate();

                    // Only webSc is tested, so all nineteen fields are fetched together on the
                    // first gated frame and again after PrgCombatReset or PrgCombatReset_2 nulls
                    // webSc. Until then, the other fields keep whatever references they were
                    // given.
                    if (webSc == null) // Chargement uniquement nécessaire lors de la première update, évite code spaghetti en premier lieu !
                    {
                        fenleren = ProgramsF.GetA_SC<PrgFenleren>();
                        webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.EmpyrionNet);
                        webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Replika);
                        webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Laptop);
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

                    // Actions très rapides.
                    fenleren.UpdateTimersFast();
                    // These fast updates run in this fixed order on every frame that passes the
                    // gate above, with no frame skipping.
                    webSc.UpdateTimersFast();
                    webPc.UpdateTimersFast();
                    webLp.UpdateTimersFast();
                    energieStat.UpdateTimers();
                    ScannerUIContainer.UpdateTimersFast();
                    GaugeVirtualObject.UpdateTimersFast();
                    TowerAttack.UpdateTimersFast();
                    xanaT.UpdateTimersFast();
                    crypto.UpdateTimersFast();
                    Generic_PrgLecteur.UpdateTimersFast_ALL();
                    PrgTelephone.UpdateTimersFast_ALL();
                    LyokoGuerrier.UpdateAllTimerFast();
                    Supercalculateur.UpdateTimersFast();
                    VarG.skidbladnir.UpdateTimersFast();
                    VarG.navskidP.UpdateTimersFast5();
                    VarG.navskidR.UpdateTimersFast2();
                    VarG.navskidY.UpdateTimersFast2();
                    VarG.navskidS.UpdateTimersFast5();
                    CountdownsManager.UpdateTimers();
                    hyperscan.UpdateTimersFast();
                    PrgMaterCodeGenerator.Instance.UpdateTimersFast();
                    RealPylon.UpdateTimersFast();

                    // Both counters are incremented before their switches are read. When fastLoop
                    // hits 3 it is set to -1, so the next frames see 0, 1, 2, 3 again, and each
                    // fast case runs once every four gated frames.
                    fastLoop += 1;
                    slowLoop += 1;
                    switch (fastLoop)
                    {
                        case 0:
                            // Frame 0 of the four-frame cycle handles superscan fast timers,
                            // reopening programs after a reboot, transitions, the first of two
                            // vmap fast ticks, and the second warrior timer pass.
                            superscan.UpdateTimersFast();
                            ProgramsF.Reboot_reOpenUpdate();
                            trans.UpdateTimersFast();
                            vmap.UpdateTimersFast();
                            LyokoGuerrier.UpdateAllTimers2();
                            break;
                        case 1:
                            // vmap fast timers also run in case 0, so they tick twice per
                            // four-frame cycle while the other programs here tick once.
                            vmap.UpdateTimersFast();
                            journalDecrypt.UpdateTimersFast();
                            carthageFlux.UpdateTimersFast();
                            break;
                        case 2:
                            Tour.UpdateTimersFast();
                            // The visual program is only updated while IsOpen(true) reports it
                            // open, so a closed window costs nothing on this frame.
                            if (vis.IsOpen(true))
                                vis.UpdateTimersFast();
                            break;
                        case 3:
                            CombatScene.UpdateAllTimersFast();
                            LyokoGuide.UpdateAllTimersFast();
                            ReplikaGuide.UpdateAllTimersFast();
                            superscan.UpdateTimers();
                            monoscan.UpdateTimers();
                            clonage.UpdateTimers();
                            Supercalculateur.UpdateTimers();
                            VarG.meduseFonction.UpdateTimersFast();
                            VarG.gardienFonction.UpdateTimersFast();
                            // -1 rather than 0, because the increment at the top of the next frame
                            // brings it back to 0.
                            fastLoop = -1;
                            break;
                    }

                    // slowLoop counts 1 to 73 and is reset to 0 at 73. Cases 1, 3, 8 and 73
                    // therefore each run once per 73 gated frames, about 1.2 s at 60 fps.
                    switch (slowLoop)
                    {
                        case 1:
                            // Passes the energy ratio of current to initial level. The float cast
                            // keeps the result fractional even if both fields are integers: 50 and
                            // 200 give 0.25, not 0.
                            PupitreSideScreens.instance.UpdateAgendaAndSideScreens(Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial);
                            SeaVehicle.UpdateAllTimers();
                            FrontiereProfile.UpdateTimersFast();
                            TowerAttack.UpdateTimersSlow();
                            Camps.UpdateTimerSlow();
                            // These two programs are looked up on every pass through this case
                            // rather than taken from the cache filled above.
                            ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
                            ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
                            Camps.xana.hiveMind.UsualBossToHarassCheck();
                            PhoneGuide.UpdateAllTimers();
                            MissionManager.UpdateTimerSlow2();
                            break;
                        case 8:
                            // Only a warrior holding a laptop-plug order is handled. If it is
                            // fully Lyokoised and the antenna is not connected, it sends a
                            // character-specific SMS and fires the antenna event; otherwise the
                            // hologram is refreshed.
                            if (LyokoGuerrier.hasOrderToPlugLaptop != null)
                            {
                                if (LyokoGuerrier.hasOrderToPlugLaptop.GetLocation(false) == LocationProperty.fullLyokoised)
                                {
                                    if (!RealWorldStage.instance.isAntennaConnected)
                                    {
                                        // Ulrich, Odd and Aelita each get their own message key;
                                        // every other character falls through to the default key.
                                        switch (LyokoGuerrier.hasOrderToPlugLaptop.character)
                                        {
                                            case CharacterBase.ulrich:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("ATCCGC"));
                                                break;
                                            case CharacterBase.odd:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("SetCursorState from OverCheck"));
                                                break;
                                            case CharacterBase.aelita:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("dd.MM.yyyy"));
                                                break;
                                            default:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms(" for costume: "));
                                                break;
                                        }

                                        // Runs after the SMS, for whichever character sent it, and
                                        // only while the antenna is still reported as
                                        // disconnected.
                                        RealWorldStage.instance.PlugLaptopAntennaEvent(false, false);
                                    }
                                }
                                else
                                {
                                    // Reached when the ordered warrior is not fully Lyokoised,
                                    // whether or not the antenna is connected.
                                    RealWorldStage.instance.RefreshHolo(false, true);
                                }
                            }

                            transm.UpdateTimersSlow();
                            vmap.UpdateTimers();
                            gmap.UpdateTimers();
                            // The three terminals are resolved by OS target on each pass rather
                            // than cached; their targets match the ones used for the web programs
                            // above.
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.EmpyrionNet).UpdateTimers();
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Carthage).UpdateTimers();
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Laptop).UpdateTimers();
                            break;
                        case 3:
                            PrgTelephone.UpdateTimers_ALL();
                            ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers();
                            vbuilder.UpdateTimers();
                            hyperscan.UpdateTimers();
                            ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();
                            BarreTransfert.graph.UpdateTimerSlow();
                            break;
                        case -104:
                            GameObjectiveList.UpdateTimer_OldMissions();
                            GameObjectiveList.UpdateTimer_NewMissions();
                            break;
                        case 73:
                            // Every combat program in the shared list is walked, but only those
                            // reporting IsVisible get their timers updated.
                            foreach (var item in PrgCombat.liste)
                            {
                                if (item.IsVisible())
                                    item.UpdateTimers();
                            }
                            // Resets to 0, so the increment on the next gated frame lands on case
                            // 1 and starts the cycle again.
                            slowLoop = 0;
                            break;
                    }
                }

                // && binds tighter than ||, so this returns when a user report exists and is not
                // being submitted, or the FENLEREN reboot pause is on, or the game is paused, or
                // the agenda is waiting.
                if (UserReportingScript.instance != null && UserReportingScript.instance.CurrentUserReport != null && !UserReportingScript.instance.IsSubmitting() || VarG.modePauseRebootFENLEREN || VarG.modePause || AgendaDisplay.instance != null && AgendaDisplay.instance.isWaitingTime)
                    return;

                // Each check from here on returns early. The shutdown keys, focus end-check and
                // desk updates run only when no cutscene, fade, alert, overlay, independent popup,
                // eye-catch screen or firewall program is up.
                if (CutsceneManager.IsPlayingCutscene())
                    return;

                if (FadeManager.IsFading())
                    return;

                if (RealWorldCanvas.IsAssembleTeamOrAlertVisible())
                    return;

                if (RealWorldCanvas.IsAnyOverlayVisible())
                    return;

                if (PopupManager.IsAnyPopupIndependent(true))
                    return;

                if (EyeCatchScreen.IsAnyOpened())
                    return;

                if (PrgFirewall.IsAnyOpen())
                    return;

                // This key shuts down the focused console only while its shutdown bar is active,
                // then ends the frame, so the later steps do not run on the same frame.
                if (Input.GetKeyDown((KeyCode)(-55)) && Pupitre.GetFocused() != null && Pupitre.GetFocused().IsShutDownBarActivated())
                {
                    Pupitre.GetFocused().Shutdown(true, true);
                    return;
                }

                // This second key is checked only if the first did not fire. It hides the shutdown
                // bar on the console in use, which may differ from the focused one, and ends the
                // frame.
                if (Input.GetKeyDown((KeyCode)(-118)) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
                {
                    Pupitre.GetCurrentlyUsed().HideShutdownBar(false);
                    return;
                }

                // Closes the focus check begun by CheckFocus above. It can run on frames where
                // CheckFocus was skipped because the pause, game-over or init gate was closed.
                FenetreFocusManager.EndCheckFocus();
                FirstBootScreen.EndUpdateForceComputerDesk();
                PupitreCa.PupitreMainUpdate();

                // By precedence this is two combos: the first key held with the second pressed, or
                // the third pressed with the fourth held. Either one takes a screenshot.
                if (Input.GetKey(KeyCode.Escape) && Input.GetKeyDown((KeyCode)173) || (Input.GetKeyDown((KeyCode)4) && Input.GetKey((KeyCode)88)))
                    ScreenshotTool.CaptureScreenshot();
            }
        }

        /// <summary>
        /// Same frame pipeline as DectUpdateAll but with its own gate, callbacks and OS targets. It
        /// reads and writes the same fastLoop, slowLoop and cached fields, so whichever method
        /// fills the cache first decides which OS instances both of them use.
        /// </summary>
        public static void DectUpdateAll_Bureau5()
        {
            // Advances the shared real-time clock by the scaled frame delta, the same as
            // DectUpdateAll, before any gate.
            TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);
            EndGameStats.EndGameStatsUpdate2();

            // Everything below, hotkeys included, depends on canPerformGameActions2 rather than
            // the gate used by DectUpdateAll.
            if (!GameScene.canPerformGameActions2()) return; // On check le gameSC et non SC, sinon c'est pas lancé de le début.

            // The Percent key triggers EscapeCallback2 on its key-down frame only.
            if (Input.GetKeyDown(KeyCode.Percent))
                GameSceneInputs.EscapeCallback2();

            // Either key code triggers F12Callback; pressing both on the same frame still calls it
            // once.
            if (Input.GetKeyDown((KeyCode)(-33)) || Input.GetKeyDown((KeyCode)(-94)))
                GameSceneInputs.F12Callback();

            // Same open or close toggle as DectUpdateAll, but through IsDisplayed, Hide2,
            // SetPosition2 and Show2, with a different excluded scene name and held key.
            if (SceneManager.GetActiveScene().name != "\n" && Input.GetKeyDown(RadialMenuV2.menuKey) && !Input.GetKey((KeyCode)(-102)))
            {
                if (RadialMenuV2.IsDisplayed())
                {
                    RadialMenuV2.Hide2();
                }
                else
                {
                    RadialMenuV2.SetPosition2(Input.mousePosition);
                    RadialMenuV2.Show2();
                }
            }

            // Same 0.1 time-scale threshold: slowed or stopped time skips both the timers and the
            // input section.
            if (Time.timeScale > 0.1f)
            {
                if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd)
                {
                    CursorManager.UpdateCursor();
                    FenetreFocusManager.CheckFocus();
                    DiffVirtManager.CheckAllFocus2();
                    RealMeteore.UpdateAll2();
                    RealAutobus.UpdateTimersFast();

                    // Same webSc sentinel, but the three web programs come from different OS
                    // targets. These fields are shared, so a cache already filled by DectUpdateAll
                    // is kept and not refetched here.
                    if (webSc == null) // Chargement spacemeulé uniquement nécessaire lors de la première update, évite code spaghetti en premier lieu !
                    {
                        fenleren = ProgramsF.GetA_SC<PrgFenleren>();
                        webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.MoebiusAccess);
                        webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.LGTransceiver);
                        webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.LaptopRepairTracker);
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

                    // Actions très rapides.
                    fenleren.UpdateTimersFast();
                    // Fast updates run every gated frame in this order, using the Fast5, Fast45
                    // and similar variants where this loop differs from DectUpdateAll.
                    webSc.UpdateTimersFast();
                    webPc.UpdateTimersFast();
                    webLp.UpdateTimersFast();
                    energieStat.UpdateTimers();
                    ScannerUIContainer.UpdateTimersFast5();
                    GaugeVirtualObject.UpdateTimersFast5();
                    TowerAttack.UpdateTimersFast5();
                    xanaT.UpdateTimersFast();
                    crypto.UpdateTimersFast();
                    Generic_PrgLecteur.UpdateTimersFast_ALL();
                    PrgTelephone.UpdateTimersFast_ALL2();
                    LyokoGuerrier.UpdateAllTimers_Delegate();
                    Supercalculateur.UpdateTimersFast();
                    VarG.skidbladnir.UpdateTimersFast();
                    VarG.navskidP.UpdateTimersFast();
                    VarG.navskidR.UpdateTimersFast5();
                    VarG.navskidY.UpdateTimersFast45();
                    VarG.navskidS.UpdateTimersFast5();
                    CountdownsManager.UpdateTimers2();
                    hyperscan.UpdateTimersFast();
                    PrgMaterCodeGenerator.Instance.UpdateTimersFast();
                    RealPylon.UpdateTimersFast5();

                    // Same four-frame fastLoop cycle: case 3 sets -1, and the increment brings it
                    // back to 0. Case 0 here calls UpdateAllTimers instead of UpdateAllTimers2.
                    fastLoop += 1;
                    slowLoop += 1;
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
                            Tour.UpdateTimersFast();
                            // Unlike DectUpdateAll, the open check is made with false as its
                            // argument.
                            if (vis.IsOpen(false))
                                vis.UpdateTimersFast();
                            break;
                        case 3:
                            CombatScene.UpdateAllTimersFast();
                            LyokoGuide.UpdateAllTimersFast();
                            ReplikaGuide.UpdateAllTimersFast();
                            superscan.UpdateTimers();
                            monoscan.UpdateTimers();
                            clonage.UpdateTimers();
                            Supercalculateur.UpdateTimers5();
                            VarG.meduseFonction.UpdateTimersFast5();
                            VarG.gardienFonction.UpdateTimersFast5();
                            fastLoop = -1;
                            break;
                    }

                    // Here slowLoop is reset to -1 at 77, so it counts 0 to 77. Cases 0, 4, 8 and
                    // 77 each run once per 78 gated frames.
                    switch (slowLoop)
                    {
                        case 0:
                            // Passes the same current-to-initial energy ratio as in DectUpdateAll,
                            // but to UpdatePupSideScreenInfos.
                            PupitreSideScreens.instance.UpdatePupSideScreenInfos(Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial);
                            SeaVehicle.UpdateAllTimers();
                            FrontiereProfile.UpdateTimersFast2();
                            TowerAttack.UpdateTimersSlow();
                            Camps.UpdateTimerSlow();
                            ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
                            ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
                            Camps.xana.hiveMind.UsualBossToHarassCheck();
                            PhoneGuide.UpdateAllTimers2();
                            MissionManager.UpdateTimerSlow();
                            break;
                        case 4:
                            if (LyokoGuerrier.hasOrderToPlugLaptop != null)
                            {
                                // This loop checks for partiallyLyokoised through
                                // GetLocation(true), where DectUpdateAll checks fullLyokoised
                                // through GetLocation(false).
                                if (LyokoGuerrier.hasOrderToPlugLaptop.GetLocation(true) == LocationProperty.partiallyLyokoised)
                                {
                                    if (!RealWorldStage.instance.isAntennaConnected)
                                    {
                                        switch (LyokoGuerrier.hasOrderToPlugLaptop.character)
                                        {
                                            case CharacterBase.ulrich:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("Cannot Close Door >> (direct="));
                                                break;
                                            case CharacterBase.odd:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms(" is supersmoked By  => "));
                                                break;
                                            case CharacterBase.aelita:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("dd.MM.yyyy"));
                                                break;
                                            default:
                                                RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("_BaseColor"));
                                                break;
                                        }

                                        // Fired only after the SMS, and only while the antenna is
                                        // still disconnected; it uses the second variant of the
                                        // plug event.
                                        RealWorldStage.instance.PlugLaptopAntennaEvent2(false, true);
                                    }
                                }
                                else
                                {
                                    // Reached when the ordered warrior is not partially Lyokoised;
                                    // the hologram refresh uses false for both arguments here.
                                    RealWorldStage.instance.RefreshHolo(false, false);
                                }
                            }

                            transm.UpdateTimersSlow2();
                            vmap.UpdateTimers();
                            gmap.UpdateTimers();
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.MoebiusAccess).UpdateTimers();
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LGTransceiver).UpdateTimers();
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LaptopRepairTracker).UpdateTimers();
                            break;
                        case 8:
                            PrgTelephone.UpdateTimers_ALL2();
                            ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers();
                            vbuilder.UpdateTimers();
                            hyperscan.UpdateTimers();
                            ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();
                            BarreTransfert.graph.UpdateTimerSlow5();
                            break;
                        case -69:
                            GameObjectiveList.UpdateTimerInfini();
                            GameObjectiveList.UpdateTimer_NewMissions();
                            break;
                        case 77:
                            // Only visible combat programs get their timers updated, the same as
                            // in DectUpdateAll.
                            foreach (var item in PrgCombat.liste)
                            {
                                if (item.IsVisible())
                                    item.UpdateTimers();
                            }
                            // Set to -1 so the next increment gives 0 and case 0 opens the new
                            // cycle.
                            slowLoop = -1;
                            break;
                    }
                }

                // Same precedence as in DectUpdateAll: any one of the four grouped conditions ends
                // the frame before input handling.
                if (UserReportingScript.instance != null && UserReportingScript.instance.CurrentUserReport != null && !UserReportingScript.instance.IsSubmitting() || VarG.modePauseRebootFENLEREN || VarG.modePause || AgendaDisplay.instance != null && AgendaDisplay.instance.isWaitingTime)
                    return;

                // This chain of blocking checks uses the variant-2 queries of each manager; any
                // one that is true ends the frame.
                if (CutsceneManager.IsPlayingCutscene2())
                    return;

                if (FadeManager.IsFading2())
                    return;

                if (RealWorldCanvas.IsAssembleTeamOrAlertVisible())
                    return;

                if (RealWorldCanvas.IsAnyOverlayVisible())
                    return;

                if (PopupManager.IsAnyPopupIndependent2(false))
                    return;

                if (EyeCatchScreen.IsAnyOpened2())
                    return;

                if (PrgFirewall.IsAnyOpen2())
                    return;

                // Shuts down the focused console with false as the second argument, then ends the
                // frame.
                if (Input.GetKeyDown((KeyCode)(-85)) && Pupitre.GetFocused() != null && Pupitre.GetFocused().IsShutDownBarActivated())
                {
                    Pupitre.GetFocused().Shutdown(true, false);
                    return;
                }

                // Checked only if the previous key did not fire; passes true to HideShutdownBar
                // and ends the frame.
                if (Input.GetKeyDown((KeyCode)(-113)) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
                {
                    Pupitre.GetCurrentlyUsed().HideShutdownBar(true);
                    return;
                }

                // Closes the focus check and runs the desk and shortcut handling only after every
                // blocking check above has passed.
                FenetreFocusManager.EndCheckFocus2();
                FirstBootScreen.EndUpdateForceComputerDesk_delegate();
                PupitreCa.ShortcutsTrigger();

                // Two modifier combos by precedence: first held with second pressed, or third
                // pressed with fourth held. Either calls CaptureScreenshot2.
                if (Input.GetKey((KeyCode)(-91)) && Input.GetKeyDown((KeyCode)(-142)) || (Input.GetKeyDown((KeyCode)(-99)) && Input.GetKey((KeyCode)(-192))))
                    ScreenshotTool.CaptureScreenshot2();
            }
        }

        /// <summary>
        /// Nulling webSc marks the program cache as empty, so the next gated frame of either update
        /// method refetches all nineteen cached programs.
        /// </summary>
        public static void PrgCombatReset()
        {
            webSc = null;
        }

        /// <summary>
        /// Same effect as PrgCombatReset: only webSc is cleared, and the other cached fields are
        /// overwritten on the next refetch.
        /// </summary>
        public static void PrgCombatReset_2()
        {
            webSc = null;
        }
    }
}
