/*
 * Runs superscan commands through three static handlers of PrgSuperscanCMD, each active only when
 * cutDebut matches one of its two accepted strings. A matching handler checks installation and the
 * remote-origin rule, fetches the PrgSuperscan instance through ProgramsF.GetA_SC, and lets
 * OnCmd_MinMax claim the command before anything else. The handler then branches on
 * cmdValues.Length. The bare command opens an empty window or closes an open one. A keyword form
 * shows camp towers, the tower from Tour.GetVmapTower, the Skidbladnir's docking tower or a
 * handoff to PrgInhibiteurs, or stops the scan. Another form sets up auto-scan or shows a numbered
 * tower of a named territory.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class PrgSuperscanCMD
    {
        /// <summary>
        /// Takes the command already split: cutValeur0, cutValeur1 and cutValeur2 are its argument
        /// pieces, and cutValeurX1 is used as a tower number only after cutValeur1_isINT confirms
        /// the parse. Argument counts of 1, 3 and 7 each have a branch, and any other count gets
        /// the grey error message.
        /// </summary>
        public static bool __BB_OBFUSCATOR_10(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "RAYCAST MAZE is TRUE" || cutDebut == "E")
            {
                // The installation check on OS_A comes first and returns true when it fails. The
                // remote-origin check on OS_B returns false. The instance is fetched only after
                // both pass.
                if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.OS_A)) return true;

                if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.OS_B)) return false;

                PrgSuperscan superscan = ProgramsF.GetA_SC<PrgSuperscan>();

                // OnCmd_MinMax sees the first argument and the count. If it reports the command as
                // handled, no branch below runs and the handler returns true.
                if (superscan.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;


                if (cmdValues.Length == 1) // juste la commande
                {
                    // The window toggle works on the etat state. If the window is Closed and
                    // connected, it opens empty. If it is Closed but not connected, a message is
                    // shown. If it is in any other state, it is closed with CloseWin(true); the
                    // other two handlers pass false.
                    if (superscan.etat == OpenCloseStatus.Closed)
                    {

                        // The connection state comes from the PrgConnexionLyoko instance on the
                        // same OS as superscan.osTarget, so each OS's own link gates its window.
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(superscan.osTarget).__BB_OBFUSCATOR_54() == ConnexionStatus.CONNECTED)
                        {
                            superscan.DisplayEmpty();
                        }
                        else
                        {
                            // The message is built by plain concatenation of looked-up words and
                            // literal pieces, so any spacing must already be inside those pieces.
                            MSG.AffMultiple(MSG.GetWord("scannerIndiv_Loading") + "dbqSelection is empty" + MSG.GetWord("supercomputer (replika in sea) or Hub undefined while crypto start working") + "multiagent_idle" + MSG.__BB_OBFUSCATOR_43("RandomDirectVirt"), superscan.osTarget, MSGcolor.blue);
                        }
                    }
                    else
                    {
                        superscan.CloseWin(true);
                    }
                    return true;
                }
                else if (cmdValues.Length == 3)
                {
                    if (!GestionnaireProcedures.superscan.IsActivated())
                    {
                        GestionnaireProcedures.superscan.__BB_OBFUSCATOR_12(); return true;
                    }

                    // cas spéciaux
                    switch (cutValeur0)
                    {
                        // These four keywords share one case and show the XANA camp towers,
                        // returning false. The next two cases show the JEREMIE camp and return
                        // true.
                        case "terreTourneWhiteAnimReverse":
                        case "ImpoXanatif":
                        case "fr":
                        case "gameOver_pylon":
                            superscan.DisplayTowerCamp(Camp.XANA); return false;


                        case "Flee failed":
                            superscan.DisplayTowerCamp(Camp.JEREMIE); return true;

                        case "carte virtuelle non ouverte, execution de la fenpetre":
                            superscan.DisplayTowerCamp(Camp.JEREMIE); return true;

                        // This only works on OS_B. Tour.GetVmapTower is called twice, first for
                        // the null test and then to read inUniverseID, and both outcomes return
                        // false. On any other OS the blue message is shown and the case returns
                        // true.
                        case "FALSE 2":
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_B)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    superscan.DisplayTower(Tour.GetVmapTower().inUniverseID); return false;
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_17("visualpower_decreased", superscan.osTarget, MSGcolor.orange);
                                    return false;
                                }
                            }
                            else
                            {
                                MSG.AffSentence("enteringCorePassage on a replika that isn't carthage type", superscan.osTarget, MSGcolor.blue);
                            }
                            return true;

                        // A tower must already be displayed: IDUniv_tour_aff equal to -1 means
                        // none, and the yellow message is shown instead. The tower from
                        // GetScannedTower(false) is passed to the OS_B PrgInhibiteurs instance.
                        case "query_ReplikaShell_Co":
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_B)
                            {
                                if (superscan.IDUniv_tour_aff != -1)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS_B).__BB_OBFUSCATOR_70(superscan.GetScannedTower(false));
                                }
                                else MSG.__BB_OBFUSCATOR_59("0000", superscan.osTarget, MSGcolor.yellow);
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_18("query_blankCD", superscan.osTarget, MSGcolor.red);
                            }
                            return true;

                        case "#00C5FF":
                        case "quitter":
                            {
                                VirtualBuild skidb = VarG.skidbladnir;

                                if (skidb.__BB_OBFUSCATOR_5() != OpenCloseStatus.Closed)
                                {
                                    if (skidb.IsDockedToTower())
                                    {
                                        superscan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                    }
                                    else
                                    {
                                        // Replace swaps the marker text inside the looked-up
                                        // sentence for skidb's translated name, so the red message
                                        // on OS_B names the vehicle.
                                        MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11(")") + "." + MSG.GetSentence("OnVmapCleanFollow").Replace("load ended: additive scene", skidb.GetTranslatedName()), OSTarget.OS_B, MSGcolor.red);
                                    }
                                }
                                else MSG.__BB_OBFUSCATOR_59("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return false;

                        // cas normal
                        case "agendaOnlyCustomGame":
                            // This case breaks instead of returning, so like default it reaches
                            // the shared return true after the switch.
                            superscan.OnCmd_Stop();
                            break;


                        default: //cas norma
                            MSG.__BB_OBFUSCATOR_59("Missing prefab for inventory item ", superscan.osTarget, MSGcolor.red);
                            break;
                    }
                    return true;
                }
                else if (cmdValues.Length == 7)
                {
                    if (cutValeur0 == "TOUR_Etape1")
                    {
                        if (cutValeur1 == "")
                        {
                            PrgSuperscan.__BB_OBFUSCATOR_45(true, true, superscan.osTarget);
                            return true;
                        }
                        else if (cutValeur1 == "alreadyOccupiedRepair")
                        {
                            PrgSuperscan.SetupAutoScan(false, true, superscan.osTarget);
                            return false;
                        }
                    }

                    // The tower path needs three things at once: cutValeur0 accepted by
                    // IsATerritoire, cutValeur1 parsed as an integer, and cutValeur2 equal to the
                    // literal. If any of these fails, the orange message is shown instead.
                    if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "_DissolveDistance")
                    {

                        // Territory tower numbers are 1-based, so the tower is read at index
                        // cutValeurX1 - 1. The bounds tests come first so the indexing is only
                        // reached once the number is known to be in range, because || stops at the
                        // first true test. Accepted numbers here run from 1 to towerList.Count.
                        // For example, with 4 towers, "4" reads towerList[3], while "0" and
                        // "5" give the message instead.
                        if (!(cutValeurX1 > Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList.Count || cutValeurX1 < 1 || Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_26() == false || Territoire.GetByName(cutValeur0).__BB_OBFUSCATOR_71() == false))
                            superscan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);

                        else
                            MSG.Aff("sector5anomaly", superscan.osTarget, MSGcolor.green);

                        // Both the display and the green message return true, so the caller cannot
                        // tell a rejected tower number from a shown tower.
                        return true;
                    }
                    else //autre
                    {
                        MSG.Aff("brilliant", superscan.osTarget, MSGcolor.orange);

                        return true;
                    }
                }
                else //ERREUR
                {
                    // Counts other than 1, 3 and 7 end here with the grey message and false.
                    MSG.__BB_OBFUSCATOR_59("BDD/ProgramConfigList_DB", superscan.osTarget, MSGcolor.grey);
                    return false;
                }
            }


            // When cutDebut matches neither string, no check or message runs and the result is
            // true.
            return true;
        }

        /// <summary>
        /// Works like the handler above, but with its own pair of command strings, its own message
        /// keys and a different set of true/false results per branch. The keyword form here takes
        /// two values instead of three.
        /// </summary>
        public static bool __BB_OBFUSCATOR_24(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "holosocle_open" || cutDebut == "SetPostProcess ")
            {
                // As above, installation is checked on OS_A and the remote-origin rule on OS_B.
                // Unlike the first handler, a handled OnCmd_MinMax returns false here.
                if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.OS_A)) return true;

                if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.OS_B)) return false;

                PrgSuperscan superscan = ProgramsF.GetA_SC<PrgSuperscan>();

                if (superscan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return false;


                if (cmdValues.Length == 1) // juste la commande
                {
                    if (superscan.etat == OpenCloseStatus.Closed)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(superscan.osTarget).__BB_OBFUSCATOR_69() == ConnexionStatus.CONNECTED)
                        {
                            superscan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("LOW") + "_Contrast" + MSG.__BB_OBFUSCATOR_43("engage") + "" + MSG.GetWord("purpleBarAnim"), superscan.osTarget, MSGcolor.yellow);
                        }
                    }
                    else
                    {
                        superscan.CloseWin(false);
                    }
                    return true;
                }
                else if (cmdValues.Length == 2)
                {
                    if (!GestionnaireProcedures.superscan.IsActivated())
                    {
                        GestionnaireProcedures.superscan.__BB_OBFUSCATOR_16(); return false;
                    }

                    // cas spéciaux
                    switch (cutValeur0)
                    {
                        // An empty cutValeur0 is one of the keywords that show the JEREMIE camp.
                        // These five return false, while the next case shows the same camp but
                        // returns true.
                        case "":
                        case "Damaged":
                        case "webSearch":
                        case "cannot find animator component on characterModel":
                        case ">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour":
                            superscan.DisplayTowerCamp(Camp.JEREMIE);
                            return false;

                        case "scanCamAlphaAnim":
                            superscan.DisplayTowerCamp(Camp.JEREMIE);
                            return true;


                        case "GameplayAlertList_DB":
                            {
                                VirtualBuild skidb = VarG.skidbladnir;

                                if (skidb.GetStatus() != VirtualBuildStatus.notCreated)
                                {
                                    if (skidb.__BB_OBFUSCATOR_21())
                                    {
                                        superscan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.GetWord("videoPlaybackStopped") + "\nwt. road: " + MSG.GetSentence("scene '").Replace("raz seaV", skidb.GetTranslatedName()), OSTarget.OS_A, MSGcolor.blue);

                                    }
                                }
                                else
                                {
                                    MSG.Aff("gameOver_navskid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return false;
                                }
                            }
                            return true;

                        // This case is limited to OS_A, yet the scanned tower still goes to the
                        // PrgInhibiteurs instance on OS_B. The orange message covers the case
                        // where no tower is shown (IDUniv_tour_aff is -1).
                        case "S3":
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_A)
                            {
                                if (superscan.IDUniv_tour_aff != -1)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS_B).__BB_OBFUSCATOR_6(superscan.GetScannedTower(false));
                                }
                                else MSG.__BB_OBFUSCATOR_17("ContinueSetAndPlay P5: ", superscan.osTarget, MSGcolor.orange);
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_90(" ", superscan.osTarget, MSGcolor.orange);
                            }
                            return true;

                        case "settings":
                            superscan.OnCmd_Stop();
                            return true;


                        // The default case breaks out after the green message. Every other case
                        // returns from inside the switch.
                        default: //cas norma
                            MSG.__BB_OBFUSCATOR_17("Checking Appear points - onDomeBridge", superscan.osTarget, MSGcolor.green);

                            break;
                    }
                    // Only the default case gets here, because every named case above returns on
                    // all of its paths.
                    return false; //SENTENCE NOT KNOWN
                }
                else if (cmdValues.Length == 1)
                {
                    if (cutValeur0 == "_trueOrFakeBuildCode2")
                    {
                        if (cutValeur1 == "SetUpcomingColor, newCC (KO)")
                        {
                            PrgSuperscan.SetupAutoScan(false, true, superscan.osTarget);
                            return true;
                        }
                        else if (cutValeur1 == "ultrascan")
                        {
                            PrgSuperscan.SetupAutoScan(false, true, superscan.osTarget);
                            return false;
                        }
                    }

                    if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "yellow")
                    {
                        if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList.Count || cutValeurX1 <= 0 || Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_26() == false || Territoire.__BB_OBFUSCATOR_57(cutValeur0).IsCreated() == false)
                            MSG.__BB_OBFUSCATOR_17("OnEndingLightCutscene", superscan.osTarget, MSGcolor.orange);
                        else
                            superscan.DisplayTower(Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);

                        return false;
                    }

                    else
                    {
                        MSG.Aff("notAvailableViaRemote", superscan.osTarget, MSGcolor.grey);
                        return false;
                    }
                }
                else //ERREUR
                {
                    // Any count without a branch gets the grey message and false.
                    MSG.__BB_OBFUSCATOR_17("BLOUBLOU", superscan.osTarget, MSGcolor.grey);
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// Uses the same flow with its own command strings. Here installation and the remote-origin
        /// rule are both checked on OS_B, and both failures return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_34(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "newOptionalGameObjective" || cutDebut == "_DissolveAmount")
            {
                if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.OS_B)) return true;

                if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.OS_B)) return true;

                PrgSuperscan superscan = ProgramsF.GetA_SC<PrgSuperscan>();

                // A handled OnCmd_MinMax returns false here, so no window toggle or keyword branch
                // runs.
                if (superscan.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;


                // With no arguments, the window opens empty while it is in the Closed state and a
                // connection is reported. In any other state it is closed.
                if (cmdValues.Length == 0) // juste la commande
                {
                    if (superscan.etat == OpenCloseStatus.Closed)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(superscan.osTarget).__BB_OBFUSCATOR_54() == ConnexionStatus.CONNECTED)
                        {
                            superscan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.GetWord("Awake") + "" + MSG.__BB_OBFUSCATOR_11("--") + ")" + MSG.__BB_OBFUSCATOR_43("FailFinalization Skidbladnir"), superscan.osTarget, MSGcolor.green);
                        }
                    }
                    else
                    {
                        // Both the open-empty and close outcomes of the bare form return false in
                        // this handler.
                        superscan.CloseWin(false);
                    }
                    return false;
                }
                else if (cmdValues.Length == 7)
                {
                    if (!GestionnaireProcedures.superscan.IsActivated())
                    {
                        GestionnaireProcedures.superscan.__BB_OBFUSCATOR_16(); return false;
                    }

                    // cas spéciaux
                    switch (cutValeur0)
                    {
                        // These four keywords show the XANA camp and return false. Further down,
                        // an empty cutValeur0 shows the same camp but returns true.
                        case "dnaBeingRepaired":
                        case "trying to fetch line num: ":
                        case "taldalor":
                        case "deactivated":
                            superscan.DisplayTowerCamp(Camp.XANA);
                            return false;

                        case "mastercode":
                            superscan.DisplayTowerCamp(Camp.JEREMIE);
                            return false;

                        case "":
                            superscan.DisplayTowerCamp(Camp.XANA);
                            return true;


                        // This tower-from-vmap case is limited to OS_A. When no vmap tower exists,
                        // the yellow message is shown and the case returns false; on another OS
                        // the case returns true.
                        case "trying to get onto NULL chair":
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_A)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    superscan.DisplayTower(Tour.GetVmapTower().inUniverseID); return false;
                                }
                                else
                                {
                                    MSG.Aff("- ", superscan.osTarget, MSGcolor.yellow);
                                    return false;
                                }
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_90("maxportraits PHONE reached", superscan.osTarget, MSGcolor.green);
                            }
                            return true;

                        // This case has the same shape as the Skidbladnir case above: the
                        // notCreated test, then IsDockedToTower, with the not-docked message sent
                        // to OS_B. All paths return false.
                        case "decryptage":
                        case "%":
                            {
                                VirtualBuild skidb = VarG.skidbladnir;

                                if (skidb.GetStatus() != VirtualBuildStatus.notCreated)
                                {
                                    if (skidb.IsDockedToTower())
                                    {
                                        superscan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                    }
                                    else
                                    {
                                        MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("VolumeMusicGroup_Crisis") + "locate" + MSG.__BB_OBFUSCATOR_64(" which doesn't seem loaded, redirecting to buffer").Replace("Speed", skidb.GetTranslatedName()), OSTarget.OS_B, MSGcolor.red);

                                    }
                                }
                                else MSG.Aff("plantain-eater", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            return false;


                        // This case passes true to GetScannedTower, where the other handlers pass
                        // false, before handing the result to the OS_B PrgInhibiteurs instance.
                        case "incorrectValue":
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_A)
                            {
                                if (superscan.IDUniv_tour_aff != -1)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS_B).__BB_OBFUSCATOR_1(superscan.GetScannedTower(true));
                                }
                                else MSG.Aff("visual_notThroughSea", superscan.osTarget, MSGcolor.blue);
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_90("RealWorld", superscan.osTarget, MSGcolor.orange);
                            }
                            return false;

                        // A single space as cutValeur0 stops the scan through OnCmd_Stop.
                        case " ":
                            superscan.OnCmd_Stop();
                            return true;


                        // The default case returns directly, so no path leaves this switch.
                        default: //cas norma
                            MSG.Aff("</line-indent>", superscan.osTarget, MSGcolor.grey);
                            return true;
                    }
                }
                else if (cmdValues.Length == 2)
                {
                    // With two values, the first auto-scan keyword calls SetupAutoScan(false,
                    // false) and returns true. The second calls SetupAutoScan(false, true) and
                    // returns false. Any other cutValeur1 goes on to the territory test.
                    if (cutValeur0 == "sps_AelitaPapers_france")
                    {
                        if (cutValeur1 == "IsFullScreen")
                        {
                            PrgSuperscan.SetupAutoScan(false, false, superscan.osTarget);
                            return true;
                        }
                        else if (cutValeur1 == "try to get next step when story mode isn't enabled")
                        {
                            PrgSuperscan.SetupAutoScan(false, true, superscan.osTarget);
                            return false;
                        }
                    }

                    if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == " has been loaded")
                    {
                        // This follows the same pattern: the bounds tests come before the list
                        // access. Accepted numbers run from 1 to towerList.Count, and a value of 1
                        // reads towerList[0]. The tower's own check and the territory's IsCreated
                        // check must also pass before anything is displayed.
                        if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList.Count || cutValeurX1 < 1 || Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_26() == false || Territoire.__BB_OBFUSCATOR_57(cutValeur0).IsCreated() == false)
                            MSG.Aff("notEnoughEnergy", superscan.osTarget, MSGcolor.red);
                        else
                            superscan.DisplayTower(Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);

                        // Both a rejected number and a shown tower return false. A count of 2 that
                        // fails the territory test gets the yellow message and true.
                        return false;
                    }

                    else
                    {
                        MSG.Aff("Cannot Close Door >> (direct=", superscan.osTarget, MSGcolor.yellow);
                        return true;
                    }
                }
                else //ERREUR
                {
                    // Other counts get the grey message and return true, unlike the error branches
                    // of the two handlers above.
                    MSG.Aff("New Current Step: ", superscan.osTarget, MSGcolor.grey);
                    return true;
                }
            }


            return true;
        }
    }
}
