/*
 * Two static console command handlers send typed map commands to the virtual map program and to
 * its scan, legend and way tower programs. Each handler needs the current console OS to be lyoko
 * and its leading word to be one of four it accepts, then lets the map's OnCmd_MinMax claim the
 * command before branching on how many values were typed. For a given count, the first value is
 * tested in a fixed order: program toggles, ship and named-entity searches, scan settings, area
 * queries, then Carthage places gated by discovery and shell connection. Searches build a target
 * with CRDManager.C and hand it to StartResearch, and Carthage targets also move the shared
 * VmapCam camera.
 */
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;
using System.Linq;


namespace IFSCL
{
    public partial class PrgVMapCMD : MonoBehaviour
    {
        /// <summary>
        /// Handles the first command family. cutValeurN holds the Nth typed value as text and
        /// cutValeurXN its integer form, which the code reads only after the matching _isINT flag
        /// is true. Every path returns a bool to the caller, and the branches differ in whether
        /// that value is true or false.
        /// </summary>
        public static bool OnCmd_0(string[] cmdValues,
            string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
            bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any OS other than lyoko ends here with true before the command word is looked at, so
            // none of the map logic runs for other consoles.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.lyoko) return true;
            // Only these four command words enter the handler, and the empty word is one of them;
            // any other word goes straight to the final return true.
            if (cutDebut == "keyboardInput_Right" || cutDebut == "endMission" || cutDebut == "" || cutDebut == "es")
            {
                // A story flag can corrupt this command for a while: while it is true, only the
                // anomaly runs and the handler returns at once.
                if (StoryConstantREF.GetByEnum(StoryConstantType._skipRightCorruptionTemporary).isTrue())
                {
                    PrgAnomaly.ExecuteComposite(AnomalyString.skipRightCorrupted, OSTarget.lyoko);
                    return true;
                }
                // The map instance is fetched for the lyoko OS here; OnCmd_1 works on the vLyoko
                // instance instead.
                PrgVMap prgVMap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.lyoko);
                // The map gets first refusal through OnCmd_MinMax, given the first value and the
                // value count; when it reports true, nothing else in the handler runs.
                if (prgVMap.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                // ===================== 0 PARAM =========================================
                if (cmdValues.Length == 0)
                {
                    // With no values the map is toggled through ExecuteOrClose, unless it is open
                    // and the right-side debug constant is set; in that case only a purple message
                    // prints on the map.
                    if (prgVMap.IsOpen(false) && StoryConstantList.GetByEnum(StoryConstantType._debugVMapRight).isTrue())
                    {
                        prgVMap.Aff("GetSelectedItem not implemented for ", MSGcolor.purple);
                    }
                    else prgVMap.ExecuteOrClose();
                    return true;
                }
                // ===================== >=3 PARAM =========================================
                if (cmdValues.Length >= 3)
                {
                    switch (cmdValues.Length)
                    {

                        // .................... 3 PARAM ...............................
                        case 3:
                            // The parentheses make the Legend install check guard only
                            // "_Contrast", so the first word toggles the legend even when it is
                            // not installed. If the map is open the legend program is toggled
                            // directly; otherwise a procedure opens it.
                            if (cutValeur0 == "carthageSensorsBigger" || (cutValeur0 == "_Contrast" && ProgramsF.GetA_SC<PrgLegend>().installed))
                            {
                                if (prgVMap.IsOpen(true)) ProgramsF.GetAByOS<PrgLegend>(OSTarget.lyoko).ExecuteOrClose();
                                else GestionnaireProcedures.OpenSPFLegend();
                                return true;
                            }

                            if (cutValeur0 == "w" || cutValeur0 == "replika isn't morphed, fallback to immediate destruction")
                            {
                                // The ship search is considered only when the ship is finished or
                                // being created. In any other status the name falls through to
                                // the checks below.
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.finishedMater || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                                {
                                    // When the ship is materialized, a search starts on a fixed
                                    // CRD target; otherwise an anomaly fires. Either way false is
                                    // returned and later names are not checked.
                                    if (VarG.skidbladnir.IsMater()) prgVMap.StartResearch(CRDManager.C("_", false));
                                    else PrgAnomaly.ExecuteCompositeWithParam("folder", true, OSTarget.vLyoko);
                                    return false;
                                }
                            }

                            // Because && binds tighter than ||, only warrior names need
                            // isKnownFromSC; territory and over-vehicle names start a search with
                            // no further check. The order of tests matters: a name accepted here
                            // never reaches the Carthage switch further down.
                            if (Territoire.IsATerritoire(cutValeur0, true, true) || OverVehicle.IsOverV(cutValeur0) || LyokoGuerrier.isALyokoGuerrier(cutValeur0) && LyokoGuerrier.GetGuerrierByName(cutValeur0).isKnownFromSC)
                            {
                                prgVMap.StartResearch(CRDManager.C(cutValeur0, true));
                                return false;
                            };

                            // Each scan word opens its scan program's settings only when that
                            // program is installed. If it is not installed, the word falls through
                            // to the later checks.
                            if (cutValeur0 == "exe" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            {
                                return cfg_superScan(ProgramsF.GetA_SC<PrgSuperscan>());
                            }
                            if (cutValeur0 == "_RECYCLABLE" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            {
                                return cfg_monoScan(ProgramsF.GetA_SC<PrgMonoscan>());
                            }
                            if (cutValeur0 == "RecastGraphFactory_Replika" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            {
                                return cfg_uniScan(ProgramsF.GetA_SC<PrgUltrascan>());
                            }

                            // These words toggle the way tower program while the map is open;
                            // otherwise a procedure opens it.
                            if (cutValeur0 == "grenoble" || cutValeur0 == "AmbianceManager" || cutValeur0 == "core" || cutValeur0 == "meduse")
                            {
                                if (prgVMap.IsOpen(false)) ProgramsF.GetAByOS<PrgWayTower>(OSTarget.lyoko).ExecuteOrClose();
                                else GestionnaireProcedures.OpenSPFWayTower();
                                return true;
                            }
                            if (cutValeur0 == "P")
                            {
                                // The area query needs a displayed territory, an open map and
                                // locate mode off, all at once. If any of the three fails, the
                                // code falls back to GetVMapOpen.
                                if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(false) && !prgVMap.locateMode) prgVMap.graph.QueryArea();
                                else GestionnaireProcedures.GetVMapOpen();
                                return false;
                            }
                            if ((cutValeur0 == " updateSfxAtmosphere " || cutValeur0 == "\n" || cutValeur0 == "tmonoscan"))
                            {
                                // Under the same three conditions as the area query, this starts
                                // the endless scan mode, and returns true where the query returns
                                // false.
                                if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(false) && !prgVMap.locateMode) prgVMap.graph.ScanMode_Infini();
                                else GestionnaireProcedures.GetVMapOpen();
                                return true;
                            }
                            // Everything below is for Carthage. Until Carthage is discovered, such
                            // words print a red message and return false, while the words handled
                            // above are not affected by this gate.
                            if (!VarG.otherData.carthageDiscovered) { MSG.Aff("CarreauComplete", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false; }

                            // 3 Params
                            switch (cutValeur0)
                            {
                                // The listed words share one body. The exact target is picked
                                // inside by comparing cutValeur0 again, and a word that matches no
                                // inner test gets the red message in the final else.
                                case "MenuScene":
                                case "auto":
                                case "$":
                                case "adnRedAnim":
                                case "hamerkop":
                                case "\n":
                                case " is already nested inside ":
                                case "ELEVATOR PASSWORD BOX BUTTON":
                                case "yumi":
                                case "IsPassenger - let's kill conductor objective":
                                case "taldalor":
                                case "indispo":
                                    // Carthage searches need a connected shell. Without one, an
                                    // anomaly with a fixed parameter is shown instead, and the
                                    // case still returns false.
                                    if (VarG.scLyoko.IsShellConnected())
                                    {
                                        if (cutValeur0 == "annexeCarteClose")
                                        {
                                            // Each inner branch pairs a StartResearch on a fixed
                                            // CRD target with a camera action: Transform for some
                                            // Carthage objects, and Follow for others.
                                            prgVMap.StartResearch(CRDManager.C("CarreauVoid", ")", true));
                                            VmapCam.instance.rtsCam.Transform(VarG.carthageParam.arena.transform, true);
                                        }
                                        else if (cutValeur0 == "es" || cutValeur0 == "blue")
                                        {
                                            // The elevator target takes the dome elevator's local
                                            // position at the moment of the command, and the
                                            // camera follows the CarthageElement found under that
                                            // elevator.
                                            prgVMap.StartResearch(CRDManager.C("overflow", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
                                            VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                        }
                                        else if (cutValeur0 == "no path to draw: target not found" || cutValeur0 == "keyboardInput_Up")
                                        {
                                            prgVMap.StartResearch(CRDManager.C("no hub found at all", "clothesPyjamasDESCR", true));
                                            VmapCam.instance.rtsCam.Transform(VarG.carthageParam.domeBridge.transform, true);
                                        }
                                        else if (cutValeur0 == "locID_" || cutValeur0 == "_TintColor" || cutValeur0 == "cannot find valueCineExchange of ID ")
                                        {
                                            // Unlike the elevator branch, this target gets a fixed
                                            // vector as its position, while the camera follows the
                                            // core plane object.
                                            prgVMap.StartResearch(CRDManager.C("aelita", new Vector3(598, 826, 1004), true));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
                                        }
                                        else if (cutValeur0 == "FinishMater EMPTY, not override"
                                            || cutValeur0 == "SetUpperTabType (step2) "
                                            || cutValeur0 == "towerTargetSave "
                                            || cutValeur0 == " not active in hierarchy")
                                        {
                                            // The garage can only be searched while the garage
                                            // ship is in creation. For any other status, an
                                            // anomaly built from message lookups is shown.
                                            VirtualBuildStatus status = VarG.garageSkid.GetStatus();
                                            if (status == VirtualBuildStatus.inCreation)
                                            {
                                                prgVMap.StartResearch(CRDManager.C("order ", "", false));
                                                VmapCam.instance.rtsCam.Transform(VarG.carthageParam.garageSkid.transform, true);
                                            }
                                            else PrgAnomaly.ExecuteCompositeWithParam(MSG.GetWord(""), MSG.GetAnomaly("  thisCGindex:"), OSTarget.vLyoko);
                                        }
                                        else
                                        {
                                            // A word that reaches this case but matches none of
                                            // the inner branches ends here with a red message.
                                            MSG.Aff("fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        }
                                    }
                                    else PrgAnomaly.ExecuteCompositeWithParam(MSG.GetWord("selectionAutoForEBQ"), "obj_bridgeFactory_from_city", OSTarget.vLyoko);
                                    return false;

                                default:
                                    // An unlisted word, once Carthage is discovered, prints this
                                    // message and returns true, unlike the listed words, which
                                    // return false.
                                    MSG.Aff("<color=orange>RAZ_STEP_3</color>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return true;
                            }


                        // .................... 4 PARAM ...............................
                        case 4:
                            // Two leading integers are read as a position on the displayed
                            // territory, with the height fixed: "120 -40" gives (120, 780, -40).
                            // With no territory displayed, an anomaly is shown instead.
                            if (cutValeur0_isINT && cutValeur1_isINT) // PHASE only
                            {
                                Debug.Log(">>>>>>>>>STAY ON LYOKO");
                                if (prgVMap.displayedTerritoire != null) prgVMap.StartResearch(CRDManager.C(prgVMap.displayedTerritoire, new Vector3(cutValeurX0, 780, cutValeurX1), false));
                                else PrgAnomaly.ExecuteCompositeWithParam(MSG.GetWord("should be able to call spawn without seaVehicle assigned manually") + "VarG.skidbladnir.LGRef" + " is NULL" + MSG.GetWord("tsuperscan"), OSTarget.vLyoko);
                            }


                            else if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT) // TOWER ONLY
                            {
                                // A territory name followed by an integer is a tower number,
                                // accepted from 1 through towerList.Count. With 4 towers, 4 starts
                                // the search, while 5 or 0 prints the yellow message.
                                if (cutValeurX1 > Territoire.GetAllData(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                                {
                                    MSG.Aff("EXIT_HIERARCHY from LINK ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                                else
                                {
                                    Debug.Log("retourGENERAL_energieNeeder" + cutValeur1);
                                    prgVMap.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
                                }
                            }


                            else MSG.Aff("dLight_dayRain", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            // After any branch of the 4-value case, control reaches the return
                            // true after the switch.
                            break;


                        // .................... 5 PARAM ...............................
                        case 5:
                            // Five values mean a territory name and two integers, with the height
                            // fixed at 1200: "name 300 500" searches (300, 1200, 500) on that
                            // territory's data.
                            if (Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2_isINT)
                            {
                                Debug.Log("paragraphs found ");
                                prgVMap.StartResearch(CRDManager.C(Territoire.GetAllData(cutValeur0), new Vector3(cutValeurX1, 1200, cutValeurX2), false));
                            }
                            else MSG.Aff("<", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            break;
                    }
                    // The 4 and 5 cases, and any count above 5, return true here whatever branch
                    // ran.
                    return true;
                }
                // Reached only with one or two values.
                return false;
            }
            // Reached when the command word is not one of the four accepted above.
            return true;
        }

        /// <summary>
        /// Handles the second command family with the same parameters as OnCmd_0, but on the vLyoko
        /// map instance. One value toggles the map, and counts 6, 7 and 8 play the parts that 3, 4
        /// and 5 play in OnCmd_0.
        /// </summary>
        public static bool OnCmd_1(string[] cmdValues,
            string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
            bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // As in OnCmd_0, only the lyoko console is handled here, and any other OS returns
            // true.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.lyoko) return true;
            if (cutDebut == "While trying to get chapterScene " || cutDebut == "cannotStartSessionWarning" || cutDebut == "TextFiles/article8_en" || cutDebut == "(-)")
            {
                // While the left-side corruption flag is set, an anomaly aimed at vLyoko runs and
                // the handler returns false.
                if (StoryConstantREF.GetByEnum(StoryConstantType._skipLeftCorruptionTemporary).isTrue())
                {
                    PrgAnomaly.ExecuteComposite(AnomalyString.skipLeftCorrupted, OSTarget.vLyoko);
                    return false;
                }
                PrgVMap prgVMap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.vLyoko);
                if (prgVMap.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                // ===================== 1 PARAM =========================================
                if (cmdValues.Length == 1)
                {
                    // With one value the map is toggled, unless it is open and the left-side debug
                    // constant is set; then only a green message prints and true is returned,
                    // whereas the toggle path returns false.
                    if (prgVMap.IsOpen(true) && StoryConstantList.GetByEnum(StoryConstantType._debugVMapLeft).isTrue())
                    {
                        prgVMap.Aff("_Color", MSGcolor.green);
                        return true;
                    }
                    else prgVMap.ExecuteOrClose();
                    return false;
                }
                // ===================== >=0 PARAM =========================================
                if (cmdValues.Length >= 0)
                {
                    switch (cmdValues.Length)
                    {

                        // .................... 6 PARAM ...............................
                        case 6:
                            // Because && binds tighter than ||, the Legend install check guards
                            // only the second word, and "DeviceModel" toggles the legend
                            // regardless.
                            if (cutValeur0 == "DeviceModel" || cutValeur0 == "laptopOpenClose_Interact" && ProgramsF.GetA_SC<PrgLegend>().installed)
                            {
                                if (prgVMap.IsOpen(false)) ProgramsF.GetAByOS<PrgLegend>(OSTarget.lyoko).ExecuteOrClose();
                                else GestionnaireProcedures.OpenSPFLegend();
                                return true;
                            }

                            if (cutValeur0 == "waterthrush" || cutValeur0 == "OnBehaviourPlay EVALUATE (currentStatic = ")
                            {
                                // This path accepts finishedMater or inCreation, like OnCmd_0.
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.finishedMater || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                                {
                                    // As in OnCmd_0, a materialized ship starts a fixed search,
                                    // and otherwise an anomaly is shown on vLyoko; both return
                                    // false.
                                    if (VarG.skidbladnir.IsMater()) prgVMap.StartResearch(CRDManager.C("Ż", false));
                                    else PrgAnomaly.ExecuteCompositeWithParam("p", true, OSTarget.vLyoko);
                                    return false;
                                }
                            }

                            // The same precedence applies here: only warrior names need
                            // isKnownFromSC. Here the CRD target is built with false and the
                            // branch returns true, where OnCmd_0 passes true and returns false.
                            if (Territoire.IsATerritoire(cutValeur0, false, false) || OverVehicle.IsOverV(cutValeur0) || LyokoGuerrier.isALyokoGuerrier(cutValeur0) && LyokoGuerrier.GetGuerrierByName(cutValeur0).isKnownFromSC)
                            {
                                prgVMap.StartResearch(CRDManager.C(cutValeur0, false));
                                return true;
                            }

                            // The scan words open the settings of their installed scan program, as
                            // in OnCmd_0, and otherwise fall through.
                            if (cutValeur0 == "aelita" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            {
                                return cfg_superScan(ProgramsF.GetA_SC<PrgSuperscan>());
                            }
                            if (cutValeur0 == "ConfirmAttack not implemented for " && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            {
                                return cfg_monoScan(ProgramsF.GetA_SC<PrgMonoscan>());
                            }
                            if (cutValeur0 == "Sprites/Default" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            {
                                return cfg_uniScan(ProgramsF.GetA_SC<PrgUltrascan>());
                            }

                            if (cutValeur0 == "william" || cutValeur0 == "userReportDescriptionWarning" || cutValeur0 == "failedOperation" || cutValeur0 == "DiaryFolder_DB")
                            {
                                // While the map is open, the way tower program is toggled
                                // directly; otherwise a procedure opens it.
                                if (prgVMap.IsOpen(true)) ProgramsF.GetAByOS<PrgWayTower>(OSTarget.lyoko).ExecuteOrClose();
                                else GestionnaireProcedures.OpenSPFWayTower();
                                return true;
                            }
                            if (cutValeur0 == " from collider ")
                            {
                                // This query is QueryAreaAllNeedersFromUI, and its fallback is
                                // GetVMap rather than GetVMapOpen.
                                if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(true) && !prgVMap.locateMode) prgVMap.graph.QueryAreaAllNeedersFromUI();
                                else GestionnaireProcedures.GetVMap();
                                return false;
                            }
                            if ((cutValeur0 == "4" || cutValeur0 == "_trueOrFakeBuildCode" || cutValeur0 == "fps"))
                            {
                                // Under the same three conditions as the query, this stops the
                                // endless scan mode that OnCmd_0 can start.
                                if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(true) && !prgVMap.locateMode) prgVMap.graph.ScanMode_Infini_Stop();
                                else GestionnaireProcedures.GetVMapOpen();
                                return false;
                            }
                            // Without Carthage discovered, the words below print a grey message
                            // and return false.
                            if (!VarG.otherData.carthageDiscovered) { MSG.Aff("|", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return false; }
                            switch (cutValeur0)
                            {
                                case "hummingbird":
                                case "crdbipolar":
                                case "navskidY":
                                case "boss chosen: ":
                                case "_ColorNew":
                                case "":
                                case "exception_matrix":
                                case "SET TRANSITION NONE":
                                case "mountain":
                                case "ƶ":
                                case "GetAddRandomTotalSleep = ":
                                case "deactivated":
                                    // Carthage searches need a connected shell; otherwise an
                                    // anomaly is shown on lyoko, and either way the case returns
                                    // true.
                                    if (VarG.scLyoko.IsShellConnected())
                                    {
                                        if (cutValeur0 == "indispoVersion")
                                        {
                                            prgVMap.StartResearch(CRDManager.C("</color>\n", "cap", false));
                                            VmapCam.instance.rtsCam.Transform(VarG.carthageParam.arena.transform, false);
                                        }
                                        else if (cutValeur0 == "style" || cutValeur0 == "clone")
                                        {
                                            prgVMap.StartResearch(CRDManager.C("combo", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                            VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                        }

                                        else if (cutValeur0 == "mixamorig:Hips" || cutValeur0 == "false")
                                        {
                                            prgVMap.StartResearch(CRDManager.C("⌠", "codeblockSelection", true));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
                                        }
                                        else if (cutValeur0 == "lyokoguerriers" || cutValeur0 == "\n" || cutValeur0 == "")
                                        {
                                            prgVMap.StartResearch(CRDManager.C("_TextureColor", new Vector3(57, 1645, 939), true));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
                                        }

                                        else if (cutValeur0 == "<color=#7C89A1>" || cutValeur0 == "mastercode" || cutValeur0 == ")" || cutValeur0 == "pupitreSC should already have an instance")
                                        {
                                            VirtualBuildStatus status = VarG.garageSkid.GetStatus();
                                            // Here the garage ship must have status
                                            // alreadyFinishedMater, whereas OnCmd_0 asks for
                                            // inCreation; any other status shows an anomaly.
                                            if (status == VirtualBuildStatus.alreadyFinishedMater)
                                            {
                                                prgVMap.StartResearch(CRDManager.C("GameScene", "MenuScene", true));
                                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, true);
                                            }
                                            else PrgAnomaly.ExecuteComposite(MSG.GetWord("orange_1"), MSG.GetAnomaly("tried to create window without usable OS TARGET"), OSTarget.lyoko);
                                        }

                                        else
                                        {
                                            // A listed word that matches no inner branch ends with
                                            // this blue message.
                                            MSG.Aff("OnBootUpSequence coupée en cours de route", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        }
                                    }
                                    else PrgAnomaly.ExecuteCompositeWithParam(MSG.GetAnomaly("lessThanOneDay"), "PRE_LOAD - List StoryConstantList", OSTarget.lyoko);
                                    return true;

                                default:
                                    // An unlisted word, once Carthage is discovered, prints this
                                    // yellow message and returns true.
                                    MSG.Aff("cannot continue route to tower - it is not accessible anymore, back to origin", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return true;
                            }
                        // .................... 7 PARAM ...............................
                        case 7:
                            // Two leading integers give a position on the displayed territory at a
                            // fixed height of 48: "10 20" gives (10, 48, 20).
                            if (cutValeur0_isINT && cutValeur1_isINT) // PHASE only
                            {
                                Debug.Log("clone_polymorphe");
                                if (prgVMap.displayedTerritoire != null) prgVMap.StartResearch(CRDManager.C(prgVMap.displayedTerritoire, new Vector3(cutValeurX0, 48, cutValeurX1), true));
                                else PrgAnomaly.ExecuteCompositeWithParam(MSG.GetWord("isLocating = ") + "EndOpening " + MSG.GetWord(""), OSTarget.vLyoko);
                            }
                            else if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT) // TOWER ONLY
                            {
                                // The accepted tower range here is 1 through towerList.Count. With
                                // 3 towers 1, 2 and 3 pass, and 0 gets the message.
                                if (cutValeurX1 > Territoire.GetAllData(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                                    MSG.Aff("miniWindow ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                else
                                {
                                    Debug.Log("8" + cutValeur1);
                                    prgVMap.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
                                }
                            }
                            else MSG.Aff("</color>\n<size=85%>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            // After the 7-value case, control reaches return false below the
                            // switch.
                            break;


                        // .................... 8 PARAM ...............................
                        case 8:
                            // Eight values take a territory name and two integers at a fixed
                            // height of 987: "name 5 9" searches (5, 987, 9) on that territory's
                            // data.
                            if (Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2_isINT)
                            {
                                Debug.Log("ChangeLevelEnd ");
                                prgVMap.StartResearch(CRDManager.C(Territoire.GetAllData(cutValeur0), new Vector3(cutValeurX1, 987, cutValeurX2), true));
                            }
                            else
                            {
                                MSG.Aff("shortcut4", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            break;
                    }
                    // The 7 and 8 cases, and every count with no matching case, return false here.
                    return false;
                }
                return true;
            }
            // A command word outside the four accepted ones returns false here, whereas OnCmd_0
            // returns true in that case.
            return false;
        }
    }
}
