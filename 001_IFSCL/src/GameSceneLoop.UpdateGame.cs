/*
 * Drives the per-frame game update: it advances a real-time clock and handles global shortcuts,
 * then, while the game is running and not paused or ending, ticks every subsystem's timers,
 * spreading lighter work across a four-frame and a seven-frame rotation. Program windows ticked
 * each frame are looked up once and cached in static fields, and ResetScanDetection clears that
 * cache so the next running frame looks them all up again. After the timer pass, a chain of early
 * returns blocks the shutdown keys, focus handling and screenshot shortcut while a report, pause,
 * cutscene, fade, overlay, popup or similar is on screen.
 */
using System.Runtime.CompilerServices;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Camps = IFSCL.VirtualWorld.Camps;
using Omega = IFSCL.VirtualWorld.Omega;
using Tour = IFSCL.VirtualWorld.Tour;

namespace IFSCL
{
	/// <summary>
	/// Holds only static state, so there is one set of loop counters and cached programs shared by
	/// every caller.
	/// </summary>
	public class GameSceneLoop
	{
		/// <summary>
		/// Position in the four-frame rotation; it starts at 0, so the first running frame
		/// increments it to 1 and lands on case 1 rather than case 0.
		/// </summary>
		public static int fastLoop;

		/// <summary>
		/// Position in the seven-frame rotation; after case 7 it is set to 0 and the next increment
		/// makes it 1, so it cycles 1 to 7 and frames 3 and 5 run no slow work.
		/// </summary>
		public static int slowLoop;

		/// <summary>
		/// Doubles as the cache marker: UpdateGame refills all the program fields below whenever
		/// this one is null, so the others are assumed valid as long as it is set.
		/// </summary>
		public static PrgWeb webSc;

		public static PrgWeb webPc;

		public static PrgWeb webLp;

		public static PrgFenleren fenleren;

		public static PrgEnergieStat energieStat;

		public static PrgXanaTerrestre xanaT;

		public static PrgCryptoSmasher crypto;

		public static PrgVirtualBuilder vbuilder;

		public static PrgHyperscan hyperscan;

		public static PrgSuperscan superscan;

		public static PrgTransition trans;

		public static PrgEnergieTransm transm;

		public static PrgJournalDecrypt journalDecrypt;

		public static PrgCarthageDataFlux carthageFlux;

		public static PrgVMap vmap;

		public static PrgMonoscan monoscan;

		public static PrgGMap gmap;

		public static PrgClonageLG clonage;

		public static PrgVisuelUHD vis;

		
		/// <summary>
		/// Called once per frame; clocks and end-game stats advance first so they keep running even
		/// when a later gate returns early.
		/// </summary>
		public static void UpdateGame()
		{
			// Runs before every gate, so this real-time clock keeps advancing by the frame's delta
			// even while tests can't continue, time is scaled to zero or the game is paused.
			TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);
			EndGameStats.UnityFixedUpdate();

			if (!GameScene.CanContinueTests())
			{
				return;
			}

			#region GAMESCENELOOP SHORTCUTS

			if (Input.GetKeyDown(KeyCode.G))
			{
				GameSceneInputs.ObjListVisibilityChange();
			}

			if (Input.GetKeyDown(KeyCode.T) || Input.GetKeyDown(KeyCode.RightAlt)) // The player shortcuts for Panning to unplugged, to opposite and dynamic to default.
			{
				GameSceneInputs.ChangeCam();
			}

			// Pressing the menu key toggles the radial menu: an open menu is hidden, otherwise one
			// opens at the cursor and the canvases are stopped. The key is ignored in scene "10"
			// and while E is held.
			if (SceneManager.GetActiveScene().name != "10" && Input.GetKeyDown(RadialMenuV2.menuKey) && !Input.GetKey(KeyCode.E))
			{
				if (RadialMenuV2.IsAnyMenuActive())
				{
					RadialMenuV2.HideAnyMenuActive();
				}
				else
				{
					RadialMenuV2.RadialMenuToScreenPoint(Input.mousePosition);
					RadialMenuV2.StopAllCanvas();
				}
			}

			#endregion

			// The player shortcuts for PC / Programs

