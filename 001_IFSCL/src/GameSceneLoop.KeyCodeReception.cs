using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Cutscenes;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    /// <summary>
    /// Static per-frame driver for the game scene. It has no instance state: every field and method
    /// is static, so all callers share one set of cached program references and one pair of loop
    /// counters.
    /// </summary>
    public class GameSceneLoop //XANA_Rep OR Real
    {
        /// <summary>
        /// Phase counters for the staggered update switches below. They are static, so their value
        /// carries from frame to frame and is shared by both entry methods.
        /// </summary>
        public static int slowLoop, fastLoop;
        //Variables d'applications //Utilisées pour gagner du temps dans les accès (occupe plus de mémoire mais permet la lecture plus rapide de l'objet voulu; utilisé dans SC, Update fast; toutes les 0,2s (=0,04*5))
        //Si nécessaire, répartir entre slowloop et fastloop pour 'lisser'
        //On initialise en fait à l'entrée en LV, mais on prépare un null->prgX pour éviter d'aller dans le detail dans les under-the-hood scenes
        //On peut faire une méthode 'maison' qui teste si null ou pas, et s'appelle slowloopcall/fastloopcall, mais nécessite un appel et semble "non optimisé"
        //OPT : se baser sur Program (affreux, mais efficace)
        public static IFSCL.Programs.PrgWeb webSc;
        /// <summary>
        /// The cached program references are filled together in one block, and only webSc is tested
        /// before that block runs. Setting webSc to null is therefore the signal that makes every
        /// reference here be fetched again on the next pass.
        /// </summary>
        public static IFSCL.Programs.PrgWeb webPc;
        public static IFSCL.Programs.PrgWeb webLp;
        public static IFSCL.Programs.PrgFenleren fenleren;
        public static IFSCL.Programs.PrgEnergieStat energieStat;
        public static IFSCL.Programs.PrgXanaTerrestre xanaT;
        public static IFSCL.Programs.PrgCryptoSmasher crypto;
        public static IFSCL.Programs.PrgVirtualBuilder vbuilder;
        public static IFSCL.Programs.PrgHyperscan hyperscan;
        public static IFSCL.Programs.PrgSuperscan superscan;
        public static IFSCL.Programs.PrgTransition trans;
        public static IFSCL.Programs.PrgEnergieTransm transm;
        public static IFSCL.Programs.PrgJournalDecrypt journalDecrypt;
        public static IFSCL.Programs.PrgCarthageDataFlux carthageFlux;
        public static IFSCL.Programs.PrgVMap vmap;
        public static IFSCL.Programs.PrgMonoscan monoscan;
        public static IFSCL.Programs.PrgGMap gmap;
        public static IFSCL.Programs.PrgClonageLG clonage;
        public static IFSCL.Programs.PrgVisuelUHD vis;

        /// <summary>
        /// Per-frame entry point for exterior scenes. It always advances the real-time countdown
        /// clock and runs the play-time check first, even when the scene test below fails.
        /// Everything after that depends on the scene type, the time scale and the pause and
        /// restart flags.
        /// </summary>
        public static void KeyCodeReceptionUpdateAndAllRealFast()
        {
            // This runs before any pause or scene check, so the countdown clock also advances
            // while the game is paused or in a menu. Each call adds the frame's Time.deltaTime in
            // seconds, so a 0.02 s frame moves it forward by 0.02 s.
            TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);
            EndGameStats.CheckPlayTimeDiagnosis(); //useRealtimeScaling. CASENOTDONE : separer ce type de mises a jour de la normale, car freeze. utiliser les countdowns
            // Hotkeys, timers and shortcuts are handled only inside this branch. In any other
            // scene, this method only advances the clock and runs the play-time check.
            if (GameScene.IsExteriorScene())
            {
                //DEBUG : DEBUG MODE
                if (Input.GetKeyDown((KeyCode)(-59)))
                {
                    GameSceneInputs.DevModeReceiver();
                }
                //Super Menu
                if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown((KeyCode)(-165)))
                {
                    GameSceneInputs.ScreenReceiver();
                }
                //Menu Radiaire
                if (SceneManager.GetActiveScene().name != "</color>\n")
                {
                    // The radial menu toggles on its configured key, but only when the modifier
                    // key is not held. That leaves the modifier plus menuKey combination free for
                    // other uses.
                    if (Input.GetKeyDown(UI.RadialMenuV2.menuKey) && !Input.GetKey((KeyCode)(-192)))
                    {
                        // Pressing the key while the menu is open closes it. Otherwise the menu
                        // opens at the cursor and is refreshed right away, so it never shows stale
                        // entries on its first frame.
                        if (UI.RadialMenuV2.IsOpen())
                            UI.RadialMenuV2.CloseRadialMenu();
						else
						{
							UI.RadialMenuV2.OpenRadialMenu(Input.mousePosition);
							UI.RadialMenuV2.RefreshMenu();
						}
                    }
                }
                if (Time.timeScale > 0f)
                {
                    // The timer updates run only when the game is not paused, not over, not
                    // quitting and not restarting, and only after scene initialisation has
                    // finished. During a restart the program objects may be in the middle of being
                    // reset, so none of their timers are touched.
                    if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd && GameScene.initEnd)
                    {
                        //On regels des détails : curseur, focus
                        CursorManager.UpdateCursor();
                        FenetreFocusManager.CheckFocusStatus();
                        //On gère les parties temps réel, MAIS "THIS IS ME PLEASE CHECK. TESTDONE" (se base sur game time) strcit 0.02s? voir pour synchroniser avec le "Fixed dt"
						DiffVirtManager.LogicUpdate();
                        RealMeteore.UpdateTimersFast();
                        RealAutobus.LogicUpdate();

                        //IFSCL : default init
                        if (webSc == null)
                        {
                            // This lazy fetch happens on the first frame that passes the guards,
                            // and again after RAZMySystemsProgs clears webSc. All later calls in
                            // this block use these references directly, without any null checks of
                            // their own, so this block must run before them.
                            fenleren = ProgramsF.GetA_SC<PrgFenleren>();
                            // The three web program instances belong to three different OSTarget
                            // values. Each one is looked up per OS, unlike the single-instance
                            // programs, which are fetched with GetA_SC.
                            webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Skidbladnir);
                            webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.OS2000);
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
                        //OPTIMISATION POSSIBLE : Récup' load que dans les apparts de LOD(Y) (sauf SC) ? slt sur LP & Rev. (RAZ)
                        //Sur les OS
                        fenleren.UpdateTimersFast();
                        // These fast updates run on every frame that passes the guards, not on a
                        // sub-cycle. Anything added here costs time on every frame.
                        webSc.UpdateTimersFast();
                        webPc.UpdateTimersFast();
                        webLp.UpdateTimersFast();
                        //Sur le NavSkid
                        energieStat.UpdateTimers();
                        ScannerUIContainer.UpdateTimers();
                        GaugeVirtualObject.LaChute();
                        TowerAttack.MetaUpdateTimers();
                        xanaT.UpdateTimersFast();
                        crypto.UpdateTimersFast();

                        Generic_PrgLecteur.UpdateTimersFast_ALL();
                        PrgTelephone.UpdateTimersFast_ALL();
                        LyokoGuerrier.UpdateAllTimerFast();
                        Supercalculateur.UpdateTimers();

                        VarG.skidbladnir.UpdateTimersFast();
                        VarG.navskidP.UpdateTimersFast();
                        VarG.navskidR.UpdateTimersFast();
                        VarG.navskidY.UpdateTimersFast();
                        VarG.navskidS.UpdateTimersFast(); //VIP : !! OPTIMISATION POSSIBLE : initialiser les apps de base (si on commence la partie plus tard) dans les fonctions Start des TP

                        CountdownsManager.UpdateTimers(); //OPT : aurait pu se faire toute seule, ACTUAL LY : OK à l'heure actuelle
                        hyperscan.UpdateTimersFast(); //suite
                        PrgMaterCodeGenerator.Instance.UpdateTimersFast();
                        RealPylon.UpdateTimersFast();

                        fastLoop = fastLoop + 1;//update tout 0.02s
                        // Only one case of this switch runs per frame, so the work in the cases is
                        // spread across frames instead of all running at once. When case 3 runs,
                        // it sets the counter back so that case 0 runs on the next frame.
                        switch (fastLoop)
                        {
                            case 0:
                                //subloop OS2000
                                superscan.UpdateTimersFast(); //OPTITEST : ce n'est pas obligatoire d'updater Superscan tout le temps :)
                                ProgramsF.Reboot_reOpenUpdate(); //OPTITEST : on recup' les ferme etc. entre les updates (pour éviter multi-updates + le long chemin)
                                trans.UpdateTimersFast();
                                vmap.UpdateTimersFast();
                                LyokoGuerrier.UpdateAllTimers(); //est cd'interface et est en fastloop x5.
                                //end subloop OS2000
                                break;
                            case 1:
                                vmap.UpdateTimersFast();
                                journalDecrypt.UpdateTimersFast();
                                carthageFlux.UpdateTimersFast();
                                break;
                            case 2:
                                Tour.UpdateTimersFast();
                                // The visual program only ticks while its window is open. Its
                                // timers stay frozen while it is closed.
                                if (vis.IsOpen())
                                    vis.UpdateTimersFast();
                                break;
                            case 3:
                                //Subloop équipe
                                CombatScene.UpdateTimersFast();
                                LyokoGuide.UpdateAllTimersFast();
                                ReplikaGuide.UpdateAllTimersFast();
                                superscan.UpdateTimers();
                                monoscan.UpdateTimers();
                                clonage.UpdateTimers();
                                Supercalculateur.UpdateTimers();
                                VarG.meduseFonction.UpdateTimersFast();
                                VarG.gardienFonction.UpdateTimersFast();
                                fastLoop = -1; //je doute que ce soit optimisé (OPTIMIZE : eh?)
                                break;
                        }
                        //Logique effectuée tous les quart de seconde
                        slowLoop = slowLoop + 1; //update opérationnel ttes les 0.25s
                        // Only one case of this switch runs per frame. The case that walks
                        // PrgCombat.liste is the one that sets the counter back to 0, which
                        // restarts the slow cycle.
                        switch (slowLoop)
                        {
                            case 1:
                                //update du fond IFSCL (IFPS maintenant)
                                PupitreSideScreens.instance.UpdateEnergyBar((float)Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial);
                                //IFPS AMBIANCE
                                SeaVehicle.UpdateAllTimers();
                                FrontiereProfile.EffacementProgressif();
                                TowerAttack.MetaUpdateTimers();
                                Camps.UpdateTimers(); //ICE AI
                                //Tranche d'engagement 3d
                                ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
                                ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
                                //ICE AI harass
                                Camps.xana.hiveMind.UsualBossToHarassCheck();
                                PhoneGuide.UpdateAllTimers();
                                MissionManager.UpdateTimerSlow();
                                break;
                            case 5:
                                //Order on the Laptop 
                                //MessageImage Laptop notif (old: Met dans l'intro)
                                if (LyokoGuerrier.hasOrderToPlugLaptop != null)
                                {
                                    // The SMS and laptop model swap happen only when the ordered
                                    // character is at the plug location and the antenna is not yet
                                    // connected. For any other location, the laptop state is
                                    // reloaded instead.
                                    if (LyokoGuerrier.hasOrderToPlugLaptop.GetLocation() == LocationProperty.PlugLaptop)
                                    {
                                        if (!RealWorldStage.instance.isAntennaConnected)
                                        {
                                            // The SMS text is chosen by character, and the default
                                            // branch catches every character not listed.
                                            switch (LyokoGuerrier.hasOrderToPlugLaptop.character)
                                            {
                                                case CharacterBase.aelita:
                                                    RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("Engine.WaitForRenderJobsInMilliseconds"));
                                                    break;
                                                case CharacterBase.ulrich:
                                                    RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms(""));
                                                    break;
                                                case CharacterBase.jeremie:
                                                    RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("RAZ_All"));
                                                    break;
                                                default:
                                                    RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("Inventory // AddItem : ")); //OPT : Mémoire, pas besoin de xfer data
                                                    break;
                                            }
                                            // The laptop model is swapped right after the
                                            // notification, inside the same check. The
                                            // notification and the model change therefore always
                                            // happen together.
                                            RealWorldStage.instance.ChangeLaptopModel(true, true);
                                        }
                                    }
                                    else
                                        RealWorldStage.instance.ReloadLaptopState(true, false);
                                }
                                transm.UpdateTimers();
                                vmap.UpdateTimers();
                                gmap.UpdateTimers();
                                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Skidbladnir).UpdateTimers();
                                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Gem).UpdateTimers();
                                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PDA).UpdateTimers();
                                break;
                            case 4:
                                PrgTelephone.UpdateTimersFast();
                                ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers(); //OPT : pas besoin de check en update, on check au fastup via Market
                                vbuilder.UpdateTimers();
                                hyperscan.UpdateTimers();
                                ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();
                                //bridge
                                BarreTransfert.graph.UpdateTimers();
                                break;
                            case 2:
                                GameObjectiveList.LogicUpdate();
                                GameObjectiveList.LogicUpdateStandaloneEndMission();
                                break;
                            case 6:
                                //met a jour toutes les reglettes des combats dans grotte
                                foreach (PrgCombat prgC in PrgCombat.liste)
                                {
                                    // Only combat programs that are currently visible get their
                                    // timer update. Hidden ones stay frozen until they are shown
                                    // again.
                                    if (prgC.IsVisible())
                                        prgC.UpdateTimers();
                                }
                                slowLoop = 0;//reset slowloop
                                break;
                        }
                    }

                    // This return and the ones after it skip only the input and shortcut handling.
                    // The timer block above has already run for this frame. When a user report is
                    // open and not yet being submitted, or when the game is paused or waiting on
                    // the agenda, keyboard shortcuts are ignored.
                    if ((bool)UserReportingScript.instance && UserReportingScript.instance.CurrentUserReport != null && !UserReportingScript.instance.IsSubmitting() || VarG.modePauseRebootFENLEREN || VarG.modePause || (AgendaDisplay.instance != null && AgendaDisplay.instance.isWaitingTime))
                        return;
                    // Each early return below gives priority to one blocking state: cutscenes,
                    // fades, team and alert screens, overlays, popups, eye-catch transitions and
                    // the firewall prompt. While any of them is active, no shortcut or shutdown
                    // key reaches the consoles.
                    if (CutsceneManager.IsPlayingCutscene()) //On étends pas l'usage du popup postMessage ici à cause de cas spéciaux (ex: fin Foret Ciel)
                        return;

                    //IFSCL
                    if (FadeManager.IsFadingAction()) //TEST Restart si interserce comme prog vultures
                    {
                        return;
                    }
                    if (RealWorldCanvas.IsAssembleTeamOrAlertVisible())
                    {
                        return;
                    }

                    //IFSCL
                    if (RealWorldCanvas.IsAnyOverlayVisible())
                        return;
                    if (PopupManager.IsPopupVisible(true))
                        return;
                    if (EyeCatchScreen.OnTransitionCheck())
                        return;
                    // This check comes before the shutdown keys, so a key the firewall consumes is
                    // not also used to shut down a console.
                    if (PrgFirewall.TryOnKeyReturn())
                        return;
                    // The shutdown keys only act when a console is in use and its shutdown bar is
                    // already showing. One key confirms the shutdown and the other hides the bar.
                    // Each one returns at once, so nothing else is processed on that frame.
                    if (Input.GetKeyDown((KeyCode)(-82)) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated()) //Shutdown
                    {
                        Pupitre.GetCurrentlyUsed().Shutdown(true, false);
                        return;
                    }
                    if (Input.GetKeyDown((KeyCode)(-94)) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated()) //Shutdown
                    {
                        Pupitre.GetCurrentlyUsed().HideShutdownBar(true);
                        return;
                    }

                    // Window shortcuts, the first-boot screen and the console state are only
                    // updated once every blocking check above has passed.
                    FenetreFocusManager.ShortcutsTrigger(); //IMPORTANT : OPTIMIZE : A quoi ca sert?????
                    FirstBootScreen.UpdateState();
                    //Moved to there TEST OK
                    PupitreCa.UpdateCaState();
                    //OPT : een faire une telle verif' plusieurs fois par f.o.s (pas cher mais bon), ou faire que dans le main, on passe un param?

                    //DEBUG : SHOTS
                    if ((Input.GetKey((KeyCode)87) && Input.GetKeyDown(KeyCode.U)) || (Input.GetKeyDown((KeyCode)183) && Input.GetKey((KeyCode)(-103))))
                    {
                        // The screenshot combination needs one key held and the other pressed on
                        // the same frame. There are two separate combinations that both lead to
                        // the same tool.
                        ScreenshotTool.PrepareScreenshot();
                    }
                }
            }
        }

        /// <summary>
        /// Per-frame entry point for menu scenes. It has the same structure as the exterior loop:
        /// clock, hotkeys, gated timers, then gated input. It differs in its key bindings, the OS
        /// targets used for the web and terminal lookups, the slow-cycle case numbers and the popup
        /// check argument.
        /// </summary>
        public static void KeyCodeReceptionUpdateAndAllReal()
        {
            TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);
            EndGameStats.CheckPlayTimeDiagnosis(); //useRealtimeScaling. CASENOTDONE : separer ce type de mises a jour de la normale, car freeze. utiliser les countdowns
            if (GameScene.IsMenuScene())
            {
                //DEBUG : DEV MODE
                if (Input.GetKeyDown((KeyCode)84))
                {
                    GameSceneInputs.DevModeReceiver();
                }
                //Super Menu
                if (Input.GetKeyDown((KeyCode)(-90)) || Input.GetKeyDown((KeyCode)135))
                {
                    GameSceneInputs.ScreenReceiver();
                }
                //Menu Radiaire
                if (SceneManager.GetActiveScene().name != "Canteen")
                {
                    // This is the same toggle as in the exterior loop. It is skipped in the
                    // Canteen scene and does nothing while the modifier key is held.
                    if (Input.GetKeyDown(UI.RadialMenuV2.menuKey) && !Input.GetKey((KeyCode)22))
                    {
                        if (UI.RadialMenuV2.IsOpen())
                            UI.RadialMenuV2.CloseRadialMenu();
						else
						{
							UI.RadialMenuV2.OpenRadialMenu(Input.mousePosition);
							UI.RadialMenuV2.RefreshMenu();
						}
                    }
                }
                if (Time.timeScale > 0f)
                {
                    if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd && GameScene.initEnd)
                    {
                        //On regels des détails : curseur, focus
                        CursorManager.UpdateCursor();
                        FenetreFocusManager.CheckFocusStatus();
                        DiffVirtManager.LogicUpdate();
                        RealMeteore.UpdateTimersFast();
                        RealAutobus.LogicUpdate();

                        //IFSCL : default init
                        if (webSc == null)
                        {
                            fenleren = ProgramsF.GetA_SC<PrgFenleren>();
                            // In this loop the three web references come from different OSTarget
                            // values than in the exterior loop. The fields are shared between both
                            // loops, though, so whichever loop fills them first decides which
                            // programs both loops tick, until webSc is cleared.
                            webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Gem);
                            webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.PDA);
                            webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.OS2000);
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
                        //OPTIMISATION POSSIBLE : Récup' load que dans les apparts de LOD(Y) (sauf SC) ? slt sur LP & Rev. (RAZ)
                        //Sur les OS
                        fenleren.UpdateTimersFast();
                        webSc.UpdateTimersFast();
                        webPc.UpdateTimersFast();
                        webLp.UpdateTimersFast();
                        //Sur le NavSkid
                        energieStat.UpdateTimers();
                        ScannerUIContainer.UpdateTimers();
                        GaugeVirtualObject.LaChute();
                        TowerAttack.MetaUpdateTimers();
                        xanaT.UpdateTimersFast();
                        crypto.UpdateTimersFast();

                        Generic_PrgLecteur.UpdateTimersFast_ALL();
                        PrgTelephone.UpdateTimersFast_ALL();
                        LyokoGuerrier.UpdateAllTimerFast();
                        Supercalculateur.UpdateTimers();

                        VarG.skidbladnir.UpdateTimersFast();
                        VarG.navskidP.UpdateTimersFast();
                        VarG.navskidR.UpdateTimersFast();
                        VarG.navskidY.UpdateTimersFast();
                        VarG.navskidS.UpdateTimersFast(); //VIP : !! OPTIMISATION POSSIBLE : initialiser les apps de base (si on commence la partie plus tard) dans les fonctions Start des TP

                        CountdownsManager.UpdateTimers(); //OPT : aurait pu se faire toute seule, ACTUAL LY : OK à l'heure actuelle
                        hyperscan.UpdateTimersFast(); //suite
                        PrgMaterCodeGenerator.Instance.UpdateTimersFast();
                        RealPylon.UpdateTimersFast();

                        fastLoop = fastLoop + 1;//update tout 0.02s
                        switch (fastLoop)
                        {
                            case 0:
                                //subloop OS2000
                                superscan.UpdateTimersFast(); //OPTITEST : ce n'est pas obligatoire d'updater Superscan tout le temps :)
                                ProgramsF.Reboot_reOpenUpdate(); //OPTITEST : on recup' les ferme etc. entre les updates (pour éviter multi-updates + le long chemin)
                                trans.UpdateTimersFast();
                                vmap.UpdateTimersFast();
                                LyokoGuerrier.UpdateAllTimers(); //est cd'interface et est en fastloop x5.
                                //end subloop OS2000
                                break;
                            case 1:
                                vmap.UpdateTimersFast();
                                journalDecrypt.UpdateTimersFast();
                                carthageFlux.UpdateTimersFast();
                                break;
                            case 2:
                                Tour.UpdateTimersFast();
                                if (vis.IsOpen())
                                    vis.UpdateTimersFast();
                                break;
                            case 3:
                                //Subloop équipe
                                CombatScene.UpdateTimersFast();
                                LyokoGuide.UpdateAllTimersFast();
                                ReplikaGuide.UpdateAllTimersFast();
                                superscan.UpdateTimers();
                                monoscan.UpdateTimers();
                                clonage.UpdateTimers();
                                Supercalculateur.UpdateTimers();
                                VarG.meduseFonction.UpdateTimersFast();
                                VarG.gardienFonction.UpdateTimersFast();
                                fastLoop = -1; //je doute que ce soit optimisé (OPTIMIZE : eh?)
                                break;
                        }
                        //Logique effectuée tous les quart de seconde
                        slowLoop = slowLoop + 1; //update opérationnel ttes les 0.25s
                        switch (slowLoop)
                        {
                            case 1:
                                //IFSCL
                                PupitreSideScreens.instance.UpdateEnergyBar((float)Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial);
                                //IFPS AMBIANCE
                                SeaVehicle.UpdateAllTimers();
                                FrontiereProfile.EffacementProgressif();
                                TowerAttack.MetaUpdateTimers();
                                Camps.UpdateTimers(); //ICE AI
                                //Tranche d'engagement 3d
                                ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
                                ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
                                //ICE AI harass
                                Camps.xana.hiveMind.UsualBossToHarassCheck();
                                PhoneGuide.UpdateAllTimers();
                                MissionManager.UpdateTimerSlow();
                                break;
                            case 3:
                                //Order on the Laptop 
                                //MessageImage Laptop notif (old: Met dans l'intro)
                                if (LyokoGuerrier.hasOrderToPlugLaptop != null)
                                {
                                    // Here the laptop notification fires when the ordered
                                    // character is in the canteen.
                                    if (LyokoGuerrier.hasOrderToPlugLaptop.GetLocation() == LocationProperty.canteen)
                                    {
                                        if (!RealWorldStage.instance.isAntennaConnected)
                                        {
                                            switch (LyokoGuerrier.hasOrderToPlugLaptop.character)
                                            {
                                                case CharacterBase.jeremie:
                                                    RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("cartev."));
                                                    break;
                                                case CharacterBase.aelita:
                                                    RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("_FresnelColor"));
                                                    break;
                                                case CharacterBase.taldalor:
                                                    RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("gris_"));
                                                    break;
                                                default:
                                                    RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("skidAtk blocked: pas assez de chances: ")); //OPT : Mémoire, pas besoin de xfer data
                                                    break;
                                            }
                                            RealWorldStage.instance.ChangeLaptopModel(false, false);
                                        }
                                    }
                                    else
                                        RealWorldStage.instance.ReloadLaptopState(false, false);
                                }
                                transm.UpdateTimers();
                                vmap.UpdateTimers();
                                gmap.UpdateTimers();
                                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Skidbladnir).UpdateTimers();
                                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Hermitage).UpdateTimers();
                                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Usine).UpdateTimers();
                                break;
                            case 2:
                                PrgTelephone.UpdateTimersFast();
                                ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers(); //OPT : pas besoin de check en update, on check au fastup via Market
                                vbuilder.UpdateTimers();
                                hyperscan.UpdateTimers();
                                ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();
                                //bridge
                                BarreTransfert.graph.UpdateTimers();
                                break;
                            case 4:
                                GameObjectiveList.LogicUpdate();
                                GameObjectiveList.LogicUpdateStandaloneEndMission();
                                break;
                            case 5:
                                //met a jour toutes les reglettes des combats dans grotte
                                foreach (PrgCombat prgC in PrgCombat.liste)
                                {
                                    if (prgC.IsVisible())
                                        prgC.UpdateTimers();
                                }
                                slowLoop = 0;//reset slowloop
                                break;
                        }
                    }

                    if ((bool)UserReportingScript.instance && UserReportingScript.instance.CurrentUserReport != null && !UserReportingScript.instance.IsSubmitting() || VarG.modePauseRebootFENLEREN || VarG.modePause || (AgendaDisplay.instance != null && AgendaDisplay.instance.isWaitingTime))
                        return;
                    if (CutsceneManager.IsPlayingCutscene()) //On étends pas l'usage du popup postMessage ici à cause de cas spéciaux (ex: fin Foret Ciel)
                        return;

                    //IFSCL
                    if (FadeManager.IsFadingAction()) //TEST Restart si interserce comme prog vultures
                    {
                        return;
                    }
                    if (RealWorldCanvas.IsAssembleTeamOrAlertVisible())
                    {
                        return;
                    }

                    //IFSCL
                    if (RealWorldCanvas.IsAnyOverlayVisible())
                        return;
                    // The popup check is called with false here and with true in the exterior
                    // loop.
                    if (PopupManager.IsPopupVisible(false))
                        return;
                    if (EyeCatchScreen.OnTransitionCheck())
                        return;
                    if (PrgFirewall.TryOnKeyReturn())
                        return;
                    if (Input.GetKeyDown(KeyCode.Tab) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated()) //Shutdown
                    {
                        Pupitre.GetCurrentlyUsed().Shutdown(false, false);
                        return;
                    }
                    if (Input.GetKeyDown((KeyCode)88) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated()) //Shutdown
                    {
                        Pupitre.GetCurrentlyUsed().HideShutdownBar(true);
                        return;
                    }

                    FenetreFocusManager.ShortcutsTrigger(); //IMPORTANT : OPTIMIZE : A quoi ca sert?????
                    FirstBootScreen.UpdateState();
                    //Moved to there TEST OK
                    PupitreCa.UpdateCaState();
                    //OPT : een faire une telle verif' plusieurs fois par f.o.s (pas cher mais bon), ou faire que dans le main, on passe un param?

                    //DEBUG : SHOTS
                    if ((Input.GetKey((KeyCode)(-10)) && Input.GetKeyDown((KeyCode)67)) || (Input.GetKeyDown((KeyCode)144) && Input.GetKey(KeyCode.At)))
                    {
                        ScreenshotTool.PrepareScreenshot();
                    }
                }
            }
        }

        //OPTIMIZATION : remettre en method pour cast
        public static void RAZMySystemsProgs()
        {
            //cleanroom (efface mais pas delete; donneee dans carthago)
            webSc = null;
        }
        /// <summary>
        /// This clears only the null-check sentinel. The other cached references keep their old
        /// values until the next guarded frame replaces them all in one pass.
        /// </summary>
        public static void RAZMySystemsProgs2()
        {
            webSc = null;
        }
    }
}
