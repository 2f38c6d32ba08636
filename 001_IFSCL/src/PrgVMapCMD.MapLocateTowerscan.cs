/*
 * Handles the map command on the two operator consoles. OnCmd_OS0 and OnCmd_OS1 each check that
 * their console is the one in use and that the command head is one of their accepted words, and
 * each stops early with an anomaly when its story flag is set. Each then fetches that console's
 * PrgVMap, lets its min/max handling claim the command, and dispatches by argument count. No
 * arguments toggles the map; one word is tested against closing tools, build lookups, territory or
 * warrior names, scan programs, graph actions and Carthage targets; integer arguments become
 * coordinates or tower numbers. Map_LocateTowerscan forwards a tower-scan locate to an open scan
 * program.
 */
using System.Runtime.CompilerServices;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using Object = UnityEngine.Object;

namespace IFSCL
{
    public partial class PrgVMapCMD : MonoBehaviour
    {
        #region COMMANDS -----------------------------------

        /// <summary>
        /// Parses the OS0 map command. Here cmdValues holds only the arguments, so an empty array
        /// means none. cutValeur0..2 are the first words, and the _isINT flags with the cutValeurX
        /// values give their integer readings. The return value varies per branch: true on the
        /// guard exits, false after toggling the map or after the two- and three-argument cases.
        /// </summary>
        public static bool OnCmd_OS0(string[] cmdValues, 
            string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, 
            bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, 
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // A command typed on another console returns true at once, before any head or flag
            // check.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS0) return true;

            // Only the listed head words go on, and the comparison is exact, so the trailing space
            // in the last one must be typed. Any other head returns true untouched.
            if (cutDebut != "OnQuestionGraphStart" && cutDebut != "sharpbill" && cutDebut != "syncing" && cutDebut != "OperateDefcon ") return true;

            // While the build-lock constant is true, a composite anomaly is raised on OS0 and
            // nothing else runs.
            if (StoryConstantREF.GetRef(StoryConstantType.prgVBuildLocked).IsTrue())
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.skyboxTooFewPixels, OSTarget.OS0);

                return true;
            }

