/*
 * Drives the CD reader window for one OS target. Console commands and inserted inventory items
 * become a selected content type, which is passed to the window component through SwitchProgram;
 * that only acts on a booted console with the CD procedure active, unless told to ignore the
 * procedure. Burning is a two-step handoff: AskSyncInfoFrom copies the macrocode editor's software
 * into injectedSoftwareToBurnInfo and opens a mini window, and when that window's animation ends
 * the stored code type starts the burn and the field is cleared. Opening, closing, save loading
 * and item removal keep the window component, the cdprog procedure and the 3D reader model in
 * step.
 */
using System;
using System.Linq;
using UnityEngine;

using IFSCL.Save;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.AbstractWorld;

namespace IFSCL.Programs
{
    public class PrgLecteurCD : Generic_PrgLecteur
    {
        /// <summary>
        /// Assigned in Initialisation from the window object, and nearly every method reads it, so
        /// Initialisation must run before any of them.
        /// </summary>
        public FLecteurCDPrefab graph;

        public PrgLecteurCD(params object[] args) : base(args)
        {
            hasSyncWindow = true;
        }

        #region SYNC
        /// <summary>
        /// Only AskSyncInfoFrom assigns this; while it is non-null, further sync requests are
        /// refused with a message.
        /// </summary>
        private MiniWindow syncWindow;
        /// <summary>
        /// Holds the editor's software from the sync request until the sync animation ends. It is
        /// cleared once burning starts, or on close when a sync window exists.
        /// </summary>
        public SoftwareCode injectedSoftwareToBurnInfo;
        public override MiniWindow GetSyncWindow()
        {
            return syncWindow;
        }

        public override void AskSyncInfoFrom(SyncInfoOrigin origin)
        {
            // A request made while a sync window already exists only prints a message and returns.
            if (GetSyncWindow() != null) { CompositeSentence("alreadySyncingData", true); return; }

            // Only the macroeditor origin is handled; any other origin returns without doing
            // anything.
            if (origin == SyncInfoOrigin.macroeditor)
            {
                // Both this reader and the macrocode editor on the closest OS must be open; each
                // missing condition ends in an error anomaly.
                if (ProgramsF.GetAByClosestOS<PrgLecteurCD>().IsOpen(false))
                {
                    if (ProgramsF.GetAByClosestOS<PrgMacrocodeEditeur>().IsOpen(false))
                    {
                        // Takes the editor's current software; a null result means nothing is
                        // loaded in the editor, which gives an error instead of a sync window.
                        injectedSoftwareToBurnInfo = ProgramsF.GetAByClosestOS<PrgMacrocodeEditeur>().graph.software;

                        if (injectedSoftwareToBurnInfo != null)
                        {
                            // The mini window is parented to this reader's window and calls
                            // OnSyncAnimCompleted when its animation finishes, which is what
                            // starts the burn.
                            syncWindow = MiniWindow.CreateInWindow(
                            graph.transform,
                            audioSourceFenetre,
                            new Color32(55, 30, 65, 255),
                            new Color32(83, 47, 90, 255),
                            new Color32(235, 110, 155, 255),
                            OnSyncAnimCompleted,
                            ProgramsF.GetAByClosestOS<PrgLecteurCD>().graph.syncReadyTooltip
                            );
                        }
                        else { CompositeAnomaly(AnomalyString.error); }

                        //Ensure the lecteur is at front
                        PushFront(false);
                    }
                    else { CompositeAnomaly(AnomalyString.error); }
                }
                else { CompositeAnomaly(AnomalyString.error); }
            }
        }

        // Fin de gravure : message et éjection du cd
        public void Graver()
        {
            // CallOpen is also what the eject command uses, so a finished burn ends with the disc
            // pushed out.
            AffSentence("cdBurnComplete", MSGcolor.blue);
            GetLecteur().CallOpen();
        }

        private void OnSyncAnimCompleted()
        {
            Sync_MacroConsoleInfoComplete();
        }

