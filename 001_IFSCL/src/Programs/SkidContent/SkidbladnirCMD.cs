/*
 * Parses and runs the console commands that drive the Skidbladnir: sktrans or sktransf for the
 * transfer program, and skid for control windows, module panels, navigation, docking and
 * autopilot. Both need the SC or branched LP context and an installed skid control program.
 * Dispatch goes by the first word, then by word count, then by each following word. The result
 * tells whether the command was consumed. True is also returned after printing an error or
 * refusal, while false means this code did not take the command.
 */
namespace IFSCL.Programs.SkidContent	{
	using IFSCL.RealWorld;
	using IFSCL.Skid;
	using IFSCL.VirtualWorld;

	/// <summary>
	/// As used below, cmdValues holds all words, cutDebut is the first, cutValeur0 the second and
	/// cutValeur1 the third. cutValeurX1 and cutValeurX2 are the integer values of the third and
	/// fourth words, meaningful only when the matching _isINT flag is set.
	/// </summary>
	public static class SkidbladnirCMD {
		//HANDLING COMMANDS IN OS/SkidControl

		public static bool CheckCMDmultiple (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)	{
			// Both guards run before any dispatch, so none of the commands below exist outside
			// that context or without the control program.
			if (!ProgramsF.IsUsingScOrBranchedLp ()) return false;
			PrgSkidControl skidControl = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LOCAL);
			if (!skidControl.installed)	return false;
			switch (cutDebut) {
				case "sktrans":
				case "sktransf":
					PrgSkidTrans skTransf = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.LOCAL);
					// If OnCmd_MinMax consumes the second word, nothing else runs.
					if (skTransf.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
					if (cmdValues.Length == 1) {
						skTransf.ExecuteOrClose();
						return true;
					}
					// Any argument needs the window open and then a started mission, checked in
					// that order.
					if (!skTransf.IsOpen(true)) {
						skTransf.PrintNotOpened(MSGcolor.blue);
						return true;
					}
					if (!MissionManager.started) {
						MSG.Aff_OnCurrent("blocNeedsMission", MSGcolor.yellow);
						return true;
					}
					// A warrior name is tried before the keywords, and a rejected warrior name is
					// never retried as a keyword.
					if (cmdValues.Length == 2) {
						//Selecting or deselecting a warrior
						if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0)) {
							LyokoGuerrier lw = LyokoGuerrier.GetByName(cutValeur0);
							// Jeremie and Taldalor are excluded: they can never be picked for a
							// transfer, even when known and in the team.
							if (lw.isKnownFromSC && lw.IsInTeam() && lw != VarG.jeremie && lw != VarG.taldalor) {
								// In embarquement mode the selection is automatic, so manual picks
								// are refused; in other modes the name toggles that warrior's
								// selection.
								if (skTransf.skidTransMode == SkidTransMode.embarquement) {
									skTransf.PrintSentence("selectionAutoForEBQ", MSGcolor.yellow);
								} else if (skTransf.IsLwSelected(lw)) {
									skTransf.DeselectLW(lw);
									skTransf.PrintText(MSG.GetSentence("deselectXForSkTrans").Replace("[X]", lw.nomTraduit), MSGcolor.blue);
								} else {
									skTransf.SelectLw(lw);
									skTransf.PrintText(MSG.GetSentence("selectXForSkTrans").Replace("[X]", lw.nomTraduit), MSGcolor.blue);
								}
								return true;
							}
							skTransf.PrintWord("incorrectValue", MSGcolor.yellow);
							return true;
						}
						switch (cutValeur0) {
							case "clear":
							case "reset":
								if (skTransf.skidTransMode == SkidTransMode.embarquement) {
									skTransf.PrintSentence("selectionAutoForEBQ", MSGcolor.yellow);
								} else {
									skTransf.UnSelectAll();
								}
								return true;
							case "all":
								if (skTransf.skidTransMode == SkidTransMode.embarquement) {
									skTransf.PrintSentence("selectionAutoForEBQ", MSGcolor.yellow);
								} else {
									skTransf.SelectAll();
								}
								return true;
							case "exe":
								skTransf.OnCmd_Exe();
								return true;
							case "ebq":
							case "embarquement":
							case "ein":
							case "energizein":
								UnityEngine.Debug.Log("ebq command recognized");
								skTransf.SetMode(SkidTransMode.embarquement, true);
								return true;
							case "dbq":
							case "debarquement":
							case "eout":
							case "energizeout":
								skTransf.SetMode(SkidTransMode.debarquement, true);
								return true;
							// Translation modes need the skid in Replika; otherwise an anomaly is
							// raised and the mode stays unchanged.
							case "tsl":
							case "translation":
							case "tpin":
							case "teleportin":
								if (VarG.skidbladnir.IsInReplika()) {
									skTransf.SetMode(SkidTransMode.translation, true);
								} else {
									skTransf.CompAnomaly(AnomalyString.skid_not_in_replika);
								}
								return true;
							case "dtl":
							case "dtsl":
							case "detranslation":
							case "tpout":
							case "teleportout":
								if (VarG.skidbladnir.IsInReplika()) {
									skTransf.SetMode(SkidTransMode.detranslation, true);
								} else {
									skTransf.CompAnomaly(AnomalyString.skid_not_in_replika);
								}
								return true;
							default:
								skTransf.PrintWord("incorrectValue", MSGcolor.yellow);
								return true;
						}
					}
					// Three or more sktrans arguments land here and count as handled without any
					// action.
					return true;