			if (Time.timeScale > 0f)
			{
				// Timer work needs all five conditions; if any fails, both counters stop
				// incrementing, so the rotations freeze where they are instead of skipping ahead.
				if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting &&
				    GameScene.initEnd)
				{
					// Optimisation de toutes les fonctions qui s'active uniquement qu'à l'ouverture de fenêtres
					CursorManager.UpdateCursor();
					FenetreFocusManager.Update();
					DiffVirtManager.Update();
					RealMeteore.UpdateTimersFast();
					RealAutobus.UpdateTimersFast();
					// Lazy lookup of the programs ticked below, done on the first running frame
					// and after ResetScanDetection; every field is refetched together because only
					// webSc is tested.
					if (webSc == null)
					{
						fenleren = ProgramsF.GetA_SC<PrgFenleren>();
						webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.WebSC);
						webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.WebPC);
						webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.WebLP);
						energieStat = ProgramsF.GetA_SC<PrgEnergieStat>();
						xanaT = ProgramsF.GetA_SC<PrgXanaTerrestre>();
						crypto = ProgramsF.GetA_SC<PrgCryptoSmasher>();
						vbuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
						hyperscan = ProgramsF.GetA_SC<PrgHyperscan>();
						trans = ProgramsF.GetA_SC<PrgTransition>();
						transm = ProgramsF.GetA_SC<PrgEnergieTransm>();
						superscan = ProgramsF.GetA_SC<PrgSuperscan>();
						journalDecrypt = ProgramsF.GetA_SC<PrgJournalDecrypt>();
						carthageFlux = ProgramsF.GetA_SC<PrgCarthageDataFlux>();
						vmap = ProgramsF.GetA_SC<PrgVMap>();
						gmap = ProgramsF.GetA_SC<PrgGMap>();
						monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
						clonage = ProgramsF.GetA_SC<PrgClonageLG>();
						vis = ProgramsF.GetA_SC<PrgVisuelUHD>();
					}

					fenleren.UpdateTimersFast();
					webSc.UpdateTimersFast();
					webPc.UpdateTimersFast();
					webLp.UpdateTimersFast();
					energieStat.UpdateTimers();
					ScannerUIContainer.Update();
					GaugeVirtualObject.Update();
					TowerAttack.UpdateTimers_F();
					xanaT.UpdateTimersFast();
					crypto.UpdateTimersFast();
					Generic_PrgLecteur.UpdateTimersFast_ALL();
					PrgTelephone.Update();
					LyokoGuerrier.UpdateAllTimerFast();
					Supercalculateur.UpdateTimersFast();
					VarG.skidbladnir.UpdateTimersFast();
					VarG.navskidP.UpdateTimersFast();
					VarG.navskidR.UpdateTimersFast();
					VarG.navskidY.UpdateTimersFast();
					VarG.navskidS.UpdateTimersFast();
					CountdownsManager.Update();
					hyperscan.UpdateTimersFast();
					PrgMaterCodeGenerator.Instance.UpdateTimersFast();
					RealPylon.Update();
					
					// Both counters are incremented before their switch; case 3 resets fastLoop
					// to -1, so each frame hits cases 0, 1, 2, 3 in turn, giving a four-frame
					// cycle.
					fastLoop++;
					slowLoop++;
					
					// Some work sits in more than one case: vmap gets its fast tick on cases 0 and
					// 1, so twice per four frames, and superscan gets its fast tick on case 0 and
					// its normal tick on case 3.
					switch (fastLoop)
					{
						case 0 + 0:
							superscan.UpdateTimersFast();
							ProgramsF.Reboot_reOpenUpdate();
							trans.UpdateTimersFast();
							vmap.UpdateTimersFast();
							LyokoGuerrier.UpdateAllTimers();
							break;
						
						case 0 + 1:
							vmap.UpdateTimersFast();
							journalDecrypt.UpdateTimersFast();
							carthageFlux.UpdateTimersFast();
							break;
						
						case 0 + 2:
							Tour.UpdateAllTimersFast();
							if (vis.IsOpen(true))
							{
								vis.UpdateTimersFast();
							}
							break;
						
						case 0 + 3:
							CombatScene.UpdateTimersFast();
							LyokoGuide.UpdateAllTimersFast();
							ReplikaGuide.UpdateAllTimersFast();
							superscan.UpdateTimers();
							monoscan.UpdateTimers();
							clonage.UpdateTimers();
							Supercalculateur.UpdateHorlogeGenerale();
							VarG.meduseFonction.UpdateTimersFast();
							VarG.gardienFonction.UpdateTimersFast();
							// Resetting here, after the case-3 work, makes the next frame land on
							// case 0.
							fastLoop = -1;
							break;
					}

					// With nothing in cases 3 and 5, each job listed here runs once every seven
					// running frames.
					switch (slowLoop)
					{
						case 0 + 1:
							// Passes Camps.jeremie's current energy as a fraction of its initial
							// amount; the float cast makes the division fractional, e.g. 50 of 200
							// gives 0.25 rather than 0 if both values are integers.
							PupitreSideScreens.instance.ToggleRadioAtmosphere(Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial);
							SeaVehicle.UpdateAllTimers();
							FrontiereProfile.UpdateTimers();
							TowerAttack.UpdateTimers();
							Camps.UpdateTimers();
							ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
							ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
							Camps.xana.hiveMind.UsualBossToHarassCheck();
							PhoneGuide.UpdateTimersFast();
							MissionManager.Update();

							break;
						
						case 0 + 2:
							// While a fighter has an order to plug in a laptop, the antenna
							// follows that fighter's location: at onUnitedStatesProfile an
							// unconnected antenna triggers a character-specific SMS and then
							// ForceAntenna; anywhere else the antenna is disconnected. This is
							// checked again every seven frames while the order stays set.
							if (LyokoGuerrier.hasOrderToPlugLaptop != null) // Via Transition
							{
								if (LyokoGuerrier.hasOrderToPlugLaptop.GetLocation(false) == LocationProperty.onUnitedStatesProfile)
								{
									if (!RealWorldStage.instance.isAntennaConnected)
									{
										switch (LyokoGuerrier.hasOrderToPlugLaptop.character)
										{
											case CharacterBase.ulrich:
												RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("legal"));
												break;
											case CharacterBase.odd:
												RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("{0:00}:{1:00}:{2:00}"));
												break;
											case CharacterBase.aelita:
												RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("Ƶ"));
												break;
											default:
												RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("unknownFrontiere"));
												break;
										}

										RealWorldStage.instance.ForceAntenna(false, false);
									}
								}
								else
								{
									RealWorldStage.instance.DisconnectAntenna(true, false);
								}
							}

							transm.UpdateTimersFast();
							vmap.UpdateTimers();
							gmap.UpdateTimers();
							ProgramsF.GetAByOS<PrgTerminal>(OSTarget.A).UpdateTimers();
							ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC).UpdateTimers();
							ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LP).UpdateTimers();
							break;

						case 0 + 6:
							PrgTelephone.UpdateTimersFast();
							ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers();
							vbuilder.UpdateTimers();
							hyperscan.UpdateTimers();
							ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();
							BarreTransfert.graph.ChargeTransferUpdate();
							break;

						case 0 + 7:
							// Only combat programs that are currently visible get their timers
							// updated; hidden ones are skipped.
							foreach (PrgCombat prg in PrgCombat.liste)
							{
								if (prg.IsVisible())
								{
									prg.UpdateTimers();
								}
							}
							
							// Reset after the case-7 work so the next frame increments to 1 and
							// the cycle restarts.
							slowLoop = 0;
							
							break;

						case 0 + 4:
							GameObjectiveList.Update();
							GameObjectiveList.ObjectiveSlowUpdate();

							break;
					}
				}

				// From here on only input and UI work remains; each check ends the frame early, so
				// the shortcuts below don't fire while a user report is pending and not yet
				// submitting, a pause mode is on, or the agenda is waiting time.
				if ((UserReportingScript.instance && UserReportingScript.instance.CurrentUserReport != null && !UserReportingScript.instance.IsSubmitting()) || (VarG.modePauseRebootFENLEREN || VarG.modePause || (AgendaDisplay.instance != null && AgendaDisplay.instance.isWaitingTime)))
				{
					return;
				}

				if (CutsceneManager.IsPlayingCutscene())
				{
					return;
				}

				if (FadeManager.isFading())
				{
					return;
				}

				if (RealWorldCanvas.IsAssembleTeamOrAlertVisible())
				{
					return;
				}

				if (RealWorldCanvas.IsAnyOverlayVisible())
				{
					return;
				}

				if (PopupManager.IsChoicePopupShowing(false))
				{
					return; // Si il y a un panel a confirmer
				}

				if (EyeCatchScreen.IsPlaying())
				{
					return;
				}

				if (PrgFirewall.IsWaitingForCarthage())
				{
					return;
				}

				#region SHUTDOWN Menu

				// F5 confirms shutdown of the console currently in use and F4 below dismisses its
				// shutdown bar; both require the bar to be showing and return at once so nothing
				// else reacts to the same key press.
				if (Input.GetKeyDown(KeyCode.F5) && Pupitre.GetCurrentlyUsed() != null &&
				    Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
				{
					Pupitre.GetCurrentlyUsed().Shutdown(true, true);
					return;
				}

				if (Input.GetKeyDown(KeyCode.F4) && Pupitre.GetCurrentlyUsed() != null &&
				    Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
				{
					Pupitre.GetCurrentlyUsed().HideShutdownBar(true);
					return;
				}

				#endregion

				// Fenetre focus manager
				FenetreFocusManager.UpdateEnd();
				// Reached only when no gate above returned, so first-boot shortcuts and console
				// updates run just on frames where the player can interact.
				FirstBootScreen.ShortcutsTrigger();
				PupitreCa.Update();

				#region SCREENSHOT Tool

				// Either Left Ctrl held with F8 pressed, or AltGr pressed with Right Ctrl held,
				// takes a screenshot; the GetKeyDown half must happen on this very frame while the
				// GetKey half only needs to be held.
				if ((Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.F8)) ||
				    (Input.GetKeyDown(KeyCode.AltGr) && Input.GetKey(KeyCode.RightControl)))
				{
					ScreenshotTool.TakeScreenShot();
				}

				#endregion
			}
		}

		/// <summary>
		/// Setting webSc to null makes the next running UpdateGame fetch every cached program
		/// again.
		/// </summary>
		public static void ResetScanDetection()
		{
			webSc = null;
		}
	}
}
