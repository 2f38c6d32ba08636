/*
 * Decides whether a time skip and a return to the present are allowed in the current game state,
 * by walking two long chains of state checks in a fixed order. Each method first stops in solo
 * class mode, then picks one popup instance by pause mode. It then tests, in order, the console,
 * the Lyoko connection, the scanner programs, Xana and tower state, the warriors, media programs,
 * the elevator, the Skidbladnir and missions. The first check that matches displays a single
 * message and fixes the returned bool, and no later check is evaluated. Only when every check
 * passes are mission alerts handled before the method returns.
 */
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL
{
	public partial class TimeSkipCondition : MonoBehaviour
	{
		/// <summary>
		/// Evaluates the time-skip checks from top to bottom and returns the bool set by the first
		/// branch that matches. That value differs from branch to branch, so it comes straight from
		/// the matching branch and not from one shared blocked-or-allowed rule. When nothing
		/// matches, the chain ends at the mission alert step and returns true. Example: if the game
		/// is paused and the console is not shut down, the warning popup shows the
		/// systemMustBeShutDown sentence and the method returns false.
		/// </summary>
		public static bool TimeSkipConditions()
		{
			// Solo class mode short-circuits everything: an impossible popup is shown with null
			// arguments and the method returns false without reading any other state.
			bool flag = VarG.gameMode == GameMode.class_solo;
			bool result;
			if (flag)
			{
				PopupManager.ShowImpossiblePopup(null, null);
				result = false;
			}
			else
			{
				// Every message in this method except the in-front-warrior one starts with this
				// shared prefix, so changing it changes all of those messages at once.
				string msg = VarG.twoPointsIndispo;
				Popup chosen;
				// The popup instance is chosen once here and reused by every branch: the warning
				// popup while paused, the impossible popup otherwise. The TypePopup and
				// LocationProperty passed to Display vary per branch, independently of this
				// choice.
				bool modePause = VarG.modePause;
				if (modePause)
				{
					chosen = PopupManager.instance.popupWarning;
				}
				else
				{
					chosen = PopupManager.instance.popupImpossible;
				}
				// First real check: any console status other than shutdown matches here, so every
				// check below runs only with the console shut down.
				bool flag2 = PupitreSc.instance.GetStatus() != BootStatus.shutdown;
				if (flag2)
				{
					chosen.Display(TypePopup.qualityUpdating, msg + MSG.GetPopupSentence("systemMustBeShutDown"), null, null, LocationProperty.localized);
					result = false;
				}
				else
				{
					// The comparison is != DISCONNECTING, so every other connection status matches
					// this branch and returns true. Only a connection exactly in DISCONNECTING
					// lets the chain continue.
					bool flag3 = ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.DISCONNECTING;
					if (flag3)
					{
						// This branch returns true while the console branch above returns false,
						// so the bool alone does not tell which check matched.
						chosen.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetSentence("battleActionDisplay_Show"), null, null, LocationProperty.displayComputerCam);
						result = true;
					}
					else
					{
						// Matches only when Superscan is installed and its automatic mode is off.
						// An uninstalled Superscan passes this check whatever its auto flag holds.
						bool flag4 = ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled;
						if (flag4)
						{
							chosen.Display(TypePopup.qualityUpdating, msg + MSG.GetWord(" ") + VarG.twoPoints + MSG.GetPopupSentence("cloneDoCreate"), null, null, LocationProperty.displayComputerCam);
							result = false;
						}
						else
						{
							// The program is looked up per OS: here the Windows XP instance of
							// PrgXanaCode is asked whether it is open.
							bool flag5 = ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.windows_XP).IsOpen();
							if (flag5)
							{
								chosen.Display(TypePopup.gameOverOffer, msg + MSG.GetPopupSentence("virt"), null, null, LocationProperty.localized);
								result = false;
							}
							else
							{
								// Any tower activated by the Xana camp, wherever it is, matches.
								bool flag6 = Camps.xana.HasActivatedTower_Anywhere();
								if (flag6)
								{
									chosen.Display(TypePopup.impossibleInfo, msg + MSG.GetPopupSentence("impossibleEarthXanaAttack") + "licenceProvidedByX", null, null, LocationProperty.localized);
									result = true;
								}
								else
								{
									// Three alert types are tested with a short-circuit OR, so any
									// one of them being active is enough.
									bool flag7 = AlertBar.InAlert(GameplayAlertType.devirtLw) || AlertBar.InAlert(GameplayAlertType.defendSkid) || AlertBar.InAlert(GameplayAlertType.defendXanaStrangeTower);
									if (flag7)
									{
										chosen.Display(TypePopup._OLD4, msg + MSG.GetSentence("..demater.materialisation "), null, null, LocationProperty.displayComputerCam);
										result = true;
									}
									else
									{
										bool flag8 = LyokoGuideUtilities.IsThereEnemies_AttackingTowerLWisIn();
										if (flag8)
										{
											chosen.Display(TypePopup.gameOverOffer, msg + MSG.GetWord("freeze programsf sounds "), null, null, LocationProperty.displayComputerCam);
											result = false;
										}
										else
										{
											// The two Aelita checks split on control status.
											// Virtualized with no Xana control matches here.
											// Virtualized under some control goes on to the next
											// check, which matches only when the guide's saved
											// order is attack.
											bool flag9 = VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None;
											if (flag9)
											{
												chosen.Display(TypePopup.impossibleInfo, msg + " setTPS false" + MSG.GetPopupSentence("ę"), null, null, LocationProperty.displayComputerCam);
												result = false;
											}
											else
											{
												// IsVirt and controle are tested again first so that
												// GetGuide(true) is reached only when Aelita is
												// virtualized and under control. The && chain stops
												// before the guide lookup in every other case.
												bool flag10 = VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.attack;
												if (flag10)
												{
													chosen.Display(TypePopup.earthAttackMinimum, msg + MSG.GetPopupSentence("taldalor"), null, null, LocationProperty.displayComputerCam);
													result = true;
												}
												else
												{
													bool flag11 = LyokoGuerrierUtils.IsThereInFront();
													if (flag11)
													{
														// This message leaves out the shared prefix and
														// hands Display a callback that calls
														// GoToVirtualWorld. The method does not call
														// GoToVirtualWorld itself and returns true right
														// away.
														chosen.Display(TypePopup.impossibleInfo, MSG.GetPopupSentence("razADDS STARTED") + "returnKey" + VarG.twoPoints + MSG.GetWord("skidbladnir") + MSG.GetPopupSentence("Monitor"), () => {
														TimeSkipCondition.GoToVirtualWorld();
														}, null, LocationProperty.localized);
														result = true;
													}
													else
													{
														bool flag12 = LyokoGuerrierUtils.IsThereInScrambledSignalNavskid();
														if (flag12)
														{
															// DoPenalty is handed to the popup as a callback in
															// the same way, while this method returns false.
															chosen.Display(TypePopup.unlockInStoryMode, msg + MSG.GetPopupSentence("/"), () => {
															TimeSkipCondition.DoPenalty();
															}, null, LocationProperty.localized);
															result = false;
														}
														else
														{
															bool flag13 = LyokoGuerrierUtils.IsThereWithFusion();
															if (flag13)
															{
																chosen.Display(TypePopup.impossibleInfo, msg + MSG.GetPopupSentence("<color=white>{0:00}:{1:00}:{2:00}</color>") + VarG.twoPoints + MSG.GetPopupSentence("elevator3D_int"), null, null, LocationProperty.displayComputerCam);
																result = true;
															}
															else
															{
																// The two media checks run in this order:
																// PrgLecteurCD playing first, then PrgLecteurFD
																// preparing a launch.
																bool flag14 = PrgLecteurCD.IsPlaying();
																if (flag14)
																{
																	chosen.Display(TypePopup.earthAttackMinimum, msg + MSG.GetPopupSentence("M"), null, null, LocationProperty.localized);
																	result = true;
																}
																else
																{
																	bool flag15 = PrgLecteurFD.IsTherePreparingLaunch();
																	if (flag15)
																	{
																		chosen.Display(TypePopup.indispoVersion, msg + MSG.GetPopupSentence("skid"), null, null, LocationProperty.localized);
																		result = true;
																	}
																	else
																	{
																		// The warrior-state checks run in this order: DNA
																		// repair, in a scanner, falling. Reordering them
																		// changes which message shows when several hold at
																		// once, because only the first match is displayed.
																		bool flag16 = LyokoGuerrierUtils.IsThereRepairingDNA();
																		if (flag16)
																		{
																			chosen.Display(TypePopup.qualityUpdating, msg + MSG.GetWord("' ("), null, null, LocationProperty.localized);
																			result = false;
																		}
																		else
																		{
																			bool flag17 = LyokoGuerrierUtils.IsThereInScanner();
																			if (flag17)
																			{
																				chosen.Display(TypePopup.indispoVersion, msg + MSG.GetWord("- "), null, null, LocationProperty.localized);
																				result = true;
																			}
																			else
																			{
																				bool flag18 = LyokoGuerrierUtils.IsThereFalling();
																				if (flag18)
																				{
																					chosen.Display(TypePopup._OLD4, msg + MSG.GetSentence("</line-indent>"), null, null, LocationProperty.displayComputerCam);
																					result = false;
																				}
																				else
																				{
																					// Unlike the other checks, this elevator block can
																					// fall through. If the elevator is locked, under
																					// Xana pressure or under hack but
																					// CalculateTimeBeforeLeaveElevator returns false, no
																					// popup is shown and the chain continues with the
																					// Reboot check. Only a true result returns early.
																					bool flag19 = Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack;
																					if (flag19)
																					{
																						// The helper is passed displayComputerCam here,
																						// while the back-to-present path passes localized.
																						bool leaveElevator = RealUnitUtilities.CalculateTimeBeforeLeaveElevator(LocationProperty.displayComputerCam);
																						if (leaveElevator)
																						{
																							chosen.Display(TypePopup.qualityUpdating, msg + MSG.GetPopupSentence("%"), null, null, LocationProperty.localized);
																							return false;
																						}
																					}
																					// From here each program can stop the time skip in
																					// turn: Reboot, Superscan cooling, Monoscan
																					// availability, then Master Code. Each test is
																					// negated, so a program answering no stops the
																					// chain.
																					bool flag20 = !ProgramsF.GetA_SC<PrgReboot>().CanSkipTime();
																					if (flag20)
																					{
																						chosen.Display(TypePopup.indispoVersion, msg + MSG.GetWord("wishMeLuck"), null, null, LocationProperty.localized);
																						result = false;
																					}
																					else
																					{
																						bool flag21 = !ProgramsF.GetA_SC<PrgSuperscan>().IsCooled();
																						if (flag21)
																						{
																							// A substring of the fetched sentence is replaced
																							// with a window title name before it is displayed.
																							// The next two branches build their text with the
																							// same Replace pattern.
																							chosen.Display(TypePopup.gameOverOffer, msg + MSG.GetSentence("BitmapContent/Spritesheet/sps_cryptoNumbers").Replace("stern", MSG.GetWindowTitleName("default")), null, null, LocationProperty.localized);
																							result = true;
																						}
																						else
																						{
																							// Monoscan is asked AvailableForTimeskip here; the
																							// back-to-present path asks it CanSkipTime instead.
																							bool flag22 = !ProgramsF.GetA_SC<PrgMonoscan>().AvailableForTimeskip();
																							if (flag22)
																							{
																								chosen.Display(TypePopup.NONE, msg + MSG.GetSentence("alreadyInstalledProgram").Replace("_Interpolation", MSG.GetWindowTitleName("sentenceTranslation_")), null, null, LocationProperty.displayComputerCam);
																								result = true;
																							}
																							else
																							{
																								bool flag23 = !ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip();
																								if (flag23)
																								{
																									chosen.Display(TypePopup.qualityUpdating, msg + MSG.GetWord("\n").Replace("SetAndPlayLightcutscene: ", MSG.GetWindowTitleName(" ( current pos :")), null, null, LocationProperty.displayComputerCam);
																									result = true;
																								}
																								else
																								{
																									// Reads the TDecryptage member of the Windows XP
																									// PrgJournalDecrypt instance, and matches while that
																									// member reports open.
																									bool flag24 = ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.windows_XP).TDecryptage.IsOpen();
																									if (flag24)
																									{
																										chosen.Display(TypePopup.qualityUpdating, msg + MSG.GetWord("createOrImportProfileDESCR") + VarG.twoPoints + MSG.GetPopupSentence("sequence"), null, null, LocationProperty.localized);
																										result = true;
																									}
																									else
																									{
																										// Matches only when the raw power state is exactly
																										// ReadyToReceivePower; every other state passes.
																										bool flag25 = VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower;
																										if (flag25)
																										{
																											chosen.Display(TypePopup.gameOverOffer, msg + MSG.GetSentence("red"), null, null, LocationProperty.displayComputerCam);
																											result = false;
																										}
																										else
																										{
																											// This Skidbladnir block can also fall through. It
																											// applies only when the ship is materialized, its
																											// linked guide's territory is replika_carthage and
																											// the Lyoko virtual build is notCreated. Inside, a
																											// non-empty ship returns true at once, an empty ship
																											// without autopilot returns false, and an empty ship
																											// on autopilot shows nothing and continues to the
																											// Fenleren check.
																											bool flag26 = VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritory().tType == TerritoireType.replika_carthage && VarG.scLyoko.GetStatus() == VirtualBuildStatus.notCreated;
																											if (flag26)
																											{
																												bool flag27 = VarG.skidbladnir.IsFullyEmpty();
																												if (flag27)
																												{
																													bool flag28 = !VarG.skidbladnir.autopilot;
																													if (flag28)
																													{
																														chosen.Display(TypePopup.indispoVersion, msg + MSG.GetPopupSentence(" | devirtOriginType "), null, null, LocationProperty.displayComputerCam);
																														return false;
																													}
																												}
																												else
																												{
																													chosen.Display(TypePopup.earthAttackMinimum, msg + MSG.GetPopupSentence("'"), null, null, LocationProperty.displayComputerCam);
																													return true;
																												}
																											}
																											// Fenleren is asked IsOpen(true) on this path.
																											bool flag29 = ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true);
																											if (flag29)
																											{
																												chosen.Display(TypePopup.earthAttackMinimum, msg + MSG.GetSentence("<color=red>sheet '"), null, null, LocationProperty.displayComputerCam);
																												result = false;
																											}
																											else
																											{
																												// Only the Windows 10 instance of PrgXanaTerrestre
																												// is checked here, with IsOpen(false).
																												bool flag30 = ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.windows_10).IsOpen(false);
																												if (flag30)
																												{
																													chosen.Display(TypePopup.indispoVersion, msg + MSG.GetSentence("] from groupLeader ["), null, null, LocationProperty.localized);
																													result = false;
																												}
																												else
																												{
																													// DoHaveMissionCode_Not is used here, where the
																													// back-to-present path calls DoHaveMissionCode_Or.
																													bool flag31 = MissionManager.DoHaveMissionCode_Not();
																													if (flag31)
																													{
																														chosen.Display(TypePopup.impossibleInfo, msg + MSG.GetPopupSentence("rk_mapWorld_"), null, null, LocationProperty.displayComputerCam);
																														result = false;
																													}
																													else
																													{
																														// The agenda check on this path is InXanaCode; the
																														// back-to-present path uses InCode.
																														bool flag32 = AgendaDisplay.InXanaCode();
																														if (flag32)
																														{
																															chosen.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetSentence("korhaan"), null, null, LocationProperty.localized);
																															result = false;
																														}
																														else
																														{
																															// Reached only when every check above passed. If any
																															// mission alert exists, CheckAlertFromHere(true)
																															// runs, and the method returns true whatever that
																															// call does.
																															bool flag33 = MissionManager.HasAnyAlert();
																															if (flag33)
																															{
																																MissionManager.CheckAlertFromHere(true);
																															}
																															result = true;
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// The nested branches only assign result. The elevator and Skidbladnir blocks are the
			// only places that return directly.
			return result;
		}

		/// <summary>
		/// Runs a chain with the same shape and order as TimeSkipConditions, but several predicates
		/// differ: the connection status is compared to CONNECTING, the Windows 10 PrgXanaCode is
		/// tested with HasSticker, and the alert types, tower-attack helper, program vetoes,
		/// territory and mission/agenda calls all differ. The bool returned by each branch often
		/// differs too. When nothing matches, mission alerts are stopped and false is returned.
		/// </summary>
		public static bool BackToPresentConditions()
		{
			// Unlike the time-skip path, solo class mode here shows the impossible popup and
			// returns true.
			bool flag = VarG.gameMode == GameMode.class_solo;
			bool result;
			if (flag)
			{
				PopupManager.ShowImpossiblePopup(null, null);
				result = true;
			}
			else
			{
				string msg = VarG.twoPointsIndispo;
				Popup chosen;
				bool modePause = VarG.modePause;
				if (modePause)
				{
					chosen = PopupManager.instance.popupWarning;
				}
				else
				{
					chosen = PopupManager.instance.popupImpossible;
				}
				// Any console status other than shutdown matches, and this path returns true for
				// it.
				bool flag2 = PupitreSc.instance.GetStatus() != BootStatus.shutdown;
				if (flag2)
				{
					chosen.Display(TypePopup.qualityUpdating, msg + MSG.GetWord(" : OnOpenDoorEnded"), null, null, LocationProperty.displayComputerCam);
					result = true;
				}
				else
				{
					// Compared against CONNECTING: every other status matches, so only a Lyoko
					// connection exactly in CONNECTING lets the chain continue.
					bool flag3 = ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.CONNECTING;
					if (flag3)
					{
						chosen.Display(TypePopup.earthAttackMinimum, msg + MSG.GetSentence("lightLine_"), null, null, LocationProperty.displayComputerCam);
						result = true;
					}
					else
					{
						bool flag4 = ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled;
						if (flag4)
						{
							chosen.Display(TypePopup.NONE, msg + MSG.GetPopupSentence("distantDistance") + VarG.twoPoints + MSG.GetWord("END()"), null, null, LocationProperty.localized);
							result = true;
						}
						else
						{
							// Unlike the time-skip path, this asks the Windows 10 PrgXanaCode
							// instance for HasSticker rather than whether it is open.
							bool flag5 = ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.windows_10).HasSticker();
							if (flag5)
							{
								chosen.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetWord("garageSkid_bpcCoordinates"), null, null, LocationProperty.localized);
								result = true;
							}
							else
							{
								bool flag6 = Camps.xana.HasActivatedTower_Anywhere();
								if (flag6)
								{
									chosen.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetWord("\n**********************************************\n"), null, null, LocationProperty.displayComputerCam);
									result = false;
								}
								else
								{
									// The alert set differs from the time-skip path: defendSkid,
									// defendSkidTower and defendXanaTower, with any one of them
									// being enough.
									bool flag7 = AlertBar.InAlert(GameplayAlertType.defendSkid) || AlertBar.InAlert(GameplayAlertType.defendSkidTower) || AlertBar.InAlert(GameplayAlertType.defendXanaTower);
									if (flag7)
									{
										chosen.Display(TypePopup.earthAttackMinimum, msg + MSG.GetSentence("supercomputer"), null, null, LocationProperty.displayComputerCam);
										result = false;
									}
									else
									{
										// The tower-attack test here uses
										// IsThereAttackOnLCircuittower instead of the helper used
										// on the time-skip path.
										bool flag8 = LyokoGuideUtilities.IsThereAttackOnLCircuittower();
										if (flag8)
										{
											chosen.Display(TypePopup.indispoVersion, msg + MSG.GetPopupSentence("yourPhysicalBodyUnsynchronizationVirtual"), null, null, LocationProperty.displayComputerCam);
											result = false;
										}
										else
										{
											// Same Aelita split as the time-skip path, but the
											// no-control case returns true here and the
											// attack-order case returns false.
											bool flag9 = VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None;
											if (flag9)
											{
												chosen.Display(TypePopup.gameOverOfferDefXana, msg + ")" + MSG.GetWord("SETACTIVE => "), null, null, LocationProperty.displayComputerCam);
												result = true;
											}
											else
											{
												bool flag10 = VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.attack;
												if (flag10)
												{
													chosen.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetPopupSentence("TryOpenDoor of "), null, null, LocationProperty.localized);
													result = false;
												}
												else
												{
													bool flag11 = LyokoGuerrierUtils.IsThereInFront();
													if (flag11)
													{
														// This branch leaves out the shared prefix and hands
														// ReaperRWSc.BackToPresent to the popup as a
														// callback. The method returns false without calling
														// it directly.
														chosen.Display(TypePopup.noEnergyAttackError, MSG.GetWord("towerActivatedByXDetected") + MSG.GetPopupSentence("xana") + VarG.twoPoints + MSG.GetPopupSentence("virtualBuilder_Error"), () => {
														ReaperRWSc.BackToPresent();
														}, null, LocationProperty.displayComputerCam);
														result = false;
													}
													else
													{
														bool flag12 = LyokoGuerrierUtils.IsThereInScrambledSignalNavskid();
														if (flag12)
														{
															// DoPenalty is handed to the popup as a callback,
															// and this path returns true for the
															// scrambled-signal case.
															chosen.Display(TypePopup.unavailableStoryMode, msg + MSG.GetPopupSentence("elevator2D_internalDoorClose"), () => {
															TimeSkipCondition.DoPenalty();
															}, null, LocationProperty.displayComputerCam);
															result = true;
														}
														else
														{
															bool flag13 = LyokoGuerrierUtils.IsThereWithFusion();
															if (flag13)
															{
																chosen.Display(TypePopup._OLD4, msg + MSG.GetWord("laptop") + VarG.twoPoints + MSG.GetOptionNames(")"), null, null, LocationProperty.displayComputerCam);
																result = true;
															}
															else
															{
																bool flag14 = PrgLecteurCD.IsPlaying();
																if (flag14)
																{
																	chosen.Display(TypePopup.qualityUpdating, msg + MSG.GetWord("%"), null, null, LocationProperty.displayComputerCam);
																	result = false;
																}
																else
																{
																	bool flag15 = PrgLecteurFD.IsTherePreparingLaunch();
																	if (flag15)
																	{
																		chosen.Display(TypePopup.NONE, msg + MSG.GetWord("cannotAddSteps"), null, null, LocationProperty.displayComputerCam);
																		result = false;
																	}
																	else
																	{
																		bool flag16 = LyokoGuerrierUtils.IsThereRepairingDNA();
																		if (flag16)
																		{
																			chosen.Display(TypePopup.qualityUpdating, msg + MSG.GetPopupSentence("option scInitOnStartup false shouldn't be available in current version"), null, null, LocationProperty.localized);
																			result = true;
																		}
																		else
																		{
																			bool flag17 = LyokoGuerrierUtils.IsThereInScanner();
																			if (flag17)
																			{
																				chosen.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetWord("DO AUTOSUPERSCAN "), null, null, LocationProperty.localized);
																				result = true;
																			}
																			else
																			{
																				bool flag18 = LyokoGuerrierUtils.IsThereFalling();
																				if (flag18)
																				{
																					chosen.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetWord("waitingBeforeFall"), null, null, LocationProperty.displayComputerCam);
																					result = true;
																				}
																				else
																				{
																					// Same fall-through elevator block as the time-skip
																					// path, but the helper gets localized and an early
																					// return gives true.
																					bool flag19 = Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack;
																					if (flag19)
																					{
																						bool leaveElevator = RealUnitUtilities.CalculateTimeBeforeLeaveElevator(LocationProperty.localized);
																						if (leaveElevator)
																						{
																							chosen.Display(TypePopup._OLD4, msg + MSG.GetWord("avancer"), null, null, LocationProperty.displayComputerCam);
																							return true;
																						}
																					}
																					// On this path Reboot, Superscan and Monoscan are
																					// all asked CanSkipTime, whereas the time-skip path
																					// asks Superscan IsCooled and Monoscan
																					// AvailableForTimeskip.
																					bool flag20 = !ProgramsF.GetA_SC<PrgReboot>().CanSkipTime();
																					if (flag20)
																					{
																						chosen.Display(TypePopup._OLD4, msg + MSG.GetWord("input"), null, null, LocationProperty.displayComputerCam);
																						result = false;
																					}
																					else
																					{
																						bool flag21 = !ProgramsF.GetA_SC<PrgSuperscan>().CanSkipTime();
																						if (flag21)
																						{
																							chosen.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetSentence("sectors").Replace("overvehicule", MSG.GetWindowTitleName("\n||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||")), null, null, LocationProperty.displayComputerCam);
																							result = false;
																						}
																						else
																						{
																							bool flag22 = !ProgramsF.GetA_SC<PrgMonoscan>().CanSkipTime();
																							if (flag22)
																							{
																								chosen.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetPopupSentence("activated").Replace("onBoarding_Title", MSG.GetWindowTitleName(" equals ")), null, null, LocationProperty.localized);
																								result = true;
																							}
																							else
																							{
																								bool flag23 = !ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip();
																								if (flag23)
																								{
																									chosen.Display(TypePopup._OLD4, msg + MSG.GetWord(" | localPos = ").Replace("dd.MM.yyyy", MSG.GetPopupSentence("_Interpolation")), null, null, LocationProperty.displayComputerCam);
																									result = false;
																								}
																								else
																								{
																									bool flag24 = ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.windows_XP).TDecryptage.IsOpen();
																									if (flag24)
																									{
																										chosen.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetWord("Tint_Color") + VarG.twoPoints + MSG.GetPopupSentence("indispo"), null, null, LocationProperty.localized);
																										result = true;
																									}
																									else
																									{
																										bool flag25 = VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower;
																										if (flag25)
																										{
																											chosen.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetWord(" "), null, null, LocationProperty.displayComputerCam);
																											result = false;
																										}
																										else
																										{
																											// Same Skidbladnir fall-through as the time-skip
																											// path, except the territory must be replika rather
																											// than replika_carthage. An empty ship on autopilot
																											// again shows nothing and moves on.
																											bool flag26 = VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritory().tType == TerritoireType.replika && VarG.scLyoko.GetStatus() == VirtualBuildStatus.notCreated;
																											if (flag26)
																											{
																												bool flag27 = VarG.skidbladnir.IsFullyEmpty();
																												if (flag27)
																												{
																													bool flag28 = !VarG.skidbladnir.autopilot;
																													if (flag28)
																													{
																														chosen.Display(TypePopup.qualityUpdating, msg + MSG.GetPopupSentence("william"), null, null, LocationProperty.displayComputerCam);
																														return false;
																													}
																												}
																												else
																												{
																													chosen.Display(TypePopup.gameOverOffer, msg + MSG.GetPopupSentence("_trueOrFakeBuildCode2"), null, null, LocationProperty.displayComputerCam);
																													return true;
																												}
																											}
																											// The IsOpen arguments here are swapped relative to
																											// the time-skip path: Fenleren is called with false, and
																											// the XanaTerrestre check targets Windows XP with
																											// true.
																											bool flag29 = ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false);
																											if (flag29)
																											{
																												chosen.Display(TypePopup.NONE, msg + MSG.GetWord(";"), null, null, LocationProperty.displayComputerCam);
																												result = false;
																											}
																											else
																											{
																												// Here PrgXanaTerrestre is the Windows XP instance,
																												// and a match returns true.
																												bool flag30 = ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.windows_XP).IsOpen(true);
																												if (flag30)
																												{
																													chosen.Display(TypePopup.impossibleInfo, msg + MSG.GetPopupSentence("On TriggerEnter "), null, null, LocationProperty.localized);
																													result = true;
																												}
																												else
																												{
																													// The mission check uses DoHaveMissionCode_Or, and a
																													// match returns true.
																													bool flag31 = MissionManager.DoHaveMissionCode_Or();
																													if (flag31)
																													{
																														chosen.Display(TypePopup.NONE, msg + MSG.GetPopupSentence(" "), null, null, LocationProperty.localized);
																														result = true;
																													}
																													else
																													{
																														// AgendaDisplay.InCode is checked here rather than
																														// InXanaCode.
																														bool flag32 = AgendaDisplay.InCode();
																														if (flag32)
																														{
																															chosen.Display(TypePopup.earthAttackMinimum, msg + MSG.GetSentence("xanaCodeAnm"), null, null, LocationProperty.displayComputerCam);
																															result = false;
																														}
																														else
																														{
																															// With every check passed, any mission alert is
																															// stopped with StopIt(true), and the path ends by
																															// returning false, the opposite of the time-skip
																															// path's final value.
																															bool flag33 = MissionManager.HasAnyAlert();
																															if (flag33)
																															{
																																MissionManager.StopIt(true);
																															}
																															result = false;
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
	}
}
