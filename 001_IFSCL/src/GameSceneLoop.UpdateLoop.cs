/*
 * Runs one frame of the game scene. It first advances the real-time clock and end-game stats, then
 * handles console, debug and radial-menu keys, and then, while time is not frozen, steps the
 * simulation. Program references are looked up once into static fields and reused every frame. Two
 * counters split the slower updates across frames: fastLoop steps every four frames and slowLoop
 * every 58. Keyboard shortcuts are handled last, and only when no overlay, cutscene or popup is
 * showing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
namespace IFSCL
{
	public partial class GameSceneLoop
	{
		/// <summary>
		/// Each call advances fastLoop and slowLoop by one, so the update rates below are counted
		/// in calls, not in seconds.
		/// </summary>
		public static void UpdateLoop()
		{
			// This runs before the loaded check and ignores pause, so the real-time clock and
			// stats keep advancing on any screen. Time.deltaTime is scaled by Time.timeScale, so
			// this clock stops when timeScale is 0.
			TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds((double)Time.deltaTime);
			EndGameStats.UpdateStats();
			if (!GameScene.IsLoaded())
			{
				return;
			}
			if (Input.GetKeyDown((KeyCode)(-67)))
			{
				GameSceneInputs.ToggleConsole();
			}
			if (Input.GetKeyDown(KeyCode.Asterisk) || Input.GetKeyDown((KeyCode)(-151)))
			{
				GameSceneInputs.ToggleDebugMenu();
			}
			// The radial menu does not toggle while Asterisk is held, so the Asterisk debug-menu
			// shortcut does not also open or close it.
			if (SceneManager.GetActiveScene().name != "\n" && Input.GetKeyDown(RadialMenuV2.menuKey) && !Input.GetKey(KeyCode.Asterisk))
			{
				if (RadialMenuV2.IsDisplayed())
				{
					RadialMenuV2.Hide();
				}
				else
				{
					// The menu is moved to the cursor before it is shown, so it opens where the
					// player pressed the key.
					RadialMenuV2.SetPosition(Input.mousePosition);
					RadialMenuV2.Show();
				}
			}
			// A timeScale of 0 stops both the simulation and the shortcut handling further down.
			if (Time.timeScale > 0f)
			{
				// The simulation waits for GameScene.initEnd and also stops during pause, game
				// over, quitting or a restart.
				if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd)
				{
					CursorManager.UpdateCursor();
					FenetreFocusManager.UpdateFocus();
					DiffVirtManager.UpdateTimers();
					RealMeteore.UpdateAll();
					RealAutobus.UpdateAll();
					// Only webSc is tested, but every cached field is filled in the same block.
					// Setting webSc to null therefore makes the next simulated frame look up all
					// of them again.
					if (GameSceneLoop.webSc == null)
					{
						GameSceneLoop.fenleren = ProgramsF.GetA_SC<PrgFenleren>();
						GameSceneLoop.webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Kadic);
						GameSceneLoop.webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Kullervo);
						GameSceneLoop.webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.Lyoko);
						GameSceneLoop.energieStat = ProgramsF.GetA_SC<PrgEnergieStat>();
						GameSceneLoop.xanaT = ProgramsF.GetA_SC<PrgXanaTerrestre>();
						GameSceneLoop.crypto = ProgramsF.GetA_SC<PrgCryptoSmasher>();
						GameSceneLoop.vbuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
						GameSceneLoop.hyperscan = ProgramsF.GetA_SC<PrgHyperscan>();
						GameSceneLoop.trans = ProgramsF.GetA_SC<PrgTransition>();
						GameSceneLoop.transm = ProgramsF.GetA_SC<PrgEnergieTransm>();
						GameSceneLoop.superscan = ProgramsF.GetA_SC<PrgSuperscan>();
						GameSceneLoop.journalDecrypt = ProgramsF.GetA_SC<PrgJournalDecrypt>();
						GameSceneLoop.carthageFlux = ProgramsF.GetA_SC<PrgCarthageDataFlux>();
						GameSceneLoop.vmap = ProgramsF.GetA_SC<PrgVMap>();
						GameSceneLoop.gmap = ProgramsF.GetA_SC<PrgGMap>();
						GameSceneLoop.monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
						GameSceneLoop.clonage = ProgramsF.GetA_SC<PrgClonageLG>();
						GameSceneLoop.vis = ProgramsF.GetA_SC<PrgVisuelUHD>();
					}
					// These per-frame updates call the cached fields directly, so they depend on
					// the lookup block above having run first.
					GameSceneLoop.fenleren.UpdateTimersFast();
					GameSceneLoop.webSc.UpdateTimersFast();
					GameSceneLoop.webPc.UpdateTimersFast();
					GameSceneLoop.webLp.UpdateTimersFast();
					GameSceneLoop.energieStat.UpdateTimers();
					ScannerUIContainer.UpdateTimersFast();
					GaugeVirtualObject.UpdateTimersFast();
					TowerAttack.UpdateTimersFast();
					GameSceneLoop.xanaT.UpdateTimersFast();
					GameSceneLoop.crypto.UpdateTimersFast();
					Generic_PrgLecteur.UpdateTimersFast_ALL();
					PrgTelephone.UpdateTimersFast();
					LyokoGuerrier.UpdateAllTimerFast();
					Supercalculateur.UpdateTimersFast();
					VarG.skidbladnir.UpdateTimersFast();
					VarG.navskidP.UpdateNavTimers();
					VarG.navskidR.UpdateTimersFast();
					VarG.navskidY.UpdateTimersFast();
					VarG.navskidS.UpdateSubTimers();
					CountdownsManager.UpdateCountdowns();
					GameSceneLoop.hyperscan.UpdateTimersFast();
					PrgMaterCodeGenerator.Instance.UpdateTimersFast();
					RealPylon.UpdateAll();
					GameSceneLoop.fastLoop++;
					GameSceneLoop.slowLoop++;
					// The counter was already incremented, so the first frame after the reset to
					// -1 runs case 0.
					int num = GameSceneLoop.fastLoop;
					if (num != 0)
					{
						if (num == 1)
						{
							GameSceneLoop.vmap.UpdateTimersFast();
							GameSceneLoop.journalDecrypt.UpdateTimersFast();
							GameSceneLoop.carthageFlux.UpdateTimersFast();
						}
						else if (num != 2)
						{
							if (num == 3)
							{
								CombatScene.UpdateTimersFast();
								LyokoGuide.UpdateAllTimersFast();
								ReplikaGuide.UpdateAllTimersFast();
								GameSceneLoop.superscan.UpdateTimers();
								GameSceneLoop.monoscan.UpdateTimers();
								GameSceneLoop.clonage.UpdateTimers();
								Supercalculateur.UpdateTimers();
								VarG.meduseFonction.UpdateTimersFast();
								VarG.gardienFonction.UpdateTimersFast();
								// Resetting at 3 gives fastLoop the cycle 0, 1, 2, 3. Each branch of
								// this group runs once every four frames.
								GameSceneLoop.fastLoop = -1;
							}
						}
						else
						{
							Tour.UpdateAllTimers();
							if (GameSceneLoop.vis.IsOpen(false))
							{
								GameSceneLoop.vis.UpdateTimersFast();
							}
						}
					}
					else
					{
						GameSceneLoop.superscan.UpdateTimersFast();
						ProgramsF.Reboot_reOpenUpdate();
						GameSceneLoop.trans.UpdateTimersFast();
						GameSceneLoop.vmap.UpdateTimersFast();
						LyokoGuerrier.UpdateAllTimers();
					}
					// num is reused for slowLoop. Steps 1, 3, 8, 13 and 58 each land on a
					// different frame of the 58-frame cycle.
					num = GameSceneLoop.slowLoop;
					if (num != 1)
					{
						if (num != 3)
						{
							if (num != 8)
							{
								if (num != 13)
								{
									if (num == 58)
									{
										foreach (PrgCombat prgCombat in PrgCombat.liste)
										{
											if (prgCombat.IsVisible())
											{
												prgCombat.UpdateTimers();
											}
										}
										// After the reset the next frame brings slowLoop to 1. The
										// 1, 3, 8, 13 and 58 steps then repeat every 58 frames.
										GameSceneLoop.slowLoop = 0;
									}
								}
								else
								{
									GameObjectiveList.UpdateObjectives();
									GameObjectiveList.RefreshDisplay();
								}
							}
							else
							{
								PrgTelephone.UpdateTimers();
								// These two programs are looked up on every call instead of being
								// cached.
								ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers();
								GameSceneLoop.vbuilder.UpdateTimers();
								GameSceneLoop.hyperscan.UpdateTimers();
								ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();
								BarreTransfert.graph.Refresh();
							}
						}
						else
						{
							// A pending laptop order is checked once per cycle. If the warrior is
							// not in the Roubliette, the laptop is plugged in. If the warrior is
							// there and the antenna is not connected, a character-specific SMS is
							// shown and the order is cancelled. If the warrior is there and the
							// antenna is connected, the order stays and is checked again next
							// cycle.
							if (LyokoGuerrier.hasOrderToPlugLaptop != null)
							{
								if (LyokoGuerrier.hasOrderToPlugLaptop.GetLocation(false) == LocationProperty.Roubliette)
								{
									if (!RealWorldStage.instance.isAntennaConnected)
									{
										switch (LyokoGuerrier.hasOrderToPlugLaptop.character)
										{
										case CharacterBase.yumi:
											RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSentence("cytato"));
											break;
										case CharacterBase.william:
											RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetWord("OnPlayableDirectorStopped_Suite"));
											break;
										case CharacterBase.odd:
											RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("chicken"));
											break;
										default:
											RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("Behaviors.LateUpdateInMilliseconds"));
											break;
										}
										// The arguments are passed as false, while PlugLaptop
										// below is passed true, true.
										RealWorldStage.instance.CancelLaptopOrder(false, false);
									}
								}
								else
								{
									RealWorldStage.instance.PlugLaptop(true, true);
								}
							}
							GameSceneLoop.transm.UpdateBarreEnergie();
							GameSceneLoop.vmap.UpdateTimers();
							GameSceneLoop.gmap.UpdateTimers();
							ProgramsF.GetAByOS<PrgTerminal>(OSTarget.HQ).UpdateTimers();
							ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Entrepot).UpdateTimers();
							ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Kadic).UpdateTimers();
						}
					}
					else
					{
						// Both values are cast to float before dividing, so the division is done
						// in float. For example, 50 over 200 gives 0.25.
						PupitreSideScreens.instance.SetEnergyLevel((float)Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial);
						SeaVehicle.UpdateAllTimers();
						FrontiereProfile.EffacementProgressif();
						TowerAttack.UpdateTimers();
						Camps.UpdateTimers();
						ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
						ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
						// This step runs once per 58-frame cycle, together with the other step-1
						// updates.
						Camps.xana.hiveMind.UsualBossToHarassCheck();
						PhoneGuide.UpdateTimers();
						MissionManager.UpdateTimers();
					}
				}
				// This input gate does not depend on the simulation gate. Shortcuts still work
				// when initEnd is false or a game over is in progress, as long as the game is not
				// paused and no user report, agenda wait, cutscene, fade, overlay, popup,
				// eye-catch screen or firewall is active.
				if ((!global::UserReportingScript.instance || global::UserReportingScript.instance.CurrentUserReport == null || global::UserReportingScript.instance.IsSubmitting()) && !VarG.modePauseRebootFENLEREN && !VarG.modePause && !(AgendaDisplay.instance != null && AgendaDisplay.instance.isWaitingTime) && !CutsceneManager.IsPlaying() && !FadeManager.IsFading() && !RealWorldCanvas.IsAssembleTeamOrAlertVisible() && !RealWorldCanvas.IsAnyOverlayVisible() && !PopupManager.IsAnyPopupOpen(false) && !EyeCatchScreen.IsDisplayed() && !PrgFirewall.IsActive())
				{
					// The else-if chain means a frame that handles a shutdown-bar key skips the
					// focus, boot-screen and console input handlers.
					if (Input.GetKeyDown((KeyCode)(-59)) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
					{
						Pupitre.GetCurrentlyUsed().Shutdown(true, true);
					}
					else if (Input.GetKeyDown(KeyCode.Alpha8) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
					{
						Pupitre.GetCurrentlyUsed().HideShutdownBar(true);
					}
					else
					{
						FenetreFocusManager.HandleInputs();
						FirstBootScreen.HandleInputs();
						PupitreCa.HandleInputs();
						// Either of two key combinations takes a screenshot. In each, one key must
						// be held and the other just pressed.
						if (Input.GetKey((KeyCode)(-64)) && Input.GetKeyDown((KeyCode)(-17)) || Input.GetKeyDown(KeyCode.J) && Input.GetKey((KeyCode)186))
						{
							ScreenshotTool.TakeScreenshot();
						}
					}
				}
			}
		}

		/// <summary>
		/// Clearing webSc makes the next simulated frame look up every cached program again.
		/// </summary>
		public static void ResetCachedPrograms()
		{
			GameSceneLoop.webSc = null;
		}

		/// <summary>
		/// Does the same as ResetCachedPrograms: it clears webSc only, which makes the next
		/// simulated frame look up all cached programs again.
		/// </summary>
		public static void ClearCachedPrograms()
		{
			GameSceneLoop.webSc = null;
		}
	}
}
