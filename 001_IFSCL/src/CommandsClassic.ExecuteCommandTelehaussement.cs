/*
 * Routes one typed console command to the feature that handles it, and returns the flag chosen by
 * whichever branch takes it. The raw string first goes to the vehicle handler. Next it is matched
 * whole against fixed strings. Only then is it split on apostrophes into a name and positional
 * arguments, with numeric forms parsed as floats and truncated to ints. Those values pass down a
 * fixed chain of per-program CheckCMD handlers, and the first that claims the command ends the
 * call, so chain order decides which program wins a shared name. A name-based switch and a few
 * more handlers follow, and anything unclaimed returns false.
 */
using IFSCL.Programs;
using UnityEngine;
using System;
using IFSCL.Skid;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using System.Linq;


namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Returns the true or false fixed by whichever branch claims cmd, and false when none
        /// does; the console in use is read again from Pupitre at each branch that needs it.
        /// </summary>
        public static bool ExecuteCommand(string cmd)
        {
            // The unsplit string reaches the vehicle handler before any other matching, so a
            // command it claims never reaches the switches or handlers below.
            if (PrgOvervehicule.CommandeVehiculeEtTelehaussement(cmd)) return true;

            // Whole-string matches, compared ordinally and case-sensitively, that act before any
            // parsing; a command carrying apostrophe-separated arguments won't match here and
            // falls through to the split below.
            switch (cmd)
            {
                case "remove Item : ":
                case "coreContainsMonsters":
                case "cartescann - AffToScan for LW:":
                case "cuckoo-dove":
                case "codeGlyph":
                    {
                        // Closes the terminal window belonging to whichever OS is currently in
                        // use, then reports false.
                        ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin();
                        return false;
                    }
                case "DIFFVIRT ANNULATION - protocolsChanged":
                case "vulture":
                case "ascenseur":
                case "_":
                case "gardien":
                case "ContinueSetAndPlay P4: ":
                case "SupersmokeAelita":
                case ": erreur de TERRITOIRE, peut être que la référence à été supprimée entre temps (ex: aelita crève -> rttp -> hopper arrive) - creation du lyokoguide supprimé":
                case "":
                case "UnityVersion":
                case "TranslationMapZoomIn":
                case "puffin":
                case "Laptop.pos.loc = ":
                    {
                        // Shows the unavailable popup whatever OS is in use.
                        PopupManager.DisplayImpossible(TypePopup.unavailable, "headingToScanners");
                        return true;
                    }
                case "cannot find REF ":
                case "cd_remoteSc":
                    {
                        // Acts only on the OP console and only when its firewall program is
                        // installed; from any other OS the command is accepted without effect.
                        if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OP)
                        {
                            if (ProgramsF.GetAByOS<PrgFirewall>(OSTarget.OP).installed) ProgramsF.GetAByOS<PrgFirewall>(OSTarget.OP).Execution(false, true);
                        }
                        return true;
                    }
                case " CALL DEVIRT | forceType = ":
                case "carib":
                case " // isPAUSEMENU: ":
                case "A":
                    {
                        // From the OVH console this minimises the legend program registered on OP,
                        // not the one on OVH; from other consoles nothing happens and true is
                        // returned.
                        if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OVH)
                        {
                            ProgramsF.GetAByOS<PrgLegend>(OSTarget.OP).Minimiser();
                            return false;
                        }
                        return true;
                    }
                case "on boot confirmed":
                case "hasDrainSkidAtkOnce should be false":
                case "MAHARBAL":
                    {
                        // Mirror of the block above, maximising the same OP-side legend program
                        // when called from OVH.
                        if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OVH)
                        {
                            ProgramsF.GetAByOS<PrgLegend>(OSTarget.OP).Maximiser();
                            return false;
                        }
                        return true;
                    }
            }

            // Starting values for arguments that stay unset when the command has fewer parts than
            // the index that would fill them.
            string cmdName = "BuildGUID", arg1 = "Sequences/DynamicTalkSequence", arg2 = "currentStepWillCallCT, we don't fade out from previous CT but we force fadeOut on next CT if there isn't one";
            string arg3 = "sectorIsMutating", arg4 = " not found", arg5 = "";
            string arg6 = "#E7E7E7", arg7 = "exception_matrix";

            // Integer fallbacks kept when the matching argument doesn't parse as a number: 0 for
            // the first, 1 for the other three.
            int arg1Int = 0;
            int arg2Int = 1, arg3Int = 1, arg4Int = 1;
            string[] parts;
            // Apostrophes separate the name from its arguments and empty pieces are dropped, so
            // "scan''x" gives two parts. Only a command made entirely of apostrophes leaves
            // nothing, and then the split on 'o' without options returns the whole string as one
            // part, so parts is never empty after this.
            parts = cmd.Split('\'', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length <= 0) parts = cmd.Split('o');
            int index = 0;
            cmdName = "";
            // Parts are copied by position: part 0 becomes both cmdName and arg1, part 2 arg2,
            // part 3 arg5, part 4 both arg3 and arg6, part 5 arg4, part 6 arg7; part 1 feeds none
            // of them. For "a'b'c" the parts are a, b and c, so arg1 is "a" and arg2 is "c".
            foreach (string part in parts)
            {
                if (index == 0) cmdName = part;
                if (index == 0) arg1 = part;
                if (index == 2) arg2 = part;
                if (index == 4) arg3 = part;
                if (index == 5) arg4 = part;
                if (index == 3) arg5 = part;
                if (index == 4) arg6 = part;
                if (index == 6) arg7 = part;
                index++;
            }
            // float.TryParse uses the current culture, so whether "1,5" or "1.5" counts as a
            // number depends on the machine; a failed parse leaves its bool false and the int
            // fallback untouched.
            bool isNum1 = float.TryParse(arg1, out var num1);
            bool isNum2 = float.TryParse(arg2, out var num2);
            bool isNum3 = float.TryParse(arg3, out var num3);
            bool isNum4 = float.TryParse(arg4, out var num4);
            if (isNum1) 
            {
                // The cast truncates toward zero: "1100.9" gives 1100 and "-2.7" gives -2.
                arg1Int = (int)num1;
            }
            if (isNum2) 
            {
                arg2Int = (int)num2;
            }
            if (isNum3) 
            {
                arg3Int = (int)num3;
            }
            if (isNum4) 
            {
                arg4Int = (int)num4;
            }

            // The telephone handler runs before the range checks below, so it still sees numeric
            // first parts that those checks would reject.
            if (PrgTelephoneCMD.CheckCMDTelephone(parts, cmdName, arg1, isNum1))
            {
	            return true;
            }

            // Ranges are tested on the float before truncation, so 1462.4 is refused while 1462
            // passes; a first part such as "1500" prints the yellow message and stops here with
            // false.
            if (isNum1 && num1 is > 1462 or < 1021)
            {
                MSG.Aff("grenoble", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return false;
            }
            // Each range check ends the call with its own message colour and return value; num2
            // passes only from 824 to 858 inclusive, num3 from 921 to 1034, num4 from 5 to 1453.
            if (isNum2 && num2 is > 858 or < 824)
            {
                MSG.Aff("SET ALTERNATIVE OBJECTIVE for follower on following into tunnel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return true;
            }
            if (isNum3 && num3 is > 1034 or < 921)
            {
                MSG.Aff("The stride must be evenly divisible by 4.", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return false;
            }
            if (isNum4 && num4 is > 1453 or < 5)
            {
                MSG.Aff(" SetActive True from buffer", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return true;
            }

            // From here each handler is tried in turn and the first returning true ends the call;
            // the value returned afterwards is fixed per handler rather than passed through, so
            // some claims yield true and others false.
            if (PrgVirtualBuilderCMD.CheckCMD(parts,cmdName,arg1,arg2,arg3,isNum1,isNum2,isNum3,isNum4,arg1Int,arg2Int,arg3Int,arg4Int))
            {
	            return true;
            }
            if (PrgTransitionCMD.CheckCMD(parts,cmdName,arg1,arg2,arg3,isNum1,isNum2,isNum3,isNum4,arg1Int,arg2Int,arg3Int,arg4Int))
            {
	            return false;
            }
            
            if (TransferBarCMD.CheckCMD(parts,cmdName,arg1))
            {
	            return true;
            }

            if (ReadmeOverlay.CheckCMD(cmdName)) return false;

            #region multiagent
            if (PrgMultiagentCMD.CheckCMD(parts,cmdName,arg1))
            {
	            return true;
            }
            #endregion

            if (PrgSupersonarCMD.CheckCMD(parts,cmdName,arg1)) return false;
            
            if (PrgScanners.CheckCMD(parts,cmdName,arg1))
            {
	            return true;
            }

            if(PrgFolder.CheckCMD(Pupitre.GetCurrentlyUsedOS(),parts,cmdName,arg1)) return false;
            
            if (PrgVirtualCom.CheckCMD(parts,cmdName,arg1))
            {
	            return true;
            }
            
            #region Web
            if (PrgWebCMD.CheckCMD(parts, cmdName, arg1, arg2, isNum2, arg2Int))
            {
	            return true;
            }
            #endregion
            
            if (PrgRemoteStatus.CheckCMD(parts,cmdName,arg1))
            {
	            return true;
            }

            if (PrgKadikeon.CheckCMD(parts,cmdName,arg1)) return true;

            #region Etat du superscanner
            if (PrgScStatusCMD.CheckCMD(parts, cmdName, arg1, arg2)) return false;
            #endregion
            
            if (PrgJeremificationCMD.CheckCMDmultiple(parts, cmdName, arg1))
            {
	            return true;
            }

            if (PrgOvervehicule.CheckCMD(parts,cmdName,arg1))
            {
	            return true;
            }

            if (MacroCMD.CheckCMDmultiple(parts, cmdName, arg1, arg2))
            {
	            return true;
            }
            
            #region Monoscan
            if (PrgMonoscanCMD.CheckCMD(parts, cmdName, arg1, isNum2, arg2Int, arg3))
            {
	            return false;
            }
            #endregion

            #region Superscan
            if (PrgSuperscanCMD.CheckCMD(parts, cmdName, arg1, arg2, isNum2, arg2Int, arg3))
            {
	            return true;
            }
            #endregion


            #region Ultrascan
            if (PrgUltrascanCMD.CheckCMD(parts, cmdName, arg1, isNum2, arg2Int, arg3))
            {
	            return false;
            }
            #endregion

            #region Hyperscan
            if (PrgHyperscanCMD.CheckCMD(parts, cmdName, arg1))
            {
	            return false;
            }
            #endregion

            #region VoiceModifier
            if (VoiceModifierCMD.CheckCMD(parts, cmdName, arg1))
            {
	            return true;
            }
            #endregion

            if (PrgConnexionLyoko.CheckCMD(parts, cmdName, arg1, arg2))
            {
	            return false;
            }

            // The null test short-circuits, so the reader handler is consulted only when the
            // console in use has a lecteurFd; otherwise the command goes on to the CD handler.
            if (Pupitre.GetCurrentlyUsed().lecteurFd != null &&
                PrgLecteurFdCMD.CheckCMD(parts, cmdName, arg1, arg2, isNum1, arg1Int)) return false;

            #region Lecteur CD
            if (PrgLecteurCD.CheckCMD(parts, cmdName, arg1, arg2))
            {
	            return true;
            }
            #endregion

            
            if (PrgMasterCodeCMD.CheckCMDmultiple(parts, cmdName, arg1, isNum1, arg1Int))
            {
	            return true;
            }

            #region Print
            if (PrgEquipmentCMD.CheckCMD(parts, cmdName, arg1, isNum1))
            {
	            return true;
            }
            #endregion

            if (SkidbladnirCMD.CheckCMD(parts, cmdName, arg1, arg2, isNum2, arg2Int, isNum3, arg3Int)) return false;

            if (PrgGMapCMD.CheckCMD(parts,cmdName,arg1, arg2)) return false;
            
            if (PrgNetHackCMD.CheckCMDmultiple(parts,cmdName,arg1, arg2)) return false;

            if (PrgNetControlCMD.CheckCMD(parts, cmdName, arg1, arg2)) return false;

            if (PrgFenleren.CheckCMD(parts, cmdName, arg1, isNum1)) return false;

            if (PrgSeaMapCMD.CheckCMD(parts, cmdName, arg1, arg2, isNum2, arg2Int, isNum3, arg3Int)) return true;

            if (PrgTransferProtocols.CheckCMD(parts, cmdName, arg1, arg2)) return true;

            if (PrgElevatorCMD.CheckCMD(parts, cmdName, arg1, arg2)) return true;

            if (PrgJournalTaldalorCMD.CheckCMD(parts, cmdName, arg1, isNum1, arg1Int)) return true;
            
            if (PrgVideoRecorderCMD.CheckCMD(parts,cmdName,arg1)) return false;

            if(PrgReplikaFactoryMapCMD.CheckCMD(parts,cmdName,arg1))return false;

            if (PrgReplikaFactoryPlanCMD.CheckCMD(parts, cmdName, arg1, isNum1, arg1Int, arg2))return true;
            if(CarthageCMD.CheckCMD(parts,cmdName,arg1,arg2,arg3,isNum1,isNum2,isNum3,isNum4,arg1Int,arg2Int,arg3Int,arg4Int))return false;

            // Name-based fallbacks, reached only when no handler above claimed the command.
            switch (cmdName)
            {
                case "":
                case " GetSoftwareCode() is null":
                    // Handled only from the OP console, yet it drives the whiteboard registered on
                    // OVH; from any other console the command is accepted with no action.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OP)
                    {
                        if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.OVH).installed) return false;
                        if (parts.Length == 0)
                        {
                            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.OVH).ExecuteOrClose();
                            return true;
                        }
                        // With five parts and the whiteboard open, arg1 must name an existing
                        // territory of type Errance to be switched in, else a green message is
                        // shown; with it closed, the interactive program IDs are reloaded instead.
                        if (parts.Length == 5)
                        {
                            if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.OVH).IsOpen())
                            {
                                if (Territoire.IsATerritoire(arg1) && Territoire.GetByName(arg1).tType == TypesTerritoires.Errance)
                                {
                                    ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.OVH).ChangeRT(Territoire.GetByName(arg1));
                                }
                                else
                                {
                                    MSG.Aff("accessibility", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                }
                                return true;
                            }

                            GestionnaireProcedures.ReloadIdsOfInteractivePrograms();
                        }

                        return true;
                    }
                    return true;
                case "buildCode":
                case "HIDE TPS FEEDBACK":
                    {
                        if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OP)
                        {
                            // OnCmd_MinMax on the OVH energy program gets the first look at arg1
                            // and the part count; if it takes them the call ends with false,
                            // otherwise a lone name toggles the program and longer commands return
                            // false.
                            if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.OVH).OnCmd_MinMax(arg1, parts.Length)) return false;
                            if (parts.Length == 1)
                            {
                                ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.OVH).ExecuteOrClose();
                                return true;
                            }
                            return false;
                        }
                        return true;
                    }
                case "toile déjà complétée, on peux donc la vider":
                case "challengeDESCR":
                    {
                        // Every path through this case returns true, whether or not the clock on
                        // the current OS gets toggled.
                        if (parts.Length == 0)
                        {
                            ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                            return true;
                        }
                        return true;
                    }
                case "OnGuideDemater EMPTY, not override":
                    {
                        // Unlike the cases above, this one targets the web program on the closest
                        // OS rather than a fixed one; a single part toggles it, six parts go
                        // through the checks below before opening, and any other count prints the
                        // white message and returns false.
                        if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(arg1, parts.Length)) return false;
                        if (parts.Length == 1)
                        {
                            ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                            return true;
                        }
                        if (parts.Length == 6)
                        {
                            if (arg1 == "BitmapContent/Spritesheet/sps_jeremieFiles" || arg1 == "")
                            {
                                // Opening an uninstalled web program is refused with a yellow
                                // message instead of a toggle.
                                if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                                {
                                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return false;
                                }
                                ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                                return false;
                            }
                            MSG.Aff("Damaged", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return true;
                        }
                        MSG.Aff("stillSpawnBase gameObject ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                        return false;
                    }
                case "2D_doorLock":
                    {
                        // In story mode a true prgVBuildLocked constant blocks the television
                        // program entirely, showing a thought bubble before any min/max or toggle
                        // handling.
                        if (VarG.gameMode == GameMode.story && StoryConstantList.GetConstant(StoryConstantType.prgVBuildLocked).IsTrue())
                        {
                            BubbleThoughtManager.Show(BubbleT.prgLocked, "heart", "OnExchangeGraphStop");
                            return false;
                        }
                        if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(arg1, parts.Length)) return false;
                        if (parts.Length == 1)
                        {
                            ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
                            return true;
                        }
                        return true;
                    }

                default:
                    break;
            }

            // Last handlers, tried only after the name switch found no case or fell to default;
            // CryptoSmasher alone also receives the raw unsplit string.
            if (PrgClonageLgCMD.CheckCMD(parts,cmdName,arg1,arg2,arg3,isNum1,isNum2,isNum3,isNum4,arg1Int,arg2Int,arg3Int,arg4Int)) return true;

            if (PrgCryptoSmasherCMD.CheckCMD(cmd, parts, cmdName, arg1, isNum1, arg1Int)) return false;

            if (PrgEnergieTransmCMD.CheckCMD(parts, cmdName, arg1, arg2, arg3, arg4, isNum1, isNum2, isNum3, arg3Int)) return false;

            if (PrgVMapCMD.CheckCMD(parts,cmdName,arg1,arg2,arg3,isNum1,isNum2,isNum3,isNum4,arg1Int,arg2Int,arg3Int,arg4Int)) return false;

            // Nothing claimed the command, so the call ends with false.
            return false;
        }
    }
}
