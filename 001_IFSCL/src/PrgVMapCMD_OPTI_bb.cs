/*
 * Routes a console command word to the PrgVMap map program taken from the SC operating system,
 * choosing the action from the command word and from how many words were typed. Two static
 * handlers share one shape. Each accepts only the main OS and blocks on a story constant. It then
 * lets OnCmd_MinMax claim the input and branches on the word count. One argument word is matched
 * in a fixed order against keywords, territory, vehicle and warrior names, installed scanners and
 * Carthage places, while two or three words are read as a position or a territory with a tower
 * number. The two tower scan helpers at the end locate a scanned tower on the map, or fall back to
 * a GestionnaireProcedures call when the scanner is not open.
 */
using UnityEngine;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class PrgVMapCMD : MonoBehaviour
    {
        /// <summary>
        /// Handles one command. The caller passes the split words in cmdValues and the command word
        /// in cutDebut. It also passes the argument words in cutValeur0 to cutValeur2, a flag per
        /// argument saying whether it parsed as an integer, and the parsed value in the matching
        /// cutValeurX field. Each integer value is read here only after its flag has been checked.
        /// Each branch sets the returned boolean, and the caller gets it as is.
        /// </summary>
        public static bool HandleVMapCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Only the main OS handles these commands, so any other OS gets false before the
            // command word is looked at.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.main)
            {
                return false;
            }
            // Only four command words are handled; any other word skips everything and reaches the
            // final return true.
            switch (cutDebut)
            {
                case "openIdle":
                case "remove ":
                case "color":
                case "query_LW_AtLimit":
                    {
                        // When this story constant is on, each of the four commands fails with the
                        // cmdFailed anomaly on the main OS, before the map program is fetched.
                        if (StoryConstantREF.__BB_OBFUSCATOR_38(StoryConstantType.volatilizationAbsortionCode).IsOn())
                        {
                            PrgAnomaly.__BB_OBFUSCATOR_36(AnomalyString.cmdFailed, OSTarget.main);
                            return true;
                        }
                        // The command is accepted on the main OS, but the map instance comes from
                        // the SC OS, and every later branch acts on this one instance.
                        PrgVMap prgAByOS = ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC);
                        // OnCmd_MinMax sees the first argument word and the word count and can
                        // take the command itself. When it reports true, nothing else runs and
                        // true is returned.
                        if (prgAByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }
                        // A word count of one gets its own branch that either answers in green or
                        // toggles the map. It returns before the size switch, which counts only the
                        // argument words after the command word.
                        if (cmdValues.Length == 1)
                        {
                            // The green answer needs the map open, with false passed to IsOpen,
                            // and the specCarthage story constant check to pass. Otherwise
                            // ExecuteOrClose runs and the method returns false.
                            if (prgAByOS.IsOpen(false) && StoryConstantList.__BB_OBFUSCATOR_68(StoryConstantType.specCarthage).__BB_OBFUSCATOR_76())
                            {
                                prgAByOS.Aff("_EmissionColor", MSGcolor.green);
                                return true;
                            }
                            else
                            {
                                prgAByOS.ExecuteOrClose();
                            }
                            return false;
                        }
                        // An empty word array ends here with false, so past this point the array
                        // holds at least two words.
                        if (cmdValues.Length < 1)
                        {
                            return false;
                        }
                        // num counts the argument words after the command word. Only 1, 2 and 3
                        // have cases, and a larger count matches none and falls to the return
                        // false below the switch.
                        int num = cmdValues.Length - 1;
                        switch (num)
                        {
                            // One argument word is tested against keyword groups in a fixed order,
                            // and the first match wins. A word accepted by an earlier test never
                            // reaches a later one, and every path in this case returns true.
                            case 1:
                                {
                                    if (cutValeur0 == " (already in battle!)" || (cutValeur0 == "TowerInterface_Disappear" && ProgramsF.GetA_SC<PrgLegend>().installed))
                                    {
                                        if (prgAByOS.IsOpen(true))
                                        {
                                            ProgramsF.GetAByOS<PrgLegend>(OSTarget.SC).ExecuteOrClose();
                                        }
                                        else
                                        {
                                            GestionnaireProcedures.__BB_OBFUSCATOR_4();
                                        }
                                        return true;
                                    }
                                    // Vehicle keyword. It only applies while the skidbladnir is
                                    // virtualized or created, so in any other status the
                                    // word falls through to the later checks.
                                    if ((cutValeur0 == "s" || cutValeur0 == "ê") && (((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.virtualized || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created))
                                    {
                                        // IsMater chooses between sending the vehicle's CRDManager
                                        // position to the map and raising an SC anomaly. The
                                        // command is consumed either way.
                                        if (VarG.skidbladnir.IsMater())
                                        {
                                            prgAByOS.__BB_OBFUSCATOR_48(CRDManager.C("recoverPeriod", true));
                                        }
                                        else
                                        {
                                            PrgAnomaly.__BB_OBFUSCATOR_16("reims", false, OSTarget.SC);
                                        }
                                        return true;
                                    }
                                    // Territory names, over-vehicle names, and warrior names with
                                    // isKnownFromSC set start a map research at the position
                                    // CRDManager gives for that name. A warrior that is not known
                                    // from SC falls through to the checks below.
                                    if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, true) || OverVehicle.__BB_OBFUSCATOR_28(cutValeur0) || (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC))
                                    {
                                        prgAByOS.StartResearch(CRDManager.__BB_OBFUSCATOR_30(cutValeur0, false));
                                        return true;
                                    }
                                    // Each scanner keyword works only while its scanner program is
                                    // installed on SC. The method returns whatever the helper for
                                    // that scanner returns.
                                    if (cutValeur0 == "notebook" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                                    {
                                        return __BB_OBFUSCATOR_61(ProgramsF.GetA_SC<PrgSuperscan>());
                                    }
                                    if (cutValeur0 == "e" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                                    {
                                        return __BB_OBFUSCATOR_24(ProgramsF.GetA_SC<PrgMonoscan>());
                                    }
                                    if (cutValeur0 == "bridge" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                                    {
                                        // LocateTowerscanOrExplain returns false on both of its
                                        // paths, so this branch reports false to the caller of the
                                        // handler.
                                        return LocateTowerscanOrExplain(ProgramsF.GetA_SC<PrgUltrascan>());
                                    }
                                    if (cutValeur0 == "debarquement" || cutValeur0 == "symbole_navskid" || cutValeur0 == "deactivated" || cutValeur0 == "_Interpolation")
                                    {
                                        if (prgAByOS.IsOpen(true))
                                        {
                                            ProgramsF.GetAByOS<PrgWayTower>(OSTarget.main).ExecuteOrClose();
                                        }
                                        else
                                        {
                                            GestionnaireProcedures.__BB_OBFUSCATOR_28();
                                        }
                                        return true;
                                    }
                                    if (cutValeur0 == "_EmissionColor")
                                    {
                                        // The graph action needs a displayed territory, the map
                                        // open with false passed to IsOpen, and locate mode off.
                                        // If any of the three is missing, a GestionnaireProcedures
                                        // method runs in its place.
                                        if (prgAByOS.displayedTerritoire != null && prgAByOS.IsOpen(false) && !prgAByOS.locateMode)
                                        {
                                            prgAByOS.graph.__BB_OBFUSCATOR_16();
                                        }
                                        else
                                        {
                                            GestionnaireProcedures.__BB_OBFUSCATOR_1();
                                        }
                                        return true;
                                    }
                                    if (cutValeur0 == "couldn't find locScene" || cutValeur0 == "VERY HARD" || cutValeur0 == "keyboardInput_Down")
                                    {
                                        // This is the same three-part guard as the branch above,
                                        // except that true is passed to IsOpen, and it leads to
                                        // different graph and GestionnaireProcedures calls.
                                        if (prgAByOS.displayedTerritoire != null && prgAByOS.IsOpen(true) && !prgAByOS.locateMode)
                                        {
                                            prgAByOS.graph.__BB_OBFUSCATOR_54();
                                        }
                                        else
                                        {
                                            GestionnaireProcedures.__BB_OBFUSCATOR_54();
                                        }
                                        return true;
                                    }
                                    // Any word still unmatched is treated as a Carthage place.
                                    // Until carthageDiscovered is set, every such word gets the
                                    // same white message and true.
                                    if (!VarG.otherData.carthageDiscovered)
                                    {
                                        MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                        return true;
                                    }
                                    // The case labels decide which words are treated as places.
                                    // The chain of comparisons inside then picks the target, and a
                                    // word admitted by the labels but matched by no inner test
                                    // gets the yellow message.
                                    switch (cutValeur0)
                                    {
                                        case "virtuel":
                                        case "storyMode":
                                        case "fight cancelled, taldalor against scyphozoa, alone, scyphozoa is destroyed":
                                        case "RealInteractivePanel - Display ":
                                        case "":
                                        case "connexionLyoko":
                                        case "white":
                                        case "continuer":
                                        case "objectifAlternatif '":
                                        case "[MODULENAME]":
                                        case "_":
                                        case "earthCode_repair":
                                            // Places are shown only when the VarG.scLyoko check
                                            // passes; otherwise a composite anomaly goes to the SC
                                            // OS. Both outcomes return true.
                                            if (VarG.scLyoko.__BB_OBFUSCATOR_72())
                                            {
                                                if (cutValeur0 == "incorrectValue")
                                                {
                                                    // Each inner branch pairs a map call, fed a
                                                    // CRDManager position for one Carthage part, with a
                                                    // VmapCam call that points the RTS camera at that
                                                    // part's transform.
                                                    prgAByOS.__BB_OBFUSCATOR_14(CRDManager.__BB_OBFUSCATOR_0("cannot find locConfig for ", "hawfinch", true));
                                                    // The cast to Component is what gives access to the
                                                    // arena's transform, which the camera then follows.
                                                    VmapCam.instance.rtsCam.Follow(((Component)VarG.carthageParam.arena).transform, false);
                                                }
                                                else if (cutValeur0 == "cinemorphique_KADIC_RAINY_DAY" || cutValeur0 == "Task_LOAD - FlagSprite COMPLETE: ")
                                                {
                                                    // The position comes from the dome lift's local
                                                    // position, but the camera follows the transform of
                                                    // the CarthageElement found among the lift's
                                                    // children.
                                                    prgAByOS.__BB_OBFUSCATOR_14(CRDManager.__BB_OBFUSCATOR_20("onSkidDemater: devirtualize LW that are on replikas or network", ((Component)CarthageAscenseur.ascenseurDome).transform.localPosition, false));
                                                    VmapCam.instance.rtsCam.Follow(((Component)((Component)CarthageAscenseur.ascenseurDome).GetComponentInChildren<CarthageElement>()).gameObject.transform, true);
                                                }
                                                else if (cutValeur0 == "" || cutValeur0 == "resultats")
                                                {
                                                    prgAByOS.__BB_OBFUSCATOR_48(CRDManager.__BB_OBFUSCATOR_0(" SetObjectif: ", "navskidS", true));
                                                    VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(((Component)VarG.carthageParam.domeBridge).transform, true);
                                                }
                                                else if (cutValeur0 == "VolumeFenetres" || cutValeur0 == "cercleAnimGros2" || cutValeur0 == "Sequences/WakeUpSequence")
                                                {
                                                    // This branch uses the fixed coordinates (683, 860,
                                                    // 1044) instead of an object's position, and starts
                                                    // a research rather than making the direct map call
                                                    // of the other branches.
                                                    prgAByOS.StartResearch(CRDManager.__BB_OBFUSCATOR_28("tried to save data on a slot with index == -1", new Vector3(683f, 860f, 1044f), false));
                                                    VmapCam.instance.rtsCam.__BB_OBFUSCATOR_17(VarG.carthageParam.corePlane.transform, true);
                                                }
                                                else if (cutValeur0 == "analysis_fusion_repair" || cutValeur0 == "replika" || cutValeur0 == "alreadyChangingMode" || cutValeur0 == "obj_")
                                                {
                                                    // The garage target is shown only while the
                                                    // garageSkid build status is initiated. Any other
                                                    // status raises a composite anomaly on the main OS.
                                                    if (((VirtualBuild)VarG.garageSkid).__BB_OBFUSCATOR_5() == VirtualBuildStatus.initiated)
                                                    {
                                                        prgAByOS.__BB_OBFUSCATOR_48(CRDManager.C(" | TIME LoadTimeScale before displayed: ", "Confirm Show MiniPopCard", false));
                                                        VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(((Component)VarG.carthageParam.garageSkid).transform, true);
                                                    }
                                                    else
                                                    {
                                                        PrgAnomaly.ExecuteComposite(MSG.GetWord("Transporter Arrival "), MSG.__BB_OBFUSCATOR_43("DisplayFooter"), OSTarget.main);
                                                    }
                                                }
                                                else
                                                {
                                                    MSG.__BB_OBFUSCATOR_59("FXtargetAnm", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                }
                                            }
                                            else
                                            {
                                                PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("virtFondLyokoEarth_anm"), "clone_polymorphe", OSTarget.SC);
                                            }
                                            return true;
                                    }
                                    // A single word that matched nothing above gets a red message,
                                    // and the method still returns true.
                                    MSG.Aff("CRDv ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return true;
                                }
                            // Two argument words are read in one of two ways: as a pair of
                            // integers giving a position on the displayed territory, or as a
                            // territory name followed by a tower number.
                            case 2:
                                {
                                    if (cutValeur0_isINT && cutValeur1_isINT)
                                    {
                                        Debug.Log("TotalDEF_EnemyGuides ");
                                        if (prgAByOS.displayedTerritoire != null)
                                        {
                                            // The two integers become x and z, and y is fixed at
                                            // 1189. For input 12 and 40, the map gets (12, 1189,
                                            // 40) on the territory it currently shows.
                                            prgAByOS.__BB_OBFUSCATOR_48(CRDManager.C(prgAByOS.displayedTerritoire, new Vector3(cutValeurX0, 1189f, cutValeurX1), true));
                                        }
                                        else
                                        {
                                            // With no territory displayed there is nothing to
                                            // place the position on, so an anomaly built from MSG
                                            // words goes to the SC OS instead.
                                            PrgAnomaly.__BB_OBFUSCATOR_7(MSG.__BB_OBFUSCATOR_11("error on ") + "EventSystem" + MSG.__BB_OBFUSCATOR_43("incorrectValue"), OSTarget.SC);
                                        }
                                    }
                                    else if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, true, true) && cutValeur1_isINT)
                                    {
                                        // Tower numbers count from 1. Zero, a negative value, or a
                                        // value above the territory's towerList count gets the
                                        // grey message. With five towers, 1 to 5 pass and 6 is
                                        // refused.
                                        if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                                        {
                                            MSG.Aff("\n*************BUILD REPORT****************", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        }
                                        else
                                        {
                                            Debug.Log("" + cutValeur1);
                                            prgAByOS.__BB_OBFUSCATOR_14(CRDManager.__BB_OBFUSCATOR_7(cutValeur0, cutValeurX1, false));
                                        }
                                    }
                                    else
                                    {
                                        MSG.__BB_OBFUSCATOR_17("manta", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    }
                                    // Case 2 and case 3 leave the switch and reach the return
                                    // false below it, whichever branch they took.
                                    break;
                                }
                            case 3:
                                // Three words are read as a territory name followed by two
                                // integers, and the first word's own integer flag is not checked
                                // here. For 100 and 200, the research targets (100, 1081, 200) on
                                // that territory.
                                if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2_isINT)
                                {
                                    Debug.Log("VirtualCom3D");
                                    prgAByOS.StartResearch(CRDManager.C(Territoire.__BB_OBFUSCATOR_46(cutValeur0), new Vector3(cutValeurX1, 1081f, cutValeurX2), true));
                                }
                                else
                                {
                                    MSG.Aff("_FadeColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                                break;
                        }
                        // Reached after case 2 or case 3, or when there are more than three
                        // argument words and no case matches.
                        return false;
                    }
            }
            // Reached only for command words outside the four cases.
            return true;
        }

        /// <summary>
        /// Runs the same dispatch as HandleVMapCommand, with its own command words, story constant,
        /// keywords and fixed heights. Its returned booleans are set branch by branch and do not
        /// follow the pattern of the first handler.
        /// </summary>
        public static bool HandleVMapCommandAlt(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Here, unlike the first handler, a different OS in use gives true.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.main)
            {
                return true;
            }
            switch (cutDebut)
            {
                case "DESCR":
                case "_trueOrFakeBuildCodeNum":
                case "k":
                case "quetzal":
                    {
                        // When menuAgendaLocked is on, each of the four commands is answered with
                        // the unknownSearchTerm anomaly on the main OS, before the map is fetched.
                        if (StoryConstantREF.__BB_OBFUSCATOR_100(StoryConstantType.menuAgendaLocked).IsOn())
                        {
                            PrgAnomaly.__BB_OBFUSCATOR_36(AnomalyString.unknownSearchTerm, OSTarget.main);
                            return true;
                        }
                        PrgVMap prgAByOS = ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC);
                        // When OnCmd_MinMax takes the input, this handler returns false.
                        if (prgAByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return false;
                        }
                        // An empty word array answers in green only while the map is open, with
                        // true passed to IsOpen, and the carthageVisited check passes. Otherwise
                        // it toggles the map through ExecuteOrClose and returns false.
                        if (cmdValues.Length == 0)
                        {
                            if (prgAByOS.IsOpen(true) && StoryConstantList.__BB_OBFUSCATOR_80(StoryConstantType.carthageVisited).__BB_OBFUSCATOR_59())
                            {
                                prgAByOS.Aff("ChargeGaucheTransApparitionReverse", MSGcolor.green);
                                return true;
                            }
                            else
                            {
                                prgAByOS.ExecuteOrClose();
                            }
                            return false;
                        }
                        // Counts below 1 leave here. The switch below uses the count minus one, so
                        // cases 0, 1 and 2 take one, two and three words, and any other count ends
                        // at return true.
                        if (cmdValues.Length < 1)
                        {
                            return false;
                        }
                        switch (cmdValues.Length - 1)
                        {
                            case 0:
                                {
                                    if (cutValeur0 == "voicem" || (cutValeur0 == "recorder" && ProgramsF.GetA_SC<PrgLegend>().installed))
                                    {
                                        if (prgAByOS.IsOpen(true))
                                        {
                                            ProgramsF.GetAByOS<PrgLegend>(OSTarget.SC).ExecuteOrClose();
                                        }
                                        else
                                        {
                                            GestionnaireProcedures.__BB_OBFUSCATOR_74();
                                        }
                                        return true;
                                    }
                                    // This skidbladnir check accepts materialized or created,
                                    // while the first handler accepts virtualized or created.
                                    if ((cutValeur0 == "ScrollPlan " || cutValeur0 == "garageSkid_bpcCoordinates") && (((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.materialized || ((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.created))
                                    {
                                        // A materialized skidbladnir gets its CRDManager position
                                        // sent to the map; otherwise the noScannerAvailable
                                        // anomaly is raised on the main OS.
                                        if (VarG.skidbladnir.IsMater())
                                        {
                                            prgAByOS.__BB_OBFUSCATOR_64(CRDManager.C("fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)", false));
                                        }
                                        else
                                        {
                                            PrgAnomaly.__BB_OBFUSCATOR_65("noScannerAvailable", false, OSTarget.main);
                                        }
                                        return true;
                                    }
                                    // A matching territory, over-vehicle or SC-known warrior sends
                                    // its CRDManager position to the map, and the method returns
                                    // false.
                                    if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, true) || OverVehicle.__BB_OBFUSCATOR_28(cutValeur0) || (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC))
                                    {
                                        prgAByOS.__BB_OBFUSCATOR_48(CRDManager.__BB_OBFUSCATOR_27(cutValeur0, false));
                                        return false;
                                    }
                                    if (cutValeur0 == "obj_Factory" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                                    {
                                        // Each of the three scanner keywords applies only while
                                        // its scanner is installed on SC, and the helper's result
                                        // becomes the handler's result.
                                        return ave(ProgramsF.GetA_SC<PrgSuperscan>());
                                    }
                                    if (cutValeur0 == "diaryf" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                                    {
                                        return __BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgMonoscan>());
                                    }
                                    if (cutValeur0 == "tlsSidePortrait_" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                                    {
                                        return __BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgUltrascan>());
                                    }
                                    if (cutValeur0 == "skidModulesRepairCompleted" || cutValeur0 == "S3" || cutValeur0 == "" || cutValeur0 == "")
                                    {
                                        if (prgAByOS.IsOpen(false))
                                        {
                                            ProgramsF.GetAByOS<PrgWayTower>(OSTarget.main).ExecuteOrClose();
                                        }
                                        else
                                        {
                                            GestionnaireProcedures.__BB_OBFUSCATOR_41();
                                        }
                                        return false;
                                    }
                                    if (cutValeur0 == "C")
                                    {
                                        if (prgAByOS.displayedTerritoire != null && prgAByOS.IsOpen(true) && !prgAByOS.locateMode)
                                        {
                                            prgAByOS.graph.__BB_OBFUSCATOR_69();
                                        }
                                        else
                                        {
                                            GestionnaireProcedures.__BB_OBFUSCATOR_69();
                                        }
                                        return false;
                                    }
                                    // An empty word has already matched the way tower test above,
                                    // so only the other two words in this test reach this branch,
                                    // which returns true.
                                    if (cutValeur0 == "list RvColors scriptableObject not found" || cutValeur0 == "skidbladnir" || cutValeur0 == "")
                                    {
                                        if (prgAByOS.displayedTerritoire != null && prgAByOS.IsOpen(false) && !prgAByOS.locateMode)
                                        {
                                            prgAByOS.graph.__BB_OBFUSCATOR_127();
                                        }
                                        else
                                        {
                                            GestionnaireProcedures.__BB_OBFUSCATOR_17();
                                        }
                                        return true;
                                    }
                                    // Before Carthage is discovered, every remaining word gets a
                                    // red message and true.
                                    if (!VarG.otherData.carthageDiscovered)
                                    {
                                        MSG.__BB_OBFUSCATOR_59("<color=red>Error loading info</red>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        return true;
                                    }
                                    switch (cutValeur0)
                                    {
                                        case "OnPlayerCostumeChanged":
                                        case "Waiting for skinnedMeshes to be loaded":
                                        case "D":
                                        case "DisableFreezeTime_Complete":
                                        case "":
                                        case "replika":
                                        case "244":
                                        case "{0} x {1} @ {2}Hz":
                                        case "LOC START: ":
                                        case "NORMAL":
                                        case "territoireVmap":
                                            // The VarG.scLyoko check decides between showing a
                                            // place and raising a composite anomaly on SC. Every
                                            // outcome in this group returns false.
                                            if (VarG.scLyoko.__BB_OBFUSCATOR_72())
                                            {
                                                if (cutValeur0 == "previousFollowTarget = ")
                                                {
                                                    prgAByOS.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_0("decryptCase_Init", "fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)", false));
                                                    VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(((Component)VarG.carthageParam.arena).transform, false);
                                                }
                                                else if (cutValeur0 == "\n" || cutValeur0 == "heart")
                                                {
                                                    prgAByOS.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_28("webSearch", ((Component)CarthageAscenseur.ascenseurDome).transform.localPosition, true));
                                                    VmapCam.instance.rtsCam.__BB_OBFUSCATOR_17(((Component)((Component)CarthageAscenseur.ascenseurDome).GetComponentInChildren<CarthageElement>()).gameObject.transform, true);
                                                }
                                                else if (cutValeur0 == "AppearScanner" || cutValeur0 == "Mouse Y")
                                                {
                                                    prgAByOS.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_0("transReduceFrontiere", "territoireVmap", true));
                                                    VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(((Component)VarG.carthageParam.domeBridge).transform, false);
                                                }
                                                else if (cutValeur0 == "over" || cutValeur0 == "Issue RemoveTimeUnits " || cutValeur0 == "GameScene")
                                                {
                                                    // This target uses the fixed coordinates (1626, 712,
                                                    // 1734) and moves the camera to the core plane.
                                                    prgAByOS.__BB_OBFUSCATOR_48(CRDManager.C("relaysResult", new Vector3(1626f, 712f, 1734f), true));
                                                    VmapCam.instance.rtsCam.__BB_OBFUSCATOR_17(VarG.carthageParam.corePlane.transform, false);
                                                }
                                                else if (cutValeur0 == "heart" || cutValeur0 == "indispo" || cutValeur0 == "" || cutValeur0 == "finish")
                                                {
                                                    // In this handler the garage target needs the
                                                    // created status, where the first handler checks for
                                                    // initiated. Any other status raises an anomaly on
                                                    // SC.
                                                    if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                                                    {
                                                        prgAByOS.__BB_OBFUSCATOR_64(CRDManager.C("AUDIO_EN", "Remove Time to sectors", false));
                                                        VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(((Component)VarG.carthageParam.garageSkid).transform, false);
                                                    }
                                                    else
                                                    {
                                                        PrgAnomaly.__BB_OBFUSCATOR_9(MSG.GetWord("_BaseColor"), MSG.__BB_OBFUSCATOR_43("localPosFixed="), OSTarget.SC);
                                                    }
                                                }
                                                else
                                                {
                                                    MSG.__BB_OBFUSCATOR_59("SearchGlyph ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                }
                                            }
                                            else
                                            {
                                                PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_19("silktail"), "<color=green>retour énergie pour ", OSTarget.SC);
                                            }
                                            return false;
                                    }
                                    // A word that matched nothing above gets a red message and
                                    // false.
                                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return false;
                                }
                            case 1:
                                // Two integers become x and z with y fixed at 1089, so 12 and 40
                                // give (12, 1089, 40) on the displayed territory. With no
                                // territory displayed, an anomaly goes to the main OS.
                                if (cutValeur0_isINT && cutValeur1_isINT)
                                {
                                    Debug.Log("Mmater");
                                    if (prgAByOS.displayedTerritoire != null)
                                    {
                                        prgAByOS.__BB_OBFUSCATOR_48(CRDManager.C(prgAByOS.displayedTerritoire, new Vector3(cutValeurX0, 1089f, cutValeurX1), false));
                                    }
                                    else
                                    {
                                        PrgAnomaly.__BB_OBFUSCATOR_7(MSG.GetWord("Chapter configs cannot be found") + "aelita" + MSG.GetWord("virtTotal"), OSTarget.main);
                                    }
                                }
                                else if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, true, false) && cutValeur1_isINT)
                                {
                                    // This is the same tower range check as the first handler: 1
                                    // up to the towerList count passes, and anything else gets the
                                    // orange message.
                                    if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                                    {
                                        MSG.__BB_OBFUSCATOR_17("'", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                    }
                                    else
                                    {
                                        Debug.Log(": " + cutValeur1);
                                        prgAByOS.__BB_OBFUSCATOR_64(CRDManager.C(cutValeur0, cutValeurX1, true));
                                    }
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_17("autosaveCustom", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                }
                                break;
                            case 2:
                                // A territory name followed by two integers gives (x, 1939, z) on
                                // that territory. Any other form gets the green message.
                                if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2_isINT)
                                {
                                    Debug.Log("load");
                                    prgAByOS.__BB_OBFUSCATOR_64(CRDManager.C(Territoire.__BB_OBFUSCATOR_46(cutValeur0), new Vector3(cutValeurX1, 1939f, cutValeurX2), true));
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_59("checkingXInProgress", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                }
                                break;
                        }
                        // Cases 1 and 2, and argument counts that have no case, end here with
                        // true.
                        return true;
                    }
            }
            // Command words outside the four cases give false.
            return false;
        }

        internal static bool LocateTowerscanOrExplain(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(true))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_35();
            }
            return false;
        }
        /// <summary>
        /// Works like LocateTowerscanOrExplain and also always returns false, but when the scanner
        /// is not open it calls GestionnaireProcedures.Msg_pas_init_sansNom instead.
        /// </summary>
        internal static bool LocateTowerscanOrExplainUnnamed(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(true))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
            }
            return false;
        }
    }
}
