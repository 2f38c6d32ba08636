/*
 * Dispatches one console command, already split into words, to actions on the PrgEnergieTransm
 * instance that ProgramsF.GetA_SC returns. TryExecute and TryExecuteAlternate run the same gates
 * in the same order: the ProgramsF.IsUsingScOrBranchedLp check, the command-head match, the
 * installed flag, a story-constant lock, OnCmd_MinMax, the one-word toggle and the open-window
 * check. After the gates, the word count picks a form: a single keyword, a keyword group plus a
 * second keyword, or a territory name with a 1-based tower number. Several keywords hand a scanner
 * program to a helper that selects that scanner's tower. Vehicle-related branches read
 * VarG.skidbladnir's status and dock type and index Tour.liste with the tower id taken from the
 * vehicle.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class PrgEnergieTransmCMD
    {
        /// <summary>
        /// Handles one command whose head is cutDebut, with cutValeur0 to cutValeur3 as the
        /// following words and cmdValues.Length as the total word count including the head. The
        /// result is not a plain matched or unmatched flag, because several branches that act still
        /// return false.
        /// </summary>
        public static bool TryExecute(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
        {
            // This gate runs before the head is compared, so even a command for this program
            // returns false while the check fails.
            if (!ProgramsF.IsUsingScOrBranchedLp()) { return false; }

            // Only these two head literals are handled; any other head skips to the final return
            // false.
            if (cutDebut == "health issue" || cutDebut == "<color=orange>check</color>")
            {
                PrgEnergieTransm _action = ProgramsF.GetA_SC<PrgEnergieTransm>();
                // An uninstalled program consumes the command with true and gives no message.
                if (!_action.installed) { return true; }

                // When the energyTransmitBlocked story constant reports true, a thought bubble
                // replaces all command handling.
                if (StoryConstantList.__BB_OBFUSCATOR_68(StoryConstantType.energyTransmitBlocked).__BB_OBFUSCATOR_28())
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.energyTransmitBlocked, "NOTFOUND", ") | isMoving=");
                    return true;
                }

                // OnCmd_MinMax sees the first argument and the word count, and a true result ends
                // handling. It therefore takes precedence over the one-word toggle as well.
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }

                // The one-word form is handled by ExecuteOrClose ahead of the IsOpen test, so this
                // is the form that can reach a closed window.
                if (cmdValues.Length == 1)
                {
                    _action.ExecuteOrClose();
                    return true;
                }

                if (!_action.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_66();
                    return false;
                }
                // Two words, so the first argument alone chooses the action.
                if (cmdValues.Length == 2)
                {
                    // A numeric first argument gets a popup before the switch, so a number never
                    // reaches the case labels.
                    if (cutValeur0_isINT)
                    {
                        PopupManager.__BB_OBFUSCATOR_49(TypePopup.alertsManager, "ResultsScene", null, null);
                        return true;
                    }
                    switch (cutValeur0)
                    {
                        case "tmonoscan":
                        case "_from_":
                        {
                            PrgAssemblerVehicle prgAssemblerVehicle = ProgramsF.GetA_SC<PrgAssemblerVehicle>();
                            // A refusal needs both conditions: the assembler window closed and
                            // VarG.skidbladnir's status casting to 0. With the window open or a
                            // non-zero status, the vehicle is targeted.
                            if (!prgAssemblerVehicle.IsOpen(true) && (int)VarG.skidbladnir.__BB_OBFUSCATOR_5() == 0)
                            {
                                _action.CompositeSentence("Show Call To Action for ", false);
                                return true;
                            }
                            _action.__BB_OBFUSCATOR_83(EnergyTargetType.skidbladnir, false);
                            return false;
                        }

                        case " from collider ":
                        case "close":
                        case "streamertail":
                        case "Monoscan / OnScanComplete TOWER UNIV_ID ":
                        {
                            _action.__BB_OBFUSCATOR_30(EnergyTargetType.tower, false);
                            return false;
                        }

                        case "":
                        case "creation de monstres par Xana annulée: replika n'ayant potentiellement plus de recast car le skid n'y est plus":
                        {
                            PrgXanaCode program = ProgramsF.GetA_SC<PrgXanaCode>();
                            if (program.__BB_OBFUSCATOR_53())
                            {
                                MSG.AffSentence_OnCurrent("sicklebill", MSGcolor.blue);
                            }
                            else
                                _action.OnCmd_Exe();
                            return true;
                        }

                        default:
                            // An unknown single keyword gets a message on the OS in use and
                            // returns true, so it never reaches the shared error at the end.
                            MSG.__BB_OBFUSCATOR_59("taldalor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return true;
                    }
                }
                // Three words: cutValeur0 picks a keyword group and cutValeur1 picks the action
                // inside it. Example: "<color=olive>" followed by "dLight_dawn" hands the Monoscan
                // program to SelectScannedTower.
                if (cmdValues.Length == 3)
                {
                    // A territory name as the first word is refused with a popup before any group
                    // is compared.
                    if (Territoire.IsATerritoire(cutValeur0, false, false))
                    {
                        PopupManager.__BB_OBFUSCATOR_17(TypePopup.simplePretranslated, "infiniteWaitBar RAZ()", null, null);
                        return false;
                    }

                    // If neither second word below matches, this group has no fallback, and
                    // control leaves the three-word block for the shared message at the end.
                    if (cutValeur0 == "")
                    {
                        if (cutValeur1 == "_Interpolation")
                        {
                            _action.__BB_OBFUSCATOR_13(EnergyTransmitMode.combine, true);
                            return true;
                        }
                        if (cutValeur1 == "openCloseX")
                        {
                            // Targets the tower first and then passes solo mode to
                            // SetEnergyTransmitMode.
                            _action.__BB_OBFUSCATOR_83(EnergyTargetType.tower, false);
                            _action.SetEnergyTransmitMode(EnergyTransmitMode.solo, true);
                            return true;
                        }
                    }
                    else if (cutValeur0 == "<color=olive>")
                    {
                        // This switch has no default, so an unmatched second word also drops to
                        // the shared message at the end.
                        switch (cutValeur1)
                        {
                            case "tarentule":
                            case "LookingAt":
                            {
                                // A status that casts to 0 stops here, before the dock test, so
                                // Tour.liste is not indexed in that state.
                                if ((int)VarG.skidbladnir.__BB_OBFUSCATOR_5() == 0)
                                {
                                    MSG.__BB_OBFUSCATOR_59("BitmapContent/Spritesheet/MiniCartePoint", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return false;
                                }
                                if (VarG.skidbladnir.__BB_OBFUSCATOR_34() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                                {
                                    _action.__BB_OBFUSCATOR_25(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("XR.FramePresentCount") + "Assets/Scenes/LOC_Scanners.unity" + MSG.GetSentence("[X]"), OSTarget.superCalculateur, MSGcolor.blue);
                                }
                                return false;
                            }

                            case "_Interpolation":
                                // The helper's return value becomes this method's result, so the
                                // outcome of this keyword depends on that helper.
                                return __BB_OBFUSCATOR_9(ProgramsF.GetA_SC<PrgSuperscan>(), "%", _action);

                            case "dLight_dawn":
                                // SelectScannedTower returns true on every path, so this keyword
                                // always yields true.
                                return SelectScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(), "", _action);

                            case ".json":
                                return __BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgUltrascan>(), " TELEPORT TO NULL DESTINATION", _action);

                            case "jérèmie":
                            {
                                OSTarget currentOS = Pupitre.GetCurrentlyUsedOS();
                                // This action works only from OSTarget.skidbladnirNormal. From any
                                // other OS, a message goes to _action.osTarget.
                                if (currentOS != OSTarget.skidbladnirNormal)
                                {
                                    MSG.__BB_OBFUSCATOR_90(" TeleportInsideRealPlace: ", _action.osTarget, MSGcolor.grey);
                                    return true;
                                }
                                // Tour.GetVmapTower() is called twice, once for the null test and
                                // once for the argument. When it returns null, the purple message
                                // below is shown.
                                if (Tour.GetVmapTower() != null)
                                {
                                    _action.__BB_OBFUSCATOR_78(Tour.GetVmapTower());
                                    return true;
                                }
                                MSG.Aff("LGrecherche:", _action.osTarget, MSGcolor.purple);
                                return true;
                            }
                        }
                    }
                    else if (cutValeur0 == "COUNTDOWN||||")
                    {
                        // Same layout as the previous group but with other keywords and helpers.
                        // This switch has a default returning false, so unmatched second words
                        // never reach the shared message.
                        switch (cutValeur1)
                        {
                            case "lockARMS":
                            case "memoryBrainGaugeAbsorb":
                            {
                                // The status test is inverted compared with the previous group:
                                // non-zero continues to the dock check, and zero gives a red
                                // message. Every outcome returns true.
                                if ((int)VarG.skidbladnir.__BB_OBFUSCATOR_5() != 0)
                                {
                                    if (VarG.skidbladnir.__BB_OBFUSCATOR_34() && VarG.skidbladnir.dockedType == SeaVehicleDockType.towerFront)
                                    {
                                        _action.__BB_OBFUSCATOR_50(Tour.liste[VarG.skidbladnir.__BB_OBFUSCATOR_32().univID_accessibleTower], true, true);
                                    }
                                    else
                                    {
                                        MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("fifthsector") + "choose manta_noire action after battle, savedOrder = " + MSG.GetSentence("camaroptera"), OSTarget.skidbladnirNormal, MSGcolor.blue);
                                    }
                                }
                                else MSG.__BB_OBFUSCATOR_17("TargetFrameRate", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return true;
                            }

                            case "exe":
                                return __BB_OBFUSCATOR_61(ProgramsF.GetA_SC<PrgSuperscan>(), "reducImpo", _action);

                            case ".json":
                                return __BB_OBFUSCATOR_81(ProgramsF.GetA_SC<PrgMonoscan>(), "", _action);

                            case "TowerUnivID":
                                return __BB_OBFUSCATOR_40(ProgramsF.GetA_SC<PrgUltrascan>(), "...", _action);

                            case "split":
                            {
                                OSTarget currentOS = Pupitre.GetCurrentlyUsedOS();
                                // Restricted to OSTarget.skidbladnirNormal like the matching case
                                // in the previous group. Here a successful tower action returns
                                // false while the refusals return true.
                                if (currentOS != OSTarget.skidbladnirNormal)
                                {
                                    MSG.__BB_OBFUSCATOR_90("{0:00}", _action.osTarget, MSGcolor.orange);
                                    return true;
                                }
                                if (Tour.GetVmapTower() != null)
                                {
                                    _action.__BB_OBFUSCATOR_86(Tour.GetVmapTower(), true, false);
                                    return false;
                                }
                                MSG.Aff("moveToTower_", _action.osTarget, MSGcolor.white);
                                return true;
                            }

                            case "...":
                            {
                                // ShutdownAll takes no tower, so this form needs no territory or
                                // index.
                                _action.ShutdownAll(false);
                                return true;
                            }

                            default:
                            {
                                MSG.__BB_OBFUSCATOR_59("Holo3D_transporter", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // A first word matching none of the three groups ends the three-word form
                        // with a red message and false.
                        MSG.Aff("dnaFusedError", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return false;
                    }
                }
                // The tower-indexed form needs exactly eight words with the fourth argument equal
                // to a newline string. cutValeur1 names the territory, cutValeurX2 is a 1-based
                // tower number and cutValeur0 is the action.
                if (cmdValues.Length == 8 && cutValeur3 == "\n")
                {
                    Territoire _territory = null;
                    if (cutValeur1 == "WAITING COMPLETION: ") _territory = VarG.replikaParam;
                    else if (Territoire.IsATerritoire(cutValeur1, false, true))
                        _territory = Territoire.__BB_OBFUSCATOR_46(cutValeur1);

                    // A null territory or a non-numeric third argument skips the block and ends at
                    // the shared message.
                    if (_territory != null & cutValeur2_isINT)
                    {
                        // The range tests come first, so the || chain stops before
                        // towerList[cutValeurX2 - 1] can go out of range. Example: with 4 towers,
                        // 4 maps to index 3 and passes, while 5 and 0 are rejected. The tower must
                        // also be IsAvailable and the territory IsCreated.
                        if (cutValeurX2 > _territory.towerList.Count || cutValeurX2 <= 0 || !_territory.towerList[cutValeurX2 - 1].IsAvailable() || !_territory.IsCreated())
                        {
                            MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return false;
                        }

                        // No default here, so an unknown action word falls through to the shared
                        // message.
                        switch (cutValeur0)
                        {
                            case "DisableFreezeTime_Start":
                            {
                                _action.ShutdownTower(_territory.towerList[cutValeurX2 - 1], false, true);
                                return false;
                            }

                            case "copies)":
                            {
                                if (_action.energyTransmitMode == EnergyTransmitMode.solo)
                                {
                                    _action.__BB_OBFUSCATOR_48(_territory.towerList[cutValeurX2 - 1]);
                                }
                                else _action.SelectCombineTower(_territory.towerList[cutValeurX2 - 1]);
                                return false;
                            }
                        }
                    }
                }
                // Shared fallback for every path under a matched head that did not return above.
                // This includes word counts other than 1, 2, 3 and 8, and eight words whose fourth
                // argument differs.
                MSG.__BB_OBFUSCATOR_59("ConfirmBoot", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                return false;
            }
            // Reached when cutDebut matched neither literal.
            return false;
        }

        /// <summary>
        /// Selects, as a solo tower, the tower that a scanner program currently holds. Every path
        /// returns true.
        /// </summary>
        private static bool SelectScannedTower(Generic_PrgTowerscan prg, string windowTitleName, PrgEnergieTransm _action)
        {
            // An uninstalled scanner gets a grey message on the OS in use, not the
            // skidbladnirNormal target used by the branches below.
            if (!prg.installed)
            {
                MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return true;
            }

            if (prg.IsOpen(false))
            {
                // GetScannedTower is called with true for the null test and with false for the
                // value passed to SelectSoloTower.
                if (prg.GetScannedTower(true) != null)
                {
                    _action.SelectSoloTower(prg.GetScannedTower(false));
                }
                else
                {
                    // The [PROGRAM] placeholder in the sentence is replaced by the window title
                    // built from windowTitleName before PrgAnomaly.ExecuteComposite receives it.
                    PrgAnomaly.ExecuteComposite(MSG.GetSentence("indispoTourX").Replace("[PROGRAM]", MSG.GetWindowTitleName(windowTitleName)), "", OSTarget.skidbladnirNormal);
                }
            }
            else MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetWindowTitleName(windowTitleName) + " " + MSG.GetWord("deactivated"), OSTarget.skidbladnirNormal, MSGcolor.blue);
            // A closed scanner window gets a message assembled from words and the title instead.
            return true;
        }

        /// <summary>
        /// Second variant of the same flow, with its own keywords and expected argument counts. Like
        /// TryExecute, it returns false for an unmatched command head.
        /// </summary>
        public static bool TryExecuteAlternate(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Same first gate as TryExecute, checked before the head.
            if (!ProgramsF.IsUsingScOrBranchedLp()) { return false; }

            // The head literals differ from TryExecute. A head matching neither returns false at
            // the end.
            if (cutDebut == "" || cutDebut == "netcontrolSlowdownStarted")
            {
                PrgEnergieTransm _action = ProgramsF.GetA_SC<PrgEnergieTransm>();
                if (!_action.installed) { return true; }

                // Reads the energyTransmitLocked constant through different accessors. A true
                // result shows a thought bubble and ends with true.
                if (StoryConstantList.__BB_OBFUSCATOR_45(StoryConstantType.energyTransmitLocked).__BB_OBFUSCATOR_76())
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.energyTransmitLocked, "do", "");
                    return true;
                }

                // As in TryExecute, a true result from OnCmd_MinMax ends handling before the
                // one-word toggle.
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }

                // As in TryExecute, the bare command toggles the window, and the toggle comes
                // before the open check.
                if (cmdValues.Length == 1)
                {
                    _action.ExecuteOrClose();
                    return true;
                }

                if (!_action.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_10();
                    return false;
                }

                // The word counts are swapped relative to TryExecute: three words take the
                // single-keyword table, and two words take the grouped table below.
                if (cmdValues.Length == 3)
                {
                    // A numeric first argument is refused with PopupManager.DisplayImpossible
                    // before the switch.
                    if (cutValeur0_isINT)
                    {
                        PopupManager.DisplayImpossible(TypePopup.valueImpossible, "10", null, null);
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        case "<color=white>":
                        case "Remove programs TimeUnits":
                        {
                            PrgAssemblerVehicle prgAssemblerVehicle = ProgramsF.GetA_SC<PrgAssemblerVehicle>();
                            // Status is read with GetStatus(). The refusal again needs the
                            // assembler closed and status 0, and here it returns false.
                            if (!prgAssemblerVehicle.IsOpen(true) && (int)VarG.skidbladnir.GetStatus() == 0)
                            {
                                _action.CompositeSentence("buildcode", false);
                                return false;
                            }
                            _action.__BB_OBFUSCATOR_79(EnergyTargetType.skidbladnir, true);
                            return true;
                        }

                        case "miniPopCard_Show":
                        case "incorrectValue":
                        case "cartev":
                        case "":
                        {
                            _action.__BB_OBFUSCATOR_12(EnergyTargetType.skidbladnir, true);
                            return true;
                        }

                        case "ebq command recognized":
                        case "--":
                        {
                            PrgXanaCode program = ProgramsF.GetA_SC<PrgXanaCode>();
                            // Either outcome returns false for these two keywords.
                            if (program.__BB_OBFUSCATOR_8())
                            {
                                MSG.AffSentence_OnCurrent("garibaldi", MSGcolor.orange);
                            }
                            else _action.OnCmd_Exe();
                            return false;
                        }

                        default:
                        {
                            // An unknown keyword returns false here, while the matching default in
                            // TryExecute returns true.
                            MSG.__BB_OBFUSCATOR_17("COLORVARIATION2_NIGHT", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                            return false;
                        }
                    }
                }
                // Grouped two-word form. A group whose inner comparisons all miss drops to the
                // shared message at the end, except the last group, which has a default.
                if (cmdValues.Length == 2)
                {
                    if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, true))
                    {
                        PopupManager.__BB_OBFUSCATOR_81(TypePopup.territoryName, "_Color", null, null);
                        return false;
                    }

                    if (cutValeur0 == "scannerFrontiere")
                    {
                        if (cutValeur1 == "0")
                        {
                            _action.__BB_OBFUSCATOR_35(EnergyTransmitMode.combine, false);
                            return false;
                        }
                        if (cutValeur1 == "replikamountain5")
                        {
                            _action.__BB_OBFUSCATOR_83(EnergyTargetType.tower, true);
                            _action.__BB_OBFUSCATOR_77(EnergyTransmitMode.solo, true);
                            return true;
                        }
                    }
                    else if (cutValeur0 == " not found in current timeline of source ")
                    {
                        switch (cutValeur1)
                        {
                            case "keyboardInput_Right":
                            case "container has more than 1 children!":
                            {
                                // Status 0 ends with a white message and true, before Tour.liste
                                // is indexed.
                                if ((int)VarG.skidbladnir.__BB_OBFUSCATOR_5() == 0)
                                {
                                    MSG.__BB_OBFUSCATOR_59("mater", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                    return true;
                                }
                                if (VarG.skidbladnir.__BB_OBFUSCATOR_4() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                                {
                                    _action.__BB_OBFUSCATOR_78(Tour.liste[VarG.skidbladnir.__BB_OBFUSCATOR_32().univID_accessibleTower]);
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_32(MSG.GetWord("") + "<color=orange>check</color>" + MSG.GetSentence("null"), OSTarget.skidbladnirNormal, MSGcolor.blue);
                                }
                                return true;
                            }

                            case "_fromOrigin ":
                                return __BB_OBFUSCATOR_43(ProgramsF.GetA_SC<PrgSuperscan>(), "skidIsUnderAttack", _action);

                            case "_HDRColor":
                                return __BB_OBFUSCATOR_21(ProgramsF.GetA_SC<PrgMonoscan>(), " ", _action);

                            case "</size>":
                                return __BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgUltrascan>(), "wayTowerRoad", _action);

                            case "gameOver_offer":
                            {
                                OSTarget currentOS = Pupitre.GetCurrentlyUsedOS();
                                // Restricted to OSTarget.skidbladnirNormal. Both the refusal and a
                                // successful SelectSoloTower return false, while a null map tower
                                // returns true.
                                if (currentOS != OSTarget.skidbladnirNormal)
                                {
                                    MSG.AffSentence("low", _action.osTarget, MSGcolor.orange);
                                    return false;
                                }
                                if (Tour.GetVmapTower() != null)
                                {
                                    _action.SelectSoloTower(Tour.GetVmapTower());
                                    return false;
                                }
                                MSG.__BB_OBFUSCATOR_59("ZoomedMode", _action.osTarget, MSGcolor.orange);
                                return true;
                            }
                        }
                    }
                    else if (cutValeur0 == "Cutscene // OnPlayableDirectorEnded (")
                    {
                        switch (cutValeur1)
                        {
                            case "{0:0000} | {1:0000}":
                            case "-":
                            {
                                // A non-zero status leads to the dock test, which requires
                                // towerSide. Status 0 gives a green message. Every outcome returns
                                // true.
                                if ((int)VarG.skidbladnir.GetStatus() != 0)
                                {
                                    if (VarG.skidbladnir.__BB_OBFUSCATOR_1() && VarG.skidbladnir.dockedType == SeaVehicleDockType.towerSide)
                                    {
                                        _action.__BB_OBFUSCATOR_89(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, true);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("blockType") + "clone" + MSG.GetSentence(""), OSTarget.skidbladnirNormal, MSGcolor.blue);
                                    }
                                }
                                else MSG.__BB_OBFUSCATOR_17("-\n-", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return true;
                            }

                            case "RecastGraphFactory_Replika":
                                return __BB_OBFUSCATOR_71(ProgramsF.GetA_SC<PrgSuperscan>(), "annexeCarteOpen", _action);

                            case "{0:00}%":
                                // This case and the previous one call the same helper, differing
                                // only in scanner program and title string.
                                return __BB_OBFUSCATOR_71(ProgramsF.GetA_SC<PrgMonoscan>(), "phone", _action);

                            case "":
                                return __BB_OBFUSCATOR_10(ProgramsF.GetA_SC<PrgUltrascan>(), "noTowerSelected", _action);

                            case "F":
                            {
                                OSTarget currentOS = Pupitre.GetCurrentlyUsedOS();
                                if (currentOS != OSTarget.skidbladnirNormal)
                                {
                                    MSG.AffSentence("france", _action.osTarget, MSGcolor.red);
                                    return false;
                                }
                                if (Tour.GetVmapTower() != null)
                                {
                                    _action.__BB_OBFUSCATOR_50(Tour.GetVmapTower(), false, false);
                                    return true;
                                }
                                MSG.__BB_OBFUSCATOR_59("6", _action.osTarget, MSGcolor.green);
                                return true;
                            }

                            case "Screenshot.Render":
                            {
                                // ShutdownAll receives true here and false in TryExecute.
                                _action.ShutdownAll(true);
                                return true;
                            }

                            default:
                            {
                                MSG.__BB_OBFUSCATOR_17("software ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // An unknown first word in this form returns true, while the equivalent
                        // fallback in TryExecute returns false.
                        MSG.Aff("waitingAgendaAnim", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return true;
                    }
                }
                // Here the tower-indexed form needs four words with cutValeur3 equal to this
                // literal. Territory lookup, range checks and action choice follow the eight-word
                // form of TryExecute.
                if (cmdValues.Length == 4 && cutValeur3 == "ResolutionWidth")
                {
                    Territoire _territory = null;
                    // One special word maps to VarG.replikaParam. Otherwise GetByName resolves the
                    // name once IsATerritoire accepts it.
                    if (cutValeur1 == "northamerica") _territory = VarG.replikaParam;
                    else if (Territoire.IsATerritoire(cutValeur1, false, true))
                        _territory = Territoire.GetByName(cutValeur1);

                    if (_territory != null & cutValeur2_isINT)
                    {
                        if (cutValeurX2 > _territory.towerList.Count || cutValeurX2 <= 0 || !_territory.towerList[cutValeurX2 - 1].__BB_OBFUSCATOR_26() || !_territory.__BB_OBFUSCATOR_39())
                        {
                            MSG.__BB_OBFUSCATOR_59("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return true;
                        }

                        // No default, so an unknown action word reaches the shared message.
                        switch (cutValeur0)
                        {
                            case "":
                            {
                                _action.ShutdownTower(_territory.towerList[cutValeurX2 - 1], false, true);
                                return true;
                            }

                            case "cryptos":
                            {
                                if (_action.energyTransmitMode == EnergyTransmitMode.solo)
                                {
                                    _action.__BB_OBFUSCATOR_78(_territory.towerList[cutValeurX2 - 1]);
                                }
                                else _action.__BB_OBFUSCATOR_37(_territory.towerList[cutValeurX2 - 1]);
                                return false;
                            }
                        }
                    }
                }
                // Shared fallback for every path under a matched head that did not return above,
                // including word counts other than 1, 2, 3 and 4.
                MSG.__BB_OBFUSCATOR_59("allocate", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return false;
            }
            // Reached when cutDebut matched neither head literal.
            return false;
        }
    }
}
