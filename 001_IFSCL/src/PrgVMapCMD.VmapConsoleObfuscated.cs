/*
 * Two static handlers run a map console command. Each takes the split words in cmdValues plus
 * pre-parsed pieces: cutValeur0..2, the isINT flags and the integer values cutValeurX0..3. Each
 * handler first checks that the OS in use is OSTarget.king, that cutDebut is one of four accepted
 * words and that a story constant does not mark the command as fake. It then fetches the PrgVMap
 * for OSTarget.me and lets OnCmd_MinMax take the command first. The rest branches on
 * cmdValues.Length: the first handler acts on lengths 1, 3, 4 and 5, the second on 0, 1, 2 and 3,
 * and their early guards return opposite values. Three small helpers either show a tower scanner's
 * result on the map or start a procedure.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static IFSCL.VirtualWorld.VirtualBuild;

namespace IFSCL
{
    /// <summary>
    /// Commande vMAP s'applique que sur le vmap
    /// </summary>
    public partial class PrgVMapCMD : MonoBehaviour
    {
        /// <summary>
        /// Handles the command when cmdValues holds 1, 3, 4 or 5 words. Every early rejection
        /// (wrong OS, unknown cutDebut, fake command, or a command taken by OnCmd_MinMax) returns
        /// true. Most handled paths return false, but some branches below return true after acting,
        /// so the result does not on its own tell success from rejection.
        /// </summary>
        public static bool __BB_OBFUSCATOR_15(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // The OS check comes before everything else, so on any OS other than king no message,
            // anomaly or map change is produced.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.king)//si n'est pas sur le vmap
            {
                return true;
            }
            // cutDebut must equal one of exactly four literals; any other value, including an
            // empty string, leaves at once with true.
            if (cutDebut != "camShakeElevator" && cutDebut != "-" && cutDebut != "clothesSports" && cutDebut != " ")
            {
                return true;
            }
            // When this story constant's check reports true, the command is answered with an
            // anomaly on king instead of running, and no PrgVMap work is done.
            if (StoryConstantREF.GetByEnum(StoryConstantType.fake_vmapCMD).__BB_OBFUSCATOR_18())
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.right, OSTarget.king);
                return true;
            }

            // This PrgVMap instance, looked up for OSTarget.me, is the one every later step opens,
            // closes, targets or queries.
            PrgVMap vmapProg = ProgramsF.GetAByOS<PrgVMap>(OSTarget.me);
            // OnCmd_MinMax sees the first argument and the word count before any other parsing; if
            // it reports the command as handled, nothing below runs.
            if (vmapProg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }

            //cmd sans value
            if (cmdValues.Length == 1)
            {
                // With no arguments the command toggles the map, except when the map is already
                // open and the vMapCmdCantClose story constant blocks closing; then a red message
                // is shown and the map stays open.
                if (vmapProg.IsOpen(false) && StoryConstantList.GetREF(StoryConstantType.vMapCmdCantClose).__BB_OBFUSCATOR_76())
                {
                    vmapProg.Aff("_content", MSGcolor.red);
                    return false;
                }
                else
                {
                    vmapProg.ExecuteOrClose();
                    return false;
                }
            }

            //vmap
            if (cmdValues.Length >= 2)
            {
                // Only lengths 3, 4 and 5 have cases; a length of 2 or above 5 matches none and
                // falls through to the final return false.
                switch (cmdValues.Length)
                {
                    // Three words: cutValeur0 is matched against fixed names in order, so the
                    // first matching test decides and returns. Its later tests are only reached
                    // when the earlier ones fail.
                    case 3:
                        // The || binds the first literal alone, so that literal is accepted
                        // whether or not PrgLegend is installed; the second literal also needs
                        // PrgLegend installed.
                        if (cutValeur0 == "aelitaPapers_sp"
                            || (cutValeur0 == "CT2D_" && ProgramsF.GetA_SC<PrgLegend>().installed))
                        {
                            // PrgLegend is toggled only while the map is open; otherwise a
                            // procedure is started instead.
                            if (vmapProg.IsOpen(true))
                            {
                                ProgramsF.GetAByOS<PrgLegend>(OSTarget.me).ExecuteOrClose();
                            }
                            else
                            {
                                GestionnaireProcedures.__BB_OBFUSCATOR_58();
                            }
                            return false;
                        }


                        // Both conditions, the VirtualBuildStatus check and IsMater, are read from
                        // VarG.skidbladnir at the time of the command, not cached.
                        if (cutValeur0 == "\n" || cutValeur0 == "")
                        {
                            // Focusing the Skidbladnir is only decided here while it is created
                            // or being created. It is focused if materialised, otherwise an
                            // anomaly is shown. In any other status the name falls through to the
                            // generic checks below.
                            if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.inCreation
                                || VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.created)
                            {
                                if (VarG.skidbladnir.IsMater())
                                {
                                    vmapProg.__BB_OBFUSCATOR_48(CRDManager.__BB_OBFUSCATOR_30("sbCharge_devirt", true));
                                }
                                else
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_42("stop", true, OSTarget.me); ;
                                }
                                return true; ;
                            }
                        }
                        if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, false) || OverVehicle.IsOverV(cutValeur0)
                            || ((LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)))
                        {
                            // The target coordinates are built from the name itself and handed to
                            // the map; the command then returns false.
                            vmapProg.__BB_OBFUSCATOR_48(CRDManager.C(cutValeur0, false)); ;
                            return false;
                        }
                        // Each scanner branch needs its program installed; the result of the
                        // helper it calls is returned as is.
                        if (cutValeur0 == "\n"
                            && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                        {
                            return PrgVMapCMD.__BB_OBFUSCATOR_56(ProgramsF.GetA_SC<PrgSuperscan>());
                        }
                        if (cutValeur0 == "hasn't activatedTower (didn't had time to tryTowerAttack because timeSpeeded up ? OR is sending energy to one)"
                            && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                        {
                            return PrgVMapCMD.__BB_OBFUSCATOR_72(ProgramsF.GetA_SC<PrgMonoscan>());
                        }
                        if (cutValeur0 == "checkpoint xana attack disabled"
                            && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                        {
                            return PrgVMapCMD.__BB_OBFUSCATOR_7(ProgramsF.GetA_SC<PrgUltrascan>());
                        }
                        //vmap affiche waytower
                        if (cutValeur0 == "undefined" || cutValeur0 == "condor" || cutValeur0 == "ch_" || cutValeur0 == "replikacarthage")
                        {
                            // The WayTower program is toggled only when the map is open; otherwise
                            // a procedure runs.
                            if (vmapProg.IsOpen(false))
                            {
                                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.me).ExecuteOrClose();
                            }
                            else
                            {
                                GestionnaireProcedures.__BB_OBFUSCATOR_15();
                            }
                            return false;
                        }


                        if (cutValeur0 == "")
                        {

                            // The graph call needs all three: a displayed territory, an open map
                            // and locateMode off. && stops at the first failing test, so
                            // displayedTerritoire is checked for null first.
                            if (vmapProg.displayedTerritoire != null && vmapProg.IsOpen(false) && !vmapProg.locateMode)
                            {
                                vmapProg.graph.__BB_OBFUSCATOR_37();
                            }
                            else
                            {
                                GestionnaireProcedures.__BB_OBFUSCATOR_9();
                            }

                            return true;
                        }

                        // Same three-part test as the branch above, but it calls a different graph
                        // method and a different fallback procedure.
                        if (cutValeur0 == "---" || cutValeur0 == "taldalor" || cutValeur0 == "notebook")
                        {
                            if (vmapProg.displayedTerritoire != null && vmapProg.IsOpen(false) && !vmapProg.locateMode)
                            {
                                vmapProg.graph.__BB_OBFUSCATOR_28();
                            }
                            else
                            {
                                GestionnaireProcedures.__BB_OBFUSCATOR_69();
                            }

                            return true;
                        }
                        //si pas discoveredCarthage alors on ne va pas plus loins
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        }
                        // The case labels only admit a name into the Carthage block; the if/else
                        // chain inside then picks the location by comparing cutValeur0 again. A
                        // label with no matching test reaches the yellow message at the end of the
                        // chain.
                        switch (cutValeur0)
                        {
                            case "Player":
                            case "D":
                            case "mcode":
                            case "":
                            case "ConfirmAttack not implemented for ":
                            case "_MainColor":
                            case "_EdgeColor":
                            case "no":
                            case "[X]":
                            case "manta":
                            case "The data must be evenly divisible by 4.":
                                // All Carthage targets need the scLyoko shell to be connected;
                                // otherwise an anomaly is shown on OSTarget.me. Either way this
                                // case returns true.
                                if (VarG.scLyoko.IsShellConnected())
                                {
                                    if (cutValeur0 == "trans_tableauJaugeAnimReverse")
                                    {
                                        vmapProg.__BB_OBFUSCATOR_14(CRDManager.__BB_OBFUSCATOR_0("", "sequence", true));
                                        // The map target is set first and the camera is then
                                        // pointed at the matching scene object, so the view and
                                        // the target agree.
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, false);
                                    }
                                    else if (cutValeur0 == "fermetureIndispo" || cutValeur0 == "callLevel..")
                                    {
                                        // The lift's localPosition is passed, which is its
                                        // position relative to its parent, not its world position.
                                        vmapProg.__BB_OBFUSCATOR_48(CRDManager.C("SatTransitionFrance", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                        // The camera follows the GameObject of the CarthageElement
                                        // found under the lift dome, not the dome transform
                                        // itself.
                                        VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
                                    }
                                    else if (cutValeur0 == "" || cutValeur0 == "GENERATE NEW TIME MARKER xanaIsAttacking")
                                    {
                                        vmapProg.__BB_OBFUSCATOR_48(CRDManager.__BB_OBFUSCATOR_0("nantes", "SetInstalling: true", false));
                                        VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(VarG.carthageParam.domeBridge.transform, false);
                                    }
                                    else if (cutValeur0 == "" || cutValeur0 == "alerts&vmapcmdon " || cutValeur0 == " called before it got fully spawned")
                                    {
                                        // This location uses a fixed point, Vector3(1218, 1833,
                                        // 448), instead of a scene object's position; the camera
                                        // follows corePlane.
                                        vmapProg.__BB_OBFUSCATOR_48(CRDManager.__BB_OBFUSCATOR_15("[X]", new Vector3(1218, 1833, 448), true));
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
                                    }
                                    else if (cutValeur0 == "_ColorNewFresnel" || cutValeur0 == "correct clock if too late to hackAdProtect" || cutValeur0 == "\n" || cutValeur0 == "*******************************************\n")
                                    {
                                        // The garage is only targeted when garageSkid's status is
                                        // devirtualisated; in any other status an anomaly with two
                                        // looked-up words is shown on king.
                                        if (VarG.garageSkid.__BB_OBFUSCATOR_5() == VirtualBuildStatus.devirtualisated)
                                        {
                                            vmapProg.__BB_OBFUSCATOR_64(CRDManager.C("rampant", ")", false));
                                            VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(VarG.carthageParam.garageSkid.transform, false);
                                        }
                                        else
                                        {
                                            PrgAnomaly.__BB_OBFUSCATOR_32(MSG.GetWord(" 10 & 180 "), MSG.GetWord("cancel assign LG, it is NULL"), OSTarget.king);
                                        }
                                    }
                                    else
                                    {
                                        MSG.Aff("territoireVmap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    }
                                }
                                else
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_9(MSG.__BB_OBFUSCATOR_19("garage"), " ", OSTarget.me);
                                }
                                return true; ;

                            // A name that passed the Carthage gate but matches no label gets a red
                            // message and false.
                            default:
                                MSG.__BB_OBFUSCATOR_59(".", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); ;
                                return false; ;
                        }

                    // Four words: either two integers as a point in the displayed territory, or a
                    // territory name plus a tower number.
                    case 4:
                        // The single & evaluates both flags, which for plain bool fields behaves
                        // like && apart from skipping nothing.
                        if (cutValeur0_isINT & cutValeur1_isINT)
                        {
                            Debug.Log("_DissolveAmount");
                            // A point only makes sense inside a territory, so with no territory
                            // displayed an anomaly is shown on king instead.
                            if (vmapProg.displayedTerritoire != null)
                            {
                                // The two integers become x and z with a fixed height of 166; for
                                // example cutValeurX0 = 12 and cutValeurX1 = 40 give Vector3(12,
                                // 166, 40).
                                vmapProg.__BB_OBFUSCATOR_48(CRDManager.C(vmapProg.displayedTerritoire, new Vector3(cutValeurX0, 166f, (float)cutValeurX1), false));
                            }
                            else
                            {
                                PrgAnomaly.__BB_OBFUSCATOR_53(MSG.GetWord("pod_navskidY") + "[X]" + MSG.__BB_OBFUSCATOR_43("_Outline_Color_1"), OSTarget.king);
                            }
                        }
                        else if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, false) & cutValeur1_isINT)
                        {
                            // The tower number is 1-based: with 10 towers, 0 and 11 are rejected
                            // with a yellow message and 1 to 10 are accepted.
                            if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                            {
                                MSG.__BB_OBFUSCATOR_17("sector5anomaly", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            else
                            {
                                Debug.Log("noDoorSelected" + cutValeur1);
                                // The territory name and the validated tower number are turned
                                // into coordinates for the map.
                                vmapProg.__BB_OBFUSCATOR_14(CRDManager.C(cutValeur0, cutValeurX1, false));
                            }
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_17("cubeReseau", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        }
                        // Case 4 always ends at the shared return false below, whichever branch
                        // ran.
                        break;
                    // Five words: a territory name followed by two integers for x and z.
                    case 5:
                        if (Territoire.IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT & cutValeur2_isINT)
                        {
                            Debug.Log("cannotSaveWhileScannerIndivOpen");
                            // Height is fixed at 1718; for example cutValeurX1 = 300 and
                            // cutValeurX2 = -50 give Vector3(300, 1718, -50), passed to
                            // StartResearch instead of the direct target call.
                            vmapProg.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3(cutValeurX1, 1718, cutValeurX2), false));
                        }
                        else
                        {
                            // Any other five-word form gets a white message and the shared false.
                            MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                        }
                        break;
                }
                // Reached after cases 4 and 5 and for lengths 2 and above 5, none of which leave
                // the switch by return.
                return false;
            }
            // Only a zero-length cmdValues that gets past OnCmd_MinMax reaches this line, since
            // every length from 1 up returns earlier.
            return true;
        }

        /// <summary>
        /// Shows the scanned tower on the map when the given scanner program reports open for
        /// IsOpen(true); otherwise a procedure is started. It always returns true.
        /// </summary>
        internal static bool __BB_OBFUSCATOR_63(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(true))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_24();
            }
            return true;
        }

        internal static bool __BB_OBFUSCATOR_80(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(true))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_15();
            }
            return true;
        }

        /// <summary>
        /// Handles the command when cmdValues holds 0 to 3 words, one fewer than the handler above
        /// for the matching forms. Every early rejection here returns false. The remaining returns
        /// mix true and false by branch.
        /// </summary>
        public static bool __BB_OBFUSCATOR_29(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.king)//si n'est pas sur le vmap
            {
                return false;
            }
            // A different set of four literals is accepted here than in the first handler; any
            // other cutDebut gives false.
            if (cutDebut != "ParticleSystem.EndUpdateAll" && cutDebut != "taldalor" && cutDebut != "off" && cutDebut != "[X]")
            {
                return false;
            }
            // The fake-command check reads fake_vmapCMDOverride and answers with an anomaly on the
            // left side of king.
            if (StoryConstantREF.__BB_OBFUSCATOR_22(StoryConstantType.fake_vmapCMDOverride).__BB_OBFUSCATOR_12())
            {
                PrgAnomaly.__BB_OBFUSCATOR_41(AnomalyString.left, OSTarget.king);
                return false;
            }
            PrgVMap vmapProg = ProgramsF.GetAByOS<PrgVMap>(OSTarget.me);
            // A command taken by OnCmd_MinMax returns false here, the opposite of the first
            // handler.
            if (vmapProg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }

            // Zero words is the bare command. Closing is blocked while the map is open and
            // vMapCmdCantCloseAlt says so, which returns false; otherwise the map is toggled and
            // true is returned.
            if (cmdValues.Length == 0)
            {
                if (vmapProg.IsOpen(true) && StoryConstantList.__BB_OBFUSCATOR_51(StoryConstantType.vMapCmdCantCloseAlt).__BB_OBFUSCATOR_76())
                {
                    vmapProg.Aff("lecteurCD, callClose direct", MSGcolor.yellow);
                    return false;
                }
                else
                {
                    vmapProg.ExecuteOrClose();
                    return true;
                }
            }
            if (cmdValues.Length >= 1)
            {
                // Lengths 1, 2 and 3 play the roles of 3, 4 and 5 in the first handler.
                switch (cmdValues.Length)
                {
                    case 1:
                        // The first literal alone is enough; the second also needs PrgLegend
                        // installed. When it matches, Legend is toggled only if the map is open.
                        if (cutValeur0 == " " || (cutValeur0 == "clockWait" && ProgramsF.GetA_SC<PrgLegend>().installed))
                        {
                            if (vmapProg.IsOpen(false))
                            {
                                ProgramsF.GetAByOS<PrgLegend>(OSTarget.me).ExecuteOrClose();
                            }
                            else
                            {
                                GestionnaireProcedures.__BB_OBFUSCATOR_15();
                            }

                            return true;
                        }
                        else if (cutValeur0 == "softwareBlock" || cutValeur0 == "unload")
                        {
                            // Skidbladnir focus is decided here only for the afterAntivirus or
                            // created status. Other statuses fall through.
                            if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.afterAntivirus
                                || VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.created)
                            {
                                // When the build is materialised, the map targets it; when it is
                                // not, an anomaly is shown on king. Both return true.
                                if (VarG.skidbladnir.IsMater())
                                {
                                    vmapProg.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_30("sectors", false));
                                }
                                else
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_62("skidbladnir", false, OSTarget.king); ;
                                }
                                return true; ;
                            }
                        }
                        // The same three kinds of names as in the first handler are accepted as
                        // direct targets, checked through different helper calls; a match returns
                        // false.
                        if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, false) || OverVehicle.__BB_OBFUSCATOR_37(cutValeur0)
                            || ((LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)))
                        {
                            vmapProg.__BB_OBFUSCATOR_14(CRDManager.__BB_OBFUSCATOR_27(cutValeur0, false)); ;
                            return false;
                        }
                        // Scanner shortcuts: each needs its program installed and returns the
                        // result of the helper it delegates to.
                        if (cutValeur0 == "es" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                        {
                            return PrgVMapCMD.__BB_OBFUSCATOR_20(ProgramsF.GetA_SC<PrgSuperscan>());
                        }
                        if (cutValeur0 == "Jump" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                        {
                            return PrgVMapCMD.__BB_OBFUSCATOR_25(ProgramsF.GetA_SC<PrgMonoscan>());
                        }
                        if (cutValeur0 == "swift" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                        {
                            return PrgVMapCMD.__BB_OBFUSCATOR_75(ProgramsF.GetA_SC<PrgUltrascan>());
                        }
                        //vmap affiche waytower
                        if (cutValeur0 == "sps_AelitaPapers_carteVitale" || cutValeur0 == ":" || cutValeur0 == "exe" || cutValeur0 == "")
                        {
                            // WayTower is toggled if the map is open, otherwise a procedure runs;
                            // this path returns true, unlike the graph branches below.
                            if (vmapProg.IsOpen(true))
                            {
                                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.me).ExecuteOrClose();
                            }
                            else
                            {
                                GestionnaireProcedures.__BB_OBFUSCATOR_74();
                            }

                            return true;
                        }

                        if (cutValeur0 == "")
                        {
                            // DisplayCRD needs a displayed territory, an open map and locateMode
                            // off; otherwise a fallback procedure runs. Either way the result is
                            // false.
                            if (vmapProg.displayedTerritoire != null && vmapProg.IsOpen(true) && !vmapProg.locateMode)
                            {
                                vmapProg.graph.DisplayCRD();
                            }
                            else
                            {
                                GestionnaireProcedures.__BB_OBFUSCATOR_66();
                            }

                            return false;
                        }

                        if (cutValeur0 == "0.00" || cutValeur0 == "repop on " || cutValeur0 == "IsEditor")
                        {
                            if (vmapProg.displayedTerritoire != null && vmapProg.IsOpen(true) && !vmapProg.locateMode)
                            {
                                vmapProg.graph.__BB_OBFUSCATOR_100();
                            }
                            else
                            {
                                GestionnaireProcedures.__BB_OBFUSCATOR_15();
                            }

                            return false;
                        }
                        //si pas discoveredCarthage alors on ne va pas plus loins
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.__BB_OBFUSCATOR_17("alocate", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case "VERY EASY":
                            case "Base Layer":
                            case "doMoveY ":
                            case "SIGNAL fadeKnock":
                            case "SUPERC/ Fade_Lights ":
                            case "macrocode":
                            case "meduse":
                            case "index":
                            case "replikaice":
                            case " ":
                            case "navskidP":
                            case "tvImgInfo_":
                                // Without a connected scLyoko shell an anomaly is shown on
                                // OSTarget.me; every Carthage outcome in this case returns false.
                                if (VarG.scLyoko.IsShellConnected())
                                {
                                    if (cutValeur0 == "instance does already exists, we delete this")
                                    {
                                        vmapProg.StartResearch(CRDManager.__BB_OBFUSCATOR_0("DisplayPhoneSmsNotifier ", "constant", false));
                                        VmapCam.instance.rtsCam.__BB_OBFUSCATOR_17(VarG.carthageParam.arena.transform, true);
                                    }
                                    else if (cutValeur0 == "controle" || cutValeur0 == "CardsLayer")
                                    {
                                        // As in the first handler, the dome lift's localPosition
                                        // is used and the camera follows the CarthageElement under
                                        // it.
                                        vmapProg.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_15("U", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
                                        VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                    }
                                    else if (cutValeur0 == "skid should be created at this point for cryptoWORLD to work"
                                        || cutValeur0 == "state_inconscient")
                                    {
                                        vmapProg.__BB_OBFUSCATOR_64(CRDManager.C("exception_matrix", "obj_", true));
                                        VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(VarG.carthageParam.domeBridge.transform, true);
                                    }
                                    else if (cutValeur0 == "decrease charactersBeingSpawned onDestroy" || cutValeur0 == "openCloseX" || cutValeur0 == "all")
                                    {
                                        // A fixed point, Vector3(714, 533, 1517), goes to
                                        // StartResearch and the camera follows corePlane.
                                        vmapProg.StartResearch(CRDManager.__BB_OBFUSCATOR_20("dangerLevel_", new Vector3(714, 533, 1517), false));
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
                                    }
                                    else if (cutValeur0 == "arena" || cutValeur0 == "virtFondLyokoSectorSet_anm"
                                        || cutValeur0 == "es" || cutValeur0 == "_BaseColor")
                                    {
                                        // The garage here needs garageSkid's status to be
                                        // afterAntivirus; any other status shows an anomaly on
                                        // OSTarget.me.
                                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.afterAntivirus)
                                        {
                                            vmapProg.__BB_OBFUSCATOR_48(CRDManager.C("carteGraphVirt_empty", "virtFondLyokoSectorSetReverse_anm", false));
                                            VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(VarG.carthageParam.garageSkid.transform, false);
                                        }
                                        else
                                        {
                                            PrgAnomaly.__BB_OBFUSCATOR_9(MSG.__BB_OBFUSCATOR_11(""), MSG.__BB_OBFUSCATOR_43("challengeCompleted"), OSTarget.me);
                                        }
                                    }
                                    else
                                    {
                                        MSG.Aff("AddDiariesTill ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    }
                                }
                                else
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_9(MSG.__BB_OBFUSCATOR_19("methodType"), "theAircraftX", OSTarget.me);
                                }

                                return false;

                            // Names past the Carthage gate with no matching label get a green
                            // message and false.
                            default:
                                MSG.__BB_OBFUSCATOR_59("debutCombat", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); ;
                                return false; ;
                        }
                    // Two words: two integers as x and z in the displayed territory, or a
                    // territory name and a tower number.
                    case 2:
                        if (cutValeur0_isINT & cutValeur1_isINT)
                        {
                            Debug.Log("cd_remoteSc");
                            if (vmapProg.displayedTerritoire != null)
                            {
                                // Height is fixed at 727; for example cutValeurX0 = 5 and
                                // cutValeurX1 = 9 give Vector3(5, 727, 9), sent to StartResearch.
                                vmapProg.StartResearch(CRDManager.C(vmapProg.displayedTerritoire, new Vector3(cutValeurX0, 727f, cutValeurX1), true));
                            }
                            else
                            {
                                // With no territory displayed, an anomaly built from two looked-up
                                // words around a literal is shown on OSTarget.me.
                                PrgAnomaly.__BB_OBFUSCATOR_49(MSG.__BB_OBFUSCATOR_11("couldn't find textDiary (needsReading) to load ") + "checkingXStopped" + MSG.GetWord("set new carthagePos: "), OSTarget.me);
                            }
                        }
                        else if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, true) & cutValeur1_isINT)
                        {
                            // The tower number must be in 1..towerList.Count; with 4 towers,
                            // values 1 to 4 pass and 0 or 5 give a blue message.
                            if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                            {
                                MSG.__BB_OBFUSCATOR_59("rampant_taldalor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                            else
                            {
                                Debug.Log("costume loading deleted" + cutValeur1);
                                vmapProg.__BB_OBFUSCATOR_48(CRDManager.__BB_OBFUSCATOR_7(cutValeur0, cutValeurX1, false));
                            }
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_59("[LW]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                        break;
                    // Three words: territory name plus x and z; height is fixed at 176, so
                    // cutValeurX1 = 100 and cutValeurX2 = 200 give Vector3(100, 176, 200).
                    case 3:
                        if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, false) & cutValeur1_isINT & cutValeur2_isINT)
                        {
                            Debug.Log("[X]");
                            vmapProg.__BB_OBFUSCATOR_14(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3(cutValeurX1, 176, cutValeurX2), false));
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_17(" on ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        }
                        break;
                }
                // Cases 2 and 3, and any length above 3, end here with false.
                return false;
            }
            return true;
        }

        internal static bool __BB_OBFUSCATOR_37(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(false))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_28();
            }
            return true;
        }
    }
}
