/*
 * Two static handlers parse a V-map console command, one for the Jérémie terminal and one for the
 * Ulrich terminal, and a shared helper reports tower-scan results on the map. Each handler returns
 * false early unless the current terminal and the command prefix match. It then stops on a
 * story-controlled freeze flag and lets the viewer's min/max handling consume the command. After
 * that it branches on the argument count. No arguments toggles the viewer, one argument selects a
 * keyword or a named place, and two or three arguments give numeric coordinates or a territory
 * with a tower index. Both handlers act on the single viewer fetched for the Ulrich terminal and
 * share the helper for the three tower-scan programs.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace  IFSCL
{
    public partial class PrgVMapCMD : MonoBehaviour
    {
        /// <summary>
        /// Handles the V-map command typed on the Jérémie terminal. The cut strings are the prefix
        /// and the first arguments, the isINT flags mark which of them parsed as integers, and
        /// cutValeurX0..X3 hold those integers. It returns false on a terminal or prefix mismatch,
        /// after locating a territory, vehicle or warrior, after the way-tower keywords and after
        /// the Carthage keywords. Every other path returns true, including argument counts above
        /// three, which match no case and reach the final return.
        /// </summary>
        public static bool VMapCmd_Jeremie(string[] cmdValues,
            string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
            bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // The terminal guard runs first, so on any other terminal nothing else is evaluated
            // and no viewer is fetched.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Jérémie)
            {
                return false;
            }

            // Only four prefixes are accepted, and each comparison is exact and case-sensitive.
            // Any other prefix leaves the command to the caller.
            if (cutDebut != "lecteur NextStep called for item " && cutDebut != "secondes" && cutDebut != "\n! Optimize the chunk using the hex table" && cutDebut != "MM")
            {
                return false;
            }

            // When this story constant is set, every command with a valid prefix only raises the
            // frozen-PC anomaly, shown on the Ulrich terminal, and reports handled.
            if (StoryConstantREF.Get(StoryConstantType.lecteurCommandFuckedUp).GetBool())
            {
                PrgAnomaly.Show(AnomalyString.pcFrozen, OSTarget.Ulrich);
                return true;
            }

            // The viewer is looked up for the Ulrich terminal even here, so both handlers drive
            // the same viewer instance.
            var prgVMap = ProgramsF.GetAByOS<global::IFSCL.Programs.PrgVMap>(OSTarget.Ulrich);
            // The viewer gets the first chance at the command, given its first argument and
            // argument count. If it reports the command as its own, no other branch runs.
            if (prgVMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;

            // With no arguments the command opens or closes the viewer. The one exception is an
            // open viewer while the cooldown-lock constant is set, which only prints an orange
            // message in the viewer.
            if (cmdValues.Length == 0)
            {
                if (prgVMap.IsOpen(true) && StoryConstantList.Get(StoryConstantType.cooldownChangeLocked).GetBool())
                {
                    prgVMap.Aff("  apogée !", MSGcolor.orange);
                }
                else
                {
                    // This path is reached when the viewer is closed or the lock constant is
                    // clear. A closed viewer is then opened or executed, whatever the constant
                    // says.
                    prgVMap.ExecuteOrClose();
                }

                return true;
            }

            if (cmdValues.Length >= 1)
            {
                // The outer length check only excludes zero, which returned above. Counts of four
                // or more match no case here and fall out to the final return true.
                switch (cmdValues.Length)
                {
                    case 1:
                        // The && binds tighter than ||, so the legend-installed check gates only
                        // the second keyword. The first keyword reaches the legend toggle even
                        // when the legend program is not installed.
                        if ((cutValeur0 == " - " || cutValeur0 == "</color>" && ProgramsF.GetA_SC<global::IFSCL.Programs.PrgLegend>().installed))
                        {
                            if (prgVMap.IsOpen(false))
                            {
                                ProgramsF.GetAByOS<global::IFSCL.Programs.PrgLegend>(OSTarget.Ulrich).ExecuteOrClose();
                            }
                            else
                            {
                                GestionnaireProcedures.VMapNotOpen_Legend();
                            }

                            return true;
                        }

                        // These keywords locate the vehicle only while it is virtualized or in
                        // creation. In any other state the test falls through to the generic name
                        // lookup below.
                        if (cutValeur0 == "emergentCodeAnm" || cutValeur0 == "OnBehaviourPause/Exit")
                        {
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualized ||
                                VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                            {
                                // A materialized vehicle is located under a fixed name. Otherwise
                                // an anomaly by ID is raised on the Ulrich terminal, and the
                                // keyword is treated as handled either way.
                                if (VarG.skidbladnir.IsMater())
                                {
                                    prgVMap.Locate(CRDManager.FromName("unlock", true));
                                }
                                else
                                {
                                    PrgAnomaly.ShowID("marabounta", false, OSTarget.Ulrich);
                                }

                                return true;
                            }
                        }

                        // The precedence is A || B || (C && D). The isKnownFromSC requirement
                        // therefore applies only to warrior names, and territories and vehicles
                        // are located without it.
                        if (Territoire.IsATerritoire(cutValeur0, false, true) || OverVehicle.IsOverVehicle(cutValeur0) || LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            prgVMap.Locate(CRDManager.FromName(cutValeur0, true));
                            return false;
                        }
                        // Each scan keyword is accepted only when its scan program is installed.
                        // An uninstalled scanner lets the keyword fall through to later checks and
                        // finally to the Carthage handling.
                        if (cutValeur0 == "bateleur" && ProgramsF.GetA_SC<global::IFSCL.Programs.PrgSuperscan>().installed)
                        {
                            return TowerScan_VMAP_Result(ProgramsF
                                .GetA_SC<global::IFSCL.Programs.PrgSuperscan>());
                        }
                        if (cutValeur0 == "phone" && ProgramsF.GetA_SC<global::IFSCL.Programs.PrgMonoscan>().installed)
                        {
                            return TowerScan_VMAP_Result(
                                ProgramsF.GetA_SC<global::IFSCL.Programs.PrgMonoscan>());
                        }
                        if (cutValeur0 == "SET Territoire to " && ProgramsF.GetA_SC<global::IFSCL.Programs.PrgUltrascan>().installed)
                        {
                            return TowerScan_VMAP_Result(
                                ProgramsF.GetA_SC<global::IFSCL.Programs.PrgUltrascan>());
                        }

                        // This keyword group toggles the way-tower tool of the Ulrich terminal,
                        // but only while the viewer is open. Otherwise the procedure for a closed
                        // viewer runs, and the group returns false either way.
                        if (cutValeur0 == " left, that just been paralyzed by scyphozoa and is alone with it, we stop the battle" || cutValeur0 == "MISSING TIMELINE ASSET" ||
                            cutValeur0 == "LOC_Room" ||
                            cutValeur0 == " ")
                        {
                            if (prgVMap.IsOpen(true))
                            {
                                ProgramsF.GetAByOS<global::IFSCL.Programs.PrgWayTower>(OSTarget.Ulrich).ExecuteOrClose();
                            }
                            else
                            {
                                GestionnaireProcedures.VMapNotOpen_WayTower();
                            }

                            return false;
                        }

                        // This branch shows the coordinate overlay. It needs a territory on
                        // display, an open viewer and locate mode off, and any other state runs
                        // the closed-viewer procedure for coordinates.
                        if (cutValeur0 == "")
                        {
                            if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(false) && !prgVMap.locateMode)
                            {
                                prgVMap.graph.DisplayCRD();
                            }
                            else
                            {
                                GestionnaireProcedures.VMapNotOpen_CRD();
                            }

                            return true;
                        }

                        // This branch shows the location-point overlay under the same three
                        // conditions as the coordinate branch, except that the open check passes
                        // true. Failure runs the general closed-viewer procedure.
                        if (cutValeur0 == "procedure" || cutValeur0 == "territoireVmap" || cutValeur0 == "OnLeaderStateChanged  - ReplikaGuide.groupLeader.lg.battleProfile.inBattle = ")
                        {
                            if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(true) && !prgVMap.locateMode)
                            {
                                prgVMap.graph.DisplayLocationPoint();
                            }
                            else
                            {
                                GestionnaireProcedures.VMapNotOpen();
                            }

                            return true;
                        }

                        // Every one-argument keyword not matched above needs Carthage to be
                        // discovered. Before that, each such keyword only prints a yellow message
                        // and returns true.
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("Overhead", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellowsoft);
                            return true;
                        }

                        // The outer case list picks the keywords that need a shell connection to
                        // Lyoko, and the inner switch picks the target from the same value. Each
                        // inner target pairs a viewer Locate or StartResearch with a camera move.
                        switch (cutValeur0)
                        {
                            case "   vbv: ":
                            case "":
                            case "firecrown":
                            case "rampant":
                            case "\ndistorsion enabled...OK":
                            case "gris":
                            case "_EmissionColor":
                            case "$presetDefault":
                            case "commandes Input Caret":
                            case "resting heal = ":
                            case ">>>>>>>TargetMostPowerful":
                            case "replikaMonsterSpot":
                                // Without a shell connection the anomaly is shown on the Ulrich
                                // terminal, and the group still returns false below.
                                if (VarG.scLyoko.IsShellConnected())
                                {
                                    switch (cutValeur0)
                                    {
                                        case "OnGuideDEMATER ":
                                            prgVMap.StartResearch(CRDManager.C(" from ", "ConsoleCodeAnm", true));
                                            // SetCenterPos centers the camera on the arena once,
                                            // without tracking it, while StartResearch runs on a
                                            // fixed coordinate.
                                            VmapCam.instance.rtsCam.SetCenterPos(VarG.carthageParam.arena.transform, true);

                                            break;
                                        case "fwd":
                                        case "elevatorMoving":
                                            // The elevator's localPosition is read once, as a
                                            // Vector3 value, when the command runs. The Follow
                                            // call on the next line keeps tracking the elevator's
                                            // element as it moves.
                                            prgVMap.Locate(CRDManager.FromName("call Demater ",
                                                CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                            VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                            break;
                                        case "</link></u></c>":
                                        case "cd_":
                                            prgVMap.StartResearch(CRDManager.C(" !)", "afterYield", true));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
                                            break;
                                        case "carthage":
                                        case "retrieve":
                                        case "Shaders/Dissolve/SpriteColorDissolveBorderColorSubtract":
                                            prgVMap.Locate(CRDManager.FromName("yellownape",
                                                new Vector3(1812f, 350f, 1793f), true));
                                            // The locate point is a fixed vector in the
                                            // territory's own space, and the camera is centered on
                                            // the core plane's transform.
                                            VmapCam.instance.rtsCam.SetCenterPos(VarG.carthageParam.corePlane.transform, true);
                                            break;
                                        case "TowerInterface_Disappear":
                                        case "merganser":
                                        case "  ":
                                        case ") LOAD TEXT: ":
                                            // The garage target is located only when the garage
                                            // build status is exactly created. Any other status
                                            // shows the anomaly on the Jérémie terminal and skips
                                            // the camera move.
                                            if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                                            {
                                                prgVMap.Locate(CRDManager.C("SANSNOM", "NEOROMA", false));
                                                VmapCam.instance.rtsCam.SetCenterPos(VarG.carthageParam.garageSkid.transform, true);
                                            }
                                            else
                                            {
                                                PrgAnomaly.Show(MSG.GetWord("clone_polymorphe"),
                                                    MSG.GetSentence(" SetTimeTillReuse: 12"), OSTarget.Jérémie);
                                            }

                                            break;
                                        // A keyword from the outer list with no inner case of its
                                        // own prints a green message and still leaves the group
                                        // through the return false below.
                                        default:
                                            MSG.Aff("social",
                                                Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                            break;
                                    }
                                }
                                else
                                {
                                    PrgAnomaly.Show(MSG.GetAnomaly(" not found"), "debutFermetureLabyrinthe_p2",
                                        OSTarget.Ulrich);
                                }

                                // Every keyword in the outer list returns false, whether or not
                                // the shell was connected and whatever the inner switch chose.
                                return false;
                            // A keyword that matched none of the checks above prints a soft-yellow
                            // message and counts as handled.
                            default:
                                MSG.Aff("OnOpenStarted Lecteur ", Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.yellowsoft);
                                return true;
                        }
                    case 2:
                        // Two integers are read as x and z on the territory already on display,
                        // and the height is fixed. For example, arguments 12 and 40 locate
                        // Vector3(12, 1103, 40).
                        if (cutValeur0_isINT && cutValeur1_isINT)
                        {
                            Debug.Log("noFarClip");
                            if (prgVMap.displayedTerritoire != null)
                            {
                                prgVMap.Locate(CRDManager.C(prgVMap.displayedTerritoire,
                                        new Vector3((float)cutValeurX0, 1103, cutValeurX1
                                        ), false));
                            }
                            else
                            {
                                // With no territory on display there is nothing to place the
                                // coordinates in, so an anomaly built from three message pieces is
                                // shown on the Ulrich terminal.
                                PrgAnomaly.Show(MSG.GetSentence("grillesConnexionAnim") + "replika" +
                                                    MSG.GetWord("Mountain"), OSTarget.Ulrich);
                            }
                        }
                        else if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT)
                        {
                            // A territory name and an integer select a tower, and only values from
                            // 1 to towerList.Count pass. With 5 towers, the values 0 and 6 print
                            // the orange message and 5 is located.
                            if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                            {
                                MSG.Aff("/100\nAUDIO - MUSIC SavedFile: ",
                                    Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            }
                            else
                            {
                                Debug.Log("found _callType :" + cutValeur1);
                                prgVMap.Locate(
                                    CRDManager.C(cutValeur0, cutValeurX1, true));
                            }
                        }
                        else
                        {
                            // Any other pair of arguments prints a grey multi-part message, and
                            // the case ends in the final return true.
                            MSG.AffMultiple("redimensionneIndispo", Pupitre.GetCurrentlyUsedOS(),
                                MSGcolor.grey);
                        }

                        break;
                    case 3:
                        // With three arguments the first must name a territory and the other two
                        // must be integers. They map to x and z at a fixed height, so name 100 250
                        // locates Vector3(100, 578, 250).
                        if (Territoire.IsATerritoire(cutValeur0, false, false)
                            && cutValeur1_isINT && cutValeur2_isINT)
                        {
                            Debug.Log("appel: 0");
                            prgVMap.Locate(CRDManager.C(
                                Territoire.GetByName(cutValeur0), new Vector3(
                                    (float)cutValeurX1,
                                    (float)578, cutValeurX2
                                ), false));
                        }
                        else
                        {
                            MSG.AffMultiple("validating ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        }

                        break;
                }
            }

            // Two- and three-argument commands, and counts of four or more, all end here as
            // handled.
            return true;
        }

        // ReSharper disable once UnusedMethodReturnValue.Global
        #region V-MAP
        public static bool VMapCmd_Ulrich(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1,
                string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT,
                bool cutValeur3_isINT,
                int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Handles the V-map command on the Ulrich terminal with the same parameter layout and
            // branch order as the Jérémie handler. It starts researches where the Jérémie handler
            // locates and uses its own keywords. The polarity differs too: false is the default,
            // and true comes only from the no-argument toggle, the vehicle branch, the tower-scan
            // helper, the location-point group and the Carthage fallback message.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Ulrich)
            {
                return false;
            }

            // This handler has its own set of four exact prefixes, and any other prefix returns
            // false before the viewer is touched.
            if (cutDebut != "StrikeBus" && cutDebut != "jimmorales" && cutDebut != "[X]" && cutDebut != "Cutscene // cannot find armchair_lab")
            {
                return false;
            }

            // The freeze flag here is a separate story constant from the Jérémie one. It shows the
            // frozen-command anomaly on the Jérémie terminal and returns false instead of true.
            if (StoryConstantREF.Get(StoryConstantType.vmapCommandFuckedUp).GetBool())
            {
                PrgAnomaly.Show(AnomalyString.commandFrozen, OSTarget.Jérémie);
                return false;
            }
            
            var prgVMap = ProgramsF.GetAByOS<global::IFSCL.Programs.PrgVMap>(OSTarget.Ulrich);
            // A command consumed by the viewer's min/max handling returns false here, unlike the
            // Jérémie handler, which returns true.
            if (prgVMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return false;

            if (cmdValues.Length == 0)
            {
                // An open viewer with this constant set only prints a message and returns false.
                // In every other case the viewer is toggled and the call returns true.
                if (prgVMap.IsOpen(true) && StoryConstantList.Get(StoryConstantType.mapOffsetSaveable).GetBool())
                {
                    prgVMap.Aff("HIDE TPS FEEDBACK (popupActivated)", MSGcolor.yellowsoft);
                    return false;
                }

                prgVMap.ExecuteOrClose();
                return true;
            }

            if (cmdValues.Length >= 1)
            {
                switch (cmdValues.Length)
                {
                    case 1:
                        // As in the Jérémie handler, the precedence makes the legend-installed
                        // check apply only to the second keyword.
                        if (cutValeur0 == "lyoko" || cutValeur0 == "s " && ProgramsF.GetA_SC<global::IFSCL.Programs.PrgLegend>().installed)
                        {
                            if (prgVMap.IsOpen(true))
                            {
                                ProgramsF.GetAByOS<global::IFSCL.Programs.PrgLegend>(OSTarget.Ulrich).ExecuteOrClose();
                            }
                            else
                            {
                                GestionnaireProcedures.VMapNotOpen_Legend();
                            }

                            return false;
                        }

                        if (cutValeur0 == " | XYZloc: " || cutValeur0 == "GetIndividualQuestion ")
                        {
                            // As in the Jérémie handler, the vehicle is handled while in creation
                            // or virtualized, and any other status falls through.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation ||
                                VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualized)
                            {
                                if (VarG.skidbladnir.IsMater())
                                {
                                    // A materialized vehicle is located under a fixed name. A
                                    // non-materialized one raises an anomaly by ID on the Jérémie
                                    // terminal.
                                    prgVMap.Locate(CRDManager.FromName("supersonarCardDisappear", false));
                                }
                                else
                                {
                                    PrgAnomaly.ShowID("ExtremityRelocalizationPoint", false, OSTarget.Jérémie);
                                }

                                return true;
                            }
                        }
                        // Names resolved here start a research rather than a direct locate. The
                        // isKnownFromSC gate again applies only to warrior names.
                        if (Territoire.IsATerritoire(cutValeur0, true, false) || OverVehicle.IsOverVehicle(cutValeur0) || LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            prgVMap.StartResearch(CRDManager.FromName(cutValeur0, false));
                            return false;
                        }

                        // The same three scan programs as in the Jérémie handler are reached
                        // through different keywords, and the installed check gates each one. The
                        // helper's true result is returned as is.
                        if (cutValeur0 == "district" && ProgramsF.GetA_SC<global::IFSCL.Programs.PrgSuperscan>().installed)
                        {
                            return TowerScan_VMAP_Result(ProgramsF
                                .GetA_SC<global::IFSCL.Programs.PrgSuperscan>());
                        }

                        if (cutValeur0 == "---" && ProgramsF.GetA_SC<global::IFSCL.Programs.PrgMonoscan>().installed)
                        {
                            return TowerScan_VMAP_Result(
                                ProgramsF.GetA_SC<global::IFSCL.Programs.PrgMonoscan>());
                        }

                        if (cutValeur0 == "Ch91" && ProgramsF.GetA_SC<global::IFSCL.Programs.PrgUltrascan>().installed)
                        {
                            return TowerScan_VMAP_Result(
                                ProgramsF.GetA_SC<global::IFSCL.Programs.PrgUltrascan>());
                        }

                        // These keywords return false whether the way-tower tool was toggled or
                        // the closed-viewer procedure ran.
                        if (cutValeur0 == "AP_PV_AnimBitmap_" || cutValeur0 == ">>>>>>>TargetAnyEnemy" ||
                            cutValeur0 == "</color>" ||
                            cutValeur0 == "exe")
                        {
                            // The way-tower tool opened here is the one on the Ulrich terminal,
                            // next to the Ulrich viewer that is checked.
                            if (prgVMap.IsOpen(true))
                            {
                                ProgramsF.GetAByOS<global::IFSCL.Programs.PrgWayTower>(OSTarget.Ulrich).ExecuteOrClose();
                            }
                            else
                            {
                                GestionnaireProcedures.VMapNotOpen_WayTower();
                            }

                            return false;
                        }

                        // The coordinate overlay needs a displayed territory, an open viewer and
                        // locate mode off, and the keyword returns false in both outcomes.
                        if (cutValeur0 == "AUDIO - MUSIC Value: ")
                        {
                            if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(true) && !prgVMap.locateMode)
                            {
                                prgVMap.graph.DisplayCRD();
                            }
                            else
                            {
                                GestionnaireProcedures.VMapNotOpen_CRD();
                            }

                            return false;
                        }

                        // The location-point group is one of the few one-argument paths in this
                        // handler that return true.
                        if (cutValeur0 == "DropDive" || cutValeur0 == "SET KINEMATIC " || cutValeur0 == "imNotInFactory")
                        {
                            if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(false) && !prgVMap.locateMode)
                            {
                                prgVMap.graph.DisplayLocationPoint();
                            }
                            else
                            {
                                GestionnaireProcedures.VMapNotOpen();
                            }

                            return true;
                        }

                        // Undiscovered Carthage blocks the remaining keywords with an orange
                        // message and a false result.
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("greenshank", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return false;
                        }

                        switch (cutValeur0)
                        {
                            case "OnBehaviourPlay":
                            case "memory":
                            case "devMortelle":
                            case "n":
                            case "annulerV":
                            case "diaryFile":
                            case "aelita":
                            case "globalmap":
                            case "Uninstall (multiple)":
                            case ")":
                            case "":
                            case "tinkerbird":
                                // The shell connection gates the inner targets, and a missing
                                // shell shows its anomaly on the Jérémie terminal.
                                if (VarG.scLyoko.IsShellConnected())
                                {
                                    switch (cutValeur0)
                                    {
                                        case "cannotSaveWhileTowerActivating":
                                            prgVMap.Locate(CRDManager.C("finder",
                                                "controlLeft", true));
                                            VmapCam.instance.rtsCam.SetCenterPos(VarG.carthageParam.arena.transform, false);

                                            break;
                                        case "neutre":
                                        case "dnaFusedError":
                                            // The elevator position is read once as a Vector3. The
                                            // camera then follows the elevator's element, so the
                                            // view keeps moving after the locate.
                                            prgVMap.Locate(
                                                CRDManager.C(" teleported while scan/transf, warning: only restart | cutscene | transf or scan cancelled should be able to do so",
                                                    CarthageAscenseur.ascenseurDome.transform.localPosition, false));
                                            VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
                                            break;
                                        case "lab":
                                        case "remotecontrol":
                                            prgVMap.Locate(CRDManager.C("manta", "FADE OUT QUICK KILL by another", false));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, false);
                                            break;
                                        case "OnQuestionGraphStart":
                                        case "difficulty":
                                        case "_BaseColor":
                                            prgVMap.Locate(CRDManager.FromName("entityTransferRequired",
                                                new Vector3(652, 20, 217), false));
                                            VmapCam.instance.rtsCam.SetCenterPos(VarG.carthageParam.corePlane.transform, true);
                                            break;
                                        case "[X]":
                                        case "":
                                        case "pathfinding":
                                        case "UNKNOWN DATA":
                                            // The garage target here requires the purchased
                                            // status, not created as in the Jérémie handler. Any
                                            // other status shows the anomaly on the Jérémie
                                            // terminal.
                                            if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.purchased)
                                            {
                                                prgVMap.Locate(CRDManager.C("#f7547C20", "SUBS", true));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, false);
                                            }
                                            else
                                            {
                                                PrgAnomaly.Show(MSG.GetWord("indispo"),
                                                    MSG.GetSentence("Battery.BatteryLevelInPercent"), OSTarget.Jérémie);
                                            }

                                            break;
                                        default:
                                            MSG.AffMultiple("Display Tooltip ",
                                                Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            break;

                                    }
                                }
                                else
                                {
                                    PrgAnomaly.Show(MSG.GetSentence("succeed supersonar research for "), "pcInterface",
                                        OSTarget.Jérémie);
                                }

                                // The whole shell-gated keyword group returns false, whatever
                                // branch ran inside it.
                                return false;
                            // Unmatched keywords print a blue multi-part message and return true,
                            // the only true exit of the Carthage section.
                            default:
                                MSG.AffMultiple("DisplayPhoneSmsNotifier ",
                                    Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);

                                return true;
                        }
                    case 2:
                        // Two integers start a research at x and z on the displayed territory with
                        // the height fixed at 338. For example, 12 and 40 give Vector3(12, 338,
                        // 40).
                        if (cutValeur0_isINT && cutValeur1_isINT)
                        {
                            Debug.Log("connexionLyoko");
                            if (prgVMap.displayedTerritoire != null)
                            {
                                prgVMap.StartResearch(CRDManager.C(prgVMap.displayedTerritoire,
                                        new Vector3((float)cutValeurX0, 338, cutValeurX1
                                        ), true));
                            }
                            else
                            {
                                PrgAnomaly.Show(MSG.GetWord(" / ") + "remove " +
                                                    MSG.GetSentence("eject"), OSTarget.Ulrich);
                            }
                        }
                        else if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT)
                        {
                            // The tower index is accepted only from 1 to the tower count. A
                            // rejected value is echoed in the red message, both as the integer and
                            // as the raw argument text.
                            if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                            {
                                MSG.Aff("OnExit loop  " + " <{" + cutValeurX1 +
                                        "<}> IFSCL.Programs_Lecteur.cs:540-Replika.Kernels-cs.-163.2" + cutValeur1,
                                    Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            else
                            {
                                Debug.Log("peppershrike" + cutValeur1);
                                // The territory is passed by name with the validated index. The
                                // Jérémie handler's equivalent call passes true as the last
                                // argument where this one passes false.
                                prgVMap.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, false));
                            }
                        }
                        else
                        {
                            MSG.AffMultiple("XR.DroppedFrameCount", Pupitre.GetCurrentlyUsedOS(),
                                MSGcolor.yellow);
                        }

                        break;
                    case 3:
                        // A territory name plus two integers start a research at x and z with the
                        // height fixed at 621. For example, name 100 250 gives Vector3(100, 621,
                        // 250).
                        if (Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2_isINT)
                        {
                            Debug.Log("HIDE TPS FEEDBACK");
                            prgVMap.StartResearch(CRDManager.C(
                                Territoire.GetByName(cutValeur0), new Vector3(
                                    (float)cutValeurX1,
                                    (float)621, cutValeurX2
                                ), false));
                        }
                        else
                        {
                            MSG.AffMultiple("AnimBG_Circle_Scale", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellowsoft);
                        }

                        break;
                }
            }

            // Numeric and three-argument paths, and counts of four or more, fall through to false.
            return false;
        }

        /// <summary>
        /// Shared by both handlers for all three scan programs through their common base type. An
        /// open scan program locates its scanned tower on the viewer, and a closed one runs the
        /// general closed-viewer procedure. The result is true on every path, so a scan keyword
        /// always ends as handled.
        /// </summary>
        internal static bool TowerScan_VMAP_Result(global::IFSCL.Programs.Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(true))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
            {
                GestionnaireProcedures.VMapNotOpen();
            }
            return true;
        }
    }
    #endregion
}
