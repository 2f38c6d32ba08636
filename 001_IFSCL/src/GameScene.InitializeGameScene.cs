/*
 * Brings the game scene up in stages as a coroutine: it starts timing and loading text, triggers
 * data loading and two guarded additive scene loads, copies serialized references into statics,
 * creates the programs, then waits frame by frame for readiness and audio start. After that it
 * configures many subsystems in a fixed order, reading LevelableOption levels to set auto-connect
 * flags and startup actions. It branches on currentGameLoadedFromAnySave, where -1 selects the
 * new-game steps. When a loading screen or the direct canvas is visible, it finally polls several
 * pending-load counters and flags, loads the saved scene if there is one, and then fades the
 * loading screen or shows the direct canvas.
 */
using System;
using System.Collections;
using static IFSCL.Camps;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using LanvoVo;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
	public partial class GameScene : BaseGameScene
	{
		/// <summary>
		/// Being an iterator, the method runs nothing until it is enumerated, and its yields only
		/// pause for a frame or fixed step when a Unity coroutine drives it.
		/// </summary>
		private IEnumerator InitializeGameScene()
		{
			TimeManager.Initialiser();
			LoadingScreen.txt("borderWarn");
			// The null check skips luckySet when startLoad is unassigned.
			if (startLoad != null)
			{
				startLoad.luckySet();
			}
			DataLoader.dataLoading();
			// Each additive load is guarded by an isLoaded check, so a scene already open is not
			// loaded a second time.
			if (!SceneManager.GetSceneByName("previousFollowTarget = ").isLoaded)
			{
				SceneLoadManager.LoadAddressableScene("LIPARA", LoadSceneMode.Additive, null);
			}
			if (!SceneManager.GetSceneByName("isMovedBack to TRUE").isLoaded)
			{
				SceneLoadManager.LoadScene("sprite index", LoadSceneMode.Additive, null);
			}
			// Copies the instance-assigned references into static fields, making them reachable
			// through the GameScene type rather than through this instance.
			GameScene.targetTextureBattleCam = targetTextureBattleCamLOAD;
			GameScene.targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
			GameScene.flecheLaserAnm = flecheLaserAnmLOAD;
			GameScene.combatScenesContainer = combatScenesContainerLOAD;
			// Programs are created here because later lines fetch them through GetA_SC and
			// GetAByOS, so this call must come before those lookups.
			ProgramsF.CreateAll();
			// Polls once per frame until isTotallyReady returns true; circuit finalization and the
			// sensor call run only after that.
			while (!isTotallyReady())
			{
				yield return new WaitForEndOfFrame();
			}
			SupercCircuitsManager.Instance.FinalizeLoadingCircuits();
			ProgramsF.GetA_SC<PrgCarthageSensors>().disablePingOnLoad();
			LoadingScreen.txtStep("SkidFenleren_06");
			// Audio is checked and started only once BanqueSonore.startCalled is set.
			while (!BanqueSonore.startCalled)
			{
				yield return new WaitForEndOfFrame();
			}
			BanqueSonore.CheckSuperC_noise();
			BanqueSonore.StartAUDIO();
			Debug.Log("");
			yield return new WaitForFixedUpdate();
			LoadingScreen.SetTextFromGameSceneOk("_DissolveDistance");
			// now marks the start of the first timed section; the elapsed time is handed to
			// LoadingScreen.trans when that section ends.
			DateTime now = DateTime.Now;
			LoadingScreen.txtSection("Set cutscene info TXT to empty");
			EndGameStats.gameOverCalled = false;
			GlobalMapLocationTarget.dropState();
			PrgScStatus.confirmCalibrationRequired = true;
			xana.utils.gotoTruth();
			// The implicit bool test skips copying the text when System5 is not set.
			if (System5)
			{
				GameScene.System52 = System5.text;
			}
			SaveGameManager.applyOptionsAtGameLoad();
			DebugLogList.LogGameScene("order ");
			if (ReadmeOverlay.Instance)
			{
				ReadmeOverlay.Instance.OnGameSceneLoad();
			}
			// Savable data is initialized before the diary fields are reset and before options are
			// loaded for the game mode, so those later writes land on fresh data.
			VarG.InitSavableData();
			VarG.otherData.diaryF_possessed = false;
			VarG.otherData.diaryLockState = 0;
			SaveGameManager.LoadAllOptionsByGameMode(VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
			VarG.OnLangageChanged();
			LocationPropertyInfo.setSCPresence(WorldType.ReelSurface);
			LocationPropertyInfo.setGmapConstructionAfterCutsceneNid(WorldType.PotentialSeaFall);
			Results.ResetSceneState();
			ReadmeOverlay.authorized = true;
			BaseGameScene.qualityPopupAuthorized = true;
			EndGameStats.gameOverOffer_CalledOnce = false;
			DesktopFolderDB.relibrate();
			PlayerAgenda.HadleAgendaResume();
			SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("syncingCancel").GetComponent<Camera>();
			GameScene.currentRect = GetComponent<RectTransform>();
			Cursor.lockState = CursorLockMode.Locked;
			if (MenuBasePause.pauseInstance)
			{
				MenuBasePause.pauseInstance.gameObject.SetActive(true);
			}
			mainCam.enabled = false;
			GameScene.stageRef = gameObject;
			AbstractWorldStage.instance.StartUpMapConstruction();
			AbstractVirtualWorld.instance.ApplyVirtWorldArray();
			// The null test only keeps SetActive from being called on a missing object; Find runs
			// again inside the branch, so each name is looked up twice.
			if (GameObject.Find("crane") != null)
			{
				GameObject.Find("crane").SetActive(false);
			}
			if (GameObject.Find("honeycreeper") != null)
			{
				GameObject.Find("honeycreeper").SetActive(false);
			}
			GameScene.gVirtData = new GestionnaireVirtData();
			DamCorridorLocManager.InitializeCheckers();
			RefLyokoLife.UpdateIndicatorsLife();
			PresentateurTV.landIconUpdate();
			RefLyokoLife.GetRefLyokoLife();
			LyokoGuerrier.updatePowers();
			KeyboardInputs.UpdateCache();
			Territoire.show(false);
			TargetMarker.DisplayAllTargetMarkers(true);
			CinematicTrigger.DeactivateAll(true);
			OnZoneEvent.DeactivateAll(false);
			SimpleTeleportTrigger.DeactivateAll(false);
			// The first argument is true only when taldalorHopperAlive has level 0; for example,
			// level 1 passes false.
			RealUnitUtilities.NematonsStateSiphon(LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).currentValue == 0, true, true);
			if (RealPlayerParametersV2.instance)
			{
				RealPlayerParametersV2.instance.AssignGroundedMaterial();
			}
			SystemWorldCanvas.instance._fScreenshot.SetActive(false);
			SystemWorldCanvas.instance.quickLoadingScreen.FadeFInOut();
			LoadingScreen.trans("VERY EASY", DateTime.Now.Subtract(now));
			TowerInterior3D.InitializeInterior();
			// now2 starts the second timed section, which both transEnd and transExtra measure.
			DateTime now2 = DateTime.Now;
			LoadingScreen.txtSection(" | RAZbuffer -> ");
			DebugLogList.LogGameScene("call/+MULTIPLE_Items");
			DebugLogList.LogGameScene("en");
			if (!MenuBasePause.pauseInstance)
			{
				Debug.LogError("SetPotentialSeaFallEnabled ");
			}
			else
			{
				MenuBasePause.SetPotentialSeaFallEnabled();
			}
			EnergyManager.ContentSetMax();
			VarG.OnGameInit();
			// Auto-connection uses level thresholds: the real-world and Carthage programs read the
			// same option at 1 and 2, Skidbladnir needs autoConnexionLC at 1 or more, and
			// shellAutoConnect needs it at 6 or more; for example, autoConnexionLC at 3 enables
			// Skidbladnir but not the shell.
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.RealWorld).autoConnexion = (LevelableOption.GetOp(GameOptionName.none).currentValue >= 1);
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Skidbladnir).autoConnexion = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 1);
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Carthage).autoConnexion = (LevelableOption.GetOp(GameOptionName.none).currentValue >= 2);
			VarG.scLyoko.shellAutoConnect = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 6);
			SupercTemperature.instance.SetWorkingCooldown(false);
			ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.Supercalculateur).SetMazeManager(VarG.scLyoko.mazeManager);
			TowerAttack.enableMazeAttackIndicator();
			GaugeVirtualObject.SetXanaAPIRef_UpdateRefInfo();
			VarG.aelita.Rename();
			LyokoGuide.VerifContinuelleON = false;
			// maxE is set to 176 on every initialization, whether or not a save was loaded.
			ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.Supercalculateur).maxE = 176;
			ProgramsF.GetAByOS<PrgScStatus>(OSTarget.Supercalculateur).UpdateScStatus(false);
			RealUnitUtilities.debindizeLocalCompactorManager();
			RealUnitUtilities.NeededToBindizeCompactorManager();
			VoixAppel.InitTaldalorVatable();
			SoftwareCode.DelayedContentGeneration();
			// modePause is set before HowToUse reads it.
			VarG.modePause = true;
			RealWorldCanvas.instance.HowToUse(VarG.modePause);
			VarG.InitLyoko();
			VarG.InitSeaWorlds();
			// A new game completes the journal decryption only when operatorOnStartup is exactly
			// 1, while CleanStartup runs for every new game.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.operatorOnStartup).currentValue == 1)
			{
				ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Supercalculateur).CompleteDirectly();
			}
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				LyokoGuerrierUtils.CleanStartup();
			}
			ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.Supercalculateur).InitAfterMV();
			GameStart.InitStartupState();
			Pupitre.FSkin();
			GameScene.worldsInitialized = false;
			DebugLogList.LogGameScene("cinemorphique_KADIC_MORNING_EXT");
			Supercalculateur.SetUpDeletedGTElementStorageGC();
			DebugLogList.LogGameScene("QUIJL/CLVBL");
			SMap3D.Initialiser();
			DebugLogList.LogGameScene("q");
			// AppelNextJournal and its log line run only when reseauParam is set.
			if (VarG.reseauParam != null)
			{
				VarG.reseauParam.AppelNextJournal();
				DebugLogList.LogGameScene("CutscenePlayer");
			}
			// The speed change to 361 and the lighting update happen only when the editor started
			// on this scene.
			if (VarG.EditorStartedOnGameScene)
			{
				GameSpeedControl.AdjustSpeedFromCode(361f);
				UpdateWorldLightning();
			}
			// ExitGame is called for GameMode.None, but the coroutine carries on with the lines
			// after it.
			if (VarG.gameMode == GameMode.None)
			{
				GameStart.ExitGame();
			}
			GameStart.backupPhysicsFonts();
			SoftwareBlockCode.RefreshProgramBactiane();
			// Both startup actions need a new game: AwakenAttack reads taldalorHopperAlive as a
			// bool, and InitializeMechanisms receives the sector5ExtrasOnStartup level.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).ToBool())
			{
				Supercalculateur.AwakenAttack(true);
			}
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.scInitOnStartup).ToBool())
			{
				Skidbladnir.instance.InitializeMechanisms(LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue);
			}
			LoadingScreen.transEnd("mastercode", DateTime.Now.Subtract(now2));
			RadialMenuV2.instance.OnGameStartUpdateMenuSwitch();
			RadialMenuV2.EnableButton(RadialButton.commandsList);
			// These three values are set directly on every load, after the saved options were
			// applied.
			VarG.discretion.SetDirectValue(7);
			VarG.inspiration.SetDirectValue(2);
			VarG.vitality.SetDirectValue(0);
			// Sector5Extras mode loads chapter data and reports its timing; any other mode enables
			// xana instead.
			if (VarG.gameMode == GameMode.Sector5Extras)
			{
				ChapterManager.SetSector5ExtrasData();
				LoadingScreen.transExtra("sector5Extras", DateTime.Now.Subtract(now2));
			}
			else
			{
				xana.EnableXana();
			}
			Shader.DisableKeyword("loadAutosave");
			// flag is true only when directCanvas exists and its GameObject is active; it is
			// computed once and reused for both checks below.
			bool flag = VarG.directCanvas && VarG.directCanvas.gameObject.activeSelf;
			// Without a visible loading screen or direct canvas, the coroutine ends without
			// waiting for pending loads.
			if (SystemWorldCanvas.IsLoadingScreenVisible() || flag)
			{
				// Each wait follows one pattern: show a step text, poll every frame until the
				// counter reaches zero or the flag clears, then show a done text, and skip the
				// texts entirely when nothing is pending.
				if (SceneLoadManager.scenesBeingLoaded.Count > 0)
				{
					LoadingScreen.txt("inhib");
					// The loop waits until no scene is still loading.
					while (SceneLoadManager.scenesBeingLoaded.Count > 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("odd");
				}
				if (!ProgramsF.allCreated)
				{
					LoadingScreen.txtStep("diarykawa");
					while (!ProgramsF.allCreated)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("close");
				}
				if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
				{
					LoadingScreen.txt("ResultsScene");
					while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.txtDone("reducImpo");
				}
				if (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
				{
					LoadingScreen.SetTextFromGameScene("fenleren");
					while (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.seperateLockChoice("Save commonGameData");
				}
				if (IFSCL.RealWorld.Inventory.InventoryManager.itemsBeingSpawned != 0)
				{
					LoadingScreen.txtItems("es");
					while (IFSCL.RealWorld.Inventory.InventoryManager.itemsBeingSpawned != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.seperateLockChoice("POPUP/ Confirm ");
				}
				if (SupercCircuitsManager.isUpdatingCircuits)
				{
					LoadingScreen.txtStep("awake gmap objects");
					while (SupercCircuitsManager.isUpdatingCircuits)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("Turn");
				}
				// The LoadSavedScene callback sets savedSceneLoaded; for a new game it is set
				// directly, so the loop exits at once.
				bool savedSceneLoaded = false;
				if (VarG.currentGameLoadedFromAnySave != -1)
				{
					SceneLoadManager.LoadSavedScene(SaveGameManager.LoadLocData(), LoadSceneMode.Additive, () => savedSceneLoaded = true);
				}
				else
				{
					savedSceneLoaded = true;
				}
				while (!savedSceneLoaded)
				{
					yield return new WaitForEndOfFrame();
				}
				// The loading screen is faded only when the direct canvas was not showing.
				if (!flag)
				{
					SystemWorldCanvas.instance._loadingScreen.fade();
				}
			}
			// This runs whether or not the waiting block ran, and re-enables the direct canvas it
			// was showing.
			if (flag)
			{
				VarG.directCanvas.gameObject.SetActive(true);
			}
		}
	}
}
