/*
 * Routes typed commands on the two virtual-map consoles to the map program: ExecuteCMD_VMapMac
 * serves the console whose OS is Vmap_0, and ExecuteCMD_VMapWin serves the one whose OS is Vmap_1.
 * Each entry first filters on the active OS, the command prefix and a story flag, then fetches the
 * PrgVMap registered for Vmap_0 and lets its OnCmd_MinMax stop the call before dispatching on the
 * argument count. With no arguments the map is toggled. With arguments, the first one selects one
 * of four kinds of action: a target to locate, a scan program to delegate to, a graph tool, or a
 * location reached through a fixed camera anchor; numeric arguments become coordinates or tower
 * indexes. The four ExecuteCall_ helpers share one pattern: if the scan program is open they
 * locate the scanned tower, otherwise they show a message specific to the helper, and they return
 * true in both cases.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.Programs;
using TMPro;

namespace IFSCL
{
    public partial class PrgVMapCMD : MonoBehaviour
    {
        #region OS_SPECIAL

        /// <summary>
        /// Dispatcher for the Vmap_0 console, with handled cases at 6, 7 and 8 arguments.
        /// cutValeur0 to cutValeur2 are the arguments as text, the _isINT flags tell whether each
        /// parsed as an integer, and cutValeurX0 to X3 hold those integers. The bool result differs
        /// by path: the filters at the top return true, and the end of the argument switch returns
        /// false.
        /// </summary>
        public static bool ExecuteCMD_VMapMac(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands are handled only when the console in use runs the Vmap_0 OS; any other OS
            // returns at once with no side effects.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Vmap_0)
            {
                return true; //on ne cmd que sur le bon terminal
            }
            // Only these four prefix values are accepted; any other cutDebut, an empty one
            // included, exits before the program lookup.
            if (cutDebut != "sunbeam" && cutDebut != "hornbill" && cutDebut != "obj_" && cutDebut != " | recolorImage=")
            {
                return true; //on ne cmd que sur le bon type de commande
            }

            // While the needBlankCd story constant is active, the command is refused with the ban
            // anomaly, which is shown on Vmap_1 rather than on this console's Vmap_0.
            if (StoryConstantREF.Get(StoryConstantType.needBlankCd).IsActive())
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.ban, OSTarget.Vmap_1);
                return true;
            }

            // Both dispatchers resolve the same PrgVMap instance, the one registered for Vmap_0.
            PrgVMap prg = ProgramsF.GetAByOS<PrgVMap>(OSTarget.Vmap_0);

            // OnCmd_MinMax receives the first argument and the argument count, and a true result
            // ends the command here.
            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true; //on est entre le min et le max ? sinon on fais rien
            }

            // An empty argument list toggles the map through ExecuteOrClose. The exception is an
            // open map while taldalorDiscovered is active: then a red line is printed and the
            // toggle is skipped.
            if (cmdValues.Length == 0)
            {
                //on exec / stop
                if (prg.IsOpen(true) && StoryConstantList.Get(StoryConstantType.taldalorDiscovered).IsActive())
                {
                    prg.Aff("appelEnergie ignored as we are doing a raz", MSGcolor.red);
                    return false;
                }
                else
                {
                    prg.ExecuteOrClose(); return false;
                }
            }
            else
            if (cmdValues.Length >= 6)
            {
                // Only lengths 6, 7 and 8 have cases; longer lists match none of them and fall to
                // the return false after the switch.
                switch (cmdValues.Length)
                {
                    case 6:
                        // An empty first argument always takes this branch, while the second
                        // literal takes it only when the Legend program is installed. An open map
                        // toggles the Legend program on Vmap_1; a closed map starts the Legend
                        // procedure instead.
                        if (cutValeur0 == "" || (cutValeur0 == "battleCollide with missing executant && opposant, cancelling..." && ProgramsF.GetA_SC<PrgLegend>().installed))
                        {
                            if (prg.IsOpen(true)) { ProgramsF.GetAByOS<PrgLegend>(OSTarget.Vmap_1).ExecuteOrClose(); } else { GestionnaireProcedures.GoIntoLegend(); }
                            return true;
                        }
                        if (cutValeur0 == "diary: " || cutValeur0 == "UpdateDynamicPos")
                        {
                            // The vehicle is only located when its build status is complete or
                            // created. For other statuses the check falls through to the
                            // territory, vehicle and character lookup below.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.complete || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
                            {
                                // The search runs only for a materialized vehicle and uses a fixed
                                // literal built through CRDManager.C; otherwise an anomaly line is
                                // announced on Vmap_0. Either way the command ends here.
                                if (VarG.skidbladnir.IsMater()) { prg.StartResearch(CRDManager.C("0000.00", true)); } else { PrgAnomaly.Aff_nAnnonce("\n...", true, OSTarget.Vmap_0); }
                                return true;
                            }
                        }
                        // Territory names, over-vehicle names and LyokoGuerrier names whose
                        // isKnownFromSC flag is set share one path: the name itself becomes the
                        // target of Start_SC_RUN_IENUM.
                        if (Territoire.IsATerritoire(cutValeur0, false, true) || OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.CheckName(cutValeur0) && LyokoGuerrier.ConvertStringToLG(cutValeur0).isKnownFromSC))
                        {
                            prg.Start_SC_RUN_IENUM(CRDManager.C(cutValeur0, true)); return true;
                        }
                        // Each of these three keywords delegates only when its scan program is
                        // installed. If the program is not installed, the keyword falls through
                        // the remaining checks and reaches either the carthageDiscovered message
                        // or the green fallback message.
                        if (cutValeur0 == "energyAllocation" && ProgramsF.GetA_SC<PrgSuperscan>().installed) { return ExecuteCall_Superscan(ProgramsF.GetA_SC<PrgSuperscan>()); }
                        if (cutValeur0 == "thisOnGameEvent GAME OBJECT is NULL" && ProgramsF.GetA_SC<PrgMonoscan>().installed) { return ExecuteCall_monoscan(ProgramsF.GetA_SC<PrgMonoscan>()); }
                        if (cutValeur0 == "VarG.navskidR.LGRef = NULL" && ProgramsF.GetA_SC<PrgUltrascan>().installed) { return ExecuteCall_Ultrascan(ProgramsF.GetA_SC<PrgUltrascan>()); }
                        if (cutValeur0 == "taldalor" || cutValeur0 == " " || cutValeur0 == "initialized" || cutValeur0 == " buggable lines found in method ")
                        {
                            // An open map toggles the WayTower program on Vmap_1; otherwise the
                            // WayTower scan procedure starts. False is returned either way.
                            if (prg.IsOpen(false)) { ProgramsF.GetAByOS<PrgWayTower>(OSTarget.Vmap_1).ExecuteOrClose(); } else { GestionnaireProcedures.LanceWayTowerScan(); }
                            return false;
                        }

                        if (cutValeur0 == "prp")
                        {
                            // The graph procedure needs three conditions: a displayed territory,
                            // an open map and locate mode off. If any of them fails, the Legend
                            // procedure starts instead.
                            if (prg.displayedTerritoire != null && prg.IsOpen(false) && !prg.locateMode) { prg.graph.LaunchGraphProcedure(); }
                            else
                            {
                                GestionnaireProcedures.GoIntoLegend();
                            }
                            return true;
                        }
                        if (cutValeur0 == "VolumeSfx" || cutValeur0 == "cEX_" || cutValeur0 == "classified")
                        {
                            // Same three preconditions as the graph procedure above, but a failure
                            // shows the missing-program error, and this branch returns false where
                            // that one returns true.
                            if (prg.displayedTerritoire != null && prg.IsOpen(false) && !prg.locateMode) { prg.graph.LaunchUltranalytics(); }
                            else
                            {
                                GestionnaireProcedures.Erreur_LoadingMissingPrg();
                            }
                            return false;
                        }

                        // Until carthageDiscovered is set, every first argument not handled above
                        // is rejected here with a yellow message, so the location switch below is
                        // reached only after that flag.
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("ExecuteCall_Indiv ", OSTarget.Vmap_0, MSGcolor.yellow); return false;
                        }

                        // The listed literals share one body, which compares the first argument
                        // again to pick a destination. Each destination pairs a research call with
                        // a camera follow on a fixed scene object from carthageParam or
                        // CarthageAscenseur.
                        switch (cutValeur0)
                        {
                            case "Missing prefab for inventory item ":
                            case "bcName: ":
                            case "":
                            case "mountain":
                            case "decryptCase_Unlocking":
                            case " is NULL":
                            case "IshiHouse":
                            case "CibleOver":
                            case "CameraBrain":
                            case "_ScanLineTex":
                            case "activation":
                                {
                                    // The destinations are served only while scLyoko reports
                                    // prgLecteurRunning; otherwise a composite anomaly is shown on
                                    // Vmap_1.
                                    if (VarG.scLyoko.prgLecteurRunning())
                                    {
                                        if (cutValeur0 == "skybox_")
                                        {
                                            prg.StartResearch(CRDManager.C("milly", "ManettePush", false));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
                                        }
                                        else if (cutValeur0 == "SetShield_Hp for " || cutValeur0 == "\n <color=")
                                        {
                                            // The target is the dome lift's local position, and
                                            // the camera follows the CarthageElement found under
                                            // ascenseurDome, so that child component must exist or
                                            // the .gameObject access fails.
                                            prg.Start_SC_RUN_IENUM(CRDManager.C("NOTFOUND", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
                                            VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                        }
                                        else if (cutValeur0 == "high_fem" || cutValeur0 == "loadAutosave")
                                        {
                                            prg.StartResearch(CRDManager.C("frontiere", "</color>\n", true));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
                                        }
                                        else if (cutValeur0 == "confirmLaunchChapter" || cutValeur0 == "hyperscanCannotLocateUntilReset" || cutValeur0 == "50")
                                        {
                                            // Unlike the other destinations, this one passes a
                                            // fixed vector instead of reading an object's
                                            // transform.
                                            prg.StartResearch(CRDManager.C("_RimColor", new Vector3(131, 1576, 1214), false));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
                                        }
                                        else if (cutValeur0 == "fermetureIndispo" || cutValeur0 == "cannotAddSteps" || cutValeur0 == " " || cutValeur0 == "")
                                        {
                                            // The garage destination is served only while the
                                            // garage vehicle's status is ready; any other status
                                            // shows a composite anomaly and leaves the camera
                                            // where it is.
                                            if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.ready)
                                            {
                                                prg.StartResearch(CRDManager.C("", "AtmospherePresetList_DB", false));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, true);
                                            }
                                            else
                                            {
                                                PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("overbike"), MSG.GetAnomaly(""), OSTarget.Vmap_0);
                                            }
                                        }
                                        else
                                        {
                                            // A literal from the shared case list that matches
                                            // none of the inner comparisons ends with this grey
                                            // message.
                                            MSG.Aff("[X]", OSTarget.Vmap_0, MSGcolor.grey);
                                        }
                                    }
                                    else
                                    {
                                        PrgAnomaly.ExecuteComposite(MSG.GetAnomaly(""), "devirtualisation appelée direct par un LG impossible. Passe par une fonction de type PreLW_Devirt(); ou LyokoGuerrierName.SetInDevirt(false, false, false);", OSTarget.Vmap_1);
                                    }
                                    // Every path through the shared case body returns false here,
                                    // so none of them reaches the fallback below.
                                    return false;
                                }
                        }

                        // Fallback for a first argument that matched none of the checks above.
                        MSG.Aff("deleteCurrentObjectif", OSTarget.Vmap_0, MSGcolor.green);
                        return false;
                    // Two number forms are accepted. Two integers give X and Z on the displayed
                    // territory. A territory name plus an integer selects one of that territory's
                    // towers.
                    case 7:
                        //param_1 = X, param_2 = Y
                        if (cutValeur0_isINT && cutValeur1_isINT)
                        {
                            Debug.Log("params_default.json");
                            // The Y component is a fixed literal: for the arguments 10 and 20 the
                            // vector is (10, 1092, 20). Without a displayed territory, an anomaly
                            // announcement is made on Vmap_1 instead.
                            if (prg.displayedTerritoire != null) { prg.Start_SC_RUN_IENUM(CRDManager.C(prg.displayedTerritoire, new Vector3(cutValeurX0, 1092, cutValeurX1), true)); } else { PrgAnomaly.Aff_nAnnonce(MSG.GetWord("CANNAE") + "stop" + MSG.GetWord("rorkal"), OSTarget.Vmap_1); }
                        }
                        else if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT)
                        {
                            // Valid indexes run from 1 to the tower count. With 3 towers, the
                            // values 1, 2 and 3 pass; 0 or 4 print the blue message and start no
                            // search.
                            if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                            {
                                MSG.Aff(" | ", OSTarget.Vmap_0, MSGcolor.blue);
                            }
                            else
                            {
                                Debug.Log("tultrascan" + cutValeur1);
                                // The index is handed to CRDManager.C exactly as typed, with no
                                // offset applied.
                                prg.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
                            }
                        }
                        else
                        {
                            MSG.Aff(" = <color=white>", OSTarget.Vmap_0, MSGcolor.white); //bad values typed
                        }
                        break;
                    // A territory name followed by two integers gives a point on that territory:
                    // for the arguments name, 5 and 7 the vector is (5, 755, 7). Any other
                    // combination prints the green message.
                    case 8:
                        //param_1 = territoire, X = X, Y = Y
                        if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2_isINT)
                        {
                            Debug.Log("synqfrom");
                            prg.Start_SC_RUN_IENUM(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3(cutValeurX1, 755, cutValeurX2), true));
                        }
                        else
                        {
                            MSG.Aff("clear", OSTarget.Vmap_0, MSGcolor.green);
                        }
                        break;
                }

                // Reached after case 7 or 8 and by lengths above 8; lengths 1 to 5 skip this block
                // and return true below.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Helper for the monoscan keyword: when the program is open it locates the scanned tower
        /// on the map, otherwise it shows the scan-unavailable message. The dispatchers return its
        /// true result directly as their own.
        /// </summary>
        internal static bool ExecuteCall_monoscan(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(false))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
            {
                GestionnaireProcedures.Msg_ScanIndispo();
            }

            return true;
        }

        /// <summary>
        /// Same body as ExecuteCall_monoscan except for the message shown when the scan program is
        /// closed.
        /// </summary>
        internal static bool ExecuteCall_monoscan_blank(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(false))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
            }

            return true;
        }

        /// <summary>
        /// Ultrascan variant of the shared helper pattern; a closed program shows the wrong-way
        /// message.
        /// </summary>
        internal static bool ExecuteCall_Ultrascan(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(false))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
            {
                GestionnaireProcedures.Msg_WrongWay();
            }

            return true;
        }

        /// <summary>
        /// Superscan variant of the shared helper pattern; a closed program shows the connect
        /// message.
        /// </summary>
        internal static bool ExecuteCall_Superscan(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(false))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
            {
                GestionnaireProcedures.Msg_Connect();
            }

            return true;
        }

        /// <summary>
        /// Dispatcher for the Vmap_1 console. It follows the Vmap_0 one with its own prefixes,
        /// flags, literals and status checks, but handles 1, 2 and 3 arguments where the other
        /// handles 6, 7 and 8. Its returns are largely inverted: the filters at the top return
        /// false, and the end of the switch returns true.
        /// </summary>
        public static bool ExecuteCMD_VMapWin(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any console not running the Vmap_1 OS exits with false and no side effects.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Vmap_1)
            {
                return false;
            } //on ne cmd que sur le bon terminal
            // Unlike the Vmap_0 list, the empty prefix is one of the four accepted values here.
            if (cutDebut != "keyboardInput_Down" && cutDebut != "" && cutDebut != "additiveCap" && cutDebut != "%")
            {
                return false;
            } //on ne cmd que sur le bon type de commande
            // While the BLANK story constant is active, every command is refused with the
            // shellNotConnected anomaly on Vmap_1.
            if (StoryConstantREF.Get(StoryConstantType.BLANK).IsActive())
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.shellNotConnected, OSTarget.Vmap_1);
                return false;
            }

            // Like the other dispatcher, this one drives the PrgVMap registered for Vmap_0 rather
            // than one for Vmap_1.
            PrgVMap prg = ProgramsF.GetAByOS<PrgVMap>(OSTarget.Vmap_0);

            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            } //on est entre le min et le max ? sinon on fais rien

            // An empty list toggles the map. The exception is an open map, tested with
            // IsOpen(false), while researchSubjectLocked is active: then a red line is printed and
            // the toggle is skipped.
            if (cmdValues.Length == 0)
            {
                //on exec / stop
                if (prg.IsOpen(false) && StoryConstantList.Get(StoryConstantType.researchSubjectLocked).IsActive())
                {
                    prg.Aff("showOverlayIdle", MSGcolor.red);
                    return true;
                }
                else
                {
                    prg.ExecuteOrClose(); return true;
                }
            }
            else
            if (cmdValues.Length >= 1)
            {
                // Lengths above 3 match no case and return true after the switch.
                switch (cmdValues.Length)
                {
                    case 1:
                        // The Legend program toggled here is the Vmap_0 one, and a closed map
                        // starts the Legend scan instead of entering Legend.
                        if (cutValeur0 == "REMOVEcalledLevels :" || (cutValeur0 == "Behaviors.LateUpdateInMilliseconds" && ProgramsF.GetA_SC<PrgLegend>().installed))
                        {
                            if (prg.IsOpen(true)) { ProgramsF.GetAByOS<PrgLegend>(OSTarget.Vmap_0).ExecuteOrClose(); } else { GestionnaireProcedures.LanceLegendScan(); }
                            return false;
                        }
                        if (cutValeur0 == "_BaseTex" || cutValeur0 == "day")
                        {
                            // The vehicle branch here reacts to the warning and inCreation
                            // statuses, not to complete and created. For any other status the
                            // check falls through to the name lookup below.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.warning || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                            {
                                if (VarG.skidbladnir.IsMater()) { prg.Start_SC_RUN_IENUM(CRDManager.C(" : <color=white>", true)); } else { PrgAnomaly.Aff_nAnnonce("", false, OSTarget.Vmap_1); }
                                return true;
                            }
                        }
                        // Same name lookup as the Vmap_0 dispatcher, but it starts the search with
                        // StartResearch instead of Start_SC_RUN_IENUM and returns false.
                        if (Territoire.IsATerritoire(cutValeur0, false, false) || OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.CheckName(cutValeur0) && LyokoGuerrier.ConvertStringToLG(cutValeur0).isKnownFromSC))
                        {
                            prg.StartResearch(CRDManager.C(cutValeur0, true)); return false;
                        }
                        // As with the other console, each keyword delegates only when its scan
                        // program is installed; otherwise it falls through to the later checks.
                        if (cutValeur0 == "terrainSurvol" && ProgramsF.GetA_SC<PrgSuperscan>().installed) { return ExecuteCall_Superscan(ProgramsF.GetA_SC<PrgSuperscan>()); }
                        if (cutValeur0 == "no" && ProgramsF.GetA_SC<PrgMonoscan>().installed) { return ExecuteCall_monoscan(ProgramsF.GetA_SC<PrgMonoscan>()); }
                        if (cutValeur0 == "montagne" && ProgramsF.GetA_SC<PrgUltrascan>().installed) { return ExecuteCall_Ultrascan(ProgramsF.GetA_SC<PrgUltrascan>()); }
                        // The open map toggles the WayTower program on Vmap_1 here as well; a
                        // closed map starts the WayTower scan procedure.
                        if (cutValeur0 == "[X]" || cutValeur0 == "yumi" || cutValeur0 == "Ś" || cutValeur0 == "HARD")
                        {
                            if (prg.IsOpen(true)) { ProgramsF.GetAByOS<PrgWayTower>(OSTarget.Vmap_1).ExecuteOrClose(); } else { GestionnaireProcedures.LanceWayTowerScan(); }
                            return false;
                        }

                        if (cutValeur0 == "")
                        {
                            // With a displayed territory, an open map and locate mode off, the
                            // graph switches its submenu; otherwise the session message is shown.
                            if (prg.displayedTerritoire != null && prg.IsOpen(true) && !prg.locateMode) { prg.graph.SwitchMajInSubMenu(); } else { GestionnaireProcedures.Msg_seance(); }
                            return false;
                        }
                        if (cutValeur0 == "fillToileRoute" || cutValeur0 == "white" || cutValeur0 == "_MatrixColor")
                        {
                            // Same three preconditions as above; a failure shows the Msg_dune
                            // message, and this branch returns true.
                            if (prg.displayedTerritoire != null && prg.IsOpen(false) && !prg.locateMode) { prg.graph.LaunchAnalysisUltrascan(); }
                            else
                            {
                                GestionnaireProcedures.Msg_dune();
                            }
                            return true;
                        }

                        // The same carthageDiscovered gate as the other console applies, with a
                        // grey message on Vmap_1.
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("scCircuitDESCR", OSTarget.Vmap_1, MSGcolor.grey); return false;
                        }

                        // These literals share one destination body, as in the other dispatcher,
                        // but its camera calls include FollowOnly and FollowLocalPos as well as
                        // Follow.
                        switch (cutValeur0)
                        {
                            case "TargetFromIA ":
                            case "revirt":
                            case "[SPEEDVALUE]":
                            case "_Origin":
                            case " || parent = ":
                            case "NOREBIND":
                            case "PortesPivot MC":
                            case "remove":
                            case "shellNotConnected":
                            case "source = ":
                            case "navskidR":
                            case "BattleGuide ":
                                {
                                    // Destinations are served only while prgLecteurRunning is
                                    // true; otherwise an anomaly is announced on Vmap_0.
                                    if (VarG.scLyoko.prgLecteurRunning())
                                    {
                                        if (cutValeur0 == "")
                                        {
                                            prg.StartResearch(CRDManager.C("none", ", there's no enough energy compared to save state", false));
                                            VmapCam.instance.rtsCam.FollowOnly(VarG.carthageParam.arena.transform, true);
                                        }
                                        else if (cutValeur0 == "RealGuide " || cutValeur0 == "waitingForCompilationConfirm")
                                        {
                                            prg.StartResearch(CRDManager.C("replika isn't morphed, avoid touching territoire component", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                            // As with the other console, the camera target is the
                                            // CarthageElement under ascenseurDome, which must
                                            // exist for the .gameObject access.
                                            VmapCam.instance.rtsCam.FollowLocalPos(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                        }
                                        else if (cutValeur0 == ".json" || cutValeur0 == "[X]")
                                        {
                                            prg.StartResearch(CRDManager.C("reprocess", "none", false));
                                            VmapCam.instance.rtsCam.FollowLocalPos(VarG.carthageParam.domeBridge.transform, true);
                                        }
                                        else if (cutValeur0 == "nightjar" || cutValeur0 == "Tint_Color" || cutValeur0 == "_ColorNew")
                                        {
                                            prg.StartResearch(CRDManager.C("Unlock", new Vector3(405, 1340, 1300), true));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
                                        }
                                        else if (cutValeur0 == "SET acc.graph.secondaryMenu TO NONE" || cutValeur0 == "SetAsLastTower " || cutValeur0 == "demater" || cutValeur0 == "autosaveStory")
                                        {
                                            // Here the garage destination requires the warning
                                            // status; any other status leads to an announcement on
                                            // Vmap_0.
                                            if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.warning)
                                            {
                                                prg.StartResearch(CRDManager.C("skip but no playableAsset found", " hasn't audioSourceFenetre", true));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, false);
                                            }
                                            else
                                            {
                                                PrgAnomaly.Aff_nAnnonce(MSG.GetWord("\n"), MSG.GetWord("W"), OSTarget.Vmap_0);
                                            }
                                        }
                                        else
                                        {
                                            MSG.Aff("adrift", OSTarget.Vmap_1, MSGcolor.darkGrey);
                                        }
                                    }
                                    else
                                    {
                                        PrgAnomaly.Aff_nAnnonce(MSG.GetWord("ulrich"), "CardsLayer", OSTarget.Vmap_0);
                                    }
                                    // Every path through the shared body returns false, so none of
                                    // them reaches the fallback below.
                                    return false;
                                }
                        }
                        // The fallback message here returns true, whereas the matching fallback in
                        // the other dispatcher returns false.
                        MSG.Aff("taldalor", OSTarget.Vmap_1, MSGcolor.grey); return true;
                    case 2:
                        // The non-short-circuit & evaluates both flags, which gives the same
                        // result as && for two bools.
                        if (cutValeur0_isINT & cutValeur1_isINT)
                        {
                            Debug.Log("RealWorld");
                            // Y is a fixed literal: for the arguments 10 and 20 the vector is (10,
                            // 1850, 20) on the displayed territory.
                            if (prg.displayedTerritoire != null) { prg.StartResearch(CRDManager.C(prg.displayedTerritoire, new Vector3(cutValeurX0, 1850, cutValeurX1), false)); } else { PrgAnomaly.Aff_nAnnonce(MSG.GetWord("smap") + "keyboardInput_Run" + MSG.GetWord(","), OSTarget.Vmap_1); }
                        }
                        else if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT)
                        {
                            // Indexes from 1 to the tower count pass; with 2 towers, the value 3
                            // prints the dark-blue message.
                            if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                            {
                                MSG.Aff("Sequences/KnockOutSequence", OSTarget.Vmap_1, MSGcolor.darkblue);
                            }
                            else
                            {
                                Debug.Log("RTCam_CombatCARDS" + cutValeur1);
                                prg.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, false));
                            }
                        }
                        else
                        {
                            MSG.Aff("phoneGuideAppear", OSTarget.Vmap_1, MSGcolor.blue); //bad values typed
                        }
                        break;
                    case 3:
                        // & binds tighter than &&, so the condition reads as a territory check AND
                        // (flag1 & flag2).
                        if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT & cutValeur2_isINT)
                        {
                            Debug.Log("mixamorig:");
                            // For the arguments name, 4 and 9 the vector is (4, 419, 9) on the
                            // named territory.
                            prg.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3(cutValeurX1, 419, cutValeurX2), false));
                        }
                        else
                        {
                            MSG.Aff("OnDestinationReached (", OSTarget.Vmap_1, MSGcolor.darkblue);
                        }
                        break;
                }
                // Reached after cases 2 and 3 and by every length above 3.
                return true;
            }
            return false;
        }

        #endregion
    }
}