				case "skid":
					// If control is open, skid alone closes it together with the docking field.
					// Otherwise the build status decides: created opens control and informs the
					// docking field, inCreation opens only the docking field, and any other status
					// prints indispo. When the graph can't be opened, the anomaly depends on
					// whether the last registered sector's superc is a Replika.
					if (cmdValues.Length == 1) {
						if (skidControl.IsOpen()) {
							skidControl.CloseWin();
							ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin();
							return true;
						} else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created) {
							if (skidControl.graph.CanBeOpened())	{
								skidControl.ExecuteOrClose ();
								ProgramsF.GetA_SC <PrgSkidDockingField>().OnSkidCmd();
							} else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())	{
								skidControl.CompAnomalyQuery(AnomalyString.not_in_replika);
							} else	{
								skidControl.CompAnomalyQuery(AnomalyString.not_in_real_superc); 
							}	}

							else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation) {
								if (skidControl.graph.CanBeOpened())	{
									ProgramsF.GetA_SC <PrgSkidDockingField>().ExecuteOrClose(); 
								} else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())	{
									skidControl.CompAnomalyQuery(AnomalyString.not_in_replika);
								} else	{
									skidControl.CompAnomalyQuery(AnomalyString.not_in_real_superc);
								}
							}
							else MSG.AffMultiple (MSG.GetWord("indispo"), OSTarget.LOCAL, MSGcolor.blue);
						return true;
					}

					else if (cmdValues.Length >= 2) {
						//Showing a Skid Module panel - We use shortcuts here!
						if (VarG.skidbladnir.moduleManager.GetByNameOrShortcut(cutValeur0) != null) {
							SkidModule newSetModule = VarG.skidbladnir.moduleManager.GetByNameOrShortcut(cutValeur0);
							if (cmdValues.Length == 2) {
								SkidPanelManager.instance.ScrollToPanel(newSetModule);
							}
						} else {
							//2 words commands
							if (cmdValues.Length == 2) {
								// Two-word commands return false unless the skid is created, and
								// they need no lguide transition in progress. checkup breaks out
								// to the shared return true, and an unknown word returns false.
								if (VarG.skidbladnir.GetStatus() != VirtualBuildStatus.created) {
									return false;
								}
								if (VarG.skidbladnir.linkedLGuide.lgTransition == LguideTransition.noTransition) {
									switch (cutValeur0) {
										case "demater":
											VarG.skidbladnir.Devirtualiser(DematerOriginType.MANUAL);
											return true;
										case "checkup":
											VarG.skidbladnir.DoOverallCheckup();
											break;
										default:
											return false;
									}
									return true;
								}
								MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetSentence("skidIsManoeuvering"), OSTarget.LOCAL, MSGcolor.blue);
								return true;
							} else if (cmdValues.Length == 3) {
								// Apart from order, three-word commands need the skid created and
								// receiving power; if either fails, control drops to the order
								// check below.
								if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created) {
									if (VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived) {
										if ((cutValeur0 == "autopilot" || cutValeur0 == "autopilotage")) {
											if (cutValeur1 == "on") {
												if (!VarG.skidbladnir.autopilot.isEnabled) {
													// When autopilot is already on, nothing happens but
													// the command is still consumed; otherwise
													// CanAutoPilot chooses between setup and the
													// unavailable message. An autopilot word other than
													// on or off falls through the later checks and ends
													// in false.
													if (!VarG.skidbladnir.CanAutoPilot())	{
														MSG.AffSentence("autopilotUnavailable", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
													} else	{
														Skidbladnir.instance.autopilot.Setup(true);
													}
												}
												return true;
											}
										}
										if ((cutValeur0 == "autopilot" || cutValeur0 == "autopilotage")) {
											if (cutValeur1 == "off") {
												if (VarG.skidbladnir.autopilot.isEnabled) {
													Skidbladnir.instance.autopilot.Setup(false);
												}
												return true;

											}
										}
										//Syntax = skid cap X
										if (cutValeur0 == "cap" && cutValeur1_isINT) {
											if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle 
												|| !VarG.skidbladnir.IsThereDriver() || VarG.skidbladnir.autopilot.isEnabled 
												|| VarG.skidbladnir.linkedLGuide.GetTerritoire().tType != TerritoireType.reseau) {
												MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												return true;
											}
											if (!(cutValeurX1 <= 360 && cutValeurX1 >= -360)) {
												MSG.AffMultiple(MSG.GetWord("valuesError"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											} else {
												VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
											}
											return true;
										}

										//Syntax = skid hspeed X
										if (cutValeur0 == "hspeed" && cutValeur1_isINT) {
											if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle 
												|| !VarG.skidbladnir.IsThereDriver() || VarG.skidbladnir.autopilot.isEnabled || VarG.skidbladnir.linkedLGuide.GetTerritoire().tType != TerritoireType.reseau) {
												MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												return true;
											}

											// The value is a percentage of maxTargetSpeed: 50
											// gives 50 / 100f = 0.5, half the maximum. Dividing by
											// 100f keeps it floating point, whereas integer 50 /
											// 100 would give 0.
											VarG.skidbladnir.moduleManager.turboHelix.SetSpeedTarget(cutValeurX1 / 100f * SkidTurbohelix.maxTargetSpeed, true, false);
											return true;
										}

										//Operations : DO [DOCK/ARRIMER/ARRIM] ou DO [UNDOCK/DESARRIM/DESARRIMER]
										if (cutValeur0 == "do") {
											if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.autopilot.isEnabled) {
												MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												return true;
											}
											switch (cutValeur1) {
												case "dock":
												case "arrimer":
												case "arrim":
													if (!VarG.skidbladnir.TryDock())	{
														MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
													}
													return true;
												case "undock":
												case "desarrim":
												case "desarrimer":
													if (!VarG.skidbladnir.UnDock()) {
														MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
													}
													return true;
											}
											//on vérifie qu'il y a un pilote pour les ordres de quartier
											if (!VarG.skidbladnir.IsThereDriver()) {
												MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												return true;
											}

											switch (cutValeur1) {
												case "entrer":
												case "enter":
													if (!VarG.skidbladnir.TryEnterCurrent()) {
														MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
													}

													return true;										
												case "leave":
												case "desengager":
													if (!VarG.skidbladnir.TryLeaveCurrent()) {
														MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
													}
													return true;
												case "align":
												case "aligner":
													if (!VarG.skidbladnir.TryAlignCurrent(false)) {
														MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
													}
													return true;
												case "dive":
												case "plonger":
													if (!VarG.skidbladnir.TryDive()) {
														MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
													}
													return true;
											}
											return false;
										}
										// Needs no battle and a driver, but unlike do it is not
										// blocked by autopilot. An integer picks a tower, and a
										// territory of VarG.scLyoko goes through its tunnel,
										// except carthage, which goes to the passage. Otherwise
										// garage, passage or core, and sea or mer are accepted,
										// and anything else returns false.
										if (cutValeur0 == "to") {
											if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()) {
												MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												return true;
											}
											UnityEngine.Debug.Log("SKID TO");
											if (cutValeur1_isINT) {
												if (!VarG.skidbladnir.TryGoToTower(cutValeurX1)) {
													MSG.AffSentence("cannotFindTower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												}
												return true;
											} else if ((Territoire.GetByName(cutValeur1) != null) && (Territoire.GetByName(cutValeur1).GetSuperc() == VarG.scLyoko)) {
												if (Territoire.GetByName(cutValeur1) == VarG.carthage) {
													VarG.skidbladnir.TryGoToPassage();
												} else {
													VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
												}
												return true;
											} else {
												switch (cutValeur1) {
													case "garage":
														VarG.skidbladnir.TryGoToGarage();
														return true;
													case "passage":
													case "core":
														VarG.skidbladnir.TryGoToPassage();
														return true;
													case "sea":
													case "mer":
														VarG.skidbladnir.TryGoToSea();
														return true;
												}
											}
											return false;
										}
										return false;
									} //end : if (VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
								} //end : if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
								// order is reached only when the skid is not both created and
								// powered, because that path returns earlier; the third word goes
								// to the virtual builder as a skidbladnir command.
								if (cutValeur0 == "order" || cutValeur0 == "ordre") {
									ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1);
									return true;
								}
								return false;

							} else if (cmdValues.Length == 4) {
								UnityEngine.Debug.Log("SKID cmdLength 4 : cutValeur0= " + cutValeur0 + " | cutValeur1= " + cutValeur1 + " | cutValeur2_isINT= " + cutValeur2_isINT.ToString());
								// For "to tower N", where the word may be tower, tour or its
								// translation, the tower number comes from the fourth word, e.g.
								// skid to tower 3 gives cutValeurX2 = 3. Here IsFullyEmpty
								// replaces the driver check. If the skid is not created or not
								// powered, execution leaves these blocks and reaches the final
								// return true.
								if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created) {
									if (VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived) {
										//3 words commands
										if ((cutValeur0 == "to" && (cutValeur1 == "tour" || cutValeur1 == "tower" || cutValeur1 == MSG.GetWord("tour"))) && cutValeur2_isINT) {	
											if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty()) {
												MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												return true;
											}
											if (!VarG.skidbladnir.TryGoToTower(cutValeurX2)) {
												MSG.AffSentence("cannotFindTower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											}
											return true;
										}
										return false;
									} //end : if (VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
								} //end : if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
							}//end : if (cmdValues.Length == 4)
							else {
								return false;
							}
						}
					} //end : if (cmdValues.Length >= 2)
					// Module commands and four-word commands given while the skid is not created
					// or not powered end here and are reported as handled.
					break;
				default:
					return false;
			}//end : switch (cutDebut)
			return true;
		}
	}
}
