/*
 * Two static handlers turn console commands into actions on a virtual-map program, and two helpers
 * pass a tower-scan program's result to that map. Each handler checks which OS console is in use
 * and whether the first token is one of its four command names. It then stops on a story lock,
 * fetches the map for a fixed OS and lets the map's min/max handling take the command first. After
 * that, the token count picks the branch: a lone token toggles the map or shows a hint, and longer
 * forms locate, focus or research a target, drive the map's graph or open companion programs.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL
{
public partial class PrgVMapCMD : MonoBehaviour
{
    /// <summary>
    /// Handles the map command typed on the second console. cmdValues is the whole token array, and
    /// its length selects the branch; cutDebut is the leading token, and cutValeur0 to cutValeur2
    /// are the following arguments. The integer parameters cutValeurX0 to cutValeurX2 are read only
    /// after the matching cutValeurN_isINT flag has been checked.
    /// </summary>
    public static bool OnCmd_VMap(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)  {
        // On any console other than the second, the method returns true at once without touching
        // the map.
        if ((Pupitre.GetCurrentlyUsedOS() != OSTarget.Second))  {
            return (true);
        }
        // Only these four leading tokens belong to this handler. Any other token returns false
        // before any lock or map state is read.
        if ((cutDebut != "VolumeFenetresOverall" && cutDebut != "wagtail" && cutDebut != "BitmapContent/Spritesheet/carteJeuPortraitSEA" && cutDebut != "MATERIALIZATION"))
            return (false);
        // A set story lock replaces the command with an anomaly on the first console and ends it
        // with true.
        if ((StoryConstantREF.Get(StoryConstantType.socialTacticalHelpLocked).IsOn()))  {
            PrgAnomaly.ExecuteComposite(AnomalyString.vmapLocked, OSTarget.First);
            return (true);
        }
        // The map is fetched for the first OS, although the command was typed on the second; the
        // later map calls all go to this instance.
        PrgVMap vmap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.First);
        // OnCmd_MinMax sees the first argument and the token count before anything else. When it
        // reports true, no other branch runs and true is returned.
        if ((vmap.OnCmd_MinMax(cutValeur0, cmdValues.Length)))
            return (true);
        // A bare command with no arguments shows a hint or toggles the map.
        if ((cmdValues.Length == 1))  {
            // While the map is open and the off-hint constant is true, the hint is printed and the
            // map stays open. Otherwise ExecuteOrClose toggles the map and false is returned.
            if ((vmap.IsOpen(true) && StoryConstantList.GetConstant(StoryConstantType.vmapOffHint).IsTrue()))  {
                vmap.Aff("off", MSGcolor.blue);
                return (true);
            }
            vmap.ExecuteOrClose();
            return (false);
        }
        if ((cmdValues.Length >= 2))  {
            // The exact token count selects the form. Counts other than 6, 7 and 8 skip the switch
            // and return false without acting.
            int count = cmdValues.Length;
            switch (count)  {
                case 6:
                {
                    // && binds tighter than ||, so the legend install check applies only to the
                    // empty-argument alternative, and the other keyword passes without it. The
                    // legend toggle runs only while the map is open; false is returned either way.
                    if ((cutValeur0 == "recompfloor" || cutValeur0 == "" && ProgramsF.GetA_SC<PrgLegend>().installed))  {
                        if ((vmap.IsOpen(true)))  {
                            ProgramsF.GetAByOS<PrgLegend>(OSTarget.Second).ExecuteOrClose();
                        }
                        else  {
                            GestionnaireProcedures.LegendUnavailable();
                        }
                        return (false);
                    }
                    if ((cutValeur0 == "tourroad" || cutValeur0 == ".psd["))  {
                        // The ship keywords act only while the ship is created or in creation. In
                        // that case a materialized ship is located, any other state shows an
                        // anomaly, and true is returned. In other build states, control falls
                        // through to the tests below.
                        if ((VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation))  {
                            if ((VarG.skidbladnir.IsMater()))  {
                                vmap.Locate(CRDManager.FromName("dnaAnalysisOk", false));
                            }
                            else  {
                                PrgAnomaly.ExecuteMessage(" - ", true, OSTarget.First);
                            }
                            return (true);
                        }
                    }
                    // Here too && binds first, so only a warrior must also be known from the
                    // second console; any territory or vehicle name matches on its own. The map
                    // focuses on the named target and true is returned.
                    if ((Territoire.IsATerritoire(cutValeur0, false, true) || OverVehicle.IsAVehicle(cutValeur0) || LyokoGuerrier.IsAGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))  {
                        vmap.Focus(CRDManager.FromTarget(cutValeur0, false));
                        return (true);
                    }
                    // An empty argument picks a scanner in fixed order, superscan before monoscan,
                    // each only if installed. The ultrascan needs its own keyword. The helper's
                    // bool is returned as the command's result.
                    if ((cutValeur0 == "" && ProgramsF.GetA_SC<PrgSuperscan>().installed))  {
                        return (LocateSuperscan(ProgramsF.GetA_SC<PrgSuperscan>()));
                    }
                    if ((cutValeur0 == "" && ProgramsF.GetA_SC<PrgMonoscan>().installed))  {
                        return (LocateMonoscan(ProgramsF.GetA_SC<PrgMonoscan>()));
                    }
                    if ((cutValeur0 == "bluebird" && ProgramsF.GetA_SC<PrgUltrascan>().installed))  {
                        return (LocateUltrascan(ProgramsF.GetA_SC<PrgUltrascan>()));
                    }
                    // These keywords toggle the way-tower program of the second OS, but only while
                    // the map is open. Otherwise a procedure reports it unavailable, and true is
                    // returned in both cases.
                    if ((cutValeur0 == "overboard" || cutValeur0 == "CheckForCloudm - SystemWorldCanvas.instance: " || cutValeur0 == "sapphire" || cutValeur0 == "sps_scanner_green_0"))  {
                        if ((vmap.IsOpen(false)))  {
                            ProgramsF.GetAByOS<PrgWayTower>(OSTarget.Second).ExecuteOrClose();
                        }
                        else  {
                            GestionnaireProcedures.WayTowerUnavailable();
                        }
                        return (true);
                    }
                    if ((cutValeur0 == "keyboardInput_Right"))  {
                        // Scrolling the graph needs a displayed territory, an open map and the map
                        // outside locate mode. Otherwise a procedure reports the graph
                        // unavailable, and false is returned in both cases.
                        if ((vmap.displayedTerritoire != null && vmap.IsOpen(false) && (!vmap.locateMode)))  {
                            vmap.graph.ScrollUp();
                        }
                        else  {
                            GestionnaireProcedures.GraphUnavailable();
                        }
                        return (false);
                    }
                    if ((cutValeur0 == "GameScene.gVirtData.skid" || cutValeur0 == "list option scriptableObject not found" || cutValeur0 == "OpenDCdoor_delayed"))  {
                        // The same three conditions gate the downward scroll, but IsOpen gets true
                        // here and the fallback reports the program as closed.
                        if ((vmap.displayedTerritoire != null && vmap.IsOpen(true) && (!vmap.locateMode)))  {
                            vmap.graph.ScrollDown();
                        }
                        else  {
                            GestionnaireProcedures.ProgramClosed();
                        }
                        return (false);
                    }
                    // The remaining keywords lead to Carthage places, so until Carthage is
                    // discovered the command prints a message and stops with true.
                    if ((!VarG.otherData.carthageDiscovered))  {
                        MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                        return (true);
                    }
                    // Only the listed arguments reach the Carthage lookup below. Any other
                    // argument prints a message and returns true.
                    switch (cutValeur0)  {
                        case "\n<line-indent=58>":
                        case "TEMP":
                        case "mcode":
                        case "monoscan":
                        case "loc":
                        case "loadSave":
                        case "mc":
                        case "#BCBCBC":
                        case "netcontrol":
                        case "it":
                        case "memoryCameraLoop":
                        case "":
                            break;
                        default:
                            MSG.Aff("<color=orange>---------SET-tab ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                            return (true);
                    }
                    // Carthage places are reachable only while the link is up; otherwise an
                    // anomaly goes to the second console. Each place pairs a map call with making
                    // the RTS camera follow that place's transform.
                    if ((VarG.scLyoko.IsLinked()))  {
                        if ((cutValeur0 == "found button "))  {
                            vmap.Locate(CRDManager.FromPair("Grounded", "UserReportingClient.CreateUserReport.Task", true));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, false);
                        }
                        else if ((cutValeur0 == "SetSpeed at 1" || cutValeur0 == ")"))  {
                            // This place has no fixed coordinates: the dome lift's current local
                            // position is passed. The camera smoothly follows the first
                            // CarthageElement found on the lift or its children.
                            vmap.Locate(CRDManager.FromPosition("' not found FOR TOWER sectorID ", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                            VmapCam.instance.rtsCam.FollowSmooth(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
                        }
                        else if ((cutValeur0 == "btnTXT" || cutValeur0 == "SUPERC/ no enough nuclear energy"))  {
                            // Unlike the places around it, this keyword launches a research
                            // instead of a plain locate.
                            vmap.LaunchResearch(CRDManager.FromPair(")", "<sprite=2>", false));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, false);
                        }
                        else if ((cutValeur0 == "FacePupitre " || cutValeur0 == "oceania" || cutValeur0 == ""))  {
                            // This place uses a fixed position, and the camera follows the core
                            // plane.
                            vmap.Locate(CRDManager.FromPosition("line-height", new Vector3(26f, 405f, 447f), false));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
                        }
                        else if ((cutValeur0 == "" || cutValeur0 == "_0_place" || cutValeur0 == "exe" || cutValeur0 == "emplacements_DESCR"))  {
                            // The garage spot is shown only once the garage ship is
                            // created. Any other status raises the titled anomaly.
                            if ((VarG.garageSkid.GetStatus() == VirtualBuildStatus.created))  {
                                vmap.Locate(CRDManager.FromPair(" TURN FACE VISIBLE", "mainAxisLocked", false));
                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, true);
                            }
                            else  {
                                PrgAnomaly.ExecuteTitled(MSG.GetWord("estimatedDifficulty"), MSG.GetWord("pintail"), OSTarget.First);
                            }
                        }
                        else  {
                            // Reached by an argument that passed the whitelist but matches none of
                            // the places above.
                            MSG.Aff("Full refresh rate", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                    }
                    else  {
                        // Without the link, the anomaly is shown on the second console, and the
                        // method still ends with false below.
                        PrgAnomaly.ExecuteWithTitle(MSG.GetAnomaly(" "), "", OSTarget.Second);
                    }
                    // Every six-token path that gets past the whitelist ends here with false,
                    // whichever place branch ran.
                    return (false);
                }
                case 7:
                    // Two integer arguments are read as x and z on the displayed territory, with
                    // the height fixed at 1665; inputs 12 and 30 locate (12, 1665, 30). The &
                    // operator evaluates both flags, which has no side effect here.
                    if ((cutValeur0_isINT & cutValeur1_isINT))  {
                        Debug.Log("navskid");
                        if ((vmap.displayedTerritoire != null))  {
                            vmap.Locate(CRDManager.C(vmap.displayedTerritoire, new Vector3(cutValeurX0, 1665f, cutValeurX1), false));
                        }
                        else  {
                            PrgAnomaly.ExecuteSimple(MSG.GetWindowTitleName("awlbill") + "noNAME" + MSG.GetWord("clear"), OSTarget.First);
                        }
                    }
                    else if ((Territoire.IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT))  {
                        // Tower numbers are accepted only from 1 up to the territory's tower count
                        // inclusive. With 4 towers, the numbers 1, 2, 3 and 4 are accepted.
                        if ((cutValeurX1 > Territoire.Find(cutValeur0).towerList.Count || cutValeurX1 <= 0))  {
                            MSG.Aff("unload ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                        else  {
                            Debug.Log("" + cutValeur1);
                            vmap.LaunchResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
                        }
                    }
                    else  {
                        // Any other pair of arguments only prints a message.
                        MSG.Aff("OverallAudio", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    }
                    break;
                case 8:
                    // A territory name and two integers give x and z for a research, with the
                    // height fixed at 119; inputs 5 and 9 give the point (5, 119, 9).
                    if ((Territoire.IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT & cutValeur2_isINT))  {
                        Debug.Log(" ");
                        vmap.LaunchResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3(cutValeurX1, 119f, cutValeurX2), false));
                    }
                    else  {
                        MSG.Aff("orange", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                    }
                    break;
            }
            // The seven- and eight-token forms, and unmatched counts, all end here with false.
            return (false);
        }
        return (false);
    }
    /// <summary>
    /// Handles the variant command set with the same parameter layout. Most of its guards return
    /// false where the first handler returns true, and its map instance belongs to the second OS.
    /// </summary>
    public static bool OnCmd_VMapCarthage(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)  {
        // On any console other than the second, the method returns false at once.
        if ((Pupitre.GetCurrentlyUsedOS() != OSTarget.Second))  {
            return (false);
        }
        // Only these four leading tokens belong to this handler; any other token returns false.
        if ((cutDebut != "connexionLyokoNeeded" && cutDebut != "NEW selectedCityObject: " && cutDebut != "ShakeHead" && cutDebut != "TeleportOnPupitre "))
            return (false);
        // This lock is tested with IsSet and reports a different anomaly on the first console,
        // then the command returns false.
        if ((StoryConstantREF.Get(StoryConstantType.vmapCarthageLocked).IsSet()))  {
            PrgAnomaly.ExecuteAnomaly(AnomalyString.vmapUnavailable, OSTarget.First);
            return (false);
        }
        PrgVMap vmap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.Second);
        // When min/max handling takes the command, false is returned here.
        if ((vmap.OnCmd_MinMax(cutValeur0, cmdValues.Length)))
            return (false);
        if ((cmdValues.Length == 1))  {
            // With a single token, the loc hint is printed while the map is open and the hint
            // constant is enabled. Otherwise the map toggles and false is returned.
            if ((vmap.IsOpen(true) && StoryConstantList.FindConstant(StoryConstantType.vmapLocHint).IsEnabled()))  {
                vmap.Aff("loc", MSGcolor.grey);
                return (true);
            }
            vmap.ExecuteOrClose();
            return (false);
        }
        if ((cmdValues.Length >= 0))  {
            int count = cmdValues.Length;
            // Token counts 0, 1 and 2 are handled; any other count leaves the switch and returns
            // false.
            switch (count)  {
                case 0:
                {
                    // As in the first handler, && binds first, so the install check guards only
                    // the second keyword. Here the legend program of the first OS is toggled.
                    if ((cutValeur0 == "couldn't open a new tab, cancelling all" || cutValeur0 == "action" && ProgramsF.GetA_SC<PrgLegend>().installed))  {
                        if ((vmap.IsOpen(true)))  {
                            ProgramsF.GetAByOS<PrgLegend>(OSTarget.First).ExecuteOrClose();
                        }
                        else  {
                            GestionnaireProcedures.LegendClosed();
                        }
                        return (false);
                    }
                    if ((cutValeur0 == "indispo" || cutValeur0 == " (is in midAirParalysis!)"))  {
                        // The build status is read through GetBuildStatus. A created or
                        // in-creation ship that is materialized starts a research; otherwise an
                        // anomaly goes to the second console, and false is returned. Other
                        // statuses fall through.
                        if ((VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.created || VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation))  {
                            if ((VarG.skidbladnir.IsMater()))  {
                                vmap.StartResearch(CRDManager.C("popCardShow", false));
                            }
                            else  {
                                PrgAnomaly.ExecuteText("mountain", true, OSTarget.Second);
                            }
                            return (false);
                        }
                    }
                    // A territory or vehicle name, or a warrior known from the second console, is
                    // located by name, and true is returned.
                    if ((Territoire.IsTerritoireName(cutValeur0, false, true) || OverVehicle.IsAVehicle(cutValeur0) || LyokoGuerrier.IsAGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))  {
                        vmap.Locate(CRDManager.FromName(cutValeur0, true));
                        return (true);
                    }
                    // Each scanner here has its own keyword and must be installed; the helper's
                    // bool is returned unchanged.
                    if ((cutValeur0 == "_GammaCorrect" && ProgramsF.GetA_SC<PrgSuperscan>().installed))  {
                        return (LocateSuperscanSC(ProgramsF.GetA_SC<PrgSuperscan>()));
                    }
                    if ((cutValeur0 == " | XYZloc: " && ProgramsF.GetA_SC<PrgMonoscan>().installed))  {
                        return (LocateMonoscanSC(ProgramsF.GetA_SC<PrgMonoscan>()));
                    }
                    if ((cutValeur0 == "cannotDockAgainDuringThisTime" && ProgramsF.GetA_SC<PrgUltrascan>().installed))  {
                        return (LocateUltrascanSC(ProgramsF.GetA_SC<PrgUltrascan>()));
                    }
                    // The way-tower toggle needs the map open, and true is returned whether or not
                    // it ran.
                    if ((cutValeur0 == "desert" || cutValeur0 == "" || cutValeur0 == "meduse" || cutValeur0 == "terrainSurvol"))  {
                        if ((vmap.IsOpen(true)))  {
                            ProgramsF.GetAByOS<PrgWayTower>(OSTarget.Second).ExecuteOrClose();
                        }
                        else  {
                            GestionnaireProcedures.WayTowerUnavailable();
                        }
                        return (true);
                    }
                    if ((cutValeur0 == "_BaseColor"))  {
                        // The coordinate display needs a displayed territory, an open map and no
                        // locate mode. Both outcomes return true.
                        if ((vmap.displayedTerritoire != null && vmap.IsOpen(false) && (!vmap.locateMode)))  {
                            vmap.graph.DisplayCRD();
                        }
                        else  {
                            GestionnaireProcedures.CrdUnavailable();
                        }
                        return (true);
                    }
                    if ((cutValeur0 == "" || cutValeur0 == "skidSubSystemAdded" || cutValeur0 == "<mspace=18>"))  {
                        // The graph view reset uses the same three conditions; a failure reports
                        // the graph closed.
                        if ((vmap.displayedTerritoire != null && vmap.IsOpen(false) && (!vmap.locateMode)))  {
                            vmap.graph.ResetView();
                        }
                        else  {
                            GestionnaireProcedures.GraphClosed();
                        }
                        return (true);
                    }
                    // Until Carthage is discovered, an orange message is printed and false is
                    // returned.
                    if ((!VarG.otherData.carthageDiscovered))  {
                        MSG.Aff("no", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return (false);
                    }
                    // Only the listed arguments reach the Carthage lookup; any other argument
                    // prints a message and returns false.
                    switch (cutValeur0)  {
                        case " / from: ":
                        case "rorkal":
                        case "over":
                        case "Hopper ne doit pas activer une tour KO":
                        case "SystemLanguage":
                        case "gardien":
                        case "unknown":
                        case "load":
                        case "CamTransporterLoop":
                        case "garageskid":
                        case "quality":
                        case "callToActionManager couldn't find Room of ":
                            break;
                        default:
                            MSG.Aff("endMission", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            return (false);
                    }
                    // A shell connection gates the Carthage places here; without it, an anomaly
                    // goes to the first console.
                    if ((VarG.scLyoko.IsShellConnected()))  {
                        if ((cutValeur0 == "grackle"))  {
                            vmap.LaunchResearch(CRDManager.FromPair("ZoomedMode", "Couldn't find mapItem of name ", true));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, false);
                        }
                        else if ((cutValeur0 == "" || cutValeur0 == "found empty value in "))  {
                            // The lift is focused using its local position, and the camera follows
                            // without smoothing.
                            vmap.Focus(CRDManager.FromLocalPosition("_AlbedoColor", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
                            VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                        }
                        else if ((cutValeur0 == "EmbarquementCadre_Fill" || cutValeur0 == " setDNAState(SENDER) : "))  {
                            vmap.StartResearch(CRDManager.FromPair("START MISSION SILENT", "razPhones", true));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, false);
                        }
                        else if ((cutValeur0 == "macrocodeCompiler_Fold" || cutValeur0 == "Init RealWorldStage" || cutValeur0 == "decryptCase_Appear"))  {
                            // This place uses fixed coordinates, and the camera smoothly follows
                            // the core plane.
                            vmap.StartResearch(CRDManager.FromCoordinates("clothesFuture", new Vector3(526f, 1229f, 1866f), false));
                            VmapCam.instance.rtsCam.FollowSmooth(VarG.carthageParam.corePlane.transform, false);
                        }
                        else if ((cutValeur0 == "Skid docked | pink or blue | direct = " || cutValeur0 == "" || cutValeur0 == "load started: LoadingScene" || cutValeur0 == "tileLocalPos "))  {
                            // The garage spot is shown only once the garage ship is created.
                            if ((VarG.garageSkid.GetBuildStatus() == VirtualBuildStatus.created))  {
                                vmap.Focus(CRDManager.C("scName complex", " - ", false));
                                VmapCam.instance.rtsCam.FollowInstant(VarG.carthageParam.garageSkid.transform, true);
                            }
                            else  {
                                PrgAnomaly.ExecuteComposite(MSG.GetWord("\n[W1]!Virtual structures"), MSG.GetWord(" onGuideDemater from FENLEREN but RAZ isn't doing FENLEREN, fallback to manual"), OSTarget.Second);
                            }
                        }
                        else  {
                            MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                        }
                    }
                    else  {
                        PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("Show"), "gardien", OSTarget.First);
                    }
                    // Every path through this Carthage block returns true, the opposite of the
                    // first handler's false.
                    return (true);
                }
                case 1:
                    // Two integers give x and z on the displayed territory, with the height fixed
                    // at 1751; inputs 3 and 8 give (3, 1751, 8). Without a displayed territory, a
                    // single-line anomaly goes to the second console.
                    if ((cutValeur0_isINT & cutValeur1_isINT))  {
                        Debug.Log("PupitreDynamique");
                        if ((vmap.displayedTerritoire != null))  {
                            vmap.Locate(CRDManager.C(vmap.displayedTerritoire, new Vector3(cutValeurX0, 1751f, cutValeurX1), false));
                        }
                        else  {
                            PrgAnomaly.ExecuteSingle(MSG.GetWindowTitleName("devirt") + "_locConfig.IsSceneWorldLoaded() " + MSG.GetWord("_EmissionColor"), OSTarget.Second);
                        }
                    }
                    else if ((Territoire.IsKnownTerritoire(cutValeur0, true, false) & cutValeur1_isINT))  {
                        // The tower number must lie from 1 to the tower count inclusive. With 3
                        // towers, 1 to 3 start a research, while 0 or 4 only print a message.
                        if ((cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0))  {
                            MSG.Aff("Shaders/Dissolve/SpriteColorDissolveBorderColorSubtract", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        }
                        else  {
                            Debug.Log("EmbarquementCadre_Translation" + cutValeur1);
                            vmap.LaunchResearch(CRDManager.FromTower(cutValeur0, cutValeurX1, false));
                        }
                    }
                    else  {
                        MSG.Aff("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    }
                    break;
                case 2:
                    // A territory name and two integers start a research at (x, 1500, z) on the
                    // territory object from Territoire.Get.
                    if ((Territoire.IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT & cutValeur2_isINT))  {
                        Debug.Log("init saveableData");
                        vmap.StartResearch(CRDManager.C(Territoire.Get(cutValeur0), new Vector3(cutValeurX1, 1500f, cutValeurX2), true));
                    }
                    else  {
                        MSG.Aff("arena", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    }
                    break;
            }
            // Handled counts and any other count end here with false.
            return (false);
        }
        return (true);
    }
    /// <summary>
    /// The tower-scan program locates its scanned tower on the map only while it is open; otherwise
    /// a procedure reports it closed. Always returns false.
    /// </summary>
    internal static bool TowerscanLocate(Generic_PrgTowerscan prg) {
        if ((prg.IsOpen(false)))
            prg.LocateScannedTower_OnVmap();
        else  {
            GestionnaireProcedures.TowerscanClosed();
        }
        return (false);
    }
    /// <summary>
    /// Same as TowerscanLocate, but a closed program is reported through the generic closed-program
    /// procedure, and the result is always true.
    /// </summary>
    internal static bool TowerscanLocateAndConfirm(Generic_PrgTowerscan prg) {
        if ((prg.IsOpen(false)))
            prg.LocateScannedTower_OnVmap();
        else  {
            GestionnaireProcedures.ProgramClosed();
        }
        return (true);
    }
}
}
