/*
 * Routes a typed console command to the virtual map program and to the scanner, way-tower, legend
 * and graph tools around it. Both static methods follow the same path. They stop unless the real
 * OS is active and the command head matches a fixed keyword set, and they check a story constant
 * that can refuse the command. They then fetch the map instance for the virtual self OS, let its
 * OnCmd_MinMax handler see the first value, and finally branch on how many arguments followed.
 * With no arguments the map is toggled. With arguments, the first value is matched against tool
 * names, territories, vehicles, base locations and integer coordinates, and the matching branch
 * displays a point, starts a search, opens a tool or prints a message. The two methods differ in
 * keyword sets, argument counts, display variants and which branches return true or false.
 */
using PrgWayTower = EVVANO.Programs.PrgWayTower;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class PrgVMapCMD : MonoBehaviour
    {
        /// <summary>
        /// Receives the split arguments together with precomputed string, is-integer and integer
        /// forms of the leading values, so nothing is parsed here. Each cutValeurX value is read
        /// only inside a branch that has just tested the matching _isINT flag. Returns true at once
        /// when another OS is active, false when cutDebut matches none of its keywords, and
        /// otherwise whatever the branch taken returns.
        /// </summary>
        public static bool ExecuteOrClose(string[] cmdValues, string cutDebut, string cutValeur0,
            string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT,
            bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1,
            int cutValeurX2, int cutValeurX3)
        {
            // A command issued from any OS other than the real one returns true without doing
            // anything, so the code below runs only with the real OS current.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.real)
                return true;
            
            // The command head must equal one of these four strings exactly; anything else returns
            // false before the map is looked up.
            if (cutDebut is not ("START MISSION SILENT" or "dijon" or " hasn't been assigned" or "/"))
                return false;

            // While this menu command's story constant is enabled, the command is refused with an
            // anomaly on the real OS and still returns true.
            if (StoryConstantREF.C(StoryConstantType.menu_vmapCmd).Enabled())
            {
                PrgAnomaly.AnomalyExec(AnomalyString.cannotOpenOrClosedFromThisOS, OSTarget.real);
                return true;
            }
            
            // The map is looked up on the virtual self OS, not on the real OS the command came
            // from; most later branches act through this instance.
            PrgVMap a = ProgramsF.GetAByOS<PrgVMap>(OSTarget.virtual_onSelf);
            // OnCmd_MinMax sees the first value and the argument count before any other parsing;
            // when it returns true, nothing below runs.
            if(a.OnCmd_MinMax(cutValeur0, length:cmdValues.Length)) return true;
            
            // With no arguments the map is toggled; this is handled before the switch, so the
            // switch never sees a count of zero.
            if (cmdValues.Length == 0)
            {
                // While the map is open and the transfLocked story value is set, toggling is
                // refused: a red message goes through a.Aff and the map stays open.
                if (a.IsOpen(false) && StoryConstantList.C(StoryConstantType.transfLocked).GetCurrentValue())
                {
                    a.Aff("",MSGcolor.red);
                    return true;
                }

                a.ExecuteOrClose();
                return true;
            }

            // Any non-zero count enters the switch; counts above 3 match no case, leave the switch
            // and return true at the end.
            if (cmdValues.Length >= 1)
            {
                switch (cmdValues.Length)
                {
                // One argument is tried in a fixed order: legend names, vehicle names, territory
                // or vehicle or warrior names, scanner names, way-tower names, graph commands, the
                // Carthage gate, then base locations. Every path in this case returns, so it never
                // falls into case 2.
                case 1:
                    // The legend shortcut applies only when the legend program is installed. With
                    // the map open the legend on the real OS is toggled; otherwise
                    // GestionnaireProcedures.FastOpen_LG runs.
                    if ((cutValeur0 is "rekin" or "web") && ProgramsF.GetA_SC<PrgLegend>().installed)
                    {
                        if (a.IsOpen(true))
                        {
                            ProgramsF.GetAByOS<PrgLegend>(OSTarget.real).ExecuteOrClose();
                        }
                        else
                            GestionnaireProcedures.FastOpen_LG();
                        return true;
                    }

                    if (cutValeur0 is "Damaged" or "virtualcom")
                    {
                        // This branch runs only while the vehicle is created or being created.
                        // It shows a located position when IsMater holds and an anomaly sentence
                        // otherwise. Any other status falls through to the later name checks.
                        if (VarG.skidbladnir.GetStatus() is VirtualBuildStatus.created or VirtualBuildStatus.inCreation)
                        {
                            if (VarG.skidbladnir.IsMater())
                            {
                                a.AfficheInputAFX_WithParticles(CRDManager.C(
                                    "CapsuleCollider of RealPlayer should be disabled on editor(likely issue for pathfinding)", false));
                            }
                            else
                                PrgAnomaly.ExecutionSentence("tmonoscan", false, OSTarget.virtual_onSelf);
                            return true;
                        }
                    }
                    
                    // A known territory, an over-vehicle, or a variant warrior whose isKnownFromSC
                    // flag is set is shown directly by name. IsAVariant is tested first, so
                    // GetByName only runs on a name it accepts.
                    if (Territoire.IsATerritoire(cutValeur0, false, false) || OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.IsAVariant(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
                    {
                        a.AfficheInputAFX_WithParticles(CRDManager.C(cutValeur0, false));
                        return false;
                    }

                    // Each scanner name applies only while that scanner program is installed, and
                    // the LocateMousePos result is returned as is. When the scanner is missing,
                    // the value falls through to the later checks.
                    if (cutValeur0 == "dd.MM.yyyy" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                    {
                        return LocateMousePos(ProgramsF.GetA_SC<PrgSuperscan>());
                    }

                    if (cutValeur0 == "failedOperation" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                    {
                        return LocateMousePos(ProgramsF.GetA_SC<PrgMonoscan>());
                    }

                    if (cutValeur0 == ""&& ProgramsF.GetA_SC<PrgUltrascan>().installed)
                    {
                        return LocateMousePos(ProgramsF.GetA_SC<PrgUltrascan>());
                    }

                    // With the map open, the way tower on the virtual self OS is toggled;
                    // otherwise GestionnaireProcedures.FastOpen_WT runs. Both paths return false.
                    if (cutValeur0 is "barbet" or "ResultsScene" or " " or "LOAD INTRO VIDEO SCENE")
                    {
                        if (a.IsOpen(false))
                        {
                            ProgramsF.GetAByOS<PrgWayTower>(OSTarget.virtual_onSelf).ExecuteOrClose();
                        }
                        else
                            GestionnaireProcedures.FastOpen_WT();
                        return false;
                    }
                    
                        
                        // The drawn way is cleared only when a territory is displayed, the map is
                        // open and locate mode is off. If any of these fails,
                        // GestionnaireProcedures.ExecuteOrClose_LW runs instead.
                        if (cutValeur0 == "OnQuestionGraphStop")
                        {
                            if (a.displayedTerritoire != null && a.IsOpen(true) && !a.locateMode)
                            {
                                a.graph.ClearWay();
                            }
                            else
                                GestionnaireProcedures.ExecuteOrClose_LW();
                            return false;
                        }




                        // Uses the same three-part guard but with IsOpen(false); when it holds the
                        // graph shows power, otherwise GestionnaireProcedures.ExecuteOrClose_PW
                        // runs.
                        if (cutValeur0 == ""||cutValeur0 == "-1"||cutValeur0 == "battleState ")
                        {
                            if (a.displayedTerritoire != null && a.IsOpen(false) && !a.locateMode)
                            {
                                a.graph.DisplayPower();
                            }
                            else
                                GestionnaireProcedures.ExecuteOrClose_PW();
                            return false;
                        }

                        // Every value still unmatched needs Carthage to be discovered. Before
                        // that, an orange message is printed and true returned, so no base
                        // location can be reached.
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("[load] ",Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange);
                            return true;
                        }

                        // A name in the outer list acts only when VarG.scLyoko.IsBD() holds. The
                        // inner switch then picks the spot and moves the map camera to it, and
                        // outer-list names with no inner case print a grey message. The outer case
                        // returns true however the inner switch ends.
                        switch (cutValeur0)
                        {
                        case " DisableGuide" or "AddDiariesTill " or "demat - VmapObject is already NULL" or "" or " || parent = " or "try to get next step when story mode isn't enabled" or "tours" or "" or ")" or "elevatorPasswordBox" or "quail-thrush" or "_vmap":
                            // start research of vmap base

                            if (VarG.scLyoko.IsBD())
                            {
                                switch (cutValeur0)
                                {
                                    // ------------------ TOUR DE CONTRÔLE
                                    case "autopilotage":
                                        a.StartResearch(CRDManager.C("", "vCam_bridge", false));
                                        VmapCam.instance.rtsCam.SetFocus(VarG.carthageParam.arena.transform, false);
                                        break;


                                    // ------------------ ASCENSEURS TOP
                                    case "impoVirtInProgress" or "aelita":
                                        // The lift's local position feeds the coordinate. The
                                        // camera follows the CarthageElement found on the lift or
                                        // its children, not necessarily the lift object itself.
                                        a.StartResearch(CRDManager.C("taldalor", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                        VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                        break;
                                
                                    // ------------------ PASSERELLE
                                    case ")" or ")":
                                        a.StartResearch(CRDManager.C("macrocodeCompiler_Fold", "CanZoom", true));
                                        VmapCam.instance.rtsCam.SetFocus(VarG.carthageParam.domeBridge.transform, true);
                                        break;

                                    // ------------------ CŒUR
                                    case "limite de renforcemenent de l'activation de la tour atteinte" or "gnatcatcher" or "":
                                        
                                        // Unlike the other spots, this one starts no search: it
                                        // displays the fixed point (510, 291, 549) with particles
                                        // and then focuses the camera on the core plane.
                                        a.AfficheInputAFX_WithParticles(CRDManager.C("taldalor", new Vector3(510, 291, 549), false));
                                        
                                        VmapCam.instance.rtsCam.SetFocus(VarG.carthageParam.corePlane.transform, true);
                                        break;
                            
                                    // ------------------ GARAGE
                                    case "lecteurCD, callClose direct" or " | " or "init window frames" or "diarykawa":
                                        // The garage spot opens only when the garage build reports
                                        // constructionComplete. Any other status raises an anomaly
                                        // sentence built from two looked-up words on the real OS.
                                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.constructionComplete)
                                        {
                                            a.StartResearch(CRDManager.C("", "connexionLyoko", false));
                                            VmapCam.instance.rtsCam.SetFocus(VarG.carthageParam.garageSkid.transform, true);
                                        }
                                        else
                                        {
                                            PrgAnomaly.ExecutionSentence(MSG.GetWord("superlist"),MSG.GetWord("locked"),OSTarget.real);
                                        }

                                        break;
                                    default:
                                        MSG.Aff("</color>\n",Pupitre.GetCurrentlyUsedOS(),MSGcolor.grey);
                                        break;
                                }
                            }
                            else
                            {
                                // When IsBD() is false, every outer-list name only raises this
                                // anomaly.
                                PrgAnomaly.ExecutionSentence(MSG.GetWord("fpsZoneCircuitsPanel")," doesn't have last sector recorded",OSTarget.real);
                            }

                            return true;
                            
                            // A single value matched by nothing above prints an orange message and
                            // returns false.
                            default:
                                MSG.Aff("headingToScanners",Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange);
                                return false;
                            }


                // With two integers, they are read as x and z on the displayed territory, with the
                // height fixed at 556, and a search starts there; for example 120 and 40 search at
                // (120, 556, 40). With no displayed territory, an anomaly is raised instead.
                case 2:
                    if (cutValeur0_isINT && cutValeur1_isINT)
                    {
                        Debug.Log(" \n<color=#DDE3E5>");
                        if (a.displayedTerritoire != null)
                        {
                            a.StartResearch(CRDManager.C(a.displayedTerritoire, new Vector3(cutValeurX0, 556, cutValeurX1), true));
                        }
                        else
                            PrgAnomaly.ExecuteComposite(MSG.GetWord("saveProfileConflict")+"orderTowerAtk"+MSG.GetWord("open z window with tower"),OSTarget.real);
                    }
                    else if (Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT)
                    {
                        // A territory name plus an integer picks a tower, accepting 1 to
                        // towerList.Count inclusive. With 4 towers, the values 0 and 5 both print
                        // the range message, while 4 is displayed.
                        if (cutValeurX1 > Territoire.GetMap(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                            MSG.Aff("rangeOverflow",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
                        else
                        {
                            Debug.Log("jeremie" + cutValeur1);
                            a.AfficheInputAFX_WithParticles(CRDManager.C(cutValeur0, cutValeurX1, true));
                        }
                    }
                    else
                        MSG.Aff("victory",Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);
                    
                    break;


                case 3:
                    // Three arguments give a territory name, tested with IsATerritoire's first
                    // flag set unlike the other tests, plus x and z with the height fixed at 1586.
                    // For example 30 and 70 display (30, 1586, 70) on that territory's map; any
                    // mismatch prints a green message.
                    if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2_isINT)
                    {
                        Debug.Log("koel");
                        a.AfficheInputAFX_WithParticles(CRDManager.C(Territoire.GetMap(cutValeur0), new Vector3(cutValeurX1, 1586, cutValeurX2), true));
                    }
                    else
                        MSG.Aff("SET focus on ",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);

                    break;
                }

                // Counts 2 and 3, and any count the switch does not list, end here and return
                // true.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same flow as ExecuteOrClose with its own keywords and checks, and with
        /// argument counts 6, 7 and 8 in place of 1, 2 and 3. The story-constant refusal and an
        /// OnCmd_MinMax hit both return false here. The zero-argument toggle and the way-tower and
        /// graph branches return true.
        /// </summary>
        public static bool ExecuteOrClose_Legacy(string[] cmdValues, string cutDebut, string cutValeur0,
            string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT,
            bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1,
            int cutValeurX2, int cutValeurX3)
        {
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.real)
                return true;
            
            if (cutDebut is not ("classified" or "adnGreenAnim" or "\n" or "macrocode"))
                return false;

            if (StoryConstantREF.C(StoryConstantType.menu_vmapCmd).Enabled())
            {
                PrgAnomaly.AnomalyExec(AnomalyString.cannotOpenOrClosedFromThisOS, OSTarget.real);
                return false;
            }

            PrgVMap a = ProgramsF.GetAByOS<PrgVMap>(OSTarget.virtual_onSelf);
            if(a.OnCmd_MinMax(cutValeur0, length:cmdValues.Length)) return false;
            
            // Zero arguments toggle the map as in the main method. Here the refusal tests
            // IsOpen(true) together with the scienceTelescopeBroken story value and shows a yellow
            // message.
            if (cmdValues.Length == 0)
            {
                if (a.IsOpen(true) && StoryConstantList.C(StoryConstantType.scienceTelescopeBroken).GetCurrentValue())
                {
                    a.Aff("LOOK ",MSGcolor.yellow);
                    return true;
                }

                a.ExecuteOrClose();
                return true;
            }

            // Only counts of 6 or more enter the switch. Counts 1 to 5 skip it, and counts above 8
            // leave it unmatched; both return false at the end.
            if (cmdValues.Length >= 6)
            {
                switch (cmdValues.Length)
                {
                    // Six arguments are checked in the same order as the main method's
                    // one-argument case, ending with the Carthage gate and base locations.
                    case 6:
                        if ((cutValeur0 is "listWebItems.Length (" or "TRANSITION/ UpdateCamCases_LG") && ProgramsF.GetA_SC<PrgLegend>().installed)
                        {
                            if (a.IsOpen(true))
                            {
                                ProgramsF.GetAByOS<PrgLegend>(OSTarget.real).ExecuteOrClose();
                            }
                            else
                                GestionnaireProcedures.FastOpen_LG();
                            return false;
                        }

                        if (cutValeur0 is "" or " - currentLoc = ")
                        {
                            if (VarG.skidbladnir.GetStatus() is VirtualBuildStatus.created or VirtualBuildStatus.inCreation )
                            {
                                // The particle-free display variant is used here. A vehicle whose
                                // status is neither created nor inCreation falls through to the
                                // name checks.
                                if (VarG.skidbladnir.IsMater())
                                    a.AfficheInputAFX_WithoutParticles(
                                        CRDManager.C("clonageLoadTarget", false));
                                else
                                    PrgAnomaly.ExecutionSentence("taldalor", false, OSTarget.virtual_onSelf);
                                return false;
                            }
                        }
                        
                        // Same name test as the main method, except IsATerritoire gets true as its
                        // second argument and the point is shown without particles.
                        if (Territoire.IsATerritoire(cutValeur0, true, false) || OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.IsAVariant(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
                        {
                            a.AfficheInputAFX_WithoutParticles(CRDManager.C(cutValeur0, true));
                            return false;
                        }
                        
                        // Each scanner name calls its own helper here (FastRepeat,
                        // LocateScannedTower or Compute_worldLineACT_VS_GDGTD) instead of
                        // LocateMousePos, and the helper's result is returned directly.
                        if (cutValeur0 == "\n" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                        {
                            return FastRepeat(ProgramsF.GetA_SC<PrgSuperscan>());
                        }

                        if (cutValeur0 == "Physics.UpdateBodies" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                        {
                            return LocateScannedTower(ProgramsF.GetA_SC<PrgMonoscan>());
                        }

                        if (cutValeur0 == "cryptoStarted" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                        {
                            return Compute_worldLineACT_VS_GDGTD(ProgramsF.GetA_SC<PrgUltrascan>());
                        }

                        // The way tower toggled here is the one on the real OS, not the virtual
                        // self OS, and the branch returns true.
                        if (cutValeur0 == "replikas" || cutValeur0 == "tunnelSector" || cutValeur0 == "<color=grey>> " || cutValeur0 == "low")
                        {
                            if (a.IsOpen(true))
                            {
                                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.real).ExecuteOrClose();
                            }
                            else
                                GestionnaireProcedures.FastOpen_WT();
                            return true;
                        }
                        
                        
                        // When a territory is shown, the map is open and locate mode is off, the
                        // graph displays CRD; otherwise GestionnaireProcedures.ExecuteOrClose_WC
                        // runs.
                        if (cutValeur0 == "")
                        {
                            if (a.displayedTerritoire != null && a.IsOpen(false) && !a.locateMode)
                            {
                                a.graph.DisplayCRD();
                            }
                            else
                                GestionnaireProcedures.ExecuteOrClose_WC();
                            return true;
                        }


                        // Same guard; the graph clears power, or
                        // GestionnaireProcedures.Execute_CLW runs as the fallback.
                        if (cutValeur0 == "exitPod" || cutValeur0 == ""||cutValeur0 == "commence effacement")
                        {
                            if (a.displayedTerritoire != null && a.IsOpen(false) && !a.locateMode)
                            {
                                a.graph.ClearPower();
                            }
                            else
                                GestionnaireProcedures.Execute_CLW();
                            return true;
                        }
                        

                        // Here the Carthage gate prints a yellow message and returns false.
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("no",Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);
                            return false;
                        }

                        // Base locations require VarG.scLyoko.IsShellConnected() rather than
                        // IsBD(). The inner spots use different coordinates, display variants and
                        // camera calls from the main method.
                        switch (cutValeur0)
                        {
                            case "docked" or "as sector tower might not been postioned if skid not yet inside sector, we recall the directTeleport a second time" or "---" or " is a group leader AND inside a group in the same time" or "" or " redefinition openHauteur: " or "RAZbyFENLEREN_step01" or "_Color" or "activity_" or "______" or "" or "StepContainer_":
                                // start research of vmap base

                                if (VarG.scLyoko.IsShellConnected())
                                {
                                    switch (cutValeur0)
                                    {
                                        // ------------------ TOUR DE CONTRÔLE
                                        case " targetReached ":
                                            a.StartResearch(CRDManager.C("DeleteSupersmoke", "hornbill", false));
                                            VmapCam.instance.rtsCam.SetFocus(VarG.carthageParam.arena.transform, true);
                                            break;


                                        // ------------------ ASCENSEURS TOP
                                        case " (range=" or "etransf":
                                            // The lift coordinate takes false as its last
                                            // argument, and the camera uses SetFocus on the
                                            // element rather than Follow.
                                            a.StartResearch(CRDManager.C("skidbladnir", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
                                            VmapCam.instance.rtsCam.SetFocus(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
                                            break;
                                
                                        // ------------------ PASSERELLE
                                        case "transm" or "reopening navskid window, nto assigned to a navskid, likely because we're doing a gamesave load with navskid that isn't yet coded to reload":
                                            // The bridge spot displays a point without particles
                                            // instead of starting a search.
                                            a.AfficheInputAFX_WithoutParticles(CRDManager.C(" ", "...", true));
                                            VmapCam.instance.rtsCam.SetFocus(VarG.carthageParam.domeBridge.transform, true);
                                            break;

                                        // ------------------ CŒUR
                                        case "[NAME]" or "herve" or "Aucune tour trouvée pour y créer des monstres!":
                                        
                                            // The core spot displays the fixed point (317, 1494,
                                            // 99) with particles, then focuses the camera on the
                                            // core plane.
                                            a.AfficheInputAFX_WithParticles(CRDManager.C("aelita", new Vector3(317, 1494, 99), false));
                                        
                                            VmapCam.instance.rtsCam.SetFocus(VarG.carthageParam.corePlane.transform, true);
                                            break;
                            
                                        // ------------------ GARAGE
                                        case "" or "laptopOpenClose_Interact" or "spinetail" or "taldalor" :
                                            // The garage needs the created status here, not
                                            // constructionComplete, and the camera follows the
                                            // garage transform instead of focusing on it.
                                            // Otherwise the anomaly goes to the virtual self OS.
                                            if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                                            {
                                                a.StartResearch(CRDManager.C("SURFACE HIT POINT from BELOW FAILED", "stop", true));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, true);
                                            }
                                            else
                                            {
                                                PrgAnomaly.ExecutionSentence(MSG.GetWord("gaugeFillSpeed is at 0"),MSG.GetWord("fallback to default tab"),OSTarget.virtual_onSelf);
                                            }

                                            break;
                                        default:
                                            MSG.Aff("",Pupitre.GetCurrentlyUsedOS(),MSGcolor.grey);
                                            break;
                                    }
                                }
                                else
                                {
                                    // Without a shell connection, every outer-list name raises
                                    // this composite anomaly on the virtual self OS.
                                    PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("woods"),"clonageWindow_idleStart",OSTarget.virtual_onSelf);
                                }

                                return false;
                                
                                default:
                                    MSG.Aff("now CREATED",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
                                    return false;
                        }


                // Seven arguments mirror the two-argument case, but the height is fixed at 320 and
                // CRDManager.C gets false as its last argument; for example 15 and 60 search at
                // (15, 320, 60).
                case 7:
                    if (cutValeur0_isINT && cutValeur1_isINT)
                    {
                        Debug.Log("HoldingCase");
                        if (a.displayedTerritoire != null)
                        {
                            a.StartResearch(CRDManager.C(a.displayedTerritoire, new Vector3(cutValeurX0, 320, cutValeurX1), false));
                        }
                        else
                            PrgAnomaly.ExecuteComposite(MSG.GetWord("matisse")+"ok"+MSG.GetWord("open z window with tower"),OSTarget.virtual_onSelf);
                    }
                    else if (Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT)
                    {
                        // The tower range is again 1 to towerList.Count inclusive. With 3 towers,
                        // the value 3 is displayed and 4 prints the range message.
                        if (cutValeurX1 > Territoire.GetMap(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                            MSG.Aff(" - ",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
                        else
                        {
                            Debug.Log("back" + cutValeur1);
                            a.AfficheInputAFX_WithParticles(CRDManager.C(cutValeur0, cutValeurX1, true));
                        }
                    }
                    else
                        MSG.Aff("crbTXT_end",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
                    break;


                // Eight arguments call IsATerritoire with both flags true, fix the height at 780
                // and show the point without particles; for example 12 and 8 give (12, 780, 8).
                case 8:
                    if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2_isINT)
                    {
                        Debug.Log("_Interpolation");
                        a.AfficheInputAFX_WithoutParticles(CRDManager.C(Territoire.GetMap(cutValeur0), new Vector3(cutValeurX1, 780, cutValeurX2), false));
                    }
                    else
                        MSG.Aff("cartescann - AffAlreadyScanned for LW:",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);
                    break;
                }

                // Every count from 7 upward that reaches the end of the switch returns false here.
                return false;
            }
            return false;
        }


    }
}
