/*
 * Runs the per-frame game update. Each call advances the real-time countdown clock and handles
 * Escape, Return and the radial menu key. Then, while time runs and the game is neither paused,
 * ending, quitting nor restarting, it updates the timers of many programs and world systems.
 * Program references are looked up once and kept in static fields; RAZ_FromRestart clears webSc so
 * the next qualifying tick looks them all up again. Two counters spread the heavier updates so
 * some run once every four qualifying ticks and others once every sixteen. After the timers, a
 * chain of early returns blocks keyboard shortcuts while pauses, cutscenes, fades, overlays or
 * popups are active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.Programs;

namespace IFSCL
{
    public class GameSceneLoop
    {
        /// <summary>
        /// Counts qualifying ticks from 1 to 16. Cases 1, 4, 8 and 10 of the second switch each run
        /// once per cycle, and the check after that switch resets the counter to 0 when it reaches
        /// 16.
        /// </summary>
        public static int slowLoop = 0;
        /// <summary>
        /// Counts qualifying ticks from 1 to 4. Case 4 of the first switch resets it to 0, so each
        /// case runs once every four qualifying ticks.
        /// </summary>
        public static int fastLoop = 0;

        /// <summary>
        /// These cached program instances are filled together in TickUpdate, but only webSc is
        /// tested for null. That makes webSc the marker for whether the whole group needs fetching.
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

        /// <summary>Restarts clear the cached program references (webSc null means fetch them again).</summary>
        public static void RAZ_FromRestart()
        {
            // The other cached fields keep their old references until the next qualifying tick
            // sees webSc as null and overwrites them all.
            webSc = null;
        }

        /// <summary>
        /// Uses Time.deltaTime and Input.GetKeyDown, which report per-frame values, so it behaves
        /// as written only when called once per frame.
        /// </summary>
        public static void TickUpdate()
        {
            // Runs before any gate, so the countdown clock still advances on ticks where
            // CanContinueTests makes the method return early.
            TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);

            UI.EndGameStats.DoStampEnergyConsumptionEachHour();

            // When this fails, nothing below runs: no key handling, no timers and no shortcuts.
            if (!GameScene.CanContinueTests()) return;


            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameSceneInputs.OnKeyEscape();
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                GameSceneInputs.OnKeyReturn();
            }

            // The menu key toggles the radial menu. It is ignored in the intro video scene and
            // while the left mouse button is held.
            if (SceneManager.GetActiveScene().name != "IntroVideoScene" && Input.GetKeyDown(UI.RadialMenuV2.menuKey) && !Input.GetKey(KeyCode.Mouse0))
            {
                if (UI.RadialMenuV2.IsDisplayed())
                {
                    UI.RadialMenuV2.Hide();
                }
                else
                {
                    // The menu is placed at the current cursor before it is shown, so it opens
                    // where the player pressed the key.
                    UI.RadialMenuV2.RadialMenuToScreenPoint(Input.mousePosition);
                    UI.RadialMenuV2.Show();
                }
            }

            //Attention, les timers s'accomplissent aussi pendant les interludes de cinématiques,
            //donc il ne faudra pas tester ici, mais dans le TryActivateFunction de la Cinématique
            if (Time.timeScale > 0)
            {
                // All timer work needs every one of these conditions. The input block after this
                // if sits outside it, so it can still run before initEnd or while restarting, as
                // long as timeScale is above zero.
                if (VarG.modePause == false && UI.EndGameStats.gameOverCalled == false && VarG.isQuittingApplication == false && RAZ.restarting == false && GameScene.initEnd)
                {
                    CursorManager.UpdateCursor();

                    FenetreFocusManager.CheckFocusStatus();

                    DiffVirtManager.UpdateTimersFast();
                    RealMeteore.UpdateTimersFast();
                    RealAutobus.UpdateTimersFast();

                    // Normally this block is skipped. The programs found at lookup time are then
                    // reused on every tick until RAZ_FromRestart clears webSc.
                    if (webSc == null)
                    {
                        //avoir dans une variable le programme correspondant au Web (quelconque) installé sur le Supercomputer, c'est utile pour gérer les Timers plus bas
                        fenleren = ProgramsF.GetA_SC<PrgFenleren>();
                        webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.SC);
                        webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.PC_J);
                        webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.LP);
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

                    // These fast timers run on every qualifying tick, in this order.
                    fenleren.UpdateTimersFast();
                    webSc.UpdateTimersFast();
                    webPc.UpdateTimersFast();
                    webLp.UpdateTimersFast();
                    // energieStat gets its UpdateTimers variant here rather than a fast one, yet
                    // it is still called on every qualifying tick.
                    energieStat.UpdateTimers();
                    ScannerUIContainer.UpdateTimersFast();
                    GaugeVirtualObject.UpdateTimersFast();
                    RealWorld.TowerAttack.UpdateTimersFast();

                    xanaT.UpdateTimersFast();
                    crypto.UpdateTimersFast();

                    Generic_PrgLecteur.UpdateTimersFast_ALL();
                    PrgTelephone.UpdateTimersFast_ALL();

                    LyokoGuerrier.UpdateAllTimerFast();
                    VirtualWorld.Supercalculateur.UpdateTimersFast();

                    // The Skidbladnir and each of its four vehicles advance their fast timers on
                    // every qualifying tick.
                    VarG.skidbladnir.UpdateTimersFast(); //SKID
                    VarG.navskidP.UpdateTimersFast(); //SKID
                    VarG.navskidR.UpdateTimersFast(); //SKID
                    VarG.navskidY.UpdateTimersFast(); //SKID
                    VarG.navskidS.UpdateTimersFast(); //SKID

                    CountdownsManager.UpdateTimersFast();
                    hyperscan.UpdateTimersFast();
                    PrgMaterCodeGenerator.Instance.UpdateTimersFast();
                    RealWorld.RealPylon.UpdateTimersFast();

                    // Both counters are incremented before the switches, so the first qualifying
                    // tick after a reset sees the value 1.
                    fastLoop++;
                    slowLoop++;
                    // Example: starting at 0, successive ticks see 1, 2, 3 and 4. Case 4 sets the
                    // counter back to 0, so the fifth tick sees 1 again. vmap's fast timers appear
                    // in both case 1 and case 2, so they run twice per four-tick cycle.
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
                            VirtualWorld.Tour.UpdateAllTimersFast();

                            // The visual program's fast timers advance only while its window is
                            // open.
                            if (vis.IsOpen(false))
                                vis.UpdateTimersFast();

                            break;
                        case 4:
                            VirtualWorld.CombatScene.UpdateClockOfAllBattles();
                            VirtualWorld.LyokoGuide.UpdateAllTimersFast();
                            ReplikaGuide.UpdateAllTimersFast();

                            // The slower UpdateTimers variants of superscan, monoscan and clonage
                            // run once per four qualifying ticks.
                            superscan.UpdateTimers();
                            monoscan.UpdateTimers();
                            clonage.UpdateTimers();

                            VirtualWorld.Supercalculateur.UpdateTimers();

                            VarG.meduseFonction.UpdateTimersFast(); //Méduse
                            VarG.gardienFonction.UpdateTimersFast();//Gardien

                            fastLoop = 0;
                            break;
                    }

                    // Example: tick 1 runs case 1, tick 4 runs case 4, tick 8 runs case 8 and tick
                    // 10 runs case 10. Case 16 is empty; the combat update and the reset follow
                    // the switch.
                    switch (slowLoop)
                    {
                        // The energy bar receives the current rate divided by the initial rate.
                        // The float cast makes this a fractional division, so 250 over 1000 gives
                        // 0.25.
                        case 1:
                            //Toujours C'est une fonction courte
                            //Gestion de la barre d'énergie du Pupitre
                            RealWorld.PupitreSideScreens.instance.UpdateEnergyBar((float)(Camps.jeremie.energyProvider.tauxACTUEL) / Camps.jeremie.tauxEnergieInitial);

                            //Toujours C'est une fonction courte
                            VirtualWorld.SeaVehicle.UpdateAllTimers();

                            VirtualWorld.FrontiereProfile.EffacementProgressif();

                            RealWorld.TowerAttack.UpdateTimers();

                            Camps.UpdateTimers();
                            // These two programs are looked up on every pass instead of being
                            // cached like the fields above.
                            ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
                            ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
                            Camps.xana.hiveMind.UsualBossToHarassCheck();

                            PhoneGuide.UpdateAllTimers();
                            MissionManager.UpdateTimerSlow();

                            break;
                        case 4:
                            // Handles a pending order to plug in the laptop. On the science roof
                            // with the antenna unconnected, it shows an SMS from the ordered
                            // character and connects the antenna. Anywhere else, it disconnects
                            // the antenna.
                            if (LyokoGuerrier.hasOrderToPlugLaptop != null)
                            {
                                if (LyokoGuerrier.hasOrderToPlugLaptop.GetLocation(false) == LocationProperty.scienceRoof)
                                {
                                    if (RealWorld.RealWorldStage.instance.isAntennaConnected == false)
                                    {
                                        // Odd, Yumi and Ulrich each have their own SMS key; any
                                        // other character gets the generic message.
                                        if (LyokoGuerrier.hasOrderToPlugLaptop.character == CharacterBase.odd)
                                        {
                                            UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("connectLpAntenna_Odd"));
                                        }
                                        else if (LyokoGuerrier.hasOrderToPlugLaptop.character == CharacterBase.yumi)
                                        {
                                            UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("connectLpAntenna_Yumi"));
                                        }
                                        else if (LyokoGuerrier.hasOrderToPlugLaptop.character == CharacterBase.ulrich)
                                        {
                                            UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("connectLpAntenna_Ulrich"));
                                        }
                                        else
                                        {
                                            UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("connectLpAntenna_Anybody"));
                                        }
                                        RealWorld.RealWorldStage.instance.ConnectKadicAntenna(true, true);
                                    }
                                }
                                else
                                {
                                    // While the order is pending and the character is off the
                                    // roof, this disconnect call repeats on every case-4 pass.
                                    RealWorld.RealWorldStage.instance.ConnectKadicAntenna(false, true);
                                }
                            }

                            //Fonction Moyenne
                            //C'est la fonction qui s'occupe de croître ou décroître la Barre d'énergie ainsi que les jeremie.energyProvider.energieWaiting
                            transm.UpdateBarreEnergie();

                            //courte
                            vmap.UpdateTimers();
                            gmap.UpdateTimers();

                            // Terminals on the supercomputer, Jeremie's PC and the laptop are each
                            // fetched and updated once per sixteen ticks.
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).UpdateTimers();
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC_J).UpdateTimers();
                            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LP).UpdateTimers();

                            break;
                        case 8:
                            //Fonction longue elle verifie énormément de choses et prends du temps
                            PrgTelephone.UpdateTimers_ALL();
                            // Both the telephone sweep and the Taldalor program run only on pass
                            // 8, the least frequent slot used for the heaviest work.
                            ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers();

                            //moyenne
                            vbuilder.UpdateTimers();
                            hyperscan.UpdateTimers();

                            //rapide à un poil près
                            ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();

                            // The opened-windows statistic of the transfer bar is refreshed once
                            // per sixteen-tick cycle.
                            BarreTransfert.graph.UpdateOpenedWindowsStat();
                            break;
                        // Challenge and optional-objective completion are checked once per sixteen
                        // qualifying ticks, so a completion can take up to sixteen ticks to
                        // register.
                        case 10:
                            //Très courte
                            GameObjectiveList.CheckAreChallenges_Completed();
                            GameObjectiveList.CheckAreOptionalObjective_Completed();
                            break;
                        case 16:
                            //Courte
                            break;
                    }
                    // This sits outside the switch so the counter is reset only after the combat
                    // programs update. Only combat programs that are currently visible get their
                    // timers advanced.
                    if (slowLoop == 16)
                    {
                        foreach (var prg in PrgCombat.liste)
                        {
                            if (prg.IsVisible())
                            {
                                prg.UpdateTimers();
                            }
                        }

                        slowLoop = 0;
                    }
                }

                //Empêcher l'user à appuyer sur son bouton D'aplication si un popup de Cum.Peut es déjà ouvert
                if (UserReportingScript.instance && UserReportingScript.instance.CurrentUserReport != null && !UserReportingScript.instance.IsSubmitting() ||
                    VarG.modePauseRebootFENLEREN || VarG.modePause || (UI.AgendaDisplay.instance != null && UI.AgendaDisplay.instance.isWaitingTime))
                {
                    // && binds tighter than ||, so the report condition needs the instance, an
                    // open report and no submission in progress. Each of the other flags on its
                    // own is enough to end the tick before any shortcut is read.
                    return;
                }

                // Cutscenes, fades, team or alert screens, overlays, popups and eye-catch screens
                // each suppress every shortcut below.
                if (Cutscenes.CutsceneManager.IsPlayingCutscene())
                    return;

                if (UI.FadeManager.IsFadingScreen())
                    return;

                if (UI.RealWorldCanvas.IsAssembleTeamOrAlertVisible())
                    return;

                if (UI.RealWorldCanvas.IsAnyOverlayVisible())
                    return;

                if (UI.PopupManager.IsTherePopupActivated(false))
                    return;

                if (EyeCatchScreen.IsDisplayed())
                    return;

                // When the firewall handles Return, the frame ends there, so no other shortcut
                // fires on the same key press.
                if (Programs.PrgFirewall.TryOnKeyReturn())
                    return;

                //SHUTDOWN PAR RACCOURCEIS
                if (Input.GetKeyDown(KeyCode.Y) && RealWorld.Pupitre.GetCurrentlyUsed() != null)
                {
                    // Y confirms the shutdown of the desk currently in use only while its shutdown
                    // bar is shown. The return keeps any later shortcut from acting on that frame.
                    if (RealWorld.Pupitre.GetCurrentlyUsed().IsShutDownBarActivated() == true)
                    {
                        RealWorld.Pupitre.GetCurrentlyUsed().Shutdown(false, true);
                        return;
                    }
                } 
                if (Input.GetKeyDown(KeyCode.N) && RealWorld.Pupitre.GetCurrentlyUsed() != null)
                {
                     // N dismisses the shutdown bar under the same condition and also ends the
                     // frame.
                     if (RealWorld.Pupitre.GetCurrentlyUsed().IsShutDownBarActivated() == true)
                    {
                        RealWorld.Pupitre.GetCurrentlyUsed().HideShutdownBar(true);
                        return;
                    }
                }


                // These handlers run only once every blocking check above has passed.
                FenetreFocusManager.ShortcutsTrigger();                //Changement de fenêtre principale via touche raccourci
                FirstBootScreen.ShortcutsTrigger();
                RealWorld.PupitreCa.ShortcutsTrigger();

                // && binds tighter than ||, so a screenshot is taken on the frame either Alt key
                // goes down while the other is already held.
                if (Input.GetKey(KeyCode.RightAlt) && Input.GetKeyDown(KeyCode.LeftAlt) || Input.GetKeyDown(KeyCode.RightAlt) && Input.GetKey(KeyCode.LeftAlt))
                {
                    ScreenshotTool.CaptureScreenshot();
                }
            }
        }
    }
}
