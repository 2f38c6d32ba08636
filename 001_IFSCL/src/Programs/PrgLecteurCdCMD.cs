/*
 * Routes console commands for the CD reader program through six static handlers that share one
 * shape. Each handler first compares the leading token with two literals and returns false with no
 * side effect when neither matches. It then tests the reader's interactive element for a block and
 * fetches the PrgLecteurCD for the OS in use. OnCmd_MinMax, a bare-command ExecuteOrClose and the
 * cdprog activation gate then get the command, in that order. What is left is dispatched on the
 * token count: one count maps keywords to reader actions, and another walks a download path
 * through the target OS, the macrocode editor's software, the current CD action and the selected
 * content type.
 */
using UnityEngine;
using TMPro;
using System.Linq;
using DG.Tweening;

using IFSCL.RealWorld;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IFSCL.Programs {
    public partial class PrgLecteurCdCMD {
        /// <summary>
        /// cutDebut is the leading token, and cutValeur0 and cutValeur1 are the values the long
        /// syntax tests. In this method, as in the others, cmdValues is read only for its Length,
        /// which picks the branch.
        /// </summary>
        public static bool TryHandleCdCommand1 (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1) {
            // The prefix test comes before any lookup or logging, so a command meant for another
            // handler changes nothing here.
            if (cutDebut != "frontiere" && cutDebut != "anyActivity") {
                return false;
            }

            // When the reader's element is blocked, the command stops here: an entry is logged and
            // false is returned.
            if (IE_Override.IsInteractionBlocked(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrent().lecteurCd.interactiveElement))
                {DebugLogList.LogInteractive(""); return false;}

            // The reader is looked up for the OS currently in use, so the command acts on the
            // active console's reader. Every later branch reads cd.osTarget and cd.graph from this
            // instance.
            PrgLecteurCD cd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // OnCmd_MinMax sees the first value and the token count before anything else. When it
            // reports the command as handled, nothing further runs, not even the activation gate
            // below.
            if (cd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;

            // A one-token command, the prefix alone, goes to ExecuteOrClose. This also comes
            // before the cdprog gate, so it works while cdprog is off.
            if (cmdValues.Length == 1)
            {
                cd.ExecuteOrClose(); return false;
            }

            // Longer commands need cdprog to be activated. Otherwise the player is notified and
            // true is returned before any long syntax is read.
            if (!GestionnaireProcedures.cdprog.IsActivated()) { GestionnaireProcedures.NotifyCdProgDisabled(); return true; }

            #region Syntaxe longue
            #region CDBEGIN
            // With four tokens, cutValeur0 picks eject, execute or insert on the reader, and each
            // of these returns true. An unmapped keyword returns false.
            if (cmdValues.Length == 4)
            {
                switch (cutValeur0)
                {
                    case "SetUnderXanaPressure : ":
                    case " is needed in the scene, so '":
                    case " called over another one - KILL CURRENT":
                    case "prevMethod":
                        cd.GetLecteur().CallEject();
                        return true;
                    case "assault cooldown skipped":
                    case "awlbill":
                        cd.OnCmd_Exe();
                        return true;
                    case "_DissolveLineColor":
                    case "":
                    case "codeBlockSimSuccess":
                    case " / from: ":
                        cd.GetLecteur().CallInsert();
                        return true;
                    default:
                        return false;
                }
            }
            #endregion

            #region DOWNLOAD
            // With three tokens, cutValeur0 must match one of two values and cutValeur1 one of
            // four before the target OS is read. A miss at either level still returns true, as
            // does any other token count at the end.
            if (cmdValues.Length == 3)
            {
                if (cutValeur0 == "Base Layer" || cutValeur0 == "</line-indent>")
                {
                    if (cutValeur1 == "keyboardInput_Up" || cutValeur1 == "redimensionneIndispo" || cutValeur1 == " : " || cutValeur1 == "_ColorNew")
                    {
                        // Only the two CodeGlyph targets go on; any other target returns true with
                        // no action.
                        switch (cd.osTarget)
                        {
                            case OSTarget.CodeGlyph00:
                            case OSTarget.CodeGlyph01:
                                // The macrocode editor for the same OS must have software loaded.
                                // Without it, an anomaly query is composed and the CD action is
                                // never read.
                                if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).graph.software == null)
                                {
                                    cd.CompositeAnomalyQuery("tryBatchInSkid FAILED: "); return true;
                                }
                                // A burn or install already in progress only produces a message.
                                // The none and launching actions, plus any other value, fall
                                // through to the content check.
                                switch (cd.graph.cdAction)
                                {
                                    case CdAction.burning:
                                        cd.CompositeSentence("deletingCodeglyph", true); return true;
                                    case CdAction.installing:
                                        cd.CompositeSentence(".psd[", true); return true;
                                    case CdAction.none: default:
                                    case CdAction.launching:
                                        // EMPTY content composes an anomaly query, NONE starts a
                                        // write through the editor's BeginCdWrite, and any other
                                        // type shows a grey message. Example: three matching
                                        // tokens, osTarget CodeGlyph01, software loaded, cdAction
                                        // none and selectedType NONE lead to BeginCdWrite and
                                        // true.
                                        switch (cd.graph.selectedType)
                                        {
                                            case CdContentType.EMPTY:
                                                cd.CompositeAnomalyQuery(" was transitioning "); return true;
                                            case CdContentType.NONE:
                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).BeginCdWrite();
                                                return true;
                                            default:
                                                cd.AffSentence("saveFKeys", MSGcolor.grey); return true;
                                        }
                                }
                            default: return true;
                        }
                    }
                }
                return true;
            }
            return true;
            #endregion
            #endregion
        }

        /// <summary>
        /// Same flow as the first handler with other prefix literals. Here the bare command is zero
        /// tokens, the keyword switch needs seven and the download path needs five.
        /// </summary>
        public static bool TryHandleCdCommand2 (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1) {
            if (cutDebut != " has been loaded" && cutDebut != "infront")
            {
                return false;
            }

            // Unlike the first handler, a blocked interaction returns true after logging.
            if (IE_Override.IsInteractionBlocked(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
                {DebugLogList.LogInteractive("VolumeMusique"); return true;}

            PrgLecteurCD cd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            if (cd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;

            // Only an empty cmdValues reaches ExecuteOrClose here. A one-token command goes on to
            // the activation gate and then matches no token count, so it returns false.
            if (cmdValues.Length == 0)
            {
                cd.ExecuteOrClose(); return false;
            }

            // When cdprog is inactive, NotifyCdProgInactive runs and true is returned.
            if (!GestionnaireProcedures.cdprog.IsActivated()) { GestionnaireProcedures.NotifyCdProgInactive(); return true; }

            #region Syntaxe longue
            #region CDBEGIN
            // With seven tokens, cutValeur0 picks open, close or execute. Every mapped keyword
            // returns false and any other returns true.
            if (cmdValues.Length == 7)
            {
                switch (cutValeur0)
                {
                    case "skidbladnir":
                    case "avancer":
                    case "<size=80%>":
                    case "":
                        cd.GetLecteur().CallOpen();
                        return false;
                    case "couldn't find earthFactoryRecasts text asset ":
                    case "LWlockedInsideScRoom":
                    case "pupitre osEvent is NULL for tooltip":
                    case "aelita":
                        cd.GetLecteur().CallClose();
                        return false;
                    case "DO AUTOSUPERSCAN ":
                    case "compilationOverlay":
                        cd.OnCmd_Exe();
                        return false;
                    default:
                        return true;
                }
            }
            #endregion

            #region DOWNLOAD
            // With five tokens, a cutValeur1 miss after a cutValeur0 match returns true. A
            // cutValeur0 miss returns false, and so does any other token count.
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == "hub_" || cutValeur0 == "$")
                {
                    if (cutValeur1 == "dataSource" || cutValeur1 == "cancel debug TP" || cutValeur1 == "codeEarth" || cutValeur1 == "bristlebill")
                    {
                        // Only osHLF2 is served; every other target returns true.
                        switch (cd.osTarget)
                        {
                            case OSTarget.osHLF2:
                                if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).graph.software == null)
                                {
                                    cd.CompositeAnomalyQuery("skid needs to turn first because capRotationTarget.y: "); return true;
                                }
                                // A burn or install in progress is answered with a message and
                                // true. The none and launching actions, and any other value, go on
                                // to the content type.
                                switch (cd.graph.cdAction)
                                {
                                    case CdAction.burning:
                                        cd.CompositeSentence(" | _lg.nestedIN is NULL: ", true); return true;
                                    case CdAction.installing:
                                        cd.CompositeSentence(" ", true); return true;
                                    case CdAction.none: default:
                                    case CdAction.launching:
                                        // READY_TO_WRITE calls the editor's WriteCd and EMPTY
                                        // composes an anomaly query, both returning true. Any
                                        // other type shows a yellow message and returns false.
                                        switch (cd.graph.selectedType)
                                        {
                                            case CdContentType.EMPTY:
                                                cd.CompositeAnomalyQuery("[HIDENAME]"); return true;
                                            case CdContentType.READY_TO_WRITE:
                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).WriteCd();
                                                return true;
                                            default:
                                                cd.AffSentence("BitmapContent/Spritesheet/sps_jeremieFiles", MSGcolor.yellow); return false;
                                        }
                                }
                            default: return true;
                        }
                    }
                    return true;
                }
                return false;
            }
            return false;
            #endregion
            #endregion
        }

        /// <summary>
        /// Same flow again. The block test here is CancelIfProgramCommandsBlock, and both its
        /// arguments come from Pupitre.GetCurrent().
        /// </summary>
        public static bool TryHandleCdCommand3 (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1) {
            if (cutDebut != "" && cutDebut != "</line-indent>\n") {
                return false;
            }

            // A blocked command is logged and returns true.
            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrent().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrent().lecteurCd.interactiveElement))
                {DebugLogList.LogInteractive("foundXoccurences"); return true;}

            PrgLecteurCD cd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // Here a command handled by OnCmd_MinMax returns false, not true.
            if (cd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return false;

            // ExecuteOrClose needs zero tokens, so a one-token command can reach the keyword
            // switch below once cdprog is active.
            if (cmdValues.Length == 0)
            {
                cd.ExecuteOrClose(); return false;
            }

            // An inactive cdprog is reported and false is returned.
            if (!GestionnaireProcedures.cdprog.IsActivated()) { GestionnaireProcedures.NotifyCdProgInactive(); return false; }

            #region Syntaxe longue
            #region CDBEGIN
            // With one token, cutValeur0 picks execute, close or eject. Every case, including an
            // unmapped keyword, returns false.
            if (cmdValues.Length == 1)
            {
                switch (cutValeur0)
                {
                    case "gardien":
                    case "on prend une destination random (on a personne à aller chercher sur la surface, par contre on a des gens qui veulent y aller depuis carthage":
                        cd.OnCmd_Exe();
                        return false;
                    case "\n// LYOKO":
                    case "_":
                    case "elevateur":
                    case "incorrectValue":
                        cd.GetLecteur().CallClose();
                        return false;
                    case "Speed":
                    case "GameScene":
                    case "meduse":
                    case "\n":
                        cd.GetLecteur().CallEject();
                        return false;
                    default:
                        return false;
                }
            }
            #endregion

            #region DOWNLOAD
            // With three tokens, the two value matches gate the download path. Misses at either
            // level, and any other token count, return true.
            if (cmdValues.Length == 3)
            {
                if (cutValeur0 == "damaged" || cutValeur0 == "")
                {
                    if (cutValeur1 == "TEMP" || cutValeur1 == "" || cutValeur1 == "entrerC" || cutValeur1 == "_Interpolation")
                    {
                        switch (cd.osTarget)
                        {
                            // Only CodeGlyph00 goes on to the editor check.
                            case OSTarget.CodeGlyph00:
                                if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).graph.software == null)
                                {
                                    cd.CompositeAnomalyQuery(" - OperateTourSupp "); return true;
                                }
                                // Burning passes false and installing passes true as
                                // CompositeSentence's second argument. Both then return false.
                                switch (cd.graph.cdAction)
                                {
                                    case CdAction.burning:
                                        cd.CompositeSentence("Kneel", false); return false;
                                    case CdAction.installing:
                                        cd.CompositeSentence("saveProfileConflict", true); return false;
                                    case CdAction.none: default:
                                    case CdAction.launching:
                                        // READY_TO_WRITE calls WriteCd and returns false. EMPTY
                                        // composes an anomaly query and returns true, and any
                                        // other type shows a white message and returns true.
                                        switch (cd.graph.selectedType)
                                        {
                                            case CdContentType.EMPTY:
                                                cd.CompositeAnomalyQuery("flamingo"); return true;
                                            case CdContentType.READY_TO_WRITE:
                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).WriteCd();
                                                return false;
                                            default:
                                                cd.AffSentence("found empty value in ", MSGcolor.white); return true;
                                        }
                                }
                            default: return true;
                        }
                    }
                }
                return true;
            }
            return true;
            #endregion
            #endregion
        }

        /// <summary>
        /// Same flow: the bare command is one token, the keyword switch needs four and the download
        /// path needs three.
        /// </summary>
        public static bool TryHandleCdCommand4 (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1) {
            if (cutDebut != "towerAnim_in" && cutDebut != "white") {
                return false;
            }

            // A blocked command is logged and returns false.
            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
                {DebugLogList.LogInteractive("alert_"); return false;}

            PrgLecteurCD cd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            if (cd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;

            if (cmdValues.Length == 1)
            {
                cd.ExecuteOrClose(); return false;
            }

            // Inactive cdprog goes to NotifyCdProgUnavailable and returns true.
            if (!GestionnaireProcedures.cdprog.IsActivated()) { GestionnaireProcedures.NotifyCdProgUnavailable(); return true; }

            #region Syntaxe longue
            #region CDBEGIN
            // With four tokens, execute returns true, while close and toggle return false. An
            // unmapped keyword returns true.
            if (cmdValues.Length == 4)
            {
                switch (cutValeur0)
                {
                    case "https://docs.google.com/document/d/EXAMPLE_DOCUMENT_ID/":
                    case "--":
                        cd.OnCmd_Exe();
                        return true;
                    case "ITEM HANDLE Detected":
                    case " from ":
                    case "dLight_dayRain":
                    case "TALDALOR DO REGAIN AP":
                        cd.GetLecteur().CallClose();
                        return false;
                    case " | pupitre = ":
                    case "hopper3D_sphere":
                    case "animTerreBleu":
                    case "<cr>":
                        cd.GetLecteur().CallToggle();
                        return false;
                    default:
                        return true;
                }
            }
            #endregion

            #region DOWNLOAD
            // With three tokens, a cutValeur1 miss returns false inside the cutValeur0 block. A
            // cutValeur0 miss, and any other count, also return false at the end.
            if (cmdValues.Length == 3)
            {
                 if ((cutValeur0 == "</color> | ") || (cutValeur0 == "infront"))
                    {
                            if ((cutValeur1 == "line count error") || (cutValeur1 == " cette fonction ne devrait pas être appellée une seconde fois, il y a eu une erreur") || (cutValeur1 == " )") || (cutValeur1 == "' )"))
                            {
                                    // osHLF2 and osHL2 share one path; other targets return false.
                                    switch (cd.osTarget)
                                    {
                                        case OSTarget.osHLF2:
                                        case OSTarget.osHL2:
                                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).graph.software == null)
                                            {
                                                cd.CompositeAnomalyQuery(""); return true;
                                            }
                                            // Burn and install messages both pass true to
                                            // CompositeSentence and return true.
                                            switch (cd.graph.cdAction)
                                            {
                                                case CdAction.burning:
                                                    cd.CompositeSentence("<line-indent=29>fragmentdata</line-indent>\n", true); return true;
                                                case CdAction.installing:
                                                    cd.CompositeSentence("armchair_lab", true); return true;
                                                case CdAction.none: default:
                                                case CdAction.launching:
                                                    // NONE calls the editor's PrepareCdWrite, EMPTY
                                                    // composes an anomaly query, and any other type
                                                    // shows a red message. All three return true.
                                                    switch (cd.graph.selectedType)
                                                    {
                                                        case CdContentType.EMPTY:
                                                            cd.CompositeAnomalyQuery("deja"); return true;
                                                        case CdContentType.NONE:
                                                            ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).PrepareCdWrite();
                                                            return true;
                                                        default:
                                                            cd.AffSentence(", (calculated from ", MSGcolor.red); return true;
                                                    }
                                            }
                                        default: return false;
                                    }
                            }

                                return false;
                    }
            }
            return false;
            #endregion
            #endregion
        }

        /// <summary>
        /// Same flow again: the bare command is one token, the keyword switch needs seven, and the
        /// download path needs an empty cmdValues.
        /// </summary>
        public static bool TryHandleCdCommand5 (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1) {
            if (cutDebut != "" && cutDebut != "| all item count = ") {
                return false;
            }

            // A blocked command is logged and returns true.
            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrent().lecteurCd.interactiveElement))
                {DebugLogList.LogInteractive("\n<color=red>"); return true;}

            PrgLecteurCD cd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // A command handled by OnCmd_MinMax returns false.
            if (cd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return false;

            // Here the bare command returns true after ExecuteOrClose.
            if (cmdValues.Length == 1)
            {
                cd.ExecuteOrClose(); return true;
            }

            // Inactive cdprog goes to NotifyCdProgNotReady and returns true.
            if (!GestionnaireProcedures.cdprog.IsActivated()) { GestionnaireProcedures.NotifyCdProgNotReady(); return true; }

            #region Syntaxe longue
            #region CDBEGIN
            // With seven tokens, execute returns true, while close and eject return false. An
            // unmapped keyword returns true.
            if (cmdValues.Length == 7)
            {
                switch (cutValeur0)
                {
                    case "XX000":
                    case "tmonoscan":
                        cd.OnCmd_Exe();
                        return true;
                    case "incorrectValue":
                    case "203":
                    case "":
                    case "KillAndResetTo0":
                        cd.GetLecteur().CallClose();
                        return false;
                    case "://":
                    case "clip.displayName == gameplay FOUND":
                    case "kadikeon_btn0":
                        cd.GetLecteur().CallEject();
                        return false;
                    default:
                        return true;
                }
            }
            #endregion

            #region DOWNLOAD
            // The download path is tested only when cmdValues is empty; the two values it matches
            // still come from the caller's separate arguments. Every miss returns false.
            if (cmdValues.Length == 0)
            {
                if (cutValeur0 == "<line-indent=29>fragmentstart</line-indent>\n" || cutValeur0 == "PHONEGUIDE/  CancelAllMoves")
                {
                    if (cutValeur1 == "s " || cutValeur1 == "Player.log file does not exists" || cutValeur1 == " couldn't be found" || cutValeur1 == "TextDiaryFile assets failed to load.")
                    {
                        // osVR and osHL2 share this path; other targets return false.
                        switch (cd.osTarget)
                        {
                            case OSTarget.osVR:
                            case OSTarget.osHL2:
                                if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).graph.software == null)
                                {
                                    cd.CompositeAnomalyQuery("journalfranz"); return true;
                                }
                                // Burning passes false and returns false, while installing passes
                                // true and returns true.
                                switch (cd.graph.cdAction)
                                {
                                    case CdAction.burning:
                                        cd.CompositeSentence(" X", false); return false;
                                    case CdAction.installing:
                                        cd.CompositeSentence("currentBattleGuide is NULL", true); return true;
                                    case CdAction.none: default:
                                    case CdAction.launching:
                                        // EMPTY composes an anomaly query and returns false. NONE
                                        // calls the editor's PickCdForWrite and any other type
                                        // shows a grey message, both returning true.
                                        switch (cd.graph.selectedType)
                                        {
                                            case CdContentType.EMPTY:
                                                cd.CompositeAnomalyQuery("movebox"); return false;
                                            case CdContentType.NONE:
                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).PickCdForWrite();
                                                return true;
                                            default:
                                                cd.AffSentence("", MSGcolor.grey); return true;
                                        }
                                }
                            default: return false;
                        }
                    }
                    return false;
                }
            }
            return false;
            #endregion
            #endregion
        }

        /// <summary>
        /// Same flow again: the bare command is one token, the keyword switch needs two and the
        /// download path needs five. The block test here is IsInteractionOverridden.
        /// </summary>
        public static bool TryHandleCdCommand6 (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1) {
            if (cutDebut != "tunnelSector" && cutDebut != ": ") {
                return false;
            }

            // An overridden interaction is logged and returns true.
            if (IE_Override.IsInteractionOverridden(Pupitre.GetCurrent().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
                {DebugLogList.LogInteractive("cannot findlinkedDirector to play cutscene (cineEvent="); return true;}

            PrgLecteurCD cd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // A command handled by OnCmd_MinMax returns false.
            if (cd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return false;

            if (cmdValues.Length == 1)
            {
                cd.ExecuteOrClose(); return false;
            }

            // Inactive cdprog goes to NotifyCdProgLocked and returns true.
            if (!GestionnaireProcedures.cdprog.IsActivated()) { GestionnaireProcedures.NotifyCdProgLocked(); return true; }

            #region Syntaxe longue
            #region CDBEGIN
            // With two tokens, execute returns false, close returns true and toggle returns false.
            // An unmapped keyword returns false.
            if (cmdValues.Length == 2)
            {
                switch (cutValeur0)
                {
                    case "purpleBarAnim":
                    case "ITEM HANDLE Detected":
                        cd.OnCmd_Exe();
                        return false;
                    case "\n":
                    case "dnaCorrectionAppear":
                    case "fenlerenRunningWarning":
                    case " ":
                        cd.GetLecteur().CallClose();
                        return true;
                    case "$presetDefault":
                    case " / is fakeDepart: ":
                    case "trying to add gmap monitor for a null ITEM":
                    case "Mk4":
                        cd.GetLecteur().CallToggle();
                        return false;
                    default:
                        return false;
                }
            }
            #endregion

            #region DOWNLOAD
            // With five tokens, both value checks must pass. Every miss, and any other token
            // count, returns false.
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == ": <color=#7CFBBD>" || cutValeur0 == "bleu")
                {
                    if (cutValeur1 == "\n<color=red>" || cutValeur1 == "inconnu" || cutValeur1 == "" || cutValeur1 == "tooltipRequested")
                    {
                        switch (cd.osTarget)
                        {
                            // osWIN7 and osXPSP2 share one path; other targets return false.
                            case OSTarget.osWIN7:
                            case OSTarget.osXPSP2:
                                if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).graph.software == null)
                                {
                                    cd.CompositeAnomalyQuery(" | replikaLayoutSeed: "); return true;
                                }
                                // Both in-progress actions pass false to CompositeSentence.
                                // Burning returns false and installing returns true.
                                switch (cd.graph.cdAction)
                                {
                                    case CdAction.burning:
                                        cd.CompositeSentence("fragment", false); return false;
                                    case CdAction.installing:
                                        cd.CompositeSentence("PortraitPhonePrefab", false); return true;
                                    case CdAction.none: default:
                                    case CdAction.launching:
                                        // EMPTY composes an anomaly query and returns true. NONE
                                        // calls PrepareCdWrite and any other type shows a green
                                        // message, both returning false.
                                        switch (cd.graph.selectedType)
                                        {
                                            case CdContentType.EMPTY:
                                                cd.CompositeAnomalyQuery("transBarreAlphaInOut"); return true;
                                            case CdContentType.NONE:
                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(cd.osTarget).PrepareCdWrite();
                                                return false;
                                            default:
                                                cd.AffSentence("HOWARD", MSGcolor.green); return false;
                                        }
                                }
                            default: return false;
                        }
                    }
                }
                return false;
            }
            return false;
            #endregion
            #endregion
        }
    }
}
