/*
 * Routes virtual-map console commands for two consoles to map, scan and Carthage actions. Each of
 * the two static handlers checks the active console, the leading token and a blocking story
 * constant, then fetches a map program by OS and lets its OnCmd_MinMax consume the command first.
 * The handlers then branch on the word count: a bare command toggles the map, one argument word
 * picks a named target, scan or route action, and numeric words become coordinates or a tower
 * index for the map's research and display calls. The common helpers open a scan program's located
 * tower on the map, or start that scan's procedure when the program is closed.
 */
using UnityEngine;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class PrgVMapCMD : MonoBehaviour
    {
        #region VMAP0     _____________________________________________________________     
        /// <summary>
        /// Handles a map command when console zero is active; cmdValues holds the split words and
        /// the cut parameters carry the words after the command, with each cutValeurX holding a
        /// parsed number that is meaningful only when its matching _isINT flag is true; the return
        /// value differs by branch, so callers see true or false depending on which target was
        /// matched.
        /// </summary>
        public static bool Start_CMD_COM_VL0(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
                                               bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any console other than zero returns false before any other check, so nothing below
            // runs there.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.zero)
                return false;

            // A leading token outside these four literals returns true without touching the map
            // program.
            if (cutDebut != " multipliés par ATKorigin ET ExtraDamages (" && cutDebut != "showStat" && cutDebut != "GENERATE NEW TIME MARKER : " && cutDebut != "[A]")
                return true;

            // While the skidbladnir story constant is in its state, an anomaly is shown on console
            // one and the map program is never fetched or changed.
            if (StoryConstantREF.GetStoryConstant(StoryConstantType.skidbladnir).State())
            {
                PrgAnomaly.DisplanaitBecauseCaptad(AnomalyString.skidbladnir_bb, OSTarget.one);
                return false;
            }

            // The map program is taken from OS one, and every later map call in this method goes
            // to that instance.
            PrgVMap prgM = ProgramsF.GetAByOS<PrgVMap>(OSTarget.one);
            // OnCmd_MinMax gets the first argument word and the word count; a true result means it
            // consumed the command, and this method then returns false.
            if (prgM.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return false;

            // A bare command toggles the map. The exception is a map that is already
            // open while the superscan constant is active: then only a message is shown.
            if (cmdValues.Length == 2)
            {
                if (prgM.IsOpen(true) && StoryConstantList.GetStoryConstantWithIndex(StoryConstantType.superscan).IsActive())
                {
                    prgM.Aff("miniWindow set fillNull", MSGcolor.yellow);
                    return true;
                }
                else
                    prgM.ExecuteOrClose();

                return false;
            }

            // Length 2 has already returned, so this branch sees three or more words; only 3, 4
            // and 5 have cases, and every other count falls through to the return false after the
            // switch.
            if (cmdValues.Length >= 2)
            {
                switch (cmdValues.Length)
                {
                    // With one argument word, cutValeur0 is tested against a chain of named
                    // targets in order, and the first match returns.
                    case 3:
                        // Because && binds tighter than ||, the legend-installed check applies
                        // only to the second literal; "signal" passes whether or not the legend
                        // program is installed.
                        if (cutValeur0 == "signal" || cutValeur0 == "parrotbill" && ProgramsF.GetA_SC<PrgLegend>().installed)
                        {
                            // An open map toggles the legend program on OS one; a closed map opens
                            // the superscan procedure instead.
                            if (prgM.IsOpen(false))
                                ProgramsF.GetAByOS<PrgLegend>(OSTarget.one).ExecuteOrClose();
                            else
                                GestionnaireProcedures.OpenSuperscan();

                            return false;
                        }

                        // The preset value is read at each call, so this match follows whatever
                        // GetPresetValue returns for "second".
                        if (cutValeur0 == VirtualWorldProgram.GetPresetValue("second") || cutValeur0 == "FdMcodeStructureIdle")
                        {
                            // This block returns only when the skidbladnir is spawned or in
                            // creation; in any other state the word falls through to the territory
                            // test below.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.spawned || VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation)
                            {
                                // IsMater chooses between launching a research on the elevator
                                // coordinate and showing an evolution error on console zero.
                                if (VarG.skidbladnir.IsMater())
                                    prgM.LaunchResearch(CRDManager.C("obj_Ascenseur_", false));
                                else
                                    PrgAnomaly.DisplanaitEvolWithError(" | ", false, OSTarget.zero);

                                return false;
                            }
                        }
                        // A warrior name counts only when it is known from the SC; short-circuit
                        // evaluation means GetByName is reached only for names IsALyoko accepts.
                        if (Territoire.IsATerritoire(cutValeur0, false, false) || OverVehicle.IsOverVehicle(cutValeur0) || (LyokoGuerrier.IsALyoko(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
                        {
                            // The coordinate built from the word is displayed as a frontier, and
                            // the method returns true.
                            prgM.DisplayFrontiere(CRDManager.GetTerritoireRandom(cutValeur0, false));
                            return true;
                        }

                        // Each scan keyword needs its scan program installed on the SC, and the
                        // helper's return value is passed straight back to the caller.
                        if (cutValeur0 == "tskid" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            return VmapCMD_SC_OpenScanItem(ProgramsF.GetA_SC<PrgSuperscan>());

                        if (cutValeur0 == VirtualWorldProgram.GetPresetValue("normal") && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            return VmapCMD_SC_LocateMonoscan(ProgramsF.GetA_SC<PrgMonoscan>());

                        if (cutValeur0 == "tour_sector" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            return VmapCMD_SC_LocateUltrascan(ProgramsF.GetA_SC<PrgUltrascan>());


                        // The empty string is in this list, so an empty argument word is handled
                        // here and returns true.
                        if (cutValeur0 == "sps_cryptoNumbers_s0" || cutValeur0 == "parenthesisMode" || cutValeur0 == "BattleGuide " || cutValeur0 == "")
                        {
                            // An open map toggles the way-tower program on OS zero; otherwise
                            // ShowWayTower runs.
                            if (prgM.IsOpen(true))
                                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.zero).ExecuteOrClose();
                            else
                                GestionnaireProcedures.ShowWayTower();

                            return true;
                        }

                        if (cutValeur0 == "cannot continue route to tower - it is not accessible anymore, back to origin")
                        {
                            // The graph route call needs a displayed territory, an open map and
                            // locate mode off; if any one of these fails, the step-needs-PG
                            // procedure message is shown instead.
                            if (prgM.displayedTerritoire != null && prgM.IsOpen(true) && !prgM.locateMode)
                                prgM.graph.PathToActualIsAborded();
                            else
                                GestionnaireProcedures.Command_StepNeedsToBeInPG();
                            return false;
                        }

                        if (cutValeur0 == "GetValueRescale(lbgCountJ) " || cutValeur0 == "find phone, show portrait" || cutValeur0 == "phone")
                        {
                            // Same three conditions as the route abort above; when they hold, the
                            // graph computes the relay path, otherwise the host screening
                            // procedure is shown.
                            if (prgM.displayedTerritoire != null && prgM.IsOpen(true) && !prgM.locateMode)
                                prgM.graph.ComputeToHostRelay();
                            else
                                GestionnaireProcedures.ShowHostScreening();

                            return true;
                        }

                        // The remaining words are Carthage targets; until Carthage is discovered,
                        // every such word gets a yellow message and the method returns true.
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("researchXCompleted", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        }
                        // Every listed word requires the SC Lyoko connection; inside, an if-chain
                        // picks the map action and camera move, and a word that no branch matches
                        // gets a grey message.
                        switch (cutValeur0)
                        {
                            case "cancelled":
                            case "":
                            case "ClimbLadder":
                            case ")":
                            case "\n":
                            case "tps":
                            case "targetXisntDockedTower":
                            case "path '''":
                            case "Speed":
                            case "millet":
                            case " DoParalyzeMidAir: ":
                            case "ReplikaFactorySwapUp":
                                if (VarG.scLyoko.IsConnected())
                                {
                                    if (cutValeur0 == "failed supersonar research for ")
                                    {
                                        // Each branch pairs a map call with a camera move on
                                        // rtsCam (FocusOn, LookAt or Follow) toward the matching
                                        // carthageParam or elevator transform.
                                        prgM.LaunchResearch(CRDManager.C("crab-plover", "LOC_bayroom", true));
                                        VmapCam.instance.rtsCam.FocusOn(VarG.carthageParam.arena.transform, true);
                                    }
                                    else if (cutValeur0 == "noResult" || cutValeur0 == " standart devirt - was in skidbladnir being destroyed")
                                    {
                                        // The coordinate is built from the dome elevator's local
                                        // position, and the camera looks at the first
                                        // CarthageElement found under that elevator.
                                        prgM.LaunchResearch(CRDManager.GetCarthage("DP_", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                        VmapCam.instance.rtsCam.LookAt(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
                                    }
                                    else if (cutValeur0 == "bgLoop" || cutValeur0 == "<mspace=.65em>{0:0000}</mspace>")
                                    {
                                        prgM.ShowLocation(CRDManager.C("is raw coordinates + sector", "END RepairModulesLoop", true));
                                        VmapCam.instance.rtsCam.FocusOn(VarG.carthageParam.domeBridge.transform, false);
                                    }
                                    else if (cutValeur0 == VirtualWorldProgram.GetPresetValue("TutoInterval") || cutValeur0 == " n'a plus que " || cutValeur0 == "razBattle")
                                    {
                                        // This target uses a fixed coordinate literal rather than
                                        // a scene transform, while the camera follows the core
                                        // plane.
                                        prgM.LaunchResearch(CRDManager.GetCarthage("gameOver_objectiveSucceded", new Vector3(1731, 1184, 1124), true));
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
                                    }
                                    else if (cutValeur0 == "AnmRazAllCarreau" || cutValeur0 == "impoRevirtInProgress" || cutValeur0 == "takahē" || cutValeur0 == "legend")
                                    {
                                        // The garage target is shown only while the garage skid is
                                        // spawned; otherwise an anomaly built from two looked-up
                                        // words appears on console one.
                                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.spawned)
                                        {
                                            prgM.DisplayFrontiere(CRDManager.C("pauseInstance couldn't be found", "#4D3315", true));
                                            VmapCam.instance.rtsCam.FocusOn(VarG.carthageParam.garageSkid.transform, true);
                                        }
                                        else
                                            PrgAnomaly.DisplanaitBecauseCaptad(MSG.GetWord("combinat"), MSG.GetWord("Uninstall "), OSTarget.one);
                                    }
                                    else
                                        MSG.Aff("ClimbLadder", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                }
                                else
                                    PrgAnomaly.DisplanaitPlusHelpWait(MSG.GetWord("inhibitors"), "replikaMonsterSpot", OSTarget.one);

                                // All words in this case list return false, whichever inner branch
                                // ran.
                                return false;
                        }
                        // Any word that matched nothing above gets a green message and returns
                        // true.
                        MSG.Aff("waitingForAttack To False", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return true;

                    // With two argument words, two integers act as X and Z inside the displayed
                    // territory at a fixed height of 536; for example "10 20" launches a research
                    // at (10, 536, 20).
                    case 4:
                        if (cutValeur0_isINT && cutValeur1_isINT)
                        {
                            Debug.Log("ContinueSetAndPlay ADDEVENT: 'OnPlayableDirectorStopped' to playableDirector: ");
                            // Without a displayed territory there is nothing to place the
                            // coordinate in, so an anomaly report is shown on console zero
                            // instead.
                            if (prgM.displayedTerritoire != null)
                                prgM.LaunchResearch(CRDManager.C(prgM.displayedTerritoire, new Vector3(cutValeurX0, 536, cutValeurX1), false));
                            else
                                PrgAnomaly.DisplanaitReport(MSG.GetAnomaly(AnomalyString.rebootSequure.ToString()) + "ch" + MSG.GetAnomaly(" "), OSTarget.zero);
                        }

                        else if (Territoire.IsKnownTerritoire(cutValeur0, true, true) && cutValeur1_isINT)
                        {
                            // The tower index is 1-based: for a territory with four towers, 1 to 4
                            // launch a research, while 0 or 5 only show an orange message.
                            if (cutValeurX1 > Territoire.GetOrCreate(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                                MSG.Aff("fr", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);

                            else
                            {
                                Debug.Log(VirtualWorldProgram.GetPresetValue("mapsOffParticuleGeneratorAllowed") + cutValeur1);
                                prgM.LaunchResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
                            }
                        }

                        else
                            MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);

                        // After the break, control reaches the return false after the switch, so
                        // every four-word path in this method returns false.
                        break;

                    case 5:
                        // With a territory and two integers, cutValeurX1 and cutValeurX2 become X
                        // and Z at a fixed height of 299; for example "desert 5 7" starts a
                        // research at (5, 299, 7) in that territory.
                        if (Territoire.IsValidTerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2_isINT)
                        {
                            Debug.Log("unknownFrontiere");
                            prgM.StartResearch(CRDManager.C(Territoire.GetSOByName(cutValeur0), new Vector3(cutValeurX1, 299, cutValeurX2), true));
                        }
                        else
                            MSG.Aff("DatabaseCH/Ch", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        break;
                }
                return false;

            }
            return false;
        }
        #endregion  ___________________________________________________________________





        #region VMAP1     _____________________________________________________________     
        /// <summary>
        /// Mirrors the handler above for the map on OS zero, with word counts one lower (a bare
        /// command has Length 1), its own leading tokens, the carthageLocked constant as the
        /// blocker, and its own true/false results per branch.
        /// </summary>
        public static bool Start_CMD_COM_VL1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
                                                  bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.zero)
                return false;

            // Unlike the handler above, an unrecognized leading token returns false here.
            if (cutDebut != "ReplikaFactorySwapUp" && cutDebut != "pas de monstres dispo pour attaquer tour " && cutDebut != "[X]" && cutDebut != "Cutscene // there's a fadeMarker on ")
                return false;

            // While Carthage is locked, a blocked-map anomaly appears on console zero and nothing
            // else runs.
            if (StoryConstantREF.GetStoryConstantRef(StoryConstantType.carthageLocked).State())
            {
                PrgAnomaly.DisplanaitBlocked(AnomalyString.vmapLocked, OSTarget.zero);
                return false;
            }

            PrgVMap prgM = ProgramsF.GetAByOS<PrgVMap>(OSTarget.zero);
            // Here a command consumed by OnCmd_MinMax returns true.
            if (prgM.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;

            if (cmdValues.Length == 1)
            {
                // Once localfilewarzones is reached, a command on an already open map only prints
                // a preset message and returns false; otherwise the map toggles and the method
                // returns true.
                if (prgM.IsOpen(true) && StoryConstantList.GetStoryConstantByType(StoryConstantType.localfilewarzones).IsReached())
                {
                    prgM.Aff(VirtualWorldProgram.GetPresetValue("floorTiles is NULL "), MSGcolor.green);
                    return false;
                }
                else
                    prgM.ExecuteOrClose();

                return true;
            }


            // Length 1 has already returned, so counts 2 to 4 are dispatched, and any other count
            // returns true.
            if (cmdValues.Length >= 1)
            {
                switch (cmdValues.Length)
                {

                    case 2:
                        // As above, && binds tighter than ||, so the legend-installed check gates
                        // only the second literal; an open map toggles the legend on OS zero, a
                        // closed one shows the legend procedure.
                        if (cutValeur0 == "jérèmie" || cutValeur0 == "cinemorphique_ISHIYAMA_LOFI_CHILL" && ProgramsF.GetA_SC<PrgLegend>().installed)
                        {
                            if (prgM.IsOpen(true))
                                ProgramsF.GetAByOS<PrgLegend>(OSTarget.zero).ExecuteOrClose();
                            else
                                GestionnaireProcedures.ShowLegend();

                            return true;
                        }

                        if (cutValeur0 == "[" || cutValeur0 == "ta")
                        {
                            // This block returns only when the skidbladnir is destroyed or
                            // created. In every other state the value falls through to the
                            // territory test.
                            if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.destroyed || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
                            {
                                // IsMater decides between starting an inventory research and
                                // showing an evolution warning on console zero.
                                if (VarG.skidbladnir.IsMater())
                                    prgM.StartResearch(CRDManager.GetInventory("status", false));
                                else
                                    PrgAnomaly.DisplanaitEvolWithWarning(":", false, OSTarget.zero);

                                return true;
                            }
                        }
                        // A known territory, an over-vehicle or a known warrior name launches a
                        // research at a coordinate built from the word and returns false.
                        if (Territoire.IsKnownTerritoire(cutValeur0, true, false) || OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.IsAWarrior(cutValeur0) && LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC))
                        {
                            prgM.LaunchResearch(CRDManager.GetTerritoireRandom(cutValeur0, false));
                            return false;
                        }

                        // These scan keywords go to the SC2 helpers, and only when the matching
                        // scan program is installed.
                        if (cutValeur0 == "replikaforest" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            return VmapCMD_SC2_OpenScanTowerby(ProgramsF.GetA_SC<PrgSuperscan>());

                        if (cutValeur0 == "dLight_day" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            return VmapCMD_SC2_OpenMonoscan(ProgramsF.GetA_SC<PrgMonoscan>());

                        if (cutValeur0 == " SetDestination " && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            return VmapCMD_SC2_OpenUltrascan(ProgramsF.GetA_SC<PrgUltrascan>());


                        // An open map toggles the way-tower program on OS zero; a closed one runs
                        // ShowDecrypt.
                        if (cutValeur0 == "<color=yellow>///////////// " || cutValeur0 == "Animal" || cutValeur0 == "cspace" || cutValeur0 == "superscan")
                        {
                            if (prgM.IsOpen(false))
                                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.zero).ExecuteOrClose();
                            else
                                GestionnaireProcedures.ShowDecrypt();

                            return true;
                        }
                        // The route abort needs a displayed territory, an open map and locate mode
                        // off; otherwise the step-needs-PG procedure runs, and both paths return
                        // true.
                        if (cutValeur0 == "DESCR")
                        {
                            if (prgM.displayedTerritoire != null && prgM.IsOpen(true) && !prgM.locateMode)
                                prgM.graph.PathToActualIsAborded();
                            else
                                GestionnaireProcedures.Command_StepNeedsToBeInPG();
                            return true;
                        }
                        if (cutValeur0 == "time scale is at 0 - issue on last save" || cutValeur0 == "skidOnHold" || cutValeur0 == "continuum_ost_a_working_time_machine")
                        {
                            // Under the same three conditions the graph computes the path to the
                            // superscan tower; otherwise the scans procedure is shown, and both
                            // paths return false.
                            if (prgM.displayedTerritoire != null && prgM.IsOpen(true) && !prgM.locateMode)
                                prgM.graph.ComputeToSuperscanTowerOnB();
                            else
                                GestionnaireProcedures.ShowScans();
                            return false;
                        }



                        // Before Carthage is discovered, the remaining words give an orange
                        // message and return false.
                        if (!VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("fq", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case "":
                            case "woodlark":
                            case "Network.UpdateInMilliseconds":
                            case "json":
                            case "-":
                            case "researchXCompleted":
                            case "OverVehicle.IsOverVehicle(newValue '":
                            case "DeviceType":
                            case "autopilot":
                            case "fillToileReverse":
                            case "terrainSurvol":
                                // These Carthage targets need the SC Lyoko shell connection;
                                // without it an anomaly with extra text is shown on console zero.
                                if (VarG.scLyoko.IsShellConnected())
                                {
                                    if (cutValeur0 == "missingMatercodesBypassedWithSkid")
                                    {
                                        prgM.StartResearch(CRDManager.GetCarthageLocation("geniusHelp", "location has moved", true));
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
                                    }
                                    else if (cutValeur0 == "trying to fetch line num: " || cutValeur0 == "NOTFOUND inventory")
                                    {
                                        // The dome elevator's local position supplies the
                                        // coordinate, and the camera follows the CarthageElement
                                        // found under that elevator.
                                        prgM.DisplayFrontiere(CRDManager.GetCarthageAt("canastero", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                        VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                    }
                                    else if (cutValeur0 == "holoVis_" || cutValeur0 == "ScrollPlan ")
                                    {
                                        prgM.DisplayFrontiere(CRDManager.GetCarthageLocation("targetUnreacheable", "dataBeingRetrieved", true));
                                        VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.domeBridge.transform, false);
                                    }
                                    else if (cutValeur0 == "" || cutValeur0 == "territoireVmap" || cutValeur0 == "ch_")
                                    {
                                        // A fixed coordinate literal is displayed as a frontier,
                                        // and the camera looks at the core plane.
                                        prgM.DisplayFrontiere(CRDManager.GetCarthageCore(" SetRandomLocationRemember: ", new Vector3(158, 286, 1969), true));
                                        VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.corePlane.transform, false);
                                    }
                                    else if (cutValeur0 == "cannotSaveWhileFenlerenOpen" || cutValeur0 == "undock" || cutValeur0 == "controlDown" || cutValeur0 == "sps_jeremieFiles_odd")
                                    {
                                        // This branch needs the garage skid to be docked;
                                        // otherwise an anomaly made from two looked-up words
                                        // appears on console one.
                                        if (VarG.garageSkid.GetBuildStatus() == VirtualBuildStatus.docked)
                                        {
                                            prgM.StartResearch(CRDManager.GetCarthageLocation("change side to ", "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", false));
                                            VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.garageSkid.transform, false);
                                        }
                                        else
                                            PrgAnomaly.DisplanaitPlusHelpWait(MSG.GetWord("p"), MSG.GetWord(" on same location"), OSTarget.one);
                                    }
                                    else
                                        MSG.Aff("showBorder", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                }
                                else
                                    PrgAnomaly.DisplanaitPlusExtra(MSG.GetAnomaly("instances"), "procedure", OSTarget.zero);
                                // Every listed word returns true, whichever inner branch ran.
                                return true;
                        }
                        // A word that matched nothing gets a red message and returns false.
                        MSG.Aff("false", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return false;

                    // Two integers become X and Z at a fixed height of 1075 inside the displayed
                    // territory; for example "3 9" shows the location (3, 1075, 9).
                    case 3:
                        if (cutValeur0_isINT && cutValeur1_isINT)
                        {
                            Debug.Log("couldn't find programCode of type ");
                            if (prgM.displayedTerritoire != null)
                                prgM.ShowLocation(CRDManager.C(prgM.displayedTerritoire, new Vector3(cutValeurX0, 1075, cutValeurX1), true));
                            else
                                PrgAnomaly.DisplanaitError(MSG.GetWord("ContinueSetAndPlay P6: ") + "CT2D_" + MSG.GetAnomaly("harass task given for XANAWARRIOR "), OSTarget.zero);
                        }
                        else if (Territoire.IsValidTerritoire(cutValeur0, true, true) && cutValeur1_isINT)
                        {
                            // The valid tower indices are 1 to towerList.Count; anything outside
                            // that range only shows a red message.
                            if (cutValeurX1 > Territoire.GetOrCreate(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                                MSG.Aff("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);

                            else
                            {
                                Debug.Log("annexeCarteClose" + cutValeur1);
                                prgM.LaunchResearch(CRDManager.GetTowerCoordinate(cutValeur0, cutValeurX1, false));

                            }
                        }
                        else
                            MSG.Aff("stepContainers IS NULL", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        // Each three-word path breaks to the return true after the switch.
                        break;


                    case 4:
                        // A territory with two integers starts a research at X and Z with a fixed
                        // height of 449; for example "ice 4 6" gives (4, 449, 6).
                        if (Territoire.IsKnownTerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2_isINT)
                        {
                            Debug.Log("replika");
                            prgM.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3(cutValeurX1, 449, cutValeurX2), true));
                        }

                        else
                            MSG.Aff("deactivated", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        break;

                }
                return true;
            }
            return true;
        }
        #endregion  ___________________________________________________________________

        #region COMMON




        /// <summary>
        /// If the given scan program is open, its scanned tower is located on the map; otherwise
        /// the superscan procedure opens, and the method returns false in both cases.
        /// </summary>
        internal static bool VmapCMD_SC_OpenScanItem(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(true))
                prg.LocateScannedTower_OnVmap();
            else
                GestionnaireProcedures.OpenSuperscan();
            return false;
        }

        /// <summary>
        /// Same pattern as the helper above, except that a closed program starts the monoscan
        /// procedure; the result is false in both cases.
        /// </summary>
        internal static bool VmapCMD_SC_OpenMonoscan(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(true))
                prg.LocateScannedTower_OnVmap();
            else
                GestionnaireProcedures.OpenMonoscan();
            return false;
        }
        
        /// <summary>
        /// Same pattern again, except that a closed program starts the ultrascan procedure; the
        /// result is false in both cases.
        /// </summary>
        internal static bool VmapCMD_SC_OpenUltrascan(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(true))
                prg.LocateScannedTower_OnVmap();
            else
                GestionnaireProcedures.OpenUltrascan();
            return false;
        }
        #endregion
    }
}
