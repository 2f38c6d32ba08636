/*
 * Handles one console command for the transition program, but only while the frontular OS is the
 * one in use. One static method filters on the OS and on a fixed set of command heads, then stops
 * early while the transfer bar is moving up or transfers are story-locked. Past those gates it
 * puts the PrgTransition instance into cmdArg. It then branches first on the command head, next on
 * the count of values in cmdValues, and last on the string and integer readings of the arguments.
 * Each branch calls into PrgTransition, DiffVirtManager, GestionnaireProcedures or a related
 * program, or prints a message, anomaly, popup or thought bubble, and returns a bool. Along the
 * way it reads the static progress flags of PrgTransition and the shared lists and data on VarG.
 */
using System;
using System.Linq;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// cutDebut is compared as the command head, and cmdValues.Length picks which form of that
        /// command is meant. cutValeur0 to cutValeur2 are the string arguments; each _isINT flag
        /// says whether the matching cutValeurX holds a usable integer. There is no string
        /// parameter for the fourth argument, only its flag and integer. The early exits marked as
        /// not handled here return true. Handled branches return true or false case by case, and
        /// the final line returns false when no head in the last else chain matched.
        /// </summary>
        public static bool __BB_OBFUSCATOR_39(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // The OS test comes first, so nothing below runs for a command typed on another OS,
            // not even the busy-transfer message.
            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.frontular)
            {
                return true; // not mine, continue
            }

            // A head passes only if it equals one of the listed values. Every test is an
            // inequality joined by &&, so a match on any single value makes the whole condition
            // false and lets the command through.
            if (cutDebut != "cancelled" && cutDebut != "transfimpo" && cutDebut != "returnKey" && cutDebut != "" && cutDebut != "Animal" &&
                cutDebut != "lwCanEndUpInFrontier = false, SetFront redirected as SetLost for" && cutDebut != "dLight_dayRain" && cutDebut != "URL_workWithFloppy" &&
                cutDebut != " UUID = " && cutDebut != "_EmissionColor" && cutDebut != "tabAnmIdle" && cutDebut != "Player.log file does not exists" && cutDebut != "Animal" &&
                cutDebut != "001001" && cutDebut != " " && cutDebut != "GetTotalChars() " && cutDebut != "TotalATT_EnemyGuides " && cutDebut != "TourRelocalizationPoint_1" &&
                cutDebut != "WaitLoad: skinnedMeshes")
            {
                return true; // not mine, continue
            }

            // While the transfer bar is moving up, every accepted head is refused with the
            // transfer procedure's busy message. This check runs before the story lock is read.
            if (BarreTransfert.isMovingUp) // en plein chargement
            {
                GestionnaireProcedures.transf.Msg_en_cours();
                return true; // pas le temps de fouiner
            }

            // A set transferLocked story constant blocks every command below it. It raises the
            // transfer_impossible anomaly on the annexe OS, whichever OS the command was typed on.
            if (StoryConstantREF.GetByEnum(StoryConstantType.transferLocked).__BB_OBFUSCATOR_82())
            {
                PrgAnomaly.__BB_OBFUSCATOR_30(AnomalyString.transfer_impossible, OSTarget.annexe);
                return true; // stop ici
            }
            else // SCANNER
            {
                // cmdArg carries the PrgTransition instance in _action. Later branches reach the
                // program through cmdArg._action, and the scan helpers receive cmdArg by
                // reference.
                xi cmdArg;
                cmdArg._action = ProgramsF.GetA_SC<PrgTransition>();

                if (cutDebut == "<sprite=0>" || cutDebut == "white")
                {
                    // OnCmd_MinMax receives the first argument and the value count. When it
                    // returns true, the command counts as consumed and false is returned at once.
                    // The same guard opens most branches below, but the two under the blank head
                    // and the percent head return true instead.
                    if (cmdArg._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }

                    // With no values, ExecuteOrClose runs on the transition program, and the
                    // branch then ends with the shared false at its close.
                    if (cmdValues.Length == 0)
                    {
                        ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                    }
                    else if (cmdValues.Length == 6 || cmdValues.Length == 7) // Soit set overlay a un personnage soit check rewind status
                    {
                        // A first argument that names a warrior is converted to its LyokoGuerrier
                        // and handed to the open transition program. If the program is closed, a
                        // procedure message is shown instead and nothing is set.
                        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                        {
                            if (ProgramsF.GetA_SC<PrgTransition>().IsOpen())
                            {
                                ProgramsF.GetA_SC<PrgTransition>().__BB_OBFUSCATOR_70(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0));
                            }
                            else
                            {
                                GestionnaireProcedures.__BB_OBFUSCATOR_10();
                            }
                        }
                        else if (cutValeur0 == "rwdx" && !StoryConstantList.__BB_OBFUSCATOR_2(StoryConstantType.rewindLocked).__BB_OBFUSCATOR_82())
                        {
                            // When this DiffVirtManager test holds, a green message is shown and
                            // no sub-command is read.
                            if (DiffVirtManager.__BB_OBFUSCATOR_59())
                            {
                                MSG.__BB_OBFUSCATOR_18("Sprites/Default", OSTarget.frontular, MSGcolor.green);
                                return false;
                            }
                            else
                            {
                                // Six values start the action with no further argument. Seven
                                // values read the second argument as a sub-command.
                                if (cmdValues.Length == 6)
                                {
                                    DiffVirtManager.__BB_OBFUSCATOR_57();
                                    return true;
                                }
                                else if (cmdValues.Length == 7)
                                {
                                    // The sub-commands are tried in a fixed order: two fixed
                                    // words, then an integer, then a known warrior name. Because
                                    // the integer test comes first, a numeric second argument is
                                    // never looked up as a name. Example: a second argument of 30
                                    // with cutValeur1_isINT true calls SetTimer(30) and returns
                                    // false.
                                    if (cutValeur1 == "scanner")
                                    {
                                        DiffVirtManager.__BB_OBFUSCATOR_45();
                                        return false;
                                    }
                                    else if (cutValeur1 == "annexeCarteClose")
                                    {
                                        DiffVirtManager.OnCmd_Exe();
                                        return false;
                                    }
                                    else if (cutValeur1_isINT)
                                    {
                                        DiffVirtManager.SetTimer(cutValeurX1);
                                        return false;
                                    }
                                    else if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).isKnownFromSC)
                                    {
                                        DiffVirtManager.__BB_OBFUSCATOR_20(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1));
                                        return true;
                                    }
                                }
                                // Reached only for seven values whose second argument matched none
                                // of the four sub-commands. It prints a short message and returns
                                // true.
                                MSG.__BB_OBFUSCATOR_17("--", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.black);
                                return true;
                            }
                        }
                    }

                    // Also reached for six or seven values whose first argument is neither a
                    // warrior nor the rewind word. The same holds for any other count that got
                    // past the min/max guard.
                    return false;
                }
                else if (cutDebut == "inserer" && !StoryConstantList.__BB_OBFUSCATOR_54(StoryConstantType.lyokoWarriorConnection).__BB_OBFUSCATOR_18())
                {
                    // One value calls DiffVirtManager directly. Eight values read the first
                    // argument as a sub-command, tried in the order fixed word, fixed word,
                    // integer, known warrior.
                    if (cmdValues.Length == 1)
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_11();
                        return true;
                    }
                    else if (cmdValues.Length == 8)
                    {
                        if (cutValeur0 == "none")
                        {
                            DiffVirtManager.OnCmd_Stop();
                            return true;
                        }
                        else if (cutValeur0 == "]")
                        {
                            DiffVirtManager.__BB_OBFUSCATOR_1();
                            return false;
                        }
                        else if (cutValeur0_isINT)
                        {
                            // An integer first argument is passed through cutValeurX0. Example: 12
                            // with cutValeur0_isINT true reaches DiffVirtManager as 12 and returns
                            // true.
                            DiffVirtManager.__BB_OBFUSCATOR_8(cutValeurX0);
                            return true;
                        }
                        else if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            DiffVirtManager.__BB_OBFUSCATOR_50(LyokoGuerrier.GetByName(cutValeur0));
                            return true;
                        }
                    }

                    // Any other value count, or eight values whose first argument matched no
                    // sub-command, ends here.
                    MSG.__BB_OBFUSCATOR_59("selection", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                    return true; // bad cmd.
                }
                else if (DiffVirtManager.__BB_OBFUSCATOR_46())
                {
                    // When this DiffVirtManager test is true, every remaining head is refused with
                    // one message on the annexe OS. All checks for those heads sit in the else
                    // branch below.
                    MSG.AffSentence(",", OSTarget.annexe, MSGcolor.white);
                    return true;
                }
                else
                {
                    // Each head below checks the progress flags of PrgTransition before it reads
                    // the value count. So a scan, virt or revirt in progress wins over a malformed
                    // command.
                    if (cutDebut == "open")
                    {
                        // Scan in progress is tested before revirt. With both flags set, the scan
                        // message is the one shown.
                        if (PrgTransition.scanInProgress) // Scan en cours
                        {
                            MSG.__BB_OBFUSCATOR_18("bad rewindContainer", OSTarget.annexe, MSGcolor.blue);
                            return false;
                        }
                        else if (PrgTransition.revirtInProgress) // ReVirt
                        {
                            MSG.AffSentence("wrong canvasScaler type for learningCanvas ", OSTarget.frontular, MSGcolor.grey);
                            return false;
                        }
                        else // standard
                        {
                            if (cmdValues.Length == 0) // open UI
                            {
                                // When the program is already open, the sectors tab is selected.
                                // When it is closed, a tab setting with UpperTabType.none is
                                // passed first, and Execution(true, true) then starts the program.
                                if (cmdArg._action.IsOpen())
                                {
                                    cmdArg._action.SetUpperTabType(cmdArg._action.graph.upperTabManager.GetTabByType(UpperTabType.sectors, "book_programmingRules", false), true);
                                }
                                else
                                {
                                    cmdArg._action.__BB_OBFUSCATOR_101(UpperTabType.none, "_DissolveAmount");
                                    cmdArg._action.Execution(true, true);
                                }

                                return true;
                            }
                            else if (!cmdArg._action.IsOpen()) // transition closed
                            {
                                GestionnaireProcedures.transition.__BB_OBFUSCATOR_16();
                                return false;
                            }
                            else if (cmdValues.Length == 3)
                            {
                                if (cmdArg._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }
                                if (cutValeur0 == "")
                                {
                                    cmdArg._action.OnCmd_Stop();
                                    return true;
                                }
                                else if (cutValeur0 == "")
                                {
                                    cmdArg._action.OnCmd_Exe();
                                    return false;
                                }
                            }

                            // The coordinate and target forms need the first argument to match and
                            // the second argument to differ from the excluded word. cutValeur1
                            // then names the target.
                            if (cutValeur0 == "tutorial Notifier isn't initialized" && cutValeur1 != "cinemorphique_KADIC_AFTERNOON_BASE")
                            {
                                if (cmdValues.Length == 0)
                                {
                                    // A Carthage target is accepted only once
                                    // otherData.carthageDiscovered is set. It is sent to fixed XYZ
                                    // coordinates with the last flag false.
                                    if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
                                    {
                                        cmdArg._action.SetVirtCRD_secteurXYZ(cutValeur1, 955f, 1717f, 1951f, false);
                                        return true;
                                    }
                                    else if (cutValeur1 == " | good one being: " && VarG.skidbladnir.IsMater() && VarG.skidbladnir.__BB_OBFUSCATOR_93())
                                    {
                                        cmdArg._action.SetVirtCRD_secteurXYZ(cutValeur1, 1329f, 1830f, 1124f, false);
                                        return true;
                                    }
                                    else if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).isKnownFromSC)
                                    {
                                        if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).IsVirt() &&
                                            VarG.gardienFonction.capturedLw == LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1))
                                        {
                                            PrgAnomaly.__BB_OBFUSCATOR_58(MSG.__BB_OBFUSCATOR_43("name") + "visual_unstableMovement" + MSG.__BB_OBFUSCATOR_11("deja"), "XR.FramePresentCount", OSTarget.annexe);
                                        }
                                        else
                                        {
                                            cmdArg._action.__BB_OBFUSCATOR_13(cutValeur1);
                                        }
                                    }
                                    else if (cutValeur1 == "cg_" || cutValeur1 == "q" || cutValeur1 == "forwardx" || cutValeur1 == "cannotSaveWhileScannerIndivOpen")
                                    {
                                        // The skid words require IsMater. Without it, the message
                                        // shown is built by putting the vessel's translated name
                                        // into a translated sentence, and false is returned.
                                        if (!VarG.skidbladnir.IsMater())
                                        {
                                            MSG.__BB_OBFUSCATOR_32(MSG.GetWord("Setcam_ClippingDistance ") + "_" +
                                                    MSG.GetSentence("list LocDisplayableList scriptableObject not found").Replace("on", VarG.skidbladnir.GetTranslatedName()),
                                                OSTarget.frontular, MSGcolor.blue);
                                            return false;
                                        }

                                        // The first pair of skid words sets the skid itself as the
                                        // virtualisation target and returns true.
                                        if (cutValeur1 == "cartescann - OnOpenFinished for LW:" || cutValeur1 == "CG_carteOverv_")
                                        {
                                            cmdArg._action.SetVirtCRD_skid();
                                            return true;
                                        }
                                        else if (cutValeur1 == "tower" || cutValeur1 == "set forceTransTabOpen to ")
                                        {
                                            // The tower words need a second skid check. On
                                            // success, the tower is found from the skid's linked
                                            // guide through univID_accessibleTower, and its
                                            // territory name and per-sector ID become the target.
                                            // Both outcomes return false.
                                            if (VarG.skidbladnir.__BB_OBFUSCATOR_21())
                                            {
                                                var accessibleTower = Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
                                                cmdArg._action.SetVirtCRD_secteurTour(accessibleTower.GetTerritoire().GetNom(), accessibleTower.GetDisplayableID_perSector(), false);
                                            }
                                            else
                                            {
                                                MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("sMapHub_RouteFbUse") + "???"
                                                                    + MSG.__BB_OBFUSCATOR_64("_Color").Replace("", VarG.skidbladnir.GetTranslatedName()),
                                                    OSTarget.annexe, MSGcolor.blue);
                                            }

                                            return false;
                                        }
                                    }
                                    else if (cutValeur1 == "clothesRegular" && cmdValues.Length == 1)
                                    {
                                        // This word works only when the annexe OS is the one in
                                        // use. It then targets the tower returned by GetVmapTower
                                        // with true as the last flag, or shows a message when
                                        // there is none. All three cases return true.
                                        if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.annexe)
                                        {
                                            MSG.__BB_OBFUSCATOR_18("Wait for intro cutscene to play", cmdArg._action.osTarget, MSGcolor.grey);
                                        }
                                        else if (Tour.GetVmapTower() != null)
                                        {
                                            cmdArg._action.SetVirtCRD_secteurTour(((LyokoElement)Tour.GetVmapTower()).__BB_OBFUSCATOR_78().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_59("bas", cmdArg._action.osTarget, MSGcolor.green);
                                        }

                                        return true;
                                    }
                                    else if (cutValeur1 == "DESCR" && cmdValues.Length == 6 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                                    {
                                        // Each scan helper receives its scan program, a fixed key
                                        // and cmdArg by reference, and the helper's bool becomes
                                        // this method's result. The helper is chosen by the second
                                        // argument, the value count and the program's installed
                                        // flag.
                                        return __BB_OBFUSCATOR_4(ProgramsF.GetA_SC<PrgSuperscan>(), "missingBuildCodes", ref cmdArg);
                                    }
                                    else if (cutValeur1 == "cinemorphique_NIGHTTest" && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                                    {
                                        // The same word selects Monoscan with four values and
                                        // Ultrascan with one value. Each is used only if that
                                        // program is installed.
                                        return __BB_OBFUSCATOR_6(ProgramsF.GetA_SC<PrgMonoscan>(), "krabe", ref cmdArg);
                                    }
                                    else if (cutValeur1 == "cinemorphique_NIGHTTest" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                                    {
                                        return __BB_OBFUSCATOR_9(ProgramsF.GetA_SC<PrgUltrascan>(), "Camera_Strategic", ref cmdArg);
                                    }
                                    else
                                    {
                                        // Any other second argument prints a message and returns
                                        // false.
                                        MSG.Aff(") ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        return false;
                                    }
                                }
                                else if (cutValeur2 != "" && Territoire.IsATerritoire(cutValeur1, false, true) && cmdValues.Length <= 7)
                                {
                                    if (cmdValues.Length == 8)
                                    {
                                        MSG.__BB_OBFUSCATOR_59("[X]", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        return true;
                                    }

                                    // Territories whose CanBeTargetedForVirt is false are refused
                                    // with a message, and the method returns true.
                                    if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
                                    {
                                        MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("shellNotConnected") + "_Color" + MSG.GetWord(" SIDE not found"),
                                            OSTarget.frontular, MSGcolor.blue);
                                        return true;
                                    }

                                    // One value with an integer third argument from 0 to 54
                                    // inclusive targets that tower of the territory. Example: 54
                                    // is accepted, while 55 or -1 fall to the message below. The
                                    // single & evaluates every operand but gives the same result
                                    // as && here.
                                    if (cmdValues.Length == 1 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 54)
                                    {
                                        UnityEngine.Debug.Log("MONTE SUR");
                                        cmdArg._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
                                    }
                                    else if (cmdValues.Length == 5 & cutValeur2_isINT & cutValeur3_isINT)
                                    {
                                        UnityEngine.Debug.Log("Scanner initiated, id ");
                                        // Both bounds are strict, so X must lie in -182..-95 and Z
                                        // in 45..186 as integers. Example: X=-100 with Z=100 is
                                        // set, while X=-94 or Z=187 goes to the message branch.
                                        if (cutValeurX2 < -94 && cutValeurX2 > -183 && cutValeurX3 > 44 && cutValeurX3 < 187)
                                        {
                                            cmdArg._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 695f, cutValeurX3, true);
                                        }
                                        else
                                        {
                                            // exception cube hors limite
                                            MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("F_Navskid_") + "researchXStopped" +
                                                            MSG.__BB_OBFUSCATOR_43("ChargeGaucheTransApparition"),
                                                OSTarget.frontular, MSGcolor.magenta);
                                        }
                                    }
                                    else
                                    {
                                        // Any other count or non-integer coordinate prints a
                                        // message and returns true.
                                        MSG.Aff("crane", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return true;
                                    }
                                }
                            }
                            else if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, true))
                            {
                                PopupManager.__BB_OBFUSCATOR_49(TypePopup.simpleYesNo, "SetAutoPilot : ", null, null);
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_59("cdBurnInProgress", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                            return true;
                        }
                    }
                    else if (cutDebut == "navskidY" ||
                             cutDebut == "cinemorphique_KADIC_BAND_LIVE" ||
                             cutDebut == "InitExceptionsStrings" ||
                             cutDebut == "obj_")
                    {
                        // Revirt is checked before virt. Either one stops the command with true,
                        // before any value count is read.
                        if (cmdArg._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }

                        if (PrgTransition.revirtInProgress) // ReVirt
                        {
                            MSG.AffSentence("angleMonteChargeUnderCat", OSTarget.frontular, MSGcolor.grey);
                            return true;
                        }
                        else if (PrgTransition.virtInProgress) // Virt
                        {
                            MSG.AffSentence("1", OSTarget.frontular, MSGcolor.yellow);
                            return true;
                        }
                        else // standard
                        {
                            // One value either switches the tab of the open program, or forces the
                            // virt tab as the opening tab and then calls Execution(false, false).
                            if (cmdValues.Length == 1) // open UI
                            {
                                if (cmdArg._action.IsOpen())
                                {
                                    cmdArg._action.__BB_OBFUSCATOR_77(cmdArg._action.graph.upperTabManager.__BB_OBFUSCATOR_79(UpperTabType.lyokowarrior, "cannot set ", true), false);
                                }
                                else
                                {
                                    cmdArg._action.SetForceTransTab_OnOpening(UpperTabType.virt, "symbole_taldalor");
                                    cmdArg._action.Execution(false, false);
                                }

                                return true;
                            }
                            else if (cmdValues.Length == 2)
                            {
                                // The territory form works only while virt is the current upper
                                // tab. Otherwise a procedure message is shown and false is
                                // returned.
                                if (cmdArg._action.graph.upperTabManager.__BB_OBFUSCATOR_19() != UpperTabType.virt)
                                {
                                    GestionnaireProcedures.__BB_OBFUSCATOR_50();
                                    return false;
                                }
                                else if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, true))
                                {
                                    // Carthage is refused until otherData.carthageDiscovered is
                                    // set. This is the only outcome of this form that returns
                                    // false.
                                    if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                                    {
                                        MSG.__BB_OBFUSCATOR_59("_Exposure", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                                        return false;
                                    }
                                    else if (cmdArg._action.IsOpen(true))
                                    {
                                        if (Territoire.__BB_OBFUSCATOR_57(cutValeur0).__BB_OBFUSCATOR_39())
                                        {
                                            cmdArg._action.__BB_OBFUSCATOR_54(Territoire.__BB_OBFUSCATOR_57(cutValeur0));
                                        }
                                        else
                                        {
                                            MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43(" -> ") + "LineFadeInFromLG" + MSG.__BB_OBFUSCATOR_11("Tourner360"),
                                                OSTarget.frontular, MSGcolor.blue);
                                        }
                                    }
                                    else
                                    {
                                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_12();
                                    }
                                }
                                else
                                {
                                    MSG.Aff("Fx_AscenseurAppear_Prefab", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.black);
                                }
                                return true;
                            }
                            else
                            {
                                // Any count other than one or two prints a message and returns
                                // false.
                                MSG.Aff("bootup", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return false;
                            }
                        }
                    }
                    else if (cutDebut == " it has been already playing during this second" || cutDebut == "firewallWarning")
                    {
                        if (cmdArg._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }

                        if (cutDebut == "indispoTourX" && VarG.gameMode != GameMode.None)
                        {
                            PopupManager.__BB_OBFUSCATOR_109(TypePopup.noTowerModeAvailable, null, null);
                            return true;
                        }
                        // When otherData.transferPtcModeVirtual is set, the whole command is
                        // replaced by the optimode_scan composite anomaly.
                        if (VarG.otherData.transferPtcModeVirtual)
                        {
                            cmdArg._action.CompositeAnomaly(AnomalyString.optimode_scan);
                            return false;
                        }
                        else // standard
                        {
                            // The busy checks run in this order: virt procedure active, revirt in
                            // progress, frontrevirt procedure active, any warrior in devirt. The
                            // first one that holds decides the message and the result.
                            if (GestionnaireProcedures.virt.IsActivated())
                            {
                                GestionnaireProcedures.virt.Msg_en_cours();
                                return true;
                            }
                            else if (PrgTransition.revirtInProgress) // ReVirt
                            {
                                MSG.AffSentence("BattleGuide ", OSTarget.frontular, MSGcolor.black);
                                return true;
                            }
                            else if (GestionnaireProcedures.frontrevirt.IsActivated())
                            {
                                GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_21();
                                return false;
                            }
                            else if (LyokoGuerrierUtils.IsThereInDevirt())
                            {
                                MSG.__BB_OBFUSCATOR_89("connexionLyoko... OK\n", MSGcolor.grey);
                                return false;
                            }
                            else if (cmdValues.Length == 1)
                            {
                                // One value selects tabs[0] when the program is open. When it is
                                // closed, tabs[1] is forced as the opening tab before
                                // Execution(false, true), so the tab list needs at least two
                                // entries then.
                                if (cmdArg._action.IsOpen())
                                {
                                    cmdArg._action.SetUpperTabType(cmdArg._action.graph.upperTabManager.tabs[0], false);
                                }
                                else
                                {
                                    cmdArg._action.graph.SetForceTransTabOpen(cmdArg._action.graph.upperTabManager.tabs[1]);
                                    cmdArg._action.Execution(false, true);
                                }

                                return false;
                            }
                            else if (cmdValues.Length == 7)
                            {
                                // Seven values need the program open. When it is closed, only the
                                // procedure message runs, and true is still returned.
                                if (!cmdArg._action.IsOpen())
                                {
                                    GestionnaireProcedures.transition.__BB_OBFUSCATOR_22();
                                }
                                else if (cutDebut == ")" && cutValeur0 == "query_FifthSector_Co")
                                {
                                    // This pair of head and argument passes each warrior in
                                    // VarG.scanliste whose IsHealthScan is true to HScanToScan
                                    // with true.
                                    foreach (CharacterBase lw in VarG.scanliste)
                                    {
                                        if (LyokoGuerrier.GetByCharacter(lw).IsHealthScan())
                                        {
                                            cmdArg._action.HScanToScan(LyokoGuerrier.GetByCharacter(lw), true);
                                        }
                                    }
                                }
                                else if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
                                {
                                    // For a known warrior, the head chooses between two actions.
                                    // Each is refused with a thought bubble when that warrior's
                                    // matching flag, storyLock_scan or storyLock_hscan, is set.
                                    if (cutDebut == " objectifLastReached = : ")
                                    {
                                        if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).storyLock_scan)
                                        {
                                            BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.cannotScan_storyLocked,
                                                "yumi",
                                                "battleZoneTranslated");
                                            return true;
                                        }
                                        else
                                        {
                                            cmdArg._action.__BB_OBFUSCATOR_124(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), false, true);
                                        }
                                    }
                                    else if (cutDebut == ": ")
                                    {
                                        if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).storyLock_hscan)
                                        {
                                            BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.cannotHScan_storyLocked,
                                                "| ID Univ ",
                                                "---");

                                            return true;
                                        }
                                        else
                                        {
                                            cmdArg._action.__BB_OBFUSCATOR_69(LyokoGuerrier.GetByName(cutValeur0), false, false);
                                        }
                                    }
                                }
                                else
                                {
                                    // A first argument that is not a known warrior only prints a
                                    // message, and true is still returned.
                                    MSG.Aff("caught an exceptionfr message : ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.black);
                                }

                                return true;
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_17("puffin", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return true;
                            }
                        }
                    }
                    else if (cutDebut == " ")
                    {
                        // Unlike most branches, a true from OnCmd_MinMax makes this branch return
                        // true.
                        if (cmdArg._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }

                        // The virt procedure, the virtual transfer mode, a revirt and a scan are
                        // checked in that order before the value count. Only the scan case returns
                        // false.
                        if (GestionnaireProcedures.virt.IsActivated())
                        {
                            GestionnaireProcedures.virt.__BB_OBFUSCATOR_21();
                            return true;
                        }
                        else if (VarG.otherData.transferPtcModeVirtual)
                        {
                            cmdArg._action.CompositeAnomaly(AnomalyString.optimode_virt);
                            return true;
                        }
                        else if (PrgTransition.revirtInProgress) // ReVirt
                        {
                            MSG.__BB_OBFUSCATOR_90("ResolveMazeKey", OSTarget.annexe, MSGcolor.black);
                            return true;
                        }
                        else if (PrgTransition.scanInProgress)
                        {
                            MSG.__BB_OBFUSCATOR_90("SetApparence", OSTarget.frontular, MSGcolor.blue);
                            return false;
                        }
                        else if (cmdValues.Length == 1)
                        {
                            // One value switches the open program to a virt tab, or opens it with
                            // UpperTabType.none and Execution(false, false). Both paths return
                            // false.
                            if (cmdArg._action.IsOpen())
                            {
                                cmdArg._action.SetUpperTabType(cmdArg._action.graph.upperTabManager
                                        .__BB_OBFUSCATOR_104(UpperTabType.virt, "é", true), true);
                            }
                            else
                            {
                                cmdArg._action.__BB_OBFUSCATOR_101(UpperTabType.none, "");
                                cmdArg._action.Execution(false, false);
                            }

                            return false;
                        }
                        else if (cmdValues.Length == 6)
                        {
                            // Six values need IsOpen(true). Otherwise the transition procedure's
                            // not-initialised message is shown, and false is returned either way.
                            if (cmdArg._action.IsOpen(true))
                            {
                                if (cutValeur0 == "jérémie")
                                {
                                    // This name selects the virt submenu tab and then calls the
                                    // program's method with false, instead of looking up a
                                    // warrior.
                                    cmdArg._action.SetUpperTabType(cmdArg._action.graph.upperTabManager.__BB_OBFUSCATOR_85(UpperTabType.virt, "file_", false), false); // UPPER TAB VIRT.VIRT SUBMENU
                                    cmdArg._action.__BB_OBFUSCATOR_116(false);
                                }
                                else
                                {
                                    LyokoGuerrier virtLw = LyokoGuerrier.GetByName(cutValeur0);

                                    // The null test leads the condition, and && stops at the first
                                    // false, so isKnownFromSC and IsGameAvailable are read only
                                    // for a found warrior.
                                    if (virtLw != null && virtLw.isKnownFromSC && virtLw.IsGameAvailable())
                                    {
                                        // The checks run in order: already in revirtliste, Aelita
                                        // without DNA, nonzero adnState while IsFront holds, and
                                        // not yet in devirtliste. Only the last one changes state,
                                        // and only the first one returns true early.
                                        if (VarG.revirtliste.Contains(virtLw.character))
                                        {
                                            PrgAnomaly.__BB_OBFUSCATOR_4(AnomalyString.virt_alreadyRevirt, RealWorld.Pupitre.GetClosestOs());
                                            return true;
                                        }
                                        else if (virtLw == VarG.aelita &&
                                                 LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA &&
                                                 ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.frontular).graph.selectedType != CdContentType.materAelita)
                                        {
                                            PrgAnomaly.ExecuteComposite(AnomalyString.aelita_noDNA, RealWorld.Pupitre.__BB_OBFUSCATOR_22());
                                            if (VarG.aelita.IsFront())
                                            {
                                                ReadmeOverlay.TryShowTuto(ReadmeCat.aelita, null);
                                            }
                                        }
                                        else if ((int)virtLw.dnaProtocols.adnState != 0 && virtLw.IsFront())
                                        {
                                            PrgAnomaly.__BB_OBFUSCATOR_9(VarG.twoPointsIndispo + virtLw.nomTraduit +
                                                "exe" +
                                                MSG.GetWord("track name found "), "",
                                                OSTarget.annexe);
                                        }
                                        else if (!VarG.devirtliste.Contains(virtLw.character))
                                        {
                                            virtLw.SetInDevirt(true, DevirtOriginType.NONE, DevirtForceType.LOST);
                                        }
                                    }
                                    else
                                    {
                                        MSG.__BB_OBFUSCATOR_59("dLight_nightRain", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    }
                                }
                            }
                            else
                            {
                                GestionnaireProcedures.transition.Msg_pas_init();
                            }

                            return false;
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_59("aelita", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                        }
                    }
                    else if (cutDebut == "100%" || cutDebut == "REBOOT/ CloseDo = ")
                    {
                        // As under the blank head, a true from OnCmd_MinMax returns true here.
                        if (cmdArg._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }

                        if (GestionnaireProcedures.virt.IsActivated())
                        {
                            GestionnaireProcedures.virt.__BB_OBFUSCATOR_11();
                            return true;
                        }
                        else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                        {
                            MSG.__BB_OBFUSCATOR_90("Cutscene // cannot find manholePark", OSTarget.annexe, MSGcolor.red);
                            return true;
                        }
                        else if (PrgTransition.revirtInProgress) // retour de devirt
                        {
                            MSG.__BB_OBFUSCATOR_18("XRDeviceModel", OSTarget.annexe, MSGcolor.cyan);
                            return true;
                        }
                        else if (cmdValues.Length == 1)
                        {
                            // One value with IsOpen(true) selects the sector tab and calls the
                            // program's method. Otherwise a tab setting is passed before
                            // Execution(true, true).
                            if (cmdArg._action.IsOpen(true))
                            {
                                cmdArg._action.SetUpperTabType(cmdArg._action.graph.upperTabManager.__BB_OBFUSCATOR_121(UpperTabType.sectors, "<size=120%>- ", false), false); // UPPER TAB SECTOR
                                cmdArg._action.__BB_OBFUSCATOR_94();
                            }
                            else
                            {
                                cmdArg._action.__BB_OBFUSCATOR_40(UpperTabType.none, "xana fully disabled");
                                cmdArg._action.Execution(true, true);
                            }

                            return false;
                        }
                        else if (cmdValues.Length == 0)
                        {
                            // With zero values, the frontrevirt procedure must be active and the
                            // program open. Only then does the first argument pick the action.
                            if (!GestionnaireProcedures.frontrevirt.IsActivated())
                            {
                                GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_23();
                                return false;
                            }
                            else if (!cmdArg._action.IsOpen())
                            {
                                GestionnaireProcedures.transition.Msg_pas_init();
                                return true;
                            }
                            else if (cutValeur0 == "</color>\n")
                            {
                                // The revirt starts only when the revirt list holds at least one
                                // character. Otherwise a message is shown.
                                if (VarG.revirtliste.Count > 0)
                                {
                                    cmdArg._action.SetUpperTabType(cmdArg._action.graph.upperTabManager.__BB_OBFUSCATOR_55(UpperTabType.frontrevirt,
                                        "Start SkidGarageAttack", false), false);
                                    cmdArg._action.ReVirtualiser();
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_17("Shaders/Dissolve/SpriteColorDissolveBorderTextureHardMix", RealWorld.Pupitre.GetCurrentlyUsedOS(),
                                        MSGcolor.blue);
                                }
                            }
                            else if (cutValeur0 == "gardien")
                            {
                                cmdArg._action.__BB_OBFUSCATOR_64();
                            }
                            else
                            {
                                // Any other first argument first selects a virt tab, then is read
                                // as a warrior name that may give null.
                                cmdArg._action.__BB_OBFUSCATOR_77(cmdArg._action.graph.upperTabManager.__BB_OBFUSCATOR_81(UpperTabType.virt, "visible", true), true);
                                LyokoGuerrier simLW = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);

                                if (simLW != null && simLW.isKnownFromSC && simLW.IsGameAvailable())
                                {
                                    // A warrior that is not at IsFront gets the revirt_frontier
                                    // anomaly and false. One already in devirtliste gets
                                    // revirt_devirt and true.
                                    if (!simLW.IsFront())
                                    {
                                        PrgAnomaly.__BB_OBFUSCATOR_41(AnomalyString.revirt_frontier, RealWorld.Pupitre.GetClosestOs());
                                        return false;
                                    }
                                    else if (VarG.devirtliste.Contains(simLW.character))
                                    {
                                        PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString.revirt_devirt, RealWorld.Pupitre.GetClosestOs());
                                        return true;
                                    }
                                    else if (simLW.frontiereProfil.__BB_OBFUSCATOR_21())
                                    {
                                        // The Contains test keeps revirtliste free of duplicates.
                                        // The sound, the two scan-card updates and the backdrop
                                        // call run only when a warrior is newly added, so
                                        // repeating the name changes nothing.
                                        if (!VarG.revirtliste.Contains(simLW.character))
                                        {
                                            VarG.revirtliste.Add(simLW.character);
                                            cmdArg._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                            PrgCarteScann.__BB_OBFUSCATOR_35(CarteScannType.none, 1).__BB_OBFUSCATOR_111(LyokoGuerrier.GetByName(simLW.character.ToString()));
                                            PrgCarteScann.__BB_OBFUSCATOR_35(CarteScannType.trans, 1).__BB_OBFUSCATOR_16();
                                            ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.__BB_OBFUSCATOR_25();
                                        }
                                    }
                                    else
                                    {
                                        // A warrior at IsFront whose frontiereProfil check fails
                                        // gets the transfer_impossible anomaly on the annexe OS.
                                        PrgAnomaly.__BB_OBFUSCATOR_36(AnomalyString.transfer_impossible, OSTarget.annexe);
                                    }
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_59("whip-poor-will", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                }
                            }

                            return false;
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_17("lgPerdu", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                            return true;
                        }
                    }
                    else if (cutDebut == "annexeCarteClose" || cutDebut == "TryAddNotif ")
                    {
                        // Revirt, virt and scan in progress are tested in that order, and they
                        // return false, true and false respectively.
                        if (PrgTransition.revirtInProgress)
                        {
                            MSG.__BB_OBFUSCATOR_90("DisableFreezeTime_Complete", OSTarget.frontular, MSGcolor.white);
                            return false;
                        }
                        else if (PrgTransition.virtInProgress)
                        {
                            MSG.__BB_OBFUSCATOR_18("skidbladnir", OSTarget.frontular, MSGcolor.yellow);
                            return true;
                        }
                        else if (PrgTransition.scanInProgress)
                        {
                            MSG.__BB_OBFUSCATOR_18("_EmissionColor", OSTarget.annexe, MSGcolor.magenta);
                            return false;
                        }
                        else if (cmdValues.Length == 4)
                        {
                            if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                            {
                                // The DNA protocol call runs only for a virtualised,
                                // game-available warrior whose controle is not
                                // XanaControlStatus.guerrier. Otherwise the program prints that
                                // warrior's translated name, with its first letter uppercased,
                                // into a translated word.
                                if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).IsVirt() && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).IsGameAvailable()
                                    && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.guerrier)
                                {
                                    LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.__BB_OBFUSCATOR_25();
                                }
                                else
                                {
                                    cmdArg._action.AffMultiple(MSG.GetWord("DirectVirt_FromTeamPositionValue for ").Replace("jérémie", LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.yellow);
                                }
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_59(")", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }

                            return false;
                        }
                        else
                        {
                            // Any count other than four prints a message and returns true.
                            MSG.Aff("TALDALOR DO REGAIN PV", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return true;
                        }
                    }
                    else if (cutDebut == "flameback" || cutDebut == "kadic")
                    {
                        // Revirt, virt and scan in progress block this head in that order. The
                        // revirt case returns true and the other two return false.
                        if (PrgTransition.revirtInProgress)
                        {
                            MSG.AffSentence("\\n", OSTarget.annexe, MSGcolor.green);
                            return true;
                        }
                        else if (PrgTransition.virtInProgress)
                        {
                            MSG.__BB_OBFUSCATOR_18("JumpingDownRoot", OSTarget.frontular, MSGcolor.yellow);
                            return false;
                        }
                        else if (PrgTransition.scanInProgress)
                        {
                            MSG.__BB_OBFUSCATOR_18("blockNumTooLow", OSTarget.frontular, MSGcolor.red);
                            return false;
                        }
                        else if (cmdValues.Length == 4)
                        {
                            // A known warrior is passed, with false, to the warrior memory program
                            // of the frontular OS. Other names get a message, and both cases
                            // return false.
                            if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
                            {
                                ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.frontular)
                                    .__BB_OBFUSCATOR_5(LyokoGuerrier.GetByName(cutValeur0), false);
                            }
                            else
                            {
                                MSG.Aff("wrong canvasScaler type for learningCanvas ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }

                            return false;
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_17("TranslationMapZoomIn", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return true;
                        }
                    }
                }

                // Reached only when the head matched none of the branches in the final else chain,
                // since each of those branches returns on every path.
                return false;
            }
        }
    }
}
