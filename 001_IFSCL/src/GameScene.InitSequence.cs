/*
 * Three coroutines on GameScene bring a newly loaded game scene to a playable state, each running
 * the same order of steps with different calls and constants. Each sets VarG.modePause, adjusts UI
 * and, in one chosen mode, a batch of story constants. It then resets game speed and spreads
 * sound-bank and scene setup across two end-of-frame yields before writing GameScene.initEnd.
 * VarG.currentGameLoadedFromAnySave picks the branch: -1 runs new-game setup and later saves game
 * options, and any other value loads that save. Each then waits for cutscenes and consoles, sets a
 * holovis file, and may show a popup to a profile that has not finished onboarding.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.AI;
using UnityEngine.Video;
using System.Collections.Generic;
using IFSCL;
using IFSCL.UI;
using LyokoPluginLoader;
using IFSCL.Save;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using Pathfinding;
namespace IFSCL
{
	public partial class GameScene : BaseGameScene
	{

		/// <summary>
		/// Runs as a Unity coroutine, so each yield returns control to the engine and later steps
		/// resume on later frames. It sets initEnd to true before the save load and new-game steps
		/// have run, so code reading that flag can see true while those steps are still pending.
		/// </summary>
		private IEnumerator InitSequence()
		{
			// The pause flag is set before the first yield, and this coroutine never clears it
			// again.
			VarG.modePause = true;
			IFSCL.UI.RealWorldCanvas.instance.__BB_OBFUSCATOR_6(false);
			MenuColorBlock.__BB_OBFUSCATOR_32();
			// Only Custom mode runs this block, and other modes skip it entirely. Each line
			// fetches one constant by its StoryConstantType and applies a call with two boolean
			// flags.
			if (VarG.gameMode == GameMode.Custom) {
				StoryConstantList.__BB_OBFUSCATOR_54(StoryConstantType.menuLoadMissionLocked).__BB_OBFUSCATOR_60(true, false);
				StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.menuCreateMissionLocked).__BB_OBFUSCATOR_101(true, true);
				StoryConstantList.__BB_OBFUSCATOR_36(StoryConstantType.scannerLocked).__BB_OBFUSCATOR_101(true, false);
				StoryConstantList.__BB_OBFUSCATOR_31(StoryConstantType.prgPhoneLocked).__BB_OBFUSCATOR_47(false, true);
				StoryConstantList.__BB_OBFUSCATOR_7(StoryConstantType.jeremyTowerActivLocked).__BB_OBFUSCATOR_60(true, false);
				StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.transferLocked).__BB_OBFUSCATOR_92(false, true);
				StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.virtualizationLocked).__BB_OBFUSCATOR_101(false, false);
				StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.vcomTooLateSeeTomorrow).__BB_OBFUSCATOR_32(true, false);
				StoryConstantList.__BB_OBFUSCATOR_64(StoryConstantType.devirtualizationLocked).__BB_OBFUSCATOR_133(true, false);
				StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.returnToPastLocked).__BB_OBFUSCATOR_133(true, true);
				StoryConstantList.__BB_OBFUSCATOR_64(StoryConstantType.superScanLocked).__BB_OBFUSCATOR_32(false, false);
				StoryConstantList.__BB_OBFUSCATOR_36(StoryConstantType.setElevatorPassLocked).__BB_OBFUSCATOR_54(false, true);
				StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.vehiclesLocked).__BB_OBFUSCATOR_92(false, false);
				StoryConstantList.__BB_OBFUSCATOR_2(StoryConstantType.missionSystemLocked).__BB_OBFUSCATOR_92(true, true);
				StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.holomapLocked).__BB_OBFUSCATOR_101(true, false);
			}
			// When the time scale differs from the fixed value, the actual scale is logged as an
			// error. Execution continues either way, and ResetSpeed runs next regardless.
			if (Time.timeScale != 39f) {
				Debug.LogError("[SHORTCUT_FUNTRIGGERHELP]" + Time.timeScale.ToString() + "");
			}
			GameSpeedControl.ResetSpeed();
			// WaitForEndOfFrame resumes after the current frame has rendered. The sound-bank call
			// and the setup after the second yield therefore run on later frames than the one that
			// started the coroutine.
			yield return new WaitForEndOfFrame();
			BanqueSonore.OnGameInitEnd();
			yield return new WaitForEndOfFrame();
			GameScene.initEnd = true;
			IFSCL.Skid.SkidModelManager.__BB_OBFUSCATOR_45();
			IFSCL.UI.RealWorldCanvas.instance.__BB_OBFUSCATOR_28(false);
			CursorManager.Check();
			BarreTransfert.__BB_OBFUSCATOR_24();
			// A false allCreated is only reported as an error, and the sequence goes on.
			if (ProgramsF.allCreated == false) {
				Debug.LogError("DatabaseCH/");
			}
			Camps.xana.Initialisation();
			RealMapItem.Initialisation(RealMapItemType.none);
			RealMapItem.Initialisation(RealMapItemType.none);
			RealMapItem.Initialisation(RealMapItemType.meteor);
			RealMapItem.Initialisation(RealMapItemType.autobus);
			RealMapItem.Initialisation(RealMapItemType.telecom);
			// Writes the current value of the _custom_ShowHalo option to the saved debug log,
			// after a fixed prefix.
			DebugLogList.LogSave("combined" + LevelableOption.GetOp(GameOptionName._custom_ShowHalo).currentValue.ToString());
			// -1 marks a game that was not loaded from a save. Any other value is passed on as the
			// save index with the autosave flag, and the first argument is true only in RealWorld
			// mode.
			if (VarG.currentGameLoadedFromAnySave != -1) {
				try {
					IFSCL.Save.SaveGameManager.LoadCommonGameData(VarG.gameMode == GameMode.RealWorld, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
					// Post-load work runs only if LoadCommonGameData returns without throwing.
					GameScene.__BB_OBFUSCATOR_45();
				} catch (System.IO.EndOfStreamException ex2) {
					PopupManager.__BB_OBFUSCATOR_117("", new PopupManager.PopupAction(this.__BB_OBFUSCATOR_26), null);
					Debug.Log(ex2);
					yield break;
				}
			}
			else
			{
				// On a new game, default function keys come from the profile in every mode except
				// Custom.
				if (VarG.gameMode != GameMode.Custom) {
					FKeysData.__BB_OBFUSCATOR_31(SavedProfileOptions.customGame_DefaultFKeys);
				}
				// Units and warrior positions are set up in separate try blocks. A SystemException
				// from one is reported through MSG and does not stop the other or the rest of the
				// sequence.
				try {
					RealUnit.SetupAllFromPreferenceValue();
				} catch (SystemException ex3) {
					MSG.__BB_OBFUSCATOR_57(" " + ex3.ToString());
				}
				try
				{
					LyokoGuerrierUtils.AutoSetEverybodyPos(false);
				}
				catch (SystemException ex5)
				{
					MSG.__BB_OBFUSCATOR_57("call/CallTuto>>" + ex5.ToString());
				}
			}
			PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_6();
			Pathfinding.AstarAerianPaths.__BB_OBFUSCATOR_2(null);
			
			// Exactly one of two static GameScene calls runs, chosen by whether the mode is Lyoko.
			if(VarG.gameMode == GameMode.Lyoko)
			{
				GameScene.__BB_OBFUSCATOR_57();
			}
			else
			{
				GameScene.__BB_OBFUSCATOR_69();
			}
			// Both blocks test the same new-game condition. Challenge options are loaded into the
			// game before game options are saved.
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				ChallengeOption.LoadIntoNewGame();
			}
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				SaveGameManager.SaveGameOptions(false, false, 1);
			}
			OptimizationManager.instance.CheckQualityParameters();
			TimeManager.SetGamingTime_NOW();
			// WaitForSeconds counts scaled time, so this delay depends on the Time.timeScale left
			// by ResetSpeed.
			yield return new WaitForSeconds(791f);
			// The condition is checked again after every wait. The loop ends only once no cutscene
			// is reported and none of the three consoles is in the status tested for it, so it can
			// last as long as one of them stays in that state.
			while (CutsceneManager.__BB_OBFUSCATOR_28() || PupitrePc.instance.__BB_OBFUSCATOR_24() == BootStatus.shutdown || PupitreSc.instance.__BB_OBFUSCATOR_24() == BootStatus.booting || PupitreLp.instance.__BB_OBFUSCATOR_24() == BootStatus.booting) {
				yield return new WaitForSeconds(977f);
			}
			// Runs only after the waiting loop has exited.
			RadialMenuV2.__BB_OBFUSCATOR_99(true);
			
			// In Custom mode, the holovis file depends on whether unlock45X_HV equals -180. Every
			// other mode locks z_HV.
			if (VarG.gameMode == GameMode.Custom) {
				if (SavedProfileOptions.unlock45X_HV.currentValue == -180) {
					HolovisFile.__BB_OBFUSCATOR_27(HolovisType.c45_HV).__BB_OBFUSCATOR_60(false);
				}
				else
				{
					HolovisFile.__BB_OBFUSCATOR_62(HolovisType._Lyoko_HV).__BB_OBFUSCATOR_15();
				}
			}
			else
			{
				HolovisFile.__BB_OBFUSCATOR_63(HolovisType.z_HV).Lock();
			}
			// Only for a new game whose profile has tutoOnBoarding_CompletedOnce at 0: after a
			// 10-second scaled delay a popup is shown. The coroutine then polls, ending once
			// HasPopupActivated no longer returns useScanner.
			if (VarG.currentGameLoadedFromAnySave == -1 && SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0) {
				yield return new WaitForSeconds(10f);
				PopupManager.__BB_OBFUSCATOR_112(TypePopup.quitIFSCLConfirm, "diff", null, null);
				while (PopupManager.HasPopupActivated() == TypePopup.useScanner) {
					yield return new WaitForSeconds(1741f);
				}
			}
		}

		/// <summary>
		/// Keeps the step order of InitSequence, but clears the pause flag, shows the canvas
		/// through SetVisible, leaves initEnd false, and uses different constants, log texts and
		/// calls throughout.
		/// </summary>
		private IEnumerator InitSequenceB()
		{
			VarG.modePause = false;
			IFSCL.UI.RealWorldCanvas.instance.SetVisible(true);
			MenuColorBlock.__BB_OBFUSCATOR_65();
			if (VarG.gameMode == GameMode.Custom) {
				StoryConstantList.__BB_OBFUSCATOR_31(StoryConstantType.mirrorWorld).__BB_OBFUSCATOR_92(true, true);
				StoryConstantList.__BB_OBFUSCATOR_45(StoryConstantType.jeremyTowerActivLocked).__BB_OBFUSCATOR_101(false, false);
				StoryConstantList.__BB_OBFUSCATOR_2(StoryConstantType.skidLocked).__BB_OBFUSCATOR_101(false, false);
				StoryConstantList.__BB_OBFUSCATOR_7(StoryConstantType.researchSubjectLocked).__BB_OBFUSCATOR_92(true, false);
				StoryConstantList.__BB_OBFUSCATOR_84(StoryConstantType.studyBookLocked).__BB_OBFUSCATOR_60(true, false);
				StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.materializationLocked).__BB_OBFUSCATOR_32(true, true);
				StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.codeEarthLocked).__BB_OBFUSCATOR_133(false, true);
				StoryConstantList.GetREF(StoryConstantType.towerDeactivationLocked).Set(true, true);
				StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.xanaDiscovered).__BB_OBFUSCATOR_60(false, false);
				StoryConstantList.__BB_OBFUSCATOR_68(StoryConstantType.xanaAttackLocked).__BB_OBFUSCATOR_32(true, true);
				StoryConstantList.__BB_OBFUSCATOR_11(StoryConstantType.replikaDiscovered).__BB_OBFUSCATOR_32(false, true);
				StoryConstantList.__BB_OBFUSCATOR_7(StoryConstantType.carthageDiscovered).__BB_OBFUSCATOR_133(false, true);
				StoryConstantList.__BB_OBFUSCATOR_80(StoryConstantType.sectorFiveLocked).__BB_OBFUSCATOR_26(false, false);
				StoryConstantList.__BB_OBFUSCATOR_68(StoryConstantType.smapSystemBroke).__BB_OBFUSCATOR_54(true, false);
				StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.hermitageLocked).__BB_OBFUSCATOR_101(true, true);
			}
			// The actual scale is logged between a fixed prefix and suffix whenever it differs
			// from 121, without returning early.
			if (Time.timeScale != 121f) {
				Debug.LogError("replikaFactoryDanger" + Time.timeScale.ToString() + "backwardsx");
			}
			GameSpeedControl.ResetSpeed();
			yield return new WaitForEndOfFrame();
			BanqueSonore.__BB_OBFUSCATOR_28();
			yield return new WaitForEndOfFrame();
			// initEnd is written as false here, the opposite of InitSequence.
			GameScene.initEnd = false;
			IFSCL.Skid.SkidModelManager.__BB_OBFUSCATOR_45();
			IFSCL.UI.RealWorldCanvas.instance.__BB_OBFUSCATOR_28(true);
			CursorManager.Check();
			BarreTransfert.__BB_OBFUSCATOR_2();
			if (ProgramsF.allCreated == false) {
				Debug.LogError("createMonster");
			}
			Camps.xana.__BB_OBFUSCATOR_40();
			RealMapItem.Initialisation(RealMapItemType.meteor);
			RealMapItem.Initialisation(RealMapItemType.telecom);
			RealMapItem.Initialisation(RealMapItemType.telecom);
			RealMapItem.Initialisation(RealMapItemType.militarySat);
			RealMapItem.Initialisation(RealMapItemType.militarySat);
			// Logs the current _custom_xanaAttackFrequency value after a fixed prefix.
			DebugLogList.LogSave("incorrectValue" + LevelableOption.GetOp(GameOptionName._custom_xanaAttackFrequency).currentValue.ToString());
			if (VarG.currentGameLoadedFromAnySave != -1) {
				try {
					// Here the first load argument is true only in Story mode.
					IFSCL.Save.SaveGameManager.__BB_OBFUSCATOR_20(VarG.gameMode == GameMode.Story, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
					GameScene.__BB_OBFUSCATOR_45();
				} catch (System.IO.EndOfStreamException ex3) {
					PopupManager.__BB_OBFUSCATOR_64("indispoVersion", new PopupManager.PopupAction(this.__BB_OBFUSCATOR_11), null);
					Debug.Log(ex3);
					yield break;
				}
			}
			else
			{
				// Function keys are skipped for Lyoko mode here, where InitSequence skips Custom.
				if (VarG.gameMode != GameMode.Lyoko) {
					FKeysData.__BB_OBFUSCATOR_15(SavedProfileOptions.customGame_DefaultFKeys);
				}
				try {
					RealUnit.SetupAllFromPreferenceValue();
				} catch (SystemException ex4) {
					MSG.AffCriticalInfo("$" + ex4.ToString());
				}
				try {
					LyokoGuerrierUtils.AutoSetEverybodyPos(false);
				} catch (SystemException ex5) {
					MSG.__BB_OBFUSCATOR_57("" + ex5.ToString());
				}
			}
			PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_22();
			Pathfinding.AstarAerianPaths.TagAerianPathsSuite(null);
			// The mode that picks the first static call is Evolution in this variant.
			if(VarG.gameMode == GameMode.Evolution)
			{
				GameScene.__BB_OBFUSCATOR_24();
			}
			else
			{
				GameScene.__BB_OBFUSCATOR_51();
			}
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				ChallengeOption.LoadIntoNewGame();
			}
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				SaveGameManager.__BB_OBFUSCATOR_88(false, false, 1);
			}
			OptimizationManager.instance.__BB_OBFUSCATOR_6();
			TimeManager.SetGamingTime_NOW();
			// Scaled delay before polling, so it also depends on the reset time scale.
			yield return new WaitForSeconds(355f);
			// The tested statuses differ from InitSequence: PC booting, Sc shutdown and Lp
			// shutdown. The loop rechecks all four after each wait.
			while (CutsceneManager.__BB_OBFUSCATOR_28() || PupitrePc.instance.__BB_OBFUSCATOR_24() == BootStatus.booting || PupitreSc.instance.GetStatus() == BootStatus.shutdown || PupitreLp.instance.__BB_OBFUSCATOR_24() == BootStatus.shutdown) {
				yield return new WaitForSeconds(1526f);
			}
			RadialMenuV2.__BB_OBFUSCATOR_62(true);
			if (VarG.gameMode == GameMode.Custom) {
				// In Custom mode, an unlock45X_HV value of -10 selects c10_HV, any other value
				// c20_HV, and other modes lock c30_HV.
				if (SavedProfileOptions.unlock45X_HV.currentValue == -10) {
					HolovisFile.__BB_OBFUSCATOR_99(HolovisType.c10_HV).__BB_OBFUSCATOR_54(false);
				}
				else
				{
					HolovisFile.__BB_OBFUSCATOR_19(HolovisType.c20_HV).__BB_OBFUSCATOR_74();
				}
			}
			else
			{
				HolovisFile.__BB_OBFUSCATOR_62(HolovisType.c30_HV).Lock();
			}
			// The popup step runs only for a new game with onboarding never completed. It polls
			// until HasPopupActivated stops returning hopperNeededForEarthCode.
			if (VarG.currentGameLoadedFromAnySave == -1 && SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0) {
				yield return new WaitForSeconds(971f);
				PopupManager.DisplayWarning(TypePopup.tutoWelcome, "needsAnalysis", null, null);
				while (PopupManager.__BB_OBFUSCATOR_28() == TypePopup.hopperNeededForEarthCode) {
					yield return new WaitForSeconds(743f);
				}
			}
		}

		/// <summary>
		/// A third variant with the same order: it clears the pause flag, writes initEnd as false,
		/// and passes true for both flags when saving options on a new game.
		/// </summary>
		private IEnumerator InitSequenceC()
		{
			VarG.modePause = false;
			IFSCL.UI.RealWorldCanvas.instance.__BB_OBFUSCATOR_6(true);
			MenuColorBlock.StopBlocksAnims();
			if (VarG.gameMode == GameMode.Custom) {
				// Custom-only block, as in the other two variants, with its own set of constants
				// and flag pairs.
				StoryConstantList.__BB_OBFUSCATOR_7(StoryConstantType.factoryLocked).Set(true, false);
				StoryConstantList.__BB_OBFUSCATOR_54(StoryConstantType.prgPhoneLocked).__BB_OBFUSCATOR_26(true, false);
				StoryConstantList.__BB_OBFUSCATOR_51(StoryConstantType.socialEncourageLocked).__BB_OBFUSCATOR_32(true, true);
				StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.none).__BB_OBFUSCATOR_133(true, true);
				StoryConstantList.__BB_OBFUSCATOR_2(StoryConstantType.researchSubjectLocked).__BB_OBFUSCATOR_78(false, true);
				StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.lyokoConnectLocked).__BB_OBFUSCATOR_92(false, false);
				StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.scannerLocked).__BB_OBFUSCATOR_92(true, false);
				StoryConstantList.__BB_OBFUSCATOR_11(StoryConstantType.supercalcLocked).__BB_OBFUSCATOR_60(false, false);
				StoryConstantList.__BB_OBFUSCATOR_48(StoryConstantType.chatLocked).__BB_OBFUSCATOR_78(false, false);
				StoryConstantList.__BB_OBFUSCATOR_48(StoryConstantType.mailLocked).__BB_OBFUSCATOR_32(true, true);
				StoryConstantList.GetREF(StoryConstantType.contactsLocked).__BB_OBFUSCATOR_60(true, true);
				StoryConstantList.__BB_OBFUSCATOR_68(StoryConstantType.dnaCodeLocked).__BB_OBFUSCATOR_47(true, true);
				StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.skidNavigationLocked).__BB_OBFUSCATOR_92(false, false);
				StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.overbikeLocked).__BB_OBFUSCATOR_47(false, true);
				StoryConstantList.__BB_OBFUSCATOR_84(StoryConstantType.overwingLocked).__BB_OBFUSCATOR_54(true, true);
			}
			// An error is logged with the actual scale only when it differs from 871, and setup
			// continues.
			if (Time.timeScale != 871f) {
				Debug.LogError("elevatorDoor_AlreadyInUse" + Time.timeScale.ToString() + "_Color");
			}
			GameSpeedControl.ResetSpeed();
			yield return new WaitForEndOfFrame();
			BanqueSonore.__BB_OBFUSCATOR_30();
			yield return new WaitForEndOfFrame();
			GameScene.initEnd = false;
			IFSCL.Skid.SkidModelManager.__BB_OBFUSCATOR_12();
			IFSCL.UI.RealWorldCanvas.instance.__BB_OBFUSCATOR_28(false);
			CursorManager.Check();
			BarreTransfert.__BB_OBFUSCATOR_2();
			if (ProgramsF.allCreated == false) {
				Debug.LogError("green");
			}
			Camps.xana.__BB_OBFUSCATOR_68();
			RealMapItem.Initialisation(RealMapItemType.meteor);
			RealMapItem.Initialisation(RealMapItemType.fighterAircraft);
			RealMapItem.Initialisation(RealMapItemType.train);
			RealMapItem.Initialisation(RealMapItemType.none);
			RealMapItem.Initialisation(RealMapItemType.gravityCenter);
			// Logs the current _custom_xanaCapacities value after a fixed prefix.
			DebugLogList.LogSave("dnaFusionComplete" + LevelableOption.GetOp(GameOptionName._custom_xanaCapacities).currentValue.ToString());
			if (VarG.currentGameLoadedFromAnySave != -1) {
				try {
					// The first load argument is true only in Evolution mode. On success,
					// PostSaveLoad_AfterInit runs before the shared steps below.
					IFSCL.Save.SaveGameManager.LoadCommonGameData(VarG.gameMode == GameMode.Evolution, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
					GameScene.PostSaveLoad_AfterInit();
				} catch (System.IO.EndOfStreamException ex3) {
					PopupManager.__BB_OBFUSCATOR_119("les tours ne doivent pas être statiques pour que le navmeshCut puisse être pris en compte (par le tileHandler) si on le désactive et ainsi se reboucher", new PopupManager.PopupAction(this.__BB_OBFUSCATOR_23), null);
					Debug.Log(ex3);
					yield break;
				}
			}
			else
			{
				// Default function keys are applied for every mode except None.
				if (VarG.gameMode != GameMode.None) {
					FKeysData.__BB_OBFUSCATOR_13(SavedProfileOptions.customGame_DefaultFKeys);
				}
				try {
					// Both setup failures here are reported through MSG.AffCriticalInfo and then
					// ignored.
					RealUnit.SetupAllFromPreferenceValue();
				} catch (SystemException ex4) {
					MSG.AffCriticalInfo("" + ex4.ToString());
				}
				try {
					LyokoGuerrierUtils.AutoSetEverybodyPos(false);
				} catch (SystemException ex6) {
					MSG.AffCriticalInfo("red" + ex6.ToString());
				}
			}
			PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_22();
			Pathfinding.AstarAerianPaths.__BB_OBFUSCATOR_10(null);
			if(VarG.gameMode == GameMode.Evolution)
			{
				GameScene.__BB_OBFUSCATOR_83();
			}
			else
			{
				GameScene.__BB_OBFUSCATOR_69();
			}
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				ChallengeOption.LoadIntoNewGame();
			}
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				// Unlike the other two variants, both flag arguments are true.
				SaveGameManager.SaveGameOptions(true, true, 1);
			}
			OptimizationManager.instance.__BB_OBFUSCATOR_6();
			TimeManager.SetGamingTime_NOW();
			yield return new WaitForSeconds(1705f);
			// Polls after every 44 scaled seconds until no cutscene is reported and the PC, Sc and
			// Lp consoles are each out of their tested status.
			while (CutsceneManager.__BB_OBFUSCATOR_28() || PupitrePc.instance.GetStatus() == BootStatus.shutdown || PupitreSc.instance.GetStatus() == BootStatus.shutdown || PupitreLp.instance.__BB_OBFUSCATOR_24() == BootStatus.booting) {
				yield return new WaitForSeconds(44f);
			}
			// Radial-menu inputs are enabled only after the wait loop above has finished.
			RadialMenuV2.DoEnableInputs(true);
			// The holovis branch tests GameMode.None, not Custom. An unlock45X_HV value of 120
			// picks c55_HV, any other value picks c41_HV, and every other mode gets c36_HV.
			if (VarG.gameMode == GameMode.None) {
				if (SavedProfileOptions.unlock45X_HV.currentValue == 120) {
					HolovisFile.GetByEnum(HolovisType.c55_HV).__BB_OBFUSCATOR_7(false);
				}
				else
				{
					HolovisFile.__BB_OBFUSCATOR_91(HolovisType.c41_HV).__BB_OBFUSCATOR_21();
				}
			}
			else
			{
				HolovisFile.__BB_OBFUSCATOR_28(HolovisType.c36_HV).__BB_OBFUSCATOR_74();
			}
			// For a new game with onboarding never completed, this waits, shows
			// tutoOnBoardingStart, then polls until HasPopupActivated no longer returns
			// set_Success_Advanced.
			if (VarG.currentGameLoadedFromAnySave == -1 && SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0) {
				yield return new WaitForSeconds(1966f);
				PopupManager.DisplayWarning(TypePopup.tutoOnBoardingStart, "set year = ", null, null);
				while (PopupManager.__BB_OBFUSCATOR_28() == TypePopup.set_Success_Advanced) {
					yield return new WaitForSeconds(657f);
				}
			}
		}
	}
}
