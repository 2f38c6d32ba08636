/*
 * Routes one tower console command, already split into a head word, up to three string arguments
 * and their parsed integer forms, to the transition program and to related managers. The head word
 * and the active OS are checked first. Then two global guards run: the transfer bar moving up, and
 * a story constant. After that the PrgTransition instance is fetched once into action. Each region
 * below then compares the head word and tests the progress flags on PrgTransition, whether action
 * is open, and cmdValues.Length, to choose between changing tabs, acting on a named LyokoGuerrier
 * or Territoire, or printing a message. Every path returns a bool chosen by its branch, and an
 * accepted head that matches no region ends with false.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// cmdValues is read here only for its Length, which picks the form of each command; its
        /// elements are never read in this method. Each integer value cutValeurX0 to cutValeurX3 is
        /// read only after its matching cutValeur*_isINT flag has been tested in the same
        /// condition. cutValeur3 has only its integer and flag forms. The meaning of the returned
        /// bool differs from branch to branch, so a caller must not infer success from it.
        /// </summary>
        public static bool __BB_OBFUSCATOR_12(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any OS other than TOWER returns true before any state is read or changed. So the
            // later MSG calls that pass Pupitre.GetCurrentlyUsedOS() run only while the tower OS
            // is active.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.TOWER)
            {
                return true;
            }
            // Only head words in this list get past this point; any other head returns true and
            // prints nothing. The C# != on strings compares ordinally, so the match is exact and
            // case-sensitive, and the empty string is one of the accepted heads.
            if (cutDebut != "manta" && cutDebut != "ShinySSR" && cutDebut != "CG_carteXana_" && cutDebut != "trombinoscope" && cutDebut != "waterhen" && cutDebut != "" && cutDebut != "split" && cutDebut != "_0" && cutDebut != "Physics.FetchResultsInMilliseconds" && cutDebut != "robin" && cutDebut != "potdecolle" && cutDebut != "obj_scanners_shaft" && cutDebut != "S" && cutDebut != "61" && cutDebut != "OnGroupLeaderChanged" && cutDebut != "BDD/GameOptionMenuList_DB" && cutDebut != "APPEAR " && cutDebut != "" && cutDebut != "'")
            {
                return true;
            }

            if (BarreTransfert.isMovingUp)
            {
                GestionnaireProcedures.transf.__BB_OBFUSCATOR_11();
                return false;
            }

            if (StoryConstantREF.__BB_OBFUSCATOR_38(StoryConstantType.bootAvailable).__BB_OBFUSCATOR_12())
            {
                PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString.scanTooEarly, OSTarget.TOWER);
                return false;
            }

            // action is fetched once here and then used by most regions. The obj region and the
            // Operator region still call ProgramsF.GetA_SC<PrgTransition>() again for some of
            // their steps.
            PrgTransition action = ProgramsF.GetA_SC<PrgTransition>();

            #region Others

            if (cutDebut == "obj" || cutDebut == "deleteCurrentObjectif")
            {
                // OnCmd_MinMax gets the first argument and the count before any form is matched.
                // When it returns true, the command ends here with false.
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                // The form depends only on cmdValues.Length. One value calls ExecuteOrClose. Three
                // or four values read cutValeur0 as a warrior name or a keyword. Any other count
                // ends at the return false at the end of this region.
                if (cmdValues.Length == 1)
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if (cmdValues.Length == 3 || cmdValues.Length == 4)
                {
                    if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0))
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgTransition>().__BB_OBFUSCATOR_70(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0));
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                        }
                    }
                    else if (cutValeur0 == "Should terminal" && !StoryConstantList.__BB_OBFUSCATOR_42(StoryConstantType.depVirt_dyn).__BB_OBFUSCATOR_12())
                    {
                        if (DiffVirtManager.__BB_OBFUSCATOR_31())
                        {
                            MSG.__BB_OBFUSCATOR_18("\n", OSTarget.TOWER, MSGcolor.yellow);
                            return true;
                        }
                        if (cmdValues.Length == 3)
                        {
                            DiffVirtManager.__BB_OBFUSCATOR_57();
                            return false;
                        }
                        else if (cmdValues.Length == 4)
                        {
                            if (cutValeur1 == "totalSave")
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_45();
                                return false;
                            }
                            else if (cutValeur1 == "_BorderTex")
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_35();
                                return false;
                            }
                            else if (cutValeur1_isINT)
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_21(cutValeurX1);
                                return false;
                            }
                            else if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).isKnownFromSC)
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_50(LyokoGuerrier.GetByName(cutValeur1));
                                return false;
                            }
                        }
                        MSG.__BB_OBFUSCATOR_17("_LoaderPos", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return true;
                    }
                }
                return false;
            }

            if (cutDebut == "ResolutionRefreshRate" && !StoryConstantList.__BB_OBFUSCATOR_11(StoryConstantType.missionSystemLocked).__BB_OBFUSCATOR_28())
            {
                if (cmdValues.Length == 0)
                {
                    DiffVirtManager.__BB_OBFUSCATOR_29();
                    return false;
                }
                else if (cmdValues.Length == 7)
                {
                    // Only a count of seven reaches these checks on cutValeur0. The stop keyword,
                    // the install keyword and the warrior case return false, and the integer case
                    // returns true. A value that matches none of them gets the orange message and
                    // true.
                    if (cutValeur0 == "adrift")
                    {
                        DiffVirtManager.OnCmd_Stop();
                        return false;
                    }
                    else if (cutValeur0 == "install")
                    {
                        DiffVirtManager.OnCmd_Exe();
                        return false;
                    }
                    else if (cutValeur0_isINT)
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_21(cutValeurX0);
                        return true;
                    }
                    else if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
                    {
                        DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur0));
                        return false;
                    }
                }
                MSG.__BB_OBFUSCATOR_59(")- fallback to driver instead", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                return true;
            }

            if (DiffVirtManager.__BB_OBFUSCATOR_32())
            {
                MSG.AffSentence("clonageLoadTarget", OSTarget.PC, MSGcolor.cyan);
                return false;
            }
            #endregion

            #region SKID
            if (cutDebut == "navskidS")
            {
                // scanInProgress is tested before revirtInProgress. Both block the head with
                // false: the scan case prints on TOWER and the revirtInProgress case prints on the
                // PC.
                if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("LOAD INTRO VIDEO SCENE", OSTarget.TOWER, MSGcolor.green);
                    return false;
                }
                else
                {
                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.__BB_OBFUSCATOR_90("president", OSTarget.PC, MSGcolor.brown);
                        return false;
                    }

                    if (cmdValues.Length == 1)
                    {
                        if (action.IsOpen(false))
                        {
                            action.__BB_OBFUSCATOR_77(action.graph.upperTabManager.__BB_OBFUSCATOR_104(UpperTabType.registers, "es", true), false);
                        }
                        else
                        {
                            action.__BB_OBFUSCATOR_113(UpperTabType.diffvirt, " )");
                            action.Execution(true, true);
                        }
                        return true;
                    }
                    else if (!action.IsOpen(true))
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_23();
                        return false;
                    }

                    // With two values, OnCmd_MinMax gets first look again. After that, one fixed
                    // word maps to OnCmd_Stop and the empty string maps to OnCmd_Exe, each
                    // returning false. Any other word falls through to the checks below.
                    if (cmdValues.Length == 2)
                    {
                        if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case " - ":
                                action.OnCmd_Stop();
                                return false;
                            case "":
                                action.OnCmd_Exe();
                                return false;
                        }
                    }

                    // With exactly five values, cutValeur1 picks a target. The tests run in this
                    // order: a name matching VarG.carthage, accepted only once carthageDiscovered
                    // is set, gives the fixed point 103, 1240, 1319; one keyword that needs the
                    // skidbladnir to pass IsMater and IsInConnectedReplika gives 1385, 1105, 1843;
                    // then warrior names; then the skidbladnir keywords; then the tower keyword;
                    // then the three scanner keywords.
                    if (cutValeur0 == "parent not active (yet awake) for notif panel!" && cutValeur1 != " is outside the bounds of block CodeContent - total lines (")
                    {
                        if (cmdValues.Length == 5)
                        {
                            if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
                            {
                                action.SetVirtCRD_secteurXYZ(cutValeur1, 103, 1240, 1319, true);
                                return false;
                            }
                            else if (cutValeur1 == "Sequences/DynamicTalkSequence" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsInConnectedReplika())
                            {
                                action.SetVirtCRD_secteurXYZ(cutValeur1, 1385, 1105, 1843, true);
                                return true;
                            }
                            else if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).isKnownFromSC)
                            {
                                // A known warrior that IsVirt and is also
                                // VarG.gardienFonction.capturedLw gets an anomaly on TOWER instead
                                // of a target. Any other warrior is targeted by name through
                                // SetVirtCRD_lyokoguerrier. Neither path returns here, so both end
                                // at the true at the end of this region.
                                if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1))
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_9(MSG.GetWord("") + "" + MSG.__BB_OBFUSCATOR_11("#"), "noTime", OSTarget.TOWER);
                                }
                                else
                                {
                                    action.SetVirtCRD_lyokoguerrier(cutValeur1);
                                }
                            }
                            else if (cutValeur1 == "" || cutValeur1 == "{0:P}" || cutValeur1 == "noDataToRetrieve" || cutValeur1 == "failedOperation")
                            {
                                // When the skidbladnir fails IsMater, these four keywords print a
                                // PC message and return false. In that message the skidbladnir's
                                // translated name replaces the [X] placeholder.
                                if (!VarG.skidbladnir.IsMater())
                                {
                                    MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("Physics.Processing") + "..." + MSG.__BB_OBFUSCATOR_64("reset").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.PC, MSGcolor.blue);
                                    return false;
                                }
                                else if (cutValeur1 == " |" || cutValeur1 == "_PcVariantPrefab")
                                {
                                    action.__BB_OBFUSCATOR_108();
                                    return true;
                                }
                                else if (cutValeur1 == "bateleur" || cutValeur1 == "controlRight")
                                {
                                    if (VarG.skidbladnir.IsDockedToTower())
                                    {
                                        Tour tour = Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
                                        action.SetVirtCRD_secteurTour(tour.GetTerritoire().GetNom(), tour.GetDisplayableID_perSector(), false);
                                    }
                                    else
                                    {
                                        MSG.__BB_OBFUSCATOR_32(MSG.GetWord("frolion") + "" + MSG.__BB_OBFUSCATOR_64("dynamic").Replace(" | ", VarG.skidbladnir.GetTranslatedName()), OSTarget.TOWER, MSGcolor.blue);
                                    }
                                    return true;
                                }
                            }
                            else if (cutValeur1 == ")" && cmdValues.Length == 5)
                            {
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.TOWER)
                                {
                                    MSG.__BB_OBFUSCATOR_18("infront", action.osTarget, MSGcolor.blue);
                                }
                                else
                                {
                                    if (Tour.GetVmapTower() != null)
                                    {
                                        action.SetVirtCRD_secteurTour(((LyokoElement)Tour.GetVmapTower()).__BB_OBFUSCATOR_78().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
                                    }
                                    else
                                    {
                                        MSG.__BB_OBFUSCATOR_59("towerAnim_outIdle", action.osTarget, MSGcolor.orange);
                                    }
                                }
                                return true;
                            }
                            else if (cutValeur1 == "hyperscanLaunch" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            {
                                // Each of the three scanner keywords needs five values and the
                                // installed flag of its own scan program. It passes action by ref
                                // to its helper, and the helper's result becomes this method's
                                // return value.
                                return __BB_OBFUSCATOR_32(ProgramsF.GetA_SC<PrgSuperscan>(), "SittingChair", ref action);
                            }
                            else if (cutValeur1 == "calculRouteNeedHub" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            {
                                return __BB_OBFUSCATOR_10(ProgramsF.GetA_SC<PrgMonoscan>(), "Assets/Scenes/Dam.unity", ref action);
                            }
                            else if (cutValeur1 == "'" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            {
                                return __BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgUltrascan>(), "carteScan onEndDevirt", ref action);
                            }
                            else
                            {
                                // Any other five-value target prints a yellow message and returns
                                // false.
                                MSG.Aff(" PROGRAM\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return false;
                            }
                        }
                        else if (cutValeur2 != "[TOKEN]" && Territoire.__BB_OBFUSCATOR_18(cutValeur1, true, true) && cmdValues.Length <= 3)
                        {
                            // A single value only prints a yellow message. A territory that fails
                            // CanBeTargetedForVirt prints a red TOWER message. Both return true.
                            if (cmdValues.Length == 1)
                            {
                                MSG.__BB_OBFUSCATOR_17("demater", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return true;
                            }
                            else if (!Territoire.__BB_OBFUSCATOR_46(cutValeur1).CanBeTargetedForVirt())
                            {
                                MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("ANSWER_") + "Target vsync : " + MSG.__BB_OBFUSCATOR_43(" ("), OSTarget.TOWER, MSGcolor.red);
                                return true;
                            }
                            else
                            {
                                if (cmdValues.Length == 1 & cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 107)
                                {
                                    Debug.Log("Base Layer");
                                    action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
                                }
                                else if (cmdValues.Length == 3 & cutValeur2_isINT & cutValeur3_isINT)
                                {
                                    Debug.Log("earthCode");
                                    // Each coordinate must lie strictly between -1000 and 1000,
                                    // and the height is fixed at 188. For example, values 4 and
                                    // -20 give the point (4, 188, -20) in the cutValeur1 sector,
                                    // while 1000 fails the check and prints the orange-dark
                                    // message.
                                    if (cutValeurX2 < 1000 && cutValeurX2 > -1000 && cutValeurX3 < 1000 && cutValeurX3 > -1000)
                                    {
                                        action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 188, cutValeurX3, true);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.GetWord("UnityUserReportingPlatform.Post: {0} {1}") + "openIdle" + MSG.__BB_OBFUSCATOR_43("IN DESTRUCTION"), OSTarget.TOWER, MSGcolor.orangeDark);
                                    }
                                }
                                else
                                {
                                    // Any other shape prints a yellow message and returns false.
                                    // This is the only exit of the territory form that does not
                                    // reach the true at the end of the region.
                                    MSG.Aff("OnItemSelect: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return false;
                                }

                            }
                        }
                    }
                    else if (Territoire.IsATerritoire(cutValeur0, true, true))
                    {
                        // This branch runs only when the test on the first argument above fails. A
                        // cutValeur0 that is a territory then opens the sectorTargetInfo popup.
                        PopupManager.__BB_OBFUSCATOR_49(TypePopup.sectorTargetInfo, " | XYZloc: ", null, null);
                    }
                    else
                    {
                        MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    }
                    // Every path of this branch that did not return earlier ends here with true,
                    // including the paths that only printed a message and the five-value or
                    // territory checks that matched nothing.
                    return true;
                }
            }
            #endregion

            #region SOSSST
            if (cutDebut == "AP_PV_AnimBitmap_33" || cutDebut == "-------------------------------All Actions are loaded-------------------------------" || cutDebut == "garageskid" || cutDebut == "")
            {
                // The empty string is one of the heads of this region. After OnCmd_MinMax,
                // revirtInProgress blocks with true and then virtInProgress blocks with false, in
                // that order.
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }

                if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("laptopSpawnPos is NULL", OSTarget.TOWER, MSGcolor.orangeDark);
                    return true;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("currentBattleGuide is null", OSTarget.TOWER, MSGcolor.blue);
                    return false;
                }

                if (cmdValues.Length == 1)
                {
                    if (action.IsOpen(true))
                    {
                        action.__BB_OBFUSCATOR_77(action.graph.upperTabManager.__BB_OBFUSCATOR_81(UpperTabType.none, "", false), true);
                    }
                    else
                    {
                        action.SetForceTransTab_OnOpening(UpperTabType.devirt, "UNKNOWN DATA");
                        action.Execution(true, true);
                    }
                    return false;
                }

                else if (cmdValues.Length == 3)
                {
                    if (action.graph.upperTabManager.__BB_OBFUSCATOR_107() != UpperTabType.sectors)
                    {
                        GestionnaireProcedures.__BB_OBFUSCATOR_75();
                        return true;
                    }

                    if (Territoire.IsATerritoire(cutValeur0, true, false))
                    {
                        if (Territoire.__BB_OBFUSCATOR_46(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("TryFollow ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return false;
                        }
                        if (action.IsOpen(false))
                        {
                            if (Territoire.GetByName(cutValeur0).IsCreated())
                            {
                                action.__BB_OBFUSCATOR_127(Territoire.__BB_OBFUSCATOR_46(cutValeur0));
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_32(MSG.GetWord("/100 \nAUDIO - SFX/Realworld Value: ") + "</color>" + MSG.__BB_OBFUSCATOR_43(" - "), OSTarget.TOWER, MSGcolor.blue);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.__BB_OBFUSCATOR_16();
                        }
                    }
                    else
                    {
                        MSG.Aff("SET Territoire to NULL whereas previously equal to ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.brown);
                    }
                    return false;
                }
                // Counts other than one and three print an orange-dark message and return true.
                MSG.Aff("hyperscan", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orangeDark);
                return true;

            }
            #endregion
            #region MON
            if (cutDebut == "$" || cutDebut == " to TARGET")
            {
                // After OnCmd_MinMax, several blocking states are tested in order:
                // transferPtcModeVirtual, an active virt procedure, revirtInProgress, an active
                // frontrevirt procedure, and any warrior in devirt. The first state that holds
                // sets the message and the result: true for the first three, false for the last
                // two.
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                if (cutDebut == "cannot find texture for " && VarG.gameMode != GameMode.TITLESCREEN)
                {
                    PopupManager.__BB_OBFUSCATOR_109(TypePopup.passwordRestricted, null, null);
                    return true;
                }
                else if (VarG.otherData.transferPtcModeVirtual)
                {
                    action.CompositeAnomaly(AnomalyString.reboot_outsideTour);
                    return true;
                }
                else if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("indispoVersion", OSTarget.PC, MSGcolor.grey);
                    return true;
                }
                else if (GestionnaireProcedures.frontrevirt.IsActivated())
                {
                    GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_21();
                    return false;
                }
                else if (LyokoGuerrierUtils.IsThereInDevirt())
                {
                    MSG.Aff_OnCurrent("monsterAppearPoints NOT FOUND - CALL IMMU! - ID: ", MSGcolor.brown);
                    return false;
                }
                else if (cmdValues.Length == 1)
                {
                    // With one value, tab index 1 of upperTabManager.tabs is used. It is set
                    // directly when the program is open; when it is closed, it is forced through
                    // graph.SetForceTransTabOpen before Execution(false, true). tabs must hold at
                    // least two entries, or the index throws.
                    if (action.IsOpen(false))
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.tabs[1], true);
                    }
                    else
                    {
                        action.graph.SetForceTransTabOpen(action.graph.upperTabManager.tabs[1]);
                        action.Execution(false, true);
                    }
                    return true;
                }
                else if (cmdValues.Length == 2)
                {
                    if (!action.IsOpen(false))
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_23();
                    }
                    else if (cutDebut == "AlmostEndCountdown not yet supported for this type of item" && cutValeur0 == "multiple target instances found for ")
                    {
                        foreach (CharacterBase cb in VarG.scanliste)
                        {
                            if (LyokoGuerrier.GetByCharacter(cb).IsHealthScan())
                            { action.__BB_OBFUSCATOR_117(LyokoGuerrier.GetByCharacter(cb), false); }
                        }
                    }
                    else if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
                    {
                        if (cutDebut == "accessibility")
                        {
                            if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).storyLock_scan)
                            {
                                BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.returnTabWarning, "INCOMPATIBLE WITH SELECTED OS \n", "en");
                                return false;
                            }
                            else
                            {
                                action.__BB_OBFUSCATOR_69(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0), false, false);
                            }
                        }
                        else if (cutDebut == "miniPopCard_ScrollItemIn")
                        {
                            if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).storyLock_hscan)
                            {
                                BubbleThoughtManager.Call(BubbleT.hscanIncompatible, "<mspace=.65em>{0:0000}</mspace>", "RemoveTimeUnits ");
                                return true;
                            }
                            else
                            {
                                action.__BB_OBFUSCATOR_124(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), true, true);
                            }
                        }
                    }
                    else
                    {
                        MSG.Aff(" is already nested inside ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                    }
                    return false;
                }

                else
                {
                    // Counts other than one and two print a blue message and return false.
                    MSG.__BB_OBFUSCATOR_17("StringValue '", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return false;
                }
            }
            #endregion
            #region IMMU
            if (cutDebut == "[X]")
            {
                // After OnCmd_MinMax, an active virt procedure, transferPtcModeVirtual,
                // revirtInProgress and scanInProgress are tested in that order. The first one that
                // holds ends the command with true.
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                else if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.__BB_OBFUSCATOR_11();
                    return true;
                }
                else if (VarG.otherData.transferPtcModeVirtual)
                {
                    action.CompositeAnomaly(AnomalyString.tracetimeout);
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("fd_securityBoot", OSTarget.PC, MSGcolor.brown);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("0000,0000", OSTarget.TOWER, MSGcolor.orange);
                    return true;
                }
                else if (cmdValues.Length == 0)
                {
                    if (action.IsOpen(false))
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.__BB_OBFUSCATOR_127(UpperTabType.lyokowarrior, "taldalor", true), false);
                    }
                    else
                    {
                        action.__BB_OBFUSCATOR_101(UpperTabType.monitor, "gmap not opened to set gmapTabSelected from load saveData");
                        action.Execution(true, false);
                    }
                    return false;
                }

                else if (cmdValues.Length == 2)
                {
                    if (action.IsOpen(false))
                    {
                        if (cutValeur0 == "^#(.+)$")
                        {
                            action.SetUpperTabType(action.graph.upperTabManager.__BB_OBFUSCATOR_112(UpperTabType.virt, "tabAnmIdle", false), true);
                            action.Terminer_devirt(false);
                        }
                        else
                        {
                            LyokoGuerrier lw = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
                            if (lw != null && lw.isKnownFromSC && lw.IsGameAvailable())
                            {
                                if (VarG.revirtliste.Contains(lw.character))
                                {
                                    PrgAnomaly.ExecuteComposite(AnomalyString.questWasNotStartedAnomaly, Pupitre.__BB_OBFUSCATOR_22());
                                    return true;
                                }
                                else if (lw.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC).graph.selectedType != CdContentType.enhancedRttp)
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString.noDNAAnomaly, Pupitre.__BB_OBFUSCATOR_22());
                                    if (VarG.aelita.IsFront())
                                    {
                                        ReadmeOverlay.TryShowTuto(ReadmeCat.racegaze_aelita_needed, null);
                                    }
                                }
                                else if (lw.dnaProtocols.adnState != DNAState.white && lw.IsFront())
                                {
                                    PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + lw.nomTraduit + "OnModuleUpdated " + MSG.__BB_OBFUSCATOR_11("\n"), "0", OSTarget.TOWER);
                                }
                                else if (!VarG.devirtliste.Contains(lw.character))
                                {
                                    lw.__BB_OBFUSCATOR_112(true, DevirtOriginType.NONE, DevirtForceType.LOST);
                                }
                            }
                            else
                            {
                                MSG.Aff("skid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                        }
                    }
                    else
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_16();
                    }

                    // Every two-value outcome returns true, including the anomalies, the
                    // unknown-name message and the closed-program call.
                    return true;
                }
                // Counts other than zero and two print a green message and return true.
                MSG.__BB_OBFUSCATOR_17("white_1", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return true;

            }
            #endregion
            #region Operator

            if (cutDebut == "syncing" || cutDebut == "diffVirtNoRef")
            {
                // After OnCmd_MinMax, an active virt procedure returns true. Then more than one
                // entry in VarG.scanliste, or scanInProgress, returns false: one entry passes and
                // two entries block. Last, revirtInProgress returns true.
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                else if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.__BB_OBFUSCATOR_11();
                    return true;
                }
                if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90(" - Show", OSTarget.PC, MSGcolor.yellow);
                    return false;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("phoneNotOpen", OSTarget.PC, MSGcolor.orange);
                    return true;
                }
                else if (cmdValues.Length == 0)
                {
                    if (action.IsOpen(false))
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.__BB_OBFUSCATOR_85(UpperTabType.monitor, "startMissionAlone", true), true);
                        action.__BB_OBFUSCATOR_94();
                    }
                    else
                    {
                        action.__BB_OBFUSCATOR_113(UpperTabType.virt, " ");
                        action.Execution(true, true);
                    }
                    return true;
                }
                else if (cmdValues.Length == 8)
                {
                    if (!GestionnaireProcedures.frontrevirt.IsActivated())
                    {
                        GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_12();
                        return true;
                    }
                    else if (!action.IsOpen(false))
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_32();
                        return true;
                    }
                    // An empty first value leads to the form below. One fixed word calls
                    // CancelRevirt, and any other word is taken as a warrior name.
                    if (cutValeur0 == "")
                    {
                        // The launch form needs at least one entry in the revirtualization list.
                        // Otherwise only a message is shown.
                        if (VarG.revirtliste.Count > 0)
                        {
                            action.__BB_OBFUSCATOR_77(action.graph.upperTabManager.__BB_OBFUSCATOR_112(UpperTabType.monitor, "xanadesactive", true), false);
                            action.__BB_OBFUSCATOR_115();
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_17("Destroy ReplikaGuide ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        }
                    }
                    else if (cutValeur0 == "OnKnockingDoor_FadeInCompleted on ")
                    {
                        action.CancelRevirt();
                    }
                    else
                    {
                        // The monitor tab is switched before the name is checked, so an unknown
                        // name still changes the tab and then prints the blue message.
                        action.SetUpperTabType(action.graph.upperTabManager.__BB_OBFUSCATOR_104(UpperTabType.monitor, "| Camp Dominant ", true), true);

                        LyokoGuerrier lw = LyokoGuerrier.GetByName(cutValeur0);
                        // The warrior must exist, have isKnownFromSC, be IsGameAvailable and
                        // IsFront, and not be in devirtliste. Each of the last two failures raises
                        // its own anomaly and returns true.
                        if (lw != null && lw.isKnownFromSC && lw.IsGameAvailable())
                        {
                            if (!lw.IsFront())
                            {
                                PrgAnomaly.__BB_OBFUSCATOR_4(AnomalyString.frontnotInFrontier, Pupitre.__BB_OBFUSCATOR_22());
                                return true;
                            }
                            else if (VarG.devirtliste.Contains(lw.character))
                            {
                                PrgAnomaly.ExecuteComposite(AnomalyString.revirtAnomaly_alreadyInDevirt, Pupitre.__BB_OBFUSCATOR_15());
                                return true;
                            }
                            if (lw.frontiereProfil.__BB_OBFUSCATOR_37())
                            {
                                if (!VarG.revirtliste.Contains(lw.character))
                                {
                                    VarG.revirtliste.Add(lw.character);
                                    action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                    PrgCarteScann.__BB_OBFUSCATOR_45(CarteScannType.none, 1).__BB_OBFUSCATOR_111(LyokoGuerrier.__BB_OBFUSCATOR_60(lw.character.ToString()));
                                    PrgCarteScann.__BB_OBFUSCATOR_34(CarteScannType.trans, 0).__BB_OBFUSCATOR_6();
                                    ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.__BB_OBFUSCATOR_25();
                                }
                            }
                            else
                            {
                                PrgAnomaly.ExecuteComposite(AnomalyString.spiralMapConfigMissingAnomaly, OSTarget.TOWER);
                            }
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_17("Firemen", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        }


                    }
                    return true;
                }
                // Counts other than zero and eight print a blue message and return false.
                MSG.Aff("query_LW_AtLimit", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return false;
            }
            #endregion
            #region Desktop
            if (cutDebut == "executant.inBattle && !opposant.inBattle" || cutDebut == "Shaders/Ramp/SpriteColorRamp")
            {
                // The progress flags are tested in the order revirt, virt, scan. Each prints a
                // message and returns false, true and false respectively.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("macroModeX", OSTarget.TOWER, MSGcolor.yellow);
                    return false;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("erreurCoord", OSTarget.PC, MSGcolor.green);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("noreponse", OSTarget.PC, MSGcolor.green);
                    return false;
                }
                else if (cmdValues.Length == 6)
                {

                    // With six values, a known warrior that IsVirt and IsGameAvailable, and whose
                    // controle is not livingDoll, gets dnaProtocols.DoAnalyze(). Otherwise
                    // action.AffMultiple prints a message in which the analyse token is replaced
                    // by the translated name passed through UppercaseFirst. Unknown names print a
                    // brown message. Every six-value outcome returns true.
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).controle != XanaControlStatus.livingDoll)
                        {
                            LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).dnaProtocols.DoAnalyze();
                        }
                        else
                        {
                            action.AffMultiple(MSG.__BB_OBFUSCATOR_43("tower ").Replace("analyse", LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.orangeDark);
                        }
                    }
                    else
                    {
                        MSG.__BB_OBFUSCATOR_17("maxportraits PHONE reached", Pupitre.GetCurrentlyUsedOS(), MSGcolor.brown);

                    }
                    return true;
                }
                // Counts other than six print a grey message and return false.
                MSG.__BB_OBFUSCATOR_59("Ouverturesuite ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return false;
            }
            #endregion

            #region SOUTERRAIN
            if (cutDebut == "SET TRANSITION NONE" || cutDebut == "Tower UnivID")
            {
                // The flag order matches the Desktop region, but the results are true, true and
                // false for revirt, virt and scan.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("", OSTarget.TOWER, MSGcolor.brown);
                    return true;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("timeScale should be at 0 (currently=", OSTarget.PC, MSGcolor.orangeDark);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("opened", OSTarget.PC, MSGcolor.grey);
                    return false;
                }
                else if (cmdValues.Length == 8)
                {
                    if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
                    {
                        ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.PC).__BB_OBFUSCATOR_11(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), false);
                    }
                    else
                    {
                        MSG.__BB_OBFUSCATOR_59("returnKey", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    }
                    return true;
                }
                // Counts other than eight print a cyan message and return true.
                MSG.__BB_OBFUSCATOR_17(" set in ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                return true;
            }
            #endregion
            return false;
            }
        }
    }
