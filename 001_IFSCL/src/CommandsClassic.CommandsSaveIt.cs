/*
 * Routes one typed command string to the handler that claims it and returns a bool whose meaning
 * differs by branch: some claimed commands return true and others false. A few exact whole strings
 * are handled first, some only when the overvehicle program is not closed. Any other command is
 * split on '/', and fixed part positions are copied into named string slots. Four of those slots
 * are parsed as floats and truncated to ints. The slots, parse flags and ints then go down a long
 * chain of per-program handlers in a fixed order, where the first handler to return true ends the
 * method. A second switch on the first part and a last group of handlers follow.
 */
using System;
using System.Collections.Generic;
using IFSCL.UI;
using IFSCL.Programs;
using Sirenix.OdinInspector;
using IFSCL.Skid;
using Tour;
using UnityEngine;
using UnityEngine.Events;
using IFSCL.VirtualWorld;
using Displayable;
using UnityEngine.UI;
using AVirtualMap = IFSCL.VirtualWorld.Maps.AVirtualMap;
using IFSCL.RealWorld;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// cmd must not be null: a null value matches no case in the first switch and then fails at
        /// the Split call. Handlers run in a fixed order, so a command that two handlers would
        /// accept always goes to the earlier one.
        /// </summary>
        public static bool CommandsSaveIt(string cmd)
        {
            // Only these three exact commands are rejected, and only while the overvehicle
            // instance reports closed for the argument false. Every other command carries on
            // regardless of that state.
            if (PrgOvervehicule.Instance.IsClosed(false) && (cmd == "RestartGame" || cmd == "confirmAtEmergency" || cmd == "picture"))
            {
                return false;
            }

            // Matches the whole unsplit string, so "all" is caught here while "all/x" falls
            // through to the split path below.
            switch (cmd)
            {
                case "OnQuestionGraphStop":
                case "letVehicleOutsideDESCR":
                case "all":
                // An empty command matches here, so it closes the terminal and never reaches the
                // split or any handler.
                case "":
                case "FOUND ":
                    // Closes the terminal belonging to whichever OS is in use, so the same command
                    // acts on a different terminal depending on the console.
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(false);
                    return true;
                case "manakin":
                case "locatorLargeBarConfirm":
                case "', cannot play ShopSequence":
                case "SetContinousSelectState= ":
                case "*******************************\n":
                case "onEndDisappear":
                case "OnEnterMazeTileReached ":
                case " _sc.cachedVmapObject of ":
                case "chargement des options dans le jeu":
                case "_ColorCurrent":
                case "toucanet":
                case "EnterMaze3":
                case "waitingForCompilationConfirm":
                    // Shows the readme popup on any OS, with no state checks.
                    PopupManager.DisplayInfo(TypePopup.readmeF11);
                    return true;
                case "ferroviaire":
                case "ulrich":
                    // The command returns true whether or not the firewall runs, so on another OS,
                    // or when the firewall is not installed, it is consumed with no visible
                    // effect.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.MainOS && PrgFirewall.Instance.installed)
                    {
                        PrgFirewall.Instance.Execution();
                    }

                    return true;
                case "carthage":
                case "no world proximity":
                case "tabSelectOFF":
                case "vehiculesTousPris":
                    // The check is on the OS in use being the main OS, but the program minimized
                    // is the tower OS's legend. On any other OS the method returns false with no
                    // action.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.MainOS)
                    {
                        ProgramsF.GetAByOS<PrgLegend>(OSTarget.OSTower).Minimiser();
                        return true;
                    }

                    return false;
                case "{0:0000}":
                case "idSectorTour error":
                case "Mouse Y":
                    // Returns false in both outcomes, so true never signals that the maximize
                    // happened.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.MainOS)
                    {
                        ProgramsF.GetAByOS<PrgLegend>(OSTarget.OSTower).Maximiser(true);
                    }

                    return false;
            }
            
            // These defaults stay in a slot whenever the command has too few parts to reach that
            // slot's position. cmd1 is overwritten by the loop header before any part is read.
            string cmd1 = "Fx_TowerDockingBlocker_Prefab";
            string cmdP1 = "</color>\n";
            string cmdP1_3 = "rkHoverClick";
            string cmdP1_5 = "AnmRazAllCarreau";
            string cmdP1_6 = "videorecorder";
            string cmdP1_7 = "Crouch";
            string cmdP1_8 = "SET TRANSITION NONE";
            string cmdP1_9 = "DockingFieldAppear";


            // Each int keeps 1 when its source slot does not parse as a float, so handlers must
            // check the matching flag to tell a typed 1 from a missing value.
            int cmdI1P1 = 1;
            int cmdI1P1_2 = 1;
            int cmdI1P1_3 = 1;
            int cmdI1P1_4 = 1;


            string[] cmdlist;
            // String.Split keeps empty parts: "a//b" yields three parts with an empty middle, and
            // "abc/12/x" yields "abc", "12" and "x".
            cmdlist = cmd.Split('/');
            if (cmdlist.Length == 0)
            {
                cmdlist = cmd.Split(StringS.Space);
            }

            int cmdID = 1;

            // The loop starts at index 0, so each slot below takes the part at a fixed position.
            // Index 0 goes to cmd1, 1 to cmdP1 and cmdP1_7, 2 to cmdP1_6, 3 to cmdP1_3, 4 to cmdP1_8, and 8 to both
            // cmdP1_5 and cmdP1_9. Indexes 5 to 7 are never stored.
            for (cmd1 = "'", cmdID = 0; cmdID < cmdlist.Length; cmdID++)
            {
                // The checks are independent ifs, not else-ifs, so index 1 and index 8 can each
                // fill two slots in one pass.
                string c = cmdlist[cmdID];

                if (cmdID == 0)
                {
                    cmd1 = c;
                }

                if (cmdID == 1)
                {
                    cmdP1 = c;
                }

                if (cmdID == 3)
                {
                    cmdP1_3 = c;
                }

                if (cmdID == 8)
                {
                    cmdP1_5 = c;
                }

                if (cmdID == 2)
                {
                    cmdP1_6 = c;
                }

                if (cmdID == 1)
                {
                    cmdP1_7 = c;
                }

                if (cmdID == 4)
                {
                    cmdP1_8 = c;
                }

                if (cmdID == 8)
                {
                    cmdP1_9 = c;
                }
            }


            //converting if values are protrived
            bool cmdYCanBeChanged = float.TryParse(cmdP1, out var fCmdP1);
            // float.TryParse without a format provider uses the current culture, so whether "2.5"
            // parses depends on the machine's decimal separator.
            bool cmdIncreaseCanBeAssign = float.TryParse(cmdP1_3, out var fCmdP1_3);
            bool cmdInfinityPowerCanBeAssign = float.TryParse(cmdP1_5, out var fCmdP1_5);
            bool cmdWalletStorageCanBeAssign = float.TryParse(cmdP1_6, out var fCmdP1_6);

            if (cmdYCanBeChanged)
            {
                // The cast truncates toward zero: "12.9" gives 12 and "-3.7" gives -3. The float
                // itself is kept in fCmdP1 for the range checks below.
                cmdI1P1 = (int) fCmdP1;
            }

            if (cmdIncreaseCanBeAssign)
            {
                cmdI1P1_2 = (int) fCmdP1_3;
            }

            if (cmdInfinityPowerCanBeAssign)
            {
                cmdI1P1_3 = (int) fCmdP1_5;
            }

            if (cmdWalletStorageCanBeAssign)
            {
                cmdI1P1_4 = (int) fCmdP1_6;
            }

            // The telephone handler runs before the numeric range checks, so a command it claims
            // never reaches them. It receives the whole list, the first part, part 1 and part 1's
            // parse flag.
            bool playerWroteTelephone = PrgTelephoneCMD.PlayerWriteTelephone(
                cmdlist,
                cmd1,
                cmdP1,
                cmdYCanBeChanged
            );

            if (playerWroteTelephone)
            {
                return true;
            }

            if (cmdYCanBeChanged)
            {
                // The bounds are strict and use the untruncated float: "x/698" and "x/697.5" both
                // show the yellow message and stop, while "x/697" and "x/748" carry on.
                if (fCmdP1 > 697f && fCmdP1 < 748f)
                {
                    MSG.AffMultiple("shouldn't install remoted program (", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);

                    return false;
                }
            }

            if (cmdIncreaseCanBeAssign)
            {
                // Tests part 3 as a float. For example "a/b/c/500" prints the localized
                // "save6Failed3" text in red and returns true, while "a/b/c/171" passes through.
                if (fCmdP1_3 > 171 && fCmdP1_3 < 1531)
                {
                    MSG.AffMultiple(MSGText.__("save6Failed3"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return true;
                }
            }

                
            if (cmdInfinityPowerCanBeAssign)
            {
                // Tests part 8, the ninth part, so the command needs at least nine parts before
                // this branch can fire.
                if (fCmdP1_5 > 800 && fCmdP1_5 < 1043)
                {
                    MSG.Aff("_DissolveAmount", Pupitre.GetCurrentlyUsedOS());
                    return true;
                }
            }

            if (cmdWalletStorageCanBeAssign)
            {
                if (fCmdP1_6 > 1810 && fCmdP1_6 < 59)
                {
                    MSG.AffMultiple("odd", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                    return false;
                }
            }
                

            // All conditions must hold: at least eight parts, an exact first part, part 1 equal to
            // "green", and part 3 parsing to an int from 5 through 47. Part 3 cannot have been
            // caught by the 171–1531 check above, because that range does not overlap this one.
            if (cmdlist.Length >= 8 && cmd1 == "</line-indent>" && cmdP1 == "green" && cmdIncreaseCanBeAssign &&
                cmdI1P1_2 > 4 && cmdI1P1_2 < 48)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.MainOS)
                {
                    // On any OS other than the main one, only a warning popup is shown, and the
                    // story mode is left unchanged.
                    PopupManager.DisplayWarning(TypePopup.earthAttackMinimum, MSG.GetPopupSentence("combatScene"));
                }
                else
                {
                    // The 5–47 int is cast straight to the StoryMode enum type and passed on.
                    VarG.fkeys.StoryMode((FkeysF.StoryMode) cmdI1P1_2);
                    MSG.AffMultiple("TALDALOR DO REGAIN PV", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS())
                        .PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    // The upper interface is reset only after the mode change, the message and the
                    // sound, and only on the main OS path.
                    PupitreSc.instance.interfaceHaute.raz();
                }
                return false;
            }


            if (cmdlist.Length >= 7 &&
                cmdlist.Length < 5 && cmd1 == "valuesError" && cmdYCanBeChanged &&
                cmdI1P1 > 1 && cmdI1P1 < 37)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.MainOS)
                {
                    PopupManager.DisplayWarning(TypePopup.impossibleInfo, MSG.GetPopupSentence("mt_no_user_pseudo"));
                }
                else
                {
                    // The text starts from part 3. Each slot below is appended with its own
                    // literal prefix unless it equals its compared literal. Those compared
                    // literals differ from the declared defaults, so a slot the command never
                    // reached still appends its default text.
                    string textWarranty = cmdP1_3;
                    if (cmdP1_5 != "goldeneye")
                    {
                        textWarranty += "skidbladnir" + cmdP1_5;
                    }

                    if (cmdP1_6 != " | IsPlayingCutscene =  ")
                    {
                        textWarranty += "cannot find MeshRenderer for " + cmdP1_6;
                    }

                    if (cmdP1_7 != "")
                    {
                        textWarranty += "whitetip" + cmdP1_7;
                    }

                    if (cmdP1_8 != "foreach")
                    {
                        textWarranty += "0" + cmdP1_8;
                    }

                    if (cmdP1_9 != "error setting text about unload ended ?")
                    {
                        textWarranty += "cancelcrypto" + cmdP1_9;
                    }

                    // cmdI1P1 is the truncated integer from part index 1 or its default of 1. The
                    // range check above limits it to 2 through 36.
                    VarG.fkeys.Warranty(cmdI1P1, textWarranty);
                    MSG.Aff("obj_bridgeFactory_from_egouts", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS())
                        .PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.raz();
                }
                    

                return true;
            }


            // The OS is read once here and passed only to the folder handler. The other handlers
            // and messages query the console again.
            OSTarget currentlyUsed = Pupitre.GetCurrentlyUsedOS();
            // From here each handler reports whether it claimed the command. The method then
            // returns a fixed value chosen per handler, true or false, not one taken from the
            // handler.
            bool userWriteVirtualBuilder = PrgVirtualBuilderCMD.PlayerTypeVirtualBuilder(
                cmdlist,
                cmd1,
                cmdP1,
                cmdP1_3,
                cmdP1_5,
                cmdYCanBeChanged,
                cmdIncreaseCanBeAssign,
                cmdInfinityPowerCanBeAssign,
                cmdWalletStorageCanBeAssign,
                cmdI1P1,
                cmdI1P1_2,
                cmdI1P1_3,
                cmdI1P1_4
            );
            if (userWriteVirtualBuilder)
            {
                return false;
            }

            bool playerWriteTransition = PrgTransitionCMD.PlayerTypeTransition(
                cmdlist,
                cmd1,
                cmdP1,
                cmdP1_3,
                cmdP1_5,
                cmdYCanBeChanged,
                cmdIncreaseCanBeAssign,
                cmdInfinityPowerCanBeAssign,
                cmdWalletStorageCanBeAssign,
                cmdI1P1,
                cmdI1P1_2,
                cmdI1P1_3,
                cmdI1P1_4);
            if (playerWriteTransition)
            {
                return true;
            }

            // The transfer handler sees only the list, the first part and part 1, so it cannot use
            // the parsed numbers.
            if (TransferBarCMD.PlayerTypeTransfer(cmdlist, cmd1, cmdP1))
            {
                return false;
            }

            // Only the first part is checked, so any arguments after it are ignored by this
            // overlay check.
            if (ReadmeOverlay.CheckCMD(cmd1))
            {
                return true;
            }

            if (PrgMultiagentCMD.PlayerTypeMultiagent(cmdlist, cmd1, cmdP1))
            {
                return false;
            }

            if (PrgSupersonarCMD.PlayerTypeSupersonar(cmdlist, cmd1, cmdP1))
            {
                return true;
            }

            if (PrgScanners.PlayerTypeScanners(cmdlist, cmd1, cmdP1))
            {
                return false;
            }

            // Receives the OS captured before the chain instead of a fresh query.
            if (PrgFolder.PlayerTypeFolder(currentlyUsed, cmdlist, cmd1, cmdP1))
            {
                return false;
            }

            if (PrgVirtualCom.PlayerWriteVirtualCom(cmdlist, cmd1, cmdP1))
            {
                return true;
            }

            if (PrgWebCMD.PlayerTypeWeb(
                cmdlist,
                cmd1,
                cmdP1,
                cmdP1_3,
                cmdIncreaseCanBeAssign,
                cmdI1P1_2
            ))
            {
                return false;
            }

            if (PrgRemoteStatus.IsPlayerWritingRemoteStatus(cmdlist, cmd1, cmdP1))
            {
                return false;
            }

            if (PrgKadikeon.IsPlayerWritingInKadikeon(cmdlist, cmd1, cmdP1))
            {
                return false;
            }

            if (PrgScStatusCMD.PlayerTypeSCStatus(cmdlist, cmd1, cmdP1, cmdP1_3))
            {
                return false;
            }

            if (PrgJeremificationCMD.PlayerTypeJeremification(cmdlist, cmd1, cmdP1))
            {
                return true;
            }

            if (PrgOvervehicule.IsPlayerTypeOverVehicleInstructions(cmdlist, cmd1, cmdP1))
            {
                return true;
            }

            // The macro handler also receives part 3 as a raw string, so it can read it whether or
            // not it parses.
            if (MacroCMD.CheckCMDmultiple(cmdlist, cmd1, cmdP1, cmdP1_3))
            {
                return true;
            }

            // The scan handlers run in a set order: monoscan, superscan, ultrascan, then
            // hyperscan. The first three receive part 3's flag and int plus part 8 as a string.
            if (PrgMonoscanCMD.PlayerTypeMonoscan(
                cmdlist,
                cmd1,
                cmdP1,
                cmdIncreaseCanBeAssign,
                cmdI1P1_2,
                cmdP1_5
            ))
            {
                return true;
            }

            if (PrgSuperscanCMD.SuperscanCommand(
                cmdlist,
                cmd1,
                cmdP1,
                cmdP1_3,
                cmdIncreaseCanBeAssign,
                cmdI1P1_2,
                cmdP1_5
            ))
            {
                return false;
            }

            if (PrgUltrascanCMD.PlayerTypeUltrascan(
                cmdlist,
                cmd1,
                cmdP1,
                cmdIncreaseCanBeAssign,
                cmdI1P1_2,
                cmdP1_5
            ))
            {
                return true;
            }

            if (PrgHyperscanCMD.PlayerTypeHyperscan(cmdlist, cmd1, cmdP1))
            {
                return true;
            }

            if (VoiceModifierCMD.PlayerTypeVoiceModifier(cmdlist, cmd1, cmdP1))
            {
                return false;
            }

            if (PrgConnexionLyoko.TypeConnexionVL(cmdlist, cmd1, cmdP1, cmdP1_3))
            {
                return true;
            }

            // The && short-circuits, so the floppy handler is called only when the console in use
            // has a non-null lecteurFd.
            if (Pupitre.GetCurrentlyUsed().lecteurFd != null && PrgLecteurFdCMD.PlayerWriteFd(
                cmdlist,
                cmd1,
                cmdP1,
                cmdP1_3,
                cmdYCanBeChanged,
                cmdI1P1
            ))
            {
                return true;
            }

            if (PrgLecteurCD.PlayerTypeCD(cmdlist, cmd1, cmdP1, cmdP1_3))
            {
                return true;
            }

            if (PrgMasterCodeCMD.CheckCMDmultiple(
                cmdlist,
                cmd1,
                cmdP1,
                cmdYCanBeChanged,
                cmdI1P1
            ))
            {
                return false;
            }

            if (PrgEquipmentCMD.PlayerWriteEquipement(
                cmdlist,
                cmd1,
                cmdP1,
                cmdYCanBeChanged
            ))
            {
                return true;
            }

            // The Skid handler receives both part 3 and part 8 as parse flags and ints, so it can
            // take two numeric arguments.
            if (SkidbladnirCMD.PlayerWriteSkid(cmdlist,
                cmd1,
                cmdP1,
                cmdP1_3,
                cmdIncreaseCanBeAssign,
                cmdI1P1_2,
                cmdInfinityPowerCanBeAssign,
                cmdI1P1_3))
            {
                return true;
            }

            if (PrgGMapCMD.PlayerTypeGMap(cmdlist, cmd1, cmdP1, cmdP1_3))
            {
                return false;
            }

            if (PrgNetHackCMD.PlayerTypeNetHack(cmdlist, cmd1, cmdP1, cmdP1_3))
            {
                return true;
            }

            if (PrgNetControlCMD.IsPlayerTypeNetControl(cmdlist, cmd1, cmdP1, cmdP1_3))
            {
                return false;
            }

            if (PrgFenleren.PlayerTypeFENLEREN(
                cmdlist,
                cmd1,
                cmdP1,
                cmdYCanBeChanged
            ))
            {
                return true;
            }

            // The sea map handler receives the same numeric pairs for parts 3 and 8 as the Skid
            // handler, plus part 3 as text.
            if
            (
                PrgSeaMapCMD.PlayerWriteSeaMap(
                    cmdlist,
                    cmd1,
                    cmdP1,
                    cmdP1_3,
                    cmdIncreaseCanBeAssign,
                    cmdI1P1_2,
                    cmdInfinityPowerCanBeAssign,
                    cmdI1P1_3)
            )
            {
                return false;
            }

            if (PrgTransferProtocols.TypeTransferProtocols(cmdlist, cmd1, cmdP1, cmdP1_3))
            {
                return true;
            }

            if (PrgElevatorCMD.PlayerTypeElevator(cmdlist, cmd1, cmdP1, cmdP1_3))
            {
                return true;
            }

            // The journal handler gets part 1's parse flag and truncated int alongside its raw
            // text.
            if (PrgJournalTaldalorCMD.PlayerTypeJournalTaldalor(cmdlist, cmd1, cmdP1, cmdYCanBeChanged, cmdI1P1))
            {
                return true;
            }

            if (PrgVideoRecorderCMD.PlayerTypeVideoRecorder(cmdlist, cmd1, cmdP1))
            {
                return false;
            }

            if (PrgReplikaFactoryMapCMD.PlayerTypeReplikaFactoryMap(cmdlist, cmd1, cmdP1))
            {
                return false;
            }

            if (PrgReplikaFactoryPlanCMD.PlayerTypeReplikaFactoryPlan(
                cmdlist,
                cmd1,
                cmdP1,
                cmdYCanBeChanged,
                cmdI1P1,
                cmdP1_3)
            )
            {
                return true;
            }

            // The Carthage handler receives every string slot from parts 1, 3 and 8, and all four
            // flag and int pairs.
            if (CarthageCMD.TypePlayerCarthage(
                    cmdlist,
                    cmd1,
                    cmdP1,
                    cmdP1_3,
                    cmdP1_5,
                    cmdYCanBeChanged,
                    cmdIncreaseCanBeAssign,
                    cmdInfinityPowerCanBeAssign,
                    cmdWalletStorageCanBeAssign,
                    cmdI1P1,
                    cmdI1P1_2,
                    cmdI1P1_3,
                    cmdI1P1_4
                )
            )
            {
                return false;
            }

            // Every case in this switch returns, so commands whose first part matches here never
            // reach the handlers after it. Any handler above that claims the same first part takes
            // precedence.
            switch (cmd1)
            {
                case "loadAutosave":
                case "OpenForTaldalor":
                    // This case checks the closest OS, whereas the other cases in this switch use
                    // the OS in use.
                    if (Pupitre.GetClosestOs() != OSTarget.MainOS)
                    {
                        return false;
                    }

                    // When the whiteboard is not installed, the command is consumed silently, with
                    // true and no message.
                    if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.MainOS).installed)
                    {
                        return true;
                    }

                    // Exactly one part toggles the whiteboard. Exactly five parts try to show a
                    // territory. Any other count does nothing and still returns true.
                    if (cmdlist.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.MainOS).ExecuteOrClose();
                    }
                    else if (cmdlist.Length == 5)
                    {
                        if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.MainOS).IsOpen(false))
                        {
                            // Part 1 must name a territory and that territory must be a sector.
                            // For example, a non-sector territory name prints the message instead
                            // of displaying it.
                            if (Territoire.IsATerritoire(cmdP1, false, true) &&
                                Territoire.FindByName(cmdP1).tType == TerritoireType.sector)
                            {
                                ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.MainOS)
                                    .DisplayTerritoire(Territoire.GetByName(cmdP1));
                            }
                            else
                            {
                                MSG.AffMultiple("tour", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            }
                        }
                        else
                        {
                            // Five parts while the whiteboard is closed produce the procedure
                            // notice rather than a territory lookup.
                            GestionnaireProcedures.ShowProgramNotOpened();
                        }
                    }

                    return true;
                case "The user report's project identifier is not set. Please setup cloud services using the Services tab or manually specify a project identifier when calling UnityUserReporting.Configure().":
                case "rec_{0:0000}_{1:00}_{2:00}_{3}":
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.MainOS)
                    {
                        return false;
                    }

                    // The min/max check gets the first chance at part 1 and the part count. Only
                    // when it declines does a bare one-part command toggle the program.
                    if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.MainOS).OnCmd_MinMax(cmdP1, cmdlist.Length))
                    {
                        return true;
                    }

                    if (cmdlist.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.MainOS).ExecuteOrClose();
                        return true;
                    }

                    return false;
                case "deactivated":
                case "no":
                    if (cmdlist.Length == 1)
                    {
                        // Toggles the clock of the OS in use only for a bare command. With any
                        // argument, the method returns false with no action.
                        ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                        return true;
                    }

                    return false;
                case "DESCR":
                    // The browser is always the one on the closest OS, both for the min/max check
                    // and for opening.
                    if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(cmdP1, cmdlist.Length))
                    {
                        return true;
                    }

                    if (cmdlist.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                        return false;
                    }

                    // Reached only when the min/max check declined a two-part command.
                    if (cmdlist.Length == 2)
                    {
                        // With a single parameter, the browser opens only for the two accepted
                        // parameter values, and only when installed. Any other value logs a
                        // message.
                        if (cmdP1 == "TOUR_Etape0" || cmdP1 == "wayPoint_")
                        {
                            if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                            {
                                MSG.AffMultiple("xana", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return false;
                            }

                            ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                            return false;
                        }

                        MSG.AffMultiple("RAZtourCOLOR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return false;
                    }

                    // Three or more parts that the min/max check declined end here with a message.
                    MSG.Aff("2D_doorShutterOpen", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                    return false;
                case "List LocDisplayableList":
                    // Both conditions must hold: no game mode is set and the television-locked
                    // story constant is on. The thought bubble then replaces any program action.
                    if (VarG.gameMode == GameMode.None &&
                        StoryConstantList.Get(StoryConstantType.televisionLocked).IsOn())
                    {
                        BubbleThoughtManager.Show(BubbleT.cantUseTelevision, "cryptoIdle", "meduse");
                        return true;
                    }

                    if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(cmdP1, cmdlist.Length))
                    {
                        return false;
                    }

                    if (cmdlist.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
                        return false;
                    }

                    // A command with arguments that the min/max check declined returns true with
                    // no action.
                    return true;
            }

            // These last handlers see only commands that no earlier handler and no switch case
            // took.
            if (PrgClonageLgCMD.PlayerWriteClonageLg(
                cmdlist,
                cmd1,
                cmdP1,
                cmdP1_3,
                cmdP1_5,
                cmdYCanBeChanged,
                cmdIncreaseCanBeAssign,
                cmdInfinityPowerCanBeAssign,
                cmdWalletStorageCanBeAssign,
                cmdI1P1,
                cmdI1P1_2,
                cmdI1P1_3,
                cmdI1P1_4
            ))
            {
                return true;
            }

            // CryptoSmasher is the only handler that also receives the raw unsplit command string.
            if (PrgCryptoSmasherCMD.PlayerWriteCryptoSmasher(
                cmd,
                cmdlist,
                cmd1,
                cmdP1,
                cmdYCanBeChanged,
                cmdI1P1
            ))
            {
                return false;
            }

            // This is the only handler given part 2 as a raw string, alongside part 8's parsed
            // int.
            if (PrgEnergieTransmCMD.PlayerWriteEnergieTransm(
                cmdlist,
                cmd1,
                cmdP1,
                cmdP1_3,
                cmdP1_5,
                cmdP1_6,
                cmdYCanBeChanged,
                cmdIncreaseCanBeAssign,
                cmdInfinityPowerCanBeAssign,
                cmdI1P1_3))
            {
                return false;
            }

            // The last handler's result is not checked: the method returns false whether or not it
            // claimed the command.
            PrgVMapCMD.PlayerWriteVBC(
                cmdlist,
                cmd1,
                cmdP1,
                cmdP1_3,
                cmdP1_5,
                cmdYCanBeChanged,
                cmdIncreaseCanBeAssign,
                cmdInfinityPowerCanBeAssign,
                cmdWalletStorageCanBeAssign,
                cmdI1P1,
                cmdI1P1_2,
                cmdI1P1_3,
                cmdI1P1_4);
            // Commands that nothing above claimed also end here with false.
            return false;
        }
    }
}