        public void Sync_MacroConsoleInfoComplete()
        {
            // Outside play mode the callback starts nothing.
            if (!Application.isPlaying) { return; }

            if (injectedSoftwareToBurnInfo == null)
            {
                CompositeAnomaly(AnomalyString.error);
            }
            else
            {
                // Uses the code type captured at request time. Clearing the field afterwards means
                // a repeated callback reports an error instead of burning twice.
                graph.StartBurning(injectedSoftwareToBurnInfo.codeType);
                injectedSoftwareToBurnInfo = null;
            }
        }
        #endregion
        #region GETTER
        //------------Fonction d'accès à la source d'alim / stockage
        public override Lecteur GetLecteur()
        {
            // The reader hardware belongs to the console matching this program's osTarget.
            return Pupitre.GetByOS(osTarget).lecteurCd;
        }
        //Get data state of the local component
        public override CdContentType GetSelectedType()
        {
            return graph.selectedType;
        }
        public override ProgramsF GetPlayingProgram()
        {
            return graph.playingProgram;
        }
        #endregion

        /// <summary>
        /// Returns true when the command was consumed. For commands starting with cd or cederom,
        /// one token toggles the window, two tokens run a reader action, and three tokens handle
        /// syncfrom. Example: "cd eject" has two tokens, cutValeur0 is "eject", CallOpen runs and
        /// true is returned. It returns false for other prefixes, unknown two-word actions, and
        /// three-word forms that are not a macrocode syncfrom on PC_J or LP.
        /// </summary>
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut == "cd" || cutDebut == "cederom")
            {
                // When the interactive element blocks program commands, only a log line is
                // written, yet true is still returned, so the command counts as handled.
                if (!IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
                {
                    PrgLecteurCD p = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());

                    // If OnCmd_MinMax already handled the argument, nothing else runs and true is
                    // returned.
                    if (!p.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        //Program allumé & fermé
                        if (cmdValues.Length == 1)
                        { p.ExecuteOrClose(); }

                        else
                        {
                            //Program requis pour les actions
                            if (!GestionnaireProcedures.cdprog.IsActivated())
                            { GestionnaireProcedures.Msg_pas_init_sansNom(); }

                            //Réinitialiser
                            else if (cmdValues.Length == 2)
                            {
                                switch (cutValeur0)
                                {
                                    case "reset":
                                    case "exe":
                                        p.OnCmd_Exe();
                                        break;

                                    case "insert":
                                    case "inserer":
                                        p.GetLecteur().CallClose();
                                        break;

                                    case "eject":
                                    case "ejecter":
                                        p.GetLecteur().CallOpen();
                                        break;

                                    default:
                                        // An unknown two-word action falls through as not handled.
                                        return false;
                                }
                            }
                            //Sync from...
                            else if (cmdValues.Length == 3)
                            {
                                //Sync
                                if (cutValeur0 == "syncfrom" || cutValeur0 == "synqfrom")
                                {
                                    if (cutValeur1 == "mc" || cutValeur1 == "macrocode" || cutValeur1 == "mcode" || cutValeur1 == "macro")
                                    {
                                        //Console
                                        if (p.osTarget == OSTarget.PC_J || p.osTarget == OSTarget.LP)
                                        {
                                            // The editor on the same OS must hold software;
                                            // otherwise the user is asked for it. Either way the
                                            // command counts as handled.
                                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(p.osTarget).graph.software != null)
                                            {
                                                // A burn or install already in progress refuses the
                                                // sync with a message.
                                                switch (p.graph.cdAction)
                                                {
                                                    //Already burning Error.
                                                    case CdAction.burning:
                                                        {
                                                            p.CompositeSentence("cdBurnInProgress", true);
                                                            return true;
                                                        }

                                                    //Already installing Error.
                                                    case CdAction.installing:
                                                        {
                                                            p.CompositeSentence("softwareInstallInProgress", true);
                                                            return true;
                                                        }

                                                    //No action
                                                    default:
                                                        switch (p.graph.selectedType)
                                                        {
                                                            //Prog ready: Execute it
                                                            case CdContentType.READY_TO_WRITE:
                                                                // Only a blank disc ready to write lets the editor
                                                                // push its software to the CD.
                                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(p.osTarget).SyncToCd();
                                                                return true;

                                                            //No cd
                                                            case CdContentType.NONE:
                                                                p.CompositeAnomalyQuery("query_blankCD");
                                                                break;

                                                            //No prog: Print Error
                                                            default:
                                                                p.AffSentence("cdCannotBeBurned", MSGcolor.grey);
                                                                break;
                                                        }
                                                        break;
                                                }
                                            }
                                            else { p.CompositeAnomalyQuery("query_softwareInEditor"); }
                                            return true;
                                        }
                                    }
                                }
                                // syncfrom aimed at another source, or issued from another OS, is
                                // reported as not handled.
                                return false;
                            }
                            else { return false; }
                        }
                    }
                }
                else { DebugLogList.LogInteractive("InteractiveElement action overriden"); }
                return true;
            }
            return false;
        }

        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
            // While save data is loading, activation and program switching are skipped here and
            // state comes from the load path.
            if (SaveGameManager.isLoadingSavedGameData) { return; }

            graph.EvaluateActivation(graph.selectedType, true);
            // The second argument is the loading delay: it is applied only when no program is
            // playing yet.
            if (graph.playingProgram != null)
            {
                graph.OnSwitchProgram(graph.selectedType, false);
            }
            else
            {
                graph.OnSwitchProgram(graph.selectedType, true);
            }
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);

            graph = fenetreGameObject.GetComponent<FLecteurCDPrefab>();
            // Links the window to the cdprog procedure, which SwitchProgram and the commands check
            // before acting.
            procedureLink = GestionnaireProcedures.cdprog;
        }


        public override void SwitchProgram(CdContentType pt, bool _loadingDelay, bool ignorePROCEDURE)
        {
            DebugLogList.LogLecteur(osTarget + " - call CD SwitchProgram " + pt + " | _loadingDelay = " + _loadingDelay + " | ignorePROCEDURE = " + ignorePROCEDURE);

            // Example: OnRemoveItem passes ignorePROCEDURE true, so on a booted console the type
            // switches even with the procedure inactive. On an unbooted console nothing happens,
            // and no message is shown because the else branch requires ignorePROCEDURE to be
            // false.
            if (Pupitre.GetByOS(osTarget).GetStatus() == BootStatus.booted && (GestionnaireProcedures.cdprog.IsActivated() | ignorePROCEDURE))
            {
                DebugLogList.LogLecteur("SwitchProgram" + " " + pt);
                // The type is stored before EvaluateActivation so the component evaluates the new
                // type together with the current open state.
                graph.selectedType = pt;
                graph.EvaluateActivation(graph.selectedType, IsOpen(true));
                graph.OnSwitchProgram(pt, _loadingDelay);
            }
            else if(!ignorePROCEDURE)
            {
                GestionnaireProcedures.cdprog.Msg_pas_init();
            }
        }

        #region CMDLIST
        //CLI PARSE START - Bloc of function related to the parsing of cmd in order to start them according to their number
        //of arguments and name
        public override void OnCmd_Exe()
        {
            // Re-applies the current type with no loading delay, still subject to the boot and
            // procedure check.
            SwitchProgram(GetSelectedType(), false, false); //Pas de durée d'init
        }
        #endregion


        #region OPENING & CLOSING

        //Fermeture du système
        public override void OnCloseStarted(bool direct = false)
        {
            // Any install is stopped before deactivation, then any pending disc action is
            // cancelled for this OS.
            if (IsInstalling()) { graph.StopInstall(osTarget, direct); }
            graph.Deactivation(true);
            graph.CancelDiscAction(osTarget, direct);

            //Cancel the sync infos
            if (syncWindow != null) { injectedSoftwareToBurnInfo = null; }
        }

        //Démarre l'ouverture du lecteur
        public override void OnOpenCall()
        {
            // Initialises the cdprog procedure for this OS; SwitchProgram needs it activated.
            GestionnaireProcedures.cdprog.Initialiser(osTarget);
        }

        //Démarre l'ouverture du système
        public override void OnOpenStarted()
        {
            graph.OnOpenStarted();
            // The 3D reader model is shown on open; OnCloseFinished resets its visual to NONE and
            // hides it.
            LecteurCd3D.GetByOS(osTarget).Show(false);
        }

        //FIN Fermeture du système
        public override void OnCloseFinished() { GestionnaireProcedures.cdprog.Terminer(true); IFSCL.AbstractWorld.LecteurCd3D.GetByOS(osTarget).SetProgramVisual(CdContentType.NONE); IFSCL.AbstractWorld.LecteurCd3D.GetByOS(osTarget).Hide(false); base.OnCloseFinished(); }
        #endregion

        #region SAVELOAD
        /// <summary>
        /// A null data returns with nothing changed. Timers are read per OS, keyed by
        /// (int)osTarget, and a missing entry leaves that timer as it was. cdAction is always
        /// overwritten, then the visual is refreshed.
        /// </summary>
        public override void Load_Param_FromSavegame(IFSCL.Save.ProgramsFData data) { if (data == null) { return; } TimeUnitDateSubSaveData installEnd; if (data.lecteurInstallEnds.TryGetValue((int)osTarget, out installEnd)) { graph.time_InstallEnds.LoadFrom_Savegame(installEnd); } TimeUnitDateSubSaveData burnEnd; if (data.lecteurBurnEnds.TryGetValue((int)osTarget, out burnEnd)) { graph.time_BurnEnds.LoadFrom_Savegame(burnEnd); } graph.cdAction = (CdAction)data.lecteurCdAction; graph.UpdateVisual(); }
        #endregion

        #region STATE

        /// <summary>
        /// Passing ignorePROCEDURE true clears the type to NONE even when the procedure is
        /// inactive; closing the window is optional.
        /// </summary>
        public override void OnRemoveItem(bool tryCloseWindow = false) { SwitchProgram(CdContentType.NONE, false, true); if (tryCloseWindow) { CloseWin(false); } }
        #endregion

        #region OnNewItem
        /// Check de la nature de l'item entrant : type de cd
        public void OnNewItem(InventoryItemInstance _newItem)
        {
            //Si parti d'un chargement de sauvegarde, rien à faire
            if (SaveGameManager.isLoadingSavedGameData)
            {
                return;
            }
            // Inserting a disc opens the window first, without waiting for a command.
            if (!IsOpen(false))
            {
                OpenWin(true, false);
            }

            if (_newItem != null)
            {
                DebugLogList.LogLecteur("OnNewItem " + _newItem.GetTranslatedName());
            }

            // Reset to NONE so that an unrecognised name is still NONE when checked for the
            // warning below.
            graph.selectedType = CdContentType.NONE;

            // A name containing "blank" wins and skips the enum scan.
            if (_newItem.item.nom.Contains("blank"))
            {
                //Insertion d'un cd vierge
                SwitchProgram(CdContentType.READY_TO_WRITE, true, false);
                return;
            }

            // Every enum value whose name appears in the item name triggers SwitchProgram, in enum
            // order. When several names match, the last accepted one sets selectedType.
            foreach (CdContentType eitem in Enum.GetValues(typeof(CdContentType)))
            {
                if (_newItem.item.nom.Contains(eitem.ToString()))
                {
                    SwitchProgram(eitem, true, false);
                }
            }


            // This also fires for a known disc if SwitchProgram refused the switch, because
            // selectedType then stays NONE.
            if (graph.selectedType == CdContentType.NONE)
            {
                Debug.LogWarning("cd non reconnu (" + _newItem.item.nom + ")");
            }
        }
        #endregion



        #region Animation
        //Return if a cd drive is preparing a launch.
        public static bool IsTherePreparingLaunch()
        {
            // Only the SC, LP and PC_J readers are checked.
            if (ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.cdAction == CdAction.launching) { return true; }
            if (ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LP).graph.cdAction == CdAction.launching) { return true; }
            if (ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC_J).graph.cdAction == CdAction.launching) { return true; }
            return false;
        }

        /// <summary>
        /// True while the reader plays a program that carries a virtual being (a materialization
        /// CD), which the chapter steps check (Ch01_Steps).
        /// </summary>
        public bool PlaysAI()
        {
            CdContentType t = GetSelectedType();
            // True only when a program is playing and the type is one of the three mater types.
            return GetPlayingProgram() != null && (t == CdContentType.materAelita || t == CdContentType.materTaldalor || t == CdContentType.materWilliam);
        }
        /// <summary>
        /// OnCloseStarted checks this to stop an install before deactivating.
        /// </summary>
        public bool IsInstalling() { return graph.cdAction == CdAction.installing; }

        #endregion
    }
}
