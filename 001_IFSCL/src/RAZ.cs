/*
 * Resets the game's static and scene-level state through static methods on one MonoBehaviour, each
 * calling the reset hooks of many subsystems in a fixed order. ByRestart runs the longest
 * sequence: it closes windows, empties scanners and transfer lists, devirtualizes every listed
 * guide through Virt, and clears the frontier and lost lists. It then resets programs, world
 * objects and managers, with razNoFlashback and razInventory deciding which groups run. ByFenleren
 * runs a shorter rewind that keeps the virt lists and prunes them itself, and FromQuickScene
 * resets only real-world, objective, cutscene and inventory state plus the shared RAZadds group.
 * The static flags are raised while these sequences run, and ClearLikeDomainReload sets them all
 * back to false.
 */
using UnityEngine;


using System.Collections.Generic;

using System;



using IFSCL.UI;

using IFSCL.RealWorld;


using IFSCL.RealWorld.Inventory;



using IFSCL.Cutscenes;

using IFSCL.AbstractWorld;

using IFSCL.VirtualWorld;

using IFSCL.Programs;

using IFSCL.Programs.Helpers;

using IFSCL.Skid;

using PF = IFSCL.ProgramsF;

using PFRP = IFSCL.ProgramsFRP;

using VB = IFSCL.VirtualWorld.VirtualBuild;



namespace IFSCL {
    /// <summary>
    /// Static entry points that reset session state for a full restart (ByRestart), a time-loop
    /// rewind (ByFenleren) and a quick scene reload (FromQuickScene). The flags below are read
    /// elsewhere while a reset is running.
    /// </summary>
    public class RAZ : MonoBehaviour {

        /// <summary>
        /// restarting is true from the start of ByRestart until near its end, and isDoingFENLEREN
        /// spans ByFenleren. withoutMessages holds ByRestart's _withoutMessages argument and is
        /// read by Transferts to suppress its two SC messages.
        /// </summary>
        public static bool isDoingFENLEREN,
            restarting,
            withoutMessages;

        /// <summary>
        /// Calls Suppression(true) on the Fenetre component of each entry in Fenetre.liste. The
        /// loop bound is the list count read once, before the first call.
        /// </summary>
        public static void CloseAllDirectly() {
            for (int i = Fenetre.liste.Count, j = 0; j < i; j++) {
                Fenetre.liste[j].GetComponent<Fenetre>().Suppression(true);
            }
        }

        #region RAZ

