/*
 * Routes one parsed console command to the virtual map program. OnCmd_ifscl serves the os0 console
 * and OnCmd_os serves the os1 console. Each method checks the active OS and cutDebut first. It
 * then checks a story constant that can block the map, and then lets the map's OnCmd_MinMax take
 * the command before any other parsing. The rest is chosen by the length of cmdValues and then by
 * cutValeur0, with integer readings taken from the _isINT flags and cutValeurX values. Checks run
 * in a fixed order, so earlier matches win. Most matches end in vmap.StartResearch with a target
 * built by C(...), which the cartography branch pairs with a camera move.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using static IFSCL.Programs.PrgVMap;
using static IFSCL.RealWorld.Pupitre;
using static IFSCL.VirtualWorld.CRDManager;
using static IFSCL.VirtualWorld.Territoire;
using static IFSCL.VirtualWorld.VirtualBuild;

namespace IFSCL
{
    public partial class PrgVMapCMD : MonoBehaviour
    {
        /// <summary>
        /// Acts only while os0 is the active OS and cutDebut is one of four accepted words. The
        /// result comes from the branch taken. The OS mismatch, the MinMax hook, the no-argument
        /// toggle and most single-word actions give false. A non-matching cutDebut, the
        /// blocked-access anomaly, the way-tower and reset-path words, the cartography group and
        /// argument counts without a single-word case give true. Nothing is stored between calls;
        /// all state is read from the map, VarG and the story constants.
        /// </summary>
        public static bool OnCmd_ifscl(string[] cmdValues, string cutDebut, string cutValeur0,
            string cutValeur1,
            string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT,
            bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // With any OS other than os0 active, the method returns false at once and none of the
            // checks below run.
            if (GetCurrentlyUsedOS() != OSTarget.os0)
            {
                return false;
            }

            // Only these four cutDebut values reach the map logic; any other value skips to the
            // final return true.
            if ((cutDebut == "Cutscene // cannot find subtitlemanager system") ||
                (cutDebut == "FutureAstronaut") ||
                (cutDebut == "hasSkidSurfaceAtkOnce should be false") ||
                (cutDebut == "OnCameraBrainExit "))
            {
                // Once irisIsDecoded is on, this console cannot use the map: an anomaly is raised
                // on os1 and no argument is read.
                if (StoryConstantREF.Get(StoryConstantType.irisIsDecoded).IsOn())
                {
                    #region system vmap access
                    PrgAnomaly.Anomaly(AnomalyString.notYetImplemented, OSTarget.os1);
                    return true;
                    #endregion
                }
                else
                {
                    // The os0 map is fetched once and used by every branch below. OnCmd_MinMax
                    // gets the first word and the argument count before anything else. When it
                    // returns true, nothing below runs and the method returns false.
                    PrgVMap vmap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.os0);
                    if (vmap.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }
                    #region no args
                    // With no arguments the map is toggled through ExecuteOrClose. The exception
                    // is an open map with vmapMapShowUVAfterInfoVAcces on: then only a message is
                    // printed on the map and its open state is left unchanged.
                    if (cmdValues.Length == 0)
                    {
                        if ((vmap.IsOpen(false)) && (StoryConstantList.Get(StoryConstantType.vmapMapShowUVAfterInfoVAcces).IsOn()))
                        {
                            vmap.Aff("", MSGcolor.orange);
                            return false;
                        }
                        vmap.ExecuteOrClose();
                        return false;
                    }
                    #endregion
                    else if (cmdValues.Length >= 0)
                    {
                        // The argument count picks the handling. With 6, only the first word is
                        // read. With 7, the arguments are either two integers or a territory plus
                        // a tower number. With 8, they are a territory plus two integers. Any
                        // other count falls through the switch to return true.
                        switch (cmdValues.Length)
                        {
                            case 6:
                                #region locate
                                // The second word opens the legend only when GetA_SC reports the
                                // legend program installed; the first word needs no such check. An
                                // open map toggles the os0 legend, and a closed map opens it
                                // through the procedures manager.
                                if (cutValeur0 == "keyboardInput_Up" ||
                                    (cutValeur0 == "erreur anim, la voix à été supprimée avant la fin de l'anim" && ProgramsF.GetA_SC<PrgLegend>().installed))
                                {
                                    if(vmap.IsOpen(false))
                                    {
                                        ProgramsF.GetAByOS<PrgLegend>(OSTarget.os0).ExecuteOrClose();
                                    }
                                    else
                                    {
                                        GestionnaireProcedures.OpenLegend();
                                    }
                                    return false;
                                }

                                // The vehicle check runs only while the build is created
                                // or is still in creation. It comes before the territory, vehicle
                                // and warrior lookup, so for these words it takes precedence.
                                if ((cutValeur0 == "to" || cutValeur0 == " ") &&
                                    ((VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation) || (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)))
                                {
                                    if (VarG.skidbladnir.IsMater())
                                    {
                                        // When IsMater is true, a search starts on a fixed target;
                                        // otherwise an anomaly goes to os1. Both outcomes return
                                        // false.
                                        vmap.StartResearch(C("CreateMonsters_TYPE0", false));
                                    }
                                    else
                                    {
                                        PrgAnomaly.Anomaly("no login found, playing first boot", true, OSTarget.os1);
                                    }

                                    return false;
                                }

                                // Territory, over-vehicle and warrior names all start a search on
                                // that name. A warrior counts only once its isKnownFromSC flag is
                                // set, so an unknown warrior name falls through to the keyword
                                // checks below.
                                if (IsATerritoire(cutValeur0, true, true) ||
                                     OverVehicle.IsAnOverVehicle(cutValeur0) ||
                                    (LyokoGuerrier.IsAGuerrier(cutValeur0) && LyokoGuerrier.GetGuerrierByName(cutValeur0).isKnownFromSC))
                                {
                                    vmap.StartResearch(C(cutValeur0, false));
                                    return false;
                                }

                                #region inferred superscan
                                // Each inferred-scan word works only while its scan program from
                                // GetA_SC is installed, and the method returns whatever
                                // cmd_scan_method_0 returns. With the program missing, the word
                                // falls through to the checks below.
                                if (cutValeur0 == "sMap_VagueTargetUse" && ProgramsF.GetA_SC<PrgSuperscan>().installed) { return cmd_scan_method_0(ProgramsF.GetA_SC<PrgSuperscan>()); }
                                #endregion
                                #region inferred monoscan 
                                if (cutValeur0 == "jerémie" && ProgramsF.GetA_SC<PrgMonoscan>().installed) { return cmd_scan_method_0(ProgramsF.GetA_SC<PrgMonoscan>()); }
                                #endregion
                                #region ae.dj
                                if (cutValeur0 == "ae.dj" && ProgramsF.GetA_SC<PrgUltrascan>().installed) { return cmd_scan_method_0(ProgramsF.GetA_SC<PrgUltrascan>()); }
                                #endregion
                                #region close or execute
                                if (cutValeur0 == "" ||
                                    cutValeur0 == " not active in hierarchy" ||
                                    cutValeur0 == "targetUnreacheable" ||
                                    cutValeur0 == "cancelled")
                                {
                                    // With the map open, the os0 way-tower program is toggled;
                                    // with it closed, the way tower is opened through the
                                    // procedures manager. Both outcomes return true.
                                    if (vmap.IsOpen(true)) { ProgramsF.GetAByOS<PrgWayTower>(OSTarget.os0).ExecuteOrClose(); } else { GestionnaireProcedures.OpenWayTower(); } return true;
                                }
                                #endregion
                                #region reset
                                if (cutValeur0 == "")
                                {
                                    // Colours are reset only when a territory is displayed, the
                                    // map is open and locate mode is off. If any of the three
                                    // fails, the tower codes screen opens instead, so the word
                                    // always has some effect.
                                    if (vmap.displayedTerritoire != null && vmap.IsOpen(false) && !vmap.locateMode) { vmap.graph.ResetToDefaultColor(); } else { GestionnaireProcedures.OpenTowerCodes(); }
                                    return false;
                                }
                                #endregion
                                #region reset path (if has root)
                                if (cutValeur0 == "scanIndispo" ||
                                    cutValeur0 == "!= GetLyokoDirection().y: " ||
                                    cutValeur0 == "Survol")
                                {
                                    // Uses the same three-part test as the reset above, but it
                                    // resets every path colour, falls back to opening the
                                    // cartography, and returns true.
                                    if (vmap.displayedTerritoire != null && vmap.IsOpen(true) && !vmap.locateMode) { vmap.graph.ResetAllPathToDefaultColor(); } else { GestionnaireProcedures.OpenCartography(); } return true;
                                }
                                #endregion

                                #region guess case or cartoFutur
                                // Every word that gets this far needs Carthage to be discovered.
                                // Before that, a green message is shown and false is returned, so
                                // the cartography switch is never entered.
                                if (!VarG.otherData.carthageDiscovered) { MSG.Aff("Jump", GetCurrentlyUsedOS(), MSGcolor.green); return false; }

                                // The case labels decide which words go to the cartography; any
                                // other word gets the grey message in default and returns true.
                                switch (cutValeur0)
                                {
                                    case ">":
                                    case "herb":
                                    case "challengeBloc":
                                    case "N":
                                    case "AudioManager.FixedUpdateInMilliseconds":
                                    case "couldn't spawn FContentPrefab/F":
                                    case "superscan":
                                    case "":
                                    case ")":
                                    case "2D_doorShutterClose":
                                    case "manta":
                                    case "ContinueSetAndPlay ADDEVENT: 'OnPlayableDirectorStopped' to playableDirector: ":
                                        #region cartography
                                        // Cartography works only while the VarG.scLyoko shell is
                                        // connected; otherwise an anomaly is run on os0. Inside,
                                        // the first word picks one Carthage target, paired with a
                                        // camera move so the view lands on the matching object. A
                                        // word that matches none of the inner tests prints the red
                                        // message. The whole group returns true.
                                        if (VarG.scLyoko.IsShellConnected())
                                        {
                                            if (cutValeur0 == "tlsSidePortrait")
                                            {
                                                vmap.StartResearch(C("indispoVersion", "provide", false));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
                                            }
                                            else if (cutValeur0 == " | XYZloc: " || cutValeur0 == "NoVirtZone_Prefab")
                                            {
                                                // The elevator target uses the dome elevator's local
                                                // position, and the camera follows the
                                                // CarthageElement found among that elevator's
                                                // children.
                                                vmap.StartResearch(C("BLUEBIRD", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                                VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
                                            }
                                            else if (cutValeur0 == "unknown" || cutValeur0 == "_TargetVector3 ")
                                            {
                                                vmap.StartResearch(C("URL_burnFdCodeToCd", "_EmissionColor", false));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
                                            }
                                            else if (cutValeur0 == "Default" || cutValeur0 == "dLight_duskRain" || cutValeur0 == "devirt by falling")
                                            {
                                                // This is the only target given fixed coordinates
                                                // rather than an object position or a pair of names;
                                                // the camera follows the core plane.
                                                vmap.StartResearch(C("common", new Vector3(1978f, 1932f, 1728f), false));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
                                            }
                                            else if (cutValeur0 == "TLO" || cutValeur0 == "s.encrypt" || cutValeur0 == "UpdateCardProperties" || cutValeur0 == "elevatorDoor_AlreadyInUse")
                                            {
                                                // The garage target needs garageSkid to be fully
                                                // created. In any other status, an anomaly is raised
                                                // instead and the camera is not moved. This branch
                                                // calls ResolveFirstLoc rather than Follow.
                                                if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                                                {
                                                    vmap.StartResearch(C("overvehicles", " objectif: ", false));
                                                    VmapCam.instance.rtsCam.ResolveFirstLoc(VarG.carthageParam.garageSkid.transform, false);
                                                }
                                                else
                                                {
                                                    PrgAnomaly.Anomaly(MSG.GetWord("0"), MSG.GetWord("clothesFuture"), OSTarget.os0);
                                                }
                                            }
                                            else { MSG.Aff("erreurCoord", GetCurrentlyUsedOS(), MSGcolor.red); }
                                        }
                                        else
                                        {
                                            PrgAnomaly.ExecuteAA(MSG.GetWord("indispo: "), "skid should be created at this point for cryptoWORLD to work", OSTarget.os0);
                                        }

                                        return true;
                                    #endregion
                                    default: MSG.Aff(" ", GetCurrentlyUsedOS(), MSGcolor.grey); return true;
                                }
                                #endregion
                                #endregion
                            case 7:
                                // Two integers are read as the x and z of a point on the displayed
                                // territory, with a fixed y of 874. For example, 12 and 30 give
                                // Vector3(12, 874, 30). Without a displayed territory, an anomaly
                                // is raised instead of a search.
                                if (cutValeur0_isINT && cutValeur1_isINT)
                                {
                                    Debug.Log("buildcodes");
                                    if (vmap.displayedTerritoire != null)
                                    {
                                        vmap.StartResearch(C(vmap.displayedTerritoire, new Vector3(cutValeurX0, 874f, cutValeurX1), false));
                                    }
                                    else
                                    {
                                        PrgAnomaly.Anomaly(MSG.GetWord("analyzeDNA") + "tunnelSector" + MSG.GetWord("Shaders/Dissolve/SpriteColorDissolveBorderColorDifference"), OSTarget.os0);
                                    }
                                }
                                else if (IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT)
                                {
                                    // Tower numbers count from 1 and must lie in
                                    // 1..towerList.Count. With 4 towers, the values 1 to 4 start a
                                    // search, while 0 or 5 print the orange message.
                                    if (cutValeurX1 > GetByName(cutValeur0).towerList.Count ||
                                        cutValeurX1 <= 0)
                                    {
                                        MSG.Aff("desert", GetCurrentlyUsedOS(), MSGcolor.orange);
                                    }
                                    else
                                    {
                                        Debug.Log("notEnoughEnergy" + cutValeur1);
                                        vmap.StartResearch(C(cutValeur0, cutValeurX1, true));
                                    }
                                }
                                else
                                {
                                    // Arguments that are neither an integer pair nor a territory
                                    // with a number only get the blue message.
                                    MSG.Aff("obj_", GetCurrentlyUsedOS(), MSGcolor.blue);
                                }

                                break;
                            case 8:
                                // A territory name and two integers give a point in that territory
                                // with a fixed y of 723. For example, 5 and 9 give Vector3(5, 723,
                                // 9). Anything else prints the yellow message.
                                if (IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2_isINT)
                                {
                                    Debug.Log("nantes");
                                    vmap.StartResearch(C(GetByName(cutValeur0), new Vector3(cutValeurX1, 723f, cutValeurX2), true));
                                }
                                else
                                {
                                    MSG.Aff("swift", GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                                break;
                        }
                        // Cases 7 and 8 break to here, as does any count without a case, so all of
                        // them return true; case 6 returns from inside each of its branches.
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Handles the same commands as OnCmd_ifscl for the os1 console. It has its own accepted
        /// words and story constant, and it uses argument counts 1, 8, 9 and 10 where the os0
        /// version uses 0, 6, 7 and 8. Many return values are the reverse of the os0 version: a
        /// wrong OS gives true and a non-matching cutDebut gives false. It still fetches the os0
        /// map, so both consoles act on the same map instance.
        /// </summary>
        public static bool OnCmd_os(string[] cmdValues, string cutDebut, string cutValeur0,
            string cutValeur1,
            string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT,
            bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Returns true without doing anything unless os1 is active.
            if (GetCurrentlyUsedOS() != OSTarget.os1)
            {
                return true;
            }

            // Only these four cutDebut values reach the map logic; any other value falls to the
            // final return false.
            if ((cutDebut == "RTSCAM follow: ") ||
                (cutDebut == "axs") ||
                (cutDebut == "") ||
                (cutDebut == "_Exposure"))
            {
                // Here the aelitaQuitTowerLocked constant blocks the map: an anomaly is raised on
                // os1 and true is returned.
                if (StoryConstantREF.Get(StoryConstantType.aelitaQuitTowerLocked).IsOn())
                {
                    #region system vmap access
                    PrgAnomaly.Anomaly(AnomalyString.overuseEverything, OSTarget.os1);
                    return true;
                    #endregion
                }
                else
                {
                    // OnCmd_MinMax is called the same way as in the os0 version, but a true result
                    // here makes the method return true.
                    PrgVMap vmap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.os0);
                    if (vmap.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }
                    #region no args
                    // A count of 1 takes the no-argument role here. The map is toggled unless it
                    // is open and vmapTrueCarthageAscenseurAcces is on; in that case a blue
                    // message is printed. Both outcomes return true.
                    if (cmdValues.Length == 1)
                    {
                        if (vmap.IsOpen(true) && StoryConstantList.Get(StoryConstantType.vmapTrueCarthageAscenseurAcces).IsOn())
                        {
                            vmap.Aff("save", MSGcolor.blue);
                            return true;
                        }
                        vmap.ExecuteOrClose();
                        return true;
                    }
                    #endregion
                    else if (cmdValues.Length >= 1)
                    {
                        switch (cmdValues.Length)
                        {
                            // Keywords are tried in the same order as case 6 of OnCmd_ifscl:
                            // legend, vehicle, name lookup and scans come before the way tower and
                            // the resets.
                            case 8:
                                #region locate
                                if (cutValeur0 == "</b>] " ||
                                    (cutValeur0 == "" && ProgramsF.GetA_SC<PrgLegend>().installed))
                                {
                                    if (vmap.IsOpen(false))
                                    {
                                        ProgramsF.GetAByOS<PrgLegend>(OSTarget.os0).ExecuteOrClose();
                                    }
                                    else
                                    {
                                        GestionnaireProcedures.OpenLegend();
                                    }

                                    return false;
                                }

                                // The vehicle check runs only while the build is created
                                // or is still in creation. It comes before the territory lookup,
                                // so it takes precedence for these words.
                                if ((cutValeur0 == "changelog" || cutValeur0 == "") &&
                                    ((VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation) || (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)))
                                {
                                    // When IsMater is true, a search starts; otherwise the anomaly
                                    // goes to os0, where the os0 version sends it to os1. Both
                                    // outcomes return false.
                                    if (VarG.skidbladnir.IsMater())
                                    {
                                        vmap.StartResearch(C(" ", true));
                                    }
                                    else
                                    {
                                        PrgAnomaly.Anomaly("LOC_bayroomDamaged", true, OSTarget.os0);
                                    }

                                    return false;
                                }

                                // Found names start a search with true as the last argument to C,
                                // where the os0 version passes false.
                                if (IsATerritoire(cutValeur0, true, true) || 
                                    OverVehicle.IsAnOverVehicle(cutValeur0) ||
                                    (LyokoGuerrier.IsAGuerrier(cutValeur0) && LyokoGuerrier.GetGuerrierByName(cutValeur0).isKnownFromSC))
                                {
                                    vmap.StartResearch(C(cutValeur0, true));
                                    return false;
                                }

                                #region method 1 inferred SUPERSCAN
                                // These scan words go to cmd_scan_method_1 rather than
                                // cmd_scan_method_0, each only while its scan program is
                                // installed, and its result is returned unchanged.
                                if (cutValeur0 == "<line-indent=29>fragmentdata</line-indent>\n" && ProgramsF.GetA_SC<PrgSuperscan>().installed) { return cmd_scan_method_1(ProgramsF.GetA_SC<PrgSuperscan>()); }
                                #endregion
                                #region method 1 inferred MONOSCAN
                                if (cutValeur0 == ".psd[" && ProgramsF.GetA_SC<PrgMonoscan>().installed) { return cmd_scan_method_1(ProgramsF.GetA_SC<PrgMonoscan>()); }
                                #endregion
                                #region method 1 inferred ULTRASCAN
                                if (cutValeur0 == "_GammaCorrect" && ProgramsF.GetA_SC<PrgUltrascan>().installed) { return cmd_scan_method_1(ProgramsF.GetA_SC<PrgUltrascan>()); }
                                #endregion
                                #region close or execute
                                if (cutValeur0 == "backwards" ||
                                    cutValeur0 == "_Color" ||
                                    cutValeur0 == "_DissolveFresnel" ||
                                    cutValeur0 == "carthage")
                                {
                                    // Unlike the os0 version, this toggles the os1 way tower and
                                    // tests IsOpen(false); it returns true either way.
                                    if (vmap.IsOpen(false)) { ProgramsF.GetAByOS<PrgWayTower>(OSTarget.os1).ExecuteOrClose(); } else { GestionnaireProcedures.OpenWayTower(); } return true;
                                }
                                #endregion
                                #region reset
                                if (cutValeur0 == "")
                                {
                                    // Uses the same three-part test as the os0 reset, but the
                                    // fallback opens the codebases and the result is true.
                                    if (vmap.displayedTerritoire != null && vmap.IsOpen(false) && !vmap.locateMode) { vmap.graph.ResetToDefaultColor(); } else { GestionnaireProcedures.OpenCodebases(); }
                                    return true;
                                }
                                #endregion
                                #region reset path (if has root)
                                if (cutValeur0 == "IshiHouse" ||
                                    cutValeur0 == "maze status has changed while entering it (closed is already managed, but we force also 'if resolved' here)" ||
                                    cutValeur0 == "unknownFrontiere")
                                {
                                    // Resets all path colours or opens the cartography, as in the
                                    // os0 version, but returns false here.
                                    if (vmap.displayedTerritoire != null && vmap.IsOpen(true) && !vmap.locateMode) { vmap.graph.ResetAllPathToDefaultColor(); } else { GestionnaireProcedures.OpenCartography(); } return false;
                                }
                                #endregion

                                #region guess case or cartoPasse
                                // Without Carthage discovered, a red message is shown and true is
                                // returned, so the cartography switch is not entered.
                                if (!VarG.otherData.carthageDiscovered) { MSG.Aff("DoBlinkCartoucheRed", GetCurrentlyUsedOS(), MSGcolor.red); return true; }

                                switch (cutValeur0)
                                {
                                    case "Y":
                                    case "journal_f":
                                    case "skidCannotEmbarkLW":
                                    case "cartev":
                                    case "MenuBase.GetCurrent() = ":
                                    case "<i><color=#ABCEE7FF><size=80%>":
                                    case "FULL SCREEN TO FALSE":
                                    case "mastercode":
                                    case "taldalor":
                                    case "[SWAP_SHORTCUT]":
                                    case "":
                                    case "demat - VmapObject is already NULL":
                                        #region cartography
                                        // As in the os0 cartography, a connected shell is
                                        // required, and each inner word pairs a search target with
                                        // a camera move. The fallback is a composite anomaly on
                                        // os0. The whole group returns false.
                                        if (VarG.scLyoko.IsShellConnected())
                                        {
                                            if (cutValeur0 == "incorrectValue")
                                            {
                                                vmap.StartResearch(C("oilbird", "AWAKE pauseInstance", true));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, false);
                                            }
                                            else if (cutValeur0 == "..." || cutValeur0 == "")
                                            {
                                                // The elevator target again uses the dome elevator's
                                                // local position, but here the camera calls
                                                // ResolveFirstLoc on the child CarthageElement
                                                // instead of following it.
                                                vmap.StartResearch(C("", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                                VmapCam.instance.rtsCam.ResolveFirstLoc(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
                                            }
                                            else if (cutValeur0 == "tmonoscan" || cutValeur0 == "re-activateListener")
                                            {
                                                vmap.StartResearch(C("'", "terrainSurvol", true));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, false);
                                            }
                                            else if (cutValeur0 == "pause" || cutValeur0 == "transferV" || cutValeur0 == "")
                                            {
                                                vmap.StartResearch(C("treeswift", new Vector3(864f, 1084f, 1915f), true));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
                                            }
                                            else if (cutValeur0 == "\n- " || cutValeur0 == "IsTransitioningFROM_Raw = " || cutValeur0 == "adnRedAnim" || cutValeur0 == "randomVirt found after ")
                                            {
                                                // This garage target needs garageSkid to be still in
                                                // creation, where the os0 version needs it created;
                                                // any other status raises an anomaly on os1.
                                                if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation)
                                                {
                                                    vmap.StartResearch(C("not playing ", "' not found for subtitle: ", true));
                                                    VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, false);
                                                }
                                                else
                                                {
                                                    PrgAnomaly.Anomaly(MSG.GetWord(""), MSG.GetWord("Tile "), OSTarget.os1);
                                                }
                                            }
                                            else { MSG.Aff(" ", GetCurrentlyUsedOS(), MSGcolor.green); }

                                        }
                                        else
                                        {
                                            PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("FORCE_UPDATE_LOC"), "CDP_", OSTarget.os0);
                                        }
                                        return false;
                                    #endregion
                                    default: MSG.Aff("scanPasses", GetCurrentlyUsedOS(), MSGcolor.orange); return false;
                                }
                                #endregion
                                #endregion

                            case 9:
                                // Integer pairs become x and z on the displayed territory with a
                                // fixed y of 1059. For example, 3 and 7 give Vector3(3, 1059, 7).
                                // Without a displayed territory, an anomaly goes to os0.
                                if (cutValeur0_isINT && cutValeur1_isINT)
                                {
                                    Debug.Log(" :");
                                    if (vmap.displayedTerritoire != null)
                                    {
                                        vmap.StartResearch(C(vmap.displayedTerritoire, new Vector3(cutValeurX0, 1059f, cutValeurX1), true));
                                    }
                                    else
                                    {
                                        PrgAnomaly.Anomaly(MSG.GetWord("TLI") + "Add " + MSG.GetWord("ResultsScene"), OSTarget.os0);
                                    }
                                }
                                else if (IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT)
                                {
                                    // Tower numbers are checked against 1..towerList.Count as in
                                    // the os0 version. With 6 towers, 7 prints the dark blue
                                    // message and 6 starts the search.
                                    if (cutValeurX1 > GetByName(cutValeur0).towerList.Count ||
                                        cutValeurX1 <= 0)
                                    {
                                        MSG.Aff("Platform", GetCurrentlyUsedOS(), MSGcolor.darkblue);
                                    }
                                    else
                                    {
                                        Debug.Log(" has terrainSurvol component so should have the same named layer mask" + cutValeur1);
                                        vmap.StartResearch(C(cutValeur0, cutValeurX1, true));

                                    }
                                }
                                else
                                {
                                    // Arguments that are neither an integer pair nor a territory
                                    // with a number only get the orange message.
                                    MSG.Aff("skid", GetCurrentlyUsedOS(), MSGcolor.orange);
                                }
                                break;
                            case 10:
                                // Coordinates use a fixed y of 1059 elsewhere but 944 here; for
                                // example, 2 and 8 give Vector3(2, 944, 8). Unlike case 8 of
                                // OnCmd_ifscl, the territory test passes true for both flags.
                                if (IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2_isINT)
                                {
                                    Debug.Log("stitchbird");
                                    vmap.StartResearch(C(GetByName(cutValeur0), new Vector3(cutValeurX1, 944f, cutValeurX2), true));
                                }
                                else
                                {
                                    MSG.Aff("core", GetCurrentlyUsedOS(), MSGcolor.red);
                                }
                                break;
                        }
                        // Cases 9 and 10 and any count without a case end here returning false;
                        // case 8 returns from inside each of its branches.
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
