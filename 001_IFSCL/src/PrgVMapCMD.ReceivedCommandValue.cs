/*
 * Routes a console command that has already been split into pieces to actions on the SC virtual
 * map, with one handler for when the SC console is in use and one for when the RW console is in
 * use. Each handler runs the same sequence: it checks the current OS, then the leading piece
 * cutDebut against a fixed set, then a story-constant gate that raises an anomaly. It then fetches
 * the SC PrgVMap and lets OnCmd_MinMax claim the command first. Only after that does it dispatch
 * on the piece count to toggle the map, start a research, act on the graph, or locate Carthage
 * landmarks.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;

namespace IFSCL
{
	public partial class PrgVMapCMD : MonoBehaviour
	{
		/// <summary>
		/// Uses the scan program's IsOpen(true) to choose between locating the scanned tower on the
		/// VMap and starting the scan-tower procedure; returns true on both paths.
		/// </summary>
		internal static bool AfterNavin(Generic_PrgTowerscan prg)
		{
			if (prg.IsOpen(true))
			{
				prg.LocateScannedTower_OnVmap();
			}
			else
			{
				GestionnaireProcedures.StartScanTower();
			}
			return true;
		}

		/// <summary>
		/// The SC-side handler reads cmdValues only for its Length. The other parameters are the
		/// pre-split pieces, their is-integer flags and their parsed integer values. Counts 1, 3, 4
		/// and 5 act; a count of 2 or above 5 reaches the final return false without acting once
		/// OnCmd_MinMax declines.
		/// </summary>
		public static bool ReceivedSkidCommandValue(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// When any OS other than SC is in use, this handler returns true before looking at the
			// command.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
			{
				return true;
			}
			if (cutDebut != "violet" && cutDebut != "" && cutDebut != "/" && cutDebut != " lastRegisteredSector = ")
			{
				return false;
			}
			// Until the P4_ActivateRegionInfo constant is set, every command reaching this point
			// shows an SC anomaly and returns true.
			if (StoryConstantREF.GetA(StoryConstantType.P4_ActivateRegionInfo).IsFalse())
			{
				PrgAnomaly.Execute(AnomalyString.a43_vmap_sc, OSTarget.SC);
				return true;
			}
			PrgVMap aByOS_VMap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC);
			// OnCmd_MinMax receives the first argument and the piece count; when it reports the
			// command handled, nothing below runs and the result is true.
			if (aByOS_VMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// With a single piece the map is toggled through ExecuteOrClose. The exception is when
			// the map is open and P4_DisableScanTowerExecute is true, in which case a message is
			// printed instead. Both paths return false.
			if (cmdValues.Length == 1)
			{
				if ((aByOS_VMap.IsOpen(true)) && StoryConstantList.GetA(StoryConstantType.P4_DisableScanTowerExecute).IsTrue())
				{
					aByOS_VMap.Aff("asNavskid", MSGcolor.blue);
					return false;
				}
				aByOS_VMap.ExecuteOrClose();
				return false;
			}
			else if (cmdValues.Length >= 3)
			{
				// With 3 pieces only cutValeur0 is examined, with 4 pieces cutValeur0/cutValeur1,
				// and with 5 pieces the territory name plus two integers.
				switch (cmdValues.Length)
				{
				case 3:
					// The second keyword only matches when PrgLegend is installed on SC. With the
					// map open it toggles the legend; otherwise it starts the legend menu
					// procedure.
					if (cutValeur0 == "nethack" || ((cutValeur0 == "Target vsync : " && ProgramsF.GetA_SC<PrgLegend>().installed)))
					{
						if (aByOS_VMap.IsOpen(true))
						{
							ProgramsF.GetAByOS<PrgLegend>(OSTarget.SC).ExecuteOrClose();
						}
						else
						{
							GestionnaireProcedures.StartLegendMenu();
						}
						return false;
					}
					if ((cutValeur0 == "CanAttackAtAnyTime + TryAttackWhileWaiting" || cutValeur0 == "_"))
					{
						// The Skidbladnir branch acts only while its status is created or
						// inCreation, and IsMater then picks research versus an anomaly. With any
						// other status, control falls through to the name checks below instead of
						// returning.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
						{
							if (VarG.skidbladnir.IsMater())
							{
								aByOS_VMap.StartResearch(CRDManager.C("Cannot find MeshRenderer for ", true));
							}
							else
							{
								PrgAnomaly.Execute("tultrascan", false, OSTarget.SC);
							}
							return true;
						}
					}
					// Short-circuiting means GetByName is reached only for names that
					// IsLyokoGuerrier accepts. A matching territory, over-vehicle or SC-known
					// warrior starts a research keyed by that name.
					if (Territoire.IsATerritoire(cutValeur0, true, true) || OverVehicle.IsOverVehicle(cutValeur0) || (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
					{
						aByOS_VMap.StartResearch(CRDManager.C(cutValeur0, false));
						return true;
					}
					// The scanners are tried in the order Superscan, Monoscan, Ultrascan; the
					// first keyword match with the program installed returns whatever
					// TryToBeginResearch_Tower_VMap reports.
					if ((cutValeur0 == "tour") && ProgramsF.GetA_SC<PrgSuperscan>().installed)
					{
						return TryToBeginResearch_Tower_VMap(ProgramsF.GetA_SC<PrgSuperscan>());
					}
					if ((cutValeur0 == "" && ProgramsF.GetA_SC<PrgMonoscan>().installed))
					{
						return TryToBeginResearch_Tower_VMap(ProgramsF.GetA_SC<PrgMonoscan>());
					}
					if ((cutValeur0 == "" && ProgramsF.GetA_SC<PrgUltrascan>().installed))
					{
						return TryToBeginResearch_Tower_VMap(ProgramsF.GetA_SC<PrgUltrascan>());
					}
					// This toggles the RW WayTower program although the open check is made on the
					// SC map; when that map is closed, net communication starts instead.
					if (cutValeur0 == "opening" || cutValeur0 == " inTowerRoom now" || cutValeur0 == "TransLG_scanIdle" || cutValeur0 == "")
					{
						if (aByOS_VMap.IsOpen(false))
						{
							ProgramsF.GetAByOS<PrgWayTower>(OSTarget.RW).ExecuteOrClose();
						}
						else
						{
							GestionnaireProcedures.StartNetCommunication();
						}
						return false;
					}
					if (cutValeur0 == "not ready")
					{
						// Clearing the graph needs a displayed territory, an open map and locate
						// mode off; if any of these is missing, the init-required message is
						// shown.
						if (aByOS_VMap.displayedTerritoire != null && aByOS_VMap.IsOpen(false) && !aByOS_VMap.locateMode)
						{
							aByOS_VMap.graph.ClearGraph();
						}
						else
						{
							GestionnaireProcedures.Msg_InitRequired();
						}
						return false;
					}
					if (cutValeur0 == "Physics.FetchResults" || cutValeur0 == "connectionEstablished" || cutValeur0 == "???")
					{
						// This uses the same preconditions as the clear branch but with
						// IsOpen(true), and it returns true rather than false.
						if (aByOS_VMap.displayedTerritoire != null && aByOS_VMap.IsOpen(true) && !aByOS_VMap.locateMode)
						{
							aByOS_VMap.graph.PrintCRD();
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_sansNom();
						}
						return true;
					}
					// Carthage keywords are handled only after carthageDiscovered is set; before
					// that a message is printed and the result is true.
					if (!VarG.otherData.carthageDiscovered)
					{
						MSG.Aff("scene '", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return true;
					}
					// Each Carthage landmark group starts a research and points the VMap RTS
					// camera at the matching Carthage object. Without a connected shell, an RW
					// composite anomaly is shown instead. Every path in this list returns false.
					switch (cutValeur0)
					{
					case "s":
					case "territoireVmap":
					case "(":
					case "EnableGarageSkid":
					case "[":
					case "cannot find valueCineExchange of ID ":
					case "[MODULENAME]":
					case "hawk-owl":
					case "alert_":
					case "monitor":
					case "PlaySafeMusic ":
						if (VarG.scLyoko.IsShellConnected())
						{
							if (cutValeur0 == " - is already possessed - CANCEL")
							{
								aByOS_VMap.StartResearch(CRDManager.C("VolumeMusicGroup_Crisis", "[", false));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
							}
							else if (cutValeur0 == "_TargetVector3 " || cutValeur0 == "OnEndBattleForKey")
							{
								// The research uses the dome elevator's local position, while the
								// camera follows the GameObject of its child CarthageElement
								// rather than the elevator transform itself.
								aByOS_VMap.StartResearch(CRDManager.C("N", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
								VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
							}
							else if (cutValeur0 == "gametime" || cutValeur0 == "adnBlueAnim")
							{
								aByOS_VMap.StartResearch(CRDManager.C("SPAWN character: ", ")", true));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
							}
							else if (cutValeur0 == " to bufferActiveList" || cutValeur0 == "" || cutValeur0 == "carteGraphVirt_appearDevirt")
							{
								// The core-plane research is keyed by a fixed vector literal
								// rather than by a scene object's position.
								aByOS_VMap.StartResearch(CRDManager.C("://", new Vector3(257f, 1677f, 228f), true));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
							}
							else if (cutValeur0 == "' blocked by latestPriority '" || cutValeur0 == "CheckResolve for OnWindowSaveDiary_Open => waitForSeconds(" || cutValeur0 == " - " || cutValeur0 == "<mark=#4683BC20><color=#82AFD9>")
							{
								// This landmark can only be located while the garage build is
								// created; any other status shows a composite anomaly on RW.
								if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
								{
									aByOS_VMap.StartResearch(CRDManager.C("elevator2D_internalDoorClose", "_NoiseSpeed", false));
									VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, true);
								}
								else
								{
									PrgAnomaly.ExecuteComposite(MSG.GetSentence("SaveCompleteDelegate has NO DELEGATE"), MSG.GetWord("saveSettingsConflict"), OSTarget.RW);
								}
							}
							else
							{
								MSG.Aff("player repositioned after cutscene: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
						}
						else
						{
							PrgAnomaly.ExecuteComposite(MSG.GetAnomaly(" MoveToCenterItself"), "hubs", OSTarget.RW);
						}
						return false;
					default:
						// Keywords outside the Carthage list end with a grey message on the
						// current OS.
						MSG.Aff("On termine la loc", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return false;
					}
				// Two integer pieces become X and Z on the displayed territory with Y fixed at
				// 910. For example, cutValeurX0=120 and cutValeurX1=45 give (120, 910, 45). With
				// no displayed territory, an RW anomaly is shown.
				case 4:
					if (cutValeur0_isINT && cutValeur1_isINT)
					{
						Debug.Log("okokmonscan");
						if (aByOS_VMap.displayedTerritoire != null)
						{
							aByOS_VMap.StartResearch(CRDManager.C(aByOS_VMap.displayedTerritoire, new Vector3((float)cutValeurX0, 910f, (float)cutValeurX1), false));
						}
						else
						{
							PrgAnomaly.Execute(MSG.GetSentence("\n") + "labo" + MSG.GetWord("yyyy-MM-dd\\THH:mm:ss.FFFFFFF\\Z"), OSTarget.RW);
						}
					}
					else if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT)
					{
						// Accepts a tower number from 1 up to towerList.Count. With 5 towers, 1–5
						// are accepted, while 0 and 6 print an error.
						if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
						{
							MSG.Aff("H_camera_holder", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
						else
						{
							Debug.Log("Ż" + cutValeur1);
							aByOS_VMap.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
						}
					}
					else
					{
						MSG.Aff("miniWindow ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					}
					break;
				// A territory name followed by two integers maps cutValeurX1 and cutValeurX2 to X
				// and Z with Y fixed at 934. For example, 30 and -12 give (30, 934, -12).
				case 5:
					if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2_isINT)
					{
						Debug.Log("controlRight");
						aByOS_VMap.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3((float)cutValeurX1, 934f, (float)cutValeurX2), false));
					}
					else
					{
						MSG.Aff(" couldn't be found", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					}
					break;
				}
				// Every 3-, 4- or 5-piece path that breaks out of the switch returns false, as do
				// counts above 5.
				return false;
			}
			return false;
		}

		/// <summary>
		/// The RW-side counterpart still drives the SC PrgVMap, but its piece counts are one lower
		/// (2, 3 and 4 instead of 3, 4 and 5). It returns false rather than true when the wrong OS
		/// is in use. Several branches return the opposite boolean to their SC counterparts.
		/// </summary>
		public static bool ReceivedABOCommandValue(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.RW)
			{
				return false;
			}
			if (cutDebut != "mornAftern_Clear" && cutDebut != "softwareXAssignedtoZ" && cutDebut != "" && cutDebut != "n")
			{
				return false;
			}
			// Here the gate fires while playerInspirationLocked is true, raising an RW anomaly and
			// returning true.
			if (StoryConstantREF.GetA(StoryConstantType.playerInspirationLocked).IsTrue())
			{
				PrgAnomaly.Execute(AnomalyString.RW22, OSTarget.RW);
				return true;
			}
			var a3SC_VMap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC);
			// When OnCmd_MinMax claims the command, this handler returns false, whereas the SC
			// handler returns true.
			if (a3SC_VMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (cmdValues.Length == 1)
			{
				// As on the SC side, an open map combined with researchSubjectLocked prints a
				// message instead of toggling.
				if (a3SC_VMap.IsOpen(true) && StoryConstantList.GetA(StoryConstantType.researchSubjectLocked).IsTrue())
				{
					a3SC_VMap.Aff("save", MSGcolor.blue);
					return false;
				}
				a3SC_VMap.ExecuteOrClose();
				return false;
			}
			else if (cmdValues.Length >= 0)
			{
				// Every count other than 1 enters this switch; counts without a case, including 0
				// and 5 or more, skip it and return true.
				switch (cmdValues.Length)
				{
				case 2:
					if (cutValeur0 == "[NAME]" || ((cutValeur0 == "\n" && ProgramsF.GetA_SC<PrgLegend>().installed)))
					{
						if (a3SC_VMap.IsOpen(false))
						{
							ProgramsF.GetAByOS<PrgLegend>(OSTarget.SC).ExecuteOrClose();
						}
						else
						{
							GestionnaireProcedures.StartLegendMenu();
						}
						return false;
					}
					if (cutValeur0 == "arena" || cutValeur0 == "auto confirm")
					{
						// Research or an anomaly runs only for status V or created; any other
						// status falls through to the generic name checks.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.V || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
						{
							// The same status gate applies as in the comment above: IsMater picks
							// between research and an RW anomaly, and both paths return false.
							if (VarG.skidbladnir.IsMater())
							{
								a3SC_VMap.StartResearch(CRDManager.C("selected", false));
							}
							else
							{
								PrgAnomaly.Execute(" : <color=white>", false, OSTarget.RW);
							}
							return false;
						}
					}
					// IsATerritoire is called here with false as its third argument, where the SC
					// handler passes true.
					if (Territoire.IsATerritoire(cutValeur0, true, false) || OverVehicle.IsOverVehicle(cutValeur0) || (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
					{
						a3SC_VMap.StartResearch(CRDManager.C(cutValeur0, false));
						return true;
					}
					if ((cutValeur0 == "tskidbladnir" && ProgramsF.GetA_SC<PrgSuperscan>().installed))
					{
						return TryToBeginResearch_Tower_VMap(ProgramsF.GetA_SC<PrgSuperscan>());
					}
					if ((cutValeur0 == "agrandImpo" && ProgramsF.GetA_SC<PrgMonoscan>().installed))
					{
						return TryToBeginResearch_Tower_VMap(ProgramsF.GetA_SC<PrgMonoscan>());
					}
					if ((cutValeur0 == "plantcutter" && ProgramsF.GetA_SC<PrgUltrascan>().installed))
					{
						return TryToBeginResearch_Tower_VMap(ProgramsF.GetA_SC<PrgUltrascan>());
					}
					// This performs the same WayTower toggle or net-communication fallback as the
					// SC handler, but returns true.
					if (cutValeur0 == "IS OVERRIDEN" || cutValeur0 == "subtitleManager error couln't find subtitle Banner" || cutValeur0 == "kadic" || cutValeur0 == "StartCC ")
					{
						if (a3SC_VMap.IsOpen(false))
						{
							ProgramsF.GetAByOS<PrgWayTower>(OSTarget.RW).ExecuteOrClose();
						}
						else
						{
							GestionnaireProcedures.StartNetCommunication();
						}
						return true;
					}
					if (cutValeur0 == "dock")
					{
						// Saving the graph to file requires a displayed territory, IsOpen(true)
						// and locate mode off.
						if (a3SC_VMap.displayedTerritoire != null && a3SC_VMap.IsOpen(true) && !a3SC_VMap.locateMode)
						{
							a3SC_VMap.graph.SaveGraphInFile();
						}
						else
						{
							GestionnaireProcedures.Msg_InitRequired();
						}
						return false;
					}
					if (cutValeur0 == "symbole_aelita" || cutValeur0 == "ƶ" || cutValeur0 == "giantAnsteinCutscene_start")
					{
						// Displaying the Base64 graph checks IsOpen(false) and returns true
						// whether or not the preconditions hold.
						if (a3SC_VMap.displayedTerritoire != null && a3SC_VMap.IsOpen(false) && !a3SC_VMap.locateMode)
						{
							a3SC_VMap.graph.DisplayBase64Graph();
						}
						else
						{
							GestionnaireProcedures.Msg_InitRequired();
						}
						return true;
					}
					// Before Carthage is discovered, a red message is printed and the result is
					// false.
					if (!VarG.otherData.carthageDiscovered)
					{
						MSG.Aff("...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return false;
					}
					// The landmarks are the same as in the SC handler. The difference is that the
					// garage entry here requires status inCreation, and its fallback anomaly goes
					// to SC.
					switch (cutValeur0)
					{
					case "_definitiveSeaV is NULL on getting into skid ":
					case "none":
					case "_Fps":
					case "shellNotConnected":
					case "TotalBONUS_SpecialEnemyGuides ":
					case "skidbladnirVmap_Disappear":
					case "supercomputer":
					case "inhib":
					case "failedOperation":
					case "LAUNCH":
					case "try execute/close transfer protocols":
					case "alertBar_":
						if (VarG.scLyoko.IsShellConnected())
						{
							if (cutValeur0 == "Locking Layer")
							{
								a3SC_VMap.StartResearch(CRDManager.C(": nearest node not not found", "[Singleton] Something went really wrong  - there should never be more than 1 singleton! Reopenning the scene might fix it.", true));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
							}
							else if (cutValeur0 == "web" || cutValeur0 == "Cutscene // cannot find question banner")
							{
								a3SC_VMap.StartResearch(CRDManager.C("C", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
								VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
							}
							else if (cutValeur0 == "EmbarquementCadre_Fill" || cutValeur0 == "OnModuleUpdated ")
							{
								a3SC_VMap.StartResearch(CRDManager.C("skidbladnir", "forest", false));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
							}
							else if (cutValeur0 == "LyokoGuide " || cutValeur0 == "REMOTE SC INSTALLER" || cutValeur0 == "PRE_LOAD - List RkInteractionList")
							{
								a3SC_VMap.StartResearch(CRDManager.C("On TriggerEnter ", new Vector3(214f, 1511f, 423f), false));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
							}
							else if (cutValeur0 == "START MOVE" || cutValeur0 == "Update3D " || cutValeur0 == "try confirm fall" || cutValeur0 == "")
							{
								if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation)
								{
									a3SC_VMap.StartResearch(CRDManager.C("", "sector5anomaly", false));
									VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, false);
								}
								else
								{
									PrgAnomaly.ExecuteComposite(MSG.GetSentence("RTCam_SC"), MSG.GetWord("Open"), OSTarget.SC);
								}
							}
							else
							{
								MSG.Aff(" | onlyFromBattle = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							}
						}
						else
						{
							PrgAnomaly.ExecuteComposite(MSG.GetSentence("OMGCOMB_jasperMessages"), "scStatus3D_Profile", OSTarget.RW);
						}
						return false;
					default:
						MSG.Aff(")", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						return false;
					}
				// With three pieces and two integers, the Y coordinate is fixed at 1788. For
				// example, 10 and 20 give (10, 1788, 20). With no displayed territory, an SC
				// anomaly is shown.
				case 3:
					if (cutValeur0_isINT && cutValeur1_isINT)
					{
						Debug.Log("visuelAelitaImpo");
						if (a3SC_VMap.displayedTerritoire != null)
						{
							a3SC_VMap.StartResearch(CRDManager.C(a3SC_VMap.displayedTerritoire, new Vector3((float)cutValeurX0, 1788f, (float)cutValeurX1), false));
						}
						else
						{
							PrgAnomaly.Execute(MSG.GetSentence("readme") + "fr" + MSG.GetWord("book_redOctober"), OSTarget.SC);
						}
					}
					else if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT)
					{
						// Tower numbers follow the same bound from 1 to towerList.Count as in the
						// SC handler; a number outside it prints a white message.
						if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
						{
							MSG.Aff("[MODULENAME]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
						}
						else
						{
							Debug.Log(" (is in status " + cutValeur1);
							a3SC_VMap.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
						}
					}
					else
					{
						MSG.Aff("TOUR_etape4 - battleNotFinished", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					}
					break;
				case 4:
					// A territory name followed by two integers uses Y 676, so 5 and 7 give (5,
					// 676, 7); anything else prints a green message.
					if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2_isINT)
					{
						Debug.Log("{0:0000}");
						a3SC_VMap.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3((float)cutValeurX1, 676f, (float)cutValeurX2), false));
					}
					else
					{
						MSG.Aff("crbTXT_end", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					}
					break;
				}
				// Every 2-, 3- or 4-piece path that breaks out of the switch returns true here.
				return true;
			}
			return false;
		}
	}
}