        /// <summary>
        /// Devirtualizes everything listed in LyokoGuide.listeFMD. With _fromFENLEREN the virt lists
        /// are kept, and the rewind prunes them itself afterwards. The branch order decides which
        /// case wins for a guide matching several.
        /// </summary>
        public static void Virt(bool excludeLyokoWarriors = false, bool _fromFENLEREN = false) {
            // Emptied before the pass, so devirtualizations queued by an earlier pass do not carry
            // into this one.
            VarG.devirtliste.Clear();
            for (int i = 0; i < LyokoGuide.listeFMD.Count; i++) {
                // Null slots in listeFMD are skipped rather than dereferenced.
                if (!(LyokoGuide.listeFMD[i] == null)) {
                    // The guide named "taldalor" is never devirtualized here, whatever its type.
                    if (LyokoGuide.listeFMD[i].nom == "taldalor") {
                        DebugLogList.LogRaz("hopper non détruit parce qu'il est trop fort");
                    } else if (LyokoGuide.listeFMD[i].lgType == LgTypes.LyokoGuerrier && !excludeLyokoWarriors) {
                        // A warrior held as taldalorFonction.lwWaitingForPickAndDrop is left in
                        // place, and only a debug message is shown.
                        if (VarG.taldalorFonction.lwWaitingForPickAndDrop == LyokoGuide.listeFMD[i]) MSG.AffDebugInfo(LyokoGuide.listeFMD[i].nom + " not destroyed in RTTP because nested in Hopper's bubble (or waiting to be picked up)");
                        else if (LyokoGuide.listeFMD[i].nom == "aelita" && !LyokoGuerrierUtils.aelitaBoundToEarth) {
                            if (VarG.aelita.GetGuide(true).vehicleProfile.inSkidbladnirCockpit || VarG.aelita.GetGuide(true).vehicleProfile.inNavskid) {
                                DebugLogList.LogRaz("will not reposition lyoko-bound-aelita because she's inside skid");
                            } else if (VarG.aelita.GetGuide(true).GetTerritoire().GetStatus() == VirtualBuildStatus.inDestruction) DebugLogList.LogRaz("will not reposition lyoko-bound-aelita because she's in sector disappearing");
                            else if (VarG.gardienFonction.capturedLw == VarG.aelita) DebugLogList.LogRaz("will not reposition lyoko-bound-aelita because she's under guardian influence");
                            else if (VarG.meduseFonction.capturedLw == VarG.aelita) {
                                DebugLogList.LogRaz("will send aelita under xana's pocket, just like if she was bound to earth");
                                // The rewind passes DevirtOriginType.RTTP and a restart passes
                                // NONE. Both use DevirtForceType.NONE and false as the first
                                // argument.
                                if (_fromFENLEREN) LyokoGuerrier.GetByName(LyokoGuide.listeFMD[i].nom).SetInDevirt(false, DevirtOriginType.RTTP, DevirtForceType.NONE);
                                else LyokoGuerrier.GetByName(LyokoGuide.listeFMD[i].nom).SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.NONE);
                            } else {
                                // Her PV and AP are restored in every remaining case, even when
                                // she is not repositioned below.
                                VarG.aelita.GetGuide(true).RegainAllPv_Ap();
                                DebugLogList.LogRaz("will reposition lyoko-bound-aelita");
                                // She is repositioned only when she is menu-controlled (under no Xana control).
                                if (VarG.aelita.controle == XanaControlStatus.None) VarG.aelita.virtualProtocols.RandomDirectVirtRemembered();
                            }
                        } else {
                            DebugLogList.LogRaz("SetInDevirt " + LyokoGuide.listeFMD[i].nom);
                            if (_fromFENLEREN) LyokoGuerrier.GetByName(LyokoGuide.listeFMD[i].nom).SetInDevirt(false, DevirtOriginType.RTTP, DevirtForceType.NONE);
                            else LyokoGuerrier.GetByName(LyokoGuide.listeFMD[i].nom).SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.NONE);
                        }
                    } else if (LyokoGuide.listeFMD[i].vehicleProfile.IsOverV()) {
                        LyokoGuide.listeFMD[i].Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                    } else if (LyokoGuide.listeFMD[i].lgType == LgTypes.Monstre) {
                        // On a rewind, meduse while using its power and gardien while holding a
                        // captured warrior survive. On a restart both are killed like any other
                        // monster.
                        if (_fromFENLEREN && LyokoGuide.listeFMD[i].nom == "meduse" && VarG.meduseFonction.IsUsingItsPower()) DebugLogList.LogRaz("meduse non détruite par le fenleren car elle utilise son pouvoir");
                        else if (_fromFENLEREN && LyokoGuide.listeFMD[i].nom == "gardien" && VarG.gardienFonction.capturedLw != null) DebugLogList.LogRaz("gardien non détruit par le fenleren car il utilise son pouvoir");
                        else LyokoGuide.listeFMD[i].Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                    }
                }
            }
            //
            if (!_fromFENLEREN) {
                // Only a restart empties these four lists. A rewind keeps them, and ByFenleren
                // prunes virtliste and clears virtingliste and translatedList itself, leaving
                // xanaPocketliste untouched.
                VarG.virtliste.Clear(); VarG.virtingliste.Clear(); VarG.translatedList.Clear(); VarG.xanaPocketliste.Clear();
            }
        }

        /// <summary>
        /// Sets the three static flags back to false without running any reset sequence.
        /// </summary>
        public static void ClearLikeDomainReload() {
            isDoingFENLEREN = false;
            restarting = false;
            withoutMessages = false;
        }

        /// <summary>
        /// Variant of Transferts limited to connected scanners (branchement) not in health-scan
        /// mode. It leaves scanliste, transfertliste and wanabeTransfListe as they are, shows no
        /// messages and calls OnRAZlists without checking isQuittingApplication.
        /// </summary>
        public static void TransfertsMIN_NoClear() {
            foreach (Scanner s in Scanner.liste) {
                if (s.branchement) {
                    if (s.etat == ScannerState.transfer || s.etat == ScannerState.scanned) {
                        // A scanner whose warrior is already in devirt keeps its state here.
                        if (!LyokoGuerrier.GetByCharacter(s.id_int).IsInDevirt() && !s.healthScanMode) {
                            s.Vider(ScannerEnergyAction.devirt, false);
                            PF.GetA_SC<PrgScanners>().UpdateGauges(s.id, false);
                            PF.GetA_SC<PrgScanners>().KillBarreVirt(s.id);
                        }
                    }
                }
            }
            PF.GetA_SC<PrgTransition>().OnRAZlists();
        }

        /// <summary>
        /// Sets GameScene.initEnd to false and does not set it back before returning.
        /// </summary>
        public static void FromQuickScene(string _sceneName) {
            DebugLogList.LogRaz("-----------------------RAZ CALL (QUICKSCENE) of "+_sceneName+" STARTED-----------------------");
            GameScene.initEnd = false;
            #region STATIC
            RealUnit.RazALL_FromRestart();
            RealGuide.RazALL();
            RealWorld.RealObjectif.RazALL_Objectives();
            GameObjectiveList.Raz_FromRestart();
            ResearchSubject.Raz_FromRestart();
            RealWorld.LocationBoundingBox.Raz_FromRestart();
            LocManager.RAZ_fromRestart();
            CutsceneContainer.RAZ_FromRestart();
            OverScene.Raz_FromRestart();
            ButtonItem.RAZ();
            InventoryManager.RAZ();
            LocationPropertyInfo.Raz_FromRestart();
            SurroundingObjectsDeleter.Raz_FromRestart();
            IE_Override.Raz_FromRestart();
            DynamicTrackBinding.Raz_FromRestart();
            TeleportTrigger_Override.Raz_FromRestart();
            RealXanaIA.Raz_FromRestart();
            GlobalMapLocationTarget.Raz_FromRestart();
            MissionManager.Raz_FromRestart();
            // RAZadds runs after the real-world, objective and mission resets above.
            RAZadds();
            // For any scene other than "IntroVideoScene", the chapter state is also reset for the
            // menu.
            if (_sceneName != "IntroVideoScene") {
                ChapterManager.RAZ_forMENU();
            }
            #endregion
            DebugLogList.LogRaz("-----------------------RAZ CALL (QUICKSCENE) of " + _sceneName + " ENDED-----------------------");
        }

        /// <summary>
        /// Empties every scanner in transfer or scanned state whose warrior is not in devirt, then
        /// clears the three scan and transfer lists whatever the scanner states were.
        /// </summary>
        public static void Transferts() {
            foreach (Scanner s in Scanner.liste) {
                if (s.etat == ScannerState.transfer || s.etat == ScannerState.scanned) {
                    if (!LyokoGuerrier.GetByCharacter(s.id_int).IsInDevirt()) {
                        // Vider with ScannerEnergyAction.devirt empties the scanner, after which
                        // its gauges are refreshed and its virtualization bar removed.
                        s.Vider(ScannerEnergyAction.devirt, false);
                        PF.GetA_SC<PrgScanners>().UpdateGauges(s.id, false);
                        PF.GetA_SC<PrgScanners>().KillBarreVirt(s.id);
                    }
                }
            }
            VarG.scanliste.Clear();
            VarG.transfertliste.Clear();
            VarG.wanabeTransfListe.Clear();
            // While the application is quitting, the transition program call and both messages are
            // skipped. The messages also need withoutMessages to be false.
            if (!VarG.isQuittingApplication) {
                PF.GetA_SC<PrgTransition>().OnRAZlists();
                if (!withoutMessages) MSG.AffMultiple(MSG.GetWord("razScanSave"), OSTarget.SC, MSGcolor.blue);
                if (!withoutMessages) MSG.AffMultiple(MSG.GetWord("razScanProgress"), OSTarget.SC, MSGcolor.blue);
            }
        }

        /// <summary>
        /// Rewinds the time loop. isDoingFENLEREN stays true for the whole call, so reset code
        /// elsewhere can tell a rewind from a restart. It is cleared only at the end, so an
        /// exception midway leaves it set.
        /// </summary>
        public static void ByFenleren(int dayFragmentsToRemove) {
            isDoingFENLEREN = true;
            DebugLogList.LogRaz("RAZbyFENLEREN");
            #region STATIC
            // Non-player warriors get FastDnaErrorToLost before Virt runs, and SetLost_IfFront
            // only after it.
            LaptopDynamic.BringBack_MissionFadeEnds_OrTimeSkip_OrFenleren();
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG) {
                if (!lg.isPlayer) {
                    lg.FastDnaErrorToLost();
                }
            }
            DebugLogList.LogRaz("RAZbyFENLEREN_step00");
            // The rewind flag makes Virt spare a busy meduse or gardien, use the RTTP origin, and
            // keep the virt lists for the pruning below.
            Virt(false, true);
            DebugLogList.LogRaz("RAZbyFENLEREN_step01");
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG) {
                if (!lg.isPlayer) {
                    lg.SetLost_IfFront();
                }
            }
            // virtliste was kept by Virt(_fromFENLEREN). Here it is pruned only of warriors without a
            // guide, or whose guide is being destroyed. Survivors such as captured or in-skid
            // warriors stay listed.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG) {
                if (lg.GetGuide(true) == null || lg.GetGuide(true).status == VirtualBuildStatus.inDestruction) {
                    VarG.virtliste.Remove(lg.character);
                }
            }
            // Only these two lists are emptied on a rewind, and xanaPocketliste keeps its entries.
            VarG.virtingliste.Clear(); VarG.translatedList.Clear();
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG) {
                // Each warrior's memory is reset, player or not, after the list pruning.
                lg.ResetMemory();
            }
            // Resets the compilation time of the three overvehicles, passing false to each.
            VarG.overbike.RazCompilationTime(false); VarG.overwing.RazCompilationTime(false); VarG.overboard.RazCompilationTime(false);
            // The only use of dayFragmentsToRemove, handed on unchanged to every virtual build's
            // RTTP reset.
            VB.RTTP_AllVb(dayFragmentsToRemove);
            // Transferts runs here without ByFenleren setting withoutMessages, so its messages
            // depend on the value the flag already holds.
            Transferts();
            BarreTransfert.Raz(true);
            #endregion
            DebugLogList.LogRaz("RAZbyFENLEREN_step02");
            // Runs after Transferts. Scanners still marked scanned whose warrior Virt put in
            // devirt are switched to transfer, and devirtliste is emptied.
            Scanners_devirt();
            DebugLogList.LogRaz("RAZbyFENLEREN_step03");
            Skidbladnir.instance.Raz_FromFenleren();
            DebugLogList.LogRaz("RAZbyFENLEREN_step04");
            RealUnit.Raz_FromFenleren();
            DebugLogList.LogRaz("RAZbyFENLEREN_step05");
            Navskid.RAZnavskids_FromFenleren();
            // A meduse spared by Virt for using its power stays in the world, but its power is
            // stopped here.
            VarG.meduseFonction.StopPower();
            PrgVirtualShell.RazALL(true);
            PrgTelephone.RazALL(true);
            PF.GetA_SC<PrgSuperscan>().Raz_FromFenleren();
            PF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.SC).Raz_FromFenleren();
            PF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).Raz_FromRestart();
            PF.GetAByOS<PrgReboot>(OSTarget.SC).Raz_FromFenleren();
            PF.GetAByOS<PrgMegascan>(OSTarget.SC).Raz_FromFenleren();
            RealMapItem.RazAll_FromRestart_Fenleren();
            PF.GetAByOS<PrgTransporteur>(OSTarget.SC).Raz_FromRestart();
            Tour.RazALLTours(true);
            // The first two flags are the reverse of the ones ByRestart passes, and the third is
            // true in both.
            Camps.xana.RazFrom_Restart_Fenleren_TimePassed(true, false, true);
            TowerAttack.Raz_FromFenleren();
            PF.GetAByOS<PrgClonageLG>(OSTarget.SC).Raz_FromRestart();
            PF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).Raz_FromRestart();
            Supercalculateur.RazAll_FromFenleren();
            DebugLogList.LogRaz("RAZbyFENLEREN_step06");
            IFSCL.RealWorld.PupitreSc.instance.RazAll_Programs_FromFENLEREN();
            IFSCL.RealWorld.PupitreLp.instance.RazAll_Programs_FromFENLEREN();
            IFSCL.RealWorld.PupitrePc.instance.RazAll_Programs_FromFENLEREN();
            GameScene.gVirtData.raz();
            DiffVirtManager.Raz();
            #region MAIN RAZ ADD GROUPS
            LyokoElement.RazALL();
            MazeGenerator.Instance.ResetColliders();
            RealWorldStage.instance.Raz();
            GestionnaireProcedures.RazALL();
            DebugLogList.LogRaz("RAZbyFENLEREN_step07");
            #endregion
            #region CATEGORY_PROGS
            PF.GetAByOS<PrgSkidControl>(OSTarget.SC).Raz_FromFenleren();
            PF.GetAByOS<PrgWeb>(OSTarget.SC).Raz_FromFenleren();
            PF.GetAByOS<PrgWeb>(OSTarget.PC_J).Raz_FromFenleren();
            PF.GetAByOS<PrgWeb>(OSTarget.LP).Raz_FromFenleren();
            #endregion
            // Unity's null check on these singletons lets the rewind run in scenes without an
            // elevator.
            if (Elevator3D.Instance) Elevator3D.Instance.RazFromRestartFenleren();
            if (ElevatorLockMap2D.instance) ElevatorLockMap2D.instance.RazFromRestartFenleren();
            // Argument pattern is the opposite of ByRestart's (true, false, null).
            // PrgCombat.RazALL likewise gets false here and true on restart.
            CombatScene.RazALL(false, true, null);
            DebugLogList.LogRaz("RAZbyFENLEREN_step08");
            PrgCombat.RazALL(false);
            DebugLogList.LogRaz("RAZbyFENLEREN_step09"); ReplikaFactoryAsset.Raz_FromFENLEREN();
            // Cleared only after every step above has run.
            isDoingFENLEREN = false;
        }

        /// <summary>
        /// razNoFlashback gates the scanner, window registry, prefab, phone and real-world resets.
        /// razInventory gates the inventory reset, and _withoutMessages silences Transferts for
        /// this call.
        /// </summary>
        public static void ByRestart(bool razNoFlashback = true, bool razInventory = true, bool _withoutMessages = false) {
            withoutMessages = _withoutMessages;
            DebugLogList.LogRaz("-----------------------RAZ CALL-----------------------");
            // Raised before any subsystem reset, so every hook called below sees restarting true
            // until it is cleared near the end.
            restarting = true;
            GameScene.initEnd = false;
            VarG.firstStoryCutscenePlayed = false;
            DesktopFolderDB.RAZ();
            ProgramsF.RazTimerReOpen();
            CountdownsManager.Raz_FromRestart();
            DebugLogList.LogRaz("------------------RAZ 000-------------------");
            // Open windows are removed before any program or subsystem is reset.
            CloseAllDirectly();
            DebugLogList.LogRaz("------------------RAZ 003-------------------");
            if (razInventory) {
                ButtonItem.RAZ();
                InventoryManager.RAZ();
            }
            DebugLogList.LogRaz("------------------RAZ 006-------------------");
            // The automatic superscan is set up again unless the application is quitting.
            if (!VarG.isQuittingApplication) PrgSuperscan.SetupAutoScan(true, false, OSTarget.SC);
            DebugLogList.LogRaz("------------------RAZ 010-------------------");
            StoryConstantList.GetREF(StoryConstantType.damagedRoomsOverride).Set(false, true);
            // Each monster function is reset only when its component exists, using Unity's null
            // check.
            if (VarG.meduseFonction) VarG.meduseFonction.RAZ(false);
            if (VarG.gardienFonction) VarG.gardienFonction.RAZ(false);
            if (VarG.kolosseFonction) VarG.kolosseFonction.RAZ(false);
            if (VarG.cytatoFonction) VarG.cytatoFonction.RAZ(false);
            // Each unique creature's counter is reset before the static reset of the whole set.
            foreach (CreatureUnique inst in CreatureUnique.liste) {
                inst.RazCompteur();
            }
            CreatureUnique.RAZ_FromRestart();
            // Pause mode is forced on and continuous guide checking turned off before scanners and
            // guides are emptied.
            VarG.modePause = true;
            LyokoGuide.VerifContinuelleON = false;
            // The order matters here. Transferts empties only scanners whose warrior is not yet in
            // devirt, and Virt then puts warriors in devirt. Scanners_devirt finally moves the
            // remaining scanned ones to transfer and clears devirtliste.
            Transferts();
            DebugLogList.LogRaz("------------------RAZ 020-------------------");
            // With both arguments false, all warriors are included and all four virt lists are
            // emptied after the pass.
            Virt(false, false);
            VarG.revirtliste.Clear();
            Frontiere();
            Scanners_devirt();
            Tour.DesactiverAll();
            SupercTemperature.RAZ_FromRestart();
            Generic_PrgLecteur.RazAll_FromRestart();
            PrgComCarte.RazAll_FromRestart();
            PrgScannerIndiv.RazAll_FromRestart();
            RealMapItem.RazAll_FromRestart_Fenleren();
            DebugLogList.LogRaz("<color=orange>RAZ_STEP_0</color>");
            RealUnit.RazALL_FromRestart();
            DebugLogList.LogRaz("<color=orange>RAZ_STEP_1</color>");
            GaugeVirtualObject.RazALL();
            DebugLogList.LogRaz("<color=orange>RAZ_STEP_2</color>");
            BarreTransfert.Raz(false);
            LyokoElement.RazALL();
            // Scanners and the clear-shot list are reset only when razNoFlashback is true.
            if (razNoFlashback) { Scanner.RAZ_AllByRestart(); AddToClearShotList.RAZ_fromRestart(); }
            PrgComCarte.RazLock();
            DebugLogList.LogRaz("<color=orange>RAZ_STEP_3</color>");
            EnergyProvider.RazALL();
            Supercalculateur.RazALL_ByRestart();
            SupercalculateurHub.RazALL_FromRestart();
            DebugLogList.LogRaz("<color=orange>RAZ_STEP_4</color>");
            Tour.RazALLTours(false);
            Territoire.RazALL();
            Supercalculateur.RazAll_ByRestart_P2();
            if (MazeGenerator.Instance) MazeGenerator.Instance.ResetColliders();
            // Lyoko is rebuilt here only on a restart that keeps flashback state (razNoFlashback
            // false) and only when the lyokoOnStartup option is on.
            if (!razNoFlashback && LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool()) VarG.scLyoko.RecreateFromRAZ();
            #region MAIN RAZALL
            Camps.xana.RazFrom_Restart_Fenleren_TimePassed(false, true, true);
            TowerAttack.RazFromRestart();
            #endregion
            #region CATEGORY_PROGS
            PrgResolve.RazALL();
            PrgFolder.RazALL();
            PrgPictureViewer.RazALL();
            PrgVirtualShell.RazALL(false);
            PrgTelephone.RazALL(false);
            ScanInfo.RAZ_FromRestart();
            InventoryDisplay.Raz_FromRestart();
            // The window registry is cleared only with razNoFlashback. The windows themselves were
            // already removed at the start.
            if (razNoFlashback) Fenetre.RazALL();
            #endregion
            DebugLogList.LogRaz("<color=orange>RAZ_dernièreEtapeSTART...</color>");
            PrgAnomaly.RazALL();
            IFSCL.RealWorld.Pupitre.RAZ_FromRestart();
            DebugLogList.LogRaz("razEnergieNeeder"); EnergieNeeder.RazALL();
            // gVirtData is reset only when it exists.
            DebugLogList.LogRaz("raz gVirtData"); if (GameScene.gVirtData != null) GameScene.gVirtData.raz();
            DebugLogList.LogRaz("raz prg Overv"); PrgOvervehicule.RazALL();
            DebugLogList.LogRaz("raz prg Nav"); PrgNavskidControl.RazALL();
            DebugLogList.LogRaz("razOv"); OverVehicle.RazALL();
            DebugLogList.LogRaz("raz seaV"); SeaVehicle.RazALL();
            DebugLogList.LogRaz("raz navskidV"); Navskid.RAZnavskids_FromRestart();
            DebugLogList.LogRaz("razLG"); LyokoGuide.RazALL();
            SneakingAgent.RAZ_FromRestart();
            // These prefab, scan-map and zone resets run only when razNoFlashback is true.
            if (razNoFlashback) {
                FCarteScannPrefab.RazALL();
                FComCartePrefab.RazALL();
                PrgCarteScann.RazListe();
                FOvervehiculePrefab.RazALL();
                FResolvePrefab.RazALL();
                FAnomalyPrefab.RazALL();
                ScannerUIContainer.RazALL();
                NoVirtZone.RazALL_noVirtZones();
                SkidModelManager.RazALL();
            }
            DiffVirtManager.Raz();
            if (razNoFlashback) {
                // Marks programs as not loaded, together with the phone, replika and real-world
                // resets in this block.
                ProgramsF.allPrgLoaded = false;
                PhoneGuide.RazALL_phones();
                DebugLogList.LogRaz("razPhones");
                ReplikaGuide.RazALL();
                DebugLogList.LogRaz("razRG");
                RealGuide.RazALL();
                RealWorld.RealObjectif.RazALL_Objectives();
                ResearchSubject.Raz_FromRestart();
                GameObjectiveList.Raz_FromRestart();
                ScCircuitConfig.Raz_FromRestart();
                VideoDiaryFile.Raz_FromRestart();
                TextDiaryFile.Raz_FromRestart();
                RealWorld.LocationBoundingBox.Raz_FromRestart();
                LocManager.RAZ_fromRestart();
                DamCorridorLocManager.Raz_FromRestart();
            }
            ReplikaFactoryElement.RAZ_GlobalValues();
            DebugLogList.LogRaz("razRFE");
            VoixAppel.RazALL();
            CombatScene.RazALL(true, false, null);
            DebugLogList.LogRaz("razBattle");
            PrgCombat.RazALL(true);
            DebugLogList.LogRaz("razFX");
            Fx_Vmap.RazALL();
            DebugLogList.LogRaz("razCarthageElements");
            CarthageAppearPointElement.RazALL_CarthageAppearPoints();
            DebugLogList.LogRaz("razRealWorldStage");
            if (RealWorldStage.instance) RealWorldStage.instance.Raz();
            GestionnaireProcedures.RazALL();
            DebugLogList.LogRaz("razAllVb_FromRestart");
            VirtualBuild.RAZ_AllVb_FromRestart();
            Vehicle.RAZ_ALL_FromRestart();
            PortraitPhoneLoc.Raz_FromRestart();
            ReadmeCategoryBtn.RAZ_FromRestart(); ReadmeCategoryM_Btn.RAZ_FromRestart(); ReadmeOverlay.RAZ_FromRestart();
            SfxAtmosphere.Raz_FromRestart();
            Skidbladnir.RazALL_FromRestart(); CutsceneContainer.RAZ_FromRestart(); EventResultAction.RAZ_OnRestart();
            // RAZadds is shared with FromQuickScene. Depense is reset right after it.
            RAZadds(); Depense.RazALL();
            if (Elevator3D.Instance) Elevator3D.Instance.RazFromRestartFenleren();
            if (ElevatorLockMap2D.instance) ElevatorLockMap2D.instance.RazFromRestartFenleren();
            LocationPropertyInfo.Raz_FromRestart();
            SurroundingObjectsDeleter.Raz_FromRestart();
            IE_Override.Raz_FromRestart(); DynamicTrackBinding.Raz_FromRestart(); TeleportTrigger_Override.Raz_FromRestart();
            RealXanaIA.Raz_FromRestart();
            GlobalMapLocationTarget.Raz_FromRestart();
            MissionManager.Raz_FromRestart();
            ChapterManager.RAZ_forMENU();
            GameSceneLoop.RAZ_FromRestart();
            VmapReconZone.RAZ_FromRestart();
            ScCamAnimator.RAZ_FromRestart();
            Camera3D_Manager.RAZ_ALL();
            SubtitleAndQuestionManager.RAZ_FromRestart();
            ClassSubtitleManager.RAZ_FromRestart();
            SubtitleReference.RAZ_FromRestart();
            MissionMusicAI.RAZ_FromRestart();
            // Both flags are cleared here, so the program and sound resets that follow see
            // restarting and withoutMessages as false.
            restarting = false;
            withoutMessages = false;
            // Programs are marked as not created before the program-level restart resets below.
            ProgramsF.allCreated = false;

            ButtonBloc.ResetIDB();
            PFRP.Raz_FromRestart();
            PF.RazAllPrg_FromRestart();
            ScannerHealthPanel.Raz_FromRestart();
            BanqueSonore.RazFromRestart();
            // The supercomputer list is emptied only after the earlier Supercalculateur resets
            // have worked through it.
            Supercalculateur.listeSc.Clear();
            // These in-progress spawn and load counters are set back to zero.
            LG_3dSwap.skinnedMeshesBeingLoaded = 0;
            CutsceneCharacterSpawner.charactersBeingSpawned = 0;
            InventoryManager.itemsBeingSpawned = 0;
            SupercCircuitsManager.RAZ_FromRestart();
            TimeUnitDateManager.RAZ_ALL();
            PopupManager.RAZ_FromRestart();
            StoryConstantList.Raz_FromRestart();
            SetTextViaStringValue.RAZ_ALL();
        }

        /// <summary>
        /// Moves each scanner left in scanned state whose warrior is in devirt to transfer state,
        /// then empties devirtliste.
        /// </summary>
        public static void Scanners_devirt() {
            foreach (Scanner s in Scanner.liste) {
                if (s.etat == ScannerState.scanned && LyokoGuerrier.GetByCharacter(s.id_int).IsInDevirt()) {
                    s.etat = ScannerState.transfer;
                    // The virtualization bar is removed only when the application is not quitting,
                    // and the transition program is skipped in that case too.
                    if (!VarG.isQuittingApplication) PF.GetA_SC<PrgScanners>().KillBarreVirt(s.id);
                }
            }
            VarG.devirtliste.Clear();
            if (!VarG.isQuittingApplication) { PF.GetA_SC<PrgTransition>().OnRAZscanners(); }
        }

        /// <summary>
        /// Clears the frontier and lost lists. Of the sequences here, only ByRestart calls it.
        /// </summary>
        public static void Frontiere() {
            VarG.frontiereliste.Clear();
            VarG.perdusliste.Clear();
        }

        /// <summary>
        /// Reset group shared by ByRestart and FromQuickScene. ByFenleren does not call it.
        /// </summary>
        public static void RAZadds() {
            DebugLogList.LogRaz("razADDS STARTED");
            CinematicTrigger.RAZ_All();
            OnZoneEvent.RAZ_FromRestart();
            SimpleTeleportTrigger.RAZ_FromRestart();
            Displayable.RAZ_All();
            LanvoVo.TargetMarker.RAZ_All();
            DebugLogList.LogRaz("razOptim");
            CarthageTunnelElement.Raz_FromRestart();
            OptimizationManager.RAZ();
            NuclearDisplay.Raz_FromRestart();
            ObjectiveLink.Raz_FromRestart();
            OverScene.Raz_FromRestart();
            DiscretionStatusAt.Raz_FromRestart();
            OnPupitreEvent.RAZ_FromRestart();
            OnGameEvent.RAZ_FromRestart();
            LaptopSpawnPos.RAZ_FromRestart();
            SoftwareCode.RAZ_fromRestart();
            TeleportManager.RAZ_FromRestart();
            LyokoGuideUtilities.RAZfromRestart_FENLEREN();
            SneakingPoi.RAZ_FromRestart();
            CutsceneManager.RAZ_FromRestart();
            DebugLogList.LogRaz("ADDS ENDED");
        }

        /// <summary>
        /// Does nothing while a QuickScene instance exists. Otherwise it runs ByRestart keeping
        /// flashback-gated state and inventory and showing no messages, then sets initEnd back to
        /// true after ByRestart cleared it.
        /// </summary>
        public static void QuickSceneRAZ() {
            if (QuickScene.instance != null) {
                return;
            }
            ByRestart(false, false, true);
            GameScene.initEnd = true;
        }

        #endregion
    }
}
