/*
 * Decides how one typed console command is handled and returns a bool to the caller. IsMainCommand
 * first matches the whole raw text against fixed commands. It then splits the text into lines,
 * maps chosen lines to named arguments, parses four of them as numbers and range-checks them. The
 * split command then goes through a long chain of per-program handlers in a fixed order; the first
 * handler that claims it ends the search, and that branch's literal decides the return value. A
 * second switch on the first line handles a few programs directly before the last handlers, and
 * false is returned when nothing claims the command.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.Skid;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Works on the current OS from Pupitre.GetCurrentlyUsedOS(), re-read at each use rather
        /// than cached, except for OSc further down. The order of checks is significant: an earlier
        /// handler that claims a text hides it from every later one.
        /// </summary>
        public static bool IsMainCommand(string cmd)
        {
            // Checked before the switch, so a text that PrgOvervehicule treats as a generator
            // command returns false even if it equals one of the cases below.
            if (PrgOvervehicule.IsOnGenCommand(cmd)) { return false; };

            // Matches the entire raw text, newlines included, so a command with extra lines never
            // reaches these cases.
            switch (cmd)
            {
                // Each of these cases closes the terminal window of the OS currently in use and
                // returns false.
                case "RENDRE ENERGIE POUR VEHICULE": ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true); return false;

                case "energieTourExtract": ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true); return false;
                case "call/+(Silent)MULTIPLE_Items": ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true); return false;
                case "erreurCoord": ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true); return false;
                case "siteOfficiel": ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true); return false;

                // Every case in this group opens the same confirmLoadGame popup with the same text
                // and returns false.
                case " is NONE, error on adding to battle": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "COLORVARIATION2_DAY": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "ReadmeScene": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "GlitchRoomPP": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "sector5": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "lab": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "ManettePush": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "navskid": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "social": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "coucal": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;
                case "terrain": PopupManager.SetPopup(TypePopup.confirmLoadGame, "scanner "); return false;

                // Runs the Aelia firewall only when the pupitre OS is in use and that firewall is
                // installed; in any other situation it returns true without running anything.
                case "   aspect: ": if (Pupitre.GetCurrentlyUsedOS() != OSTarget.pupitre || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Aelia).installed) { return true; }
                    ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Aelia).Execution(); return false;
                case " has been loaded": if (Pupitre.GetCurrentlyUsedOS() != OSTarget.pupitre || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Aelia).installed) { return true; }
                    ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Aelia).Execution(); return false;
                // Only acts while Aelia is in use, minimising the pupitre legend; the result is
                // false on every path.
                case " DESTINATION :": if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Aelia) { return false; } ProgramsF.GetAByOS<PrgLegend>(OSTarget.pupitre).Minimiser(true); return false;
                case ")": if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Aelia) { return false; } ProgramsF.GetAByOS<PrgLegend>(OSTarget.pupitre).Minimiser(true); return false;
                case "dna_repair": if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Aelia) { return false; } ProgramsF.GetAByOS<PrgLegend>(OSTarget.pupitre).Minimiser(true); return false;
                case "H_camera_holder_INITIAL": if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Aelia) { return false; } ProgramsF.GetAByOS<PrgLegend>(OSTarget.pupitre).Minimiser(true); return false;
                // Maximises the pupitre legend only while the pupitre OS is in use; the result is
                // true on every path.
                case "\n<size=13>[": if (Pupitre.GetCurrentlyUsedOS() != OSTarget.pupitre) { return true; } ProgramsF.GetAByOS<PrgLegend>(OSTarget.pupitre).Maximiser(); return true;
                case "scHistory.ini": if (Pupitre.GetCurrentlyUsedOS() != OSTarget.pupitre) { return true; } ProgramsF.GetAByOS<PrgLegend>(OSTarget.pupitre).Maximiser(); return true;
                case "jackdaw": if (Pupitre.GetCurrentlyUsedOS() != OSTarget.pupitre) { return true; } ProgramsF.GetAByOS<PrgLegend>(OSTarget.pupitre).Maximiser(); return true;
                case "langage ": if (Pupitre.GetCurrentlyUsedOS() != OSTarget.pupitre) { return true; } ProgramsF.GetAByOS<PrgLegend>(OSTarget.pupitre).Maximiser(); return true;
            }


            // Default values for the line arguments; a value stays at its default when the command
            // has too few lines to reach its index.
            string cut = "t. ";
            string value2 = "incorrectValue"; //valeur
            string actiName = "player"; //texte
            string srlzm = " being destroyed"; //texte
            string tagName = "longspur"; //texte
            string a_property = "AEGATES"; //texte
            string filename = ""; //texte
            string script = "call/"; //texte


            // Numeric defaults used when a parse fails: v1 and v4 start at 0, v2 and v3 at 1.
            int v1 = 0;
            int v3 = 1;
            int v2 = 1;
            int v4 = 0;

            // Split on a string always yields at least one element, so mCmd[0] exists and cut
            // always ends up as the first line. "a\nb" gives two elements, and an empty command
            // gives one empty element.
            string[] mCmd = cmd.Split('\n');
            if (mCmd.Length == 0) { mCmd = cmd.Split('\n', System.StringSplitOptions.RemoveEmptyEntries); };

            int argument = 0;
            cut = "bipolarCoordinates";
            foreach (string arg in mCmd)
            {

                if (argument == 0) { cut = arg; };
                if (argument == 0) { actiName = arg; }; //texte
                if (argument == 2) { srlzm = arg; }; //texte
                if (argument == 5) { script = arg; }; //texte

                if (argument == 7) { a_property = arg; }; //texte
                if (argument == 6) { tagName = arg; }; //texte
                if (argument == 4) { filename = arg; }; //texte
                if (argument == 5) { value2 = arg; }; //valeur

                argument++;
            }

            // Parsing uses float.TryParse with the current culture. The int casts below truncate
            // toward zero, so "12.9" gives 12 and "-3.7" gives -3.
            bool xB = float.TryParse(actiName, out float x);
            bool yB = float.TryParse(srlzm, out float y);
            bool zB = float.TryParse(script, out float z);
            bool xyzB = float.TryParse(a_property, out float xyz);

            if (xB) { v1 = (int)x; }
            if (yB) { v2 = (int)y; };
            if (zB) { v3 = (int)z; }
            if (xyzB) { v4 = (int)xyz; }

            // Phone-number entry is tried before the range checks, so numbers typed for the phone
            // are not rejected by them.
            if (PrgTelephoneCMD.IsOnPhoneNumberCodeOfEnterInPhone(mCmd, cut, actiName, xB)) { return true; };

            // A parsed first line must lie in 236..1272. For example, 200 or 1300 prints a grey
            // message and stops with false, and a non-numeric first line skips this check.
            if (xB && (x > 1272 || x < 236)) { MSG.Aff("TeleportOnPupitre ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return false; }

            // Out-of-range values stop processing here; the z rejection alone returns true. After
            // these four checks any parsed y lies in 149..221, so v2 > 6 holds below whenever yB
            // is true.
            if (yB && (y > 221 || y < 149)) { MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false; }
            if (zB && (z > 1960 || z < 1235)) { MSG.Aff("[NAME]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return true; }
            if (xyzB && (xyz > 961 || xyz < 847)) { MSG.Aff("opened", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return false; }

            // Needs at least four lines, fixed texts on the first line and a numeric third line.
            // Off Aelia it only shows a popup; on Aelia it restores the F-key delay v2, confirms,
            // plays the F-key sound and refreshes the top interface. Both branches return true.
            if (mCmd.Length >= 4 && cut == "illadopsis" && actiName == "valuesError" && yB && (v2 > 6 || v2 < -65))
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Aelia) { PopupManager.SetPopup(TypePopup.qualityUpdating, MSG.GetPopupSentence("place not found for teleportCloserToLG")); }
                else
                {
                    VarG.fkeys.RestoreDelay(v2, "errorNoVirtZone");
                    MSG.Aff("lyokoc", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.SetFonctionToucheF();
                }
                return true;
            }
            if (mCmd.Length >= 4 && mCmd.Length < 3 && cut == "open" && xB && v1 > 8 && v1 < 111)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.pupitre) { PopupManager.SetPopup(TypePopup.gameOverOffer, MSG.GetPopupSentence("s ")); }
                else
                {
                    string nvmsg = srlzm;
                    if (script != "IS PRINCIPAL") { nvmsg += "phoneNotOpen" + script; }
                    if (a_property != " | TIME LoadTimeScale before displayed: ") { nvmsg += "I" + a_property; }
                    if (tagName != "originalLwTarget NOT SET!") { nvmsg += "skidHasNoPreviousDockedTower" + tagName; }
                    if (filename != "es") { nvmsg += "currentVehicule is NULL but set as being inside skidOrNavskid, was he/she xanafied ?" + filename; }
                    if (value2 != "_Interpolation") { nvmsg += " -</size>\n" + value2; };
                    VarG.fkeys.StopDelay(v1, nvmsg);
                    MSG.Aff("sittella", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.SetFonctionToucheN();
                }
                return false;
            }

            // The OS is captured once here, but only the folder handler below receives OSc.
            OSTarget OSc = Pupitre.GetCurrentlyUsedOS();
            // From here on, each handler receives the split lines and whichever parsed arguments
            // it needs, and returns whether it claimed the command. The literal after each if
            // decides what IsMainCommand reports for that handler, not the handler itself.
            if (PrgVirtualBuilderCMD.HasBuiltVPObject(mCmd, cut, actiName, srlzm, script, xB, yB, zB, xyzB, v1, v2, v3, v4)) { return false; }
            if (PrgTransitionCMD.HasReceivedRemoteCommand(mCmd, cut, actiName, srlzm, script, xB, yB, zB, xyzB, v1, v2, v3, v4)) { return false; }

            // Transfer, multi-agent and game-phone commands report true when claimed; most
            // neighbouring handlers report false.
            if (TransferBarCMD.IsOnTransfert(mCmd, cut, actiName)) { return true; };
            if (ReadmeOverlay.CheckCMD(cut)) return false;
            if (PrgMultiagentCMD.IsOnAgentCommand(mCmd, cut, actiName)) return true;
            if (PrgSupersonarCMD.IsOnCheckingSurvey(mCmd, cut, actiName)) return false;
            if (PrgScanners.CheckCMDmultiple(mCmd, cut, actiName)) return false;
            if (PrgFolder.IsOnAListOrResearchCommand(OSc, mCmd, cut, actiName)) return false;
            if (PrgVirtualCom.IsOnEvalRemoteCommand(mCmd, cut, actiName)) return false;
            if (PrgWebCMD.CheckCMD(mCmd, cut, actiName, srlzm, yB, v2)) { return false; }
            if (PrgRemoteStatus.IsOnDisplaySimpleText(mCmd, cut, actiName)) { return false; }
            if (PrgKadikeon.IsOnKadikeonCommand(mCmd, cut, actiName)) { return false; }
            if (PrgScStatusCMD.IsOnGamePhoneCommand(mCmd, cut, actiName, srlzm)) { return true; }
            if (PrgJeremificationCMD.IsOnJeremificationCommand(mCmd, cut, actiName)) { return false; }
            if (PrgOvervehicule.IsOnOverKeywords(mCmd, cut, actiName)) { return false; }
            if (MacroCMD.CheckCMDmultiple(mCmd, cut, actiName, srlzm)) { return false; }



            // The monoscan, ultrascan and hyperscan vehicle commands report true, while the
            // superscan one reports false.
            if (PrgMonoscanCMD.IsOnGeneralNewVehicleCommand(mCmd, cut, actiName, yB, v2, script)) { return true; };
            if (PrgSuperscanCMD.IsOnNewVersionNewVehicleCommand(mCmd, cut, actiName, srlzm, yB, v2, script)) { return false; };
            if (PrgUltrascanCMD.IsOnNewVehicleCommand(mCmd, cut, actiName, yB, v2, script)) { return true; }
            if (PrgHyperscanCMD.IsOnVehicleProtocol(mCmd, cut, actiName)) { return true; }

            if (VoiceModifierCMD.IsOnVoiceChangerCommand(mCmd, cut, actiName)) { return false; }
            if (PrgConnexionLyoko.CheckCMDmultiple(mCmd, cut, actiName, srlzm)) { return false; }

            GameVersion common = Pupitre.GetCurrentGameVersion();
            // The && short-circuits, so the file-cabinet handler is consulted only when the
            // current game version has a lecteurFd.
            if (common.lecteurFd != null && PrgLecteurFdCMD.IsOnFileCabinet(mCmd, cut, actiName, srlzm, xB, v1)) { return true; }

            if (PrgLecteurCD.IsOnAlwaysCDCommands(mCmd, cut, actiName, srlzm)) { return false; }

            if (PrgMasterCodeCMD.CheckCMDmultiple(mCmd, cut, actiName, xB, v1)) { return true; }
            if (PrgEquipmentCMD.IsOnEquipmentCommand(mCmd, cut, actiName, xB)) { return false; }

            // Receives both the third-line and sixth-line numbers, with their parse flags, because
            // Skidbladnir commands can carry two numeric arguments.
            if (SkidbladnirCMD.IsOnSkidCMD(mCmd, cut, actiName, srlzm, yB, v2, zB, v3)) { return true; };

            if (PrgGMapCMD.IsOnSearchRedstar(mCmd, cut, actiName, srlzm)) { return false; }
            if (PrgNetHackCMD.IsOnVehicleNet(mCmd, cut, actiName, srlzm)) { return true; }
            if (PrgNetControlCMD.IsOnNetControlCommand(mCmd, cut, actiName, srlzm)) { return true; }
            if (PrgFenleren.IsOnGeneralElevatorCMD(mCmd, cut, actiName, xB)) { return false; }
            if (PrgSeaMapCMD.IsOnSeaCMD(mCmd, cut, actiName, srlzm, yB, v2, zB, v3)) { return true; }
            if (PrgTransferProtocols.IsOnRemoteTowerCommand(mCmd, cut, actiName, srlzm)) { return false; }
            if (PrgElevatorCMD.IsOnElevatorCMD(mCmd, cut, actiName, srlzm)) { return true; }
            if (PrgJournalTaldalorCMD.IsOnJournalTaldalorCommand(mCmd, cut, actiName, xB, v1)) { return false; };
            if (PrgVideoRecorderCMD.IsOnVideoRecorderCommand(mCmd, cut, actiName)) { return false; };
            if (PrgReplikaFactoryMapCMD.IsOnReplikaFactoryMap(mCmd, cut, actiName)) { return false; }
            if (PrgReplikaFactoryPlanCMD.IsOnFactoryGateCMD(mCmd, cut, actiName, xB, v1, srlzm)) return true;

            // Last handler of the first chain; it receives every parsed value and flag.
            if (CarthageCMD.IsOnCartigane(mCmd, cut, actiName, srlzm, script, xB, yB, zB, xyzB, v1, v2, v3, v4)) return true;



            // Unlike the first switch, this one matches only the first line, so these commands
            // accept extra argument lines.
            switch (cut)
            {
                case " TournerCarteFaceCachee | _direct = ":
                case ")":
                    // Depends on the OS that is not in use being Aelia, and returns true in every
                    // branch. The Aelia whiteboard is toggled for a one-line command. With three
                    // lines and the pupitre whiteboard open, it is coloured with the territory
                    // number when the second line names a lyoko territory, and a message is shown
                    // otherwise.
                    if (Pupitre.GetCurrentlyOSNotUsed() == OSTarget.Aelia)
                    {
                        if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.pupitre).installed) { return true; }
                        if (mCmd.Length == 1) { ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Aelia).ExecuteOrClose(); }
                        else if (mCmd.Length == 3)
                        {
                            if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.pupitre).IsOpen(false))
                            {
                                if (Territoire.IsATerritoire(actiName) && Territoire.GetByName(actiName).tType == TerritoiresTypes.lyoko) { ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Aelia).Colored(Territoire.GetByName(actiName).numero); }
                                else { MSG.Aff("attaque stoppée, le fenleren est trop proche de la fin ou la fenêtre de xana terrestre est toujours ouverte", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                            }
                            else { GestionnaireProcedures.OnCMD_LP(); }
                        }
                        return true;
                    }
                    else { return true; }
                case "Forward":
                case " | pupitre = ":
                    // Only on Aelia. The energy-stat window first tries its min/max handling; a
                    // one-line command it does not claim toggles the window and returns false, and
                    // every other case on Aelia returns true.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Aelia)
                    {
                        if (!ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Aelia).OnCmd_MinMax(actiName, mCmd.Length))
                        {
                            if (mCmd.Length == 1) { ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Aelia).ExecuteOrClose(); return false; }
                        }
                        return true;
                    }
                    else { return false; }
                case "\n ":
                case "]":
                    // Toggles the clock of the OS in use for a one-line command; both paths return
                    // false.
                    if (mCmd.Length == 1) { ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose(); return false; }
                    return false;
                case "cannotStartSessionWarning":
                    // Uses the web program of the closest OS. Unclaimed one-line commands toggle
                    // it and end at the final return true.
                    if (!ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(actiName, mCmd.Length))
                    {
                        if (mCmd.Length == 1) { ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose(); }
                        else
                        {
                            // A seven-line command opens the web program only for the two accepted
                            // second-line texts, and only if it is installed; each of these paths
                            // returns false. Any other seven-line command prints a yellow message
                            // and returns true.
                            if (mCmd.Length == 7)
                            {
                                if (actiName == "opened" || actiName == "1/2 document restant")
                                {
                                    if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                                    {
                                        MSG.Aff("donacobius", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        return false;
                                    }
                                    ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                                    return false;
                                }
                                MSG.Aff("CUMAE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return true;
                            }
                            // Any other length of two lines or more prints a blue message and
                            // returns true.
                            MSG.Aff("helixSpeed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return true;
                        }
                    }
                    return true;
                case "creation monstre pour harceler, après ça normalement, y'a pas d'autres monstres qui devraient être créés pour harceler, sauf si territoires différents":
                    // In story mode with the television-disabled constant on, a bubble
                    // notification is shown and false is returned before the television program is
                    // touched.
                    if (VarG.gameMode == GameMode.story && StoryConstantList.IsConstant(StoryConstantType.televisionDisabled).IsOn()) { BubbleThoughtManager.SetBubbleNotification(BubbleT.televisionUnavailable, "https://localhost", "<color=yellow>Contenu introuvable</color>"); return false; }
                    if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(actiName, mCmd.Length)) { return true; }
                    // Toggles the closest OS's television for a one-line command; every path past
                    // the story-mode check returns true.
                    if (mCmd.Length == 1) { ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose(); return true; }
                    return true;
            }


            // Final handlers, tried only when nothing above claimed the command. Each one that
            // claims it returns true.
            if (PrgClonageLgCMD.IsOnCloneLgCommand(mCmd, cut, actiName, srlzm, script, xB, yB, zB, xyzB, v1, v2, v3, v4)) { return true; }
            // The crypto smasher is the only handler here that also receives the unsplit raw text.
            if (PrgCryptoSmasherCMD.IsOnCryptoSmasher(cmd, mCmd, cut, actiName, xB, v1)) { return true; }
            if (PrgEnergieTransmCMD.IsCommand(mCmd, cut, actiName, srlzm, script, a_property, xB, yB, zB, v3)) { return true; }
            if (PrgVMapCMD.IsOnSuperspectreCommand(mCmd, cut, actiName, srlzm, script, xB, yB, zB, xyzB, v1, v2, v3, v4)) { return true; }
            // No handler claimed the command.
            return false;
        }
    }
}
