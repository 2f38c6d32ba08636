/*
 * Two public static handlers take a console command that has already been split into tokens and
 * route it to the energy-transmission program (PrgEnergieTransm). Two private helpers act on the
 * tower held by a tower-scan program. Each handler checks ProgramsF.IsUsingScOrBranchedLp() and a
 * prefix in cutDebut, then passes a fixed order of gates: installed, a story-constant check,
 * OnCmd_MinMax, the one-token toggle, and the open check. After the gates it branches on the token
 * count and on literal matches of cutValeur0 and cutValeur1. Each handler stores the energy
 * program in a local context's _action and passes that context by ref to the helpers, which call
 * back into the program through it.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL;

public partial class PrgEnergieTransmCMD
{
    /// <summary>
    /// Handles commands whose prefix cutDebut is empty or matches one literal; any other prefix
    /// returns false at the end without touching the program. Callers supply cmdValues plus tokens
    /// already taken from it: cutValeur0 to cutValeur3, flags for whether the first three parse as
    /// integers, and cutValeurX2 as the parsed integer of the third. Paths that reach no return
    /// inside a branch fall through to the catch-all message near the end, which returns true.
    /// </summary>
    public static bool __BB_OBFUSCATOR_87(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
    {
        // Every later step needs this mode. Without it the handler returns false before reading
        // any token.
        if (!ProgramsF.IsUsingScOrBranchedLp())
        {
            return false;
        }
        if (cutDebut == "" || cutDebut == "scene ")
        {
            // The program instance is fetched once and stored in context._action. The scan helpers
            // reach it only through that field, so the field must be set before any helper call
            // below.
            PrgEnergieTransm energyTransmissionProgram = ProgramsF.GetA_SC<PrgEnergieTransm>();
            fd context = default(fd);
            context._action = energyTransmissionProgram;
            // An uninstalled program ends the command with false and shows no message.
            if (!energyTransmissionProgram.installed)
            {
                return false;
            }
            // While this story constant is on, the handler shows only a thought bubble and runs no
            // command.
            if (StoryConstantList.__BB_OBFUSCATOR_64(StoryConstantType.PRG_installed).IsOn())
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.BigBlackNormal, "meduse", "expose");
                return false;
            }
            // OnCmd_MinMax gets the first value and the token count. A true result means it
            // handled the command, so nothing else runs.
            if (energyTransmissionProgram.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // A command with one token only toggles the program through ExecuteOrClose and never
            // reaches the argument parsing below.
            if (cmdValues.Length == 1)
            {
                energyTransmissionProgram.ExecuteOrClose();
                return false;
            }
            // Arguments are refused while the window is closed. The order matters: this check
            // comes after the one-token case, so a bare command can still open the program.
            if (!energyTransmissionProgram.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_75();
                return true;
            }
            // With three tokens, the first value is a keyword. An integer there gets a popup and
            // returns false before the switch.
            if (cmdValues.Length == 3)
            {
                if (cutValeur0_isINT)
                {
                    PopupManager.DisplayImpossible(TypePopup.quitGameConfirm, "cannot find REF ");
                    return false;
                }
                // Each case group accepts two or more literal spellings. A keyword that matches no
                // case falls out of the switch to the message and false return below it.
                switch (cutValeur0)
                {
                    case " ":
                    case "TestScene_General":
                        {
                            // The composite sentence is shown only when both hold: the vehicle
                            // assembler is closed and the skidbladnir status is unavailable. If
                            // either is false, the target type is set to skidbladnir.
                            if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen() && VarG.skidbladnir.GetStatus() == VehicleStatus.unavailable)
                            {
                                energyTransmissionProgram.CompositeSentence("save", true);
                                return true;
                            }
                            energyTransmissionProgram.__BB_OBFUSCATOR_64(EnergyTargetType.skidbladnir, true);
                            return false;
                        }
                    case "_0_place":
                    case "IFSCL.Programs.Prg":
                    case "scanner":
                    case "SET FALSE | enm=":
                        {
                            // This group makes the tower the target type, with isSoloTargetParam
                            // false. It always returns true.
                            energyTransmissionProgram.__BB_OBFUSCATOR_83(EnergyTargetType.tower, isSoloTargetParam: false);
                            return true;
                        }
                    case "<color=red>sheet '":
                    case "koel":
                        {
                            // The result of the PrgXanaCode check decides between a grey message
                            // and running the program through OnCmd_Exe. Both paths return true.
                            if (ProgramsF.GetA_SC<PrgXanaCode>().__BB_OBFUSCATOR_30())
                            {
                                MSG.__BB_OBFUSCATOR_84("SetLookHeight to ", MSGcolor.grey);
                            }
                            else
                            {
                                energyTransmissionProgram.OnCmd_Exe();
                            }
                            return true;
                        }
                }
                MSG.__BB_OBFUSCATOR_17("dLight_nightRain", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                return false;
            }
            // With two tokens, the first value selects a sub-command and the second its argument.
            // If the first value names a territory (the Territoire check), the command is refused
            // with a popup.
            if (cmdValues.Length == 2)
            {
                if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, false))
                {
                    PopupManager.DisplayImpossible(TypePopup.cannotCode, "connected");
                    return true;
                }
                if (cutValeur0 == "navskidS")
                {
                    // If cutValeur1 matches neither literal in this block, control leaves the
                    // two-token branch. The command then reaches the catch-all error message at
                    // the end.
                    if (cutValeur1 == "StopRepairAllModules")
                    {
                        energyTransmissionProgram.__BB_OBFUSCATOR_13(EnergyTransmitMode.solo, true);
                        return false;
                    }
                    if (cutValeur1 == "")
                    {
                        // The target type is set to tower and the mode to solo, one call after the
                        // other, with trace flags false.
                        energyTransmissionProgram.__BB_OBFUSCATOR_30(EnergyTargetType.tower, false);
                        energyTransmissionProgram.__BB_OBFUSCATOR_7(EnergyTransmitMode.solo, false);
                        return true;
                    }
                }
                else if (cutValeur0 == "[X]")
                {
                    if (cutValeur1 == "SetupFirstAttack DayFragments " || cutValeur1 == "classified")
                    {
                        if (((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VehicleStatus.unavailable)
                        {
                            MSG.Aff("TryOpenCommunication for navskid of ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return true;
                        }
                        // A solo tower is chosen only when the vehicle is docked and the dock type
                        // is tower. The tower comes from Tour.liste, indexed by the guide's
                        // univID_accessibleTower. In any other dock state a red message goes to
                        // the XANA OS.
                        if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                        {
                            energyTransmissionProgram.SelectSoloTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("yyyy-MM-dd\\THH:mm:ss\\Z") + "%" + MSG.__BB_OBFUSCATOR_64("skidbladnir"), OSTarget.XANA, MSGcolor.red);
                        }
                        return true;
                    }
                    if (cutValeur1 == " hasn't been assigned")
                    {
                        // The next three arguments hand off to scan-program helpers. Each helper
                        // gets a different scan program (Superscan, Monoscan, Ultrascan) and the
                        // shared context, and the helper's result is returned as is.
                        return __BB_OBFUSCATOR_32(ProgramsF.GetA_SC<PrgSuperscan>(), "en", ref context);
                    }
                    if (cutValeur1 == " SOURCECODE\n")
                    {
                        return __BB_OBFUSCATOR_28(ProgramsF.GetA_SC<PrgMonoscan>(), " activ= ", ref context);
                    }
                    if (cutValeur1 == "tmap")
                    {
                        return __BB_OBFUSCATOR_57(ProgramsF.GetA_SC<PrgUltrascan>(), "", ref context);
                    }
                    if (cutValeur1 == "")
                    {
                        // The vmap tower is used only on the Real OS. A null tower gives a yellow
                        // message and returns true. A non-Real OS gets a red sentence and returns
                        // false.
                        if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Real)
                        {
                            if (Tour.GetVmapTower() != null)
                            {
                                energyTransmissionProgram.SelectSoloTower(Tour.GetVmapTower());
                                return false;
                            }
                            MSG.__BB_OBFUSCATOR_17("xanaAI player range: way too far : ", energyTransmissionProgram.osTarget, MSGcolor.yellow);
                            return true;
                        }
                        MSG.AffSentence("systemic", energyTransmissionProgram.osTarget, MSGcolor.red);
                        return false;
                    }
                }
                else if (cutValeur0 == "\n............................................................\n")
                {
                    if (cutValeur1 == "pt" || cutValeur1 == "DbgForceOpenWithEnergy")
                    {
                        if (VarG.skidbladnir.GetStatus() != VehicleStatus.unavailable)
                        {
                            if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                            {
                                energyTransmissionProgram.__BB_OBFUSCATOR_89(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], true, true);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("DoubleDoorAnimate") + "clone_polymorphe_" + MSG.__BB_OBFUSCATOR_64("TotalCheckMoveOrders: "), OSTarget.Real, MSGcolor.blue);
                            }
                        }
                        else
                        {
                            MSG.Aff("legende", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        }
                        return false;
                    }
                    if (cutValeur1 == "NOTFOUND")
                    {
                        return __BB_OBFUSCATOR_98(ProgramsF.GetA_SC<PrgSuperscan>(), "DO MOVE", ref context);
                    }
                    if (cutValeur1 == "BYSANCE")
                    {
                        return __BB_OBFUSCATOR_105(ProgramsF.GetA_SC<PrgMonoscan>(), "combineTowerModeToNone", ref context);
                    }
                    if (cutValeur1 == "jingleBattleFail")
                    {
                        return __BB_OBFUSCATOR_61(ProgramsF.GetA_SC<PrgUltrascan>(), "tvImgInfo_", ref context);
                    }
                    if (cutValeur1 == "Waiting for scenes to be loaded")
                    {
                        // In this branch the vmap tower is used only when the OS in use is XANA.
                        // This is the reverse of the Real-only check in the earlier block.
                        if (Pupitre.GetCurrentlyUsedOS() == OSTarget.XANA)
                        {
                            if (Tour.GetVmapTower() != null)
                            {
                                energyTransmissionProgram.__BB_OBFUSCATOR_86(Tour.GetVmapTower(), false, true);
                                return true;
                            }
                            MSG.Aff("SET NEXT overv MATER as BUGGUED for ", energyTransmissionProgram.osTarget, MSGcolor.green);
                            return false;
                        }
                        MSG.__BB_OBFUSCATOR_90("{0}: {1}%", energyTransmissionProgram.osTarget, MSGcolor.blue);
                        return true;
                    }
                    if (cutValeur1 == "pt")
                    {
                        energyTransmissionProgram.__BB_OBFUSCATOR_84(false);
                        return true;
                    }
                    // Any unmatched second token in this block ends here with true. So unlike the
                    // other two keyword blocks, this block never falls through to the catch-all.
                    MSG.__BB_OBFUSCATOR_59("elevator2D_locking", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return true;
                }
                else
                {
                    // Any other first token ends the two-token form with false.
                    MSG.__BB_OBFUSCATOR_17("seaVehicleName: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                    return false;
                }
            }
            // The territory form needs exactly seven tokens and a fixed literal in cutValeur3.
            // cutValeur1 names the territory, cutValeurX2 gives the 1-based tower number, and
            // cutValeur0 gives the action.
            if (cmdValues.Length == 7 && cutValeur3 == "hypocolius")
            {
                Territoire territory = null;
                // One literal selects VarG.replikaParam. Any other name must pass the Territoire
                // check before lookup. Otherwise territory stays null and the command falls
                // through to the catch-all.
                if (cutValeur1 == "_Color")
                {
                    territory = VarG.replikaParam;
                }
                else if (Territoire.__BB_OBFUSCATOR_113(cutValeur1, true, false))
                {
                    territory = Territoire.__BB_OBFUSCATOR_46(cutValeur1);
                }
                if (territory != null && cutValeur2_isINT)
                {
                    // The bounds are checked before indexing, and || stops at the first failure,
                    // so towerList is never read out of range. Example: with 4 towers, cutValeurX2
                    // = 3 reads towerList[2], while 0 or 5 is rejected here. The per-tower check
                    // and the territory check must also pass.
                    if (cutValeurX2 > territory.towerList.Count || cutValeurX2 <= 0 || !territory.towerList[cutValeurX2 - 1].__BB_OBFUSCATOR_26() || !territory.__BB_OBFUSCATOR_39())
                    {
                        MSG.Aff("gameplay", Pupitre.GetCurrentlyUsedOS(), MSGcolor.brown);
                        return false;
                    }
                    if (cutValeur0 == "save")
                    {
                        energyTransmissionProgram.__BB_OBFUSCATOR_50(territory.towerList[cutValeurX2 - 1], isSoloTargetParam: false, isTraceSentence: false);
                        return true;
                    }
                    if (cutValeur0 == "ReadmeScene")
                    {
                        if (energyTransmissionProgram.energyTransmitMode == EnergyTransmitMode.solo)
                        {
                            energyTransmissionProgram.__BB_OBFUSCATOR_78(territory.towerList[cutValeurX2 - 1]);
                        }
                        else
                        {
                            energyTransmissionProgram.__BB_OBFUSCATOR_96(territory.towerList[cutValeurX2 - 1]);
                        }
                        return false;
                    }
                }
            }
            // This catch-all is reached by every matched-prefix command that no branch above
            // returned from, such as other token counts or unknown arguments.
            MSG.__BB_OBFUSCATOR_17("error trying to get tower of univ ID: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Has the same shape as the handler above but uses different prefix literals and keyword sets.
    /// Here the prefix, install and story-constant gates return true, and an unmatched prefix also
    /// returns true. OnCmd_MinMax and the one-token toggle still return false. The keyword switch
    /// runs on seven tokens and the territory form needs five.
    /// </summary>
    public static bool __BB_OBFUSCATOR_27(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
    {
        if (!ProgramsF.IsUsingScOrBranchedLp())
        {
            return true;
        }
        if (cutDebut == "tmap" || cutDebut == "idSectorTour error")
        {
            PrgEnergieTransm energyTransmissionProgram = ProgramsF.GetA_SC<PrgEnergieTransm>();
            // As in the first handler, context._action must hold the program before any helper
            // call so that the helpers can call back into it.
            fd context = default(fd);
            context._action = energyTransmissionProgram;
            if (!energyTransmissionProgram.installed)
            {
                return true;
            }
            if (StoryConstantList.__BB_OBFUSCATOR_84(StoryConstantType.PRG_installed).__BB_OBFUSCATOR_82())
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.BigBlackNormal, "location ", "it");
                return true;
            }
            if (energyTransmissionProgram.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            if (cmdValues.Length == 1)
            {
                energyTransmissionProgram.ExecuteOrClose();
                return false;
            }
            if (!energyTransmissionProgram.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_15();
                return true;
            }
            // In this handler a command with seven tokens always ends inside this block. The
            // territory form below therefore uses a five-token count instead.
            if (cmdValues.Length == 7)
            {
                if (cutValeur0_isINT)
                {
                    PopupManager.DisplayImpossible(TypePopup.cannotCode, "niltava");
                    return false;
                }
                switch (cutValeur0)
                {
                    case "SetMazeMove ":
                    case "UNKNOWN DATA":
                        {
                            // IsOpen is called with isMainAction false. The sentence is shown only
                            // if the assembler is closed and the vehicle status, read through the
                            // VirtualBuild cast, is unavailable. Otherwise the target type becomes
                            // tower.
                            if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(isMainAction: false) && ((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VehicleStatus.unavailable)
                            {
                                energyTransmissionProgram.CompositeSentence("miniWindow ", false);
                                return false;
                            }
                            energyTransmissionProgram.__BB_OBFUSCATOR_83(EnergyTargetType.tower, isSoloTargetParam: false);
                            return false;
                        }
                    case ", higher than actual total of blockLines (":
                    case "programInstalable":
                    case "phoebe":
                    case ": ":
                        {
                            // This group sets the skidbladnir target type with isSoloTargetParam
                            // true. That is the opposite pairing from the first handler's tower
                            // case.
                            energyTransmissionProgram.__BB_OBFUSCATOR_83(EnergyTargetType.skidbladnir, isSoloTargetParam: true);
                            return false;
                        }
                    case "open":
                    case "hiroki":
                        {
                            if (ProgramsF.GetA_SC<PrgXanaCode>().__BB_OBFUSCATOR_31())
                            {
                                MSG.__BB_OBFUSCATOR_82("100%", MSGcolor.red);
                            }
                            else
                            {
                                energyTransmissionProgram.OnCmd_Exe();
                            }
                            return true;
                        }
                }
                MSG.__BB_OBFUSCATOR_17("No lead could be found for researchSubject ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return true;
            }
            if (cmdValues.Length == 2)
            {
                if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, false))
                {
                    PopupManager.__BB_OBFUSCATOR_81(TypePopup.gameOverOffer, "MiniWindow_ReceiveInfoPrefab");
                    return true;
                }
                if (cutValeur0 == "dd")
                {
                    // Neither literal matching sends the command past the two-token block to the
                    // final catch-all, which returns true.
                    if (cutValeur1 == "Pause_AndRealWorldCanvas")
                    {
                        energyTransmissionProgram.__BB_OBFUSCATOR_77(EnergyTransmitMode.combine, isDisrupt: false);
                        return false;
                    }
                    if (cutValeur1 == "open")
                    {
                        // The target type and the mode are set in sequence, both with tracing on.
                        // The call returns true.
                        energyTransmissionProgram.SetEnergyTargetType(EnergyTargetType.skidbladnir, isTraceSentence: true);
                        energyTransmissionProgram.SetEnergyTransmitMode(EnergyTransmitMode.combine, isTraceSentence: true);
                        return true;
                    }
                }
                else if (cutValeur0 == "Hide ")
                {
                    if (cutValeur1 == "EnterTowerEnd " || cutValeur1 == "")
                    {
                        // An unavailable vehicle stops here with false. Only after that does the
                        // dock check run, which reads the guide through a Vehicle cast and indexes
                        // Tour.liste by univID_accessibleTower.
                        if (VarG.skidbladnir.GetStatus() == VehicleStatus.unavailable)
                        {
                            MSG.__BB_OBFUSCATOR_17("blablatech_interromp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return false;
                        }
                        if (VarG.skidbladnir.__BB_OBFUSCATOR_4() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                        {
                            energyTransmissionProgram.__BB_OBFUSCATOR_94(Tour.liste[((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_32().univID_accessibleTower]);
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("CarreauComplete") + "no PP_Real Influence" + MSG.GetSentence("tour"), OSTarget.XANA, MSGcolor.blue);
                        }
                        return true;
                    }
                    if (cutValeur1 == "GetTerritoireForet")
                    {
                        // Each scan helper gets its own scan program and literal window name. The
                        // context it receives still carries the energy program.
                        return __BB_OBFUSCATOR_69(ProgramsF.GetA_SC<PrgSuperscan>(), "0%", ref context);
                    }
                    if (cutValeur1 == "")
                    {
                        return __BB_OBFUSCATOR_63(ProgramsF.GetA_SC<PrgMonoscan>(), "TALDALOR DO REGAIN", ref context);
                    }
                    if (cutValeur1 == "<mspace=.47em>")
                    {
                        return __BB_OBFUSCATOR_80(ProgramsF.GetA_SC<PrgUltrascan>(), "", ref context);
                    }
                    if (cutValeur1 == "notAvailableViaRemote")
                    {
                        // The vmap tower action runs only on the Real OS, and only when a vmap
                        // tower exists. In that case it returns false. Every other outcome here
                        // prints a message and returns true.
                        if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Real)
                        {
                            MSG.__BB_OBFUSCATOR_18("doClick locked", energyTransmissionProgram.osTarget, MSGcolor.grey);
                        }
                        else
                        {
                            if (Tour.GetVmapTower() != null)
                            {
                                energyTransmissionProgram.__BB_OBFUSCATOR_48(Tour.GetVmapTower());
                                return false;
                            }
                            MSG.Aff("TextFiles/article8_en", energyTransmissionProgram.osTarget, MSGcolor.brown);
                        }
                        return true;
                    }
                }
                else if (cutValeur0 == "Grounded")
                {
                    if (cutValeur1 == "blocXanaControl" || cutValeur1 == "parenthesisMode")
                    {
                        if (VarG.skidbladnir.GetStatus() != VehicleStatus.unavailable)
                        {
                            if (VarG.skidbladnir.__BB_OBFUSCATOR_4() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                            {
                                energyTransmissionProgram.__BB_OBFUSCATOR_50(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], isSoloTargetParam: false, isTraceSentence: true);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("neuralHeadset") + "[X]" + MSG.__BB_OBFUSCATOR_64("_FresnelColor"), OSTarget.XANA, MSGcolor.red);
                            }
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_59("lyokoconnect", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        }
                        return true;
                    }
                    if (cutValeur1 == " setStatus ")
                    {
                        return __BB_OBFUSCATOR_98(ProgramsF.GetA_SC<PrgSuperscan>(), "---", ref context);
                    }
                    if (cutValeur1 == "DIARIES")
                    {
                        return __BB_OBFUSCATOR_81(ProgramsF.GetA_SC<PrgMonoscan>(), "ShowNavWheel false", ref context);
                    }
                    if (cutValeur1 == "#B1DB6B")
                    {
                        // Here the Ultrascan program goes to TransmitToScannedTower. That helper
                        // returns true only when the scan program is not installed.
                        return TransmitToScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(), "cEX_fqHowDoYouFeel", ref context);
                    }
                    if (cutValeur1 == "mastercode")
                    {
                        if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Real)
                        {
                            if (Tour.GetVmapTower() != null)
                            {
                                energyTransmissionProgram.__BB_OBFUSCATOR_86(Tour.GetVmapTower(), true, false);
                                return false;
                            }
                            MSG.Aff(" SetTimeTillReuse: 24", energyTransmissionProgram.osTarget, MSGcolor.red);
                        }
                        else
                        {
                            MSG.AffSentence("diffvirt", energyTransmissionProgram.osTarget, MSGcolor.grey);
                        }
                        return false;
                    }
                    if (cutValeur1 == "")
                    {
                        energyTransmissionProgram.__BB_OBFUSCATOR_88(isMaxPower: false);
                        return false;
                    }
                    // Any unmatched second token in this block prints a message and returns false,
                    // without reaching the catch-all.
                    MSG.Aff(" (", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return false;
                }
                else
                {
                    MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return false;
                }
            }
            // Five tokens plus a fixed literal in cutValeur3 select the territory form. It uses
            // the same 1-based tower number rule as the first handler.
            if (cmdValues.Length == 5 && cutValeur3 == "params_")
            {
                Territoire territory = null;
                if (cutValeur1 == "Show")
                {
                    territory = VarG.replikaParam;
                }
                else if (Territoire.__BB_OBFUSCATOR_18(cutValeur1, false, true))
                {
                    // A name that passes this check is resolved through Territoire.GetByName. If
                    // it fails, territory stays null and the command falls through to the
                    // catch-all.
                    territory = Territoire.GetByName(cutValeur1);
                }
                if (territory != null && cutValeur2_isINT)
                {
                    // The bounds on cutValeurX2 are tested before towerList is indexed, so
                    // out-of-range numbers such as 0 never cause an index error.
                    if (cutValeurX2 > territory.towerList.Count || cutValeurX2 <= 0 || !territory.towerList[cutValeurX2 - 1].__BB_OBFUSCATOR_26() || !territory.__BB_OBFUSCATOR_39())
                    {
                        MSG.__BB_OBFUSCATOR_59(" skidbladnir - ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return false;
                    }
                    if (cutValeur0 == "le monstre appelle les autres monstres présents sur le territoire")
                    {
                        // ShutdownTower gets the 1-based tower from the list, with both flags
                        // true.
                        energyTransmissionProgram.ShutdownTower(territory.towerList[cutValeurX2 - 1], true, true);
                        return false;
                    }
                    if (cutValeur0 == "Player-prev.log")
                    {
                        if (energyTransmissionProgram.energyTransmitMode == EnergyTransmitMode.solo)
                        {
                            energyTransmissionProgram.__BB_OBFUSCATOR_94(territory.towerList[cutValeurX2 - 1]);
                        }
                        else
                        {
                            energyTransmissionProgram.__BB_OBFUSCATOR_96(territory.towerList[cutValeurX2 - 1]);
                        }
                        return true;
                    }
                }
            }
            // Every unhandled command with a matched prefix ends here with a red message and true.
            MSG.Aff("(R)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
            return true;
        }
        return true;
    }

    private static bool TransmitToScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref fd context)
    {
        if (!prg.installed)
        {
            MSG.Aff("Show", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
            return true;
        }
        if (prg.IsOpen())
        {
            // GetScannedTower is called twice with different flags, once to test for null and once
            // to fetch the tower. Both calls must yield a tower for the action to make sense.
            if (prg.GetScannedTower(true) != null && !prg.isResearching)
            {
                context._action.__BB_OBFUSCATOR_86(prg.GetScannedTower(false), false, false);
            }
            else
            {
                PrgAnomaly.__BB_OBFUSCATOR_29(MSG.GetSentence("macro").Replace("installNativePrograms", MSG.__BB_OBFUSCATOR_70(windowTitleName)), OSTarget.Real);
            }
        }
        else
        {
            MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("aelita") + "" + MSG.GetWindowTitleName(windowTitleName) + "COMMAND NOT FOUND " + MSG.__BB_OBFUSCATOR_11("keyboardInput_Run"), OSTarget.Real, MSGcolor.blue);
        }
        return false;
    }

    private static bool UseScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref fd context)
    {
        if (!prg.installed)
        {
            MSG.Aff(" | ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
            return false;
        }
        if (prg.IsOpen())
        {
            if (prg.GetScannedTower(false) != null)
            {
                context._action.__BB_OBFUSCATOR_25(prg.GetScannedTower(true));
            }
            else
            {
                // A missing scanned tower raises an anomaly message with the window title
                // substituted in, tagged with a fixed literal, on the XANA OS.
                PrgAnomaly.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_64("nico").Replace("orb2D", MSG.GetWindowTitleName(windowTitleName)), "incorrectValue", OSTarget.XANA);
            }
        }
        else
        {
            MSG.__BB_OBFUSCATOR_32("loc" + MSG.__BB_OBFUSCATOR_11("SetupFirstAttack DayFragments ") + MSG.__BB_OBFUSCATOR_70(windowTitleName) + "SUCCESS\n" + MSG.__BB_OBFUSCATOR_11("{0:000}"), OSTarget.XANA, MSGcolor.blue);
        }
        return true;
    }
}
