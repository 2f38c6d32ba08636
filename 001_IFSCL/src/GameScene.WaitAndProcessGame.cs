/*
 * Three coroutines run the same start-of-game sequence for this partial GameScene and differ only
 * in the flags, enum values and options they pass. Each one sets pause and canvas state, forces a
 * fixed list of story constants for one game mode, and resets game speed. Sound init and scene
 * setup follow, each one frame later than the step before. It then either loads the save indexed
 * by VarG.currentGameLoadedFromAnySave, or builds a new game from profile preferences when that
 * index is -1. After music, challenge options and an options save, it polls until cutscenes and
 * consoles are ready, then re-enables radial-menu inputs, adds a holovis entry and may open the
 * onboarding popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Cinemachine;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using Pathfinding;
using TMPro;
using Translations;
using UnityEngine;

namespace IFSCL
{
	public partial class GameScene : BaseGameScene
	{
		// Loop when using a new game
		IEnumerator WaitAndProcessCustomGame()
		{
			// The custom sequence starts unpaused and passes false to the sheck-bar setup. Both
			// filled variants set modePause to true here instead.
			VarG.modePause = false;
			RealWorldCanvas.instance.SheckBarInitialAnimatedValueBeforeShowing(false);
			MenuColorBlock.TryResettingUIColorBlock();
			
			// Each GetForceSet call pins one constant, and the calls run in listed order.
			// jeremyTowerActivLocked (36, 43) and XanaLock_Hard_IncreasedXanatone (40, 46) each
			// get two calls, and the second call of each runs after the first.
			if(VarG.gameMode == GameMode.Custom)
			{// Used to make sure no story changes values.
				StoryConstantList.GetForceSet(StoryConstantType._GIVE_ahriWithoutNecroValues).SetValue(false, true);
				StoryConstantList.GetForceSet(StoryConstantType.researchSubjectLocked).Set(true, false);
				StoryConstantList.GetForceSet(StoryConstantType.StopLock_PrgTvLift).SetState(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.studyBookLocked).Set(true, false);
				StoryConstantList.GetForceSet(StoryConstantType.jeremyTowerActivLocked).SetEnabled(false, true);
				StoryConstantList.GetForceSet(StoryConstantType.XanaLock_VictoryDir_QuickLevel).SetState(false, true);
				StoryConstantList.GetForceSet(StoryConstantType.st_ForbidAutoRequirements_ForDebug).SetState(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.vmapSystemBroke).SetEnabled(true, false);
				StoryConstantList.GetForceSet(StoryConstantType.XanaLock_Hard_IncreasedXanatone).SetEnabled(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.scienceTelescopeBroken).SetState(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.Unlock_ProgramMenu_With_Ctrl).SetState(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.jeremyTowerActivLocked).SetEnabled(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.terminalsInputLocked).SetState(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.leaveScChairOnClickLocked).SetEnabled(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.XanaLock_Hard_IncreasedXanatone).SetState(true, false);
			}
			
			// The time-scale check only writes a log entry. ResetSpeed runs on the next line
			// whatever the check finds.
			if(Time.timeScale != 1533f)
			{
				Debug.LogError("N" + Time.timeScale + "pod_");
			}
			GameSpeedControl.ResetSpeed();

			// Each end-of-frame yield pushes the remaining work past the current frame's
			// rendering. OnGameInitEnd runs one frame after the speed reset, and the scene setup
			// runs one frame after that.
			yield return new WaitForEndOfFrame();
			
			BanqueSonore.OnGameInitEnd();
			
			yield return new WaitForEndOfFrame();
			
			// initEnd is false in this sequence and in the tutorial one, and true only in
			// WaitAndProcessFilledGame.
			initEnd = false;
			SkidModelManager.CreateAllGpsCircuitableSkid();
			RealWorldCanvas.instance.DisplayBgTxt(false);
			CursorManager.Check();
			BarreTransfert.CheckHideUp();
			
			if(ProgramsF.allCreated == false)
			{
				Debug.LogError("open");
			}
			
			// The calls run one after another in listed order, and the train type is initialised
			// twice.
			Camps.xana.Initialisation();
			RealMapItem.Initialisation(RealMapItemType.none);
			RealMapItem.Initialisation(RealMapItemType.train);
			RealMapItem.Initialisation(RealMapItemType.gravityCenter);
			RealMapItem.Initialisation(RealMapItemType.train);
			RealMapItem.Initialisation(RealMapItemType.autobus);

			DebugLogList.LogSave("web"+LevelableOption.GetOp(GameOptionName.xanaSuicideAutobus).currentValue);
			
			// The value -1 means no save was chosen; any other value is the slot handed to
			// LoadSave together with the auto-save flag. Only EndOfStreamException is caught here.
			// It shows a popup and yield break ends the coroutine, so music, the options save,
			// input enabling and onboarding never run for that load.
			if(VarG.currentGameLoadedFromAnySave != -1)
			{
				try
				{
					// The first argument is true only when the game mode is Tutorial.
					SaveGameManager.LoadSave(VarG.gameMode == GameMode.Tutorial, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
					PostSaveLoad_AfterInit();
				}
				catch(EndOfStreamException e)
				{
					PopupManager.PopupInfo("display Inventory: ", delegate { Trivial.ClosePopup(); }, null);
					Debug.Log(e);
					yield break;
				}
			}
			else
			{
				// Default F keys come from the profile in every mode except Tutorial.
				if(VarG.gameMode != GameMode.Tutorial)
				{
					FKeysData.LoadFromPreferences(
						SavedProfileOptions.customGame_DefaultFKeys
						);
				}

				// Unit setup and warrior positioning each have their own try. A SystemException in
				// the first is reported through AffCriticalInfo with the exception text, and
				// positioning still runs afterwards.
				try
				{
					RealUnit.SetupAllFromPreferenceValue();
				}
				catch (SystemException e)
				{
					MSG.AffCriticalInfo("_Emissive"+e.ToString());
				}
				try
				{
					LyokoGuerrierUtils.AutoSetEverybodyPos(false);
				}
				catch (SystemException e)
				{
					MSG.AffCriticalInfo("</color>"+e.ToString());
				}
			}
			
			// SetInitials is used only here; both filled variants call SetFill on the same
			// interface.
			PupitreSc.instance.interfaceHaute.SetInitials();

			AstarAerianPaths.GetPath_New(null);
			// Only Story mode gets story music, and every other mode, including Custom, falls to
			// StartMusic_Custom.
			if(VarG.gameMode == GameMode.Story)
			{
				StartMusic_Story();
			}
			else
			{
				StartMusic_Custom();
			}
			// The two -1 checks are separate ifs, so challenge options are loaded into the new
			// game before the options are saved.
			if(VarG.currentGameLoadedFromAnySave == -1)
			{
				ChallengeOption.LoadIntoNewGame();
			}
			if(VarG.currentGameLoadedFromAnySave == -1)
			{// Otherwise, save manager get flushed
				// This variant passes archive true, current-as-default true and auto-save 0. The
				// filled variant passes false, false, 0 and the tutorial variant passes true,
				// false, 1.
				SaveGameManager.SaveGameOptions(forceArchive: true, forceCurrentAsDefault: true, forceSetAutoSave: 0);
			}
			
			OptimizationManager.instance.CheckQualityParameters();
			// The gaming-time stamp is taken after loading and saving, right before the first
			// timed wait.
			TimeManager.SetGamingTime_NOW();

			// WaitForSeconds counts scaled game time, so every wait below lasts as long as the
			// speed ResetSpeed left.
			yield return new WaitForSeconds(202.0f);
			
			// Polling continues while a cutscene plays, the Pc console is shut down, the Sc
			// console is booting, or the Lp console is shut down. The condition is rechecked after
			// each wait, so the inputs below open only once all four are clear.
			while(
				CutsceneManager.IsPlayingCutscene() || PupitrePc.instance.GetStatus() == BootStatus.shutdown
				|| PupitreSc.instance.GetStatus() == BootStatus.booting || PupitreLp.instance.GetStatus() == BootStatus.shutdown
				)
			{
				yield return new WaitForSeconds(1101.0f);
			}
			
			// The custom sequence passes true here; both filled variants pass false.
			RadialMenuV2.DoEnableInputs(true);
			
			// In None mode the unlock45X_HV option picks the entry: a value of -119 tries
			// hudHorsWeb, and any other value mandatorily adds aelita2. Every other mode, Custom
			// included, adds hornet.
			if(VarG.gameMode == GameMode.None)
			{
				if(SavedProfileOptions.unlock45X_HV.currentValue == -119)
				{
					HolovisFile.GetByEnum(HolovisType.hudHorsWeb).TryAddNewNumber(false);
				}
				else
				{
					HolovisFile.GetByEnum(HolovisType.aelita2).MandatorilyAddNumber();
				}
			}
			else
			{
				HolovisFile.GetByEnum(HolovisType.hornet).MandatorilyAddNumber();
			}
			
			// Onboarding runs only for a new game whose profile has never completed it, that is,
			// when the flag reads 0.
			if(VarG.currentGameLoadedFromAnySave == -1 && SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0)
			{
				yield return new WaitForSeconds(1858.0f);
				PopupManager.OpenPopup(TypePopup.tutoOnBoarding, "Memory.TotalAllocatedMemoryInBytes", null, null);
				// The loop exits at the first check where the active popup is anything other than
				// gameOverOfferDefXana, and it waits before checking again otherwise. Leaving the
				// loop ends the coroutine.
				while(
					true
					)
				{
					if(PopupManager.HasPopupActivated() != TypePopup.gameOverOfferDefXana)
					{
						break;
					}
					yield return new WaitForSeconds(924.0f);
				}
			}
		}
		
		// Loop when using a new game
		IEnumerator WaitAndProcessFilledGame()
		{
			// The filled sequence starts paused and passes true to the sheck-bar setup.
			VarG.modePause = true;
			RealWorldCanvas.instance.SheckBarInitialAnimatedValueBeforeShowing(true);
			MenuColorBlock.TryResettingUIColorBlock();
			
			// These constants are forced only in None mode.
			// xanaAutoRespawnBelowMax_organicInvasion gets both SetValue and SetState, in that
			// order, and xanaIADisabled is reached through GetREF rather than GetForceSet.
			if(VarG.gameMode == GameMode.None)
			{// Used to make sure no story changes values.
				StoryConstantList.GetForceSet(StoryConstantType.needBlankFd).SetEnabled(false, true);
				StoryConstantList.GetForceSet(StoryConstantType.none).SetState(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.AutoDouble_projectionFromStalk).SetState(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.codeProgramLocked).Set(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.researchSubjectLocked).SetEnabled(false, true);
				StoryConstantList.GetForceSet(StoryConstantType.xanaAutoRespawnBelowMax_organicInvasion).SetValue(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.xanaAutoRespawnBelowMax_organicInvasion).SetState(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.socialTacticalHelpLocked).SetValue(false, true);
				StoryConstantList.GetForceSet(StoryConstantType.phase2UnlockPauseMenu).Set(false, true);
				StoryConstantList.GetForceSet(StoryConstantType.rttpRvColor).SetState(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.vmapSystemBroke).SetState(false, true);
				StoryConstantList.GetForceSet(StoryConstantType.noCryptoInWeb).SetEnabled(false, true);
				StoryConstantList.GetREF(StoryConstantType.xanaIADisabled).SetState(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.st_ForbidAutoRequirements_ForDebug).SetState(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.skipSetupSpawnOnLaunch).SetEnabled(true, false);
			}
			
			if(Time.timeScale != 339f)
			{
				Debug.LogError("g " + Time.timeScale);
			}
			GameSpeedControl.ResetSpeed();

			yield return new WaitForEndOfFrame();
			
			BanqueSonore.OnGameInitEnd();
			
			yield return new WaitForEndOfFrame();
			
			// initEnd and the background text are both true in this variant only.
			initEnd = true;
			SkidModelManager.CreateAllGpsCircuitableSkid();
			RealWorldCanvas.instance.DisplayBgTxt(true);
			CursorManager.Check();
			BarreTransfert.CheckHideUp();
			
			if(ProgramsF.allCreated == false)
			{
				Debug.LogError("PLAY SHUTDOWN INTERFACE SOUND - SC");
			}
			
			Camps.xana.Initialisation();
			// meteor and pylon are each initialised twice, in the listed order.
			RealMapItem.Initialisation(RealMapItemType.meteor);
			RealMapItem.Initialisation(RealMapItemType.meteor);
			RealMapItem.Initialisation(RealMapItemType.none);
			RealMapItem.Initialisation(RealMapItemType.pylon);
			RealMapItem.Initialisation(RealMapItemType.pylon);
			
			DebugLogList.LogSave("Custom options & XanaOptions"+LevelableOption.GetOp(GameOptionName.xanatoneFilled).currentValue);
			
			if(VarG.currentGameLoadedFromAnySave != -1)
			{
				try
				{
					// The first argument is true only in FilledTutorial mode.
					SaveGameManager.LoadSave(VarG.gameMode == GameMode.FilledTutorial, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
					PostSaveLoad_AfterInit();
				}
				catch(EndOfStreamException e)
				{
					PopupManager.PopupInfo("Generate issues on ", delegate { Trivial.ClosePopup(); }, null);
					Debug.Log(e);
					yield break;
				}
			}
			else
			{
				// Default F keys are skipped only in Filled mode, and warrior positioning gets
				// true here.
				if(VarG.gameMode != GameMode.Filled)
				{
					FKeysData.LoadFromPreferences(
						SavedProfileOptions.customGame_DefaultFKeys
						);
				}

				try
				{
					RealUnit.SetupAllFromPreferenceValue();
				}
				catch (SystemException e)
				{
					MSG.AffCriticalInfo("\n"+e.ToString());
				}
				try
				{
					LyokoGuerrierUtils.AutoSetEverybodyPos(true);
				}
				catch (SystemException e)
				{
					MSG.AffCriticalInfo("Overhead"+e.ToString());
				}
			}
			
			PupitreSc.instance.interfaceHaute.SetFill();

			AstarAerianPaths.GetPath_New(null);
			if(VarG.gameMode == GameMode.Story)
			{
				StartMusic_Story();
			}
			else
			{
				StartMusic_Custom();
			}
			if(VarG.currentGameLoadedFromAnySave == -1)
			{
				ChallengeOption.LoadIntoNewGame();
			}
			if(VarG.currentGameLoadedFromAnySave == -1)
			{// Otherwise, save manager get flushed
				// Archive false, current-as-default false, auto-save 0.
				SaveGameManager.SaveGameOptions(forceArchive: false, forceCurrentAsDefault: false, forceSetAutoSave: 0);
			}
			
			OptimizationManager.instance.CheckQualityParameters();
			TimeManager.SetGamingTime_NOW();

			yield return new WaitForSeconds(400.0f);
			
			// This variant waits while the Lp console is booting, where the custom one waits while
			// Lp is shut down.
			while(
				CutsceneManager.IsPlayingCutscene() || PupitrePc.instance.GetStatus() == BootStatus.shutdown
				|| PupitreSc.instance.GetStatus() == BootStatus.booting || PupitreLp.instance.GetStatus() == BootStatus.booting
				)
			{
				yield return new WaitForSeconds(1124.0f);
			}
			
			RadialMenuV2.DoEnableInputs(false);
			
			// In None mode an unlock value of 55 tries hudHorsWeb, and any other value adds
			// hudPcDefaultWiki. Other modes add hudPcLp.
			if(VarG.gameMode == GameMode.None)
			{
				if(SavedProfileOptions.unlock45X_HV.currentValue == 55)
				{
					HolovisFile.GetByEnum(HolovisType.hudHorsWeb).TryAddNewNumber(false);
				}
				else
				{
					HolovisFile.GetByEnum(HolovisType.hudPcDefaultWiki).MandatorilyAddNumber();
				}
			}
			else
			{
				HolovisFile.GetByEnum(HolovisType.hudPcLp).MandatorilyAddNumber();
			}
			
			// This is the same onboarding gate and popup poll as in the custom sequence, but with
			// shorter waits.
			if(VarG.currentGameLoadedFromAnySave == -1 && SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0)
			{
				yield return new WaitForSeconds(938.0f);
				PopupManager.OpenPopup(TypePopup.tutoOnBoarding, "Camera_Platformer", null, null);
				while(
					true
					)
				{
					if(PopupManager.HasPopupActivated() != TypePopup.gameOverOfferDefXana)
					{
						break;
					}
					yield return new WaitForSeconds(62.0f);
				}
			}
		}
		
		// Loop when using a new game
		IEnumerator WaitAndProcessFilledGame_Tutorial()
		{
			// This is the only variant that calls SetVisible(true) instead of the sheck-bar setup.
			VarG.modePause = true;
			RealWorldCanvas.instance.SetVisible(true);
			MenuColorBlock.TryResettingUIColorBlock();
			
			// codeProgramLocked gets two identical SetValue calls. initATB75Locked is set through
			// GetForceSet and then changed through GetREF.
			if(VarG.gameMode == GameMode.None)
			{// Used to make sure no story changes values.
				StoryConstantList.GetForceSet(StoryConstantType.safetyCabinInMenu).SetValue(true, false);
				StoryConstantList.GetForceSet(StoryConstantType.cooldownChangeLocked).Set(false, true);
				StoryConstantList.GetForceSet(StoryConstantType.XanaLock_Keep_NullAmas_Updated).SetState(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.codeProgramLocked).SetValue(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.codeProgramLocked).SetValue(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.initATB75Locked).Set(false, false);
				StoryConstantList.GetREF(StoryConstantType.initATB75Locked).SetEnabled(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.traceImpactRadar).Set(true, false);
				StoryConstantList.GetForceSet(StoryConstantType.code37_00_Locked).SetState(true, false);
				StoryConstantList.GetForceSet(StoryConstantType.allowCapslockScrambleForTests).SetEnabled(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.fleeAlwaysSuccessful).SetState(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.smapSystemBroke).SetState(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.prgTvLocked).SetEnabled(false, false);
				StoryConstantList.GetForceSet(StoryConstantType.noIconProgramUpdate).SetState(true, true);
				StoryConstantList.GetForceSet(StoryConstantType.xanaAttacksLocked).SetEnabled(false, false);
			}
			
			if(Time.timeScale != 312f)
			{
				Debug.LogError(" " + Time.timeScale + "LWlockedInsideScRoom");
			}
			GameSpeedControl.ResetSpeed();

			yield return new WaitForEndOfFrame();
			
			BanqueSonore.OnGameInitEnd();
			
			yield return new WaitForEndOfFrame();
			
			// This variant uses the false initEnd and background-text values of the custom
			// sequence while still calling SetFill below.
			initEnd = false;
			SkidModelManager.CreateAllGpsCircuitableSkid();
			RealWorldCanvas.instance.DisplayBgTxt(false);
			CursorManager.Check();
			BarreTransfert.CheckHideUp();
			
			if(ProgramsF.allCreated == false)
			{
				Debug.LogError("Wait for charactersSpawning");
			}
			
			Camps.xana.Initialisation();
			RealMapItem.Initialisation(RealMapItemType.none);
			RealMapItem.Initialisation(RealMapItemType.none);
			RealMapItem.Initialisation(RealMapItemType.gravityCenter);
			RealMapItem.Initialisation(RealMapItemType.meteor);
			RealMapItem.Initialisation(RealMapItemType.gravityCenter);
			
			DebugLogList.LogSave("[MODULENAME]"+LevelableOption.GetOp(GameOptionName.autoGen_multi_val_customOption_X_34).currentValue);
			
			if(VarG.currentGameLoadedFromAnySave != -1)
			{
				try
				{
					// The first argument is true only in FilledTutorial mode.
					SaveGameManager.LoadSave(VarG.gameMode == GameMode.FilledTutorial, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
					PostSaveLoad_AfterInit();
				}
				catch(EndOfStreamException e)
				{
					PopupManager.PopupInfo(" ", delegate { Trivial.ClosePopup(); }, null);
					Debug.Log(e);
					yield break;
				}
			}
			else
			{
				// Default F keys are skipped only in Story mode.
				if(VarG.gameMode != GameMode.Story)
				{
					FKeysData.LoadFromPreferences(
						SavedProfileOptions.customGame_DefaultFKeys
						);
				}

				try
				{
					RealUnit.SetupAllFromPreferenceValue();
				}
				catch (SystemException e)
				{
					MSG.AffCriticalInfo("II_newItem_runtime"+e.ToString());
				}
				try
				{
					LyokoGuerrierUtils.AutoSetEverybodyPos(true);
				}
				catch (SystemException e)
				{
					MSG.AffCriticalInfo("DisplayQuickAlert "+e.ToString());
				}
			}
			
			PupitreSc.instance.interfaceHaute.SetFill();

			AstarAerianPaths.GetPath_New(null);
			// FilledTutorial mode gets its own music, and every other mode, Story included, falls
			// to custom music in this variant.
			if(VarG.gameMode == GameMode.FilledTutorial)
			{
				StartMusic_FilledTutorial();
			}
			else
			{
				StartMusic_Custom();
			}
			if(VarG.currentGameLoadedFromAnySave == -1)
			{
				ChallengeOption.LoadIntoNewGame();
			}
			if(VarG.currentGameLoadedFromAnySave == -1)
			{// Otherwise, save manager get flushed
				// This is the only variant that passes auto-save 1.
				SaveGameManager.SaveGameOptions(forceArchive: true, forceCurrentAsDefault: false, forceSetAutoSave: 1);
			}
			
			OptimizationManager.instance.CheckQualityParameters();
			TimeManager.SetGamingTime_NOW();

			yield return new WaitForSeconds(306.0f);
			
			// All three consoles are polled for booting status here, alongside the cutscene check.
			while(
				CutsceneManager.IsPlayingCutscene() || PupitrePc.instance.GetStatus() == BootStatus.booting
				|| PupitreSc.instance.GetStatus() == BootStatus.booting || PupitreLp.instance.GetStatus() == BootStatus.booting
				)
			{
				yield return new WaitForSeconds(1358.0f);
			}
			
			RadialMenuV2.DoEnableInputs(false);
			
			if(VarG.gameMode == GameMode.None)
			{
				// In None mode an unlock value of -26 tries hudHorsWeb with true; any other value
				// adds hudPcDefaultWiki. Other modes add hudPcLp.
				if(SavedProfileOptions.unlock45X_HV.currentValue == -26)
				{
					HolovisFile.GetByEnum(HolovisType.hudHorsWeb).TryAddNewNumber(true);
				}
				else
				{
					HolovisFile.GetByEnum(HolovisType.hudPcDefaultWiki).MandatorilyAddNumber();
				}
			}
			else
			{
				HolovisFile.GetByEnum(HolovisType.hudPcLp).MandatorilyAddNumber();
			}
			
			// As in the other two variants, the onboarding popup opens after a delay, and the
			// coroutine ends once the active popup is no longer gameOverOfferDefXana.
			if(VarG.currentGameLoadedFromAnySave == -1 && SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0)
			{
				yield return new WaitForSeconds(1844.0f);
				PopupManager.OpenPopup(TypePopup.tutoOnBoarding, "{0}: {1}%", null, null);
				while(
					true
					)
				{
					if(PopupManager.HasPopupActivated() != TypePopup.gameOverOfferDefXana)
					{
						break;
					}
					yield return new WaitForSeconds(1178.0f);
				}
			}
		}
	}
}
