/*
 * Routes the arguments of a map-locating console command to the vmap program, with one handler for
 * the android OS and one for the rtc OS. Each handler has the same shape: it leaves at once unless
 * the current OS and the command keyword both match, refuses when a story constant marks the menu
 * as crashed, and gives the program's OnCmd_MinMax the first look at the command. What is left is
 * dispatched on the argument count, either to a named search target or to coordinates or a tower
 * index passed to StartResearch. Both handlers read shared game state through VarG, StoryConstant
 * lookups and the ProgramsF program registry.
 */
namespace IFSCL
{
    using IFSCL.Programs;
    using IFSCL.RealWorld;
    using IFSCL.VirtualWorld;
    using System;
    using UnityEngine;

    public partial class PrgVMapCMD : MonoBehaviour
    {
        /// <summary>
        /// The caller splits the command line beforehand: cutDebut is the keyword, cutValeur0 to
        /// cutValeur2 are the first arguments as text, each *_isINT flag says whether that argument
        /// parsed as an integer, and cutValeurX0 to cutValeurX3 hold the parsed numbers. Each
        /// branch decides its own boolean result, so the value returned depends on the branch taken
        /// rather than on one meaning such as success.
        /// </summary>
        public static bool AndroidCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // The OS check runs first, so a non-android console gets true back before the keyword
            // is even compared.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.android)
            {
                return true;
            }
            // Only four keyword spellings are handled here; any other keyword returns true without
            // touching the map.
            if (((cutDebut != "ANSWER_EXIT") && (cutDebut != " not active in hierarchy")) && ((cutDebut != "sps_gaugeL_0") && (cutDebut != "4")))
            {
                return true;
            }
            // While the crash story constant is set, every argument form is refused with the
            // anomaly popup and false, so this check has to stay ahead of all the dispatch below.
            if (StoryConstantREF.GetSC(StoryConstantType.menuVmapCrashed).IsTrue())
            {
                PrgAnomaly.AnomalyPopUp(AnomalyString.popupIsBroken, OSTarget.rtc);
                return false;
            }
            // The map program instance used by every branch below is fetched once, for the rtc OS.
            PrgVMap vmap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.rtc);
            // OnCmd_MinMax gets the command before any other check; when it returns true nothing
            // else runs, so an argument it accepts can never reach the name matching below.
            if (vmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // An empty argument list toggles the map program, unless the map is already open and
            // the locked story constant is set, in which case a warning is shown in the map and
            // nothing toggles.
            if (cmdValues.Length == 0)
            {
                if (vmap.IsOpen(false) && StoryConstantList.GetSC(StoryConstantType.menuVmapLocked).IsTrue())
                {
                    vmap.Aff("onCollide, tpsHoveredObject is Null (most probably because blocked by an Override with RemoveINTERACTIVITY)", MSGcolor.yellow);
                    return false;
                }
                vmap.ExecuteOrClose();
                return true;
            }
            // Argument counts of 1 to 3 skip this block and fall through to the final return
            // false; counts above 6 reach the default case.
            if (cmdValues.Length >= 4)
            {
                int num = cmdValues.Length;
                switch (num)
                {
                    case 4:
                        // Operator precedence groups this as first name OR (second name AND legend
                        // installed), so the first spelling works even when the legend program is
                        // not installed.
                        if ((cutValeur0 == "Set Binding with CharacterModel ") || ((cutValeur0 == "locEnCours") && ProgramsF.GetA_SC<PrgLegend>().installed))
                        {
                            if (vmap.IsOpen(true))
                            {
                                ProgramsF.GetAByOS<PrgLegend>(OSTarget.android).ExecuteOrClose();
                                return true;
                            }
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                            return true;
                        }
                        // When this name matches but the vehicle is neither built nor in creation,
                        // no return is taken and control falls through to the generic territory,
                        // vehicle and warrior tests below.
                        if ((cutValeur0 == "navskidP") || (cutValeur0 == "1"))
                        {
                            if ((VarG.skidbladnir.GetStatus() == VirtualBuildStatus.built) || (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation))
                            {
                                if (VarG.skidbladnir.IsMater())
                                {
                                    vmap.StartResearch(CRDManager.C("Asset for ", true));
                                    return true;
                                }
                                PrgAnomaly.AnomalyPopUpCT(" setLW to NULL", true, OSTarget.rtc);
                                return true;
                            }
                        }
                        // Short-circuit evaluation matters here: LyokoGuerrier.GetByName is called
                        // only after IsLyokoGuerrier has confirmed the name, and a warrior is
                        // searchable only once isKnownFromSC is true.
                        if (Territoire.IsATerritoire(cutValeur0, true, false) || (OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)))
                        {
                            vmap.StartResearch(CRDManager.C(cutValeur0, true));
                            return true;
                        }
                        // The three scan programs below are opened only when installed; with the
                        // program missing, the name continues down the chain and usually ends at
                        // the Carthage checks.
                        if ((cutValeur0 == "hub_") && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                        {
                            return OpenSuperscanAndroid(ProgramsF.GetA_SC<PrgSuperscan>());
                        }
                        if ((cutValeur0 == "<line-indent=58>") && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                        {
                            return OpenMonoscanAndroid(ProgramsF.GetA_SC<PrgMonoscan>());
                        }
                        if ((cutValeur0 == "videor") && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                        {
                            return OpenUltrascanAndroid(ProgramsF.GetA_SC<PrgUltrascan>());
                        }
                        // Four different spellings lead to the same waytower toggle, and a closed
                        // map gives the not-initialised message instead.
                        if (((cutValeur0 == "params_") || (cutValeur0 == "setToOff= ")) || ((cutValeur0 == "territoire t is NULL") || (cutValeur0 == " - ")))
                        {
                            if (vmap.IsOpen(false))
                            {
                                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.android).ExecuteOrClose();
                                return true;
                            }
                            GestionnaireProcedures.PWT_pas_init();
                            return true;
                        }
                        // graph.Previous is reached only with a displayed territory, an open map
                        // and locate mode off; failing any one of the three shows the PWT_pas_OK
                        // message.
                        if (cutValeur0 == "noAnswerAelita")
                        {
                            if (((vmap.displayedTerritoire != null) && vmap.IsOpen(false)) && !vmap.locateMode)
                            {
                                vmap.graph.Previous();
                                return true;
                            }
                            GestionnaireProcedures.PWT_pas_OK();
                            return true;
                        }
                        // Like the branch above but calls graph.SetDestination; both outcomes of
                        // this branch return false.
                        if (((cutValeur0 == "Arrival at ") || (cutValeur0 == "")) || (cutValeur0 == "IFSCL"))
                        {
                            if (((vmap.displayedTerritoire != null) && vmap.IsOpen(true)) && !vmap.locateMode)
                            {
                                vmap.graph.SetDestination();
                                return false;
                            }
                            GestionnaireProcedures.Msg_pas_init();
                            return false;
                        }
                        // Every name that reaches this point is treated as a Carthage target, so
                        // before Carthage is discovered all of them get the same orange message
                        // and return true.
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("runtime", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return true;
                        }
                        // Names missing from this list are rejected with the red message before
                        // the shell check, so a name must be both listed here and matched below to
                        // start a search.
                        switch (cutValeur0)
                        {
                            case "DESCR":
                            case "<line-indent=29>matrix":
                            case "TransferAdriftToReconZone":
                            case "HyperscanMap_Idle":
                            case "[X]":
                            case "[PROGRAM]":
                            case "":
                            case "arena":
                            case "navskid":
                            case " set TiredStatus from FENLEREN":
                            case "RecastGraph_earthfactory":
                            case "toucanet":
                                break;

                            default:
                                MSG.Aff("securityDoor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return false;
                        }
                        // With the shell connected each matched name starts a search and pins the
                        // vmap camera to the matching Carthage transform; without the shell the
                        // anomaly popup at the end of the case is shown instead.
                        if (VarG.scLyoko.IsShellConnected())
                        {
                            if (cutValeur0 == "common")
                            {
                                vmap.StartResearch(CRDManager.C("</color>", "jeremie", true));
                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, false);
                                return true;
                            }
                            if ((cutValeur0 == "[X]") || (cutValeur0 == ">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour"))
                            {
                                // The search point is the dome elevator's local position, and the
                                // camera follows the transform of the CarthageElement found under
                                // that elevator rather than the elevator root.
                                vmap.StartResearch(CRDManager.C("Platform.Version", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
                                VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                return true;
                            }
                            if ((cutValeur0 == "CameraType set as screen but pupitreType set to none") || (cutValeur0 == ""))
                            {
                                vmap.StartResearch(CRDManager.C("codeBlockSaveSuccess", "xanafied", false));
                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
                                return true;
                            }
                            if ((cutValeur0 == "superscanChercheTour") || (cutValeur0 == "monal-partridge") || (cutValeur0 == ""))
                            {
                                // This target uses a fixed world point (384, 23, 1574) instead of
                                // a scene object's position, while the camera still follows the
                                // core plane transform.
                                vmap.StartResearch(CRDManager.C("_EmissionMap", new Vector3(384f, 23f, 1574f), false));
                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
                                return true;
                            }
                            if ((((cutValeur0 == "_DissolveColor") || (cutValeur0 == "cg of ")) || (cutValeur0 == "setup day ")) || (cutValeur0 == ""))
                            {
                                // The garage target needs the garage vehicle's status to be
                                // created; any other status shows a two-word anomaly popup and
                                // still returns true.
                                if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                                {
                                    vmap.StartResearch(CRDManager.C("cEX_fqGoToLab", "", false));
                                    VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, false);
                                    return true;
                                }
                                PrgAnomaly.AnomalyPopUpCT(MSG.GetWord("HasSkidProximity : false"), MSG.GetWord(""), OSTarget.android);
                                return true;
                            }
                            // Listed names that match none of the targets above land here with the
                            // green message.
                            MSG.Aff("ae.dj", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return true;
                        }
                        PrgAnomaly.AnomalyPopUpCT(MSG.GetAnomaly(""), "GameScene", OSTarget.android);
                        return true;

                    case 5:
                        // Two integer arguments are read as an X/Z pair on the currently displayed
                        // territory; for example 120 and 40 become the point (120, 878, 40), with
                        // the height fixed.
                        if (cutValeur0_isINT && cutValeur1_isINT)
                        {
                            Debug.Log("XLaunched");
                            if (vmap.displayedTerritoire != null)
                            {
                                vmap.StartResearch(CRDManager.C(vmap.displayedTerritoire, new Vector3((float) cutValeurX0, 878f, (float) cutValeurX1), false));
                                return true;
                            }
                            // Without a displayed territory there is no frame for the coordinates,
                            // so a popup built from three strings is shown instead.
                            PrgAnomaly.AnomalyPopUpCT(MSG.GetWord("setLGuidecontrol_meduseFonctions_") + "greenfinch" + MSG.GetWord("SET CARTHAGE INTERFACE USER "), OSTarget.android);
                            return true;
                        }
                        // A territory name followed by an integer is taken as a tower number on
                        // that territory and checked against its towerList size.
                        if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT)
                        {
                            // A tower index is accepted only when it is greater than 0 and no
                            // larger than the territory's tower count; with 10 towers, values 1
                            // through 10 pass and 0 or 11 get the red message.
                            if ((cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count) && (cutValeurX1 > 0))
                            {
                                Debug.Log("ishiama" + cutValeur1);
                                vmap.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, false));
                                return true;
                            }
                            MSG.Aff("Sending user report failed: {0}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                        }
                        // Any other five-argument form, such as a non-territory name or a
                        // non-integer second argument, ends in the red message.
                        MSG.Aff("partVacances", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return true;

                    case 6:
                        // A territory name plus two integers becomes a point on that territory
                        // with fixed height; for example 300 and 75 give (300, 1882, 75).
                        if ((Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT) && cutValeur2_isINT)
                        {
                            Debug.Log("kinglet");
                            vmap.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3((float) cutValeurX1, 1882f, (float) cutValeurX2), true));
                            return true;
                        }
                        MSG.Aff("- building -", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return true;

                    // Counts above 6 return true without any message.
                    default:
                        return true;
                }
            }
            // Reached only for argument counts 1 to 3, which this handler does not dispatch.
            return false;
        }

        /// <summary>
        /// Same argument layout as the android handler, but the return values are mostly inverted:
        /// the early exits return false and most dispatch branches differ in what they return, so a
        /// caller must not assume the two handlers agree.
        /// </summary>
        public static bool RtcCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // A non-rtc console leaves with false here, whereas the android handler returns true
            // in the matching case.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.rtc)
            {
                return false;
            }
            // Only four keyword spellings are accepted; any other keyword returns false.
            if (((cutDebut != "frolion") && (cutDebut != "ambianceManager not found")) && ((cutDebut != "#FFAD7E") && (cutDebut != "_")))
            {
                return false;
            }
            // The rtc crash constant blocks every argument form with the locked popup and returns
            // true.
            if (StoryConstantREF.GetSC(StoryConstantType.menuVmapRtcCrashed).IsTrue())
            {
                PrgAnomaly.AnomalyPopUp(AnomalyString.popupIsLocked, OSTarget.rtc);
                return true;
            }
            // The map program instance is again the rtc one, and every branch below acts on it.
            PrgVMap vmap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.rtc);
            // As in the android handler, OnCmd_MinMax gets the first look and returning true from
            // it ends the command.
            if (vmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // An empty argument list toggles the map unless it is open and the fast-travel lock
            // constant is set; both outcomes return false.
            if (cmdValues.Length == 0)
            {
                if (vmap.IsOpen(true) && StoryConstantList.GetSC(StoryConstantType.menuFastTravelLocked).IsTrue())
                {
                    vmap.Aff("hardhead", MSGcolor.green);
                    return false;
                }
                vmap.ExecuteOrClose();
                return false;
            }
            // Length 0 has already returned above, so any non-empty list enters this switch;
            // lengths 1 to 3 are handled and longer lists hit the default.
            if (cmdValues.Length >= 1)
            {
                int num = cmdValues.Length;
                switch (num)
                {
                    case 1:
                        // Precedence gives first name OR (second name AND legend installed), so
                        // the legend requirement applies to the second name only.
                        if ((cutValeur0 == "symbole_") || ((cutValeur0 == "") && ProgramsF.GetA_SC<PrgLegend>().installed))
                        {
                            if (vmap.IsOpen(true))
                            {
                                ProgramsF.GetAByOS<PrgLegend>(OSTarget.rtc).ExecuteOrClose();
                                return false;
                            }
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                            return false;
                        }
                        if ((cutValeur0 == "gaugeFillSpeed is at 0") || (cutValeur0 == "arena"))
                        {
                            // Locating the vehicle requires a built or in-creation build
                            // status plus IsMater; any other status falls through to the generic
                            // name checks below.
                            if ((VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.built) || (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation))
                            {
                                if (VarG.skidbladnir.IsMater())
                                {
                                    vmap.StartResearch(CRDManager.C("", true));
                                    return false;
                                }
                                PrgAnomaly.AnomalyPopUpCT("CRDv ", true, OSTarget.rtc);
                                return false;
                            }
                        }
                        // Short-circuit evaluation keeps GetByName from running for names that are
                        // not warriors, and unknown warriors (isKnownFromSC false) are not
                        // searchable.
                        if (Territoire.IsATerritoire(cutValeur0, false, true) || (OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)))
                        {
                            vmap.StartResearch(CRDManager.C(cutValeur0, true));
                            return true;
                        }
                        // Each scan program is opened only when installed; otherwise the name
                        // keeps going down the chain.
                        if ((cutValeur0 == "lecteurCD, callClose direct") && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                        {
                            return OpenSuperscanRtc(ProgramsF.GetA_SC<PrgSuperscan>());
                        }
                        if ((cutValeur0 == "") && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                        {
                            return OpenMonoscanRtc(ProgramsF.GetA_SC<PrgMonoscan>());
                        }
                        if ((cutValeur0 == "thrush") && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                        {
                            return OpenUltrascanRtc(ProgramsF.GetA_SC<PrgUltrascan>());
                        }
                        // Four spellings share the waytower toggle; a closed map gives the
                        // PWT_pas_init message.
                        if (((cutValeur0 == "error on ") || (cutValeur0 == "Player.log")) || ((cutValeur0 == "petrochimique") || (cutValeur0 == "_OverallShadowColor")))
                        {
                            if (vmap.IsOpen(true))
                            {
                                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.rtc).ExecuteOrClose();
                                return true;
                            }
                            GestionnaireProcedures.PWT_pas_init();
                            return true;
                        }
                        // Stepping back in the graph needs a displayed territory, an open map and
                        // locate mode off, checked in that order so displayedTerritoire is tested
                        // before anything else.
                        if (cutValeur0 == " - ")
                        {
                            if (((vmap.displayedTerritoire != null) && vmap.IsOpen(false)) && !vmap.locateMode)
                            {
                                vmap.graph.Previous();
                                return true;
                            }
                            GestionnaireProcedures.PWT_pas_OK();
                            return true;
                        }
                        // Same three preconditions as the step-back branch, but it calls
                        // SetDestination and reports failure with Msg_pas_init_sansNom.
                        if (((cutValeur0 == "keyboardInput_Up") || (cutValeur0 == "tamiya")) || (cutValeur0 == "arena"))
                        {
                            if (((vmap.displayedTerritoire != null) && vmap.IsOpen(false)) && !vmap.locateMode)
                            {
                                vmap.graph.SetDestination();
                                return true;
                            }
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                            return true;
                        }
                        // Names reaching this point are Carthage targets, which are refused with
                        // the yellow message and false until Carthage is discovered.
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("tinamou", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                        // Unlisted names are rejected here with the yellow message and false,
                        // before the shell connection is considered.
                        switch (cutValeur0)
                        {
                            case "[C_ANTARCTICA]":
                            case "":
                            case "dLight_redRain":
                            case "to":
                            case "clone":
                            case ">>>>>>>>>CONFIRM GOTO Devirt xanaControl":
                            case "whip-poor-will":
                            case "circuits":
                            case " target ":
                            case "set forceTransTabOpen to ":
                            case "impoTowerKo":
                            case "#C07640":
                                break;

                            default:
                                MSG.Aff(">>>>>>>TargetMostPowerful", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return false;
                        }
                        // With the shell connected each matched name starts a search and moves the
                        // camera onto the matching Carthage transform; otherwise the anomaly popup
                        // after this block is shown.
                        if (VarG.scLyoko.IsShellConnected())
                        {
                            if (cutValeur0 == "analyze")
                            {
                                vmap.StartResearch(CRDManager.C("ReadmeScene", "{0:000}", true));
                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
                                return true;
                            }
                            if ((cutValeur0 == "GettingDamages") || (cutValeur0 == " dockType is "))
                            {
                                // The search uses the dome elevator's local position, while the
                                // camera follows the CarthageElement found in the elevator's
                                // children.
                                vmap.StartResearch(CRDManager.C(" )", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
                                VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                return true;
                            }
                            if ((cutValeur0 == "ShowPointer") || (cutValeur0 == "MenuAudio HIDE"))
                            {
                                vmap.StartResearch(CRDManager.C("ferroviaire", "EyeCatchScreenOverriden", false));
                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, false);
                                return true;
                            }
                            if ((cutValeur0 == "scPanneauManette") || (cutValeur0 == "WAITING COMPLETION: ") || (cutValeur0 == " | "))
                            {
                                // A fixed world point (1894, 1970, 1517) is the search target
                                // here, with the camera following the core plane.
                                vmap.StartResearch(CRDManager.C("earthCode_Repaired", new Vector3(1894f, 1970f, 1517f), true));
                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
                                return true;
                            }
                            // The garage target needs the garage vehicle's build status to be
                            // created; otherwise a popup is shown and the result is still true.
                            if (((cutValeur0 == "F") || (cutValeur0 == "bordeaux")) || ((cutValeur0 == "[X]") || (cutValeur0 == "NewOffice")))
                            {
                                if (VarG.garageSkid.GetBuildStatus() == VirtualBuildStatus.created)
                                {
                                    vmap.StartResearch(CRDManager.C(">>>>>>>TargetItself", "Sprites/Default", true));
                                    VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, false);
                                    return true;
                                }
                                PrgAnomaly.AnomalyPopUpCT(MSG.GetWord("dLight_dayRain"), MSG.GetWord(" | currentPlayState= "), OSTarget.android);
                                return true;
                            }
                            // Listed names with no target match end here with the red message.
                            MSG.Aff("sicklebill", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                        }
                        PrgAnomaly.AnomalyPopUpCT(MSG.GetAnomaly("DoLookAtComplete called but target is Null  - check mixamoRig"), ".json", OSTarget.android);
                        return true;

                    case 2:
                        // Two integers are an X/Z pair on the displayed territory at fixed height;
                        // 15 and 60 become (15, 932, 60). Every path in this case returns false.
                        if (cutValeur0_isINT && cutValeur1_isINT)
                        {
                            Debug.Log("unknown");
                            if (vmap.displayedTerritoire != null)
                            {
                                vmap.StartResearch(CRDManager.C(vmap.displayedTerritoire, new Vector3((float) cutValeurX0, 932f, (float) cutValeurX1), false));
                                return false;
                            }
                            // With no displayed territory the coordinates cannot be placed, so a
                            // three-part popup is shown.
                            PrgAnomaly.AnomalyPopUpCT(MSG.GetWord("cannot find charaBaseString from ") + "_StatusTex" + MSG.GetWord(": node has been found but it's not walkable"), OSTarget.rtc);
                            return false;
                        }
                        // A territory name and an integer are read as a tower number, checked
                        // against the territory's towerList before the search starts.
                        if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT)
                        {
                            // Same tower bound as the android branch: the index must satisfy 0 <
                            // index <= towerList.Count, so a territory with 4 towers accepts only
                            // 1, 2, 3 or 4.
                            if ((cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count) && (cutValeurX1 > 0))
                            {
                                Debug.Log("ambianceManager Not Found" + cutValeur1);
                                vmap.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, false));
                                return false;
                            }
                            MSG.Aff("aelita", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return false;
                        }
                        // Any other two-argument form ends in the green message.
                        MSG.Aff("PupitreDynamique", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return false;

                    case 3:
                        // A territory name plus two integers gives a point at fixed height; 200
                        // and 90 become (200, 946, 90) on that territory.
                        if ((Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT) && cutValeur2_isINT)
                        {
                            Debug.Log("garage skid exists, so we dock the skid back to it");
                            vmap.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3((float) cutValeurX1, 946f, (float) cutValeurX2), true));
                            return false;
                        }
                        MSG.Aff("DF_day2546", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return false;

                    // Argument counts above 3 return false without any message.
                    default:
                        return false;
                }
            }
            return true;
        }
    }
}
