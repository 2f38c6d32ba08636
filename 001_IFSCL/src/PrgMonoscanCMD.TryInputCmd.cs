/*
 * Three static handlers share one pattern for a typed console command aimed at the PrgMonoscan
 * program. Each handler acts only when cutDebut equals its own keyword. It then checks that the
 * program is installed and that remote origin is allowed on a fixed OS, and fetches the single
 * PrgMonoscan instance through GetA_SC. OnCmd_MinMax gets the first chance at the command; after
 * that, the number of values in cmdValues chooses between toggling the window, running a
 * sub-command named by cutValeur0, or showing a tower picked by a territory name and a 1-based
 * tower number. Each handler's bool comes from a separate return in each branch, and the handlers
 * differ in which story constants, camps, lookups and connection statuses they use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;

namespace IFSCL
{
    public partial class PrgMonoscanCMD
    {
        /// <summary>
        /// Handles the command only when cutDebut matches its literal; any other start returns true
        /// without touching the program. Both guards check against OSTarget.computer, and either
        /// failing returns false before the instance is fetched. Messages in later branches go to
        /// monoscanR.osTarget or to the OS currently in use, depending on the branch.
        /// </summary>
        public static bool TryInputCmd_HashAsSwitch(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "' without SpriteRenderer, SpriteColorRampMask disabled.")
            {
                if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.computer))
                {
                    return false;
                }
                if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.computer))
                {
                    return false;
                }
                // The instance is fetched only after both guards pass, and every later branch acts
                // on it or reads its osTarget.
                PrgMonoscan monoscanR = ProgramsF.GetA_SC<PrgMonoscan>();
                // OnCmd_MinMax sees the first value and the value count before any other branch;
                // if it reports the command as handled, this returns true at once.
                if (monoscanR.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                // A lone keyword either shows the closed window empty or closes it.
                if (cmdValues.Length == 1)
                {
                    if (monoscanR.etat == OpenCloseStatus.Closed)
                    {
                        // The connection program is looked up for the monoscan's own osTarget, and
                        // its GetStatus must be exactly CONNECTED to show the empty window.
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(monoscanR.osTarget).GetStatus() == ConnexionStatus.CONNECTED)
                        {
                            monoscanR.DisplayEmpty();
                        }
                        else
                        {
                            // The nine slots are joined in index order by string.Concat, and null
                            // slots add nothing. Slot 0 is reassigned on the next line, so its
                            // first value is dropped, and the message is made of slots 0, 4, 5 and
                            // 8 in that order, whatever order they were assigned in.
                            string[] logMsg = new string[] { MSG.GetSentence("porte"), null, null, null, null, null, null, null, null };
                            logMsg[0] = "LightCTDisplay";
                            logMsg[8] = MSG.GetSentence(" / fromXanaCode:");
                            logMsg[5] = "mcode";
                            logMsg[4] = MSG.GetSentence("exe");
                            MSG.AffMultiple(string.Concat(logMsg), monoscanR.osTarget, MSGcolor.green);
                        }
                    }
                    else
                    {
                        // CloseWin runs whenever the state is anything other than Closed.
                        monoscanR.CloseWin(true);
                    }
                    return true;
                }
                // With six values, a sub-command needs the window open. If IsOpen(false) fails,
                // the open procedure is started and false is returned, so the sub-command is not
                // run on this call and must be typed again.
                if (cmdValues.Length == 6)
                {
                    if (!monoscanR.IsOpen(false))
                    {
                        GestionnaireProcedures.TryProcExe_OpenPrgMonoscan();
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        // Four aliases share one action. When the researchSubjectLocked story
                        // constant is on, a grey message is shown instead of searching. Both paths
                        // return false.
                        case "$":
                        case "POPUP/ Cancel: ":
                        case "xanafied":
                        case "null":
                            if (StoryConstantList.GetItem(StoryConstantType.researchSubjectLocked).IsOn())
                            {
                                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return false;
                            }
                            monoscanR.SearchTowerCamp(Camp.JEREMIE, false);
                            return false;
                        case "a":
                            // The all-camp scan uses Camp.NONE and true, and only runs once
                            // searchAllCampsUnlocked is active; otherwise a white message is shown
                            // and false is returned.
                            if (StoryConstantList.GetConstant(StoryConstantType.searchAllCampsUnlocked).IsActive())
                            {
                                monoscanR.ScanCamp(Camp.NONE, true);
                                return true;
                            }
                            MSG.Aff("gardien", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            return false;
                        case "pC":
                            monoscanR.ScanCamp(Camp.JEREMIE, false);
                            return true;
                        case "uc":
                            // Hands the search to the graph object's Start_ScanTillFindAny and
                            // returns false without waiting for a result.
                            monoscanR.graph.Start_ScanTillFindAny();
                            return false;
                        case "submittingBugReport":
                            // Only works from the computer OS. GetVmapTower is called twice, once
                            // for the null test and once for inUniverseID, so both calls must
                            // return the same tower.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.computer)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    monoscanR.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return false;
                                }
                                MSG.Aff("deactivated", monoscanR.osTarget, MSGcolor.grey);
                                return false;
                            }
                            MSG.AffSentence(":", monoscanR.osTarget, MSGcolor.green);
                            return true;
                        case "arrete d'harceler":
                        case "endExchange : counterpart.exchangeSavedType ":
                            // A status of none ends the branch with a message. Otherwise a docked
                            // vehicle shows the tower whose id is stored on its linked guide, and
                            // an undocked one gets a red message. That message is always sent to
                            // xanascience, with a placeholder in the last sentence replaced by the
                            // vehicle's translated name.
                            if (VarG.skidbladnir.GetStatus() == SkidbladnirStatus.none)
                            {
                                MSG.Aff("% <<", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                return false;
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                monoscanR.DisplayTower(Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, Camp.JEREMIE);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetSentence("teleport destination not found") + "fifthsector" + MSG.GetSentence(") | on calling, card was face visible = ").Replace("rendreEnergie_parCamp//////", VarG.skidbladnir.GetTranslatedName()), OSTarget.xanascience, MSGcolor.red);
                            }
                            return false;
                        case " isn't already virt":
                            // Only from xanascience. The null test reads GetSelectedTower, but the
                            // tower passed to the computer's PrgInhibiteurs comes from
                            // GetTargetTower, so both must refer to the same tower for the
                            // hand-off to make sense.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.xanascience)
                            {
                                if (monoscanR.GetSelectedTower() != null)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.computer).SetTowerAndExecute(monoscanR.GetTargetTower());
                                }
                                else
                                {
                                    MSG.AffMultiple("CheckForCloudm - SystemWorldCanvas.instance: ", monoscanR.osTarget, MSGcolor.green);
                                }
                                return true;
                            }
                            MSG.AffSentence("   vbv: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                            return true;
                        case "[SHORTCUT_TRIGGERHELP]":
                            // Stops the monoscan's running work through OnCmd_Stop and reports the
                            // command as handled.
                            monoscanR.OnCmd_Stop();
                            return true;
                        default:
                            // Any unknown sub-command shows a white message and still returns
                            // true.
                            MSG.Aff("téléfono", monoscanR.osTarget, MSGcolor.white);
                            return true;
                    }
                }
                if (cmdValues.Length == 1)
                {
                    // The single & has higher precedence than &&, so this reads (IsATerritoire &
                    // cutValeur1_isINT) && the literal test, and IsATerritoire runs even when the
                    // number flag is false.
                    if (Territoire.IsATerritoire(cutValeur0, false, false)
                  & cutValeur1_isINT && cutValeur2 == "VolumeMusicGroup_NoContextual")
                    {
                        // cutValeurX1 is a 1-based tower number. Because || short-circuits, the
                        // list is only indexed after the upper bound (Count) and lower bound (<
                        // 1) checks pass. For example, with Count 3, only 1 to 3 are accepted,
                        // and 3 reads towerList[2].
                        if (cutValeurX1 > Territoire.GetFromName(cutValeur0).towerList.Count || cutValeurX1 < 1 || !Territoire.GetFromName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetFromName(cutValeur0).IsCreated())
                        {
                            MSG.AffMultiple("carthage", monoscanR.osTarget, MSGcolor.red);
                        }
                        else
                        {
                            // The territory is looked up again with FindByName here, while the
                            // checks above used GetFromName; the shown tower is tagged Camp.OTHER.
                            monoscanR.DisplayTower(Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.OTHER);
                        }
                        return true;
                    }
                    MSG.Aff("cEX_fqGoToScanners", monoscanR.osTarget, MSGcolor.cyan);
                    return false;
                }
                // Any other value count falls through to a purple message and returns false.
                MSG.Aff("Elevator_redTrapOpen", monoscanR.osTarget, MSGcolor.purple);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same pattern as the handler above, but keyed on its own literal and with some returns
        /// inverted. A failed remote-origin check returns true, OnCmd_MinMax handling the command
        /// returns false, and a non-matching cutDebut returns false.
        /// </summary>
        public static bool TryInputCmd_Monoscan(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "RemoveAllObjectives")
            {
                if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.computer))
                {
                    return false;
                }
                if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.computer))
                {
                    return true;
                }
                PrgMonoscan monoscanR2 = ProgramsF.GetA_SC<PrgMonoscan>();
                if (monoscanR2.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                if (cmdValues.Length == 1)
                {
                    // The window is emptied only in the Closed state while the remote link
                    // reports CONNECTED; other states close the window.
                    if (monoscanR2.etat == OpenCloseStatus.Closed)
                    {
                        // This variant tests GetRemoteStatus rather than GetStatus; the status
                        // must equal CONNECTED for the empty view.
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(monoscanR2.osTarget).GetRemoteStatus() == ConnexionStatus.CONNECTED)
                        {
                            monoscanR2.DisplayEmpty();
                        }
                        else
                        {
                            // Slot 1 is assigned twice and slot 8 three times, so only the last
                            // value of each survives. The GetWord and GetSentence calls before
                            // them still run, but their results are discarded, and the joined text
                            // is slot 1 followed by slot 8.
                            string[] logMsg2 = new string[9];
                            logMsg2[1] = MSG.GetWord("ALPHA");
                            logMsg2[1] = "{0:000}";
                            logMsg2[8] = MSG.GetSentence("navskid");
                            logMsg2[8] = "cannotSaveWhileCdProgramUsed";
                            logMsg2[8] = MSG.GetSentence("selectAction");
                            MSG.AffMultiple(string.Concat(logMsg2), monoscanR2.osTarget, MSGcolor.grey);
                        }
                    }
                    else
                    {
                        // Closes with the argument false, unlike the first handler, which passes
                        // true.
                        monoscanR2.CloseWin(false);
                    }
                    return true;
                }
                if (cmdValues.Length == 1)
                {
                    // Openness is tested with IsOpen(true), and a closed window starts the remote
                    // open procedure and returns false.
                    if (!monoscanR2.IsOpen(true))
                    {
                        GestionnaireProcedures.TryProcExe_OpenPrgMonoscanRemote();
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        case "noLwSelected":
                        case "cycleNumber":
                        case "WaitEndTeleport_ToFadeOut from ":
                        case "dangerLevel_3":
                            // Here the prgPhoneLocked constant blocks the search and returns true,
                            // while an unblocked search for Camp.XANA returns false.
                            if (StoryConstantList.GetStory(StoryConstantType.prgPhoneLocked).IsActive())
                            {
                                MSG.Aff("cryptoCompleted", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return true;
                            }
                            monoscanR2.SearchTowerCamp(Camp.XANA, false);
                            return false;
                        case "cp":
                            // A scan over Camp.ANY runs only when searchAllCampsRemoteUnlocked is
                            // active. Both the scan and the orange message return true.
                            if (StoryConstantList.GetEntry(StoryConstantType.searchAllCampsRemoteUnlocked).IsActive())
                            {
                                monoscanR2.ScanCamp(Camp.ANY, true);
                                return true;
                            }
                            MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return true;
                        case "hasTowerAtkOnce = ":
                            // Moves to the next match for Camp.XANA via ScanCampNext instead of
                            // restarting a scan.
                            monoscanR2.ScanCampNext(Camp.XANA, false);
                            return false;
                        case "8":
                            monoscanR2.graph.Start_ScanTillFindAny();
                            return false;
                        case "TOUR_Etape0":
                            // The same vmap-tower display as in the first handler, but allowed
                            // only from xanascience.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.xanascience)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    monoscanR2.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return false;
                                }
                                MSG.Aff("SetSpeed at 0", monoscanR2.osTarget, MSGcolor.cyan);
                                return false;
                            }
                            MSG.AffSentence("motTour", monoscanR2.osTarget, MSGcolor.blue);
                            return true;
                        case "OnWhiteScreen_3":
                        case "pd":
                            if (VarG.skidbladnir.GetStatus() == SkidbladnirStatus.none)
                            {
                                MSG.Aff("waxwing", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return false;
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                // The docked case looks the tower up with FindByUnivID and a true
                                // last argument, then displays it with true and Camp.ALL. The
                                // undocked message still targets xanascience.
                                monoscanR2.DisplayTower(Tour.FindByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true), true, Camp.ALL);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetSentence("Physics.FetchResultsInMilliseconds") + "overbike" + MSG.GetSentence("").Replace("VirtualShell ", VarG.skidbladnir.GetTranslatedName()), OSTarget.xanascience, MSGcolor.blue);
                            }
                            return true;
                        case "Task_LOAD - List TextDiaryFile":
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.xanascience)
                            {
                                // Tested with GetDisplayedTower, while GetTowerToInhibit supplies
                                // the tower that the computer's PrgInhibiteurs launches with.
                                if (monoscanR2.GetDisplayedTower() != null)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.computer).SetTowerAndLaunch(monoscanR2.GetTowerToInhibit());
                                }
                                else
                                {
                                    MSG.Aff("E", monoscanR2.osTarget, MSGcolor.white);
                                }
                                return true;
                            }
                            MSG.AffSentence(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            return true;
                        case "GIRGENTI":
                            // Stopping returns false in this handler.
                            monoscanR2.OnCmd_Stop();
                            return false;
                        default:
                            MSG.AffMultiple("#FFAD7E", monoscanR2.osTarget, MSGcolor.purple);
                            return true;
                    }
                }
                if (cmdValues.Length == 1)
                {
                    // Same precedence as before: IsATerritoire (here with a true second argument)
                    // always runs, and the literal is compared only when both earlier operands are
                    // true.
                    if (Territoire.IsATerritoire(cutValeur0, true, false)
                  & cutValeur1_isINT && cutValeur2 == "Half refresh rate")
                    {
                        // The number must lie in 1..Count before the list is read. For example,
                        // with Count 2, a value of 3 or 0 stops at the first two tests. The tower
                        // must be available and the territory must have a tower.
                        if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 < 1 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByName(cutValeur0).HasATower())
                        {
                            MSG.Aff("settings", monoscanR2.osTarget, MSGcolor.grey);
                        }
                        else
                        {
                            // A valid pick is shown tagged Camp.NEUTRE, and the branch returns
                            // false whether or not it succeeded.
                            monoscanR2.DisplayTower(Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.NEUTRE);
                        }
                        return false;
                    }
                    MSG.AffMultiple("_TargetLGuerrier ", monoscanR2.osTarget, MSGcolor.purple);
                    return true;
                }
                // Any other value count shows a grey message and returns true.
                MSG.Aff("NOTFOUND continent", monoscanR2.osTarget, MSGcolor.grey);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same pattern again, but both guards check OSTarget.xanascience, and the branches key on
        /// a count of zero values. A failed remote-origin check returns true, and a non-matching
        /// cutDebut returns true.
        /// </summary>
        public static bool TryInputCmd_Monoscan_shell(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "956")
            {
                if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.xanascience))
                {
                    return false;
                }
                if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.xanascience))
                {
                    return true;
                }
                PrgMonoscan monoscanR3 = ProgramsF.GetA_SC<PrgMonoscan>();
                if (monoscanR3.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                if (cmdValues.Length == 0)
                {
                    // The window is emptied only in the Closed state while the shell link reports
                    // CONNECTING; otherwise the window closes.
                    if (monoscanR3.etat == OpenCloseStatus.Closed)
                    {
                        // Here the empty view needs the shell link's status to be CONNECTING, not
                        // CONNECTED.
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(monoscanR3.osTarget).GetShellStatus() == ConnexionStatus.CONNECTING)
                        {
                            monoscanR3.DisplayEmpty();
                        }
                        else
                        {
                            // Slot 1 is filled when the array is built, and slot 0 is set twice,
                            // so its first text is replaced by the NOREBIND word. The joined
                            // message is slots 0, 1, 3 and 8 in index order.
                            string[] logMsg3 = new string[] { null, MSG.GetWord(""), null, null, null, null, null, null, null };
                            logMsg3[0] = "indispo";
                            logMsg3[8] = MSG.GetSentence("CheckCriticalLeft");
                            logMsg3[3] = "OnCallToActionClicked ";
                            logMsg3[0] = MSG.GetWord("NOREBIND");
                            MSG.AffMultiple(string.Concat(logMsg3), monoscanR3.osTarget, MSGcolor.blue);
                        }
                    }
                    else
                    {
                        monoscanR3.CloseWin(false);
                    }
                    // Both the empty-view path and the close path return false.
                    return false;
                }
                if (cmdValues.Length == 0)
                {
                    if (!monoscanR3.IsOpen(false))
                    {
                        // A closed window starts the shell open procedure, and this path returns
                        // true.
                        GestionnaireProcedures.TryProcExe_OpenPrgMonoscanShell();
                        return true;
                    }
                    switch (cutValeur0)
                    {
                        case "procDevirtImpo":
                        case "/6":
                        case "- missingObjectiveName -":
                        case "ON ENABLE ":
                            // The terminalsInputLocked constant blocks this scan with a yellow
                            // message and returns false; otherwise a Camp.XANA scan runs and
                            // returns true.
                            if (StoryConstantList.GetValue(StoryConstantType.terminalsInputLocked).IsOn())
                            {
                                MSG.AffMultiple("rhea", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return false;
                            }
                            monoscanR3.ScanCamp(Camp.XANA, false);
                            return true;
                        case "1654":
                            // The check uses IsSet rather than IsActive. When it passes,
                            // ScanCampAll over Camp.NEUTRE runs, and both outcomes return false.
                            if (StoryConstantList.GetREF(StoryConstantType.searchNeutralUnlocked).IsSet())
                            {
                                monoscanR3.ScanCampAll(Camp.NEUTRE, false);
                                return false;
                            }
                            MSG.Aff("routetour", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                            return false;
                        case "\n":
                            monoscanR3.ScanCamp(Camp.JEREMIE, false);
                            return true;
                        case ": ":
                            // Uses Start_ScanTillFindNext on the graph, not the find-any variant
                            // used by the other handlers.
                            monoscanR3.graph.Start_ScanTillFindNext();
                            return true;
                        case "_ColorCurrentFresnel":
                            // Unlike the second handler, this vmap display is allowed only from
                            // the computer OS, and both its outcomes return true.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.computer)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    monoscanR3.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return true;
                                }
                                MSG.AffMultiple("K", monoscanR3.osTarget, MSGcolor.yellow);
                                return true;
                            }
                            MSG.AffSentence("pt", monoscanR3.osTarget, MSGcolor.white);
                            return false;
                        case "shellNotConnected":
                        case "1565":
                            if (VarG.skidbladnir.GetStatus() == SkidbladnirStatus.none)
                            {
                                MSG.Aff("tunnelSector", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                return true;
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                // The docked lookup uses GetByUnivID with a false last argument,
                                // and the tower is shown tagged Camp.OTHER.
                                monoscanR3.DisplayTower(Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, Camp.OTHER);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("Mouse Y") + "\n#*********Close testing aera*****************" + MSG.GetSentence("PLAYERNAME").Replace("domeVoid", VarG.skidbladnir.GetTranslatedName()), OSTarget.xanascience, MSGcolor.red);
                            }
                            return true;
                        case "s ":
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.computer)
                            {
                                // Only from the computer OS. GetScannedTower gates the launch, but
                                // the tower handed over comes from GetTargetTower.
                                if (monoscanR3.GetScannedTower() != null)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.computer).SetTowerAndLaunch(monoscanR3.GetTargetTower());
                                }
                                else
                                {
                                    MSG.AffMultiple("spatuletail", monoscanR3.osTarget, MSGcolor.red);
                                }
                                return true;
                            }
                            MSG.AffSentence("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        case "1519":
                            monoscanR3.OnCmd_Stop();
                            return true;
                        default:
                            // Unknown sub-commands return false here, unlike the other two
                            // handlers.
                            MSG.Aff("VarG.navskidP.LGRef is NULL", monoscanR3.osTarget, MSGcolor.purple);
                            return false;
                    }
                }
                if (cmdValues.Length == 0)
                {
                    // The single & again makes IsATerritoire run unconditionally before the &&
                    // test against the literal.
                    if (Territoire.IsATerritoire(cutValeur0, false, false)
                  & cutValeur1_isINT && cutValeur2 == "_DissolveDistance")
                    {
                        // Bounds are checked before indexing, so only 1..Count reach
                        // towerList[cutValeurX1 - 1]. Reachability is then required, not
                        // availability.
                        if (cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count || cutValeurX1 < 1 || !Territoire.GetFromName(cutValeur0).towerList[cutValeurX1 - 1].IsReachable() || !Territoire.GetByName(cutValeur0).HasATower())
                        {
                            MSG.AffMultiple("EventSystem", monoscanR3.osTarget, MSGcolor.orange);
                        }
                        else
                        {
                            // The list is read through FindByName, while the checks used
                            // FindByName, GetFromName and GetByName in turn; the shown tower is
                            // tagged Camp.JEREMIE.
                            monoscanR3.DisplayTower(Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.JEREMIE);
                        }
                        return false;
                    }
                    MSG.Aff("AP superior to 8", monoscanR3.osTarget, MSGcolor.grey);
                    return true;
                }
                // Any other value count shows a white message and returns false.
                MSG.AffMultiple("", monoscanR3.osTarget, MSGcolor.white);
                return false;
            }
            return true;
        }
    }
}
