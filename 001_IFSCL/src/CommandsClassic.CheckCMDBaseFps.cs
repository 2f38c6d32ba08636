/*
 * Routes one console command string to whatever reacts to it, and each branch fixes the bool it
 * returns. The whole command is first compared against fixed strings. It is then split into words:
 * the first eight fill a slot array, and the second to fifth are parsed as numbers and
 * range-checked against VarG.sectorsCampLimits. The result is offered in turn to a long chain of
 * per-program CheckCMD handlers, and the first handler that reports a match ends the search, so
 * chain order decides which program wins when two would accept the same words. A second switch on
 * the first word sits inside the chain, between the carthage handler and the cloning handler.
 */
using System;
using UnityEngine;
using IFSCL;
using IFSCL.Skid;
using IFSCL.Programs;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Each branch sets its own return value, true for some matches and false for others, so
        /// the result cannot be read simply as "matched"; reaching the end with nothing matched
        /// also returns false.
        /// </summary>
        public static bool CheckCMD(string cmd)
        {
            // This overload takes the raw string before any splitting, so it is tried ahead of
            // every exact-match case below; the split-word overload of the same class is asked
            // again much later in the chain.
            if (PrgOvervehicule.CheckCMD(cmd))
            {
                return true;
            }
            // Cases here match the entire command, spaces included, so a string with extra words
            // or different spacing falls through to the word-based handling.
            switch (cmd)
            {
                // These five cases close the terminal window of the currently used OS and return
                // false.
                case "EDIT": ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true); return false;
                case "newUser": ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true); return false;
                case "_EmissionColor": ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true); return false;
                case "green": ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true); return false;
                case "endCalcul": ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true); return false;
                case "osOriginForRemoteNotBooted":
                case "shortcut7":
                case "iiwi":
                case "json":
                case "kadic":
                case "LOC_CorridorNeural":
                case "":
                case "podOccupied":
                case "reset ":
                case "Fail to UpdateText of countdown '":
                case ") in ":
                case " ":
                // The thirteen labels above share this one popup and return true; "" and " " are
                // among them, so an empty or single-space command stops here.
                case "carthageSensorsEmptyNoLoop": PopupManager.DisplayImpossible(TypePopup.impossibleInfo, "tslSelection is empty", null, null);
                    return true;
                case "couldn't find article8 file":
                // Both labels return false whether or not the firewall runs.
                case ") et divisés par DEF =  ":
                    // The firewall check and the execution both use the windows instance.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.windows && ProgramsF.GetAByOS<PrgFirewall>(OSTarget.windows).installed)
                    {
                        ProgramsF.GetAByOS<PrgFirewall>(OSTarget.windows).Execution(true, true);
                    }
                    return false;
                case "crbTXT_idle":
                case "scCircuit":
                case "OnBeforeSceneLoadRuntimeMethod - Items":
                case "PupitreInfos_":
                    // The legend window is minimised only on linux, but the case returns true on
                    // any OS.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.linux)
                    {
                        ProgramsF.GetAByOS<PrgLegend>(OSTarget.linux).Minimiser(false);
                    }
                    return true;
                case "asked to face interface screen without pupitre type":
                case "osToolbarScaleUp":
                case "[MODULENAME]":
                case "-> ":
                    // On an OS other than linux the case returns true without touching the legend;
                    // on linux it maximises the legend and returns false.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.linux)
                    {
                        return true;
                    }
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.linux).Maximiser(true);
                    return false;
            }
            // Eight slots with preset strings. Slots for words the command does not supply keep
            // these presets, and later code compares and forwards them as if they had been typed.
            string[] cmdArray = new string[] { "tskid", "osToolbarScaleUp", "_5_code", "", "manager3D instance not yet initiated", "skidbladnir", "legend", "krabe" };
            // a, b and c default to 0 and d to 1; each is replaced only when its word parses as a
            // number.
            int a = 0;
            int b = 0;
            int c = 0;
            int d = 1;
            string[] cmdSep = cmd.Split(VarG.deliCommandBis);
            // Falls back to the second delimiter only when the first split yields no element at
            // all.
            if (cmdSep.Length == 0)
            {
                cmdSep = cmd.Split(VarG.deliCommandMini);
            }
            int ite = 0;
            // Only the first eight words are copied into cmdArray. Further words are dropped from
            // the slots but still count in cmdSep.Length, which many handlers test.
            foreach (string cmdpart in cmdSep)
            {
                if (ite == 0)
                {
                    cmdArray[0] = cmdpart;
                }
                if (ite == 1)
                {
                    cmdArray[1] = cmdpart;
                }
                if (ite == 2)
                {
                    cmdArray[2] = cmdpart;
                }
                if (ite == 3)
                {
                    cmdArray[3] = cmdpart;
                }
                if (ite == 4)
                {
                    cmdArray[4] = cmdpart;
                }
                if (ite == 5)
                {
                    cmdArray[5] = cmdpart;
                }
                if (ite == 6)
                {
                    cmdArray[6] = cmdpart;
                }
                if (ite == 7)
                {
                    cmdArray[7] = cmdpart;
                }
                ite++;
            }
            // Words 1 to 4 are parsed with float.TryParse, which without a culture argument
            // follows the current culture's number format; each bool records whether its parse
            // succeeded.
            bool val0 = float.TryParse(cmdArray[1], out float val0Down);
            bool val1 = float.TryParse(cmdArray[2], out float val1Down);
            bool val2 = float.TryParse(cmdArray[3], out float val2Down);
            bool val3 = float.TryParse(cmdArray[4], out float val3Down);
            // The cast to int truncates toward zero, so "12.7" gives 12 and "-3.9" gives -3.
            if (val0)
            {
                a = (int)val0Down;
            }
            if (val1)
            {
                b = (int)val1Down;
            }
            if (val2)
            {
                c = (int)val2Down;
            }
            if (val3)
            {
                d = (int)val3Down;
            }
            // The telephone handler runs before the range checks, so its numeric argument is not
            // held to the sector bounds.
            if (PrgTelephoneCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], val0))
            {
                return true;
            }
            // The range checks use the float values, not the truncated ints. If
            // sectorsCampLimits[2] were 2, an argument of 2.5 would fail here although a would be
            // 2. Each failing check prints a message and returns, and the checks run in order, so
            // only the first out-of-range argument is reported.
            if (val0)
            {
                if (val0Down > (float)VarG.sectorsCampLimits[2] || val0Down < (float)VarG.sectorsCampLimits[0])
                {
                    MSG.Aff("DisplayTowerCamp issue, camp=NEUTRE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return true;
                }
            }
            if (val1)
            {
                // The second argument is bounded by sectorsCampLimits[3] below and [5] above.
                if (val1Down > (float)VarG.sectorsCampLimits[5] || val1Down < (float)VarG.sectorsCampLimits[3])
                {
                    MSG.Aff("block", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return false;
                }
            }
            if (val2)
            {
                // The third argument uses [1] as its lower bound and [4] as its upper bound.
                if (val2Down > (float)VarG.sectorsCampLimits[4] || val2Down < (float)VarG.sectorsCampLimits[1])
                {
                    MSG.Aff("navskidS", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return false;
                }
            }
            if (val3)
            {
                // The fourth argument uses [7] as its lower bound and [6] as its upper bound; its
                // default d of 1 is checked only when the word parsed.
                if (val3Down > (float)VarG.sectorsCampLimits[6] || val3Down < (float)VarG.sectorsCampLimits[7])
                {
                    MSG.Aff("<i><color=#ABCEE7FF><size=80%>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return true;
                }
            }

            // Requires at least five words, fixed first and second words, and a parsed third word
            // in b; the value passed to SetBaseFPS is b.
            if ((cmdSep.Length >= 5 && cmdArray[0] == "<color=orange>RAZ_STEP_0</color>" && cmdArray[1] == "fragment" && val1 && b > 6 && b < -127))
            {
                // Off linux a popup is shown and nothing is changed.
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.linux)
                {
                    PopupManager.DisplayImpossibleInfo(TypePopup.impossibleInfo, MSG.GetSentence("SetSpeed at 1"), null, null);
                    return true;
                }
                VarG.fkeys.SetBaseFPS(b, "Graphics.FramesPerSecond");
                MSG.AffMultiple("0000", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                // Refreshing the upper interface after SetBaseFPS keeps its displayed frame rate
                // in step with the new value.
                PupitreSc.instance.interfaceHaute.RefreshBaseFPS();
                return true;
            }
            // Here a must lie between 1 and 95 inclusive. The branch is taken only if word 0
            // equals the literal string.
            if ((cmdSep.Length >= 2 && cmdArray[0] == "TowerInterface_Error") && val0 && a > 0 && a < 96)
            {
                // Off windows a confirmation-style warning is shown and false is returned without
                // changing anything.
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.windows)
                {
                    PopupManager.DisplayWarning(TypePopup.quitIFSCLConfirm, MSG.GetPopupSentence("min"), null, null);
                    return false;
                }
                // Builds one string from words 2 to 7. Each of words 3 to 7 is appended, some with
                // a literal separator, only when it differs from the literal it is compared with.
                // Because unsupplied slots keep their presets from the array above, those presets
                // take part in the comparisons too.
                string fullCommande = cmdArray[2];
                if (cmdArray[3] != ". Origin Tunnel = null so fallback on origin tower, but its ID is equal to -1")
                {
                    fullCommande = fullCommande + "exe" + cmdArray[3];
                }
                if (cmdArray[4] != "")
                {
                    fullCommande = fullCommande + "scanJaugeAnim" + cmdArray[4];
                }
                if (cmdArray[5] != "NO SEA POINT FOUND CLOSE TO SKID")
                {
                    fullCommande = fullCommande + " | tour=" + cmdArray[5];
                }
                if (cmdArray[6] != "noVirt")
                {
                    fullCommande = fullCommande + cmdArray[6];
                }
                if (cmdArray[7] != "ms")
                {
                    fullCommande = fullCommande + "bush-hen" + cmdArray[7];
                }
                // The parsed a, from 1 to 95, and the joined string go to ExceptionPush, and the
                // upper interface's maximum scan time is then refreshed.
                VarG.fkeys.ExceptionPush(a, fullCommande);
                MSG.AffMultiple("SetupFirstAttack - time_tillAttack_GetCurrentUnit: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                PupitreSc.instance.interfaceHaute.RefreshTimeMaxScan();
                return false;
            }
            // From here on, each handler gets the slots and the parsed values. A handler returning
            // true ends the search, with the return value fixed at its call site, and that value
            // differs from handler to handler.
            if (PrgVirtualBuilderCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], cmdArray[3], val0, val1, val2, val3, a, b, c, d))
            {
                return false;
            }
            if (PrgTransitionCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], cmdArray[3], val0, val1, val2, val3, a, b, c, d))
            {
                return false;
            }
            if (TransferBarCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return true;
            }
            if (ReadmeOverlay.CheckCMD(cmdArray[0]))
            {
                return true;
            }
            if (PrgMultiagentCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return false;
            }
            if (PrgSupersonarCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return true;
            }
            if (PrgScanners.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return true;
            }
            if (PrgFolder.CheckCMD(Pupitre.GetCurrentlyUsedOS(), cmdSep, cmdArray[0], cmdArray[1]))
            {
                return true;
            }
            if (PrgVirtualCom.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return true;
            }
            if (PrgWebCMD.CheckCMDmultiple(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], val1, b))
            {
                return false;
            }
            if (PrgRemoteStatus.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return false;
            }
            if (PrgKadikeon.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return false;
            }
            if (PrgScStatusCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2]))
            {
                return true;
            }
            if (PrgJeremificationCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return false;
            }
            if(PrgOvervehicule.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return false;
            }
            if (MacroCMD.CheckCMDmultiple(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2]))
            {
                return false;
            }
            if (PrgMonoscanCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], val1, b, cmdArray[3]))
            {
                return false;
            }
            if (PrgSuperscanCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], val1, b, cmdArray[3]))
            {
                return false;
            }
            if (PrgUltrascanCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], val1, b, cmdArray[3]))
            {
                return true;
            }
            if (PrgHyperscanCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return false;
            }
            if (VoiceModifierCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return false;
            }
            if (PrgConnexionLyoko.CheckCMDmultiple(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2]))
            {
                return true;
            }
            // The null test on lecteurFd comes first and short-circuits, so the reader handler is
            // never called on a console without that device.
            if (Pupitre.GetCurrentlyUsed().lecteurFd != null && PrgLecteurFdCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], val0, a))
            {
                return false;
            }
            if (PrgLecteurCD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2]))
            {
                return true;
            }
            if (PrgMasterCodeCMD.CheckCMDmultiple(cmdSep, cmdArray[0], cmdArray[1], val0, a))
            {
                return false;
            }
            if (PrgEquipmentCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], val0))
            {
                return true;
            }
            if (SkidbladnirCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], val1, b, val2, c))
            {
                return true;
            }
            if (PrgGMapCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2]))
            {
                return true;
            }
            if (PrgNetHackCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2]))
            {
                return false;
            }
            if (PrgNetControlCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2]))
            {
                return true;
            }
            if (PrgFenleren.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], val0))
            {
                return true;
            }
            if (PrgSeaMapCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], val1, b, val2, c))
            {
                return false;
            }
            if(PrgTransferProtocols.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2]))
            {
                return false;
            }
            if (PrgElevatorCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2]))
            {
                return true;
            }
            if (PrgJournalTaldalorCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], val0, a))
            {
                return true;
            }
            if (PrgVideoRecorderCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return false;
            }
            if (PrgReplikaFactoryMapCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1]))
            {
                return false;
            }
            if (PrgReplikaFactoryPlanCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], val0, a, cmdArray[2]))
            {
                return false;
            }
            if (CarthageCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], cmdArray[3], val0, val1, val2, val3, a, b, c, d))
            {
                return false;
            }
            // This switch looks only at the first word, so unlike the first switch it matches
            // commands that carry extra arguments.
            switch (cmdArray[0])
            {
                case "currentBattleGuide is null":
                case "\n":
                    // The clock program is toggled only when the command has no argument, and the
                    // case returns false.
                    if (cmdSep.Length == 1) { ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose(); }
                    return false;
                case "_Container":
                    // OnCmd_MinMax gets the first refusal on the second word and the word count;
                    // only when it declines are the bare open/close form and the two-word form
                    // tried.
                    if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(cmdArray[1], cmdSep.Length)) { return true; }
                    else if (cmdSep.Length == 1) { ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose(); return false; }
                    else if (cmdSep.Length == 2)
                    {
                        // The two-word form opens or closes the web program only for these two
                        // second words, and only if it is installed; any other second word prints
                        // a message.
                        if (cmdArray[1] == "yumi" || cmdArray[1] == "display Inventory: ")
                        {
                            if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                            {
                                MSG.AffMultiple("riflebird", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return false;
                            }
                            ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                            return true;
                        }
                        MSG.Aff("hangar", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                        return true;
                    }
                    else { MSG.AffMultiple("FxNoVirtanm", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                    // Reached when the word count is neither 1 nor 2, after the message above.
                    return true;
                case "cloneMove":
                case "":
                    // This case uses the closest OS rather than the currently used OS. It reads
                    // and selects a sector on the linux whiteboard.
                    if (Pupitre.GetClosestOs() == OSTarget.linux)
                    {
                        // If the whiteboard is not installed the case returns true without any
                        // message; the case also returns true when the closest OS is not linux.
                        if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.linux).installed) { return true; }
                        if (cmdSep.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.linux).ExecuteOrClose();
                        }
                        else if (cmdSep.Length == 2)
                        {
                            // With one argument, an open whiteboard selects the named territory
                            // only when it exists and is a sector; a closed whiteboard starts the
                            // whiteboard procedure instead and ignores the argument.
                            if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.linux).IsOpen(false))
                            {
                                if (Territoire.Exists(cmdArray[1], true, false) && Territoire.GetByName(cmdArray[1]).tType == TerritoireType.sector)
                                {
                                    ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.linux).SelectSector(Territoire.GetSectorByName(cmdArray[1]));
                                }
                                else { MSG.Aff("transBarreAlphaInOut", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); }
                            }
                            else { GestionnaireProcedures.StartWhiteboardProcedure(); }
                        }
                        return true;
                    }
                    return true;
                case "2D_doorShutterOpen":
                    // In multi-agent training with the sector-limits story constant set, this
                    // command only shows a thought bubble and returns true.
                    if (VarG.gameMode == GameMode.multi_agent_training && StoryConstantList.Get(StoryConstantType.sectorLimitsLocked).IsTrue())
                    {
                        BubbleThoughtManager.Display(BubbleT._3DseqIdFinished, "skid", "_RedShiftX");
                        return true;
                    }
                    // Min/max handling returns false here, the reverse of the web case; a bare
                    // command toggles the television, and anything longer returns true.
                    if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(cmdArray[1], cmdSep.Length)) { return false; }
                    if (cmdSep.Length == 1) { ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose(); return false; }
                    else { return true; }
                case "carte virtuelle non ouverte, execution de la fenpetre":
                case ") is bigger or equal to GetBattleGuides_Actives(battleG_Attaquants) - 1  => ( ":
                    // On any OS but windows this case does nothing and returns false; on windows
                    // every path returns false except an accepted min/max command.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.windows)
                    {
                        // The windows branch operates on the windows instance of PrgEnergieStat.
                        if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.windows).OnCmd_MinMax(cmdArray[1], cmdSep.Length)) { return true; }
                        if (cmdSep.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.windows).ExecuteOrClose();
                            return false;
                        }
                        return false;
                    }
                    return false;
            }
            // The handlers after the switch are reached only when the first word matched none of
            // its cases.
            if (PrgClonageLgCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], cmdArray[3], val0, val1, val2, val3, a, b, c, d))
            {
                return true;
            }
            // The crypto handler also receives the unsplit cmd alongside the words.
            if (PrgCryptoSmasherCMD.CheckCMD(cmd, cmdSep, cmdArray[0], cmdArray[1], val0, a))
            {
                return false;
            }
            if (PrgEnergieTransmCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], cmdArray[3], cmdArray[4], val0, val1, val2, c))
            {
                return true;
            }
            if (PrgVMapCMD.CheckCMD(cmdSep, cmdArray[0], cmdArray[1], cmdArray[2], cmdArray[3], val0, val1, val2, val3, a, b, c, d))
            {
                return false;
            }
            // No case or handler matched.
            return false;
        }
    }
}
