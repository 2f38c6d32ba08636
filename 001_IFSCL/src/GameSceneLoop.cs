/*
 * Drives the per-frame game simulation. Each loop method first advances a real-time countdown
 * clock, returns early unless a scene check passes, and handles a few global key presses. While
 * time runs and the game is not paused, over, quitting or restarting, it ticks many subsystems
 * every frame. It lazily caches program references in static fields and spreads other updates
 * across frames with two counters: a four-frame fast cycle and a longer slow cycle. Last, unless
 * an overlay or blocking state is up, it handles shutdown-bar keys, window focus and a screenshot
 * shortcut. The reset methods null webSc so the next gated frame rebuilds the whole cache.
 */
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
	public class GameSceneLoop
	{
		/// <summary>
		/// Nulling webSc alone is enough, because the refill block in both loops checks only webSc
		/// and then reassigns all nineteen cached references together.
		/// </summary>
		public static void ResetProgramCache()
		{
			GameSceneLoop.webSc = null;
		}

		public static void ResetProgramCacheOnInit()
		{
			GameSceneLoop.webSc = null;
		}

		/// <summary>
		/// Meant to run once per frame. The shared counters advance only on frames that pass every
		/// gate, so paused or stopped frames do not move the staggered schedule forward.
		/// </summary>
		public static void GameLoop()
		{
			// Time.deltaTime is scaled by Time.timeScale, so this clock gains nothing while
			// timeScale is 0. AddSeconds returns a new value, which is why the result is assigned
			// back.
			TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds((double)Time.deltaTime);
			// Runs before the early return below, so it is called every frame, even when the
			// remaining loop is skipped.
			EndGameStats.__BB_OBFUSCATOR_1();
			// When this check fails, the whole frame is skipped, including all key handling below.
			if (!GameScene.CanContinueTests())
			{
				return;
			}
			if (Input.GetKeyDown((KeyCode)4))
			{
				GameSceneInputs.__BB_OBFUSCATOR_20();
			}
			if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown((KeyCode)176))
			{
				GameSceneInputs.__BB_OBFUSCATOR_30();
			}
			// The menu key is ignored in the scene named here and while the other key is held.
			// Otherwise the query picks one of two paths, and the second places the menu at the
			// cursor before showing it.
			if (SceneManager.GetActiveScene().name != "carthageVirtLimit" && Input.GetKeyDown(RadialMenuV2.menuKey))
			{
				if (!Input.GetKey((KeyCode)183))
				{
					if (RadialMenuV2.__BB_OBFUSCATOR_106())
					{
						RadialMenuV2.__BB_OBFUSCATOR_83();
					}
					else
					{
						RadialMenuV2.__BB_OBFUSCATOR_56(Input.mousePosition);
						RadialMenuV2.Show();
					}
				}
			}
			// A zero timeScale skips everything below, including the shutdown keys and the
			// screenshot shortcut, not just the simulation ticks.
			if (Time.timeScale > 0f)
			{
				// The per-frame ticks and both staggered cycles run only when every one of these
				// five conditions allows it.
				if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd)
				{
					CursorManager.UpdateCursor();
					FenetreFocusManager.__BB_OBFUSCATOR_1();
					DiffVirtManager.__BB_OBFUSCATOR_18();
					RealMeteore.__BB_OBFUSCATOR_42();
					RealAutobus.UpdateTimersFast();
					// The cache is filled on the first gated frame and again after any reset
					// method nulls webSc. Until then, the per-frame calls below depend on these
					// fields being set.
					if (GameSceneLoop.webSc == null)
					{
						GameSceneLoop.fenleren = ProgramsF.GetA_SC<PrgFenleren>();
						GameSceneLoop.webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.SC);
						GameSceneLoop.webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.PC);
						GameSceneLoop.webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.LP);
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
					// These calls run on every gated frame, in this order, before the staggered
					// work.
					GameSceneLoop.fenleren.UpdateTimersFast();
					GameSceneLoop.webSc.UpdateTimersFast();
					GameSceneLoop.webPc.UpdateTimersFast();
					GameSceneLoop.webLp.UpdateTimersFast();
					GameSceneLoop.energieStat.UpdateTimers();
					ScannerUIContainer.__BB_OBFUSCATOR_66();
					GaugeVirtualObject.__BB_OBFUSCATOR_42();
					TowerAttack.__BB_OBFUSCATOR_19();
					GameSceneLoop.xanaT.UpdateTimersFast();
					GameSceneLoop.crypto.UpdateTimersFast();
					Generic_PrgLecteur.UpdateTimersFast_ALL();
					PrgTelephone.UpdateTimersFast_ALL();
					LyokoGuerrier.__BB_OBFUSCATOR_5();
					Supercalculateur.UpdateTimersFast();
					VarG.skidbladnir.UpdateTimersFast();
					VarG.navskidP.__BB_OBFUSCATOR_27();
					VarG.navskidR.__BB_OBFUSCATOR_100();
					VarG.navskidY.UpdateTimersFast();
					VarG.navskidS.__BB_OBFUSCATOR_78();
					CountdownsManager.__BB_OBFUSCATOR_14();
					GameSceneLoop.hyperscan.UpdateTimersFast();
					PrgMaterCodeGenerator.Instance.UpdateTimersFast();
					RealPylon.__BB_OBFUSCATOR_71();
					// Trace of the fast cycle: fastLoop goes 0→1 and the switch sees case 0, then
					// cases 1, 2 and 3 on the next frames. Case 3 sets it back to 0, so each case
					// runs once every four frames.
					GameSceneLoop.fastLoop += 1;
					// Pre-increment makes num2 the new value. After a reset to 0, the next frame
					// sees 1, and the slow cases fire at 1, 4, 7, 14 and 21 of a 21-frame period.
					int num2 = ++GameSceneLoop.slowLoop;
					switch (GameSceneLoop.fastLoop - 1)
					{
					case 0:
						GameSceneLoop.superscan.UpdateTimersFast();
						ProgramsF.Reboot_reOpenUpdate();
						GameSceneLoop.trans.UpdateTimersFast();
						// vmap's fast update is called in both case 0 and case 1, so it runs on
						// two of every four frames.
						GameSceneLoop.vmap.UpdateTimersFast();
						LyokoGuerrier.__BB_OBFUSCATOR_110();
						break;
					case 1:
						GameSceneLoop.vmap.UpdateTimersFast();
						GameSceneLoop.journalDecrypt.UpdateTimersFast();
						GameSceneLoop.carthageFlux.UpdateTimersFast();
						break;
					case 2:
					{
						Tour.UpdateAllTimersFast();
						// The visual program is only ticked while it reports being open, so a
						// closed window costs nothing here.
						bool flag = GameSceneLoop.vis.IsOpen(true);
						if (flag)
						{
							GameSceneLoop.vis.UpdateTimersFast();
						}
						break;
					}
					case 3:
						CombatScene.__BB_OBFUSCATOR_35();
						LyokoGuide.UpdateAllTimersFast();
						ReplikaGuide.UpdateAllTimersFast();
						GameSceneLoop.superscan.UpdateTimers();
						GameSceneLoop.monoscan.UpdateTimers();
						GameSceneLoop.clonage.UpdateTimers();
						Supercalculateur.__BB_OBFUSCATOR_17();
						VarG.meduseFonction.UpdateTimersFast();
						VarG.gardienFonction.__BB_OBFUSCATOR_45();
						// Resetting here, after this frame's work, is what closes the four-frame
						// cycle.
						GameSceneLoop.fastLoop = 0;
						break;
					}
					switch (num2)
					{
					case 1:
						// Passes current energy as a fraction of the initial amount. The float
						// casts make this a fractional division; for example, 150 of 300 gives
						// 0.5.
						IFSCL.RealWorld.PupitreSideScreens.instance.__BB_OBFUSCATOR_36((float)Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial);
						SeaVehicle.UpdateAllTimers();
						FrontiereProfile.__BB_OBFUSCATOR_26();
						TowerAttack.UpdateTimers();
						Camps.__BB_OBFUSCATOR_23();
						// These programs are looked up again on each slow cycle instead of being
						// held in the cache fields.
						ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
						ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
						Camps.xana.hiveMind.UsualBossToHarassCheck();
						PhoneGuide.__BB_OBFUSCATOR_63();
						MissionManager.__BB_OBFUSCATOR_25();
						break;
					case 4:
						// For a pending plug-laptop order whose warrior is virtual and the antenna
						// is not yet connected, it sends a phone message chosen by character, then
						// connects the antenna. If the warrior is not virtual, it connects without
						// a message. Once the antenna is connected, a virtual warrior's order
						// causes nothing here.
						if (LyokoGuerrier.hasOrderToPlugLaptop != null)
						{
							if (LyokoGuerrier.hasOrderToPlugLaptop.GetLocation(true) == LocationProperty.VIRTUAL)
							{
								if (!RealWorldStage.instance.isAntennaConnected)
								{
									CharacterBase character = LyokoGuerrier.hasOrderToPlugLaptop.character;
									if (character == CharacterBase.william)
									{
										RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.__BB_OBFUSCATOR_118("UserReportingClient.SendUserReport"));
									}
									else if (character == CharacterBase.jim)
									{
										RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.__BB_OBFUSCATOR_83(" isn't VIRT !"));
									}
									else if (character == CharacterBase.yumi)
									{
										RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.__BB_OBFUSCATOR_83("\n"));
									}
									else
									{
										RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.__BB_OBFUSCATOR_83("aucun"));
									}
									RealWorldStage.instance.ConnectKadicAntenna(false, true);
								}
							}
							else
							{
								RealWorldStage.instance.ConnectKadicAntenna(false, true);
							}
						}
						GameSceneLoop.transm.__BB_OBFUSCATOR_40();
						GameSceneLoop.vmap.UpdateTimers();
						GameSceneLoop.gmap.UpdateTimers();
						// Terminals on all three OS targets get the same slow update in this slot.
						ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).UpdateTimers();
						ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LP).UpdateTimers();
						ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC).UpdateTimers();
						break;
					case 7:
						PrgTelephone.__BB_OBFUSCATOR_71();
						ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers();
						GameSceneLoop.vbuilder.UpdateTimers();
						GameSceneLoop.hyperscan.UpdateTimers();
						ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();
						BarreTransfert.graph.__BB_OBFUSCATOR_35();
						break;
					case 14:
						GameObjectiveList.__BB_OBFUSCATOR_88();
						GameObjectiveList.__BB_OBFUSCATOR_58();
						break;
					case 21:
						// Only combat programs that report being visible are updated, once per
						// slow cycle.
						foreach (PrgCombat prgCombat in PrgCombat.liste)
						{
							if (prgCombat.IsVisible())
							{
								prgCombat.UpdateTimers();
							}
						}
						// Resetting at the last slow case makes the next frame's pre-increment
						// yield 1 again, which starts the 21-frame period over.
						GameSceneLoop.slowLoop = 0;
						break;
					}
				}
				// Any one of these states ends the frame before the shutdown keys, focus handling
				// and screenshot shortcut. This stops input from reaching the desk while a popup,
				// cutscene, fade, report form or similar overlay is active. The first test uses
				// Unity's object truth check, which is false for a missing or destroyed instance.
				if ((UserReportingScript.instance && UserReportingScript.instance.__BB_OBFUSCATOR_7() != null && !UserReportingScript.instance.IsSubmitting()) || VarG.modePauseRebootFENLEREN || VarG.modePause || (AgendaDisplay.instance != null && AgendaDisplay.instance.isWaitingTime) || CutsceneManager.IsPlayingCutscene() || FadeManager.IsFadingScreen() || RealWorldCanvas.IsAssembleTeamOrAlertVisible() || RealWorldCanvas.__BB_OBFUSCATOR_0() || PopupManager.__BB_OBFUSCATOR_22(false) || EyeCatchScreen.__BB_OBFUSCATOR_15() || PrgFirewall.__BB_OBFUSCATOR_61())
				{
					return;
				}
				// While the current desk shows its shutdown bar, this key confirms the shutdown.
				// The return keeps the rest of the frame from acting on the same press.
				if (Input.GetKeyDown(KeyCode.Question) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
				{
					Pupitre.GetCurrentlyUsed().Shutdown(false, false);
					return;
				}
				// The other key dismisses the shutdown bar instead, and also ends the frame.
				if (Input.GetKeyDown((KeyCode)(-50)) && Pupitre.GetCurrentlyUsed() != null && Pupitre.GetCurrentlyUsed().IsShutDownBarActivated())
				{
					Pupitre.__BB_OBFUSCATOR_58().HideShutdownBar(false);
					return;
				}
				FenetreFocusManager.__BB_OBFUSCATOR_11();
				FirstBootScreen.__BB_OBFUSCATOR_36();
				PupitreCa.__BB_OBFUSCATOR_20();
				// There are two shortcuts: one key held while another is pressed, or a press while
				// a modifier is held. The press is tested with GetKeyDown, so holding the keys
				// takes one shot, not one per frame.
				if ((Input.GetKey(KeyCode.B) && Input.GetKeyDown((KeyCode)(-51))) || (Input.GetKeyDown((KeyCode)146) && Input.GetKey((KeyCode)(-10))))
				{
					ScreenshotTool.__BB_OBFUSCATOR_15();
				}
			}
		}

		/// <summary>
		/// Clears only the sentinel, like the other reset methods, so the next gated frame rebuilds
		/// every cached reference.
		/// </summary>
		public static void ResetProgramCacheOnLoad()
		{
			GameSceneLoop.webSc = null;
		}

		/// <summary>
		/// It has the same gating, cache and fast cycle as GameLoop. It differs in the keys it
		/// reads, the scene-name check, the argument given to IsOpen and the location query, and
		/// the slow schedule. It shares the same static counters and cache fields with GameLoop.
		/// </summary>
		public static void GameLoopAlt()
		{
			TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds((double)Time.deltaTime);
			EndGameStats.__BB_OBFUSCATOR_1();
			if (!GameScene.__BB_OBFUSCATOR_89())
			{
				return;
			}
			if (Input.GetKeyDown((KeyCode)17))
			{
				GameSceneInputs.__BB_OBFUSCATOR_19();
			}
			if (Input.GetKeyDown((KeyCode)(-45)) || Input.GetKeyDown((KeyCode)(-89)))
			{
				GameSceneInputs.__BB_OBFUSCATOR_51();
			}
			if (SceneManager.GetActiveScene().name != "" && Input.GetKeyDown(RadialMenuV2.menuKey))
			{
				if (!Input.GetKey((KeyCode)1))
				{
					if (RadialMenuV2.__BB_OBFUSCATOR_23())
					{
						RadialMenuV2.__BB_OBFUSCATOR_114();
					}
					else
					{
						RadialMenuV2.__BB_OBFUSCATOR_56(Input.mousePosition);
						RadialMenuV2.__BB_OBFUSCATOR_48();
					}
				}
			}
			if (Time.timeScale > 0f)
			{
				if (!VarG.modePause && !EndGameStats.gameOverCalled && !VarG.isQuittingApplication && !RAZ.restarting && GameScene.initEnd)
				{
					CursorManager.UpdateCursor();
					FenetreFocusManager.__BB_OBFUSCATOR_35();
					DiffVirtManager.__BB_OBFUSCATOR_63();
					RealMeteore.__BB_OBFUSCATOR_33();
					RealAutobus.__BB_OBFUSCATOR_108();
					if (GameSceneLoop.webSc == null)
					{
						GameSceneLoop.fenleren = ProgramsF.GetA_SC<PrgFenleren>();
						GameSceneLoop.webSc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.SC);
						GameSceneLoop.webPc = ProgramsF.GetAByOS<PrgWeb>(OSTarget.PC);
						GameSceneLoop.webLp = ProgramsF.GetAByOS<PrgWeb>(OSTarget.LP);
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
					GameSceneLoop.fenleren.UpdateTimersFast();
					GameSceneLoop.webSc.UpdateTimersFast();
					GameSceneLoop.webPc.UpdateTimersFast();
					GameSceneLoop.webLp.UpdateTimersFast();
					GameSceneLoop.energieStat.UpdateTimers();
					ScannerUIContainer.__BB_OBFUSCATOR_17();
					GaugeVirtualObject.UpdateTimersFast();
					TowerAttack.__BB_OBFUSCATOR_5();
					GameSceneLoop.xanaT.UpdateTimersFast();
					GameSceneLoop.crypto.UpdateTimersFast();
					Generic_PrgLecteur.UpdateTimersFast_ALL();
					PrgTelephone.__BB_OBFUSCATOR_62();
					LyokoGuerrier.UpdateAllTimerFast();
					Supercalculateur.__BB_OBFUSCATOR_85();
					VarG.skidbladnir.UpdateTimersFast();
					VarG.navskidP.__BB_OBFUSCATOR_78();
					VarG.navskidR.__BB_OBFUSCATOR_64();
					VarG.navskidY.__BB_OBFUSCATOR_78();
					VarG.navskidS.__BB_OBFUSCATOR_64();
					CountdownsManager.__BB_OBFUSCATOR_26();
					GameSceneLoop.hyperscan.UpdateTimersFast();
					PrgMaterCodeGenerator.Instance.UpdateTimersFast();
					RealPylon.__BB_OBFUSCATOR_12();
					GameSceneLoop.fastLoop += 1;
					GameSceneLoop.slowLoop += 1;
					// The slow-cycle switch reads the value the counter held before this frame's increment.
					int num2 = GameSceneLoop.slowLoop - 1;
					// The trace matches GameLoop: case 0 runs on the frame where fastLoop rises
					// from 0 to 1, and case 3 resets it, for a four-frame period.
					switch (GameSceneLoop.fastLoop - 1)
					{
					case 0:
						GameSceneLoop.superscan.UpdateTimersFast();
						ProgramsF.Reboot_reOpenUpdate();
						GameSceneLoop.trans.UpdateTimersFast();
						GameSceneLoop.vmap.UpdateTimersFast();
						LyokoGuerrier.__BB_OBFUSCATOR_110();
						break;
					case 1:
						GameSceneLoop.vmap.UpdateTimersFast();
						GameSceneLoop.journalDecrypt.UpdateTimersFast();
						GameSceneLoop.carthageFlux.UpdateTimersFast();
						break;
					case 2:
					{
						Tour.__BB_OBFUSCATOR_27();
						bool flag = GameSceneLoop.vis.IsOpen(false);
						if (flag)
						{
							GameSceneLoop.vis.UpdateTimersFast();
						}
						break;
					}
					case 3:
						CombatScene.__BB_OBFUSCATOR_35();
						LyokoGuide.UpdateAllTimersFast();
						ReplikaGuide.__BB_OBFUSCATOR_73();
						GameSceneLoop.superscan.UpdateTimers();
						GameSceneLoop.monoscan.UpdateTimers();
						GameSceneLoop.clonage.UpdateTimers();
						Supercalculateur.__BB_OBFUSCATOR_11();
						VarG.meduseFonction.__BB_OBFUSCATOR_60();
						VarG.gardienFonction.__BB_OBFUSCATOR_2();
						GameSceneLoop.fastLoop = 0;
						break;
					}
					// Here slowLoop runs from 0 to 11 before the switch reads it, so cases 0, 1
					// and 2 fire on three consecutive frames. Case 11 resets the counter, for a
					// 12-frame period.
					switch (num2)
					{
					case 0:
						IFSCL.RealWorld.PupitreSideScreens.instance.__BB_OBFUSCATOR_7((float)Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial);
						SeaVehicle.UpdateAllTimers();
						FrontiereProfile.__BB_OBFUSCATOR_26();
						TowerAttack.UpdateTimers();
						Camps.__BB_OBFUSCATOR_23();
						ProgramsF.GetA_SC<PrgCarthageCoreStatus>().UpdateTimers();
						ProgramsF.GetA_SC<PrgMegascan>().UpdateTimers();
						Camps.xana.hiveMind.UsualBossToHarassCheck();
						PhoneGuide.__BB_OBFUSCATOR_20();
						MissionManager.UpdateTimerSlow();
						break;
					case 2:
						// It follows the same order handling as in GameLoop: it sends a message by
						// character and connects when the warrior is virtual and the antenna is
						// off, and connects directly otherwise.
						if (LyokoGuerrier.hasOrderToPlugLaptop != null)
						{
							if (LyokoGuerrier.hasOrderToPlugLaptop.GetLocation(false) == LocationProperty.VIRTUAL)
							{
								if (!RealWorldStage.instance.isAntennaConnected)
								{
									CharacterBase character = LyokoGuerrier.hasOrderToPlugLaptop.character;
									if (character == CharacterBase.ulrich)
									{
										RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms(""));
									}
									else if (character == CharacterBase.odd)
									{
										RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms("IsEditor"));
									}
									else if (character == CharacterBase.aelita)
									{
										RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.GetSms(""));
									}
									else
									{
										RealWorldCanvas.instance.DisplayPhoneSmsNotifier(LyokoGuerrier.hasOrderToPlugLaptop.character, MSG.__BB_OBFUSCATOR_118("tower couldn't be found on direct virt fromLyokoTeam value"));
									}
									RealWorldStage.instance.__BB_OBFUSCATOR_1(false, true);
								}
							}
							else
							{
								RealWorldStage.instance.__BB_OBFUSCATOR_68(false, true);
							}
						}
						GameSceneLoop.transm.UpdateBarreEnergie();
						GameSceneLoop.vmap.UpdateTimers();
						GameSceneLoop.gmap.UpdateTimers();
						ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).UpdateTimers();
						ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LP).UpdateTimers();
						ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC).UpdateTimers();
						break;
					case 1:
						PrgTelephone.__BB_OBFUSCATOR_71();
						ProgramsF.GetA_SC<PrgBubbleTaldalor>().UpdateTimers();
						GameSceneLoop.vbuilder.UpdateTimers();
						GameSceneLoop.hyperscan.UpdateTimers();
						ProgramsF.GetA_SC<PrgAssemblerVehicle>().UpdateTimers();
						BarreTransfert.graph.__BB_OBFUSCATOR_43();
						break;
					case -37:
						GameObjectiveList.__BB_OBFUSCATOR_21();
						GameObjectiveList.__BB_OBFUSCATOR_43();
						break;
					case 11:
						// As in GameLoop, only visible combat programs are updated, and this last
						// case restarts the slow period.
						foreach (PrgCombat prgCombat in PrgCombat.liste)
						{
							if (prgCombat.IsVisible())
							{
								prgCombat.UpdateTimers();
							}
						}
						GameSceneLoop.slowLoop = 0;
						break;
					}
				}
				// It is the same list of blocking states as in GameLoop. Any one of them ends the
				// frame before shutdown, focus and screenshot handling.
				if ((UserReportingScript.instance && UserReportingScript.instance.__BB_OBFUSCATOR_7() != null && !UserReportingScript.instance.__BB_OBFUSCATOR_96()) || VarG.modePauseRebootFENLEREN || VarG.modePause || (AgendaDisplay.instance != null && AgendaDisplay.instance.isWaitingTime) || CutsceneManager.IsPlayingCutscene() || FadeManager.__BB_OBFUSCATOR_61() || RealWorldCanvas.IsAssembleTeamOrAlertVisible() || RealWorldCanvas.__BB_OBFUSCATOR_69() || PopupManager.__BB_OBFUSCATOR_59(true) || EyeCatchScreen.__BB_OBFUSCATOR_25() || PrgFirewall.__BB_OBFUSCATOR_32())
				{
					return;
				}
				// The keys differ from GameLoop, but the effect is the same: this one confirms the
				// shutdown bar and the next one hides it, each ending the frame.
				if (Input.GetKeyDown(KeyCode.Alpha2) && Pupitre.__BB_OBFUSCATOR_58() != null && Pupitre.__BB_OBFUSCATOR_58().IsShutDownBarActivated())
				{
					Pupitre.GetCurrentlyUsed().Shutdown(false, false);
					return;
				}
				if (Input.GetKeyDown(KeyCode.L) && Pupitre.__BB_OBFUSCATOR_58() != null && Pupitre.__BB_OBFUSCATOR_58().IsShutDownBarActivated())
				{
					Pupitre.__BB_OBFUSCATOR_58().HideShutdownBar(false);
					return;
				}
				FenetreFocusManager.__BB_OBFUSCATOR_7();
				FirstBootScreen.__BB_OBFUSCATOR_82();
				PupitreCa.__BB_OBFUSCATOR_36();
				// It has the same two-form shortcut as in GameLoop, with its own key combinations.
				if ((Input.GetKey(KeyCode.J) && Input.GetKeyDown((KeyCode)(-200))) || (Input.GetKeyDown((KeyCode)(-146)) && Input.GetKey((KeyCode)(-80))))
				{
					ScreenshotTool.__BB_OBFUSCATOR_44();
				}
			}
		}

		/// <summary>
		/// Like every reset method here, this only nulls webSc, and the next gated frame refills
		/// the cache.
		/// </summary>
		public static void ResetProgramCacheOnUnload()
		{
			GameSceneLoop.webSc = null;
		}

		public static void ResetProgramCacheOnExit()
		{
			GameSceneLoop.webSc = null;
		}

		public static void ResetProgramCacheOnReset()
		{
			GameSceneLoop.webSc = null;
		}

		public static void ResetProgramCacheOnEnd()
		{
			GameSceneLoop.webSc = null;
		}

		/// <summary>
		/// Called on restart. Clearing the sentinel makes the loop fetch fresh program references
		/// instead of holding ones from before the restart.
		/// </summary>
		public static void RAZ_FromRestart()
		{
			GameSceneLoop.webSc = null;
		}

		/// <summary>
		/// Slow-cycle counter shared by both loops. GameLoop reads it after increment with a
		/// 21-frame period, and GameLoopAlt reads it before increment with a 12-frame period.
		/// </summary>
		public static int slowLoop;

		/// <summary>
		/// Fast-cycle counter, kept between 0 and 4 by the reset in switch case 3.
		/// </summary>
		public static int fastLoop;

		/// <summary>
		/// Also serves as the cache sentinel. A null here makes the next gated frame reassign all
		/// nineteen program fields below.
		/// </summary>
		public static PrgWeb webSc;

		/// <summary>
		/// This field and the ones after it are filled only by the refill block. They hold whatever
		/// ProgramsF returned at that point, until the next reset of webSc.
		/// </summary>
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
	}
}
