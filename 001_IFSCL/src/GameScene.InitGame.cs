using FullSerializer;
using Pathfinding;
using System;
using System.Collections;
using System.Collections.Generic;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using Cinemachine;
using DG.Tweening;
using TMPro;
using Color = UnityEngine.Color;
using Object = UnityEngine.Object;

namespace IFSCL
{
	public partial class GameScene : BaseGameScene
	{
		// Joined from GameScene.TransitionHandlers.cs (out of the build, another version of the transition handlers):
		// the one member of it that this start calls.
		public static void PostSaveLoad_AfterInit()
		{
			SMap3D.Initialiser();
			if (VarG.reseauParam != null)
				VarG.reseauParam.Initialiser();
		}

		/// <summary>
		/// Scene start coroutine. Steps run in a fixed order across several frames, and later steps
		/// depend on state that earlier ones set.
		/// </summary>
		IEnumerator InitGame()
		{	
			// Clears any pause left over from the menu or a previous session before gameplay
			// objects start reading it.
			VarG.modePause = false; // force...
			
			RealWorldCanvas.instance.SetVisible(true);
			
			MenuColorBlock.StopBlocksAnims();
			if (VarG.gameMode == GameMode.Custom) // disable story stuff.
			{
				StoryConstantList.GetREF(StoryConstantType.menuWaitTimeLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.menuCreateMissionLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.prgFirewallLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.prgPhoneLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.jeremyTowerActivLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.prgClonesLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.prgTransmLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.prgVBuildLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.prgRttpLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.dnaActionsLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.destroySectorLocked).Set(false);
				StoryConstantList.GetREF(StoryConstantType.diffVirtLocked).Set(false);

				StoryConstantList.GetREF(StoryConstantType.playerDiscretionLocked).Set(true);
				StoryConstantList.GetREF(StoryConstantType.playerInspirationLocked).Set(true);
				StoryConstantList.GetREF(StoryConstantType.playerVitalityLocked).Set(true);
			}

			// The scene is expected to arrive with time frozen. ResetSpeed below sets the real
			// game speed, so a non-zero value here only gets logged.
			if(UnityEngine.Time.timeScale != 0) Debug.LogError("timeScale should be at 0 (currently=" + UnityEngine.Time.timeScale + ")");
			GameSpeedControl.ResetSpeed();

			
			// Waits one frame so other Start methods in the scene run before sound init ends and
			// initEnd is raised.
			yield return new WaitForEndOfFrame();
			
			BanqueSonore.OnGameInitEnd();
			yield return new WaitForEndOfFrame();
			initEnd = true;
			
			SkidModelManager.UpdateAllModels();
			RealWorldCanvas.instance.DisplayBgTxt(true);
			CursorManager.Check();
			
			BarreTransfert.Initialisation(); // those work before even generating programsF.

			if(!ProgramsF.allCreated) { Debug.LogError("all ProgramsF should have already been generated"); }
			
			// A new game's end not yet called, the readme's topics, the virtualisation's data, as the other starts set them before the camps.
			EndGameStats.gameOverCalled = false;
			if (ReadmeOverlay.Instance) ReadmeOverlay.Instance.OnGameSceneLoad();
			gVirtData = new GestionnaireVirtData();
			// Must run after every ProgramsF exists. The check just above only logs if they don't
			// and does not stop the coroutine.
			Camps.xana.Initialisation(); // careful of initialization order, gen program CF before this.
			// The camps' energy and the consoles' programs, as the earlier starts of the scene set them up before a save is read.
			Territoire.DisplayAllJumpPoints(false); // the sectors' jump points hidden, as the other starts do before the camps' energy
			EnergyManager.Initialisation();
			Pupitre.GameStartup_InstallAllPrograms();
			// The scene's virtual world, before a save is read, as TestScene_MiniCard sets it up: the supercomputers,
			// VarG's links to the scene's worlds (which the sectors' set-up reads), then the sectors (their towers with
			// them) and the sea vehicles, each with the values its object holds. Carthage's maze manager reads the
			// countdown program's window, so the programs' windows are waited for, as LoadingScreen waits for them.
			while (!ProgramsF.allPrgLoaded) yield return null;
			// The lab's three scanners (powering one up updates the transition window), which a full restart clears with the
			// windows (Scanner.RAZ_AllByRestart), then VarG's links to the scene's objects, as every other start makes them.
			for (int i = 0; i < 3; i++) new Scanner(i);
			VarG.OnGameInit();
			GaugeVirtualObject.Initialisation(); // the energy gauges' timer, as GameScene.StartupIteratorNumberedStates.cs starts it after OnGameInit
			LyokoGuide.VerifContinuelleON = true; // the units' fast timers and the collision check running, as GameScene.StartupIteratorNumberedStates.cs turns them on after the gauges' timer
			SoftwareCode.DelayedContentGeneration(); // the software codes' contents (their seeds), as the other starts make them after OnGameInit
			Supercalculateur.Initialiser();
			VarG.InitLyoko();
			VarG.InitSeaWorlds();
			if (VarG.currentGameLoadedFromAnySave == -1) LyokoGuerrierUtils.CleanStartup(); // a new game's characters sent to their start, as the other starts do after the sea worlds
			GameStart.FeedStudyAndResearch(); // Jérémie's completed studies and first research subject, as the other starts give them after the characters' start
			foreach (Territoire t in Object.FindObjectsOfType<Territoire>()) t.Initialisation(t.nom, t.bipolarCoordinates, t.superc, t.tType, true, true);
			foreach (SeaVehicle v in Object.FindObjectsOfType<SeaVehicle>()) v.Initialisation(v.nom, v.bipolarCoordinates);
			SMap3D.Initialiser(); // then the virtual map and the network sector's map of the worlds, as the other starts do after the supercomputers (GameScene.LoadGameSceneRoutine.cs), before a save is read
			if (VarG.reseauParam != null) VarG.reseauParam.Initialiser();
			if (VarG.gameMode == GameMode.Custom) GameStart.FeedInventory_Custom(); // then Jérémie's items in a Custom game, the first video diaries unlocked and, for a new game with "Replika discovered", a replika found, as the other starts make them after the network's set-up
			GameStart.FeedDiairies();
			SoftwareBlockCode.InitExceptionsStrings(); // the code rules' texts that the programming book's pages show, as GameScene.StartupIteratorNumberedStates.cs sets them after the diaries
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.replikaDiscovered).ToBool()) Supercalculateur.DiscoverRandomSc(false);
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool()) VarG.scLyoko.RecreateFromRAZ(); // a new game with "Lyoko on startup" starts with Lyoko built, as the other start builds it after the worlds' set-up
			if (VarG.gameMode == GameMode.Story) ChapterManager.UpdateGMap(); // the chapter's scene (ChNN, its steps), as the other starts call it (CheckCallOnStartup); Camps.xana.Initialisation above enables XANA
			while (SceneLoadManager.scenesBeingLoaded.Count > 0) yield return new WaitForEndOfFrame(); // then the scenes asked for are waited for, as the other starts wait
			AbstractVirtualWorld.instance.Init(); // the abstract world's objective line and target effects (which the virtual map's follow clears), as the other starts set it up
			if (RealPlayerParametersV2.instance) RealPlayerParametersV2.instance.InitialiserLifeForm(); // the player's dot in the elevator window, as the other starts make it after the abstract world's set-up, once the real world is set up
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool()) Skidbladnir.instance.DirectVirtFromExtrasOption(LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue); // then the skid made at once for the sector 5 extras, as the other start makes it once the abstract world is set up
			RadialMenuV2.instance.Init(); // the radial menu's buttons, each given its action and icon, then the latest item's button, as the other start sets them up after the game's parameters
			RadialMenuV2.EnableButton(RadialButton.observeLatestItem);

			RealMapItem.Initialisation(RealMapItemType.meteor);
			RealMapItem.Initialisation(RealMapItemType.pylon);
			RealMapItem.Initialisation(RealMapItemType.militarySat);
			RealMapItem.Initialisation(RealMapItemType.train);
			RealMapItem.Initialisation(RealMapItemType.autobus);

			DebugLogList.LogSave("AelitaStartupValue = " + LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue);

			if(VarG.currentGameLoadedFromAnySave != -1)
			{
				try
				{
					// Loads the save slot, passing whether it is a story save and whether it is an
					// autosave.
					SaveGameManager.LoadCommonGameData(VarG.gameMode == GameMode.Story, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
					PostSaveLoad_AfterInit();
				}
				catch (System.IO.EndOfStreamException e) // no idea why this happens only on WebGL, but anyway poping up is the best thing.
				{
					// A truncated save stream ends the session through the popup callback. yield
					// break skips the rest of startup, so inputs are never enabled.
					PopupManager.DisplaySimple("saveCannotBeLoaded", delegate { Results.CallGameEnded("", false);  }); // destroy gameplay.
					Debug.Log(e);
					yield break;
				}

			}
			else
			{
				if(VarG.gameMode != GameMode.Story) FKeysData.LoadFrom_Save_Or_Profile(SavedProfileOptions.customGame_DefaultFKeys); // story mode loads it when loading the save.
				try
				{
					// Must come before AutoSetEverybodyPos, or tank positions can come out wrong.
					// Each step catches its own error, so a failure in one still lets the other
					// run.
					RealUnit.SetupAllFromPreferenceValue(); // if you put this after SetEverybodyPows, positions of tanks might be weird. 
				} catch (SystemException e) { MSG.AffCriticalInfo("SetupAllFromPreferenceValue error" + e); }
				try
				{
					LyokoGuerrierUtils.AutoSetEverybodyPos(true);
				} catch (SystemException e) { MSG.AffCriticalInfo("AutoSetEverybodyPos error" + e); }
			}
			PupitreSc.instance.interfaceHaute.MajNames();

			// Tags aerial paths at startup as well, because lighting options may already be active
			// when the game begins.
			AstarAerianPaths.TagAerianPathsSuite(); // yes should be called at startup if the lighting options are on startup.

			if (VarG.gameMode == GameMode.Story) InitStoryLoadedInfo();
			else InitNotStoryInfo();
			
		
			// Only new games get challenge options and an options save. A loaded game already
			// carries its own.
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				// allow for initialization on OptionType.Challenge.
				ChallengeOption.LoadIntoNewGame();
			}
		
			// save options (after loading programs, cuz I debug enough time for moving my Start code there y)
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				SaveGameManager.SaveGameOptions();
			}
			
			
			OptimizationManager.instance.CheckQualityParameters();
			TimeManager.SetGamingTime_NOW();

			yield return new WaitForSeconds(0.5f);
			// sometime pc is starting and we don't know why. prevent radialMenu to be initalized explicitly
			while (CutsceneManager.IsPlayingCutscene()
			       || PupitrePc.instance.GetStatus() == BootStatus.booting
			       || PupitreSc.instance.GetStatus() == BootStatus.booting
			       || PupitreLp.instance.GetStatus() == BootStatus.booting)
				yield return new WaitForSeconds(0.1f);

			RadialMenuV2.DoEnableInputs(true);

			
			if (VarG.gameMode == GameMode.Custom)
			{
				// Only in Custom mode, and only with this exact profile value, is this holovis
				// file unlocked. Every other case locks it.
				if (SavedProfileOptions.unlock45X_HV.currentValue == 69340) HolovisFile.GetByEnum(HolovisType.dalrenor).Unlock(false);
				else HolovisFile.GetByEnum(HolovisType.dalrenor).Lock();
			}
			else
			{
				HolovisFile.GetByEnum(HolovisType.dalrenor).Lock();
			}
			

			// Shows onboarding only for a new game when the profile flag is zero. The coroutine
			// waits until the popup is closed.
			if (VarG.currentGameLoadedFromAnySave == -1 && !(SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue != 0))
			{
				yield return new WaitForSeconds(0.5f);
                PopupManager.DisplayWarning(TypePopup.onBoarding); // this works because we know there's a scroll at index 1. as far as I understand, no order is there for that stuff, so it might change in the future.
				while (PopupManager.HasPopupActivated() == TypePopup.onBoarding) { yield return new WaitForSeconds(0.5f); }

			}
			
			
			
		}
	}
}
