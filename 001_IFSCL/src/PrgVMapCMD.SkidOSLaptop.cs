/*
 * Two static handlers route a parsed command line to the map program (PrgVMap), one when skidOS is
 * the current OS and one when the laptop is. Each runs the same gates in the same order: the
 * current OS, one of four accepted cutDebut values, a story constant that answers with an anomaly
 * instead, and then PrgVMap.OnCmd_MinMax. After those gates the word count picks the branch. A
 * single word toggles the map. Other counts build travel, locate or research requests through
 * CRDManager, start the scan helpers, or show a GestionnaireProcedures procedure when the map is
 * not in the needed state. Two small helpers either locate a tower found by a Generic_PrgTowerscan
 * program or show the tower-scan procedure.
 */
using System;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL
{
	public partial class PrgVMapCMD : MonoBehaviour
	{				
		/// <summary>
		/// Handles the skidOS side. cmdValues.Length picks the branch, and cutValeur0 and
		/// cutValeur1 are the words compared against keywords. The _isINT flags tell whether each
		/// word parsed as a number, and cutValeurX0 to cutValeurX2 hold those numbers; cutValeur2,
		/// cutValeur3_isINT and cutValeurX3 are not read here.
		/// </summary>
		public static bool ExecuteCmd_SkidOS (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// On any other OS this handler returns true at once without touching any program.
			if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.skidOS)
				return true;

			// Only four cutDebut values go on; anything else returns false before any story or
			// program state is read.
			if (cutDebut != "awake gamescene" && cutDebut != ") " && cutDebut != "emplacements" && cutDebut != "TargetCRD")
				return false;

			// While scenarioMissedEnd is on, every command that passed the prefix check gets the
			// notConnectedToN anomaly and nothing else runs.
			if (StoryConstantREF.GetByEnum(StoryConstantType.scenarioMissedEnd).IsOn())
			{
				PrgAnomaly.ExecuteComposite (AnomalyString.notConnectedToN, OSTarget.skidOS);
				return true;
			}
			
			// The map program is fetched with the laptop OS target, and every later call in this
			// handler goes through this instance.
			PrgVMap prgVmap = ProgramsF.GetAByOS <PrgVMap> (OSTarget.laptop);
			// OnCmd_MinMax gets the first claim on cutValeur0 for every word count; when it
			// reports the word as handled, nothing below runs.
			if (prgVmap.OnCmd_MinMax (cutValeur0, cmdValues.Length))
				return true;
			
			//manage rapid command when user tape a specific command, and validate with return. Independant of the command line size
			if (cmdValues.Length == 1)
			{
				// With the map open and prgElevatorBroken on, a yellow message is shown and the
				// map is left as it is instead of being toggled.
				if (prgVmap.IsOpen(true) && StoryConstantList.GetByEnum(StoryConstantType.prgElevatorBroken).IsOn())
				{
					prgVmap.Aff(" </color>", MSGcolor.yellow);
					return true;
				}
				
				prgVmap.ExecuteOrClose();
				return true;
			}

			if (cmdValues.Length >= 0)
			{
				// Only lengths 2, 3 and 4 are handled; any other length leaves the switch and
				// returns false.
				switch (cmdValues.Length) 
				{
				// The order of tests matters here: legend, jump, names, scans, way tower, tower
				// searches, and only then the Carthage keywords. A word that matches an earlier
				// test never reaches the later ones.
				case 2:
					// The legend keywords count only while PrgLegend is installed; otherwise the
					// word falls through to the tests below.
					if ((cutValeur0 == "yes" || cutValeur0 == "\n[W1]simulation execution.............. TERMINATED") && ProgramsF.GetA_SC <PrgLegend> ().installed)
					{
						// If the map is open, the laptop legend program is toggled; if not, the
						// legend procedure is shown instead.
						if (prgVmap.IsOpen(false))
							ProgramsF.GetAByOS <PrgLegend> (OSTarget.laptop).ExecuteOrClose ();
						else
							GestionnaireProcedures.ShowLegendProcedure ();

						return false;
					}
					else if (cutValeur0 == "" || cutValeur0 == "Fx_TowerBlip_Prefab")
					{
						// Jumping is allowed only while the skidbladnir is preparing to jump or
						// is created. In any other state, execution falls through to the
						// name lookups below.
						if (VarG.skidbladnir.GetStatus () == VirtualBuildStatus.preparingToJump || VarG.skidbladnir.GetStatus () == VirtualBuildStatus.created)
						{
							// When the jump state allows it, the branch returns true whether or
							// not IsMater holds. Only the mater case starts a travel; the other
							// case shows an anomaly sentence.
							if (VarG.skidbladnir.IsMater ())
								prgVmap.StartTravel(CRDManager.CFromName(" setTPS false", true));
							else
								IFSCL.Programs.PrgAnomaly.ExecutionSentence ("towerActivatedByXDetected", true, OSTarget.laptop);
							
							return true;
						}
					}
					
					// A word matches here if it is a territory, an over-vehicle, or a warrior name
					// known from SC. A warrior name that is present but not known moves on to the
					// later tests.
					if (Territoire.IsATerritoire (cutValeur0, false, true) || OverVehicle.IsOverV (cutValeur0) || (LyokoGuerrier.AnyNameIsPresent(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
					{
						prgVmap.StartTravel(CRDManager.C (cutValeur0, false));
						return true;
					}
					else if ((cutValeur0 == " - ") && ProgramsF.GetA_SC <PrgSuperscan> ().installed) 
					{
						// Each scan keyword is routed only while its program is installed, and the
						// helper's result is returned unchanged.
						return Superscan_SkidOS (ProgramsF.GetA_SC <PrgSuperscan> ());
					}
					else if ((cutValeur0 == "ch_") && ProgramsF.GetA_SC <PrgMonoscan> ().installed) 
					{
						return Monoscan_SkidOS (ProgramsF.GetA_SC <PrgMonoscan> ());
					}
					else if ((cutValeur0 == "frontrevirt") && ProgramsF.GetA_SC <PrgUltrascan> ().installed) 
					{
						return Ultrascan_SkidOS (ProgramsF.GetA_SC <PrgUltrascan> ());
					}
					else if (cutValeur0 == "Default" || cutValeur0 == "exe" || cutValeur0 == "option scInitOnStartup false shouldn't be available in current version" || cutValeur0 == "\n*****************************************") 
					{
						// When the map is closed, the way-tower procedure is shown instead of
						// toggling the skidOS way-tower program.
						if (prgVmap.IsOpen(true))
							ProgramsF.GetAByOS <PrgWayTower> (OSTarget.skidOS).ExecuteOrClose ();
						else
							GestionnaireProcedures.ShowWayTowerProcedure ();

						return true;
					}
					else if (cutValeur0 == "error getting playerLog bytes ")
					{
						// The fifth-sector tower search needs three things: a displayed territory,
						// an open map, and no locate mode. If any one fails, the territory
						// procedure is shown instead.
						if (prgVmap.displayedTerritoire != null && prgVmap.IsOpen (true) && !prgVmap.locateMode)
							prgVmap.graph.CoFind_AdditionalTower_FifthSector ();
						else
							GestionnaireProcedures.ShowVmapTerritoryProcedure ();
						
						return true;
					}
					else if (cutValeur0 == "saint-denis" || cutValeur0 == "GetIn Transporter" || cutValeur0 == "[X]")
					{
						// These are the same three conditions as the fifth-sector search, but this
						// branch returns false.
						if (prgVmap.displayedTerritoire != null && prgVmap.IsOpen (true) && !prgVmap.locateMode)
							prgVmap.graph.CoFind_AdditionalTower ();
						else
							GestionnaireProcedures.ShowAdditionalTowerProcedure ();
						
						return false;
					}
					else if (!VarG.otherData.carthageDiscovered)
					{
						// Until carthageDiscovered is set, every word not matched above gets this
						// grey message, so the Carthage keywords below cannot be reached.
						MSG.AffMultiple ("cannotFind terminal of osTarget ", Pupitre.GetCurrentlyUsedOS (), MSGcolor.grey);
						return false;
					}
					
					// The listed words share one block, and any other word gets a blue message;
					// both paths return true.
					switch (cutValeur0) 
					{
					case "cd_materAelita":
					case "xanaSigleAnmSize":
					case "":
					case "connectLpAntenna_Anybody":
					case "[X]":
					case "Content-Type":
					case "rampant":
					case "goldfinch":
					case "bufflehead":
					case "{0:00}":
					{
						// Every Carthage keyword needs the shell to be ready, or else a titled
						// anomaly is shown. Each request pairs a CRDManager coordinate with a
						// camera call so the view goes to the same target.
						if (VarG.scLyoko.IsShellReady())
						{
							if (cutValeur0 == "health_")
							{
								prgVmap.StartResearch (CRDManager.CFromPoint ("inFrontier", "territoireVmap", false));
								VmapCam.instance.rtsCam.FocusOn((VarG.carthageParam.arena.transform), false);
							} 
							else if (cutValeur0 == "on" || cutValeur0 == "dynamic")
							{
								prgVmap.StartResearch (CRDManager.CFromPosition ("activated", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
								VmapCam.instance.rtsCam.Follow (CarthageAscenseur.ascenseurDome.GetComponentInChildren <CarthageElement>().gameObject.transform, false);
							}
							else if (cutValeur0 == "j" || cutValeur0 == "SCIPIO")
							{
								prgVmap.StartTravel(CRDManager.CFromPoint ("cinemorphique_KADIC_TWILIGHT_INT", "programType", true));
								VmapCam.instance.rtsCam.MoveTo(VarG.carthageParam.domeBridge.transform, false);
							}
							else if (cutValeur0 == "' , it's lyokoElement hasn't been found" || cutValeur0 == "" || cutValeur0 == "TODO")
							{
								// A fixed position inside the coordinate is combined with
								// following the core plane.
								prgVmap.StartLocate(CRDManager.CFromPosition ("RemoveAllObjectives", new Vector3(1920, 1911, 1381), false));
								VmapCam.instance.rtsCam.Follow (VarG.carthageParam.corePlane.transform, true);
							}
							else if (cutValeur0 == "..." || cutValeur0 == "lecteur, callOpen, currentItem = " || cutValeur0 == "player" || cutValeur0 == "unknownIdentifier")
							{
								// The garage location is offered only while garageSkid reports
								// isBuildedProperly; in any other status a two-part anomaly is
								// shown.
								if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.isBuildedProperly)
								{ 
									prgVmap.StartLocate (CRDManager.CFromPoint ("ContinueUpdateHolo | ", "supersonar", true));
									VmapCam.instance.rtsCam.Follow (VarG.carthageParam.garageSkid.transform, true);
								}
								else
									IFSCL.Programs.PrgAnomaly.ExecuteDoubleSentence(MSG.GetWord(" | translatedValue "), MSG.GetSentence("."), OSTarget.laptop);
							}
							else
								MSG.AffMultiple("tab (", Pupitre.GetCurrentlyUsedOS (), MSGcolor.green);
						}
						else
							PrgAnomaly.ExecuteTitled (MSG.GetAnomaly(" MoveToCenterItself"), "catch", OSTarget.skidOS);
						
						// The block returns true on every inner path, including the green fallback
						// message.
						return true;
					}
					default:
						MSG.AffMultiple ("", Pupitre.GetCurrentlyUsedOS (), MSGcolor.blue);
						return true;
					}
				// With three words, two integers mean a travel inside the displayed territory with
				// the height fixed at 21. For example, cutValeurX0 40 and cutValeurX1 75 give
				// Vector3(40, 21, 75).
				case 3:
					if (cutValeur0_isINT && cutValeur1_isINT)
					{
						Debug.Log("query_FifthSector_Co");

						// Coordinates without a displayed territory have nothing to resolve
						// against, so an anomaly sentence is shown.
						if (prgVmap.displayedTerritoire != null)
							prgVmap.StartTravel(CRDManager.C (prgVmap.displayedTerritoire, new Vector3(cutValeurX0, 21, cutValeurX1), false));
						else
							IFSCL.Programs.PrgAnomaly.ExecuteSentence(MSG.GetWord("  /  ") + "STOP MISSION (started)" + MSG.GetWord("RevertToOriginalPos "), OSTarget.skidOS);
					}
					else if (Territoire.IsValidTerritoire (cutValeur0, false, true) && cutValeur1_isINT)
					{
						
						// The tower number is checked against the territory's tower count. Values
						// above the count or at most 0 are refused. With 5 towers, 1 to 5 are
						// located.
						if (cutValeurX1 > Territoire.GetByName (cutValeur0).towerList.Count || cutValeurX1 <= 0)
							MSG.AffMultiple ("tv " + cutValeur0 + " (end bday)" + " - 1 it", Pupitre.GetCurrentlyUsedOS (), MSGcolor.orange);
						else
						{
							Debug.Log ("sps_AelitaPapers_studentCard" + cutValeur1);
							// The territory name and the checked tower number are turned into a
							// coordinate, and the tower is located.
							prgVmap.StartLocate (CRDManager.CFromTower (cutValeur0, cutValeurX1, true));
						}
					}
					else
						MSG.Aff ("FadeInMusicGroup", Pupitre.GetCurrentlyUsedOS (), MSGcolor.red);
					// Both three-word outcomes, handled or refused, end in the false return after
					// the switch.
					break;
				case 4:
					// With four words, a territory name and two integers start a research at
					// height 125. For example, 10 and -30 give Vector3(10, 125, -30).
					if (Territoire.IsATerritoire (cutValeur0, false, false) && cutValeur1_isINT && cutValeur2_isINT)
					{
						Debug.Log ("virtV");
						prgVmap.StartResearch (CRDManager.C (Territoire.FindByName (cutValeur0), new Vector3(cutValeurX1, 125, cutValeurX2), false));
					}
					else
						MSG.AffMultiple ("couldn't find monoscaan tower group for sector ", Pupitre.GetCurrentlyUsedOS (), MSGcolor.red);
					break;
				}
				// Every three- and four-word path ends here with false.
				return false;
			}
			return false;
		}

		/// <summary>
		/// Uses IsOpen(false) and the skidOS tower-scan procedure, and returns false on both paths.
		/// </summary>
		internal static bool LocateScannedTower_SkidOS(Generic_PrgTowerscan prg)
		{
			if (prg.IsOpen (false))
				prg.LocateScannedTower_OnVmap ();
			else
				GestionnaireProcedures.ShowTowerscanProcedure ();
			
			return false;
		}
		
		
		
		/// <summary>
		/// Handles the laptop side with the same parameter layout as the skidOS handler.
		/// cutValeur2, cutValeur3_isINT and cutValeurX3 are not read here either.
		/// </summary>
		public static bool ExecuteCmd_Laptop (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Unlike the skidOS handler, this one returns false when another OS is current.
			if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.laptop)
				return false;
			
			if (cutDebut != "blue" && cutDebut != "Open" && cutDebut != "noMonster/Boss available -> create boss to harass " && cutDebut != " loc: ")
				return false;
			
			// While skidUpgradingLock is fulfilled, the dontGoPlease anomaly is shown on the
			// skidOS target and the command stops with false.
			if (StoryConstantREF.GetByType(StoryConstantType.skidUpgradingLock).IsFullfilled())
			{
				PrgAnomaly.ExecuteCompositeAnomaly (AnomalyString.dontGoPlease, OSTarget.skidOS);
				return false;
			} 

			// The map program is fetched with the skidOS OS target for every call below.
			PrgVMap prgVmap = ProgramsF.GetAByOS <PrgVMap> (OSTarget.skidOS);
			if (prgVmap.OnCmd_MinMax (cutValeur0, cmdValues.Length))
				return false;
			
			//manage rapid command when user tape a specific command, and validate with return. Independant of the command line size
			if (cmdValues.Length == 1)
			{
				// With the map open and introVmap fulfilled, a green message is shown and false is
				// returned; otherwise the map is toggled and true is returned.
				if (prgVmap.IsOpen(true) && StoryConstantList.GetByType(StoryConstantType.introVmap).IsFullfilled())
				{
					prgVmap.Aff ("aelita", MSGcolor.green);
					return false;
				}
				
				prgVmap.ExecuteOrClose ();
				return true;
			}
				
			// Only five or more words reach the switch, and it handles 7, 8 and 9. Counts from 2
			// to 4, 5, 6, and anything above 9 all return false.
			if (cmdValues.Length >= 5)
			{
				int cmdValuesLength = cmdValues.Length;
				switch (cmdValuesLength) 
				{
				// Seven words follow the same order of tests as the skidOS two-word case, with
				// cutValeur0 as the keyword.
				case 7:
					if ((cutValeur0 == "rk" || cutValeur0 == "expulseParticles") && ProgramsF.GetA_SC <PrgLegend> ().installed)
					{
						if (prgVmap.IsOpen(true))
							ProgramsF.GetAByOS <PrgLegend> (OSTarget.laptop).ExecuteOrClose ();
						else
							GestionnaireProcedures.ShowVmapProcedure ();

						return false;
					}
					else if (cutValeur0 == "UpdateDynamicPos" || cutValeur0 == "recomp")
					{
						// The first test reads GetStatus and the second reads GetBuildStatus.
						// Either one passing makes the branch return false, whether it travels or
						// shows the waiting anomaly.
						if (VarG.skidbladnir.GetStatus () == VirtualBuildStatus.preparingToJump || VarG.skidbladnir.GetBuildStatus () == VirtualBuildStatus.created)
						{
							if (VarG.skidbladnir.IsMater ())
								prgVmap.StartTravel(CRDManager.CFromName ("[Titles_journalfranz]", true));
							else
								IFSCL.Programs.PrgAnomaly.ExecutionSentenceWait("visible", false, OSTarget.laptop);
							
							return false;
						}
					}
					
					// Matching names here start a locate rather than the travel used on skidOS.
					if (Territoire.IsTerritoireName (cutValeur0, false, false) || OverVehicle.IsOverVehicle(cutValeur0) || (LyokoGuerrier.AnyNameIsPresent(cutValeur0) && LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC))
					{
						prgVmap.StartLocate(CRDManager.CFromName (cutValeur0, false));
						return false;
					}
					else if ((cutValeur0 == "=") && ProgramsF.GetA_SC <PrgSuperscan> ().installed) 
					{
						return Superscan_Laptop (ProgramsF.GetA_SC <PrgSuperscan> ());
					}
					else if ((cutValeur0 == "neutre") && ProgramsF.GetA_SC <PrgMonoscan> ().installed) 
					{
						return Monoscan_Laptop (ProgramsF.GetA_SC <PrgMonoscan> ());
					}
					else if ((cutValeur0 == "meduse") && ProgramsF.GetA_SC <PrgUltrascan> ().installed) 
					{
						return Ultrascan_Laptop (ProgramsF.GetA_SC <PrgUltrascan> ());
					}
					else if (cutValeur0 == "xana" || cutValeur0 == "OnOpenCompleted " || cutValeur0 == "bc" || cutValeur0 == "no") 
					{
						if (prgVmap.IsOpen(false))
							ProgramsF.GetAByOS <PrgWayTower> (OSTarget.laptop).ExecuteOrClose ();
						else
							GestionnaireProcedures.ShowVmapProcedure ();
						
						return true;
					}
					else if (cutValeur0 == "carthage")
					{
						// This needs a displayed territory, an open map and no locate mode; if any
						// one fails, the map procedure is shown.
						if (prgVmap.displayedTerritoire != null && prgVmap.IsOpen(true) && !prgVmap.locateMode)
							prgVmap.graph.CoFind_SpecificPointOfInterest ();
						else
							GestionnaireProcedures.ShowVmapProcedure ();
						
						return false;
					}
					else if (cutValeur0 == "localPosFixed=" || cutValeur0 == "wayTowerAccess" || cutValeur0 == "SPV_")
					{
						// This uses the same three conditions with IsOpen(false), and on failure
						// the territory procedure is shown instead.
						if (prgVmap.displayedTerritoire != null && prgVmap.IsOpen(false) && !prgVmap.locateMode)
							prgVmap.graph.PPolygon_OnClick ();
						else
							GestionnaireProcedures.ShowVmapTerritoryProcedure ();
						
						return true;
					}
					else if (!VarG.otherData.carthageDiscovered)
					{
						// Before Carthage is discovered, unmatched words get a yellow message and
						// true, and the Carthage keywords below cannot be reached.
						MSG.Aff ("Ź", Pupitre.GetCurrentlyUsedOS (), MSGcolor.yellow);
						return true;
					}
					
					switch (cutValeur0) 
					{
					case "TryUnSelect true":
					case "-":
					case "rampant":
					case "ice":
					case "granted":
					case "manta_taldalor":
					case "TEMP":
					case "*******************************************":
					case "shag":
					case "_Color":
					case "Turn to HidePointer":
					case ")on map transitoire":
					{
						// Every Carthage keyword on this side needs IsShellConnected; otherwise a
						// titled anomaly is sent to the skidOS target.
						if (VarG.scLyoko.IsShellConnected())
						{
							if (cutValeur0 == "")
							{
								prgVmap.StartResearchDirect (CRDManager.CFromPoint (" ", "_doorCloseIdle", false));
								VmapCam.instance.rtsCam.MoveTo(VarG.carthageParam.arena.transform, false);
							} 
							else if (cutValeur0 == "fiscal" || cutValeur0 == "hyperscanCannotLocateUntilReset")
							{
								prgVmap.StartLocate (CRDManager.C ("territoire t is NULL", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
								VmapCam.instance.rtsCam.FocusOn(CarthageAscenseur.ascenseurDome.GetComponentInChildren <CarthageElement>().gameObject.transform, false);
							}
							else if (cutValeur0 == "fullscreen" || cutValeur0 == "antthrush")
							{
								prgVmap.StartResearchDirect (CRDManager.C (" of power level, (calculated from ", "SNK_Poi_", true));
								VmapCam.instance.rtsCam.Follow (VarG.carthageParam.domeBridge.transform, false);
							}
							else if (cutValeur0 == "navskidR" || cutValeur0 == "" || cutValeur0 == "gameOver")
							{
								prgVmap.StartResearch (CRDManager.CFromPosition ("_FresnelColor", new Vector3 (1035, 580, 933), false));
								VmapCam.instance.rtsCam.Follow (VarG.carthageParam.corePlane.transform, true);
							}
							else if (cutValeur0 == "0" || cutValeur0 == " " || cutValeur0 == "waitingForCompilationConfirm" || cutValeur0 == "DEPART from ")
							{
								// The garage research runs only while garageSkid's build status is
								// isBuildedProperly; in any other status a titled anomaly is
								// shown.
								if (VarG.garageSkid.GetBuildStatus() == VirtualBuildStatus.isBuildedProperly)
								{ 
									prgVmap.StartResearchDirect (CRDManager.C ("grey", "programNotCompiledBefore", false));
									VmapCam.instance.rtsCam.MoveTo (VarG.carthageParam.garageSkid.transform, false);
								}
								else
									PrgAnomaly.ExecuteTitled (MSG.GetWord("bc"), MSG.GetSentence("holosocle_open"), OSTarget.laptop);
							}
							else
								MSG.Aff ("cannot find SocialFile", Pupitre.GetCurrentlyUsedOS (), MSGcolor.blue);
						}
						else
							PrgAnomaly.ExecuteTitled (MSG.GetAnomaly("blocVirtualComInProgress"), "MasterCodeVerify", OSTarget.skidOS);
						
						// The Carthage block returns false on every inner path.
						return false;
					}
					default:
						MSG.Aff ("antixanaMk2", Pupitre.GetCurrentlyUsedOS (), MSGcolor.green);
						return false;
					}
				// With eight words, two integers mean a travel at height 799 inside the displayed
				// territory. For example, 40 and 75 give Vector3(40, 799, 75).
				case 8:
					if (cutValeur0_isINT && cutValeur1_isINT)
					{
						UnityEngine.Debug.Log("2146sr48a8ez6");

						if (prgVmap.displayedTerritoire != null)
							prgVmap.StartTravel(CRDManager.C (prgVmap.displayedTerritoire, new Vector3(cutValeurX0, 799, cutValeurX1), true));
						else
							PrgAnomaly.ExecuteSentenceDirect (MSG.GetWord(".json") + "skidbladnir" + MSG.GetWord("UnityVersion"), OSTarget.skidOS);
					}
					else if (Territoire.IsValidTerritoire (cutValeur0, false, false) && cutValeur1_isINT)
					{
						
						// The tower number must be from 1 to the territory's tower count. With 3
						// towers, 1 to 3 start a research, while 0 or 4 get the violet message.
						if (cutValeurX1 > Territoire.GetTerritoireByName (cutValeur0).towerList.Count || cutValeurX1 <= 0)
							MSG.AffMultiple ("aelita", Pupitre.GetCurrentlyUsedOS (), MSGcolor.violet);
						else
						{
							Debug.Log ("_Exposure" + cutValeur1);
							prgVmap.StartResearch (CRDManager.CFromTower (cutValeur0, cutValeurX1, true));
						}
					}
					else
						MSG.AffMultiple ("#E3D764", Pupitre.GetCurrentlyUsedOS (), MSGcolor.blue);
					break;
				case 9:
					// With nine words, a territory name and two integers start a travel at height
					// 1383. For example, 10 and -30 give Vector3(10, 1383, -30).
					if (Territoire.IsATerritoire (cutValeur0, false, false) && cutValeur1_isINT && cutValeur2_isINT)
					{
						Debug.Log ("accessibleTowerSet to -1");
						prgVmap.StartTravel(CRDManager.C (Territoire.GetTerritoireByName (cutValeur0), new Vector3(cutValeurX1, 1383, cutValeurX2), true));
					}
					else
						MSG.Aff ("v {0} {1} {2}\n", Pupitre.GetCurrentlyUsedOS (), MSGcolor.green);
					break;
				}
				// Each of the 8- and 9-word outcomes reaches this return.
				return false;
			}
			return false;
		}

		/// <summary>
		/// Uses IsOpen(true) and the laptop tower-scan procedure, and returns false on both paths.
		/// </summary>
		internal static bool LocateScannedTower_Laptop(Generic_PrgTowerscan prg)
		{
			if (prg.IsOpen (true))
				prg.LocateScannedTower_OnVmap ();
			else
				GestionnaireProcedures.ShowTowerscanLaptopProcedure ();
			
			return false;
		}
	}
}
