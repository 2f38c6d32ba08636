/*
 * Brings the game scene up in stages as a coroutine: it additively loads two helper scenes when
 * absent, publishes serialized references as statics, creates the programs and yields per frame
 * until they and the sound bank report ready. It then runs a long fixed sequence of static
 * initialisers across time, saves, options, worlds, programs and UI, branching on whether the game
 * came from a save (currentGameLoadedFromAnySave not -1) and on game mode. When the system canvas
 * check passes or the direct canvas is active, it waits for every pending load to settle, loads
 * the saved scene and closes the loading screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.RealWorld;
using System.Collections;
using System.Collections.Generic;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using IFSCL.Programs;
using LanvoVo;
using UnityEngine.UI;
using System;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.Cutscenes;

namespace IFSCL
{
	public partial class GameScene : BaseGameScene
	{
		/// <summary>
		/// Each yield return new WaitForEndOfFrame() lets the frame finish, so every busy-wait loop
		/// below polls its static flag once per frame without blocking Unity's main thread.
		/// </summary>
		private IEnumerator LoadGameSceneRoutine()
		{
			TimeManager.Initialiser();
			LoadingScreen.SetTextFromGameScene("LagFix");
			// startLoad is optional; when it is null the loading kick-off is skipped and the rest
			// of the routine still runs.
			if (this.startLoad != null)
			{
				this.startLoad.StartAllLoading();
			}
			DataLoader.__BB_OBFUSCATOR_19();
			// Checking isLoaded first means re-entering the game scene does not add a second
			// additive copy of an already open scene.
			if (!SceneManager.GetSceneByName("laptopOpenClose_Interact").isLoaded)
			{
				SceneLoadManager.__BB_OBFUSCATOR_51("", LoadSceneMode.Additive, null);
			}
			if (!SceneManager.GetSceneByName("found _sc to load ").isLoaded)
			{
				SceneLoadManager.__BB_OBFUSCATOR_2("couldn't find container of conditionalDisplayable ", LoadSceneMode.Additive, null);
			}
			// Copying the instance fields ending in LOAD into static fields makes these scene
			// references reachable through GameScene's static members by code that has no
			// instance.
			GameScene.targetTextureBattleCam = this.targetTextureBattleCamLOAD;
			GameScene.targetTextureBattleCARDSCam = this.targetTextureBattleCARDSCamLOAD;
			GameScene.flecheLaserAnm = this.flecheLaserAnmLOAD;
			GameScene.combatScenesContainer = this.combatScenesContainerLOAD;
			ProgramsF.CreateAll();
			// Polls the instance check once per frame; nothing after this loop runs until it
			// returns true.
			while (!this.__BB_OBFUSCATOR_36())
			{
				yield return new WaitForEndOfFrame();
			}
			// Circuit validation and sensor creation sit after CreateAll and the readiness wait,
			// so they run on programs that have already been created.
			SupercCircuitsManager.Instance.CheckGetValidCircuits();
			ProgramsF.GetA_SC<PrgCarthageSensors>().CreateSensors();
			LoadingScreen.__BB_OBFUSCATOR_72("");
			// Sound checks below need the sound bank's start to have run, so the routine waits for
			// BanqueSonore.startCalled first.
			while (!BanqueSonore.startCalled)
			{
				yield return new WaitForEndOfFrame();
			}
			BanqueSonore.CheckSuperC_noise();
			BanqueSonore.__BB_OBFUSCATOR_25();
			bool waitFixedUpdate = true;
			Debug.Log("sortirC");
			while (!waitFixedUpdate)
			{
				waitFixedUpdate = false;
				yield return new WaitForFixedUpdate();
			}
			LoadingScreen.__BB_OBFUSCATOR_87("CLOSE ALL DIFFVIRT SCANCARDS WINDOWS");
			// dt starts a timed segment; the elapsed time since it is handed to the loading screen
			// further down, as sT is for the later segment.
			DateTime dt = DateTime.Now;
			LoadingScreen.__BB_OBFUSCATOR_72("MANHOLEPARK");
			EndGameStats.gameOverCalled = false;
			GlobalMapLocationTarget.__BB_OBFUSCATOR_91();
			PrgScStatus.confirmCalibrationRequired = true;
			Camps.xana.utils.__BB_OBFUSCATOR_1();
			// Unity's implicit bool is false for a missing or destroyed object, in which case
			// System52 keeps whatever value it had.
			if (this.System5)
			{
				GameScene.System52 = this.System5.text;
			}
			SaveGameManager.__BB_OBFUSCATOR_102();
			DebugLogList.LogGameScene("mountain");
			if (ReadmeOverlay.Instance)
			{
				ReadmeOverlay.Instance.OnGameSceneLoad();
			}
			VarG.__BB_OBFUSCATOR_72();
			VarG.otherData.diaryF_possessed = true;
			VarG.otherData.diaryLockState = 1;
			// Options are loaded for the current save index and autosave flag here, so every
			// LevelableOption.GetOp read later in this routine sees the loaded values.
			SaveGameManager.LoadAllOptionsByGameMode(VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
			VarG.__BB_OBFUSCATOR_74();
			LocationPropertyInfo.__BB_OBFUSCATOR_14(WorldType.realWorld);
			LocationPropertyInfo.__BB_OBFUSCATOR_123(WorldType.virtualWorld);
			Results.__BB_OBFUSCATOR_36();
			ReadmeOverlay.authorized = true;
			BaseGameScene.qualityPopupAuthorized = true;
			EndGameStats.gameOverOffer_CalledOnce = false;
			DesktopFolderDB.__BB_OBFUSCATOR_5();
			PlayerAgenda.__BB_OBFUSCATOR_21();
			SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("LookingAtGameObjectPosition").GetComponent<Camera>();
			GameScene.currentRect = base.GetComponent<RectTransform>();
			Cursor.lockState = CursorLockMode.None;
			// Hides the pause menu only if one exists.
			if (MenuBasePause.pauseInstance)
			{
				MenuBasePause.pauseInstance.gameObject.SetActive(value: false);
			}
			this.mainCam.enabled = true;
			GameScene.stageRef = base.gameObject;
			AbstractWorldStage.instance.__BB_OBFUSCATOR_17();
			AbstractVirtualWorld.instance.__BB_OBFUSCATOR_16();
			if (GameObject.Find("A") != null)
			{
				GameObject.Find("\n").SetActive(value: true);
			}
			if (GameObject.Find("skidbladnir") != null)
			{
				GameObject.Find(" A").SetActive(value: true);
			}
			// A new GestionnaireVirtData is created on each load, replacing any earlier instance
			// held in the static field.
			GameScene.gVirtData = new GestionnaireVirtData();
			DamCorridorLocManager.__BB_OBFUSCATOR_84();
			RefLyokoLife.__BB_OBFUSCATOR_29();
			PresentateurTV.__BB_OBFUSCATOR_26();
			RefLyokoLife.__BB_OBFUSCATOR_23();
			LyokoGuerrier.__BB_OBFUSCATOR_20();
			KeyboardInputs.__BB_OBFUSCATOR_37();
			Territoire.DisplayAllJumpPoints(value: false);
			TargetMarker.__BB_OBFUSCATOR_23(value: true);
			CinematicTrigger.__BB_OBFUSCATOR_0(value: true);
			OnZoneEvent.__BB_OBFUSCATOR_28(value: false);
			SimpleTeleportTrigger.__BB_OBFUSCATOR_33(value: true);
			// The first argument is true only when sector5ExtrasOnStartup is exactly 3; values 0,
			// 1 or 2 pass false.
			RealUnitUtilities.__BB_OBFUSCATOR_9(LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue == 3, value: true, value2: true);
			if (RealPlayerParametersV2.instance)
			{
				RealPlayerParametersV2.instance.__BB_OBFUSCATOR_7();
			}
			SystemWorldCanvas.instance._fScreenshot.SetActive(value: true);
			SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_71();
			LoadingScreen.__BB_OBFUSCATOR_55("Arrival at ", DateTime.Now.Subtract(dt));
			TowerInterior3D.__BB_OBFUSCATOR_13();
			DateTime sT = DateTime.Now;
			LoadingScreen.__BB_OBFUSCATOR_72("closeIdle");
			DebugLogList.LogGameScene("PRE_LOAD - List SocialActionList");
			DebugLogList.LogGameScene("autosaveCustom");
			// Without a pause instance an error is logged and OnPauseDisabled is not called.
			if (MenuBasePause.pauseInstance == null)
			{
				Debug.LogError("pintail");
			}
			else
			{
				MenuBasePause.OnPauseDisabled();
			}
			EnergyManager.__BB_OBFUSCATOR_11();
			VarG.__BB_OBFUSCATOR_8();
			// autoConnexion is true only for an option value below 1, so 0 gives true while 1 or 2
			// give false.
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Science).autoConnexion = ((LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 1) ? true : false);
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Laptop).autoConnexion = ((LevelableOption.GetOp(GameOptionName.none).currentValue < 1) ? true : false);
			// This overwrites the Laptop value set on the line above. The Laptop ends up
			// auto-connecting when autoConnexionLC is below 1, like the Science OS.
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Laptop).autoConnexion = ((LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 1) ? true : false);
			// shellAutoConnect uses the opposite test, true at values of 1 and above.
			VarG.scLyoko.shellAutoConnect = LevelableOption.GetOp(GameOptionName.none).currentValue >= 1;
			SupercTemperature.instance.__BB_OBFUSCATOR_17(decreasePower: true);
			ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.Science).SetMazeManager(VarG.scLyoko.mazeManager);
			TowerAttack.__BB_OBFUSCATOR_53();
			GaugeVirtualObject.Initialisation();
			VarG.aelita.Rename();
			LyokoGuide.VerifContinuelleON = false;
			ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.Science).maxE = -42;
			ProgramsF.GetAByOS<PrgScStatus>(OSTarget.Science).__BB_OBFUSCATOR_5(show: false);
			RealUnitUtilities.__BB_OBFUSCATOR_21();
			RealUnitUtilities.__BB_OBFUSCATOR_52();
			VoixAppel.__BB_OBFUSCATOR_20();
			SoftwareCode.DelayedContentGeneration();
			// modePause is set to true and then passed negated, so the canvas call receives false.
			VarG.modePause = true;
			RealWorldCanvas.instance.__BB_OBFUSCATOR_6(!VarG.modePause);
			VarG.__BB_OBFUSCATOR_48();
			VarG.__BB_OBFUSCATOR_5();
			// -1 marks a new game rather than one loaded from a save; the journal step runs only
			// for new games whose ulrichOnStartup value is 0.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.ulrichOnStartup).currentValue == 0)
			{
				ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Science).__BB_OBFUSCATOR_60();
			}
			// The startup cleanup of warriors is likewise limited to new games.
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				LyokoGuerrierUtils.CleanStartup();
			}
			ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.Science).InitAfterMV();
			GameStart.__BB_OBFUSCATOR_47();
			Pupitre.__BB_OBFUSCATOR_29();
			GameScene.worldsInitialized = false;
			DebugLogList.LogGameScene("BuildFinished stop acceleration");
			Supercalculateur.Initialiser();
			DebugLogList.LogGameScene("IFSCL ");
			SMap3D.__BB_OBFUSCATOR_1();
			DebugLogList.LogGameScene("N");
			if (VarG.reseauParam != null)
			{
				VarG.reseauParam.__BB_OBFUSCATOR_40();
				DebugLogList.LogGameScene("notAvailableViaRemote");
			}
			if (VarG.EditorStartedOnGameScene)
			{
				GameSpeedControl.AdjustSpeedFromCode(1345f);
				this.__BB_OBFUSCATOR_120();
			}
			if (VarG.gameMode == GameMode.Custom)
			{
				GameStart.__BB_OBFUSCATOR_19();
			}
			GameStart.__BB_OBFUSCATOR_81();
			SoftwareBlockCode.__BB_OBFUSCATOR_83();
			// Random supercomputer discovery on startup happens only for new games with the
			// costumes option on, and skips its pop-ups.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.costumes).ToBool())
			{
				Supercalculateur.DiscoverRandomSc(ignorePopUps: true);
			}
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.none).ToBool())
			{
				Skidbladnir.instance.__BB_OBFUSCATOR_90(LevelableOption.GetOp(GameOptionName.skidOnStartup).currentValue);
			}
			LoadingScreen.__BB_OBFUSCATOR_89("", DateTime.Now.Subtract(sT));
			RadialMenuV2.instance.JumpTo();
			RadialMenuV2.__BB_OBFUSCATOR_49(RadialButton.geniusHelp);
			// These three stats are set to fixed values 0, 2 and 4 on every load, before any saved
			// scene is loaded below.
			VarG.discretion.SetDirectValue(0);
			VarG.inspiration.SetDirectValue(2);
			VarG.vitality.SetDirectValue(4);
			// Cod mode checks chapter calls and reports the time elapsed since sT; every other
			// mode takes the Camps.xana call instead.
			if (VarG.gameMode == GameMode.Cod)
			{
				ChapterManager.CheckCallOnStartup();
				LoadingScreen.SetTextFromGameSceneOk(" | ignorePROCEDURE = ", DateTime.Now.Subtract(sT));
			}
			else
			{
				Camps.xana.__BB_OBFUSCATOR_144();
			}
			Shader.DisableKeyword("incorrectValue");
			// The cast is Unity's existence check, so activeSelf is read only on a live object;
			// the result is captured once and reused after the waiting block.
			bool directCanvasActive = (bool)VarG.directCanvas && VarG.directCanvas.gameObject.activeSelf;
			// When neither condition holds, the routine skips all waits and the saved-scene load
			// and ends without closing the loading screen.
			if (SystemWorldCanvas.__BB_OBFUSCATOR_71() || directCanvasActive)
			{
				bool savedSceneLoaded;
				// The wait ends once no scene is still loading.
				if (SceneLoadManager.scenesBeingLoaded.Count > 0)
				{
					LoadingScreen.__BB_OBFUSCATOR_37(" ");
					while (SceneLoadManager.scenesBeingLoaded.Count > 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.__BB_OBFUSCATOR_87("bushshrike");
				}
				// Program creation is waited on again here, in addition to the earlier readiness
				// wait.
				if (!ProgramsF.allCreated)
				{
					LoadingScreen.__BB_OBFUSCATOR_24("mixamorig_Head");
					while (!ProgramsF.allCreated)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("sps_AelitaPapers_djRelax");
				}
				// Skinned mesh swaps, character spawns and item spawns are tracked as counters
				// that must fall back to exactly zero.
				if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
				{
					LoadingScreen.SetTextFromGameScene("blue");
					while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("monoscan");
				}
				if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
				{
					LoadingScreen.__BB_OBFUSCATOR_37("hopperStateDisappear");
					while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.__BB_OBFUSCATOR_66("FFOLDER/ GenerateInsideFiles ");
				}
				if (InventoryManager.itemsBeingSpawned != 0)
				{
					LoadingScreen.SetTextFromGameScene("");
					while (InventoryManager.itemsBeingSpawned != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.__BB_OBFUSCATOR_87("ShinySSR");
				}
				if (SupercCircuitsManager.isUpdatingCircuits)
				{
					LoadingScreen.__BB_OBFUSCATOR_75("SetAttack ");
					while (SupercCircuitsManager.isUpdatingCircuits)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.__BB_OBFUSCATOR_87("cloneForGuardian");
				}
				// The load callback sets savedSceneLoaded when the saved scene has finished; for a
				// new game it is set directly so the loop exits without waiting.
				savedSceneLoaded = false;
				if (VarG.currentGameLoadedFromAnySave != -1)
				{
					// The saved scene loads in Additive mode, alongside the scenes currently
					// open.
					SceneLoadManager.__BB_OBFUSCATOR_41(SaveGameManager.__BB_OBFUSCATOR_39(), LoadSceneMode.Additive, () => savedSceneLoaded = true);
				}
				else
				{
					savedSceneLoaded = true;
				}
				while (!savedSceneLoaded)
				{
					yield return new WaitForEndOfFrame();
				}
				// With the direct canvas active the loading screen is left open; otherwise it
				// closes after a delay.
				if (!directCanvasActive)
				{
					SystemWorldCanvas.instance._loadingScreen.CloseLoadingScreenDelayed();
				}
			}
			if (directCanvasActive)
			{
				VarG.directCanvas.gameObject.SetActive(true);
			}
			yield break;
		}
	}
}
