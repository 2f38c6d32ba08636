/*
 * Handles one console command on OS 0. It picks a branch from the command head cutDebut and the
 * argument count cmdValues.Length, then drives the transition program, DiffVirtManager, warrior
 * lookups and message output. Each argument arrives as a string, and also as an int paired with a
 * bool; the int is read only after its bool has been checked. Global guards run first: the OS
 * check, a filter on accepted heads, the transfer bar and a story constant. Head blocks are then
 * tested in a fixed order, and the first whose condition matches ends the call, so a head that
 * fits several blocks is handled by the earliest. Most blocks refuse while a scan, virt or revirt
 * is in progress, and an accepted head that no block claims reaches the final false.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// The bool result is not uniform: branches return true or false case by case, and the
        /// three scanner branches hand back their helper's result unchanged. The fourth argument
        /// exists only as cutValeurX3 and its flag; there is no string parameter for it.
        /// </summary>
        public static bool __BB_OBFUSCATOR_55(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // The OS enum is cast to int and compared with 0, so any other OS returns false here
            // before the head is examined at all, even for heads that blocks below would handle.
            if ((int)Pupitre.GetCurrentlyUsedOS() != 0)
            {
                return false;
            }

            // Any head that is not among these literals returns true at once, so only heads from
            // this list reach the guards and blocks below. The empty string is in the list and is
            // claimed by the first block that tests for it.
            if (cutDebut != "MESSANA" && cutDebut != " TeleportInsideRealPlace: " && cutDebut != " MoveBack_OnEndTurn" && cutDebut != "incorrectValue" && cutDebut != "capRotationTarget : " && cutDebut != "" && cutDebut != "_" && cutDebut != "onTeleport, collide with " && cutDebut != "cancel assign LG, it is NULL" && cutDebut != "music aclip is null so we fadeOut" && cutDebut != "teleport failed on " && cutDebut != " </color>" && cutDebut != "Cannot select a random item from an empty list" && cutDebut != " must be ONE since we sometimes test collider scale inside box" && cutDebut != "-" && cutDebut != "opened" && cutDebut != "Memory.MonoUsedSizeInBytes" && cutDebut != "track name found " && cutDebut != "mountain")
            {
                return true;
            }

            // While BarreTransfert.isMovingUp is set, every accepted head is refused with the
            // transfer procedure's in-progress message. This check comes before the story-constant
            // gate and before any program lookup.
            if (BarreTransfert.isMovingUp)
            {
                GestionnaireProcedures.transf.Msg_en_cours();
                return true;
            }

            // Story-constant gate: when the looked-up constant's query reports true, an anomaly is
            // raised on OS 0 and no head block runs, whatever the arguments are.
            if (StoryConstantREF.__BB_OBFUSCATOR_81((StoryConstantType)118).__BB_OBFUSCATOR_76())
            {
                PrgAnomaly.__BB_OBFUSCATOR_41((AnomalyString)2, (OSTarget)0);
                return true;
            }

            // scope is built once, with _action holding the PrgTransition instance. Every block
            // below reaches the program through it, and the scanner branches receive scope by ref.
            xi scope = new xi
            {
                _action = ProgramsF.GetA_SC<PrgTransition>()
            };
            // First head block. OnCmd_MinMax gets the first argument and the argument count, and
            // when it reports true the call ends before any count-based branch is tried.
            if (cutDebut == "" || cutDebut == "_DissolveShadows")
            {
                if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }

                // With no arguments, the transition program is executed or closed through a fresh
                // GetA_SC lookup instead of scope. With exactly seven arguments, the first
                // argument is tried as a warrior name, then as a fixed literal.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if (cmdValues.Length == 7)
                {
                    // When the name check passes, the warrior is handed to the program only if the
                    // program is open. A closed program triggers a GestionnaireProcedures call
                    // instead, and no warrior is assigned.
                    if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0))
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgTransition>().__BB_OBFUSCATOR_70(LyokoGuerrier.GetByName(cutValeur0));
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_74();
                        }
                    }
                    else if (cutValeur0 == "EventResult <color=yellow>" && !StoryConstantList.__BB_OBFUSCATOR_71((StoryConstantType)94).__BB_OBFUSCATOR_76())
                    {
                        // This branch also needs a story constant to report off. DiffVirtManager's
                        // state check runs before any argument-specific action, and while it
                        // holds, the message shown here replaces all of them.
                        if (DiffVirtManager.__BB_OBFUSCATOR_67())
                        {
                            MSG.__BB_OBFUSCATOR_18("SANSnom", (OSTarget)0, (MSGcolor)8);
                            return true;
                        }

                        if (cmdValues.Length == 5)
                        {
                            DiffVirtManager.__BB_OBFUSCATOR_29();
                            return false;
                        }

                        if (cmdValues.Length == 1)
                        {
                            if (cutValeur1 == "selectBlockEdit")
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_53();
                                return false;
                            }

                            if (cutValeur1 == "Call Holoscan System")
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_35();
                                return false;
                            }

                            // cutValeurX1 is used only after cutValeur1_isINT confirms it. A
                            // second argument that is not an integer falls through to the warrior
                            // name test.
                            if (cutValeur1_isINT)
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_54(cutValeurX1);
                                return true;
                            }

                            // The name must resolve to a warrior that is also known from the SC. A
                            // recognised but unknown warrior falls through to the grey message
                            // below.
                            if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_62(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1));
                                return false;
                            }
                        }

                        // Reached when no second-argument case applied. The message goes to
                        // whichever OS is currently in use rather than to a fixed target.
                        MSG.Aff("Play Music of ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return true;
                    }
                }

                // Every path through this block that has not returned already ends here, including
                // argument counts other than zero and seven.
                return true;
            }

            // The head alone is not enough. While the menuFastTravelLocked constant is on, this
            // block is skipped and control continues to the checks below.
            if (cutDebut == "3" && !StoryConstantList.__BB_OBFUSCATOR_80(StoryConstantType.menuFastTravelLocked).IsOn())
            {
                if (cmdValues.Length == 0)
                {
                    DiffVirtManager.__BB_OBFUSCATOR_11();
                    return true;
                }

                // With four arguments, the first argument is matched in order: two literals, then
                // an integer, then a known warrior name for AddLG. Anything else reaches the green
                // help message.
                if (cmdValues.Length == 4)
                {
                    if (cutValeur0 == "split")
                    {
                        DiffVirtManager.OnCmd_Stop();
                        return false;
                    }

                    if (cutValeur0 == "none")
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_5();
                        return false;
                    }

                    if (cutValeur0_isINT)
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_51(cutValeurX0);
                        return true;
                    }

                    if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
                    {
                        DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur0));
                        return false;
                    }
                }

                // Fallback for argument counts other than zero and four, and for first arguments
                // that matched none of the cases.
                MSG.__BB_OBFUSCATOR_17("clickToOpenHelp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return true;
            }

            // This check comes after the two DiffVirtManager blocks above, so while it holds those
            // heads still run normally. Every head block below it is replaced by the grey message
            // and false.
            if (DiffVirtManager.__BB_OBFUSCATOR_10())
            {
                MSG.__BB_OBFUSCATOR_18("garageSkid", (OSTarget)0, MSGcolor.grey);
                return false;
            }

            // The scan and revirt checks run before the argument count is looked at, so even a
            // bare command is refused while either is in progress. If both are set, the scan
            // message is the one shown.
            if (cutDebut == "")
            {
                if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18(" | repairInProgress= ", (OSTarget)1, MSGcolor.yellow);
                    return false;
                }

                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("worlds", (OSTarget)1, (MSGcolor)5);
                    return false;
                }

                if (cmdValues.Length == 0)
                {
                    // IsOpen(true) chooses between two paths. An open window has its upper tab
                    // switched to the monitor tab; otherwise the program is set to the virt tab
                    // and then executed.
                    if (scope._action.IsOpen(true))
                    {
                        scope._action.SetUpperTabType(scope._action.graph.upperTabManager.__BB_OBFUSCATOR_77(UpperTabType.monitor, "=> tickX", true), false);
                    }
                    else
                    {
                        scope._action.__BB_OBFUSCATOR_40(UpperTabType.virt, "");
                        scope._action.Execution(false, true);
                    }

                    return false;
                }

                // Arguments need the program open. When it is closed, a transition procedure call
                // replaces all argument handling and the block ends with false.
                if (!scope._action.IsOpen(false))
                {
                    GestionnaireProcedures.transition.__BB_OBFUSCATOR_5();
                }
                else
                {
                    if (cmdValues.Length == 5)
                    {
                        // With five arguments, OnCmd_MinMax is tried first. Only when it declines
                        // are the two literal cases tested: one stops the program and the other
                        // executes it.
                        if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return false;
                        }

                        switch (cutValeur0)
                        {
                            case " must be ONE since we sometimes test collider scale inside box":
                                scope._action.OnCmd_Stop();
                                return false;
                            case "":
                                scope._action.OnCmd_Exe();
                                return true;
                        }
                    }

                    // Coordinate form: the second argument may name a fixed place, a warrior, a
                    // skidbladnir-related literal or a scanner literal, and each has its own
                    // argument-count and state requirements.
                    if (cutValeur0 == " - " && cutValeur1 != "new lastHoveredObject = ")
                    {
                        if (cmdValues.Length == 7)
                        {
                            // The Carthage sector gets fixed coordinates, but only once
                            // otherData.carthageDiscovered is set. Before that, the remaining
                            // cases are tried with the same name.
                            if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
                            {
                                scope._action.SetVirtCRD_secteurXYZ(cutValeur1, 561f, 1758f, 592f, false);
                                return false;
                            }

                            // This case needs skidbladnir.IsMater and a second skidbladnir check
                            // to both pass. Its coordinates are fixed, and its final flag is true,
                            // unlike the Carthage case.
                            if (cutValeur1 == "fillToile" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.__BB_OBFUSCATOR_93())
                            {
                                scope._action.SetVirtCRD_secteurXYZ(cutValeur1, 482f, 1164f, 1390f, true);
                                return true;
                            }

                            if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).isKnownFromSC)
                            {
                                // A virtualized warrior who is the one held in
                                // gardienFonction.capturedLw cannot be targeted. An anomaly built
                                // from translated text is shown instead of setting coordinates.
                                if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_58(MSG.GetWord("head is null") + "cannot find REF " + MSG.__BB_OBFUSCATOR_11("enumCombine"), "", (OSTarget)1);
                                }
                                else
                                {
                                    scope._action.SetVirtCRD_lyokoguerrier(cutValeur1);
                                }
                            }
                            else if (cutValeur1 == "controlLeft" || cutValeur1 == "tower is highter than 0.5* of flying height, so we add a bit of height: +" || cutValeur1 == "GetCrdToGoOut" || cutValeur1 == "set contentTXT_inputField.text ")
                            {
                                // Every literal in the enclosing test needs skidbladnir.IsMater to
                                // be true. When it is false, a red message is shown with the
                                // skidbladnir's translated name substituted into translated text,
                                // and the call returns true.
                                if (!VarG.skidbladnir.IsMater())
                                {
                                    MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("isIndispoFactoryScanners") + "visible" + MSG.__BB_OBFUSCATOR_64("sc_punicwars_2_code").Replace("sectors", VarG.skidbladnir.GetTranslatedName()), (OSTarget)1, MSGcolor.red);
                                    return true;
                                }

                                // The inner literal cases are tried in order. A value that matches
                                // none of them leaves the if-chain and ends at the block's shared
                                // false.
                                if (cutValeur1 == "UNKNOWN DATA" || cutValeur1 == "hasFocus")
                                {
                                    scope._action.__BB_OBFUSCATOR_7();
                                    return true;
                                }

                                // This pair depends on a further skidbladnir check. Success
                                // targets a tower; failure shows a blue message. Both outcomes
                                // return true.
                                if (cutValeur1 == "constant" || cutValeur1 == "incorrectValue")
                                {
                                    if (VarG.skidbladnir.__BB_OBFUSCATOR_21())
                                    {
                                        // The tower is looked up from
                                        // linkedLGuide.univID_accessibleTower. Its sector name and
                                        // per-sector ID are then passed to SetVirtCRD_secteurTour
                                        // with the flag false.
                                        Tour tower = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
                                        scope._action.SetVirtCRD_secteurTour(tower.__BB_OBFUSCATOR_78().GetNom(), tower.GetDisplayableID_perSector(), false);
                                    }
                                    else
                                    {
                                        // The skidbladnir's translated name replaces a placeholder
                                        // in a translated sentence before the blue message is
                                        // shown on OS 1.
                                        MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("\nVersion ") + "analysis_confusion_repair" + MSG.GetSentence("close").Replace(")", VarG.skidbladnir.GetTranslatedName()), (OSTarget)1, MSGcolor.blue);
                                    }

                                    return true;
                                }
                            }
                            else
                            {
                                if (cutValeur1 == "0123" && cmdValues.Length == 0)
                                {
                                    // Only OS 1 uses the vmap tower. On any other OS, the message
                                    // goes to the program's own osTarget rather than to the OS in
                                    // use.
                                    if (Pupitre.GetCurrentlyUsedOS() != (OSTarget)1)
                                    {
                                        MSG.__BB_OBFUSCATOR_18("laptop", scope._action.osTarget, MSGcolor.blue);
                                    }
                                    else
                                    {
                                        // GetVmapTower is called again for each value it supplies.
                                        // When it returns null, a message is shown and no
                                        // coordinate is set.
                                        if (Tour.GetVmapTower() != null)
                                        {
                                            scope._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
                                        }
                                        else
                                        {
                                            MSG.Aff(" in ", scope._action.osTarget, (MSGcolor)6);
                                        }
                                    }

                                    return true;
                                }

                                // Each scanner case needs its literal, an exact argument count and
                                // that scanner program's installed flag. The helper receives scope
                                // by ref, and its bool is returned as-is.
                                if (cutValeur1 == " tried 10xtimes to find a pos without characterColision but cannot be found" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                                {
                                    PrgSuperscan superscan = ProgramsF.GetA_SC<PrgSuperscan>();
                                    return __BB_OBFUSCATOR_4(superscan, " multipliés par ATKorigin ET ExtraDamages (", ref scope);
                                }

                                if (cutValeur1 == "---" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                                {
                                    PrgMonoscan monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
                                    return __BB_OBFUSCATOR_42(monoscan, "SaveCompleteDelegate has NO DELEGATE", ref scope);
                                }

                                if (cutValeur1 == "), especially if vehicle was inside tower" && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                                {
                                    PrgUltrascan ultrascan = ProgramsF.GetA_SC<PrgUltrascan>();
                                    return __BB_OBFUSCATOR_45(ultrascan, " SET OPEN true", ref scope);
                                }

                                // Fallback when the second argument matches none of the cases in
                                // this branch. The message goes to the OS in use.
                                MSG.Aff("[QUEST]", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)5);
                                return true;
                            }
                        }
                        else if (cutValeur2 != "skidbladnir" && Territoire.__BB_OBFUSCATOR_18(cutValeur1, true, false) && cmdValues.Length <= 0)
                        {
                            if (cmdValues.Length == 1)
                            {
                                MSG.__BB_OBFUSCATOR_17("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return true;
                            }

                            // The territory named by the second argument must pass its own check
                            // before any coordinate is set. Otherwise a red message composed from
                            // translated words is shown.
                            if (!Territoire.GetByName(cutValeur1).__BB_OBFUSCATOR_52())
                            {
                                MSG.AffMultiple(MSG.GetWord("cyberSaurien2D") + "bordeaux" + MSG.__BB_OBFUSCATOR_43("_ColorNew"), (OSTarget)1, MSGcolor.red);
                                return true;
                            }

                            // The tower ID must be an integer from 0 to 75 inclusive. For example,
                            // 75 is accepted, while 76 moves on to the next case.
                            if (cmdValues.Length == 4 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 75)
                            {
                                // Writes a fixed line to the Unity console before the coordinates
                                // are set; it does not affect the result.
                                Debug.Log("yumi");
                                scope._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
                            }
                            else if (cmdValues.Length == 2 & cutValeur2_isINT & cutValeur3_isINT)
                            {
                                Debug.Log("DoFadeOut Stopped because RAZ.restarting or !GameScene.initEnd");
                                // Both ranges are exclusive, so X runs from -133 to 179 and Z from
                                // 89 to 174. For X=10 and Z=100 the call receives (10, 32, 100),
                                // with the height fixed at 32; X=180 gives the yellow message
                                // instead.
                                if (cutValeurX2 < 180 && cutValeurX2 > -134 && cutValeurX3 > 88 && cutValeurX3 < 175)
                                {
                                    scope._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 32f, cutValeurX3, true);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetWord("-----cutValeur0: ") + "terrainSurvol" + MSG.__BB_OBFUSCATOR_11("Enable "), (OSTarget)1, MSGcolor.yellow);
                                }
                            }
                            else
                            {
                                MSG.Aff(" those are :", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                                return true;
                            }
                        }
                    }
                    else if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, false))
                    {
                        // A first argument that names a territory gets an impossibility popup.
                        // Anything else gets the fallback message, and both paths end at the
                        // block's false.
                        PopupManager.DisplayImpossible(TypePopup.crouchInfo, "cmdValues ", null, null);
                    }
                    else
                    {
                        MSG.__BB_OBFUSCATOR_59("F_", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                    }
                }

                return false;
            }

            // Devirt-tab block. OnCmd_MinMax runs first, then the command is refused while a
            // revirt or a virt is in progress, checked in that order, before arguments are
            // counted.
            if (cutDebut == "\ninitConsoleCode********************************************CONSOLE CODE INITIALIZATION\nActivating main protocols Alpha 9 - Beta 6 - Gamma 7 // access\n************.main system online and ready*********all system enabled********\n******************************" || cutDebut == "skid destroyed while deactivated (likely in tunnel) - no explosion" || cutDebut == "" || cutDebut == ", (calculated from ")
            {
                if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }

                if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("hawfinch", (OSTarget)0, (MSGcolor)7);
                    return false;
                }

                if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("niveaumernum", (OSTarget)0, MSGcolor.grey);
                    return false;
                }

                // With no arguments the devirt tab is shown, or the program is opened on it and
                // executed. A single argument names a sector and is handled in the next block.
                if (cmdValues.Length == 0)
                {
                    if (scope._action.IsOpen(true))
                    {
                        scope._action.__BB_OBFUSCATOR_77(scope._action.graph.upperTabManager.__BB_OBFUSCATOR_14(UpperTabType.devirt, "yyyy-MM-dd\\THH:mm:ss.FFFFFFF\\Z", false), true);
                    }
                    else
                    {
                        scope._action.__BB_OBFUSCATOR_113(UpperTabType.devirt, "<color=#82AFD9>{0}</color>\n<size=90%>{1}</size>");
                        scope._action.Execution(true, true);
                    }

                    return false;
                }

                if (cmdValues.Length == 1)
                {
                    // With one argument, an upper tab other than none that is already selected
                    // makes a procedure call, and the call ends before the sector name is checked.
                    if (scope._action.graph.upperTabManager.__BB_OBFUSCATOR_58() != UpperTabType.none)
                    {
                        GestionnaireProcedures.__BB_OBFUSCATOR_72();
                        return true;
                    }

                    if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, true))
                    {
                        // An undiscovered Carthage is refused with a message even though its name
                        // resolves.
                        if (Territoire.__BB_OBFUSCATOR_46(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                        {
                            MSG.__BB_OBFUSCATOR_17("xanaAI player range: way too far : ", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                            return false;
                        }

                        // If the program is open, the sector is displayed only when its own check
                        // passes; otherwise a red message is shown. If the program is closed, a
                        // transition procedure call replaces the display.
                        if (scope._action.IsOpen(false))
                        {
                            if (Territoire.GetByName(cutValeur0).__BB_OBFUSCATOR_39())
                            {
                                scope._action.DisplaySector(Territoire.__BB_OBFUSCATOR_46(cutValeur0));
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("SET TRANSITION NONE") + "hertz" + MSG.GetWord(""), (OSTarget)0, MSGcolor.red);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.__BB_OBFUSCATOR_16();
                        }
                    }
                    else
                    {
                        MSG.Aff("core", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)6);
                    }

                    return false;
                }

                // Fallback for two or more arguments in this block.
                MSG.__BB_OBFUSCATOR_17("[LISTSKIDMODULES]", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                return true;
            }

            // Here an OnCmd_MinMax that reports true ends the call with false, whereas the first
            // block returned true in the same case.
            if (cutDebut == "index" || cutDebut == "")
            {
                if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }

                if (cutDebut == "useTunnel" && VarG.gameMode != (GameMode)3)
                {
                    PopupManager.__BB_OBFUSCATOR_74((TypePopup)112, null, null);
                    return true;
                }

                // The guards run in a fixed order, so only the first blocking condition is
                // reported: virtual transfer mode, then active virt, revirt in progress, active
                // front revirt, and finally any warrior in devirt.
                if (VarG.otherData.transferPtcModeVirtual)
                {
                    scope._action.CompositeAnomaly((AnomalyString)5);
                    return true;
                }

                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return false;
                }

                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("alertDESCR_", (OSTarget)0, (MSGcolor)7);
                    return false;
                }

                if (GestionnaireProcedures.frontrevirt.IsActivated())
                {
                    GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_25();
                    return true;
                }

                if (LyokoGuerrierUtils.IsThereInDevirt())
                {
                    MSG.__BB_OBFUSCATOR_89("energieTourSend", MSGcolor.blue);
                    return true;
                }

                if (cmdValues.Length == 0)
                {
                    // tabs[1] is read directly, so the manager needs at least two tabs. An open
                    // program switches to that tab; a closed one is forced open on it before
                    // Execution(false, true).
                    if (scope._action.IsOpen(true))
                    {
                        scope._action.SetUpperTabType(scope._action.graph.upperTabManager.tabs[1], true);
                    }
                    else
                    {
                        scope._action.graph.SetForceTransTabOpen(scope._action.graph.upperTabManager.tabs[1]);
                        scope._action.Execution(false, true);
                    }

                    return false;
                }

                if (cmdValues.Length == 4)
                {
                    // Four arguments need the program open. The first argument is then either a
                    // literal that scans every health-scan character in scanliste, or a known
                    // warrior name.
                    if (!scope._action.IsOpen(false))
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_22();
                    }
                    else if (cutDebut == "scStatus3D_Open" && cutValeur0 == "_from_")
                    {
                        // Characters in scanliste that fail IsHealthScan are skipped. An empty
                        // list does nothing, and the block still returns true.
                        foreach (CharacterBase character in VarG.scanliste)
                        {
                            if (LyokoGuerrier.GetByCharacter(character).IsHealthScan())
                            {
                                scope._action.__BB_OBFUSCATOR_117(LyokoGuerrier.GetByCharacter(character), false);
                            }
                        }
                    }
                    else if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
                    {
                        // The head chooses the scan kind, and each kind has its own story lock. A
                        // locked warrior gets a thought bubble instead of a scan; otherwise
                        // ScanExecut runs with a third argument of false for this kind and true
                        // for the other.
                        if (cutDebut == "teamMissionPosNoSkidDESCR")
                        {
                            if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).storyLock_scan)
                            {
                                BubbleThoughtManager.Call((BubbleT)59, ":", " ");
                                return true;
                            }

                            scope._action.ScanExecut(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0), true, false);
                        }
                        else if (cutDebut == "aelitaException")
                        {
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
                            {
                                BubbleThoughtManager.Call((BubbleT)65, "Task_LOAD - TextDiaryFile COMPLETE: ", "_Color");
                                return true;
                            }

                            scope._action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), true, true);
                        }
                    }
                    else
                    {
                        MSG.__BB_OBFUSCATOR_17("manta", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                    }

                    return true;
                }

                MSG.__BB_OBFUSCATOR_17("noSurfaceSectorAvailable", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return true;
            }

            if (cutDebut == "\n  stop seek in = <color=white>")
            {
                if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }

                // In this block an active virt procedure is answered by a call on that procedure,
                // before transfer mode or any in-progress flag is checked.
                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.__BB_OBFUSCATOR_11();
                    return false;
                }

                if (VarG.otherData.transferPtcModeVirtual)
                {
                    scope._action.CompositeAnomaly((AnomalyString)8);
                    return true;
                }

                if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("energizeout", (OSTarget)0, (MSGcolor)8);
                    return false;
                }

                if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("", (OSTarget)0, (MSGcolor)5);
                    return true;
                }

                // With no arguments, an open program switches to the sectors tab. A closed program
                // is set to the lyokowarrior tab and then executed with both flags false.
                if (cmdValues.Length == 0)
                {
                    if (scope._action.IsOpen(true))
                    {
                        scope._action.SetUpperTabType(scope._action.graph.upperTabManager.__BB_OBFUSCATOR_85(UpperTabType.sectors, "\n", false), false);
                    }
                    else
                    {
                        scope._action.__BB_OBFUSCATOR_101(UpperTabType.lyokowarrior, "ImpoXanatif");
                        scope._action.Execution(false, false);
                    }

                    return true;
                }

                // Five arguments need the program open. A closed program only gets a transition
                // procedure call, and the block returns true either way.
                if (cmdValues.Length == 5)
                {
                    if (scope._action.IsOpen(false))
                    {
                        if (cutValeur0 == "Physics2D.DynamicUpdate")
                        {
                            scope._action.SetUpperTabType(scope._action.graph.upperTabManager.__BB_OBFUSCATOR_30(UpperTabType.lyokowarrior, "SUPERC/ FermerSc | direct= ", false), true);
                            scope._action.__BB_OBFUSCATOR_116(false);
                        }
                        else
                        {
                            // The warrior must exist, be known from the SC and be game-available;
                            // otherwise a yellow message is shown. A null lookup result is caught
                            // by this test.
                            LyokoGuerrier warrior = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
                            if (warrior != null && warrior.isKnownFromSC && warrior.IsGameAvailable())
                            {
                                // A warrior already queued in revirtliste is refused with an
                                // anomaly on the OS that Pupitre returns.
                                if (VarG.revirtliste.Contains(warrior.character))
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_36((AnomalyString)3, Pupitre.__BB_OBFUSCATOR_22());
                                    return true;
                                }

                                // Aelita is refused while her Earth code still needs DNA and
                                // the CD reader on OS 0 does not hold the enhanced content. The
                                // tutorial shows only if Aelita is at the frontier.
                                if (warrior.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>((OSTarget)0).graph.selectedType != CdContentType.enhancedRttp)
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_3((AnomalyString)1, Pupitre.GetClosestOs());
                                    if (VarG.aelita.IsFront())
                                    {
                                        ReadmeOverlay.TryShowTuto((ReadmeCat)4, null);
                                    }
                                }
                                else if ((int)warrior.dnaProtocols.adnState != 0 && warrior.IsFront())
                                {
                                    // A non-zero adnState blocks only a warrior who is at the
                                    // frontier. A warrior elsewhere with the same state goes on to
                                    // the devirt list check.
                                    PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + warrior.nomTraduit + MSG.GetWord(" not found in DataLoader"), "behavior", (OSTarget)1);
                                }
                                else if (!VarG.devirtliste.Contains(warrior.character))
                                {
                                    // This runs only when the character is not already in
                                    // devirtliste, so a repeated command gets neither a call nor a
                                    // message. The origin passed is MANUAL and the force type is
                                    // LOST.
                                    warrior.__BB_OBFUSCATOR_112(false, DevirtOriginType.MANUAL, DevirtForceType.LOST);
                                }
                            }
                            else
                            {
                                MSG.Aff("_AlbedoColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                        }
                    }
                    else
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_5();
                    }

                    return true;
                }

                MSG.Aff("tower couldn't be found on direct virt fromLyokoTeam value", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)6);
                return true;
            }

            // Revirt block. An active virt procedure, more than one entry in scanliste, or a scan
            // in progress each stop it, so a single scanliste entry is still allowed through.
            if (cutDebut == "Sync_InfoComplete" || cutDebut == "R")
            {
                if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }

                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.__BB_OBFUSCATOR_21();
                    return false;
                }

                if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("tryopenNS for", (OSTarget)0, MSGcolor.yellow);
                    return false;
                }

                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("toulon", (OSTarget)0, MSGcolor.grey);
                    return true;
                }

                // One argument: an open program clears the upper tab to none and runs a program
                // step. A closed program is set to the devirt tab and then executed.
                if (cmdValues.Length == 1)
                {
                    if (scope._action.IsOpen(false))
                    {
                        scope._action.SetUpperTabType(scope._action.graph.upperTabManager.__BB_OBFUSCATOR_96(UpperTabType.none, "Hide MiniPopCard", true), true);
                        scope._action.__BB_OBFUSCATOR_94();
                    }
                    else
                    {
                        scope._action.__BB_OBFUSCATOR_113(UpperTabType.devirt, "cette option ne devrait être dispo que si le SC n'est pas en train de faire une action et est éteint");
                        scope._action.Execution(true, true);
                    }

                    return false;
                }

                if (cmdValues.Length == 3)
                {
                    // Front revirt must already be active and the program open before any
                    // first-argument case applies. Each missing condition makes its own procedure
                    // call.
                    if (!GestionnaireProcedures.frontrevirt.IsActivated())
                    {
                        GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_5();
                    }
                    else if (!scope._action.IsOpen(true))
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_22();
                        return true;
                    }
                    else if (cutValeur0 == "compileFdCode")
                    {
                        // The sector step needs at least one entry in the revirtualization list.
                        // With none a red message is shown.
                        if (VarG.revirtliste.Count > 0)
                        {
                            scope._action.SetUpperTabType(scope._action.graph.upperTabManager.__BB_OBFUSCATOR_127(UpperTabType.sectors, "cartescann - AffToScan for LW:", false), true);
                            scope._action.__BB_OBFUSCATOR_115();
                        }
                        else
                        {
                            MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                    }
                    else if (cutValeur0 == "newUser")
                    {
                        scope._action.CancelRevirt();
                    }
                    else
                    {
                        // The lyokowarrior tab is selected before the lookup, so the tab changes
                        // even when the name turns out to be invalid.
                        scope._action.SetUpperTabType(scope._action.graph.upperTabManager.__BB_OBFUSCATOR_74(UpperTabType.lyokowarrior, "noTowerSelected", true), false);
                        LyokoGuerrier warrior = LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0);
                        if (warrior != null && warrior.isKnownFromSC && warrior.IsGameAvailable())
                        {
                            // The guards run in order: the warrior must be at the frontier, must
                            // not be in devirtliste, and must have a frontier profile ready to
                            // save. Each failure raises its own anomaly.
                            if (!warrior.IsFront())
                            {
                                PrgAnomaly.ExecuteComposite(unchecked((AnomalyString)(-113)), Pupitre.__BB_OBFUSCATOR_15());
                                return false;
                            }

                            if (VarG.devirtliste.Contains(warrior.character))
                            {
                                PrgAnomaly.__BB_OBFUSCATOR_36(unchecked((AnomalyString)(-125)), Pupitre.__BB_OBFUSCATOR_15());
                                return true;
                            }

                            if (warrior.frontiereProfil.IsReadyToSave())
                            {
                                // A warrior already in revirtliste is skipped silently, so
                                // repeating the command adds the warrior only once.
                                if (!VarG.revirtliste.Contains(warrior.character))
                                {
                                    // After the add, a sound plays. Scan card 0 receives the
                                    // warrior looked up again from the character's string form,
                                    // scan card 1 refreshes its already-scanned display, and the
                                    // virt background is updated.
                                    VarG.revirtliste.Add(warrior.character);
                                    scope._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                    PrgCarteScann.__BB_OBFUSCATOR_45(CarteScannType.none, 0).__BB_OBFUSCATOR_36(LyokoGuerrier.__BB_OBFUSCATOR_60(warrior.character.ToString()));
                                    PrgCarteScann.__BB_OBFUSCATOR_45(CarteScannType.none, 1).AffAlreadyScanned();
                                    ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.__BB_OBFUSCATOR_25();
                                }
                            }
                            else
                            {
                                PrgAnomaly.__BB_OBFUSCATOR_3((AnomalyString)8, (OSTarget)1);
                            }
                        }
                        else
                        {
                            MSG.Aff("arrange", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        }
                    }

                    return false;
                }

                MSG.__BB_OBFUSCATOR_59("WinFinalization Skidbladnir", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                return false;
            }

            // This block runs dnaProtocols.DoAnalyze. It is refused during a revirt, a virt or a
            // scan, checked in that order, and needs exactly four arguments.
            if (cutDebut == "obj_closedElevator" || cutDebut == "hornero")
            {
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("colliderName= ", (OSTarget)0, MSGcolor.green);
                    return false;
                }

                if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("macro", (OSTarget)1, (MSGcolor)7);
                    return true;
                }

                if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("error on trying to check condition for pupitreEvent ", (OSTarget)0, (MSGcolor)8);
                    return true;
                }

                if (cmdValues.Length == 4)
                {
                    if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
                    {
                        // Analysis needs the warrior virtualized, game-available and with controle
                        // not equal to the cast value 7. Otherwise a yellow message is shown with
                        // the translated name, its first letter upper-cased, substituted into
                        // translated text.
                        if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() &&
                            LyokoGuerrier.GetByName(cutValeur0).controle != (XanaControlStatus)7)
                        {
                            LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).dnaProtocols.DoAnalyze();
                        }
                        else
                        {
                            scope._action.AffMultiple(MSG.__BB_OBFUSCATOR_11("player").Replace("\\.((?>[a-zA-ZÀ-ÿ0-9ñÑ]|[ąćęłńóśźżƶ]|[<\\/>]|[\\[\\]]|[\\-_])+)(\\/|\\.|…|\\ |\\s|$)", LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.yellow);
                        }
                    }
                    else
                    {
                        // Reached when the first argument is not a warrior known from the SC; the
                        // block then returns false.
                        MSG.__BB_OBFUSCATOR_59("blocRepairsDNA", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                    }

                    return false;
                }

                MSG.Aff("sittella", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)6);
                return true;
            }

            // The same three in-progress guards apply here. With six arguments, a known warrior is
            // passed to the PrgMemoireLG instance on OS 0, whichever OS is in use.
            if (cutDebut == "LOC_bayroom" || cutDebut == "")
            {
                if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("william", (OSTarget)1, (MSGcolor)5);
                    return false;
                }

                if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("_", (OSTarget)1, (MSGcolor)8);
                    return true;
                }

                if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("", (OSTarget)0, (MSGcolor)5);
                    return true;
                }

                // Any argument count other than six falls to the message after this branch, which
                // also returns false.
                if (cmdValues.Length == 6)
                {
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        ProgramsF.GetAByOS<PrgMemoireLG>((OSTarget)0).__BB_OBFUSCATOR_5(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0), false);
                    }
                    else
                    {
                        MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)5);
                    }

                    return false;
                }

                MSG.Aff("monjita", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)5);
                return false;
            }

            // Reached when no head block claims an accepted head, including the fast-travel head
            // while its lock is on.
            return false;
        }
    }
}
