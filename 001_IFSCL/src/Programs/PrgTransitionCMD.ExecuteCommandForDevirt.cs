/*
 * Handles one pre-split console command for the transition program, but only while the Devirt
 * operating system is the one in use, and routes it by its leading token cutDebut to scan,
 * virtualization, devirtualization, front-revirt, analysis and data-transfer actions. The caller
 * passes the raw tokens and pre-parsed copies of them: three value strings, four integer-parse
 * flags and the matching integer values. Before any branch runs, the method applies a fixed list
 * of accepted leading tokens, a pending transfer-bar animation and a broken-link story flag, and
 * each of these can end the call early. Most branches then read shared static state (the scan,
 * virt and revirt in-progress flags on PrgTransition and the VarG scan, devirt and revirt lists),
 * check the token count, and hand off to the PrgTransition instance, DiffVirtManager, anomaly
 * popups or console messages. Every path returns a bool, and a leading token that passes the
 * filter but matches no branch falls through to true.
 */
using Cinemachine;
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Gère les commandes spécifiques à Devirt.
    /// </summary>
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// The cutValeurX0–X3 integers are read only after their matching cutValeurN_isINT flag is
        /// checked (X1 after cutValeur1_isINT, X0 after cutValeur0_isINT, X2 and X3 after their
        /// flags), so callers can leave them at any value when the flag is false. cmdValues drives
        /// the token-count checks throughout, and cutDebut selects the branch.
        /// </summary>
        public static bool
            ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // This OS check comes before everything else, so on any other console the method
            // returns false without touching state, showing messages or consulting the token
            // filter below.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.DEVIRT)
            {
                return false;
            }
            // Acts as an allow-list: a leading token outside this exact set, matched
            // case-sensitively and including the empty string, ends the call with true and no side
            // effects. The token must match one of these entries exactly before any later branch
            // can be chosen.
            if (
            cutDebut != "Unknown" &&
            cutDebut != "ScannerNumber issue, called: " &&
            cutDebut != "_" &&
            cutDebut != "ovenbird" &&
            cutDebut != "researchXInProgress" &&
            cutDebut != "GIRGENTI" &&
            cutDebut != "fermetureIndispo" &&
            cutDebut != "couldn't find linkedVirtualWorld.core of vshell " &&
            cutDebut != "replika" &&
            cutDebut != " ( current pos :" &&
            cutDebut != "rplan" &&
            cutDebut != "inputIcon.enabled set TRUE" &&
            cutDebut != "cloneBeingMater" &&
            cutDebut != "SHOW : " &&
            cutDebut != "2D" &&
            cutDebut != "blocWaitForOtherLG_DNA" &&
            cutDebut != "" &&
            cutDebut != "create " &&
            cutDebut != "tabSelectON")
            {
                // Rejected leading tokens return true here and skip the transfer-abort and
                // broken-link checks below.
                return true;
            }

            // A transfer bar that is still moving up takes priority over the command itself. The
            // command aborts the start-of-transfer animation and returns true, and this check runs
            // even before the broken-link story flag.
            if (BarreTransfert.isMovingUp)
            {
                // The abort and the return sit on one line, so no later branch runs while the
                // animation is being cancelled.
                GestionnaireProcedures.transf.AbortAnim_debutTransfert_sansFin(); return true;
            }

            // With the broken-devirt-link story constant on, every accepted command is answered by
            // the MESSAGE_YEAR anomaly on the HELPER OS and returns false, and none of the
            // branches below run.
            if (StoryConstantREF.Get(StoryConstantType.linkOs_BrokenDevirtLink).IsOn()) { PrgAnomaly.Execute(AnomalyString.MESSAGE_YEAR, OSTarget.HELPER); return false; }


            // Most branches below use this local reference. A few lines fetch PrgTransition again
            // through the same ProgramsF.GetA_SC call.
            PrgTransition _action = ProgramsF.GetA_SC<PrgTransition>();

            // OnCmd_MinMax is tried first with the first value and the token count. If it reports
            // the command as handled, the branch stops with true before any count-based routing.
            if (cutDebut == "u" || cutDebut == "locID_")
            {
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }

                // A single token toggles the program through ExecuteOrClose. After that the branch
                // falls to the final return false of this block.
                if (cmdValues.Length == 1)
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if (cmdValues.Length == 5)
                {
                    // With five tokens, a first value that names a warrior triggers that warrior's
                    // analysis, but only if the program is open. When it is closed, ExeNotTrans
                    // answers instead.
                    if (LyokoGuerrier.TryGetLyokoGuerrier(cutValeur0))
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgTransition>().Command_LG_Analyze(LyokoGuerrier.GetLyokoGuerrier(cutValeur0));
                        }
                        else
                        {
                            GestionnaireProcedures.ExeNotTrans();
                        }
                    }
                    else if (cutValeur0 == "[X]" && !StoryConstantList.Get(StoryConstantType.transDevirt_Danger).IsOn())
                    {
                        // Whatever blocks DiffVirtManager from starting is checked before any
                        // sub-command is parsed, so no timer, warrior or random start can be
                        // queued while it holds.
                        if (DiffVirtManager.CondEmpechementStart())
                        {
                            MSG.AffSentence("gardien", OSTarget.DEVIRT, MSGcolor.blue);
                            return true;
                        }
                        // Exactly seven tokens starts the basic sequence and returns false.
                        if (cmdValues.Length == 7)
                        {
                            DiffVirtManager.BasicStart();
                            return false;
                        }
                        if (cmdValues.Length == 7)
                        {
                            if (cutValeur1 == "r")
                            {
                                DiffVirtManager.Random();
                                return false;
                            }
                            else if (cutValeur1 == "whitetip")
                            {
                                DiffVirtManager.OnCmd_Exe();
                                return false;
                            }
                            else if (cutValeur1_isINT)
                            {
                                DiffVirtManager.SetTimer(cutValeurX1);
                                return true;
                            }
                            else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                            {
                                DiffVirtManager.AddLG(LyokoGuerrier.GetLyokoGuerrier(cutValeur1));
                                return false;
                            }
                        }
                        // This message is reached when the "[X]" path gets a token count other
                        // than seven, and it returns true.
                        MSG.Aff("cannotBeScanned", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return true;
                    }
                }

                // Five-token first values that match neither a warrior nor the "[X]" case, counts
                // other than one or five, and a completed single-token toggle all end here with
                // false.
                return false;
            }
            else if (cutDebut == "web" && !StoryConstantList.Get(StoryConstantType.kOSNB).IsOn())
            {
                // This branch is chosen only while the kOSNB story constant is off. Otherwise the
                // leading token falls through to the later else branch like any other token.
                if (cmdValues.Length == 0)
                {
                    DiffVirtManager.BtnSpam();
                    return false;
                }
                else if (cmdValues.Length == 6)
                {

                    // With six tokens, the first value selects the action. Two literal tokens run
                    // fixed DiffVirtManager actions, an integer value goes to Scanyc, and a known
                    // warrior name is added. Any other value drops to the yellow message below.
                    if (cutValeur0 == "shortcut9")
                    {
                        DiffVirtManager.Countdown();
                        return true;
                    }
                    else if (cutValeur0 == "- ")
                    {
                        DiffVirtManager.ScanycReal();
                        return true;
                    }
                    else if (cutValeur0_isINT)
                    {
                        // cutValeurX0 is used only because cutValeur0_isINT was checked on the
                        // line above, so a non-numeric token never reaches Scanyc.
                        DiffVirtManager.Scanyc(cutValeurX0);
                        return false;
                    }
                    else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        // The name must both resolve as a warrior and have isKnownFromSC set. A
                        // valid but still unknown warrior falls through to the generic message.
                        DiffVirtManager.AddLG(LyokoGuerrier.GetLyokoGuerrier(cutValeur0));
                        return true;
                    }
                }
                // This catch-all covers token counts other than zero or six and six-token values
                // that match no case. It returns false.
                MSG.Aff("SwitchPupitreCam to type '", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return false;
            }
            else
            {

                // Every remaining leading token goes through DiffVirtManager.CondEmpechementStart
                // first. While that condition holds, each command gets the same red HELPER
                // sentence and returns false.
                if (DiffVirtManager.CondEmpechementStart())
                {
                    MSG.AffSentence(" got destroyed", OSTarget.HELPER, MSGcolor.red);
                    return false;
                }

                else
                {
                    // Leading token "01" handles virtualization coordinates and tab switching for
                    // the transition program.
                    if (cutDebut == "01")
                    {
                        // The scan check comes before the revirt check, so when both flags are set
                        // only the scan message is shown and true is returned.
                        if (PrgTransition.scanInProgress)
                        {
                            MSG.Aff(" doesn't have last sector recorded", OSTarget.DEVIRT, MSGcolor.red);
                            return true;
                        }

                        if (PrgTransition.revirtInProgress)
                        {
                            MSG.Aff("RevertToOriginalPos ", OSTarget.HELPER, MSGcolor.yellow);
                            return true;
                        }

                        // With no arguments an open program only switches its upper tab to the
                        // default of type none. A closed program first gets its forced opening tab
                        // set to devirt and then runs Execution, and that order matters because
                        // the opening tab is set before execution opens the window.
                        if (cmdValues.Length == 0)
                        {
                            if (_action.IsOpen(false))
                            {
                                _action.SetUpperTabDefaultType(_action.graph.upperTabManager.GetDefault(UpperTabType.none, "programCode list is empty", false), true);
                            }
                            else
                            {
                                _action.SetForceTransTab_OnOpening(UpperTabType.devirt, "</line-indent>");
                                _action.Execution();

                            }
                            return false;
                        }
                        else
                        {
                            // Any argument needs the program to be open already. Otherwise
                            // Execution1 is called and the arguments are ignored.
                            if (!_action.IsOpen(true))
                            {
                                GestionnaireProcedures.transition.Execution1();
                                return false;
                            }
                            else
                            {
                                // Four-token commands first try OnCmd_MinMax and then two literal
                                // sub-commands, stop and exe. Any other first value falls through
                                // to the coordinate handling below.
                                if (cmdValues.Length == 4)
                                {
                                    if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                                    {
                                        return false;
                                    }
                                    // The switch has no default case, so an unmatched cutValeur0
                                    // continues to the hatch-literal check.
                                    switch (cutValeur0)
                                    {
                                        case " ":
                                            _action.OnCmd_Stop();
                                            return false;
                                        case "noNAME":
                                            _action.OnCmd_Exe(); return true;
                                    }
                                }

                                // This path sets a virtualization target from cutValeur1. The
                                // first value must be this exact literal and the second must
                                // differ from the excluded literal.
                                if (cutValeur0 == "KneelingToOpenHatch" && cutValeur1 != "annexeCarteClose")
                                {
                                    if (cmdValues.Length == 0)
                                    {

                                        // Carthage key sectors count only once
                                        // otherData.carthageDiscovered is set. Before that they
                                        // fall through to the later cases. The coordinates passed
                                        // here are fixed constants.
                                        if (VarG.carthage.IsKeySector(cutValeur1) && VarG.otherData.carthageDiscovered)
                                        {
                                            _action.SetVirtCRD_secteurXYZ(cutValeur1, 542f, 1031f, 1520f);
                                            return true;
                                        }
                                        else if (cutValeur1 == "merganser" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.CondMate())
                                        {
                                            _action.SetVirtCRD_secteurXYZ(cutValeur1, 1116f, 1472f, 1134f, true);
                                            return false;
                                        }
                                        else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                                        {
                                            // A known warrior who is virtualized and is also the
                                            // one held in gardienFonction.capturedLw cannot be
                                            // targeted. A composite anomaly is raised instead of
                                            // moving coordinates.
                                            if (LyokoGuerrier.GetLyokoGuerrier(cutValeur1).IsVirt()
                                                &&
                                                VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
                                            {
                                                PrgAnomaly.ExecuteComposite(MSG.GetWord("IFSCL") + "($1)$2" + MSG.GetSentence("desengager"), "TextFiles/article8_en", OSTarget.HELPER);
                                            }
                                            else
                                            {
                                                // In every other case the known warrior becomes the
                                                // virtualization target.
                                                _action.SetVirtCRD_lyokoguerrier(cutValeur1);
                                            }
                                        }
                                        else if (cutValeur1 == " | " || cutValeur1 == " |" || cutValeur1 == "jacobin" || cutValeur1 == "firefinch")
                                        {
                                            // When the vehicle is not materialized, the message is
                                            // built from a looked-up word, a literal, and a
                                            // sentence where a placeholder is replaced by the
                                            // vehicle's translated name. The branch then returns
                                            // false.
                                            if (!VarG.skidbladnir.IsMater())
                                            {
                                                MSG.Aff(MSG.GetWord("StartPower ") + "compute" + MSG.GetSentence("BBOX_undefined").Replace("[Singleton] Using instance already created: ", VarG.skidbladnir.GetTranslatedName()), OSTarget.DEVIRT, MSGcolor.blue);
                                                return false;
                                            }
                                            else if (cutValeur1 == "[PROGRAM]" || cutValeur1 == "foreach")
                                            {
                                                _action.Open18_displayMenu();
                                                return true;
                                            }
                                            else if (cutValeur1 == "greenfinch" || cutValeur1 == "Fx_DestructionCarthage_Prefab")
                                            {
                                                if (VarG.skidbladnir.CondFormunit_ifMaterAndNearTower())
                                                {
                                                    // The tower comes from the univID_accessibleTower
                                                    // stored on the vehicle's linked guide. Its
                                                    // territory name and per-sector display id become
                                                    // the target, and this only happens after
                                                    // CondFormunit_ifMaterAndNearTower has passed.
                                                    Tour tower = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                                    _action.SetVirtCRD_secteurTour(tower.GetTerritoire().GetNom(), tower.GetDisplayableID_perSector());
                                                }
                                                else
                                                {
                                                    MSG.Aff(MSG.GetSentence("Init") + "insertChip" + MSG.GetSentence("").Replace("</color>", VarG.skidbladnir.GetTranslatedName()), OSTarget.DEVIRT, MSGcolor.blue);
                                                }
                                                // This path returns true whether the tower target
                                                // was set or the not-near-a-tower message was shown.
                                                return true;
                                            }
                                        }
                                        else if (cutValeur1 == " which doesn't have OBJ" && cmdValues.Length == 5)
                                        {
                                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.DEVIRT)
                                            {
                                                MSG.AffSentence("web", _action.osTarget, MSGcolor.red);
                                            }
                                            else
                                            {
                                                // GetVmapTower is checked for null before use. When
                                                // no tower is selected on the map a blue sentence is
                                                // shown, and the call still returns false.
                                                if (Tour.GetVmapTower() != null)
                                                {
                                                    _action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector());
                                                }
                                                else
                                                {
                                                    MSG.AffSentence("overvCompleteAnmStand", _action.osTarget, MSGcolor.blue);
                                                }
                                            }
                                            return false;
                                        }
                                        else if (cutValeur1 == "dive" && cmdValues.Length == 8 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                                        {

                                            // Each scan variant requires its own program to be
                                            // installed and its own token count. The shared helper
                                            // receives that program, a key string and _action, and
                                            // its result becomes the method's return value.
                                            return Command_SetVirt_CoordSecteur_endofCaseCoordC(ProgramsF.GetA_SC<PrgSuperscan>(), "dLight_day", _action);
                                        }
                                        else if (cutValeur1 == "clapsLeft" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                                        {
                                            // Same pattern as the previous case, but for the mono
                                            // scan program with its own count and key string.
                                            return Command_SetVirt_CoordSecteur_endofCaseCoordC(ProgramsF.GetA_SC<PrgMonoscan>(), " xanatifié avant le lancement du chapitre (démarré en gamescene plutôt que mainMenu)", _action);
                                        }
                                        else if (cutValeur1 == "SetDate" && cmdValues.Length == 6 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                                        {
                                            // Same pattern for the ultra scan program.
                                            return Command_SetVirt_CoordSecteur_endofCaseCoordC(ProgramsF.GetA_SC<PrgUltrascan>(), "noScann", _action);
                                        }
                                        else
                                        {
                                            // A cutValeur1 that matches none of the target kinds
                                            // above ends here with a blue message and true.
                                            MSG.Aff("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            return true;
                                        }
                                    }
                                    else if (cutValeur2 != "OnHullOrShield_Changed" && Territoire.IsKeySector(cutValeur1, true, true) && cmdValues.Length <= 2)
                                    {
                                        // Inside this branch a two-token command is rejected at
                                        // once with a red message and false, and only the shorter
                                        // form goes on to the access check.
                                        if (cmdValues.Length == 2)
                                        {
                                            MSG.Aff(") Il a possiblement été détruit entre temps", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                            return false;
                                        }
                                        else
                                        {
                                            // Sectors that are not access-restricted are refused
                                            // with a composed HELPER message, and the call returns
                                            // false.
                                            if (!Territoire.GetByName(cutValeur1).CondAccessRestricted())
                                            {
                                                MSG.Aff(MSG.GetSentence(")") + "normal" + MSG.GetWord("***** InvalidOperationException was caught!"), OSTarget.HELPER, MSGcolor.blue);
                                                return false;
                                            }
                                            else
                                            {
                                                // This path accepts only an integer tower index from
                                                // 1 to 62 inclusive. For example, a value of 62
                                                // passes and a value of 63 falls to the next
                                                // condition.
                                                if (cmdValues.Length == 6 & cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 62)
                                                {
                                                    Debug.Log(" ) non concordant avec l'unit ( ");
                                                    _action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
                                                }
                                                else if (cmdValues.Length == 2 & cutValeur2_isINT & cutValeur3_isINT)
                                                {
                                                    Debug.Log("OnDriversUpdate");
                                                    // Both bounds are exclusive. X2=-100 and X3=-100
                                                    // pass and are sent with the fixed middle coordinate
                                                    // 899. X2=-13 or X3=-64 fails and shows the
                                                    // incorrect-value message.
                                                    if (cutValeurX2 > -193 && cutValeurX2 < -13 && cutValeurX3 > -192 && cutValeurX3 < -64)
                                                    {
                                                        _action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 899f, cutValeurX3);
                                                    }
                                                    else
                                                    {
                                                        MSG.Aff(MSG.GetSentence("incorrectValue") + "targetXisntDockedTower" + MSG.GetSentence(" | onlyFromBattle = "), OSTarget.DEVIRT, MSGcolor.green);
                                                    }
                                                }
                                                else
                                                {
                                                    // When neither the tower form nor the coordinate
                                                    // form matches, a cyan message is shown and the call
                                                    // returns false.
                                                    MSG.Aff("keyboardInput_Up", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                                    return false;
                                                }
                                            }

                                        }


                                    }
                                }

                                else if (Territoire.IsKeySector(cutValeur0, true, true))
                                {
                                    PopupManager.ExecutePopup(TypePopup.hubPosGPS, "key-in");
                                }
                                else
                                {
                                    MSG.Aff("book", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                }
                                // The popup, the fallback message and the inner coordinate
                                // branches that do not return on their own all end with true here.
                                return true;
                            }
                        }
                    }
                    else if (cutDebut == "atk" || cutDebut == "meduse" || cutDebut == "cannotSaveWhileSneaking" || cutDebut == "kinglet")
                    {
                        // Unlike the "01" path, a handled OnCmd_MinMax returns false here.
                        if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return false;
                        }

                        // A revirt in progress is checked before a virt in progress, and each
                        // refusal shows a message on a different OS.
                        if (PrgTransition.revirtInProgress)
                        {
                            MSG.AffSentence(".gpbs", OSTarget.DEVIRT, MSGcolor.yellow); return false;
                        }

                        if (PrgTransition.virtInProgress)
                        {
                            MSG.AffSentence("rampant", OSTarget.HELPER, MSGcolor.orange); return false;
                        }

                        // With no arguments an open program switches to the hub default tab. A
                        // closed one gets monitor as its forced opening tab before Execution runs.
                        if (cmdValues.Length == 0)
                        {
                            if (_action.IsOpen(false))
                            {
                                _action.SetUpperTabDefaultType(_action.graph.upperTabManager.GetDefault(UpperTabType.hub, "macrocompileMonoscanAnm", true), true);
                            }
                            else
                            {
                                _action.SetForceTransTab_OnOpening(UpperTabType.monitor, "/");
                                _action.Execution();
                            }
                            return false;
                        }
                        else if (cmdValues.Length == 0)
                        {
                            if (_action.graph.upperTabManager.GetSelectedTabType() != UpperTabType.sectors)
                            {
                                GestionnaireProcedures.OpenUpperTabsFailed();
                                return false;
                            }
                            else if (Territoire.IsKeySector(cutValeur0, true))
                            {
                                if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                                {
                                    MSG.Aff("[NAME]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return false;
                                }
                                else
                                {
                                    if (_action.IsOpen(false))
                                    {
                                        if (Territoire.GetByName(cutValeur0).CondEtat())
                                        {
                                            _action.OpenOrChange_HistoryBar(Territoire.GetByName(cutValeur0));
                                        }
                                        else
                                        {
                                            MSG.AffMultiple(MSG.GetWord("") + "name" + MSG.GetWord("saint-joseph"), OSTarget.DEVIRT, MSGcolor.blue);
                                        }
                                    }
                                    else
                                    {
                                        GestionnaireProcedures.transition.OpenCloseOrExecutionDevirt();
                                    }
                                }
                            }
                            else
                            {
                                MSG.Aff("booby", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                            return true;
                        }
                        else
                        {
                            // Any command here that carries arguments gets this green message and
                            // false.
                            MSG.Aff("hyperscan", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;
                        }
                    }
                    else if (cutDebut == "youcanCountDefault" || cutDebut == "telephones")
                    {
                        // A handled OnCmd_MinMax returns true in this branch.
                        if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }

                        if (cutDebut == "maze" && VarG.gameMode != GameMode.RmAM)
                        {
                            PopupManager.ExecutePopup(TypePopup.disclaimer);
                            return false;
                        }

                        // The virtual transfer-protocol mode blocks the command with the
                        // SMALL_ORBIT anomaly. This is checked before the virt-activation test.
                        if (VarG.otherData.transferPtcModeVirtual)
                        {
                            _action.CompositeAnomaly(AnomalyString.SMALL_ORBIT); return false;
                        }
                        // An active virt procedure only gets its in-progress message here. It is
                        // not stopped, unlike in the "," branch.
                        if (GestionnaireProcedures.virt.IsActivated())
                        {
                            GestionnaireProcedures.virt.Msg_en_cours();
                            return false;
                        }
                        else
                        {
                            // The revirt refusal appears on the HELPER OS and returns false.
                            if (PrgTransition.revirtInProgress)
                            {
                                MSG.Aff("', cannot play HolovisSequence", OSTarget.HELPER, MSGcolor.white); return false;
                            }

                            // An active front-revirt procedure is stopped instead of running the
                            // command, so a second command cancels the first.
                            if (GestionnaireProcedures.frontrevirt.IsActivated())
                            {
                                GestionnaireProcedures.frontrevirt.Stop();
                                return true;
                            }
                            else if (LyokoGuerrierUtils.IsThereInDevirt())
                            {
                                // If any warrior is currently in devirt, the message goes to the
                                // current OS and the scanner is not opened.
                                MSG.Aff_OnCurrent("odd", MSGcolor.orange);
                                return true;
                            }
                            else
                            {
                                // With no arguments an open program selects tab index 1. A closed
                                // program parses tab index 0 and then runs Execution, so
                                // upperTabManager.tabs needs at least two entries here.
                                if (cmdValues.Length == 0)
                                {
                                    if (_action.IsOpen(true))
                                    {
                                        _action.SetUpperTabType(_action.graph.upperTabManager.tabs[1], true);
                                    }
                                    else
                                    {
                                        _action.graph.ParseTabs(_action.graph.upperTabManager.tabs[0]);
                                        _action.Execution();
                                    }
                                    return true;
                                }
                                else if (cmdValues.Length == 3)
                                {
                                    // The three-token form needs the program to be open. When it
                                    // is closed, Execution1 is called and the warrior argument is
                                    // dropped.
                                    if (!_action.IsOpen(true))
                                    {
                                        GestionnaireProcedures.transition.Execution1();
                                    }
                                    else
                                    {
                                        if (cutDebut == " - " && cutValeur0 == "U")
                                        {
                                            foreach (CharacterBase cB in VarG.scanliste)
                                            {
                                                if (LyokoGuerrier.GetByCharacter(cB).IsHealthScan())
                                                {
                                                    _action.HScanToScan(LyokoGuerrier.GetByCharacter(cB));
                                                }
                                            }
                                        }
                                        else if ((LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetLyokoGuerrier(cutValeur0).isKnownFromSC))
                                        {
                                            if (cutDebut == " etp from ")//HOLOVIS
                                            {
                                                if (LyokoGuerrier.GetLyokoGuerrier(cutValeur0).storyLock_scan)
                                                {
                                                    BubbleThoughtManager.Launch(BubbleT.txt_alerte_maboul, "RecastGraph", "diaryaelita");
                                                    return false;
                                                }
                                                else
                                                {
                                                    _action.Open_Scanner_forLG(LyokoGuerrier.GetByName(cutValeur0), false, false);
                                                }
                                            }
                                            else if (cutDebut == "")//HSCAN
                                            {
                                                if (LyokoGuerrier.GetLyokoGuerrier(cutValeur0).storyLock_hscan)
                                                {
                                                    BubbleThoughtManager.Launch(BubbleT.txt_alerte_repetition, "keyboardInput_Down", "{0:0000} | {1:0000}");
                                                    return false;
                                                }
                                                else
                                                {
                                                    _action.Open_Scanner_forLG(LyokoGuerrier.GetByName(cutValeur0), true, false);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A first value that is not a known warrior gets this
                                            // orange message. The branch still returns false.
                                            MSG.Aff("down", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        }
                                    }
                                    return false;
                                }
                                else
                                {
                                    // Token counts other than zero or three get this message and
                                    // true.
                                    MSG.Aff("blue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return true;
                                }
                            }
                        }
                    }
                    else if (cutDebut == ",")
                    {
                        if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }

                        // An active virt procedure is stopped here, and the command ends with
                        // true.
                        if (GestionnaireProcedures.virt.IsActivated())
                        {
                            GestionnaireProcedures.virt.Stop(); return true;
                        }

                        // The virtual transfer-protocol mode blocks this command with the
                        // TWIN_VAULT anomaly.
                        if (VarG.otherData.transferPtcModeVirtual)
                        {
                            _action.CompositeAnomaly(AnomalyString.TWIN_VAULT); return false;
                        }

                        // A revirt in progress is checked before a scan in progress, and the two
                        // refusals return false and true respectively.
                        if (PrgTransition.revirtInProgress)
                        {
                            MSG.Aff("Call delayed EventResult (by GAINOverlay) ", OSTarget.HELPER, MSGcolor.yellow);
                            return false;
                        }
                        else if (PrgTransition.scanInProgress)
                        {
                            MSG.AffSentence("arena", OSTarget.HELPER, MSGcolor.red);
                            return true;
                        }
                        else if (cmdValues.Length == 0)
                        {
                            // With no arguments an open program switches to the front-revirt
                            // default tab. A closed one gets front-revirt as its forced opening
                            // tab and then executes.
                            if (_action.IsOpen(false))
                            {
                                _action.SetUpperTabDefaultType(_action.graph.upperTabManager.GetDefault(UpperTabType.frontrevirt, "stop", false), true);
                            }
                            else
                            {
                                _action.SetForceTransTab_OnOpening(UpperTabType.frontrevirt, "dd.MM.yyyy");
                                _action.Execution();

                            }
                            return false;
                        }
                        else if (cmdValues.Length == 1)
                        {
                            // The one-token form acts only when the program is open. Otherwise
                            // Execution1 is called and the call returns false.
                            if (_action.IsOpen(false))
                            {
                                if (cutValeur0 == "KneelingToOpenHatch")
                                {
                                    // The literal value switches to the monitor tab looked up by
                                    // name and then ends the devirt with Terminer_devirt(false),
                                    // without checking any warrior.
                                    _action.SetUpperTabType(_action.graph.upperTabManager.GetByNameOrOpenTypeIED(UpperTabType.monitor, "ulrich", true), false);
                                    _action.Terminer_devirt(false);
                                }
                                else
                                {

                                    // GetByName can give null here, so the check below tests for
                                    // null before reading isKnownFromSC or calling
                                    // IsGameAvailable.
                                    LyokoGuerrier lG = LyokoGuerrier.GetByName(cutValeur0);
                                    if (lG != null && lG.isKnownFromSC && lG.IsGameAvailable())
                                    {
                                        // A warrior already in the revirt list cannot be
                                        // devirtualized, so the SLIDING anomaly is raised on the
                                        // closest OS and the call returns true.
                                        if (VarG.revirtliste.Contains(lG.character))
                                        {
                                            PrgAnomaly.Execute(AnomalyString.SLIDING, Pupitre.GetClosestOs());
                                            return true;
                                        }

                                        else if (lG.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.HELPER).graph.selectedType != CdContentType.READY_TO_WRITE)
                                        {
                                            // For this character, when an earth code is still
                                            // needed and the HELPER CD reader is not in
                                            // READY_TO_WRITE, the MEMORY_CARD anomaly is shown.
                                            // The readme tutorial appears only if the character is
                                            // at the front.
                                            PrgAnomaly.Execute(AnomalyString.MEMORY_CARD, Pupitre.GetClosestOs());
                                            if (VarG.aelita.IsFront())
                                            {
                                                ReadmeOverlay.TryShowTuto(ReadmeCat.CDreader_Outside_2_ReadAelitaLine);
                                            }
                                        }
                                        else if (lG.dnaProtocols.adnState != DNAprotocolState.NONE && lG.IsFront())
                                        {
                                            // A front warrior whose DNA protocol state is anything
                                            // other than NONE is refused with a composite anomaly
                                            // that includes the warrior's translated name.
                                            PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + (lG.nomTraduit + "." + MSG.GetWord("videorecorder")), "cancelcrypto", OSTarget.DEVIRT);
                                        }
                                        else
                                        {
                                            // SetInDevirt is called only when the character is not
                                            // already in VarG.devirtliste, so repeating the
                                            // command for the same warrior has no further effect.
                                            if (!VarG.devirtliste.Contains(lG.character))
                                            {
                                                lG.SetInDevirt();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An unknown, undiscovered or unavailable name gets this
                                        // white message.
                                        MSG.Aff("</color>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                    }
                                }
                            }
                            else
                            {
                                GestionnaireProcedures.transition.Execution1();
                            }
                            // Every open and closed outcome of the one-token form returns false,
                            // except the SLIDING case above.
                            return false;
                        }
                        else
                        {
                            // Token counts other than zero or one get this cyan message and true.
                            MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan); return true;
                        }
                    }
                    else if (cutDebut == "incorrectValue" || cutDebut == "Physics.Simulate")
                    {
                        // These leading tokens drive front-revirt: the one-token form opens the
                        // sectors view, and the four-token form queues warriors for revirt. A
                        // handled OnCmd_MinMax returns false here.
                        if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return false;
                        }

                        // As in the "," branch, an active virt procedure is stopped and the call
                        // returns true.
                        if (GestionnaireProcedures.virt.IsActivated())
                        {
                            GestionnaireProcedures.virt.Stop(); return true;
                        }
                        // Any queued scan entry blocks the command, even when no scan is flagged
                        // as in progress.
                        if (VarG.scanliste.Count > 0 || PrgTransition.scanInProgress)
                        {
                            MSG.AffSentence(".json", OSTarget.DEVIRT, MSGcolor.orange);
                            return true;
                        }
                        else if (PrgTransition.revirtInProgress)
                        {
                            // A revirt in progress is refused with true after the scan checks.
                            MSG.AffSentence("", OSTarget.DEVIRT, MSGcolor.blue);
                            return true;
                        }
                        else if (cmdValues.Length == 1)
                        {

                            // With a single token an open program moves to the sectors default tab
                            // and plays the right-to-left timeline tween. A closed one forces the
                            // none tab and calls Execution with both flags set.
                            if (_action.IsOpen(true))
                            {
                                _action.SetUpperTabDefaultType(_action.graph.upperTabManager.GetDefault(UpperTabType.sectors, "regénérée au maximum", true), true);
                                _action.PlayTimelineTween_RightToLeft();
                            }
                            else
                            {
                                _action.SetForceTransTab_OnOpening(UpperTabType.none, "0.00");
                                _action.Execution(true, true);

                            }
                            return true;
                        }
                        else if (cmdValues.Length == 4)
                        {
                            // The four-token form works only while the front-revirt procedure is
                            // active. Otherwise its length message is shown and the call returns
                            // false.
                            if (!GestionnaireProcedures.frontrevirt.IsActivated())
                            {
                                GestionnaireProcedures.frontrevirt.ShowMessageAuLengthWrong();
                                return false;
                            }
                            else
                            {

                                // The program must also be open, or the open-failed procedure is
                                // called and false is returned.
                                if (!_action.IsOpen(true))
                                {
                                    GestionnaireProcedures.transition.Open_StoryDate_Failed();
                                    return false;
                                }
                                else
                                {
                                    if (cutValeur0 == " that has fallbackPos")
                                    {
                                        // The reverse timeline needs at least one queued
                                        // character. With none, the message is
                                        // shown.
                                        if (VarG.revirtliste.Count > 0)
                                        {
                                            _action.SetUpperTabDefaultType(_action.graph.upperTabManager.GetDefault(UpperTabType.frontrevirt, "trans_tableauJaugeAnimReverse", true), false);
                                            _action.PlayTimelineTween_LeftToRight();
                                        }
                                        else
                                        {
                                            // Shown when the revirt list is empty, and the tab is
                                            // not switched.
                                            MSG.Aff("pl", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                        }
                                    }
                                    else if (cutValeur0 == "b")
                                    {
                                        // The literal "b" opens the power tutorial instead of
                                        // queueing anyone.
                                        _action.OpenPuissanceTuto();
                                    }
                                    else
                                    {

                                        // The devirt tab is selected before the name is validated,
                                        // so even an invalid name leaves the program on that tab.
                                        _action.SetUpperTabType(_action.graph.upperTabManager.GetByNameOrOpenTypeIED(UpperTabType.devirt, "", true), true);
                                        // This lookup can return null, which the condition below
                                        // checks before reading any members.
                                        LyokoGuerrier lGFALL = LyokoGuerrier.GetByName(cutValeur0);
                                        if (lGFALL != null && lGFALL.isKnownFromSC && lGFALL.IsGameAvailable())
                                        {
                                            // Only a warrior at the front can be queued. Anyone
                                            // else triggers the MESSAGE_TROLLS anomaly on the
                                            // current OS and the call returns false.
                                            if (!lGFALL.IsFront())
                                            {
                                                PrgAnomaly.Execute(AnomalyString.MESSAGE_TROLLS, Pupitre.GetCurrentOS());
                                                return false;
                                            }
                                            else if (VarG.devirtliste.Contains(lGFALL.character))
                                            {
                                                // A warrior already in the devirt list cannot also
                                                // be queued for revirt, so the SLIDING anomaly is
                                                // raised.
                                                PrgAnomaly.Execute(AnomalyString.SLIDING, Pupitre.GetClosestOs());
                                                return false;
                                            }
                                            else if (lGFALL.frontiereProfil.GetValue())
                                            {
                                                // The Contains check keeps the revirt list free of
                                                // duplicates, so a repeated command adds nothing and
                                                // plays no second sound or map update.
                                                if (!VarG.revirtliste.Contains(lGFALL.character))
                                                {
                                                    VarG.revirtliste.Add(lGFALL.character);
                                                    _action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                                    // Scan card 1 gets this character as its target
                                                    // through a round trip from the enum to a string and
                                                    // back. Card 0 and the camera cases are then
                                                    // refreshed to show the new entry.
                                                    PrgCarteScann.Get(CarteScannType.trans, 1).SetTargetPos_Vmap(LyokoGuerrier.GetEnumOrCharacterFromString(lGFALL.character.ToString()));
                                                    PrgCarteScann.Get(CarteScannType.trans, 0).Update();
                                                    ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateCamCases_LG();
                                                }
                                            }
                                            else
                                            {
                                                // A warrior whose frontiereProfil value is false is
                                                // refused with the MEMORY_CARD anomaly on the HELPER
                                                // OS.
                                                PrgAnomaly.Execute(AnomalyString.MEMORY_CARD, OSTarget.HELPER);
                                            }
                                        }
                                        else
                                        {
                                            // An unknown, undiscovered or unavailable name gets
                                            // this cyan message.
                                            MSG.Aff(" - ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                        }
                                    }
                                }

                            }
                            // Every four-token outcome that does not return earlier ends here with
                            // true.
                            return true;
                        }
                        else
                        {
                            // Token counts other than one or four get this grey message and false.
                            MSG.Aff("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return false;
                        }
                    }
                    else if (cutDebut == "es" || cutDebut == "obj_bedroomj")
                    {
                        // The three in-progress flags are checked in the order revirt, virt, scan,
                        // and their refusals return true, false and true respectively.
                        if (PrgTransition.revirtInProgress)
                        {
                            MSG.AffSentence("storyDate of UUID ", OSTarget.HELPER, MSGcolor.blue); return true;
                        }

                        if (PrgTransition.virtInProgress)
                        {
                            MSG.AffSentence("query_VehicleX_Wo", OSTarget.DEVIRT, MSGcolor.red); return false;
                        }

                        if (PrgTransition.scanInProgress)
                        {
                            MSG.AffSentence("pauseInstance couldn't be found", OSTarget.DEVIRT, MSGcolor.orange);
                            return true;
                        }
                        else if (cmdValues.Length == 3)
                        {
                            // A three-token command with a known warrior runs DNA analysis, but
                            // only if that warrior is virtualized, game-available and has a
                            // controle status other than None.
                            if ((LyokoGuerrier.IsLyokoGuerrier(cutValeur0)) && LyokoGuerrier.GetLyokoGuerrier(cutValeur0).isKnownFromSC)
                            {
                                if (LyokoGuerrier.GetLyokoGuerrier(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetLyokoGuerrier(cutValeur0).controle != XanaControlStatus.None)
                                {
                                    LyokoGuerrier.GetLyokoGuerrier(cutValeur0).dnaProtocols.DoAnalyze();
                                }
                                else
                                {
                                    // Otherwise a sentence is shown with a placeholder replaced by
                                    // the warrior's translated name, with its first letter in
                                    // uppercase.
                                    _action.AffMultiple(MSG.GetSentence("carthageSensors3d_Loop").Replace("low_fem", LyokoGuerrier.GetLyokoGuerrier(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.blue);
                                }
                            }
                            else
                            {
                                // A first value that is not a known warrior gets this cyan
                                // message.
                                MSG.Aff("------------------RAZ 020-------------------", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                            }
                            // Both the analysis and the refusal message return false.
                            return false;
                        }
                        else
                        {
                            // Token counts other than three get this message and true.
                            MSG.Aff("openIdle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return true;
                        }
                    }
                    else if (cutDebut == "............................................................\n" || cutDebut == "\n#[W1]TESTING DATA*****************")
                    {
                        // This branch uses the same flag order as the previous one, but a revirt
                        // in progress returns false here.
                        if (PrgTransition.revirtInProgress)
                        {
                            MSG.Aff("", OSTarget.DEVIRT, MSGcolor.orange);
                            return false;
                        }
                        else if (PrgTransition.virtInProgress)
                        {
                            MSG.AffSentence("", OSTarget.DEVIRT, MSGcolor.white); return false;
                        }
                        else if (PrgTransition.scanInProgress)
                        {
                            MSG.AffSentence("(Clone)", OSTarget.DEVIRT, MSGcolor.grey);
                            return true;
                        }
                        else if (cmdValues.Length == 6)
                        {
                            // With six tokens a known warrior's data goes to the DEVIRT memory
                            // program through TransLGDataToTab, with the flag set to true.
                            if ((LyokoGuerrier.IsLyokoGuerrier(cutValeur0)) && LyokoGuerrier.GetLyokoGuerrier(cutValeur0).isKnownFromSC)
                            {
                                ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.DEVIRT).TransLGDataToTab(LyokoGuerrier.GetByName(cutValeur0), true);
                            }
                            else
                            {
                                // A first value that is not a known warrior gets this white
                                // message, and the branch still returns false.
                                MSG.Aff("_Interpolation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            }
                            return false;
                        }
                        else
                        {
                            // Any token count other than six gets this message and false.
                            MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return false;
                        }
                    }
                }
            }

            // This is reached only when a leading token passed the allow-list and
            // CondEmpechementStart did not block it, but it matched none of the else-branch
            // tokens.
            return true;
        }
    }
}