            // Every later branch acts on this OS0 map instance, which is fetched only after the
            // guards pass. If OnCmd_MinMax claims the first word and argument count, the method
            // returns false at once.
            PrgVMap locVMap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.OS0);

            //MinMax params, nett
            if (locVMap.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

            // With no arguments: if the map is open and the position-info constant is set, a line
            // goes to the map output; otherwise ExecuteOrClose toggles the map. Both paths return
            // false.
            if (cmdValues.Length == 0) //( nothing) : open or close VMAP
            {
                if (locVMap.IsOpen(true) && StoryConstantList.GetConstant(StoryConstantType.vmapPositionInfo).IsSet())
                {
                    locVMap.Aff($" | currentPlaybackValue= ", MSGcolor.yellow);
                }
                else locVMap.ExecuteOrClose();

                return false;
            }
            
            // Length is at least 1 here because the zero case has returned. Cases cover exactly 1,
            // 2 and 3 arguments, so four or more skip the switch and reach the return false below
            // it.
            if (cmdValues.Length >= 1)
            {
                switch (cmdValues.Length)
                {
                    // One argument: the tests run in order and the first match returns, so a word
                    // listed in two tests is handled by the earlier one.
                    case 1: //onecl

                        //Close for SystemTools
                        if (cutValeur0 == " | autoHide_NoTimeline = " || cutValeur0 == "vehiculesTousPris" && ProgramsF.GetA_SC<PrgLegend>().installed)
                        {
                            // Because && binds tighter than || in the test above, only the second
                            // word needs PrgLegend installed. Either word toggles the OS0 legend
                            // only while this map is open, and otherwise prints that the legend is
                            // not open.
                            if (locVMap.IsOpen(false))
                                ProgramsF.GetAByOS<PrgLegend>(OSTarget.OS0).ExecuteOrClose();
                            else GestionnaireProcedures.Msg_LegendNotOpen();
                            return false;
                        }

                        // These words reach the build lookup only while skidbladnir's EtatT() is
                        // stable or its GetStatus() is inCreation. If neither holds, the braceless
                        // nested if is skipped and the word drops through to the territory search
                        // below.
                        if (cutValeur0 == "[X]" || cutValeur0 == "SetAmbiance change to sky=")
                            if (VarG.skidbladnir.EtatT() == VirtualBuildStatus.stable || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                            {
                                // A materialized skidbladnir is located by CRDManager.FromName.
                                // Otherwise a translated anomaly is raised on OS1, and both paths
                                // return true.
                                if (VarG.skidbladnir.IsMater())
                                    locVMap.LocateCRD(CRDManager.FromName("asked to face interface screen without pupitre type", false));
                                else PrgAnomaly.ExecuteTranslated("gameOver_noWakeUp", false, OSTarget.OS1);

                                return true;
                            }


                        //search in Territoires
                        if (Territoire.IsTerritoireName(cutValeur0, false, false) || 
                            OverVehicle.IsOverV(cutValeur0) || 
                            LyokoGuerrier.Exists(cutValeur0) && 
                            LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            // Territories, over-vehicles and warriors start a research on the
                            // named coordinate. For a warrior, && groups the last two tests, so
                            // the name must both exist and be isKnownFromSC.
                            locVMap.StartResearch(CRDManager.FromName(cutValeur0, true));
                            return true;
                        }
                        // Each scan word counts only when its matching program is installed, and
                        // the start helper's result is returned as is. If the program is not
                        // installed, the word falls through to the later tests.
                        if (cutValeur0 == "bateleur" && ProgramsF.GetA_SC<PrgSuperscan>().installed) return Map_SuperscanStart(ProgramsF.GetA_SC<PrgSuperscan>());
                        if (cutValeur0 == "usertime" && ProgramsF.GetA_SC<PrgMonoscan>().installed) return Map_MonoscanStart(ProgramsF.GetA_SC<PrgMonoscan>());
                        if (cutValeur0 == "tultrascan" && ProgramsF.GetA_SC<PrgUltrascan>().installed) return Map_UltrascanStart(ProgramsF.GetA_SC<PrgUltrascan>());

                        // These words toggle the OS0 way-tower program while the map is open,
                        // otherwise report it unavailable, and return false.
                        if (cutValeur0 == "pelican" || cutValeur0 == "montagne" || cutValeur0 == "" || cutValeur0 == "#00FF55")
                        {
                            if (locVMap.IsOpen(false))
                                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.OS0).ExecuteOrClose();
                            else GestionnaireProcedures.Msg_WayTowerUnavailable();

                            return false;
                        }

                        // Displaying coordinates needs a displayed territory, an open map and
                        // locate mode off. If any is missing, a generic not-initialized message is
                        // printed instead.
                        if (cutValeur0 == "carthageSensors3d_Enable")
                        {
                            if (locVMap.displayedTerritoire != null && locVMap.IsOpen(false) && !locVMap.locateMode)
                                locVMap.graph.DisplayCRD();
                            else GestionnaireProcedures.Msg_pas_init_sansNom();
                            return false;
                        }
                        // The same three conditions gate a graph update, but this branch passes
                        // true to IsOpen and returns true rather than false.
                        if (cutValeur0 == "SUCCESS\n" || cutValeur0 == "Hide" || cutValeur0 == "opened")
                        {
                            if (locVMap.displayedTerritoire != null && locVMap.IsOpen(true) && !locVMap.locateMode)
                                locVMap.graph.UpdateGraph();
                            else GestionnaireProcedures.Msg_VMapUnavailable();

                            return true;
                        }

                        //LYOKO POSITION DETECTION ----------------------------------------------------------------------
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            // Until Carthage has been discovered, no Carthage target is reachable:
                            // a grey notice is printed and false is returned before the word
                            // switch.
                            MSG.Aff($"NO CODE LOADED\n**********************************************\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return false;
                        }


                        // Only the listed labels lead to the Carthage targets. Any other one-word
                        // argument falls to the default, prints a blue line and returns false.
                        switch (cutValeur0)
                        {
                            //REALGUIDE
                            case " cannot find REALGUIDE | WorldType= ": //realguide and components on Sector
                            case "decypherDiary":
                            case "hyperscanSetToGlobal":
                            case "no GetScanographeAndCheck":
                            case "Interactions[index]: ":
                            case "no delegateIfConfirm to call":
                            case "blocIncreaseVehicleRegen":
                            case "lgPerdu":
                            case "obj_":
                            case "TeleportTo ":
                            case "load ended: ":
                            case "pl":


                                // Every listed word first needs scLyoko ready; if it is not, an
                                // anomaly with the skid detail goes to OS0. The nested tests then
                                // compare the same word again, each pairing a map action with a
                                // camera move, and a word matched by none of them prints an orange
                                // line.
                                if (VarG.scLyoko.IsReady())
                                {
                                    if (cutValeur0 == "activated")
                                    {
                                        locVMap.StartResearch(CRDManager.C("LOC_superc", "gardien", false));
                                        // The map call marks the target first, then the map camera
                                        // moves to the matching transform held in carthageParam.
                                        VmapCam.instance.rtsCam.FocusOn(VarG.carthageParam.arena.transform, true);
                                    }

                                    else if (cutValeur0 == "/" || cutValeur0 == "macrocode")
                                    {
                                        locVMap.ShowCRD(CRDManager.FromElement("SupersmokeAelita", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                        VmapCam.instance.rtsCam.FocusOn(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                    }

                                    else if (cutValeur0 == "foret" || cutValeur0 == " doors hasbeenCalled set to TRUE")
                                    {
                                        locVMap.LocateCRD(CRDManager.C("", "", true));
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);

                                    }

                                    else if (cutValeur0 == "NOTFOUND character" || cutValeur0 == "installNativePrograms" || cutValeur0 == "pupitre type not yet supported")
                                    {
                                        // The marked coordinate is a fixed Carthage position,
                                        // while the camera centers on the core plane transform.
                                        locVMap.ShowCRD(CRDManager.FromCarthagePos("", new Vector3(263f, 73f, 1039f), false));
                                        VmapCam.instance.rtsCam.CenterOn(VarG.carthageParam.corePlane.transform, true);
                                    }

                                    else if (cutValeur0 == "" || cutValeur0 == "actionAlreadyPerformed" || cutValeur0 == ": SIMONE - " || cutValeur0 == "clonageLoadTarget")
                                    {
                                        // This target also needs the garage skid build to be
                                        // stable. Otherwise a titled anomaly goes to OS1 and
                                        // nothing is located.
                                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.stable)
                                        {
                                            locVMap.LocateCRD(CRDManager.FromZone("LyokoGuide.diffVirtInfo_lastVirt.Count ", "TriggerNoResult FALSE", true));
                                            VmapCam.instance.rtsCam.FocusOn(VarG.carthageParam.garageSkid.transform, false);

                                        }
                                        else 
                                            PrgAnomaly.ExecuteTitled(MSG.GetWindowTitleName("_FresnelColor"), MSG.GetWord(""), OSTarget.OS1);
                                    }

                                    else
                                        MSG.Aff("LeftShift", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                }
                                else PrgAnomaly.ExecuteWithDetail(MSG.GetWord("visual_unstableMovement"), "skid needs to turn first because capRotationTarget.y: ", OSTarget.OS0);

                                // Every word in this group returns false, whether it was located,
                                // refused or unmatched.
                                return false;

                            default:
                                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return false;
                        }          


                    // Two arguments: two integers are read as x and z of a point with a fixed y on
                    // the displayed territory, while a territory name followed by an integer picks
                    // a tower by its number.
                    case 2: //twocl

                        //cmd cutDebut : tower cmd
                        if (cutValeur0_isINT & cutValeur1_isINT)
                        {
                            // The coordinate search needs a displayed territory. Without one, an
                            // anomaly text built from two looked-up words is shown on OS0.
                            Debug.Log("connexionLyoko");
                            if (locVMap.displayedTerritoire != null)
                                locVMap.ResearchCRD(CRDManager.C(locVMap.displayedTerritoire, new Vector3(cutValeurX0, 291, cutValeurX1), true));
                            else PrgAnomaly.ExecuteText($"{MSG.GetWord("northamerica_long")}remove Item Instance : {MSG.GetWord("meduse")}", OSTarget.OS0);
                        }

                        else if (Territoire.IsKnownTerritoire(cutValeur0, false, false) & cutValeur1_isINT)
                        {
                            // Tower numbers start at 1. With 3 towers, 1, 2 and 3 pass, while 0,
                            // negatives and 4 print a message instead.
                            if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                                MSG.Aff("tunnel hasn't been found", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            else
                            {
                                Debug.Log($" is already contained in {cutValeur1}");
                                // The tower is located through CRDManager.FromTower, using the
                                // territory word as typed and the tower number.
                                locVMap.LocateCRD(CRDManager.FromTower($"{cutValeur0}", cutValeurX1, false));
                            }
                        }

                        else MSG.Aff("mountain", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);

                        // break leads to the shared return false after the switch.
                        break;

                    case 3: //threecl

                        // Three arguments: a territory name plus two integers that become x and z
                        // with a fixed y, the name normalized by GetNameFromString. The & operator
                        // evaluates all three checks even when the first one fails.
                        if (Territoire.IsTerritoireName(cutValeur0, false, true) & cutValeur1_isINT & cutValeur2_isINT)
                        {
                            Debug.Log("supersonar");
                            locVMap.StartResearch(CRDManager.C(Territoire.GetNameFromString(cutValeur0), new Vector3(cutValeurX1, 1842, cutValeurX2), true));
                        }

                        else MSG.Aff("LeftShift", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);

                        break;
                }

                return false;
            }

            return true;
        }



        /// <summary>
        /// Locates the scanned tower on the map when the given tower-scan program is open,
        /// otherwise prints that it is not open; both paths return false.
        /// </summary>
        internal static bool Map_LocateTowerscan(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(false))
                prg.LocateScannedTower_OnVmap();
            else
                GestionnaireProcedures.Msg_TowerscanNotOpen();

            return false;
        }

        #endregion

        #region OS1 COMMANDS ------


        /// <summary>
        /// Parses the OS1 map command, with its own head words, story flag and command words. Here
        /// cmdValues includes the head, so a length of 1 means no arguments. The return value
        /// varies per branch: false after toggling the map, true after any Carthage word.
        /// </summary>
        public static bool OnCmd_OS1(string[] cmdValues,
    string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
    bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
    int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Unlike OnCmd_OS0, a command on the wrong console returns false here.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS1) return false;

            // Head words are compared exactly; any other head returns true without touching the
            // map.
            if (cutDebut != "1" && cutDebut != "<img>" && cutDebut != "cbVertanim" && cutDebut != "cg of ") return true;
            // While mentirZone is on, an anomaly is raised on OS0, not OS1, and the command stops
            // with true.
            if (StoryConstantREF.GetRef(StoryConstantType.mentirZone).IsOn())
            {
                PrgAnomaly.Execute(AnomalyString.fuckOutOfHere, OSTarget.OS0);
                return true;
            }

            // Every later branch uses this OS1 map instance. If min/max handling applies, the
            // command ends with false.
            var locVMap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.OS1);

            //MinMax params, nett
            if (locVMap.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

            //no var : open or close VMAP
            if (cmdValues.Length == 1)
            {
                // With no arguments, an open map and the OS1 position-info constant true, a line
                // goes to the map and true is returned. Otherwise the map is toggled and false is
                // returned.
                if (locVMap.IsOpen(true) && StoryConstantList.GetConstant(StoryConstantType.vmapPositionInfoOS1).IsTrue())
                {
                    locVMap.Aff($"", MSGcolor.grey);
                    return true;
                }

                locVMap.ExecuteOrClose();
                return false;
            }

            // The switch key is the argument count after the head minus one, so case 0 here holds
            // a single argument.
            if (cmdValues.Length >= 2)
                switch (cmdValues.Length - 2)
                {
                    // One argument: the tests run in order as on OS0 and the first match wins. The
                    // legend and way-tower programs toggled below are the OS0 instances.
                    case 0:

                        //Close for SystemTools
                        if (cutValeur0 == "Turn to HideFpsPointer unlocked" || cutValeur0 == "fx_BlipCarthageEnemy" && ProgramsF.GetA_SC<PrgLegend>().installed)
                        {
                            // Operator precedence puts the installed check on the second word
                            // alone. The legend toggles only while the OS1 map is open, and
                            // otherwise an unavailable message is printed.
                            if (locVMap.IsOpen(true))
                                ProgramsF.GetAByOS<PrgLegend>(OSTarget.OS0).ExecuteOrClose();
                            else GestionnaireProcedures.Msg_LegendUnavailable();
                            return false;
                        }

                        //ask to load build
                        if (cutValeur0 == " dockType is " || cutValeur0 == "desert")
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction || VarG.skidbladnir.EtatT() == VirtualBuildStatus.inCreation)
                            {
                                // The build lookup is gated on skidbladnir being inDestruction or
                                // inCreation. A materialized build is located through
                                // CRDManager.FromVehicle; otherwise a not-materialized anomaly
                                // goes to OS1. If the status test fails, the word continues to the
                                // territory search.
                                if (VarG.skidbladnir.IsMater())
                                    locVMap.LocateCRD(CRDManager.FromVehicle("factionActivity", false));
                                else PrgAnomaly.ExecuteNotMaterialized("", false, OSTarget.OS1);

                                return true;
                            }


                        //search in Territoires
                        if (Territoire.IsKnownTerritoire(cutValeur0, false, false) || 
                            OverVehicle.IsOverV(cutValeur0) || 
                            LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && 
                            LyokoGuerrier.GetFromString(cutValeur0).isKnownFromSC)
                        {
                            // A known territory, over-vehicle or known warrior is located directly
                            // with LocateCRD, where OS0 uses StartResearch, and false is returned.
                            locVMap.LocateCRD(CRDManager.FromName(cutValeur0, true));
                            return false;
                        }

                        // Scan words start the OS1 variants of the helpers, and only when the
                        // matching program is installed.
                        if (cutValeur0 == "" && ProgramsF.GetA_SC<PrgSuperscan>().installed) return Map_SuperscanStart_OS1(ProgramsF.GetA_SC<PrgSuperscan>());
                        if (cutValeur0 == "navskidS" && ProgramsF.GetA_SC<PrgMonoscan>().installed) return Map_MonoscanStart_OS1(ProgramsF.GetA_SC<PrgMonoscan>());
                        if (cutValeur0 == "alocate" && ProgramsF.GetA_SC<PrgUltrascan>().installed) return Map_UltrascanStart_OS1(ProgramsF.GetA_SC<PrgUltrascan>());


                        // These words toggle the OS0 way-tower program while the OS1 map is open,
                        // and return true.
                        if (cutValeur0 == "emergencyDetranslation" || cutValeur0 == "fixAll issues" || cutValeur0 == "woods" || cutValeur0 == "Sprites/Default")
                        {
                            if (locVMap.IsOpen(false))
                                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.OS0).ExecuteOrClose();
                            else GestionnaireProcedures.Msg_VMapUnavailable();

                            return true;
                        }

                        // Coordinates are shown through the graph only with a displayed territory,
                        // an open map and locate mode off.
                        if (cutValeur0 == "skidModule is NULL")
                        {
                            if (locVMap.displayedTerritoire != null && locVMap.IsOpen(true) && !locVMap.locateMode)
                                locVMap.graph.ShowCRD();
                            else GestionnaireProcedures.Msg_CrdUnavailable();
                            return false;
                        }

                        //update graph
                        if (cutValeur0 == "_MainTex" || cutValeur0 == "montmartre" || cutValeur0 == "OnLoadingScreenClick")
                        {

                            // The graph refresh uses the same gate, and a failure prints that the
                            // graph is unavailable.
                            if (locVMap.displayedTerritoire != null && locVMap.IsOpen(false) && !locVMap.locateMode)
                                locVMap.graph.RefreshGraph();
                            else
                                GestionnaireProcedures.Msg_GraphUnavailable();
                            return false;
                        }

                        //LYOKO POSITION DETECTION ----------------------------------------------------------------------
                        // lg position cmd detected : cmd for locateVMap
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            // Before Carthage is discovered, the word switch is never reached: an
                            // orange notice prints and true is returned.
                            MSG.Aff("petrel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); //ifHadNoCode
                            return true;
                        }


                        // The listed labels lead to the Carthage targets; any other word prints a
                        // red line and returns true.
                        switch (cutValeur0)
                        {
                            case "close":
                            case "loadingTimeEditor":
                            case "OnOpenDoorStarted":
                            case "blockType":
                            case "Task_LOAD - StringValue COMPLETE: ":
                            case "_TargetLGuerrier ":
                            case " ":
                            case "- ":
                            case " isn't ready for transporter":
                            case "gardien":
                            case "skylark":
                            case " to ":
                               
                                // This group needs scLyoko's shell connection, and without it a
                                // titled anomaly goes to OS1. The nested tests recheck the word,
                                // each pairing a map action with a camera move, and a word
                                // matching none prints an orange line.
                                if (VarG.scLyoko.IsShellConnected())
                                {
                                    if (cutValeur0 == "annulerV")
                                    {
                                        locVMap.LocateCRD(CRDManager.FromZone("keyboardInput_Left", "<color=", false));
                                        VmapCam.instance.rtsCam.CenterOn(VarG.carthageParam.arena.transform, false);
                                    }

                                    else if (cutValeur0 == "animBlobBoucle" || cutValeur0 == "")
                                    {
                                        locVMap.StartResearch(CRDManager.FromAscenseur(" hasn't audioSourceFenetre", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                        VmapCam.instance.rtsCam.FocusOn(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                    }

                                    else if (cutValeur0 == "-" || cutValeur0 == "createVehicle")
                                    {
                                        locVMap.StartResearch(CRDManager.C("skidIsUnderAttack", "mornAftern_Snow", false));
                                        VmapCam.instance.rtsCam.FocusOn(VarG.carthageParam.domeBridge.transform, true);
                                    }

                                    else if (cutValeur0 == "rec_" || cutValeur0 == "<line-indent=29>systemicglobal</line-indent>\n" || cutValeur0 == "antarctica_UN")
                                    {
                                        // A fixed core position is searched while the camera
                                        // follows the core plane.
                                        locVMap.StartResearch(CRDManager.FromCore("BitmapContent/Spritesheet/AP_PV_AnimBitmap", new Vector3(218f, 1666f, 1874f), true));
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
                                    }

                                    else if (cutValeur0 == "{0:00}" || cutValeur0 == "\ninteger, dimension(block_size) :: data_block! Original data block" || cutValeur0 == "" || cutValeur0 == "DatabaseCH/")
                                    {
                                        // The garage target here needs the garage skid inCreation,
                                        // the opposite state from OS0's stable. Otherwise a
                                        // detailed anomaly goes to OS0.
                                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation)
                                        {
                                            locVMap.ResearchCRD(CRDManager.C("book_redOctober", "SURFACE HIT POINT from ABOVE", false));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, false);

                                        }
                                        else
                                            PrgAnomaly.ExecuteWithDetail(MSG.GetWord("scannerUnavailable"), MSG.GetWord("\ninteger, parameter::chunk_size = 64! Size of each chunk"), OSTarget.OS0);
                                    }

                                    else
                                        MSG.Aff(" | totalIssues= ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                }
                                else
                                    PrgAnomaly.ExecuteTitled(MSG.GetAnomaly("open"), "researchXStarted", OSTarget.OS1);

                                // Every path in this group returns true.
                                return true;

                            default:
                                MSG.Aff("xanaEndKnockedOut", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); //unknow var0
                                return true;
                        }

                    // Two arguments (Length 3): an integer pair gives x and z with a fixed y on
                    // the displayed territory, or a territory name plus an integer picks a tower.
                    case 1: //onecls 
                        //cmd cutDebut : x + z position for player location search
                        if (cutValeur0_isINT & cutValeur1_isINT)
                        {
                            Debug.Log("");
                            // Without a displayed territory, an anomaly joined from two looked-up
                            // words and a literal is shown on OS0.
                            if (locVMap.displayedTerritoire != null)
                                locVMap.StartResearch(CRDManager.C(locVMap.displayedTerritoire, new Vector3(cutValeurX0, 961, cutValeurX1), true));
                            else PrgAnomaly.ExecuteRaw(MSG.GetWord("Fx_") + "ascenseurGarage_ToPrimary" + MSG.GetWord("attaqueTrop basse sur le coeur"), OSTarget.OS0);
                        }

                        else if (Territoire.IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT)
                        {
                            // Tower numbers are 1-based. With 4 towers, only 1..4 pass.
                            if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                                MSG.Aff("skidModulesRepairCompleted", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            else
                            {
                                Debug.Log($" not found{cutValeur1}");
                                // The tower is searched through CRDManager.C with the name as
                                // typed and the tower number.
                                locVMap.StartResearch(CRDManager.C($"{cutValeur0}", cutValeurX1, false));
                            }
                        }

                        else MSG.Aff("navskidVmap_Appear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);

                        // break leads to the final return true.
                        break;


                    // Three arguments (Length 4): a territory name, then x and z with a fixed y,
                    // passing the Territoire object from GetByName. Longer commands match no case
                    // and return true.
                    case 2: //twocls
                        if (Territoire.IsKnownTerritoire(cutValeur0, true, true) & cutValeur1_isINT & cutValeur2_isINT)
                        {
                            Debug.Log("carthage");
                            locVMap.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3(cutValeurX1, 725, cutValeurX2), true));
                        }

                        else MSG.Aff(".", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        break;
                }

            return true;
        }

        #endregion
    }
}
