/*
 * Routes one console command string to the matching game action. First, a handler gets the raw
 * text, and exact whole-string matches are handled by a switch. Otherwise the text is cut at every
 * 'o' into segments. Fixed segment positions become named pieces, and four of them are parsed as
 * numbers. Range checks and two key-binding shortcuts run next, and then a long ordered chain of
 * per-program handlers gets the command. The first handler that reports true ends the search. A
 * second switch on the first segment and a final handler chain come last.
 */
using System;
using UnityEngine;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// The return value is a fixed literal per branch, not the handler's own result. For
        /// example, a claim by the VirtualBuilder handler returns false, while one by the
        /// Transition handler returns true.
        /// </summary>
        public static bool ExecuteCommandClassic(string cmd)
        {
            // This overload sees the unsplit text before any other check. The same program is
            // offered the split pieces again further down, through a different overload.
            if (IFSCL.Programs.PrgOvervehicule.ExecuteCommandOvervehicule(cmd)) return true;

            // These cases match only when the whole command equals the literal exactly, including
            // case and surrounding spaces. They run before any splitting or number parsing.
            switch (cmd)
            {
                case "subsystem.<mark=#4683BC20>off</mark>":
                case "ai":
                case "rampant":
                case "normal_fem":
                case "":
                    // The empty command lands here too. It closes the terminal window of the OS
                    // the player is currently using and reports false.
                    ProgramsF.GetAByOS<Programs.PrgTerminal>(RealWorld.Pupitre.GetCurrentlyUsedOS()).CloseWin();
                    return false;
                case "UNKNOWN.gpbs":
                case "SUPERC/ Fade_Lights ":
                case " ":
                case "Silent auto save triggered":
                case "dLight_nightRain":
                case " is supersmoked By  => ":
                case "[X]":
                case "sectors":
                case "e":
                case "DeviceModel":
                case "mapping":
                case "cloneDoCreate":
                    UI.PopupManager.Init(UI.TypePopup.anwConfirm, "");
                    return true;
                case "UNKNOWN DATA":
                case "_EmissionColor":
                    // The firewall belongs to OS_DG, but it is run only when the player is on OS_C
                    // and it is installed there. The case returns true whether or not it ran.
                    if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_C && ProgramsF.GetAByOS<Programs.PrgFirewall>(OSTarget.OS_DG).installed)
                        ProgramsF.GetAByOS<Programs.PrgFirewall>(OSTarget.OS_DG).Execution(true);
                    return true;
                case "couldn't PushFront window of program ":
                case "</color>":
                case "indispo":
                case "diaryaelita":
                    // This group only acts on OS_DG. On any other OS it returns false without
                    // touching the Legend window.
                    if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_DG)
                        return false;
                    // Minimises the Legend program of OS_C, even though the command was typed on
                    // OS_DG.
                    ProgramsF.GetAByOS<Programs.PrgLegend>(OSTarget.OS_C).Minimiser();
                    return true;
                case "call/":
                case "sora":
                case "cannot play cutscene with null timeline asset":
                    // This is the reverse of the previous group. Off OS_DG it returns true with no
                    // action, and on OS_DG it maximises OS_C's Legend and returns false.
                    if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_DG)
                        return true;
                    ProgramsF.GetAByOS<Programs.PrgLegend>(OSTarget.OS_C).Maximiser();
                    return false;
            }


            // Each of these defaults survives only when the command has too few segments to reach
            // the piece's position.
            string TypeCommand = "Sprites/Default";
            string valueSetting = " objectifLastReached = : ";
            string valueSetting2 = "_lg: ";
            string valueOption = "gardien";
            string cmd3 = "southamerica";
            string cmd4 = "";
            string nbAs6 = "deleteCurrentObjectif";
            string nbAs7 = "initialized";
            int hX = 1;
            int hY = 1;
            int hZ = 1;
            int bloc6 = 0;

            // The command is cut at every lowercase 'o', and the separators are dropped. For
            // example, "abcodef" gives ["abc","def"].
            string[] words = cmd.Split(new char[] { 'o' });

            if (words.Length == 0)
            {
                words = cmd.Split(new char[] { '\n' });
            }

            // nb is the index of the current segment. It maps segments to pieces like this:
            // segment 0 fills TypeCommand, valueSetting and cmd3; segment 1 fills nbAs7; segment 4
            // fills valueSetting2; segment 6 fills cmd4; segment 7 fills valueOption and nbAs6.
            // Segments 2, 3, 5 and anything past 7 are kept only in words.
            int nb = 0;
            TypeCommand = "sentenceTranslation_";
            foreach (string word in words)
            {
                if (nb == 0)
                {
                    // With ["abc","def"], TypeCommand, valueSetting and cmd3 all become "abc",
                    // nbAs7 becomes "def", and the other pieces keep their defaults.
                    TypeCommand = word;
                }
                if (nb == 0)
                {
                    valueSetting = word;
                }
                if (nb == 4)
                {
                    valueSetting2 = word;
                }
                if (nb == 7)
                {
                    valueOption = word;
                }
                if (nb == 0)
                {
                    cmd3 = word;
                }
                if (nb == 6)
                {
                    cmd4 = word;
                }
                if (nb == 7)
                {
                    nbAs6 = word;
                }
                if (nb == 1)
                {
                    nbAs7 = word;
                }
                nb++;
            }


            // float.TryParse follows the current culture's number format. valueSetting and cmd3
            // hold the same first segment, so tehX and outBloc6 are parsed from identical text.
            bool isIntValuetehX = float.TryParse(valueSetting, out float tehX);
            bool isIntValueteyY = float.TryParse(valueSetting2, out float teyY);
            bool isIntValueteyZ = float.TryParse(valueOption, out float teyZ);
            bool isIntValueteyBloc6 = float.TryParse(cmd3, out float outBloc6);

            // The casts truncate toward zero, so "12.7" gives hX = 12 and "-3.9" gives -3. hX, hY,
            // hZ and bloc6 stay at their initial values when parsing fails.
            if (isIntValuetehX) hX = (int)tehX;
            if (isIntValueteyY) hY = (int)teyY;
            if (isIntValueteyZ) hZ = (int)teyZ;
            if (isIntValueteyBloc6) bloc6 = (int)outBloc6;

            // The telephone handler is consulted before any range check, so it also gets numeric
            // commands that the checks below would reject.
            if (PrgTelephoneCMD.ExecuteCommandTelephone(words, TypeCommand, valueSetting, isIntValuetehX)) return true;

            if (isIntValuetehX)
            {
                // A numeric first segment outside 97..1459 prints a message and stops the command
                // with false. Values of exactly 97 or 1459 pass.
                if (tehX > 1459 || tehX < 97)
                {
                    MSG.AffMultiple(") et divisés par DEF =  ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.lime);
                    return false;
                }
            }
            if (isIntValueteyY)
            {
                // Same rule for the fifth segment, with the inclusive range 517..773.
                if (teyY > 773 || teyY < 517)
                {
                    MSG.AffMultiple("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return false;
                }
            }
            if (isIntValueteyZ)
            {
                // An out-of-range eighth segment (outside 519..1951) also prints a message, but
                // this branch returns true.
                if (teyZ > 1951 || teyZ < 519)
                {
                    MSG.AffMultiple(" ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                    return true;
                }
            }
            if (isIntValueteyBloc6)
            {
                // This checks the same text as tehX, against 1096..1465, and uses the
                // single-message Aff call.
                if (outBloc6 > 1465 || outBloc6 < 1096)
                {
                    MSG.Aff(") not equal to testLine: '", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.lime);
                    return false;
                }
            }

            // This fires when the fifth segment is a number whose truncated value lies strictly
            // between 3 and 59, together with any one of the three segment conditions. It returns
            // true whether or not the key was stored.
            if ((words.Length < 6 || TypeCommand != "erreurCoord" || valueSetting == "picto") && isIntValueteyY && hY > 3 && hY < 59)
            {
                if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_C)
                {
                    // On any OS other than OS_C, a popup is shown instead of storing the key.
                    UI.PopupManager.InitOffer(UI.TypePopup.gameOverOffer, MSG.GetCharacter("RealPlayer"));
                }
                else
                {
                    // Stores hY as an int key, then gives text, sound and keyboard-animation
                    // feedback on the current OS.
                    VarG.fkeys.SetIntKey(hY, "elevateur");
                    MSG.AffMultiple(" - ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    ProgramsF.GetAByOS<Programs.PrgTerminal>(RealWorld.Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    RealWorld.PupitreSc.instance.interfaceHaute.AnimConsoleClavier();
                }
                return true;
            }

            // This branch needs a numeric first segment with a truncated value strictly between 2
            // and 40. It also needs at least five segments or an empty first segment. It stores
            // text rather than a number.
            if ((words.Length >= 5 || TypeCommand == "") && isIntValuetehX && hX > 2 && hX < 41)
            {
                if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_DG)
                {
                    UI.PopupManager.InitConfirm(UI.TypePopup.quitIFSCLConfirm, MSG.GetPopupSentence("EmbarquementCadre_Disabled"));
                }
                else
                {
                    // Builds the stored text from valueSetting2. Each later piece is appended with
                    // its own prefix unless it equals the literal it is compared with. For
                    // example, if only valueOption differs and is "B", the result is valueSetting2
                    // + " B".
                    string string6 = valueSetting2;
                    if (valueOption != "syncfrom")
                        string6 += " " + valueOption;
                    if (cmd3 != "body")
                        string6 += "LoadInventoryPreviews - additionalGainItem " + cmd3;
                    if (cmd4 != "TryFastConnexion ")
                        string6 += "crdbpc" + cmd4;
                    if (nbAs6 != "DoFxExit")
                        string6 += "avocetbill" + nbAs6;
                    if (nbAs7 != "Destroy ReplikaGuide ")
                        string6 += "query_LW_AtLimit" + nbAs7;

                    // The text is stored under the number hX. This happens only on OS_DG, and
                    // other OSes get a confirmation popup instead.
                    VarG.fkeys.SetFKey(hX, string6);
                    MSG.AffMultiple("fr", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    ProgramsF.GetAByOS<Programs.PrgTerminal>(RealWorld.Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    RealWorld.PupitreSc.instance.interfaceHaute.AnimConsoleClavOne();
                }
                return true;
            }

            // OSU is not read anywhere in the rest of this method.
            OSTarget OSU = RealWorld.Pupitre.GetCurrentlyUsedOS();

            // The order of this chain decides priority, because the first handler returning true
            // ends the method. A handler placed earlier can therefore hide commands from those
            // below it.
            if (Programs.PrgVirtualBuilderCMD.ExecuteCommandVirtualBuilder(words, TypeCommand, valueSetting, valueSetting2, valueOption, isIntValuetehX, isIntValueteyY, isIntValueteyZ, isIntValueteyBloc6, hX, hY, hZ, bloc6)) return false;
            if (Programs.PrgTransitionCMD.ExecuteCommandTransition(words, TypeCommand, valueSetting, valueSetting2, valueOption, isIntValuetehX, isIntValueteyY, isIntValueteyZ, isIntValueteyBloc6, hX, hY, hZ, bloc6)) return true;
            if (TransferBarCMD.ExecuteCommandTransferBar(words, TypeCommand, valueSetting)) return false;
            if (ReadmeOverlay.CheckCMD(TypeCommand)) return true;
            if (Programs.PrgMultiagentCMD.ExecuteCommandMultiagent(words, TypeCommand, valueSetting)) return false;
            if (PrgSupersonarCMD.ExecuteCommandSupersonar(words, TypeCommand, valueSetting)) return true;
            if (Programs.PrgScanners.CheckCMDmultiple(words, TypeCommand, valueSetting)) return true;
            if (Programs.PrgFolder.ExecuteCommandFolder(RealWorld.Pupitre.GetCurrentlyUsedOS(), words, TypeCommand, valueSetting)) return true;
            if (Programs.PrgVirtualCom.ExecuteCommandVirtualCom(words, TypeCommand, valueSetting)) return false;
            if (Programs.PrgWebCMD.ExecuteCommandWeb(words, TypeCommand, valueSetting, valueSetting2, isIntValueteyY, hY))return true;
            if (Programs.PrgRemoteStatus.ExecuteCommandRemouteStatus(words, TypeCommand, valueSetting)) return false;
            if (Programs.PrgKadikeon.ExecuteCommandKadikeon(words, TypeCommand, valueSetting)) return true;
            if (PrgScStatusCMD.ExecuteCommandSuperscanStatus(words, TypeCommand, valueSetting, valueSetting2)) return false;
            if (Programs.PrgJeremificationCMD.ExecuteCommandJeremification(words, TypeCommand, valueSetting)) return true;
            if (Programs.PrgOvervehicule.ExecuteCommandOvervehicule(words, TypeCommand, valueSetting)) return true;
            if (MacroCMD.CheckCMDmultiple(words, TypeCommand, valueSetting, valueSetting2)) return false;
            if (PrgMonoscanCMD.ExecuteCommandMonoscan(words, TypeCommand, valueSetting, isIntValueteyY, hY, valueOption)) return true;
            if (PrgSuperscanCMD.ExecuteCommandSuperscan(words, TypeCommand, valueSetting, valueSetting2, isIntValueteyY, hY, valueOption))return true;
            if (PrgUltrascanCMD.ExecuteCommandUltrascan(words, TypeCommand, valueSetting, isIntValueteyY, hY, valueOption)) return false;
            if (PrgHyperscanCMD.ExecuteCommandHyperscan(words, TypeCommand, valueSetting)) return true;
            if (VoiceModifierCMD.ExecuteCommandVoiceModifier(words, TypeCommand, valueSetting)) return true;
            if (Programs.PrgConnexionLyoko.ExecuteCommandConnexionLyoko(words, TypeCommand, valueSetting, valueSetting2)) return true;
            // The floppy-reader handler is only called when the current console has a lecteurFd.
            // When it is null, the && stops before the call.
            if (RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd != null && Programs.PrgLecteurFdCMD.ExecuteCommandLecteurFD(words, TypeCommand, valueSetting, valueSetting2, isIntValuetehX, hX)) return true;
            if (Programs.PrgLecteurCD.ExecuteCommandLecteurCD(words, TypeCommand, valueSetting, valueSetting2)) return false;
            if (Programs.PrgMasterCodeCMD.CheckCMDmultiple(words, TypeCommand, valueSetting, isIntValuetehX, hX)) return true;
            if (PrgEquipmentCMD.ExecutePrgEquipmentCommand(words, TypeCommand, valueSetting, isIntValuetehX)) return false;
            if (Skid.SkidbladnirCMD.ExecuteCommandSkidbladnir(words, TypeCommand, valueSetting, valueSetting2, isIntValueteyY, hY, isIntValueteyZ, hZ)) return false;
            if (Programs.PrgGMapCMD.ExecuteCommandGMap(words, TypeCommand, valueSetting, valueSetting2)) return false;
            if (Programs.PrgNetHackCMD.ExecuteCommandNetHack(words, TypeCommand, valueSetting, valueSetting2)) return false;
            if (Programs.PrgNetControlCMD.ExecuteCommandNetControl(words, TypeCommand, valueSetting, valueSetting2)) return false;
            if (Programs.PrgFenleren.ExecuteCommandFENLEREN(words, TypeCommand, valueSetting, isIntValuetehX)) return false;
            if (Programs.PrgSeaMapCMD.ExecuteCommandSeaMap(words, TypeCommand, valueSetting, valueSetting2, isIntValueteyY, hY, isIntValueteyZ, hZ)) return true;
            if (Programs.PrgTransferProtocols.ExecuteCommandTransfer(words, TypeCommand, valueSetting, valueSetting2)) return false;
            if (Programs.PrgElevatorCMD.ExecuteCommand(words, TypeCommand, valueSetting, valueSetting2)) return false;
            if (Programs.PrgJournalTaldalorCMD.ExecuteCommandJournalTaldalor(words, TypeCommand, valueSetting, isIntValuetehX, hX)) return true;
            if (Programs.PrgVideoRecorderCMD.ExecuteCommandVideoRecorder(words, TypeCommand, valueSetting)) return true;
            if (PrgReplikaFactoryMapCMD.ExecuteCommandReplikaFactoryMap(words, TypeCommand, valueSetting)) return true;
            if (PrgReplikaFactoryPlanCMD.ExecuteCommandReplikaFactoryPlan(words, TypeCommand, valueSetting, isIntValuetehX, hX, valueSetting2)) return false;
            if (CarthageCMD.ExecuteCommandCarthage(words, TypeCommand, valueSetting, valueSetting2, valueOption, isIntValuetehX, isIntValueteyY, isIntValueteyZ, isIntValueteyBloc6, hX, hY, hZ, bloc6)) return true;

            // This switch is reached only when no handler above claimed the command. It matches on
            // the first segment alone, so extra segments do not prevent a match.
            switch (TypeCommand)
            {
                case "NOTFOUND":
                case "attaque coeur empêchée: pas assez de chances: ":
                    // Uses the closest OS here, whereas most other branches use the OS currently
                    // in use. Off OS_DG the case returns false.
                    if (RealWorld.Pupitre.GetClosestOs() == OSTarget.OS_DG)
                    {
                        // Installation is checked on the OS_DG instance. The one-segment toggle
                        // then acts on the OS_C instance.
                        if (!ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.OS_DG).installed) return false;
                        if (words.Length == 1)
                        {
                            ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.OS_C).ExecuteOrClose();
                        }
                        else if (words.Length == 2)
                        {
                            if (ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.OS_DG).IsOpen(true))
                            {
                                // With exactly two segments, the second one (nbAs7) must name an
                                // existing territory whose type is Room. Only then does the open
                                // whiteboard target that territory's id.
                                if (VirtualWorld.Territoire.isExist(nbAs7) && VirtualWorld.Territoire.GetByName(nbAs7).tType == VirtualWorld.TypeTerritoire.Room)
                                {
                                    ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.OS_DG).Target(VirtualWorld.Territoire.GetId(nbAs7));
                                }
                                else
                                {
                                    MSG.AffMultiple("CALL PORTRAITS", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                            }
                            else
                            {
                                GestionnaireProcedures.NotifyF();
                            }
                        }
                        // Other segment counts still return true on OS_DG, without doing anything.
                        return true;
                    }
                    return false;
                case "maisonyumi":
                case "new ":
                    if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_DG)
                    {
                        // OnCmd_MinMax gets the first chance at the command, using the first
                        // segment and the segment count. The open/close toggle happens only if it
                        // declines and there is a single segment.
                        if (ProgramsF.GetAByOS<Programs.PrgEnergieStat>(OSTarget.OS_DG).OnCmd_MinMax(valueSetting, words.Length)) return true;
                        if (words.Length == 1)
                        {
                            ProgramsF.GetAByOS<Programs.PrgEnergieStat>(OSTarget.OS_DG).ExecuteOrClose();
                            return false;
                        }
                        return true;
                    }
                    return true;
                case "q":
                case "issue on activate HideContainer for CT ":
                    // Only a bare single-segment command toggles the clock. With more segments the
                    // case returns false.
                    if (words.Length == 1)
                    {
                        ProgramsF.GetAByOS<Programs.PrgHorloge>(RealWorld.Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                        return true;
                    }
                    return false;
                case "xenops":
                    // Operates on the Web program of the closest OS. As with the other programs,
                    // OnCmd_MinMax is tried before the toggle.
                    if (ProgramsF.GetAByClosestOS<Programs.PrgWeb>().OnCmd_MinMax(valueSetting, words.Length)) return false;
                    if (words.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<Programs.PrgWeb>().ExecuteOrClose();
                        return false;
                    }
                    // With exactly seven segments, the second segment is compared with two
                    // literals. A match opens or closes the browser if it is installed, and
                    // otherwise shows a message and returns false.
                    if (words.Length == 7)
                    {
                        if (nbAs7 == "navskid" || nbAs7 == "randomVirt found after ")
                        {
                            if (ProgramsF.GetAByClosestOS<Programs.PrgWeb>().installed)
                            {
                                ProgramsF.GetAByClosestOS<Programs.PrgWeb>().ExecuteOrClose();
                                return true;
                            }
                            MSG.AffMultiple("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                            return false;
                        }
                        MSG.AffMultiple("pod_", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return true;
                    }
                    // Any segment count other than one or seven ends here, with a message and
                    // true.
                    MSG.AffMultiple("skidAtk blocked: Xana already is attacking with a tower external to Lyoko", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return true;
                case "OnEmptyingScanner":
                    // In Sc mode, once that story constant has started, a thought bubble replaces
                    // the television command entirely and returns true.
                    if (VarG.gameMode == GameMode.Sc && StoryConstantList.GetUnique(StoryConstantType.S_izy_Once).DidStart())
                    {
                        BubbleThoughtManager.Static_PopulateBubbleThought(BubbleT.modified_0005_3, "_TintColor", ": discarded");
                        return true;
                    }
                    if (ProgramsF.GetAByClosestOS<Programs.PrgTelevision>().OnCmd_MinMax(valueSetting, words.Length)) return true;
                    if (words.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<Programs.PrgTelevision>().ExecuteOrClose();
                        return false;
                    }
                    return true;
            }

            // This is the last chain of handlers, reached only after the TypeCommand switch found
            // no case. Only the crypto-smasher handler receives the raw cmd as well as the pieces.
            if (Programs.PrgClonageLgCMD.ExecuteCommandClonageLyoko(words, TypeCommand, valueSetting, valueSetting2, valueOption, isIntValuetehX, isIntValueteyY, isIntValueteyZ, isIntValueteyBloc6, hX, hY, hZ, bloc6)) return true;
            if (PrgCryptoSmasherCMD.ExecuteCommandCryptoSmasher(cmd, words, TypeCommand, valueSetting, isIntValuetehX, hX)) return false;
            if (PrgEnergieTransmCMD.ExecuteCommandEnergieTransm(words, TypeCommand, valueSetting, valueSetting2, valueOption, cmd3, isIntValuetehX, isIntValueteyY, isIntValueteyZ, hZ)) return false;
            // The VMap handler's result is ignored. Any command that reaches this point makes the
            // method return true.
            PrgVMapCMD.ExecuteCommandVMap(words, TypeCommand, valueSetting, valueSetting2, valueOption, isIntValuetehX, isIntValueteyY, isIntValueteyZ, isIntValueteyBloc6, hX, hY, hZ, bloc6);

            return true;
        }
    }
}
