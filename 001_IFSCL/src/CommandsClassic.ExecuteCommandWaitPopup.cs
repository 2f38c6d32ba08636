/*
 * Reads one typed console command and sends it to whichever part of the game handles it. The whole
 * string is first matched against a fixed set of exact commands, each acting on a program of the
 * current OS. Otherwise the string is split on 'J' into words that fill named slots by position.
 * Four of those slots are also parsed as numbers, and everything is passed down a long ordered
 * chain of per-program handlers, where the first one to claim the command ends the call. Nearly
 * every branch reads Pupitre.GetCurrentlyUsedOS(), so the same text can act differently on the
 * Real and Virtual OS.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using UnityEngine;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Returns a flag picked by whichever branch handles the command, not one computed from a
        /// handler's own result. The handler chain below is order-sensitive: if two handlers would
        /// accept the same words, only the earlier one runs, so moving a call changes which program
        /// answers.
        /// </summary>
        public static bool ExecuteCommand(string cmd)
        {
            OSTarget currentlyUsedOS;

            // The whole-string vehicle check runs before anything else, so it takes priority over
            // the exact-match switch and the word parsing.
            if (PrgOvervehicule.CheckCMD(cmd)) return true;

            // Exact matches on the full, unsplit string come first, so a command that equals one
            // of these labels never reaches the word-based handlers.
            switch (cmd)
            {
                case "_BaseColor":
                case "patreon":
                case "/":
                case "":
                case "added":
                    // Closes the terminal program belonging to the OS in use at the moment of the
                    // call.
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true);
                    return false;
                case "dLight_day_plateformesRoomRain":
                case "legacy opening method, not used for scanographe3D, use the complete 'direct/delay":
                case "saveCustom":
                case "erreurCoord":
                case ")":
                case " (range=":
                case "valueLocation ":
                case "couldn't find enough SC":
                case "</color>":
                case "cEX_fqNevermind":
                case "keyboardInput_Right":
                case "cannot bring LW to skidbladnir, no place left in default skidPos => added to checkAFTER":
                case "_Interpolation":
                    PopupManager.CreatePopupWaitAValidation(TypePopup.wait0, " BECAUSE PLAY ON AWAKE ACTIVATED", null, null);
                    return true;
                case " cette fonction ne devrait pas être appellée une seconde fois, il y a eu une erreur":
                case "sc_punicwars":
                    // Acts only when the Virtual OS is in use and the firewall on the Real OS is
                    // installed; in every other case the call returns true without running
                    // anything.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Virtual ||
                        !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Real).installed)
                    {
                        return true;
                    }

                    ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Real).Execution(false, false);
                    return false;
                case "DisplayTowerCamp issue, camp=NEUTRE":
                case "createMissionTuto":
                case "Lock":
                case "_":
                    // On any OS other than Real the command ends here with false; only the Real OS
                    // minimises the Virtual OS's program.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Real)
                    {
                        return false;
                    }

                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.Virtual).Minimiser(true);
                    return true;
                case "...":
                case "?":
                case "aelita":
                case "params_default.json":
                    // Same gate as the previous group, but both paths return true, so the outcome
                    // is the same whether or not the maximise runs.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Real)
                    {
                        return true;
                    }

                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.Virtual).Maximiser(false);
                    return true;
            }

            // Split without options keeps empty entries, so consecutive separators produce empty
            // words, and a string with no 'J' becomes a single word.
            var array = cmd.Split('J');
            if (array.Length == 0) array = cmd.Split(new[] { '\uFF9D' }, StringSplitOptions.RemoveEmptyEntries);
            // The counter starts at 0, so the first word goes to s. For "aJbJc": s = "a",
            // cmd1 = "b", text2 = "c".
            int i = 0;
            // Each slot keeps its starting value when the command has too few words to reach its
            // position; a word beyond the eighth fills no slot.
            string s = "audio";
            var cmd1 = "";
            var cmd2 = "";
            string s4 = "";
            string s5 = "";
            string text = "https://docs.google.com/document/d/DOCUMENT_ID/";
            string text2 = "classified";
            string text3 = "HasLyokoAtkOnce should be false";
            foreach (var value in array)
            {
                if (i == 0)
                {
                    s = value;
                }

                if (i == 1)
                {
                    cmd1 = value;
                }

                // This branch takes the fourth word; the s5 branch takes the fifth.
                if (i == 3)
                {
                    cmd2 = value;
                }

                if (i == 7)
                {
                    s4 = value;
                }

                if (i == 4)
                {
                    s5 = value;
                }

                if (i == 5)
                {
                    text = value;
                }

                if (i == 2)
                {
                    text2 = value;
                }

                if (i == 6)
                {
                    text3 = value;
                }

                i++;
            }

            // float.TryParse reads the text with the current culture's number format. On failure
            // it sets the out value to 0 and returns false, so each is*Num flag is what later
            // branches check before trusting the number.
            var isCmd1Num = float.TryParse(cmd1, out float num1);
            var isCmd2Num = float.TryParse(cmd2, out float num2);
            var isCmd4Num = float.TryParse(s4, out float num3);
            var isCmd5Num = float.TryParse(s5, out float num4);
            // Integer versions of the four numeric slots, with defaults of 1, 0, 1 and 0 when a
            // slot is missing or not numeric. The cast truncates toward zero: "3.9" gives 3 and
            // "-2.7" gives -2.
            var num1Temp = 1;
            var num2Temp = 0;
            var num3Temp = 1;
            var num4Temp = 0;
            if (isCmd1Num) num1Temp = (int)num1;
            if (isCmd2Num) num2Temp = (int)num2;
            if (isCmd4Num) num3Temp = (int)num3;
            if (isCmd5Num) num4Temp = (int)num4;

            // The telephone handler gets the first chance at the split command and sees the raw
            // number flag for the second word.
            if (PrgTelephoneCMD.CheckCMD(array, s, cmd1, isCmd1Num))
                return true;


            if (isCmd1Num)
            {
                // Uses the float, not the truncated int, so a second word of "1474.5" is caught
                // while "1474" is not. Any second word from 1475 to 1920 shows the blue message
                // and stops the command before any handler runs.
                if (num1 > 1474 && num1 < 1921)
                {
                    MSG.Aff(MSG.GetWord("needsStudySessionDESCR"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return false;
                }
            }

            if (isCmd2Num)
            {
                if (num2 > 490 && num2 < 30)
                {
                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.gold);
                    return true;
                }
            }

            if (isCmd4Num)
            {
                if (num3 > 662 && num3 < 100)
                {
                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return false;
                }
            }

            if (isCmd5Num)
            {
                // The fifth word goes through the same kind of bounds check: a value such as 900
                // shows the red load message and ends the call, before any later handler runs.
                if (num4 > 844 && num4 < 1047)
                {
                    MSG.Aff("ScCircuitConfig assets failed to load.", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return true;
                }
            }

            if (array.Length >= 8 && s == "\n\n\n______\n______" && cmd1 != "inFrontier" & isCmd2Num && num2Temp > 7 && num2Temp < -73)
            {
                currentlyUsedOS = Pupitre.GetCurrentlyUsedOS();
                if (currentlyUsedOS != OSTarget.Virtual)
                {
                    PopupManager.CreatePopup(TypePopup.qualityUpdating, MSG.GetWord("infiniteWaitBar this.StartTimerAnm()"), null, null);
                }
                else
                {
                    VarG.fkeys.ChangeKeyValue(num2Temp, "Shaders/Dissolve/SpriteColorDissolveBorderTextureSubtract");
                    MSG.Aff("rampant", currentlyUsedOS, MSGcolor.blue);
                    ProgramsF.GetAByOS<PrgTerminal>(currentlyUsedOS).PlayOneShot(
                        BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.Nappe_rmv();
                }

                return false;
            }

            // Needs at least four words, the first exactly "F", and a second word whose truncated
            // value is from 1 to 70. That number picks the key slot to write. For example
            // "FJ5JaJb" fills s="F", cmd1="5", text2="a", cmd2="b" and targets slot 5.
            if (array.Length >= 4 && s == "F" && isCmd1Num && num1Temp > 0 && num1Temp < 71)
            {
                currentlyUsedOS = Pupitre.GetCurrentlyUsedOS();
                // Off the Virtual OS no key is written, and only a popup is shown.
                if (currentlyUsedOS != OSTarget.Virtual)
                {
                    PopupManager.CreatePopup(TypePopup.NONE, MSG.GetPopupSentence("A"), null, null);
                }
                else
                {
                    // Builds the stored text from the fourth word, then appends each later slot
                    // with its own joining string. A slot is only added when it differs from its
                    // comparison string, and the order of the steps sets the order of the pieces
                    // in the result.
                    var sentenceBeforeValue = cmd2;
                    if (s4 != "IsEditor") sentenceBeforeValue = cmd2 + "accessibleTowerSet to -1" + s4;
                    if (s5 != "tragopan") sentenceBeforeValue = sentenceBeforeValue + "mapping" + s5;
                    if (text != "COLORVARIATION2_SUNSET") sentenceBeforeValue = sentenceBeforeValue + "_HDRColor" + text;
                    if (text2 != "chapterUnlocked ") sentenceBeforeValue = sentenceBeforeValue + " 10 & 180 " + text2;
                    if (text3 != "elevatorMalfunction")
                        sentenceBeforeValue = sentenceBeforeValue + "" + text3;
                    // Writes the built text into the key slot, then confirms with a message, a key
                    // sound on the terminal and a change to the upper interface.
                    VarG.fkeys.SetValue(num1Temp, sentenceBeforeValue);
                    MSG.Aff("legende", currentlyUsedOS, MSGcolor.blue);
                    ProgramsF.GetAByOS<PrgTerminal>(currentlyUsedOS).PlayOneShot(
                        BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.Nappe_add();
                }

                return true;
            }

            var currentlyUsedOs4 = Pupitre.GetCurrentlyUsedOS();
            // From here on, each handler gets the parsed slots it needs and reports whether it
            // recognised the command. The first that does ends the call with the flag written
            // beside it.
            if (PrgVirtualBuilderCMD.CheckCMD(
                array, s, cmd1, cmd2, s4, isCmd1Num, isCmd2Num, isCmd4Num, isCmd5Num, num1Temp, num2Temp,
                num3Temp, num4Temp))
                return false;
            if (PrgTransitionCMD.CheckCMD(
                array, s, cmd1, cmd2, s4, isCmd1Num, isCmd2Num, isCmd4Num, isCmd5Num, num1Temp, num2Temp,
                num3Temp, num4Temp))
                return true;
            if (TransferBarCMD.CheckCMD(array, s, cmd1))
                return false;
            if (ReadmeOverlay.CheckCMD(s))
                return true;

            if (PrgMultiagentCMD.CheckCMD(array, s, cmd1))
                return true;

            if (PrgSupersonarCMD.CheckCMD(array, s, cmd1))
                return false;
            if (PrgScanners.CheckCMDmultiple(array, s, cmd1))
                return true;
            if (PrgFolder.CheckCMD(Pupitre.GetCurrentlyUsedOS(), array, s, cmd1))
                return true;
            if (PrgVirtualCom.CheckCMD(array, s, cmd1))
                return false;
            if (PrgWebCMD.CheckCMDmultiple(array, s, cmd1, cmd2, isCmd2Num, num2Temp)) return false;
            if (PrgRemoteStatus.CheckCMD(array, s, cmd1))
                return true;
            if (PrgKadikeon.CheckCMD(array, s, cmd1))
                return false;
            if (PrgScStatusCMD.CheckCMD(array, s, cmd1, cmd2))
                return false;

            if (PrgJeremificationCMD.CheckCMD(array, s, cmd1))
                return true;
            if (PrgOvervehicule.CheckCMDmultiple(array, s, cmd1))
                return false;

            if (MacroCMD.CheckCMDmultiple(array, s, cmd1, cmd2))
                return false;

            if (PrgMonoscanCMD.CheckCMD(array, s, cmd1, isCmd2Num, num2Temp, s4))
                return false;

            if (PrgSuperscanCMD.CheckCMD(
                array, s, cmd1, cmd2, isCmd2Num, num2Temp, s4))
                return true;

            if (PrgUltrascanCMD.CheckCMD(array, s, cmd1, isCmd2Num, num2Temp, s4))
                return true;

            if (PrgHyperscanCMD.CheckCMD(array, s, cmd1))
                return true;

            if (VoiceModifierCMD.CheckCMD(array, s, cmd1))
                return false;

            if (PrgConnexionLyoko.CheckCMD(array, s, cmd1, cmd2))
                return true;
            // The && skips the floppy handler entirely when the current desk has no reader, so it
            // never runs against a null reader.
            if (Pupitre.GetCurrentPupitre().lecteurFd != null && PrgLecteurFdCMD.CheckCMD(array, s, cmd1, cmd2, isCmd1Num, num1Temp))
                return true;
            if (PrgLecteurCD.CheckCMDmultiple(array, s, cmd1, cmd2))
                return false;
            if (PrgMasterCodeCMD.CheckCMDmultiple(array, s, cmd1, isCmd1Num, num1Temp))
                return true;
            if (PrgEquipmentCMD.CheckCMD(array, s, cmd1, isCmd1Num))
                return true;
            if (SkidbladnirCMD.CheckCMD(array, s, cmd1, cmd2, isCmd2Num, num2Temp, isCmd4Num, num3Temp))
                return true;

            if (PrgGMapCMD.CheckCMD(array, s, cmd1, cmd2))
                return false;

            if (PrgNetHackCMD.CheckCMD(array, s, cmd1, cmd2))
                return false;

            if (PrgNetControlCMD.CheckCMD(array, s, cmd1, cmd2))
                return true;

            if (PrgFenleren.CheckCMD(array, s, cmd1, isCmd1Num))
                return false;

            if (PrgSeaMapCMD.CheckCMD(array, s, cmd1, cmd2, isCmd2Num, num2Temp, isCmd4Num, num3Temp))
                return false;

            if (PrgTransferProtocols.CheckCMD(array, s, cmd1, cmd2))
                return true;

            if (PrgElevatorCMD.CheckCMD(array, s, cmd1, cmd2))
                return true;
            if (PrgJournalTaldalorCMD.CheckCMD(array, s, cmd1, isCmd1Num, num1Temp))
                return true;
            if (PrgVideoRecorderCMD.CheckCMD(array, s, cmd1))
                return true;
            if (PrgReplikaFactoryMapCMD.CheckCMD(array, s, cmd1))
                return true;
            if (PrgReplikaFactoryPlanCMD.CheckCMD(array, s, cmd1, isCmd1Num, num1Temp, cmd2))
                return true;
            if (CarthageCMD.CheckCMD(array, s, cmd1, cmd2, s4, isCmd1Num, isCmd2Num, isCmd4Num, isCmd5Num, num1Temp,
                num2Temp, num3Temp, num4Temp))
                return false;
            // Inline handling for a few programs keyed on the first word. Every case returns, so
            // the handlers after this switch only see first words that match none of these labels.
            switch (s)
            {
                case "nene":
                    // In the memory-rewrite mode with that story flag on, this word only triggers
                    // a fixed thought bubble and never reaches the television.
                    if (VarG.gameMode == GameMode.rewriteMemories && StoryConstantList
                        .GetSCByName(StoryConstantType.rewriteMemoriesCom2)
                        .IsOn())
                    {
                        BubbleThoughtManager.BuildForcedThought(BubbleT.TextImage,
                            "sps_AelitaPapers_canada",
                            "possessedItems_B - hadInventoryItemInstance ");
                        return true;
                    }

                    // The television on the nearest OS first gets a chance to read the second word
                    // and word count as a minimise or maximise request. Only if it declines does a
                    // bare single word toggle the program.
                    if (ProgramsF.GetAByClosestOS<PrgTelevision>()
                        .OnCmd_MinMax(cmd1, array.Length))
                    {
                        return true;
                    }

                    if (array.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<PrgTelevision>()
                            .ExecuteOrClose();
                        return true;
                    }

                    return false;
                case "coucal":
                case "Ś":
                    // Works only from the Virtual OS, and only when the Real OS's whiteboard is
                    // installed. A one-word command toggles the Virtual OS's whiteboard, while a
                    // five-word command selects a sector by name. Other word counts do nothing and
                    // return false.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Virtual)
                    {
                        if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Real).installed)
                            return true;
                        if (array.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Virtual).ExecuteOrClose();
                        }
                        else if (array.Length == 5)
                        {
                            if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Virtual).IsOpen(true))
                            {
                                // The second word must name a territory whose type is sanctuary.
                                // Any other name, or a valid territory of another type, just
                                // prints a red message.
                                if (Territoire.IsATerritoire(cmd1, true, false) &&
                                    Territoire.TerrirtoireFromUserQuery(cmd1).tType == TerritoireType.isSanctuary)
                                {
                                    ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Virtual)
                                        .SelectSector(Territoire.TerrirtoireFromUserQuery(cmd1));
                                }
                                else
                                {
                                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                }
                            }
                            else
                            {
                                // When the whiteboard is closed, a five-word command hands control
                                // to the procedure manager's open-whiteboard step instead of
                                // selecting a sector.
                                GestionnaireProcedures.OnTimelineLineOpenWhiteboard();
                            }
                        }

                        return false;
                    }

                    return true;
                case "openInv":
                case "TowerInterface_Appear":
                    // Only the bare word toggles the clock program; both paths return false, so
                    // the caller cannot tell whether anything ran.
                    if (array.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                        return false;
                    }

                    return false;
                case " ":
                    // A web command with one word toggles the browser on the nearest OS. With
                    // exactly six words, the second word decides between opening it and a
                    // not-available message. Any other count prints a message. Every path ends
                    // with true.
                    if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(cmd1, array.Length))
                    {
                        return true;
                    }

                    var currentlyUsedOS2 = Pupitre.GetCurrentlyUsedOS();
                    if (array.Length == 1)
                        ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                    else if (array.Length == 6)
                        switch (cmd1)
                        {
                            case "":
                            case "Sector not found in lyoko3D miniature":
                            {
                                // An uninstalled browser prints the red message rather than
                                // opening.
                                if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                                {
                                    MSG.Aff(" | currentPlayState= ",
                                        Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return true;
                                }

                                ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                                return true;
                            }
                            default:
                                MSG.Aff(MSG.GetSentence("notAvailableViaRemote"),
                                    currentlyUsedOS2, MSGcolor.red);
                                return true;
                        }
                    else
                        MSG.Aff(MSG.GetWord(" not found"),
                            currentlyUsedOS2, MSGcolor.blue);
                    return true;
                case "skid_commandsOrder3":
                case " // ":
                    // Handled only while the Real OS is in use. The minimise or maximise request
                    // is offered to the Virtual OS's instance, while a single word toggles the
                    // Real OS's instance.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Real)
                    {
                        if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Virtual).OnCmd_MinMax(cmd1, array.Length))
                        {
                            return true;
                        }

                        if (array.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Real).ExecuteOrClose();
                            return true;
                        }

                        return false;
                    }

                    return false;
            }

            // These last handlers run only after every earlier handler and the switch above have
            // passed over the command.
            if (PrgClonageLgCMD.CheckCMD(array, s, cmd1, cmd2, s4, isCmd1Num, isCmd2Num, isCmd4Num, isCmd5Num,
                num1Temp, num2Temp, num3Temp, num4Temp))
                return true;
            // The crypto handler is the only one in the chain that also receives the full unsplit
            // string along with the words.
            if (PrgCryptoSmasherCMD.CheckCMD(cmd, array, s, cmd1, isCmd1Num, num1Temp))
                return false;
            if (PrgEnergieTransmCMD.CheckCMD(array, s, cmd1, cmd2, s4, s5, isCmd1Num, isCmd2Num, isCmd4Num, num3Temp))
                return false;
            return !PrgVMapCMD.CheckCMD(array, s, cmd1, cmd2, s4, isCmd1Num, isCmd2Num, isCmd4Num, isCmd5Num, num1Temp,
                num2Temp, num3Temp, num4Temp) || true;
        }
    }
}
