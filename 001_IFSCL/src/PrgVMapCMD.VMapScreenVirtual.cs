/*
 * Routes typed map-program commands for two consoles, plus two tower-scan helpers.
 * OnCmd_VMapVirtual acts only when the Virtual console is in use, and OnCmd_VMapScreen only when
 * the Screen console is in use. Each one checks the command head and a story flag, then fetches
 * the PrgVMap instance for its console and offers it the min/max command first. After that it
 * branches on the argument count: no argument opens or closes the map, some counts take a
 * territory or coordinates, and one count matches keywords against targets, scan programs,
 * sub-programs, graph commands and the carthage targets. The boolean each method returns goes back
 * to the caller.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace IFSCL
{
	public partial class PrgVMapCMD : MonoBehaviour
	{
		/// <summary>
		/// cmdValues is used only for its length. The cutValeur strings and the cutValeurX integers
		/// are parallel views of the first tokens, and each integer is read only after its matching
		/// isINT flag has been checked. For example, with seven values where the first two are
		/// integers 5 and 12, the search point becomes (5, 1053, 12).
		/// </summary>
		public static bool OnCmd_VMapVirtual(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Nothing runs unless the console in use is Virtual; any other console returns true
			// without acting.
			if (global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.Virtual)
			{
				return true;
			}
			// Only these four command heads go on; any other head returns true without acting.
			if (cutDebut != "centrage " && cutDebut != "A" && cutDebut != "<line-indent=29>fragmentends</line-indent>\n" && cutDebut != "_3D_B")
			{
				return true;
			}
			// While this story constant is on, an anomaly is shown on the Virtual console and
			// nothing else runs, not even the map lookup.
			if (StoryConstantREF.GetByType(StoryConstantType.HackingPlanetSkippintro).IsOn())
			{
				global::IFSCL.Programs.PrgAnomaly.ExecuteComposite(AnomalyString.SYNCING_STEAM_VR, OSTarget.Virtual);
				return true;
			}
			// Every branch below acts on this one map instance bound to the Virtual console.
			global::IFSCL.Programs.PrgVMap aByOS = global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgVMap>(OSTarget.Virtual);
			// This runs before any count check, so the min/max handler gets the first token
			// whatever the count is; a true result ends the command.
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// With no arguments the map is toggled. The exception is an open map while the
			// cutscene-respawn flag is on: that prints an empty line and returns false.
			if (cmdValues.Length == 0)
			{
				if (aByOS.IsOpen(false) && StoryConstantList.GetByType(StoryConstantType.Stargate_Debug_ClosedGeometry).CutSceneRespawnIsOn())
				{
					aByOS.Aff("", MSGcolor.white);
					return false;
				}
				aByOS.ExecuteOrClose();
				return true;
			}
			// Counts 1 to 5 skip everything and return false at the end. Counts 7 and 8 are
			// parsed, while 9 or more do nothing and return true. A count of 6 goes to keyword
			// matching.
			if (cmdValues.Length >= 6)
			{
				int length = cmdValues.Length;
				if (length != 6)
				{
					if (length == 7)
					{
						// Both flags are plain booleans, so the non-short-circuit & gives the same
						// result as &&.
						if (cutValeur0_isINT & cutValeur1_isINT)
						{
							Debug.Log("multiagent");
							// Bare coordinates need a displayed territory to place them in;
							// otherwise an anomaly is shown instead.
							if (aByOS.displayedTerritoire != null)
							{
								aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C(aByOS.displayedTerritoire, new Vector3((float)cutValeurX0, 1053f, (float)cutValeurX1), true));
							}
							else
							{
								global::IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetAnomaly(" objectif_RealGuide_AlternatifAtteint: ") + "<color=white>" + MSG.GetWord(" "), OSTarget.Virtual);
							}
						}
						else if (global::IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, true) & cutValeur1_isINT)
						{
							// The & still calls IsATerritoire even when the number flag is false.
							// On this path GetByName is looked up again for the tower count. A
							// number of 0, a negative, or one above the count gives the bug-report
							// message.
							if (cutValeurX1 > global::IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
							{
								MSG.Aff("bugReport", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							}
							else
							{
								Debug.Log("tui" + cutValeur1);
								// The tower number is passed on unchanged as the second coordinate
								// argument.
								aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C(cutValeur0, cutValeurX1, true));
							}
						}
						else
						{
							MSG.Aff("supersonar", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
					}
					else if (length == 8)
					{
						// Eight values mean a territory name plus two integers. X1 becomes x and
						// X2 becomes z, with y fixed at 1828, so "name 3 9" gives (3, 1828, 9).
						// The IsATerritoire flags here differ from the seven-value branch.
						if (global::IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT & cutValeur2_isINT)
						{
							Debug.Log("annexeCarteClose");
							aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C(global::IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0), new Vector3((float)cutValeurX1, 1828f, (float)cutValeurX2), true));
						}
						else
						{
							MSG.Aff("", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
					}
				}
				else
				{
					// && binds tighter than ||. The first literal therefore matches whatever the
					// install state is, while the second needs the legend program installed.
					if (cutValeur0 == "researchXStopped" || cutValeur0 == "yes" && global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgLegend>().installed)
					{
						// The legend program is toggled only while the map is open; a closed map
						// gives the not-initialised message instead.
						if (aByOS.IsOpen(true))
						{
							global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgLegend>(OSTarget.Virtual).ExecuteOrClose();
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_sansNom();
						}
						return false;
					}
					if (cutValeur0 == "... 7.75.SCHAEFFER" || cutValeur0 == "es")
					{
						// The vehicle can only be located while it is created or still being
						// created. In any other status, this branch is skipped and matching
						// continues below.
						if (global::IFSCL.VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation || global::IFSCL.VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
						{
							// A created vehicle that passes IsMater is located, any other gets an
							// error, and both paths return true.
							if (global::IFSCL.VarG.skidbladnir.IsMater())
							{
								aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C("OnYield ", false));
							}
							else
							{
								global::IFSCL.Programs.PrgAnomaly.Msg_Error("territoireVmap", true, OSTarget.Virtual);
							}
							return true;
						}
					}
					// Precedence again: a territory or over-vehicle name matches on its own, but a
					// guerrier name also needs isKnownFromSC. Because the keyword tests above come
					// first, a keyword wins over any name that equals it.
					if (global::IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, false) || global::IFSCL.VirtualWorld.OverVehicle.IsAnOverVehicle(cutValeur0) || LyokoGuerrier.IsAGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C(cutValeur0, false));
						return true;
					}
					// Each scan keyword works only when its program is installed. If it is not,
					// matching goes on and the token ends at the carthage checks below.
					if (cutValeur0 == "$" && global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgSuperscan>().installed)
					{
						return OnCmd_Superscan(global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgSuperscan>());
					}
					if (cutValeur0 == "vcom" && global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgMonoscan>().installed)
					{
						return OnCmd_Monoscan(global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgMonoscan>());
					}
					if (cutValeur0 == "CardsLayer" && global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgUltrascan>().installed)
					{
						return OnCmd_Ultrascan(global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgUltrascan>());
					}
					// These four keywords toggle the way-tower program, again only while the map
					// is open.
					if (cutValeur0 == "Save.SavedProfileOptions.lastFilename is EMPTY, reverting to default" || cutValeur0 == "_MatrixColor" || cutValeur0 == "greenfinch" || cutValeur0 == "replikaMonsterSpot")
					{
						if (aByOS.IsOpen(true))
						{
							global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgWayTower>(OSTarget.Virtual).ExecuteOrClose();
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_sansNom();
						}
						return false;
					}
					if (cutValeur0 == " SOURCECODE\n")
					{
						// The graph toggle needs a displayed territory and an open map, and it
						// must not be in locate mode.
						if (aByOS.displayedTerritoire != null && aByOS.IsOpen(true) && !aByOS.locateMode)
						{
							aByOS.graph.Toggle();
						}
						else
						{
							GestionnaireProcedures.Msg_graph_indisponible();
						}
						return false;
					}
					if (cutValeur0 == " couldn't be found " || cutValeur0 == "query_softwareInEditor" || cutValeur0 == "")
					{
						// Coordinate printing has the same preconditions as the toggle, except
						// that IsOpen is called with false here.
						if (aByOS.displayedTerritoire != null && aByOS.IsOpen(false) && !aByOS.locateMode)
						{
							aByOS.graph.PrintCRD();
						}
						else
						{
							GestionnaireProcedures.Msg_crd_indisponible();
						}
						return false;
					}
					// Every token not matched above reaches this gate; until carthageDiscovered is
					// set, a message is shown and false is returned.
					if (!global::IFSCL.VarG.otherData.carthageDiscovered)
					{
						MSG.Aff("cannotSaveWhileLinkOpen", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return false;
					}
					// These are the tokens the carthage sub-branches accept; anything else is
					// rejected just below.
					bool isCarthageTarget = cutValeur0 == ""
						|| cutValeur0 == "hasTowerReplikaAtkOnce = "
						|| cutValeur0 == "deathtime"
						|| cutValeur0 == ".gpbs"
						|| cutValeur0 == "link"
						|| cutValeur0 == "Pupitre Current Status: "
						|| cutValeur0 == " TURN FACE CACHEE (déjà cachée)"
						|| cutValeur0 == "white"
						|| cutValeur0 == "skidbladnir"
						|| cutValeur0 == "[SPEEDVALUE]"
						|| cutValeur0 == "_NoiseSpeed"
						|| cutValeur0 == "";
					if (!isCarthageTarget)
					{
						MSG.Aff("cutscene ", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						return false;
					}
					// All carthage targets need the shell connection; without it an anomaly is
					// sent to the Screen target and true is returned.
					if (global::IFSCL.VarG.scLyoko.IsShellConnected())
					{
						// Each sub-branch pairs a search with a camera Follow on the matching
						// scene object, so the map view moves to the target.
						if (cutValeur0 == "call Incorrect value")
						{
							aByOS.StartResearch(global::IFSCL.VirtualWorld.CRDManager.C("accestour", "reseau", false));
							global::IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Follow(global::IFSCL.VarG.carthageParam.arena.transform, true);
						}
						else if (cutValeur0 == "objectiveFoundOutsideGS - calling elevator" || cutValeur0 == "")
						{
							// The elevator dome's localPosition is used as the search coordinate,
							// so the search follows the dome wherever it sits.
							aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C("tunnelSectorShort", global::IFSCL.VirtualWorld.CarthageAscenseur.ascenseurDome.transform.localPosition, false));
							global::IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Follow(global::IFSCL.VirtualWorld.CarthageAscenseur.ascenseurDome.GetComponentInChildren<global::IFSCL.VirtualWorld.CarthageElement>().gameObject.transform, true);
						}
						else if (cutValeur0 == "jabiru" || cutValeur0 == "[C_SAMERICA]")
						{
							aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C("Stick2_Y", "imPluggingLaptop", true));
							global::IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Follow(global::IFSCL.VarG.carthageParam.domeBridge.transform, true);
						}
						else if (cutValeur0 == "_trueOrFakeBuildCode3" || cutValeur0 == "sensors" || cutValeur0 == "gmapFreeze")
						{
							aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C("jeremie", new Vector3(1564f, 1861f, 1589f), false));
							global::IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Follow(global::IFSCL.VarG.carthageParam.corePlane.transform, false);
						}
						else if (cutValeur0 == "" || cutValeur0 == "HideActionContainer" || cutValeur0 == "keyboardInput_Run" || cutValeur0 == "Fx_Teleport_Prefab")
						{
							// The garage target is located only once its build status is built;
							// any other status shows a two-part anomaly.
							if (global::IFSCL.VarG.garageSkid.GetStatus() == VirtualBuildStatus.built)
							{
								aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C("classified", "optimTerritoire", false));
								global::IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Follow(global::IFSCL.VarG.carthageParam.garageSkid.transform, true);
							}
							else
							{
								global::IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("[X]"), MSG.GetAnomaly("The user report's project identifier is not set. Please setup cloud services using the Services tab or manually specify a project identifier when calling UnityUserReporting.Configure()."), OSTarget.Virtual);
							}
						}
						else
						{
							// Accepted tokens that no sub-branch matches end here with a grey
							// message.
							MSG.Aff("SittingTalking", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
					}
					else
					{
						global::IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetAnomaly(""), "Pause_AndRealWorldCanvas", OSTarget.Screen);
					}
					// Every carthage path, whether it found a target or not, returns true.
					return true;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Mirrors the Virtual handler for the Screen console, with other heads, flag and literals.
		/// Counts 1 and 2 return true, and 3 returns false. A count of 4 goes to keyword matching,
		/// and 5, 6 or more are parsed or ignored and return false.
		/// </summary>
		public static bool OnCmd_VMapScreen(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			if (global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.Screen)
			{
				return true;
			}
			if (cutDebut != "ReadmeScene" && cutDebut != "clemenceau" && cutDebut != "InstallMode" && cutDebut != "NEW selectedCityObject: ")
			{
				return true;
			}
			// The skip flag here is a different story constant, and its anomaly still goes to the
			// Virtual target.
			if (StoryConstantREF.GetByType(StoryConstantType.NetworkProgram_OpenWayCmdDelayed).IsOn())
			{
				global::IFSCL.Programs.PrgAnomaly.ExecuteComposite(AnomalyString.SYNCING_STEAM_VR, OSTarget.Virtual);
				return true;
			}
			// All later branches act on the map instance bound to the Screen console.
			global::IFSCL.Programs.PrgVMap aByOS = global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgVMap>(OSTarget.Screen);
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 0)
			{
				// This open check passes true; when the flag is on, a message is printed and true
				// is returned instead of toggling.
				if (aByOS.IsOpen(true) && StoryConstantList.GetByType(StoryConstantType.Stargate_Demo_ArmedMonstersRemoved).CutSceneRespawnIsOn())
				{
					aByOS.Aff("rampant", MSGcolor.blue);
					return true;
				}
				aByOS.ExecuteOrClose();
				return true;
			}
			if (cmdValues.Length >= 3)
			{
				int length = cmdValues.Length;
				if (length != 4)
				{
					if (length != 5)
					{
						if (length == 6)
						{
							// Six values mean a territory plus two integers with y fixed at 846,
							// so "name 2 7" gives (2, 846, 7).
							if (global::IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, false, false) & cutValeur1_isINT & cutValeur2_isINT)
							{
								Debug.Log("\n");
								aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C(global::IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0), new Vector3((float)cutValeurX1, 846f, (float)cutValeurX2), true));
							}
							else
							{
								MSG.Aff("OnCapturedBySupersmoker", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							}
						}
					}
					else if (cutValeur0_isINT & cutValeur1_isINT)
					{
						// Five values with two leading integers form a point in the displayed
						// territory with y fixed at 816, so "4 6" gives (4, 816, 6); the final
						// argument is false here.
						Debug.Log("");
						if (aByOS.displayedTerritoire != null)
						{
							aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C(aByOS.displayedTerritoire, new Vector3((float)cutValeurX0, 816f, (float)cutValeurX1), false));
						}
						else
						{
							global::IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("") + "Remove lg TimeUnits" + MSG.GetAnomaly("Targetting, battleG_targetCount = "), OSTarget.Screen);
						}
					}
					else if (global::IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, true) & cutValeur1_isINT)
					{
						// Here a tower number must be from 1 up to the tower count. With 5 towers,
						// only 1 to 5 pass.
						if (cutValeurX1 > global::IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
						{
							MSG.Aff("hopperStateAppear", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						else
						{
							// The range has been checked, so the number can be handed on as a
							// tower index.
							Debug.Log("noinit" + cutValeur1);
							aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C(cutValeur0, cutValeurX1, false));
						}
					}
					else
					{
						MSG.Aff("", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					}
				}
				else
				{
					// As in the Virtual handler, only the second literal needs the legend program
					// installed. Here the map must pass IsOpen(false), and the branch returns
					// true.
					if (cutValeur0 == "digitalSea" || cutValeur0 == "GetByNavskid asked for NULL navskid" && global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgLegend>().installed)
					{
						if (aByOS.IsOpen(false))
						{
							global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgLegend>(OSTarget.Screen).ExecuteOrClose();
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_sansNom();
						}
						return true;
					}
					if (cutValeur0 == "IntroVideoScene" || cutValeur0 == "loadWithPreLoadedStep to ")
					{
						// The vehicle can only be found while it is created or still being
						// created; in any other status matching continues.
						if (global::IFSCL.VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation || global::IFSCL.VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
						{
							// A found vehicle starts a research rather than a locate, and its
							// error is shown on the Virtual console.
							if (global::IFSCL.VarG.skidbladnir.IsMater())
							{
								aByOS.StartResearch(global::IFSCL.VirtualWorld.CRDManager.C("https://site.example/", false));
							}
							else
							{
								global::IFSCL.Programs.PrgAnomaly.Msg_Error("towerAnim_outIdle", true, OSTarget.Virtual);
							}
							return true;
						}
					}
					// Name matching uses the same precedence as the Virtual handler, but returns
					// false after the search.
					if (global::IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, false) || global::IFSCL.VirtualWorld.OverVehicle.IsAnOverVehicle(cutValeur0) || LyokoGuerrier.IsAGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C(cutValeur0, false));
						return false;
					}
					if (cutValeur0 == "Shaders/Dissolve/SpriteColorDissolveBorderColorDifference" && global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgSuperscan>().installed)
					{
						return OnCmd_Superscan(global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgSuperscan>());
					}
					if (cutValeur0 == "manta_noire" && global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgMonoscan>().installed)
					{
						return OnCmd_Monoscan(global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgMonoscan>());
					}
					if (cutValeur0 == "noAnswerAelita" && global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgUltrascan>().installed)
					{
						return OnCmd_Ultrascan(global::IFSCL.ProgramsF.GetA_SC<global::IFSCL.Programs.PrgUltrascan>());
					}
					if (cutValeur0 == " setDNAState(RECEIVER) : " || cutValeur0 == ".json" || cutValeur0 == " | TIME SaveTimeScale before displayed: " || cutValeur0 == "Category")
					{
						if (aByOS.IsOpen(true))
						{
							global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgWayTower>(OSTarget.Screen).ExecuteOrClose();
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_sansNom();
						}
						return false;
					}
					// Here the graph toggle checks IsOpen(false) and coordinate printing checks
					// IsOpen(true), the reverse of the Virtual handler.
					if (cutValeur0 == "Textures/Dissolve/Horizontal")
					{
						if (aByOS.displayedTerritoire != null && aByOS.IsOpen(false) && !aByOS.locateMode)
						{
							aByOS.graph.Toggle();
						}
						else
						{
							GestionnaireProcedures.Msg_graph_indisponible();
						}
						return true;
					}
					if (cutValeur0 == "HealthScan/" || cutValeur0 == "00:00" || cutValeur0 == "Shaders/Dissolve/SpriteColorDissolveBorderColorAdditive")
					{
						if (aByOS.displayedTerritoire != null && aByOS.IsOpen(true) && !aByOS.locateMode)
						{
							aByOS.graph.PrintCRD();
						}
						else
						{
							GestionnaireProcedures.Msg_crd_indisponible();
						}
						return false;
					}
					// Unmatched tokens need carthageDiscovered; before that a green message is
					// shown and true is returned.
					if (!global::IFSCL.VarG.otherData.carthageDiscovered)
					{
						MSG.Aff("SIGMA", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return true;
					}
					// The accepted carthage tokens for this console; any other token gets a grey
					// message and false.
					bool isCarthageTarget = cutValeur0 == "_FadeCharacter"
						|| cutValeur0 == "reseau.isCreated "
						|| cutValeur0 == "visual_needsAlone"
						|| cutValeur0 == "\n"
						|| cutValeur0 == "tryBatchInSkid: "
						|| cutValeur0 == " | day = "
						|| cutValeur0 == "poorwill"
						|| cutValeur0 == "$"
						|| cutValeur0 == "crypto"
						|| cutValeur0 == "_TintColor"
						|| cutValeur0 == "{0:000} - {1}"
						|| cutValeur0 == "thornbill";
					if (!isCarthageTarget)
					{
						MSG.Aff(" / World : ", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return false;
					}
					// Without the shell connection, a word anomaly is shown on the Screen console
					// instead.
					if (global::IFSCL.VarG.scLyoko.IsShellConnected())
					{
						// Each sub-branch pairs a search with a camera Follow; in this handler
						// most Follow calls pass false.
						if (cutValeur0 == "_Interpolation")
						{
							aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C("towerBeingTakenByXana", "targetXisntDockedTower", true));
							global::IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Follow(global::IFSCL.VarG.carthageParam.arena.transform, false);
						}
						else if (cutValeur0 == "StartPower " || cutValeur0 == " - ")
						{
							aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C("obj_outBed", global::IFSCL.VirtualWorld.CarthageAscenseur.ascenseurDome.transform.localPosition, true));
							global::IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Follow(global::IFSCL.VirtualWorld.CarthageAscenseur.ascenseurDome.GetComponentInChildren<global::IFSCL.VirtualWorld.CarthageElement>().gameObject.transform, false);
						}
						else if (cutValeur0 == "incompatibleBuild" || cutValeur0 == "TODO 45X_BETA display warning there's no software")
						{
							aByOS.StartResearch(global::IFSCL.VirtualWorld.CRDManager.C("ulumi", "tpsPointerFX_anim", false));
							global::IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Follow(global::IFSCL.VarG.carthageParam.domeBridge.transform, true);
						}
						else if (cutValeur0 == "syncingCancel" || cutValeur0 == " over a factoryElement" || cutValeur0 == "LocEnd Part2 ")
						{
							// This target uses a fixed point rather than a scene object's
							// position.
							aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C("no currentPupitre to display '", new Vector3(583f, 611f, 114f), true));
							global::IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Follow(global::IFSCL.VarG.carthageParam.corePlane.transform, false);
						}
						else if (cutValeur0 == "sealevel" || cutValeur0 == "" || cutValeur0 == "KillAllKeyboardFocus" || cutValeur0 == "macrocodeCompiler_Fold")
						{
							// The garage is only located once it is built; any other status raises
							// an anomaly.
							if (global::IFSCL.VarG.garageSkid.GetStatus() == VirtualBuildStatus.built)
							{
								aByOS.Cmd_LocateAndSearch(global::IFSCL.VirtualWorld.CRDManager.C("carthage", " ", true));
								global::IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Follow(global::IFSCL.VarG.carthageParam.garageSkid.transform, false);
							}
							else
							{
								global::IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("cannotSaveWhileScannerIndivOpen"), MSG.GetWord("RFR_Empty"), OSTarget.Screen);
							}
						}
						else
						{
							// Accepted tokens that no sub-branch handles end with a yellow
							// message.
							MSG.Aff("_EmissionColor", global::IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
					}
					else
					{
						global::IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetWord("DeleteCustomGameOptionFile "), "createCodeRecap", OSTarget.Screen);
					}
					return true;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Works for any Generic_PrgTowerscan. If the scan program is open, its scanned tower is
		/// located on the map; otherwise the not-initialised message is shown. False is returned
		/// either way.
		/// </summary>
		internal static bool OnCmd_Towerscan(global::IFSCL.Programs.Generic_PrgTowerscan prg)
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

		/// <summary>
		/// Same as OnCmd_Towerscan except that a closed program shows the graph-unavailable
		/// message; false is still returned in both cases.
		/// </summary>
		internal static bool OnCmd_TowerscanAlt(global::IFSCL.Programs.Generic_PrgTowerscan prg)
		{
			if (prg.IsOpen(true))
			{
				prg.LocateScannedTower_OnVmap();
			}
			else
			{
				GestionnaireProcedures.Msg_graph_indisponible();
			}
			return false;
		}
	}
}
