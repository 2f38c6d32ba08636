/*
 * Turns one terminal command string into an action and reports whether anything handled it.
 * Whole-string matches are tried first. The string is then split on dots into a main word and up
 * to seven arguments, and the first four arguments are parsed as numbers. These pieces go through
 * a fixed chain of program handlers in order, and the first one that returns true ends the search.
 * Function-key bindings, a few built-in programs and a last set of handlers follow, and false
 * means no step recognised the command.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        public static bool ClavierCMD(string cmd)
        {
            // This check sees the raw string before any other step, so it takes precedence over
            // every fixed command below, including the quit words.
            if (PrgOvervehicule.CheckCMD(cmd))
                return true;

            // These cases match only the whole string, so "quit.x" skips them and goes on to the
            // split-based handlers.
            switch (cmd)
            {
                case "quitter":
                case "quit":
                case "exit":
                case "arreter":
                case "shutdown":
                    // Closes the terminal window of the console in use, not a fixed OS.
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(false);
                    return true;
                case "scann(start)":
                case "transf(start)":
                case "virt(start)":
                case "lyoko(start)":
                case "clone(exe)":
                case "clone.exe":
                case "cooldown":
                case "climsc":
                case "kadikeon":
                case "mataelita.exe":
                case "mataelita.min":
                case "mataelita.max":
                case "cmap":
                    // The listed legacy spellings are still claimed as handled, so they show an
                    // info popup and never reach the later handlers.
                    PopupManager.DisplayImpossible(TypePopup.oldCommandsInfo, "", null, null);
                    return true;
                case "parefeu":
                case "firewall":
                    // On any OS other than SC, or when the firewall is not installed, the
                    // method returns false so the terminal treats the command as unknown.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.SC).installed)
                        return false;
                    ProgramsF.GetAByOS<PrgFirewall>(OSTarget.SC).Execution(true, false);
                    return true;
                case "legend.min":
                case "legende.min":
                case "legend(min)":
                case "legende(min)":
                    // On any OS other than SC this returns false, so "legend.min" reports as
                    // unhandled there instead of falling through to the generic parsing.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
                        return false;
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.SC).Minimiser(true);
                    return true;
                case "legend.max":
                case "legende.max":
                case "legend(max)":
                case "legende(max)":
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
                        return false;
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.SC).Maximiser(true);
                    return true;
            }

            // Pieces are positional: "f.5.scan" gives main "f", arg1 "5" and arg2 "scan". Pieces
            // past index 7 are ignored, and missing ones stay "".
            string[] parts = cmd.Split('.');
            if (parts.Length == 0)
                parts = cmd.Split('(');

            string main = "";
            string arg1 = "";
            string arg2 = "";
            string arg3 = "";
            string arg4 = "";
            string arg5 = "";
            string arg6 = "";
            string arg7 = "";
            // Each index fills one named slot, so an empty piece such as the middle of "a..b"
            // leaves that slot as "".
            for (int index = 0; index < parts.Length; index++)
            {
                switch (index)
                {
                    case 0: main = parts[index]; break;
                    case 1: arg1 = parts[index]; break;
                    case 2: arg2 = parts[index]; break;
                    case 3: arg3 = parts[index]; break;
                    case 4: arg4 = parts[index]; break;
                    case 5: arg5 = parts[index]; break;
                    case 6: arg6 = parts[index]; break;
                    case 7: arg7 = parts[index]; break;
                }
            }

            float num1;
            float num2;
            float num3;
            float num4;
            // Only arg1 to arg4 are parsed. An empty or non-numeric argument fails the parse, so
            // its isNum flag is false.
            bool isNum1 = float.TryParse(arg1, out num1);
            bool isNum2 = float.TryParse(arg2, out num2);
            bool isNum3 = float.TryParse(arg3, out num3);
            bool isNum4 = float.TryParse(arg4, out num4);
            // The cast truncates toward zero, and a failed parse gives 0, so handlers must check
            // the isNum flag to tell "0" from "not a number".
            int val1 = isNum1 ? (int)num1 : 0;
            int val2 = isNum2 ? (int)num2 : 0;
            int val3 = isNum3 ? (int)num3 : 0;
            int val4 = isNum4 ? (int)num4 : 0;

            // The phone handler runs before the range check, so it can receive numbers larger than
            // the ±999999 limit.
            if (PrgTelephoneCMD.CheckCMDmultiple(parts, main, arg1, isNum1))
                return true;

            // Any numeric argument among the first four outside ±999999 stops processing here. The
            // command is reported as handled with an "incorrectValue" message, so no handler below
            // sees it.
            if ((isNum1 && IsOutOfRange(num1)) || (isNum2 && IsOutOfRange(num2)) || (isNum3 && IsOutOfRange(num3)) || (isNum4 && IsOutOfRange(num4)))
            {
                MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return true;
            }

            // "f.clear.N" clears the binding of key N. N must be 4 to 12, so "f.clear.3" and
            // "f.clear.13" fall through to later handlers.
            if (parts.Length >= 3 && main == "f" && arg1 == "clear" && isNum2 && val2 > 3 && val2 < 13)
            {
                ConfigureFKey(val2, "");
                return true;
            }

            // "f.N.cmd..." binds key N (4 to 12) to the remaining pieces. It needs at least one
            // command piece and at most six parts in total.
            if (parts.Length >= 3 && parts.Length < 7 && main == "f" && isNum1 && val1 > 3 && val1 < 13)
            {
                // The command is rebuilt by rejoining the pieces after N with dots. For example,
                // "f.5.scan.a" stores "scan.a" on key 5. Empty pieces are skipped, so "f.5.a..b"
                // stores "a.b".
                string keyCommand = arg2;
                if (arg3 != "")
                    keyCommand = keyCommand + "." + arg3;
                if (arg4 != "")
                    keyCommand = keyCommand + "." + arg4;
                if (arg5 != "")
                    keyCommand = keyCommand + "." + arg5;
                if (arg6 != "")
                    keyCommand = keyCommand + "." + arg6;
                if (arg7 != "")
                    keyCommand = keyCommand + "." + arg7;
                ConfigureFKey(val1, keyCommand);
                return true;
            }

            // From here each handler gets the pre-split pieces and returns true only if it claims
            // the command. The order of these checks decides which handler wins when two accept
            // the same main word.
            if (PrgVirtualBuilderCMD.CheckCMD(parts, main, arg1, arg2, arg3, isNum1, isNum2, isNum3, isNum4, val1, val2, val3, val4))
                return true;
            if (PrgTransitionCMD.CheckCMD(parts, main, arg1, arg2, arg3, isNum1, isNum2, isNum3, isNum4, val1, val2, val3, val4))
                return true;
            if (TransferBarCMD.CheckCMD(parts, main, arg1))
                return true;
            if (ReadmeOverlay.CheckCMD(main))
                return true;
            if (PrgMultiagentCMD.CheckCMDmultiple(parts, main, arg1))
                return true;
            if (PrgSupersonarCMD.CheckCMDmultiple(parts, main, arg1))
                return true;
            if (PrgScanners.CheckCMDmultiple(parts, main, arg1))
                return true;
            if (PrgFolder.CheckCMDmultiple(Pupitre.GetCurrentlyUsedOS(), parts, main, arg1))
                return true;
            if (PrgVirtualCom.CheckCMDmultiple(parts, main, arg1))
                return true;
            if (PrgWebCMD.CheckCMDmultiple(parts, main, arg1, arg2, isNum2, val2))
                return true;
            if (PrgRemoteStatus.CheckCMDmultiple(parts, main, arg1))
                return true;
            if (PrgKadikeon.CheckCMDmultiple(parts, main, arg1))
                return true;
            if (PrgScStatusCMD.CheckCMD(parts, main, arg1, arg2))
                return true;
            if (PrgJeremificationCMD.CheckCMDmultiple(parts, main, arg1))
                return true;
            if (PrgOvervehicule.CheckCMDmultiple(parts, main, arg1))
                return true;
            if (MacroCMD.CheckCMDmultiple(parts, main, arg1, arg2))
                return true;
            if (PrgMonoscanCMD.CheckCMD(parts, main, arg1, isNum2, val2, arg3))
                return true;
            if (PrgSuperscanCMD.CheckCMD(parts, main, arg1, arg2, isNum2, val2, arg3))
                return true;
            if (PrgUltrascanCMD.CheckCMD(parts, main, arg1, isNum2, val2, arg3))
                return true;
            if (PrgHyperscanCMD.CheckCMD(parts, main, arg1))
                return true;
            if (VoiceModifierCMD.CheckCMDmultiple(parts, main, arg1))
                return true;
            if (PrgConnexionLyoko.CheckCMDmultiple(parts, main, arg1, arg2))
                return true;
            // The floppy handler is consulted only when the console in use has a floppy reader
            // object.
            if (Pupitre.GetCurrentlyUsed().lecteurFd != null && PrgLecteurFdCMD.CheckCMDmultiple(parts, main, arg1, arg2, isNum1, val1))
                return true;
            if (PrgLecteurCD.CheckCMDmultiple(parts, main, arg1, arg2))
                return true;
            if (PrgMasterCodeCMD.CheckCMDmultiple(parts, main, arg1, isNum1, val1))
                return true;
            if (PrgEquipmentCMD.CheckCMDmultiple(parts, main, arg1, isNum1))
                return true;
            if (SkidbladnirCMD.CheckCMDmultiple(parts, main, arg1, arg2, isNum2, val2, isNum3, val3))
                return true;
            if (PrgGMapCMD.CheckCMD(parts, main, arg1, arg2))
                return true;
            if (PrgNetHackCMD.CheckCMD(parts, main, arg1, arg2))
                return true;
            if (PrgNetControlCMD.CheckCMD(parts, main, arg1, arg2))
                return true;
            if (PrgFenleren.CheckCMD(parts, main, arg1, isNum1))
                return true;
            if (PrgSeaMapCMD.CheckCMD(parts, main, arg1, arg2, isNum2, val2, isNum3, val3))
                return true;
            if (PrgTransferProtocols.CheckCMDmultiple(parts, main, arg1, arg2))
                return true;
            if (PrgElevatorCMD.CheckCMD(parts, main, arg1, arg2))
                return true;
            if (PrgJournalTaldalorCMD.CheckCMD(parts, main, arg1, isNum1, val1))
                return true;
            if (PrgVideoRecorderCMD.CheckCMD(parts, main, arg1))
                return true;
            if (PrgReplikaFactoryMapCMD.CheckCMDmultiple(parts, main, arg1))
                return true;
            if (PrgReplikaFactoryPlanCMD.CheckCMDmultiple(parts, main, arg1, isNum1, val1, arg2))
                return true;
            if (CarthageCMD.CheckCMD(parts, main, arg1, arg2, arg3, isNum1, isNum2, isNum3, isNum4, val1, val2, val3, val4))
                return true;

            // Reached only when no handler above claimed the command. Each case returns false when
            // its conditions fail, which leaves the command unhandled.
            switch (main)
            {
                case "buildcode":
                case "buildcodes":
                    // The OS gate uses the closest OS, while the error messages below go to the OS
                    // in use.
                    if (Pupitre.GetClosestOs() != OSTarget.SC)
                        return false;
                    if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.SC).installed)
                        return false;
                    // Only one or two parts do anything. With three or more parts the command
                    // still returns true without any action.
                    if (parts.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.SC).ExecuteOrClose();
                    }
                    else if (parts.Length == 2)
                    {
                        // A sector can be selected only while the whiteboard is open. Otherwise a
                        // "not initialised" message is shown.
                        if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.SC).IsOpen(false))
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                        else if (Territoire.IsATerritoire(arg1, true, true) && Territoire.GetByName(arg1).tType == TerritoireType.surface)
                            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.SC).SelectSector(Territoire.GetByName(arg1));
                        else
                            MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    }
                    return true;
                case "energystat":
                case "energiestat":
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
                        return false;
                    // Minimise or maximise arguments are tried first. Any other argument with more
                    // than one part returns false.
                    if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).OnCmd_MinMax(arg1, parts.Length))
                        return true;
                    if (parts.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).ExecuteOrClose();
                        return true;
                    }
                    return false;
                case "horloge":
                case "clock":
                    if (parts.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                        return true;
                    }
                    return false;
                case "web":
                    // Every form of "web" that gets past this line returns true. Unrecognised
                    // arguments show "incorrectValue" instead of falling back to unhandled.
                    if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(arg1, parts.Length))
                        return true;
                    if (parts.Length == 1)
                        ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                    else if (parts.Length == 2 && (arg1 == "kiwiengine" || arg1 == "kiwi") && ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                        ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                    else
                        MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;
                case "tv":
                    // In story mode, while the TV-locked story constant is on, every "tv" command
                    // shows a thought bubble and is consumed before any window action.
                    if (VarG.gameMode == GameMode.Story && StoryConstantList.GetREF(StoryConstantType.prgTvLocked).IsOn())
                    {
                        BubbleThoughtManager.Call(BubbleT.tvLocked, "", "");
                        return true;
                    }
                    if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(arg1, parts.Length))
                        return true;
                    if (parts.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
                        return true;
                    }
                    return false;
                default:
                    // Any other main word gets four more handlers in this order. If none claims
                    // it, the method returns false.
                    if (PrgClonageLgCMD.CheckMultiple(parts, main, arg1, arg2, arg3, isNum1, isNum2, isNum3, isNum4, val1, val2, val3, val4))
                        return true;
                    if (PrgCryptoSmasherCMD.CheckCMD(cmd, parts, main, arg1, isNum1, val1))
                        return true;
                    if (PrgEnergieTransmCMD.CheckCMD(parts, main, arg1, arg2, arg3, arg4, isNum1, isNum2, isNum3, val3))
                        return true;
                    if (PrgVMapCMD.CheckMultiple(parts, main, arg1, arg2, arg3, isNum1, isNum2, isNum3, isNum4, val1, val2, val3, val4))
                        return true;
                    return false;
            }
        }

        /// <summary>
        /// Strict comparisons, so ±999999 itself passes and 1000000 or -1000000 is rejected.
        /// </summary>
        private static bool IsOutOfRange(float value)
        {
            return value > 999999f || value < -999999f;
        }

        /// <summary>
        /// Key bindings can only be changed from the SC interface; elsewhere a warning popup
        /// is shown and nothing is stored. An empty keyCommand is what "f.clear" stores for the
        /// key.
        /// </summary>
        private static void ConfigureFKey(int key, string keyCommand)
        {
            // Checked against the OS in use, so a valid "f.N" command typed elsewhere still counts
            // as handled but stores nothing.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
            {
                PopupManager.DisplayWarning(TypePopup.impossibleInfo, MSG.GetPopupSentence("unavailableOnInterface"), null, null);
                return;
            }
            // Stored at index key. Callers pass only 4 to 12, so the table must have at least 13
            // entries.
            VarG.fkeys.SetValue(key, keyCommand);
            // The confirmation message and sound run only after the value has been stored.
            MSG.Aff("toucheConfig", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
            ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
            // Called last, after the new binding is already in VarG.fkeys.
            PupitreSc.instance.interfaceHaute.MajNames();
        }
    }
}
