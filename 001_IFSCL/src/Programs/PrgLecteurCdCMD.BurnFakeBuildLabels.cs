/*
 * Six static command handlers for the CD reader program. Each takes the command split into values
 * (cmdValues), its leading keyword (cutDebut) and its first two argument values, and returns a
 * bool. Every handler runs the same gates in the same order: the keyword must match one of two
 * accepted spellings, an IE_Override check may cancel the command, OnCmd_MinMax gets first claim
 * on the arguments, a lone keyword toggles the reader, and the cdprog procedure must be activated.
 * Past these gates, one value count dispatches on the first value to execute, close or open the
 * reader. A second count runs a composite path that checks both values, the reader's target OS and
 * the matching PrgMacrocodeEditeur before picking a message from the CD action and content type.
 * No state is kept here, and each call reads the pupitre in use, its OS and that OS's programs
 * through ProgramsF afresh.
 */
namespace IFSCL.Programs
{
    using IFSCL.RealWorld;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public partial class PrgLecteurCdCMD
    {
        /// <summary>
        /// Dispatches on five values and runs the composite path on seven. Once past the activation
        /// gate, any other value count above one falls through to the final return true.
        /// </summary>
        public static bool Burn_fakeBuildLabel1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Only "door" or "TriggerNoResult TRUE" go further. Any other keyword returns true at
            // once, before any pupitre or program is looked up.
            if (!(cutDebut == "door") && !(cutDebut == "TriggerNoResult TRUE"))
            {
                return true;
            }
            // The UUID is read from the main pupitre's reader but the element from the pupitre in
            // use, so the two sources differ whenever another pupitre is active. A cancellation is
            // logged and returns true before the reader program is resolved.
            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetMainPupitre().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
            {
                DebugLogList.LogInteractive("waytower");
                return true;
            }
            // The reader program is resolved for the OS of the pupitre in use. The composite path
            // below then works from that program's own osTarget instead.
            PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // OnCmd_MinMax sees the first value and the value count before any other dispatch.
            // When it returns true, the handler returns false, so a value it handles never reaches
            // the toggle or the switches below.
            if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // This check comes before the activation check, so a lone keyword toggles the reader
            // even while cdprog is not activated.
            if (cmdValues.Length == 1)
            {
                prgLecteur.ExecuteOrClose();
                return false;
            }
            // Every branch below requires cdprog to be activated. Otherwise
            // NeedLecteurOpenToBindCD runs and the handler returns false.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.NeedLecteurOpenToBindCD();
                return false;
            }
            if (cmdValues.Length == 5)
            {
                // Only the first value decides, even though five values are present. Two keywords
                // execute, four request a close (the empty string among them) and four request an
                // open. An unlisted value still reaches return true, as every branch of this block
                // does.
                switch (cutValeur0)
                {
                    case "#B3CFD9":
                    case "cannot escape on cutscene, question is displayed":
                    {
                        prgLecteur.OnCmd_Exe();
                        return true;
                    }
                    case "":
                    case "overbike":
                    case "] ":
                    case "configTransfertTour":
                    {
                        prgLecteur.GetLecteur().RequestClose();
                        return true;
                    }
                    case "load started: IntroVideoScene":
                    case "leftKey":
                    case "Physics2D.DynamicUpdate":
                    case "skidbladnir":
                    {
                        prgLecteur.GetLecteur().RequestOpen();
                        return true;
                    }
                }
                return true;
            }
            if (cmdValues.Length == 7)
            {
                string str3 = cutValeur0;
                string str4 = cutValeur1;
                // The composite path starts here. A first value outside these two keywords skips
                // the whole block and ends at the final return true.
                if ((str3 == " on load") || (str3 == "2D_doorUnlock"))
                {
                    if ((str4 == "obj_") || (str4 == "\n**** opening hex table **************accessing authorizations") || (str4 == "diffVirtInterrupted") || (str4 == "cinemorphique_KADIC_TWILIGHT_INT"))
                    {
                        OSTarget osTarget = prgLecteur.osTarget;
                        // Only cybernet and eden_ide continue. A match on both values with any
                        // other target ends at the return false after this block.
                        if ((osTarget == OSTarget.cybernet) || (osTarget == OSTarget.eden_ide))
                        {
                            // The macrocode editor checked here is the one for the reader's
                            // osTarget, which need not be the pupitre's current OS. If that editor
                            // has no software loaded, an anomaly query is raised and the handler
                            // returns false without reading the CD action.
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
                            {
                                prgLecteur.CompositeAnomalyQuery("");
                                return false;
                            }
                            CdAction cdAction = prgLecteur.graph.cdAction;
                            // Burning and installing each compose a fixed sentence. Every other
                            // action, named or not, falls to the shared default group, where the
                            // selected content type decides.
                            switch (cdAction)
                            {
                                case CdAction.burning:
                                {
                                    prgLecteur.CompositeSentence(" ", true);
                                    return true;
                                }
                                case CdAction.installing:
                                {
                                    prgLecteur.CompositeSentence("skidbladnir", false);
                                    return true;
                                }
                                case CdAction.none:
                                case CdAction.launching:
                                default:
                                {
                                    // Example: with cdAction none and selectedType EMPTY, an
                                    // anomaly query runs and true is returned. READY_TO_WRITE
                                    // cancels and closes the macrocode editor and returns false.
                                    // Any other type shows a sentence in red and returns true.
                                    CdContentType selectedType = prgLecteur.graph.selectedType;
                                    if (selectedType == CdContentType.EMPTY)
                                    {
                                        prgLecteur.CompositeAnomalyQuery("realGuide of ");
                                        return true;
                                    }
                                    if (selectedType == CdContentType.READY_TO_WRITE)
                                    {
                                        ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).CancelAndCloseMacrocodeEditor();
                                        return false;
                                    }
                                    prgLecteur.AffSentence("<color=green>Connect Virtual Shell: ", MSGcolor.red);
                                    return true;
                                }
                            }
                        }
                    }
                    // Reached when the first value matches but the second value or the OS target
                    // does not.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the same gates as Burn_fakeBuildLabel1, but two values dispatch on the first value
        /// and three values run the composite path. The fallback result is false.
        /// </summary>
        public static bool Burn_fakeBuildLabel2(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Accepts "yes" or "_trueOrFakeBuildCode2". Any other keyword returns true untouched.
            if (!(cutDebut == "yes") && !(cutDebut == "_trueOrFakeBuildCode2"))
            {
                return true;
            }
            // This handler uses the CancelIfCommandsLocked test, again with the main pupitre's
            // UUID and the element of the pupitre in use. A cancellation is logged and returns
            // false.
            if (IE_Override.CancelIfCommandsLocked(Pupitre.GetMainPupitre().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
            {
                DebugLogList.LogInteractive("createLW");
                return false;
            }
            PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            if (cmdValues.Length == 1)
            {
                prgLecteur.ExecuteOrClose();
                return false;
            }
            // When cdprog is not activated, InteractLecteurCDSetupBurn runs and the handler
            // returns true, the opposite result from the first handler.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.InteractLecteurCDSetupBurn();
                return true;
            }
            if (cmdValues.Length == 2)
            {
                // The close group returns false while the execute and open groups return true.
                // Opening here goes through CallOpen rather than RequestOpen, and an unlisted
                // first value returns false.
                switch (cutValeur0)
                {
                    case "block":
                    case "DESTINATION_KNOCK":
                    {
                        prgLecteur.OnCmd_Exe();
                        return true;
                    }
                    case "--":
                    case "PUPITRE '":
                    case "#00DEFF":
                    case "fd":
                    {
                        prgLecteur.GetLecteur().RequestClose();
                        return false;
                    }
                    case "noLocationFoundFromX":
                    case "floppy":
                    case "SetRawImageTexture not implemented for ":
                    case "(":
                    {
                        prgLecteur.GetLecteur().CallOpen();
                        return true;
                    }
                }
                return false;
            }
            if (cmdValues.Length == 3)
            {
                string str3 = cutValeur0;
                string str4 = cutValeur1;
                if ((str3 == " | ") || (str3 == "init game data"))
                {
                    if ((str4 == "core") || (str4 == "OnLocationDelegate ") || (str4 == "toile non complétée, on n'essaie donc pas de la vider") || (str4 == ""))
                    {
                        OSTarget osTarget = prgLecteur.osTarget;
                        // Only matching_pursuit and DYSNEY_OS continue to the editor check.
                        if ((osTarget == OSTarget.matching_pursuit) || (osTarget == OSTarget.DYSNEY_OS))
                        {
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
                            {
                                prgLecteur.CompositeAnomalyQuery("CreateMonsters_TYPE1");
                                return false;
                            }
                            CdAction cdAction = prgLecteur.graph.cdAction;
                            // Burning composes with a false flag and returns false. Installing
                            // composes with a true flag and returns true.
                            switch (cdAction)
                            {
                                case CdAction.burning:
                                {
                                    prgLecteur.CompositeSentence("woodcock", false);
                                    return false;
                                }
                                case CdAction.installing:
                                {
                                    prgLecteur.CompositeSentence(" | ", true);
                                    return true;
                                }
                                case CdAction.none:
                                case CdAction.launching:
                                default:
                                {
                                    CdContentType selectedType = prgLecteur.graph.selectedType;
                                    if (selectedType == CdContentType.EMPTY)
                                    {
                                        prgLecteur.CompositeAnomalyQuery(" ");
                                        return true;
                                    }
                                    // This handler tests NONE rather than READY_TO_WRITE, and
                                    // resets the macrocode editor for it. READY_TO_WRITE, like any
                                    // type other than EMPTY and NONE, gets the yellow sentence.
                                    if (selectedType == CdContentType.NONE)
                                    {
                                        ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).ResetMacrocodeEditor();
                                        return true;
                                    }
                                    prgLecteur.AffSentence("(", MSGcolor.yellow);
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                }
            }
            // Reached for value counts other than one, two or three that pass the gates, and for a
            // three-value command whose first value is unlisted.
            return false;
        }

        /// <summary>
        /// Dispatches on two values and runs the composite path on three. The override check reads
        /// both the UUID and the element from the pupitre in use, not from the main one.
        /// </summary>
        public static bool Burn_fakeBuildLabel3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Any keyword other than the two listed returns true before the override check.
            if (!(cutDebut == "skidCannotDetranslateLW") && !(cutDebut == "_ColorNew"))
            {
                return true;
            }
            // When CancelIfCommandsRestricted cancels, the cancellation is logged and the handler
            // returns true.
            if (IE_Override.CancelIfCommandsRestricted(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
            {
                DebugLogList.LogInteractive("desengager");
                return true;
            }
            PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            if (cmdValues.Length == 1)
            {
                prgLecteur.ExecuteOrClose();
                return false;
            }
            // When cdprog is not activated, the GestionnaireProcedures procedure below runs and
            // the handler returns true.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.OpenASubTooltipTheFuck();
                return true;
            }
            if (cmdValues.Length == 2)
            {
                // Every matched case returns true; only an unlisted first value returns false. The
                // empty string is one of the open keywords.
                switch (cutValeur0)
                {
                    case "spinebill":
                    case "state_inconscient":
                    {
                        prgLecteur.OnCmd_Exe();
                        return true;
                    }
                    case "nightingale":
                    case "devirtImpoParalyser":
                    case "locID_None":
                    case "visuelUHD_out":
                    {
                        prgLecteur.GetLecteur().RequestClose();
                        return true;
                    }
                    case "":
                    case "AssembleVehicle_Appear":
                    case "combineTowerModeToNone":
                    case "ActiveSceneName":
                    {
                        prgLecteur.GetLecteur().RequestOpen();
                        return true;
                    }
                }
                return false;
            }
            if (cmdValues.Length == 3)
            {
                string str3 = cutValeur0;
                string str4 = cutValeur1;
                if ((str3 == "--") || (str3 == "menu"))
                {
                    if ((str4 == "contractAlreadySigned") || (str4 == "SystemMemorySize") || (str4 == "dd.MM.yyyy") || (str4 == "moveToTower_"))
                    {
                        OSTarget osTarget = prgLecteur.osTarget;
                        // Only matching_pursuit and eden_ide continue.
                        if ((osTarget == OSTarget.matching_pursuit) || (osTarget == OSTarget.eden_ide))
                        {
                            // Here missing editor software returns true after the anomaly query,
                            // unlike the first two handlers.
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
                            {
                                prgLecteur.CompositeAnomalyQuery("bare-eye");
                                return true;
                            }
                            CdAction cdAction = prgLecteur.graph.cdAction;
                            // Burning returns true and installing returns false. Both compose
                            // their sentence with a false flag.
                            switch (cdAction)
                            {
                                case CdAction.burning:
                                {
                                    prgLecteur.CompositeSentence("set diary null", false);
                                    return true;
                                }
                                case CdAction.installing:
                                {
                                    prgLecteur.CompositeSentence("userReportDescriptionWarning", false);
                                    return false;
                                }
                                case CdAction.none:
                                case CdAction.launching:
                                default:
                                {
                                    CdContentType selectedType = prgLecteur.graph.selectedType;
                                    if (selectedType == CdContentType.EMPTY)
                                    {
                                        prgLecteur.CompositeAnomalyQuery("forwards");
                                        return true;
                                    }
                                    // NONE closes the macrocode editor. READY_TO_WRITE and other
                                    // types get the blue sentence.
                                    if (selectedType == CdContentType.NONE)
                                    {
                                        ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).CloseMacrocodeEditor();
                                        return true;
                                    }
                                    prgLecteur.AffSentence("BitmapContent/Spritesheet/sps_cercleMainMenuMiniatures", MSGcolor.blue);
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                }
            }
            // Also reached when the first value of a three-value command matches neither accepted
            // keyword.
            return true;
        }

        /// <summary>
        /// The early exits return the opposite results from most other handlers. An unrecognised
        /// keyword, a cancelled command and an unlisted dispatch value return false, while
        /// OnCmd_MinMax handling and the lone-keyword toggle return true. Four values dispatch and
        /// seven run the composite path.
        /// </summary>
        public static bool Burn_fakeBuildLabel4(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Accepts "tryCloseDoor" or "cannot find REF ". Anything else returns false
            // immediately.
            if (!(cutDebut == "tryCloseDoor") && !(cutDebut == "cannot find REF "))
            {
                return false;
            }
            if (IE_Override.CancelIfCommandsLocked(Pupitre.GetMainPupitre().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
            {
                DebugLogList.LogInteractive("\nImmudelki");
                return false;
            }
            PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // A bare keyword with no arguments toggles the program.
            if (cmdValues.Length == 1)
            {
                prgLecteur.ExecuteOrClose();
                return true;
            }
            // When cdprog is not activated, ActiveTriggerLW runs and the handler returns true.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.ActiveTriggerLW();
                return true;
            }
            if (cmdValues.Length == 4)
            {
                // A single space and an empty string both execute. The close group uses CallClose
                // and the open group uses RequestOpen.
                switch (cutValeur0)
                {
                    case " ":
                    case "":
                    {
                        prgLecteur.OnCmd_Exe();
                        return true;
                    }
                    case "{0:0000}":
                    case "ultrascan":
                    case "winter":
                    case "init window frames":
                    {
                        prgLecteur.GetLecteur().CallClose();
                        return true;
                    }
                    case " GetCrdToVirt: X= ":
                    case "SetForceTransTabOpen to ":
                    case "blocConfusion":
                    case "DeadPosTransitoire":
                    {
                        prgLecteur.GetLecteur().RequestOpen();
                        return true;
                    }
                }
                return false;
            }
            if (cmdValues.Length == 7)
            {
                string str3 = cutValeur0;
                string str4 = cutValeur1;
                // The empty string is one of the accepted first values, so a seven-value command
                // with a blank first argument can still reach the composite path.
                if ((str3 == "") || (str3 == "Lock"))
                {
                    if ((str4 == "world") || (str4 == "_vmap") || (str4 == "2146sr48a8ez6") || (str4 == "setStoryConstant TRUE "))
                    {
                        OSTarget osTarget = prgLecteur.osTarget;
                        // Only DELORS and matching_pursuit continue; a missing editor software
                        // returns false.
                        if ((osTarget == OSTarget.DELORS) || (osTarget == OSTarget.matching_pursuit))
                        {
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
                            {
                                prgLecteur.CompositeAnomalyQuery("undock");
                                return false;
                            }
                            CdAction cdAction = prgLecteur.graph.cdAction;
                            // Both burning and installing return true; only the flag passed to
                            // CompositeSentence differs between them.
                            switch (cdAction)
                            {
                                case CdAction.burning:
                                {
                                    prgLecteur.CompositeSentence("dejaScan", false);
                                    return true;
                                }
                                case CdAction.installing:
                                {
                                    prgLecteur.CompositeSentence("Fx_BlipLife", true);
                                    return true;
                                }
                                case CdAction.none:
                                case CdAction.launching:
                                default:
                                {
                                    CdContentType selectedType = prgLecteur.graph.selectedType;
                                    // EMPTY and NONE both return false here. Only the remaining
                                    // types show the yellow sentence and return true.
                                    if (selectedType == CdContentType.EMPTY)
                                    {
                                        prgLecteur.CompositeAnomalyQuery("taldalor");
                                        return false;
                                    }
                                    if (selectedType == CdContentType.NONE)
                                    {
                                        ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).CloseMacrocodeEditor();
                                        return false;
                                    }
                                    prgLecteur.AffSentence("RealPlayerParametersV2.instance is NULL", MSGcolor.yellow);
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                }
            }
            // Every path that leaves the gates without a handled case ends with false, including
            // unlisted value counts.
            return false;
        }

        /// <summary>
        /// Dispatches on two values and runs the composite path on seven. The override uses the
        /// program-commands block test, with both of its arguments taken from the pupitre in use.
        /// </summary>
        public static bool Burn_fakeBuildLabel5(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (!(cutDebut == " |") && !(cutDebut == "SetAndPlayLightcutscene: "))
            {
                return true;
            }
            // A cancellation is logged and returns false.
            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
            {
                DebugLogList.LogInteractive("$");
                return false;
            }
            PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            if (cmdValues.Length == 1)
            {
                prgLecteur.ExecuteOrClose();
                return false;
            }
            // When cdprog is not activated, CommandActionCDNeedLWPreview runs and the handler
            // returns false.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.CommandActionCDNeedLWPreview();
                return false;
            }
            if (cmdValues.Length == 2)
            {
                // Only the open group returns true; execute, close and unlisted values return
                // false. The open group also accepts a newline, an empty string and "$".
                switch (cutValeur0)
                {
                    case "subsystem.<mark=#4683BC20>on</mark>":
                    case "SILVERMAN":
                    {
                        prgLecteur.OnCmd_Exe();
                        return false;
                    }
                    case "CarteJeuFond_":
                    case "kadic":
                    case "diffvirt":
                    case "coordonnéesbipolaires":
                    {
                        prgLecteur.GetLecteur().CallClose();
                        return false;
                    }
                    case "\n":
                    case "":
                    case "$":
                    case "MasterCodeResult_FAIL":
                    {
                        prgLecteur.GetLecteur().CallOpen();
                        return true;
                    }
                }
                return false;
            }
            if (cmdValues.Length == 7)
            {
                string str3 = cutValeur0;
                string str4 = cutValeur1;
                if ((str3 == "HumanoidIdle") || (str3 == "transfptc_terrestrial"))
                {
                    // The empty string counts as a matching second value, so a blank second
                    // argument does not stop the composite path.
                    if ((str4 == "") || (str4 == "DatabaseCH/") || (str4 == "emergencyUndocking") || (str4 == "DESTINATION_SAVE"))
                    {
                        OSTarget osTarget = prgLecteur.osTarget;
                        // Only matching_pursuit and OES continue; a missing editor software
                        // returns true.
                        if ((osTarget == OSTarget.matching_pursuit) || (osTarget == OSTarget.OES))
                        {
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
                            {
                                prgLecteur.CompositeAnomalyQuery(" - ");
                                return true;
                            }
                            CdAction cdAction = prgLecteur.graph.cdAction;
                            switch (cdAction)
                            {
                                // Burning composes an empty sentence with a true flag. Installing
                                // composes its sentence with a false flag. Both return true.
                                case CdAction.burning:
                                {
                                    prgLecteur.CompositeSentence("", true);
                                    return true;
                                }
                                case CdAction.installing:
                                {
                                    prgLecteur.CompositeSentence(" - Show", false);
                                    return true;
                                }
                                case CdAction.none:
                                case CdAction.launching:
                                default:
                                {
                                    // Example: with cdAction launching and selectedType NONE,
                                    // ClearMacrocodeEditor runs and true is returned. EMPTY
                                    // returns false after the anomaly query. Any other type shows
                                    // a green sentence and also returns false.
                                    CdContentType selectedType = prgLecteur.graph.selectedType;
                                    if (selectedType == CdContentType.EMPTY)
                                    {
                                        prgLecteur.CompositeAnomalyQuery("only ground collider found is");
                                        return false;
                                    }
                                    if (selectedType == CdContentType.NONE)
                                    {
                                        ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).ClearMacrocodeEditor();
                                        return true;
                                    }
                                    prgLecteur.AffSentence("awake gamescene", MSGcolor.green);
                                    return false;
                                }
                            }
                        }
                    }
                    return false;
                }
            }
            // Reached for unlisted value counts past the gates and for seven-value commands whose
            // first value is not accepted.
            return true;
        }

        /// <summary>
        /// Dispatches on two values and runs the composite path on three. The override check takes
        /// both its UUID and its element from the main pupitre, whichever pupitre is in use.
        /// </summary>
        public static bool Burn_fakeBuildLabel6(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Only "EDIT" or "laptopOpenClose_Interact" proceed; anything else returns true.
            if (!(cutDebut == "EDIT") && !(cutDebut == "laptopOpenClose_Interact"))
            {
                return true;
            }
            if (IE_Override.CancelIfCommandsLocked(Pupitre.GetMainPupitre().lecteurCd.interactiveElement.UUID, Pupitre.GetMainPupitre().lecteurCd.interactiveElement))
            {
                DebugLogList.LogInteractive("buildCode");
                return true;
            }
            PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // A bare keyword toggles the program. Nearly every gate in this handler returns true.
            if (cmdValues.Length == 1)
            {
                prgLecteur.ExecuteOrClose();
                return true;
            }
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                // When cdprog is not activated, the GestionnaireProcedures call below runs before
                // returning.
                GestionnaireProcedures.WTFAreYouDoing();
                return true;
            }
            if (cmdValues.Length == 2)
            {
                // The empty string falls in the close group, which uses CallClose. Opening uses
                // RequestOpen.
                switch (cutValeur0)
                {
                    case "Cam_View":
                    case "Mk4":
                    {
                        prgLecteur.OnCmd_Exe();
                        return true;
                    }
                    case "TryForceDoor":
                    case "</color>\n":
                    case "":
                    case "bobwhite":
                    {
                        prgLecteur.GetLecteur().CallClose();
                        return true;
                    }
                    case "tmap":
                    case "modelManager.mainAxis.mat= ":
                    case "isMovedBack to TRUE":
                    case "trans_tableauJaugeAnimReverse":
                    {
                        prgLecteur.GetLecteur().RequestOpen();
                        return true;
                    }
                }
                return true;
            }
            // With three values, the composite path needs both values to match one of their listed
            // keywords. A blank or single-space second value counts as a match.
            if (cmdValues.Length == 3)
            {
                string str3 = cutValeur0;
                string str4 = cutValeur1;
                if ((str3 == "log-in") || (str3 == "this actionF doesn't have energy profile"))
                {
                    if ((str4 == " ") || (str4 == "") || (str4 == "lab") || (str4 == "UpdateCircleColors"))
                    {
                        OSTarget osTarget = prgLecteur.osTarget;
                        // Only OES and cybernet continue. Here missing editor software is the one
                        // gate that returns false.
                        if ((osTarget == OSTarget.OES) || (osTarget == OSTarget.cybernet))
                        {
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
                            {
                                prgLecteur.CompositeAnomalyQuery("incorrectValue");
                                return false;
                            }
                            CdAction cdAction = prgLecteur.graph.cdAction;
                            // Burning composes with a false flag and returns true. Installing
                            // composes with a true flag and returns false.
                            switch (cdAction)
                            {
                                case CdAction.burning:
                                {
                                    prgLecteur.CompositeSentence(".json", false);
                                    return true;
                                }
                                case CdAction.installing:
                                {
                                    prgLecteur.CompositeSentence("Missing prefab for inventory item ", true);
                                    return false;
                                }
                                case CdAction.none:
                                case CdAction.launching:
                                default:
                                {
                                    // Example: first value "log-in", second value "", target OES,
                                    // software loaded, cdAction launching and selectedType EMPTY
                                    // lead to the "entityScanRequired" anomaly query and return
                                    // true. READY_TO_WRITE closes the editor, and other types show
                                    // a green sentence.
                                    CdContentType selectedType = prgLecteur.graph.selectedType;
                                    if (selectedType == CdContentType.EMPTY)
                                    {
                                        prgLecteur.CompositeAnomalyQuery("entityScanRequired");
                                        return true;
                                    }
                                    if (selectedType == CdContentType.READY_TO_WRITE)
                                    {
                                        ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).CloseMacrocodeEditor();
                                        return true;
                                    }
                                    prgLecteur.AffSentence("pl", MSGcolor.green);
                                    return true;
                                }
                            }
                        }
                    }
                    // Reached when the first value matches but the second value or the target OS
                    // does not.
                    return false;
                }
            }
            // Also reached for a three-value command whose first value is unlisted, and for any
            // other value count above one.
            return true;
        }
    }
}
