/*
 * Routes split console command pieces for the virtual map program to searches, map overlays,
 * helper procedures, anomalies or console messages. Both static entry points run the same gates in
 * order: the console OS in use, the command prefix, a story flag, and then the PrgVMap instance's
 * own OnCmd_MinMax handling of the first value. Once past these gates, an empty value list runs
 * ExecuteOrClose on the map, and otherwise the number of values picks a branch. In the shortest
 * branch, an ordered chain of name checks runs, and the first match wins. The integer forms
 * cutValeurXn are read only after their matching isINT flag has been checked.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL
{
	public partial class PrgVMapCMD : MonoBehaviour
	{
        /// <summary>
        /// Returns false when another console OS is active, when OnCmd_MinMax consumes the command,
        /// when ExecuteOrClose runs, for one to three values, and in some shortest-branch matches;
        /// the other paths return true. Each cutValeurXn is the integer form of the matching
        /// cutValeurN and is meaningful only when that isINT flag is true.
        /// </summary>
        public static bool func_IsCommand_LP(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{

			// This gate runs before anything else, so no message, anomaly or map lookup happens
			// when another OS is in use.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_PC)
            {
				// RETURN
				return (false);
            }


            // A prefix outside these four literals leaves the method at once with true, before the
            // story flag or map program is touched.
            if (cutDebut != "sbCharge_devirt"
                && cutDebut != "kankrelat"
                && cutDebut != "circle_" 
                && cutDebut != "damagesIndispoTV")
            {
                return (true);
            }
            else if (StoryConstantREF.Get(StoryConstantType.disableVirt_vital).IsEnabled())
			{
				// While disableVirt_vital is enabled, every accepted prefix ends here with an
				// anomaly on OS_LP, whatever the arguments are.
				PrgAnomaly.C(AnomalyString.fullCorruption, OSTarget.OS_LP);

				// RETURN
				return (true);
			}

			// The map instance is looked up per call rather than cached, so every later check
			// reads its current open state, displayed territory and locate mode.
			PrgVMap m_ProgramPC = ProgramsF.GetAByOS<PrgVMap>(OSTarget.OS_LP);

			// OnCmd_MinMax sees the first value and the value count before any other branch does;
			// when it reports handling the command, nothing below runs and the result is false.
			if (m_ProgramPC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
			}

			// With no values, the map toggles through ExecuteOrClose, unless the window is open
			// while menuAgendaLocked is on; in that case only a grey message is printed and true
			// is returned.
			if (cmdValues.Length == 0)
			{ // L'utilisateur a probablement juste entré 'v' ou 'virt'
					
				if (m_ProgramPC.IsOpen(true) && StoryConstantList.Get(StoryConstantType.menuAgendaLocked).IsOn())
				{
					m_ProgramPC.Aff("SetUpcomingColor, newCC (", MSGcolor.grey);

					// RETURN
					return (true);
				}

				m_ProgramPC.ExecuteOrClose();

				// RETURN
				return (false);
			}


			// Counts of one to three values skip the switch and return false. Counts of seven or
			// more enter the switch, match no case, and return true.
			if (cmdValues.Length >= 4)
            {
				// Each case expects a fixed count: four carries one name, five a name or
				// coordinate plus a number, and six a territory name plus two numbers.
				int switchTreeCount = cmdValues.Length;
				switch (switchTreeCount)
				{

						case 4: 
							// With the map open, the legend program on OS_PC is toggled; with it
							// closed, the VirtualCat procedure runs instead. Either way the result
							// is false.
							if (cutValeur0 == "saveTransf" || cutValeur0 == "navskid " && ProgramsF.GetA_SC<PrgLegend>().installed)
							{
								if (m_ProgramPC.IsOpen(false))
								{
									ProgramsF.GetAByOS<PrgLegend>(OSTarget.OS_PC).ExecuteOrClose();
								}
								else
								{
									GestionnaireProcedures.VirtualCat();
								}
								// RETURN
								return (false);
							}
							// The vehicle search is offered only while the build is created or
							// still in creation. Materialisation then decides between a search and
							// an "unavailable" anomaly.
							if ((cutValeur0 == "diaryfranz" || cutValeur0 == " ")
								&& (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created || VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation))
							{
								if (VarG.skidbladnir.IsMater())
								{
									m_ProgramPC.StartResearch(CRDManager.GetByKey("chairDefault", false));
								}
								else
								{
									PrgAnomaly.Unavailable("plumeleteer", true, OSTarget.OS_LP);
								}
								// RETURN
								return (true);
						}
						// Territory, over-vehicle and warrior names share one search call. A
						// warrior name counts only once its isKnownFromSC flag is set, so unknown
						// warriors fall through to the later checks and end at the default
						// message.
						if (Territoire.IsATerritoire(cutValeur0, true, false) || OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.IsLyoko(cutValeur0) && LyokoGuerrier.Find(cutValeur0).isKnownFromSC))
						{
							m_ProgramPC.StartResearch(CRDManager.C(cutValeur0, false));
							// RETURN
							return (true);
						}

						// SPECIALS if (installed)
						if ((cutValeur0 == "l") && ProgramsF.GetA_SC<PrgSuperscan>().installed)
						{
							// RETURN
							return (specialSuperScan(ProgramsF.GetA_SC<PrgSuperscan>()));
						}
						// Each scan shortcut applies only while its program is installed, and the
						// result of the special scan helper becomes this method's result.
						if ((cutValeur0 == "") && ProgramsF.GetA_SC<PrgMonoscan>().installed)
						{
							// RETURN
							return (specialMonoScan(ProgramsF.GetA_SC<PrgMonoscan>()));
						}
						if ((cutValeur0 == "CODEGLYPHS: ") && ProgramsF.GetA_SC<PrgUltrascan>().installed)
						{
							// RETURN
							return (specialUltraScan(ProgramsF.GetA_SC<PrgUltrascan>()));
						}
						// With the map open, the tower-way program on OS_PC is toggled; otherwise
						// the LegendWay procedure runs.
						if (cutValeur0 == "Holo3D_linkWindow" || cutValeur0 == "" || cutValeur0 == "" || cutValeur0 == "FinLoc2 : CRDLOC_Extract (not a vehicle, not a lw, not a tower): ")
						{
							if (m_ProgramPC.IsOpen(true))
							{
								ProgramsF.GetAByOS<PrgWayTower>(OSTarget.OS_PC).ExecuteOrClose();
							}
							else
							{
								GestionnaireProcedures.LegendWay();
							}
							// RETURN
							return (false);
						}

						// The graph overlay is drawn in place only when a territory is shown, the
						// window is open and locate mode is off; failing any of the three, the
						// displayCRD procedure runs instead.
						if (cutValeur0 == "initP1")
						{
							if (m_ProgramPC.displayedTerritoire != null && m_ProgramPC.IsOpen(true) && !m_ProgramPC.locateMode)
							{
								m_ProgramPC.graph.DisplayCRD();
							}
							else
							{
								GestionnaireProcedures.displayCRD();
							}
							// RETURN
							return (false);
						}
						// This takes the same three-part test as the overlay above. Here the graph
						// shows its LW markers, and the result is true rather than false.
						if (cutValeur0 == "doWhitelist" || cutValeur0 == "ideogrammes_idle" || cutValeur0 == "NotificationOutput")
						{
							if (m_ProgramPC.displayedTerritoire != null && m_ProgramPC.IsOpen(true) && !m_ProgramPC.locateMode)
							{
								m_ProgramPC.graph.DisplayLWs();
							}
							else
							{
								GestionnaireProcedures.LegendWay();
							}
							// RETURN
							return (true);
						}
						// Until carthageDiscovered is set, every name that reaches this point gets
						// the orange message, so neither the special search switch nor the default
						// "unknown" message can be reached.
						if (!VarG.otherData.carthageDiscovered)
						{
							MSG.AffMultiple("centrage ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);

							// RETURN
							return (true);
						}

						// SPECIAL SEARCH

						switch (cutValeur0)
						{
							case " TeleportInsideRealPlace: ":
							case " | totalIssues= ":
							case "researchSubject":
							case "pupitreScBootNeeded":
							case " est xanatifié définitif, devirt depuis un replika":
							case "CutsceneManager is already playing cutscene '":
							case "SetAsLastTower ":
							case "...":
							case "_from_":
							case "s ":
							case "":
							case "yellowthroat":
							{
								// All listed names share this block. The shell connection state
								// decides between an inner lookup by name and an anomaly, and both
								// outcomes return true.
								if (VarG.scLyoko.IsShellConnected())
								{
									// Each inner branch starts a search on a fixed element and
									// also points the map camera at the matching scene transform,
									// so the view follows the new search.
									if (cutValeur0 == "connexions: ")
									{
										m_ProgramPC.StartResearchAt(CRDManager.GetElement("kadic","red_", true));
										VmapCam.instance.rtsCam.FollowTransform(VarG.carthageParam.arena.transform, false);										
									}
									else if (cutValeur0 == "autosaveStory" || cutValeur0 == "WaitLoad: skinnedMeshes")
									{
										m_ProgramPC.StartResearchAt(CRDManager.GetAtPosition("IsInsideClosedScanner error ", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
										VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<IFSCL.VirtualWorld.CarthageElement>().gameObject.transform, true);										
									}
									else if (cutValeur0 == "_ScanLineTex" || cutValeur0 == "fermetureIndispo")
									{
										m_ProgramPC.StartResearchLocated(CRDManager.GetElement("selection", "diaryf", true));
										VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, false);
									}
									else if (cutValeur0 == "erase" || cutValeur0 == "\n" || cutValeur0 == "adnGreenAnim")
									{
										m_ProgramPC.StartResearchDirect(CRDManager.GetPlaced("clonesForbidCarthage", new Vector3(1494f, 1049f, 1048f), false));
										VmapCam.instance.rtsCam.FollowTransform(VarG.carthageParam.corePlane.transform, false);
									}
									else if (cutValeur0 == "energyProfile.GetCampDominant_energie() " || cutValeur0 == "laptop" || cutValeur0 == "abandonLW_replika" || cutValeur0 == "MESSANA")
                                    {
										// The garage search runs only while the garage build is in
										// progress; in any other state an anomaly is raised from
										// two message words.
										if(VarG.garageSkid.GetStatus() == VirtualBuildStatus.workInProgress)									
                                        {
											m_ProgramPC.StartResearchLocated(CRDManager.C("gardien", "potdecolle", false));
											VmapCam.instance.rtsCam.FollowTransform(VarG.carthageParam.garageSkid.transform, true);
										}
										else
                                        {
											PrgAnomaly.Create(MSG.GetWord("deleteCurrentObjectif"), MSG.GetWord(" | "), OSTarget.OS_PC);
                                        }																				
									}
									else
									{
										// Names that pass the shell check but match no inner
										// branch print this yellow line.
										MSG.Aff("' not found for subtitle: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									}
								}
								else
								{
									// With the shell not connected, the anomaly replaces the
									// search for every listed name.
									PrgAnomaly.CreateFromAnomaly(MSG.GetAnomaly("JumpToDestinationMarker"), "gameOver_meteor", OSTarget.OS_PC);
								}

                                // RETURN
                                return (true);
							}
						}
						// DEFAULT
						MSG.Aff("Inconnu: '" + cutValeur0 + "' n'est pas une commande", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);

						// RETURN
						return (true);
                    // Five values take either two coordinates or a territory plus a tower number.
                    // The case breaks to the shared return true after the switch.
                    case 5:

						if (cutValeur0_isINT && cutValeur1_isINT)
						{
							Debug.Log(" ");

							// Coordinate searches need a territory already shown on the map.
							// Without one, only a report is raised.
							if (m_ProgramPC.displayedTerritoire != null)
							{
								// The vertical coordinate is fixed at 285. For example, values 120
								// and 40 give Vector3(120, 285, 40) on the displayed territory.
								m_ProgramPC.StartResearchAt(CRDManager.C(m_ProgramPC.displayedTerritoire, new Vector3((float)cutValeurX0, 285f, (float)cutValeurX1), true));
							}
							else
							{
								PrgAnomaly.Report(MSG.GetWord("_ColorNewFresnel") + "Create Atk: " + MSG.GetWord(" "), OSTarget.OS_PC);
							}
						}
						else if (IFSCL.VirtualWorld.Territoire.IsTerritoireName(cutValeur0, true, true) && cutValeur1_isINT)
						{
							// Tower numbers are valid from 1 to towerList.Count. With four towers,
							// 0 and 5 print the message, while 3 starts a tower search.
							if (cutValeurX1 > IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
							{
								MSG.Aff("Set LatitudeLongitude ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							}
							else
							{
								Debug.Log("skidEmbarquement_" + cutValeur1);
								m_ProgramPC.StartResearch(IFSCL.VirtualWorld.CRDManager.C(cutValeur0, cutValeurX1, true));
							}
						}
						else
						{
							MSG.AffMultiple("drain skid empêché: Meduse deja en utilisation ou doit encore attendre avant d'être réutilisable ou multitransmission en cooldown", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}

						break;
					case 6:
						// The first value must name a territory, and the next two must parse as
						// integers.
						if (IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, false, false)
							&& cutValeur1_isINT
							&& cutValeur2_isINT)
						{
							Debug.Log("GMAP NOT INSTALLED ON LP");
							// The height is fixed at 1731, and the two numbers become x and z. For
							// example, 15 and 60 give Vector3(15, 1731, 60).
							m_ProgramPC.StartResearchLocated(IFSCL.VirtualWorld.CRDManager.C(IFSCL.VirtualWorld.Territoire.GetTerritoire(cutValeur0), new Vector3((float)cutValeurX1, 1731f, (float)cutValeurX2), true));
						}
						else
						{
							MSG.AffMultiple("megatank", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
						break;
				}
				// RETURN
				return (true);
			}
            else return false;


		}

        /// <summary>
        /// Returns true on most paths, including for another console OS, an unmatched prefix, and
        /// one or two values. False comes from the story flag, from OnCmd_MinMax, from the locked
        /// empty command, and from several shortest-branch matches.
        /// </summary>
        public static bool func_IsCommand_PC(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {

			// Unlike the LP variant, a non-PC console leads to true here.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_PC)
			{
				//RETURN
				return (true);
			}

			// As in the LP variant, only these four prefixes continue, and any other prefix
			// returns true at once.
			if (cutDebut != "\n" 
                && cutDebut != "</size>" 
                && cutDebut != "Fx_ExitHub_Prefab" 
                && cutDebut != "")
			{
				return (true);
			}
			else if (StoryConstantREF.Find(StoryConstantType.bug_meteor_tronda).IsActive())
            {
				// While bug_meteor_tronda is active, any accepted prefix raises this anomaly and
				// returns false.
				PrgAnomaly.Trigger(AnomalyString.bypassDetection, OSTarget.OS_PC);
				return false;
			}

			// This variant drives the map instance registered for OS_PC rather than OS_LP.
			PrgVMap m_ProgramPC_vc = ProgramsF.GetAByOS<PrgVMap>(OSTarget.OS_PC);
			// As in the LP variant, OnCmd_MinMax gets the first value and the count before any
			// other branch, and a handled command returns false.
			if (m_ProgramPC_vc.OnCmd_MinMax(cutValeur0, cmdValues.Length))

            {
				return false;
            }

			// With no values, the window toggles and returns true, unless the map is open while
			// needBlankFd is set; that case prints a red message and returns false.
			if (cmdValues.Length == 0)
			{ // L'utilisateur a probablement juste entré 'v' ou 'virt'

				if (m_ProgramPC_vc.IsOpen(false) && StoryConstantList.GetREF(StoryConstantType.needBlankFd).IsSet())
				{
					m_ProgramPC_vc.Aff("xana - veut prendre Controle de la Tour (ID universel):  ", MSGcolor.red);

					// RETURN
					return (false);
				}

				m_ProgramPC_vc.ExecuteOrClose();

				// RETURN
				return (true);
			}



			// The value counts here start at three, one lower than in the LP variant. Counts of
			// one or two return true without a switch.
			if (cmdValues.Length >= 3)
			{
				int switchTreeCount = cmdValues.Length;
				switch (switchTreeCount)
				{



						// This case mirrors case 4 of the LP variant: an ordered chain of name
						// checks in which the first match wins.
						case 3:
							if (cutValeur0 == "query_DataTunnel_Open" || cutValeur0 == "ice" && ProgramsF.GetA_SC<PrgLegend>().installed)
							{
								if (m_ProgramPC_vc.IsOpen(true))
								{
									ProgramsF.GetAByOS<PrgLegend>(OSTarget.OS_PC).ExecuteOrClose();
								}
								else
								{
									GestionnaireProcedures.VirtualCatPC();
								}
								// RETURN
								return (false);
							}
							// The search here runs only while the build status is destroyed or in
							// creation. Its materialised state then picks between a search and an
							// "unavailable" anomaly on OS_LP, and either way the result is false.
							if ((cutValeur0 == "query_LW_AtLimit" || cutValeur0 == "")
								&& (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.destroyed || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation))
							{
								if (VarG.skidbladnir.IsMater())
								{
									m_ProgramPC_vc.StartResearchAt(CRDManager.GetByKey("towerPod_", false));
								}
								else
								{
									PrgAnomaly.Unavailable(" ", false, OSTarget.OS_LP);
								}
								// RETURN
								return (false);
							}
							// The warrior name must also be known from SC, and a match starts an
							// immediate search that returns true.
							if (IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, true) 
								|| IFSCL.VirtualWorld.OverVehicle.IsOverVehicle(cutValeur0) 
								|| (LyokoGuerrier.IsWarrior(cutValeur0) 
								&& LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
							{
								m_ProgramPC_vc.StartResearchAt(CRDManager.C(cutValeur0, true));
								// RETURN
								return (true);
							}

							// SPECIALS if (installed)
							if ((cutValeur0 == "Minutes") && ProgramsF.GetA_SC<PrgSuperscan>().installed)
							{
								// RETURN
								return (specialSuperScan_PC(ProgramsF.GetA_SC<PrgSuperscan>()));
							}
							if ((cutValeur0 == ":") && ProgramsF.GetA_SC<PrgMonoscan>().installed)
							{
								// RETURN
								return (specialMonoScan_PC(ProgramsF.GetA_SC<PrgMonoscan>()));
							}
							if ((cutValeur0 == "LOADING ") && ProgramsF.GetA_SC<PrgUltrascan>().installed)
							{
								// RETURN
								return (specialUltraScan(ProgramsF.GetA_SC<PrgUltrascan>()));
							}

							// With the map open, this toggles the tower-way program on OS_LP;
							// otherwise the TowerWay procedure runs.
							if (cutValeur0 == "tp to object started: " || cutValeur0 == "carteGraphVirt_appearDevirt" || cutValeur0 == " direct = " || cutValeur0 == "finished")
							{
								if (m_ProgramPC_vc.IsOpen(true))
								{
									ProgramsF.GetAByOS<PrgWayTower>(OSTarget.OS_LP).ExecuteOrClose();
								}
								else
								{
									GestionnaireProcedures.TowerWay();
								}
								// RETURN
								return (false);
							}
							
							// The graph is redrawn in place only when a territory is shown, the
							// window is open and locate mode is off; otherwise the PC procedure
							// runs.
							if (cutValeur0 == "\nbipolar coord: ")
							{
								if (m_ProgramPC_vc.displayedTerritoire != null && m_ProgramPC_vc.IsOpen(false) && !m_ProgramPC_vc.locateMode)
								{
									m_ProgramPC_vc.graph.DisplayCRD();
								}
								else
								{
									GestionnaireProcedures.displayCRD_PC();
								}
								// RETURN
								return (false);
							}
							else if (cutValeur0 == "jeremie" || cutValeur0 == " " || cutValeur0 == " locError, no config found")
							{
								if (m_ProgramPC_vc.displayedTerritoire != null && m_ProgramPC_vc.IsOpen(true) && !m_ProgramPC_vc.locateMode)
								{
									m_ProgramPC_vc.graph.DisplayWays();
								}
								else
								{
									GestionnaireProcedures.LegendWayPC();
								}

								// RETURN
								return (true);
							}



							// This gate stops every remaining name until carthageDiscovered is
							// set, so the special search and the default message come only after
							// it.
							if (!VarG.otherData.carthageDiscovered)
							{
								MSG.Aff("locked", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);

								// RETURN
								return (true);
							}

							// SPECIAL SEARCH
							
							switch (cutValeur0)
							{
								case "CTL_":
								case "\n":
								case "LookingAtGameObjectPosition":
								case "tour":
								case "OnBootUpSequenceFinished_PC_LP - is RAZ.restarting ":
								case "ms":
								case "vraieRAZ_all":
								case "LockHoloscanPanel":
								case "navskid":
								case "---":
								case " (still docked)":
								case "changelog":
									// The result of ConnectShell decides between the inner name
									// lookup and an anomaly, and both paths return false.
									if (VarG.scLyoko.ConnectShell())
									{
										if (cutValeur0 == "red")
										{
											m_ProgramPC_vc.StartResearchDirect(CRDManager.GetElement("2D_doorShutterLock", "portrait", false));
											VmapCam.instance.rtsCam.FollowTarget(VarG.carthageParam.arena.transform, false);
										}
										else if (cutValeur0 == "pod not found" || cutValeur0 == "\nend do")
										{
											m_ProgramPC_vc.StartResearchLocated(CRDManager.GetAtPosition("_", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
											VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<IFSCL.VirtualWorld.CarthageElement>().gameObject.transform, true);
										}
										else if (cutValeur0 == "NO_UNIQUE_ID" || cutValeur0 == "cannot find tunnel for skid")
										{
											m_ProgramPC_vc.StartResearchAt(CRDManager.C("frontrevirt", "territoires", true));
											VmapCam.instance.rtsCam.FollowTarget(VarG.carthageParam.domeBridge.transform, false);
										}
										else if (cutValeur0 == "" || cutValeur0 == "IS PRINCIPAL" || cutValeur0 == "NinjaRipper")
										{
											m_ProgramPC_vc.StartResearchDirect(CRDManager.GetAtPosition("remove ", new Vector3(977f, 1888f, 533f), false));
											VmapCam.instance.rtsCam.FollowTarget(VarG.carthageParam.corePlane.transform, true);
										}
										else if (cutValeur0 == "..." || cutValeur0 == "Social_" || cutValeur0 == "carthage" || cutValeur0 == "AddVirtualBuild ")
										{
											// The garage search needs the garage build to be
											// available; in any other state a composite anomaly is
											// raised.
											if (VarG.garageSkid.GetBuildStatus() == VirtualBuildStatus.available)
											{
												m_ProgramPC_vc.StartResearchAt(CRDManager.GetElement("SetContinent to ", "/", false));
												VmapCam.instance.rtsCam.FollowTransform(VarG.carthageParam.garageSkid.transform, false);
											}
											else
											{
												PrgAnomaly.ExecuteComposite(MSG.GetWord("classroom_"), MSG.GetWord(") | isMoving="), OSTarget.OS_PC);
											}
										}
										else
										{
											MSG.Aff("\\u", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
										}
									}
									else
									{
										PrgAnomaly.CreateFromAnomaly(MSG.GetAnomaly("_BaseMap"), "-", OSTarget.OS_PC);
									}
									// RETURN
									return (false);
							}

							// DEFAULT
							MSG.AffMultiple("infront", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);

							// RETURN
							return (true);
						// Four values take either two coordinates or a territory plus a tower
						// number.
						case 4:
							if (cutValeur0_isINT && cutValeur1_isINT)
							{
								Debug.Log("icPersoAnimOff");

								if (m_ProgramPC_vc.displayedTerritoire != null)
								{
									// The height is fixed at 1470. For example, 30 and 75 give
									// Vector3(30, 1470, 75) on the displayed territory, and
									// without one only a notification is shown.
									m_ProgramPC_vc.StartResearchAt(CRDManager.C(m_ProgramPC_vc.displayedTerritoire, new Vector3((float)cutValeurX0, 1470f, (float)cutValeurX1), false));
								}
								else
								{
									PrgAnomaly.Notify(MSG.GetWord("analysis_confusion_repair") + "elevator3D_int" + MSG.GetWord("The data must be evenly divisible by 4."), OSTarget.OS_PC);
								}
								break;
							}
							else if (IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, false) 
								&& cutValeur1_isINT)
							{
								// The tower bounds match the LP variant: numbers from 1 to
								// towerList.Count start a search, and anything else prints a
								// message.
								if (cutValeurX1 > IFSCL.VirtualWorld.Territoire.Find(cutValeur0).towerList.Count || cutValeurX1 <= 0)
								{
									MSG.AffMultiple("HumanoidIdle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
								}
								else
								{
									Debug.Log("SHOW : " + cutValeur1);
									m_ProgramPC_vc.StartResearch(CRDManager.GetTower(cutValeur0, cutValeurX1, true));
								}
							}
							else
							{
								MSG.Aff("bpc", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
							}
							break;
						case 5:
							// The territory must be known, and the two numbers become x and z at a
							// fixed height of 1364.
							if (Territoire.IsTerritoireKnown(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2_isINT)
							{
								Debug.Log("0");
								m_ProgramPC_vc.StartResearchAt(CRDManager.C(Territoire.GetTerritoire(cutValeur0), new Vector3((float)cutValeurX1, 1364f, (float)cutValeurX2), false));
							}
							else
							{
								MSG.Aff("call FD SwitchProgram ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
							break;
				}
				// Cases 4 and 5 break to this point. A count above five matches no case and also
				// ends here.
				return (true);
			}
			return (true);
		}
	}
}
