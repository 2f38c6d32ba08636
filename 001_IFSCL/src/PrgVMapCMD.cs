/*
 * Handles a console command for the virtual map program, and only when the global console is the
 * one in use. Each entry point checks the console and the command word, checks a story constant,
 * fetches the local map program and lets its OnCmd_MinMax take the input first. A lone token then
 * opens or closes the map. Longer commands are routed by token count: one value is matched against
 * names (territories, vehicles, bosses, scanners, toggle words, Carthage places), while two or
 * three values are read as coordinates or a tower index. The three internal helpers share one
 * pattern: locate a scanned tower on the map if that scanner is open, otherwise run a procedure.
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
    /// Main dispatcher. cmdValues holds every token, cutDebut is the command word, cutValeur0..2
    /// are the following values, and each has an _isINT flag and a parsed int in cutValeurX0..3.
    /// Which branch runs depends on the token count, and the bool returned differs from branch to
    /// branch.
    /// </summary>
    public static bool OnDelayedWrite_CmdMain(string[] cmdValues, string cutDebut, string cutValeur0,
	                                          string cutValeur1, string cutValeur2, bool cutValeur0_isINT,
	                                          bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
	                                          int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
    {
	    // When the active console is not the global one, the command is refused and false is
	    // returned. The alternate dispatcher returns true in the same case.
	    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.global)
	    {
		    return false;
	    }
	    // Only these four command words go on. Any other cutDebut returns true at once, which
	    // leaves the input to whatever else handles commands.
	    if (cutDebut != "gatherTeam" && cutDebut != "loc scanners must be loaded first" &&
	        cutDebut != "CRDv " && cutDebut != " )")
	    {
		    return true;
	    }
	    // While this story constant is active, the map is locked: an anomaly is shown on the local
	    // console and nothing else runs.
	    if (StoryConstantREF.Get(StoryConstantType.SC_XaraB).IsActive())
	    {
		    PrgAnomaly.ShowAnomaly(AnomalyString.OnEndingLightCutscene_aberrant, OSTarget.local);
		    return false;
	    }
	    // The map program is taken from the local OS, even though the command must be typed on the
	    // global console.
	    var prg_vmap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.local);
	    // OnCmd_MinMax gets the first value and the token count. If it returns true, it has
	    // consumed the command and the dispatch ends with false.
	    if (prg_vmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
	    {
		    return false;
	    }
	    if (cmdValues.Length == 1)
	    {
		    // With a single token, an open map and this constant checked, a message is shown on
		    // the map instead of toggling it.
		    if (prg_vmap.IsOpen(true) && StoryConstantList.Get(StoryConstantType.none).IsChecked())
		    {
			    prg_vmap.Aff("scanCamIlluminer", MSGcolor.orange);
			    return false;
		    }
		    prg_vmap.ExecuteOrClose();
		    return true;
	    }
	    if (cmdValues.Length >= 2)
	    {
		    // The case index is the token count minus two, so it equals the number of values after
		    // the command word. "cmd A" gives 0, "cmd 120 40" gives 1 and "cmd T 10 20" gives 2.
		    // Five or more tokens match no case and fall to the final return false.
		    var temp_versus = cmdValues.Length - 2;
		    switch (temp_versus)
		    {
			    case 0:
				    // Parentheses matter here. The literal matches on its own, while an empty
				    // value matches only when the legend program is installed.
				    if (cutValeur0 == "_DissolveDistance"
				        || (cutValeur0 == "" && ProgramsF.GetA_SC<PrgLegend>().installed))
				    {
					    // With the map open, the global legend program is toggled. Otherwise a
					    // procedure runs instead.
					    if (prg_vmap.IsOpen(false))
					    {
						    ProgramsF.GetAByOS<PrgLegend>(OSTarget.global).ExecuteOrClose();
					    }
					    else
					    {
						    GestionnaireProcedures.OnWriting_PROGRAM_Polyester();
					    }
					    return true;
				    }
				    // The vehicle branch returns only while the skidbladnir is created or in
				    // creation. In any other state, the value falls through to the name lookups
				    // below.
				    if (cutValeur0 == "navskid" || cutValeur0 == "\\.((?>[a-zA-ZÀ-ÿ0-9ñÑ]|[ąćęłńóśźżƶ]|[<\\/>]|[\\[\\]]|[\\-_])+)(\\/|\\.|…|\\ |\\s|$)")
				    {
					    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created
					        || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
					    {
						    // IsMater decides between starting a research on the map and showing
						    // an anomaly sentence on the local console.
						    if (VarG.skidbladnir.IsMater())
						    {
							    prg_vmap.StartResearch(CRDManager.C("Uninstall ", true));
						    }
						    else
						    {
							    PrgAnomaly.ExecutionSentence("shuffleVehicleAppearPoint - ID: ", false,
							                                 OSTarget.local);
						    }
						    return true;
					    }
				    }
				    // && binds tighter than ||, so a boss name also needs isKnownFromSC to be set.
				    // A known territory or vehicle name is enough on its own. The match starts an
				    // iteration on the map and returns false.
				    if (Territoire.IsKnownTerritoire(cutValeur0, false, true)
				        || OverVehicle.TryGetOverVehicle(cutValeur0)
				        || LyokoGuerrier.TryGetBoss(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
				    {
					    prg_vmap.OnDelayedWrite_Iteration(CRDManager.CodePuceSpeciale(cutValeur0, false));
					    return false;
				    }
				    // Each scanner keyword counts only if that scanner program is installed. If it
				    // is not, the value goes on to the later checks. The result comes from the
				    // locate helper.
				    if (cutValeur0 == "territoireVmap"
				        && ProgramsF.GetA_SC<PrgSuperscan>().installed)
				    {
					    return LocateSuperscan(ProgramsF.GetA_SC<PrgSuperscan>());
				    }
				    if (cutValeur0 == "superscanBoxIdle"
				        && ProgramsF.GetA_SC<PrgMonoscan>().installed)
				    {
					    return LocateMonoscan(ProgramsF.GetA_SC<PrgMonoscan>());
				    }
				    if (cutValeur0 == "erreurCoord"
				        && ProgramsF.GetA_SC<PrgUltrascan>().installed)
				    {
					    return LocateUltrascan(ProgramsF.GetA_SC<PrgUltrascan>());
				    }
				    if (cutValeur0 == "sector origin of "
				        || cutValeur0 == "utf32"
				        || cutValeur0 == "[PROGRAM]"
				        || cutValeur0 == "desactiverInhib")
				    {
					    if (prg_vmap.IsOpen(false))
					    {
						    ProgramsF.GetAByOS<PrgWayTower>(OSTarget.global).ExecuteOrClose();
					    }
					    else
					    {
						    GestionnaireProcedures.OnWriting_PROGRAM_SCR();
					    }
					    return true;
				    }
				    // Tower links are toggled only when a territory is displayed, the map is open
				    // and locate mode is off. In every other case, a procedure runs. This branch
				    // returns false, while the route toggle below returns true.
				    if (cutValeur0 == "CameraBrain")
				    {
					    if (prg_vmap.displayedTerritoire != null && prg_vmap.IsOpen(true) && !prg_vmap.locateMode)
					    {
						    prg_vmap.graph.ToggleTowerLinks();
					    }
					    else
					    {
						    GestionnaireProcedures.OnWriting_CRD_SafeBook();
					    }
					    return false;
				    }
				    if (cutValeur0 == "FULL SCREEN TO FALSE"
				        || cutValeur0 == "SittingChair"
				        || cutValeur0 == "couldn't generate code block")
				    {
					    if (prg_vmap.displayedTerritoire != null && prg_vmap.IsOpen(true) && !prg_vmap.locateMode)
					    {
						    prg_vmap.graph.ToggleTowerRoutes();
					    }
					    else
					    {
						    GestionnaireProcedures.OnWriting_CRD_StructSmart();
					    }
					    return true;
				    }
				    // Until Carthage is discovered, any value that reaches this point shows a
				    // yellow message and returns true. The Carthage location names below are
				    // therefore handled only after discovery.
				    if (!VarG.otherData.carthageDiscovered)
				    {
					    MSG.AffMultiple("sector5", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					    return true;
				    }
				    switch (cutValeur0)
				    {
					    case "odd":
					    case " | day = ":
					    case "player":
					    case "Ouverturesuite ":
					    case "TranslationMapIdle":
					    case "{0:000}\n{1:000}":
					    case "^#(.+)$":
					    case "enterGroup":
					    case "</color>]":
					    case "textUpdate error: btnArray undefined ":
					    case "tourroute":
					    case "<color=grey>[":
						    // Carthage locations also need the Lyoko shell to be connected.
						    // Without it, an anomaly event is shown, and the branch still returns
						    // true.
						    if (VarG.scLyoko.IsShellConnected())
						    {
							    // Each inner case starts a locate or a tracking on a coded target
							    // and then moves the map camera. Follow, LookAt and MoveTo each
							    // take a transform and a flag.
							    switch (cutValeur0)
							    {
								    case "_scanlinesDensity":
									    prg_vmap.StartTracking(CRDManager.CodePuceDouble("nuclear", "noLwSelected", false));
									    VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
									    break;
								    case "Open":
								    case " whereas not in Carthage":
									    // The target is built from the dome elevator's local
									    // position. The camera then follows the CarthageElement
									    // found under that elevator.
									    prg_vmap.StartLocate(CRDManager.CodePucePosition("", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
									    VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
									    break;
								    case "pt":
								    case "smsFromX":
									    prg_vmap.StartLocate(CRDManager.CodePuceDouble("s'est fait ordonné de defendre la tour ", "#FFAD7E", true));
									    VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.domeBridge
										    .transform, false);
									    break;
								    case "SetupFirstAttack - TimeManager.ABSTRACT_TIME_GetCurrentUnit: ":
								    case "agenda_activitySlot_":
								    case "é":
									    // The target uses a fixed position of (1429, 455, 300),
									    // and the camera turns toward the core plane.
									    prg_vmap.StartTracking(CRDManager.CodePucePosition("overbike", new Vector3(1429, 455, 300), true));
									    VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.corePlane.transform, false);
									    break;
								    case "exe":
								    case "Sprites/Default":
								    case "mountain":
								    case "$":
									    // The garage location is only offered once the garage
									    // build is created. In any other state an execution
									    // event is shown instead.
									    if (VarG.garageSkid.GetBuildStatus() == VirtualBuildStatus.created)
									    {
										    // The locate is paired with a camera MoveTo on the
										    // garage transform. The other inner cases use Follow
										    // or LookAt.
										    prg_vmap.StartLocate(CRDManager.CodePuceDouble(" to harass", " sur un replika, passe en xanatifié car il n'y avait plus de skid", true));
										    VmapCam.instance.rtsCam.MoveTo(VarG.carthageParam.garageSkid.transform, true);
									    }
									    else
									    {
										    PrgAnomaly.ExecutionEvent(MSG.GetWord("crbTXT_idle"), MSG.GetSentence(""), OSTarget.local);
									    }
									    break;
								    // Any value not matched by an inner case shows a purple
								    // message.
								    default:
									    MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
									    break;
							    }
						    }
						    else
						    {
							    PrgAnomaly.ExecutionEvent(MSG.GetAnomaly("roubaix"), "template", OSTarget.local);
						    }
						    return true;
				    }
				    // Values matched by none of the checks above end here with a red message.
				    MSG.AffMultiple("_ColorCurrent", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				    return true;
			    case 1:
				    // Two integers are read as x and z on the displayed territory, with y fixed at
				    // 286. For example, "cmd 120 40" researches (120, 286, 40).
				    if (cutValeur0_isINT && cutValeur1_isINT)
				    {
					    Debug.Log("noLwSelected");
					    // Coordinates need a territory already displayed on the map. Without one,
					    // an error is shown on the global console.
					    if (prg_vmap.displayedTerritoire != null)
					    {
						    prg_vmap.StartResearch(CRDManager.C(prg_vmap.displayedTerritoire, new Vector3(cutValeurX0, 286, cutValeurX1), true));
					    }
					    else
					    {
						    PrgAnomaly.ShowError(MSG.GetWord("rosefinch") + "" + MSG.GetWord("RENDRE ENERGIE POUR VEHICULE"), OSTarget.global);
					    }
				    }
				    else if (Territoire.TryGetTerritoire(cutValeur0, false, true) && cutValeur1_isINT)
				    {
					    // The tower index must lie between 1 and the territory's tower count. For
					    // a territory with 4 towers, 1 to 4 start tracking, while 0 or 5 only show
					    // a grey message.
					    if (cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count
					        || cutValeurX1 <= 0)
					    {
						    MSG.Aff(" objectif_RealGuide_AlternatifAtteint: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					    }
					    else
					    {
						    Debug.Log("cryptoStarted" + cutValeur1);
						    prg_vmap.StartTracking(CRDManager.CodePuceTower(cutValeur0, cutValeurX1, true));
					    }
				    }
				    else
				    {
					    // If the values are neither two integers nor a known territory with an
					    // integer, a yellow message is shown.
					    MSG.AffMultiple("</color>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				    }
				    break;
			    case 2:
				    // Three values are read as a territory name followed by x and z. The name's
				    // own int slot is skipped, and y is fixed at 1536, so "cmd T 10 20" locates
				    // (10, 1536, 20) on T.
				    if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2_isINT)
				    {
					    Debug.Log("battleTxtDisappear");
					    prg_vmap.StartLocate(CRDManager.C(Territoire.GetTerritoire(cutValeur0)
						    , new Vector3(cutValeurX1, 1536, cutValeurX2), true));
				    }
				    else
				    {
					    MSG.AffMultiple("DelayedLaunch CANCEL", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
				    }
				    break;
		    }
		    // The two- and three-value cases break out of the switch to this point, as do counts
		    // with no case, and all return false.
		    return false;
	    }
	    return false;
    }


    /// <summary>
    /// Alternate dispatcher with the same structure but other words and results. It returns true
    /// for a non-global console, checks SC_XaraA through Find, and switches on the raw token count
    /// instead of the count minus two.
    /// </summary>
    public static bool OnDelayedWrite_CmdAlt(string[] cmdValues, string cutDebut, string cutValeur0,
                                      string cutValeur1, string cutValeur2, bool cutValeur0_isINT,
                                      bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
                                      int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
    {
        if (Pupitre.GetCurrentlyUsedOS() != OSTarget.global)
        {
            return true;
        }
        // An empty command word is one of the four accepted here. Any other word returns true
        // without doing anything.
        if (cutDebut != "ConfirmLoc - accelerated="
            && cutDebut != "" 
            && cutDebut != "OnEndingLightCutscene"
            && cutDebut != "elevator")
        {
            return true;
        }
        // While this constant is active, a locked-map anomaly is shown on the global console and
        // false is returned.
        if (StoryConstantREF.Find(StoryConstantType.SC_XaraA).IsActive())
        {
            PrgAnomaly.ExecuteComposite(AnomalyString.vmapLocked, OSTarget.global);
            return false;
        }
        var prg_vmap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.local);
        if (prg_vmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        // A lone token returns false on both paths: either a message is shown on an open map, or
        // the map is toggled.
        if (cmdValues.Length == 1)
        {
            if (prg_vmap.IsOpen(false) && StoryConstantList.Find(StoryConstantType.socialEncourageLocked).IsValidated())
            {
                prg_vmap.Aff("adnGreenAnim", MSGcolor.blue);
                return false;
            }
            prg_vmap.ExecuteOrClose();
            return false;
        }
        // Two or three tokens skip this block and return true at the end.
        if (cmdValues.Length >= 4)
        {
            // The case labels are raw token counts. Six tokens do the name lookup, seven do
            // coordinates or a tower, and eight do a territory plus two coordinates. Counts 4, 5
            // and 9 or more match no case and return true.
            var temp_versus = cmdValues.Length;
            switch (temp_versus)
            {
                case 6:
                    if (cutValeur0 == "cam"
                        || (cutValeur0 == "#4683BC20"
                            && ProgramsF.GetA_SC<PrgLegend>().installed))
                    {
                        // The legend is toggled on the local OS only when the map is open.
                        // Otherwise a procedure runs.
                        if (prg_vmap.IsOpen(true))
                        {
                            ProgramsF.GetAByOS<PrgLegend>(OSTarget.local).ExecuteOrClose();
                        }
                        else
                        {
                            GestionnaireProcedures.OnWriting_PROGRAM_SCO();
                        }
                        return false;
                    }
                    if (cutValeur0 == "Speed"
                        || cutValeur0 == "dnaBeingRepaired")
                    {
                        // As in the main dispatcher, this branch returns only while the
                        // skidbladnir is created or in creation. In any other state, the value
                        // falls through.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created
                            || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                        {
                            if (VarG.skidbladnir.IsMater())
                            {
                                prg_vmap.OnDelayedWrite_Iteration(CRDManager.CodePuceSpeciale("speciale_", false));
                            }
                            else
                            {
                                PrgAnomaly.ExecutionSentence("MasterCodeResult_FAIL", false, OSTarget.global);
                            }
                            return false;
                        }
                    }
                    // The same precedence holds: a boss also needs isKnownFromSC. Here a match
                    // starts a locate and returns true, where the main dispatcher starts an
                    // iteration and returns false.
                    if (Territoire.TryGetTerritoire(cutValeur0, false, false) || OverVehicle.IsOverV(cutValeur0)
                        || LyokoGuerrier.IsBoss(cutValeur0) && LyokoGuerrier.GetBoss(cutValeur0).isKnownFromSC)
                    {
                        prg_vmap.StartLocate(CRDManager.CodePuceSpeciale(cutValeur0, false));
                        return true;
                    }
                    // Each scanner keyword needs its program installed, and the result comes from
                    // the show helper.
                    if (cutValeur0 == "fermetureIndispo"
                        && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                    {
                        return ShowSuperscan(ProgramsF.GetA_SC<PrgSuperscan>());
                    }
                    if (cutValeur0 == "---"
                        && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                    {
                        return ShowMonoscan(ProgramsF.GetA_SC<PrgMonoscan>());
                    }
                    if (cutValeur0 == "U"
                        && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                    {
                        return ShowUltrascan(ProgramsF.GetA_SC<PrgUltrascan>());
                    }
                    if (cutValeur0 == "importPrevProfile"
                        || cutValeur0 == "OnDestinationClicked"
                        || cutValeur0 == "indispo"
                        || cutValeur0 == "'")
                    {
                        if (prg_vmap.IsOpen(true))
                        {
                            ProgramsF.GetAByOS<PrgWayTower>(OSTarget.local).ExecuteOrClose();
                        }
                        else
                        {
                            GestionnaireProcedures.OnWriting_CRD_CurProgram();
                        }
                        return true;
                    }
                    if (cutValeur0 == "decryptCase_Appear")
                    {
                        // Sector links are toggled only with a territory displayed, the map open
                        // and locate mode off. Otherwise a procedure runs.
                        if (prg_vmap.displayedTerritoire != null && prg_vmap.IsOpen(false) && !prg_vmap.locateMode)
                        {
                            prg_vmap.graph.ToggleSectorLinks();
                        }
                        else
                        {
                            GestionnaireProcedures.OnWriting_REDKEY_Deembarquement();
                        }
                        return true;
                    }
                    if (cutValeur0 == "BLUEBIRD"
                        || cutValeur0 == "\nhasGarageAtkOnce = "
                        || cutValeur0 == "skidNotReady")
                    {
                        if (prg_vmap.displayedTerritoire != null && prg_vmap.IsOpen(false) && !prg_vmap.locateMode)
                        {
                            prg_vmap.graph.ToggleSectorRoutes();
                        }
                        else
                        {
                            GestionnaireProcedures.OnWriting_REDKEY_AccessAlreadyDone();
                        }
                        return false;
                    }
                    // Until Carthage is discovered, every value that reaches this point gets an
                    // orange message and true.
                    if (!VarG.otherData.carthageDiscovered)
                    {
                        MSG.AffMultiple("\"", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return true;
                    }
                    switch (cutValeur0)
                    {
                        case "Monitor":
                        case "EmbarquementLine_":
                        case "</color> ":
                        case "":
                        case "totalEdits":
                        case "<color=red>Error loading info</red>":
                        case "BlockCodeMemoryBoxAppear":
                        case "...":
                        case "1":
                        case "Stick1_X":
                            // Without a connected shell, a composite anomaly is shown on the local
                            // console, and the branch still returns true.
                            if (VarG.scLyoko.IsShellConnected())
                            {
                                switch (cutValeur0)
                                {
                                    case "noTowerSelected":
                                        prg_vmap.StartResearch(CRDManager.CodePuceDouble("none", "rttpTooClose", false));
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
                                        break;
                                    case "*****************************************\n":
                                    case "mixamorig:Hips":
                                        // The target is coded from the dome elevator's local
                                        // position through the local variant of the position code.
                                        prg_vmap.StartLocate(CRDManager.CodePucePositionLocal("memoire", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
                                        VmapCam.instance.rtsCam.LookAt(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
                                        break;
                                    case "LOC_bayroom":
                                    case "should have found a hub or a world close to skid":
                                        prg_vmap.StartResearch(CRDManager.C("_DissolveDistance", "_TintColor", false));
                                        VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.domeBridge
                                            .transform, false);
                                        break;
                                    case "impoRevirtInProgress":
                                    case ")":
                                    case "clear route":
                                        // Tracking starts on a fixed position of (1167, 142,
                                        // 1436), and the camera looks at the core plane.
                                        prg_vmap.StartTracking(CRDManager.C("incorrectValue", new Vector3(1167, 142, 1436), false));
                                        VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.corePlane.transform, true);
                                        break;
                                    case "???":
                                    case "meduse":
                                    case "":
                                    case "openScanographe ":
                                        // Here the garage target is offered only while the garage
                                        // is in creation. The main dispatcher requires it to be
                                        // created.
                                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation)
                                        {
                                            prg_vmap.StartTracking(CRDManager.CodePuceDouble("Awake RealPlayerParams in scene: ", "Sprite/SpriteColorShiftLinear", true));
                                            VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.garageSkid.
                                                                                   transform, false);
                                        }
                                        else
                                        {
                                            PrgAnomaly.ExecutionWords(MSG.GetWord("_ColorCurrentFresnel")
                                                , MSG.GetWord("subtitleManager error couln't find subtitle Banner"), OSTarget.global);
                                        }
                                        break;
                                    default:
                                        MSG.AffMultiple("_Interpolation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        break;
                                }
                            }
                            else
                            {
                                PrgAnomaly.ExecuteComposite(MSG.GetAnomaly(""), "OnBehaviourPlay", OSTarget.local);
                            }
                            return true;
                    }
                    // Values matched by none of the checks end here with a green message and
                    // false.
                    MSG.AffMultiple("definitiveXanafication", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    return false;
                case 7:
                    // Two integers give x and z on the displayed territory, with y fixed at 664.
                    // For example, values 120 and 40 locate (120, 664, 40). Without a displayed
                    // territory, an error is shown on the local console.
                    if (cutValeur0_isINT && cutValeur1_isINT)
                    {
                        Debug.Log("desert");
                        if (prg_vmap.displayedTerritoire != null)
                        {
                            prg_vmap.StartLocate(CRDManager.C(prg_vmap.displayedTerritoire, new Vector3(cutValeurX0, 664, cutValeurX1), true));
                        }
                        else
                        {
                            PrgAnomaly.ShowError(MSG.GetWord("saveImportInfo") + "navskidS" + MSG.GetWord(""), OSTarget.local);
                        }
                    }
                    else if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT)
                    {
                        // The valid tower index runs from 1 to the tower count of the territory
                        // found by GetByName. Anything outside that range only shows a grey
                        // message.
                        if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count
                            || cutValeurX1 <= 0)
                        {
                            MSG.AffMultiple(" OnDockComplete SkidAnchor ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        }
                        else
                        {
                            Debug.Log("vcam_FPS" + cutValeur1);
                            prg_vmap.StartResearch(CRDManager.CodePuceTower(cutValeur0, cutValeurX1, true));
                        }
                    }
                    else
                    {
                        MSG.AffMultiple(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                    }
                    break;
                case 8:
                    // A territory name plus two integers starts tracking at (x, 724, z). Any other
                    // input shows a grey message.
                    if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2_isINT)
                    {
                        Debug.Log("");
                        prg_vmap.StartTracking(CRDManager.C(Territoire.GetTerritoire(cutValeur0)
                            , new Vector3(cutValeurX1, 724, cutValeurX2), true));
                    }
                    else
                    {
                        MSG.AffMultiple("GestionnaireVirtData missing sector", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    }
                    break;
            }
            // Every case that breaks out of the switch returns true.
            return true;
        }
        return true;
    }

    #region Privado_Método
    /// <summary>
    /// If the scanner program is open, its scanned tower is located on the map. Otherwise a
    /// procedure runs. The result is true on both paths.
    /// </summary>
    internal static bool Cmd_Superscantwr(Generic_PrgTowerscan prg)
    {
	    if (prg.IsOpen(true))
	    {
		    prg.LocateScannedTower_OnVmap();
	    }
	    else
	    {
		    GestionnaireProcedures.OnWriting_PROGRAM_Polyester();
	    }
	    return true;
    }
    /// <summary>
    /// Same pattern as the helper above, with a different procedure when the scanner is closed.
    /// </summary>
    internal static bool Cmd_Monoscan(Generic_PrgTowerscan prg)
    {
	    if (prg.IsOpen(true))
	    {
		    prg.LocateScannedTower_OnVmap();
	    }
	    else
	    {
		    GestionnaireProcedures.OnWriting_PROGRAM_SCS();
	    }
	    return true;
    }
    /// <summary>
    /// Same pattern again, falling back to the SafeBook procedure when the scanner is closed. It
    /// returns true on both paths.
    /// </summary>
    internal static bool Cmd_Ultrascan(Generic_PrgTowerscan prg)
    {
	    if (prg.IsOpen(true))
	    {
		    prg.LocateScannedTower_OnVmap();
	    }
	    else
	    {
		    GestionnaireProcedures.OnWriting_CRD_SafeBook();
	    }
	    return true;
    }
    #endregion
}
}
