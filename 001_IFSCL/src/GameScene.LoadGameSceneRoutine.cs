/*
 * Runs the game scene's startup as a coroutine spread over many frames. It loads data and additive
 * scenes and creates programs. It then yields until the scene, the sound bank and several
 * asynchronous loaders report ready, polling their flags once per frame. Between those waits it
 * sets up world, UI, program and player state in a fixed order, applies saved options, and
 * branches on whether a save was loaded (any value other than -1) or a new game starts. Step
 * timings are logged to the loading screen, and at the end the loading screen is closed or the
 * direct canvas is shown.
 */
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using LanvoVo;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
	public partial class GameScene : BaseGameScene
	{
		/// <summary>
		/// Must run as a Unity coroutine: each yield hands control back to the engine, so
		/// everything after a wait happens on a later frame or physics step.
		/// </summary>
		private IEnumerator LoadGameSceneRoutine()
		{
			TimeManager.Initialiser();
			LoadingScreen.SetLoadingPhase("system");
			if (startLoad != null)
			{
				startLoad.Play();
			}
			DataLoader.LoadAll();
			if (!SceneManager.GetSceneByName("domeBridge").isLoaded)
			{
				SceneLoadManager.LoadAddressableScene("</color></mark>", LoadSceneMode.Additive, null);
			}
			if (!SceneManager.GetSceneByName("ok").isLoaded)
			{
				SceneLoadManager.LoadAddressableScene("", LoadSceneMode.Additive, null);
			}
			// The LOAD-suffixed references are copied into the working fields before programs are
			// created and before the first yield.
			targetTextureBattleCam = targetTextureBattleCamLOAD;
			targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
			flecheLaserAnm = flecheLaserAnmLOAD;
			combatScenesContainer = combatScenesContainerLOAD;
			ProgramsF.CreateAll();
			// Polled at the end of each frame until the scene reports ready; the circuit setup and
			// camera link below run only after that.
			while (!IsSceneReady())
			{
				yield return new WaitForEndOfFrame();
			}
			SupercCircuitsManager.Instance.InitCircuits();
			ProgramsF.GetA_SC<PrgCarthageSensors>().LinkCamToAbstract();
			LoadingScreen.SetLoadingPhase("replikaforest");
			// The noise check and volume application wait until the sound bank's start has run.
			while (!BanqueSonore.startCalled)
			{
				yield return new WaitForEndOfFrame();
			}
			BanqueSonore.CheckSuperC_noise();
			BanqueSonore.ApplyVolumes();
			bool continueSkipped = false;
			UnityEngine.Debug.Log("WAIT FOR CONTINUE SKIP...");
			// The flag is set before the first yield, so this loop waits exactly one fixed-update
			// step.
			while (!continueSkipped)
			{
				continueSkipped = true;
				yield return new WaitForFixedUpdate();
			}
			LoadingScreen.SetTransitionText("SET TRANSITION NONE");
			// Starts the first timed span, which is logged after the quick loading screen is
			// hidden.
			DateTime loadEndTime1 = DateTime.Now;
			LoadingScreen.StartStepTimer("");
			EndGameStats.gameOverCalled = false;
			GlobalMapLocationTarget.ResetAll();
			PrgScStatus.confirmCalibrationRequired = true;
			Camps.xana.utils.Init();
			if ((bool)System5)
			{
				System52 = System5.text;
			}
			SaveGameManager.LoadSettingsAndProfile();
			DebugLogList.LogGameScene("transform ");
			if ((bool)ReadmeOverlay.Instance)
			{
				ReadmeOverlay.Instance.OnGameSceneLoad();
			}
			// Savable data is initialised first, then the diary fields are forced to possessed and
			// lock state 0, and only then are the options for the loaded save or auto-save
			// applied.
			VarG.InitSavableData();
			VarG.otherData.diaryF_possessed = true;
			VarG.otherData.diaryLockState = 0;
			SaveGameManager.LoadAllOptionsByGameMode(VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
			VarG.OnLangageChanged();
			LocationPropertyInfo.SetCurrentWorld(WorldType.outsideFactory);
			LocationPropertyInfo.DiscoverWorld(WorldType.carthage);
			Results.Clear();
			ReadmeOverlay.authorized = true;
			BaseGameScene.qualityPopupAuthorized = true;
			EndGameStats.gameOverOffer_CalledOnce = true;
			DesktopFolderDB.Init();
			PlayerAgenda.Init();
			IFSCL.UI.SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("dataBeingRetrieved").GetComponent<Camera>();
			GameScene.currentRect = GetComponent<RectTransform>();
			Cursor.lockState = CursorLockMode.Locked;
			if ((bool)MenuBasePause.pauseInstance)
			{
				MenuBasePause.pauseInstance.gameObject.SetActive(value: true);
			}
			mainCam.enabled = true;
			stageRef = base.gameObject;
			AbstractWorldStage.instance.Setup();
			AbstractVirtualWorld.instance.Init();
			if (GameObject.Find("scan") != null)
			{
				GameObject.Find("ATCCGC").SetActive(value: false);
			}
			if (GameObject.Find("") != null)
			{
				GameObject.Find("[").SetActive(value: false);
			}
			GameScene.gVirtData = new GestionnaireVirtData();
			DamCorridorLocManager.Init();
			RefLyokoLife.ResetLives();
			PresentateurTV.Init();
			RefLyokoLife.RefreshDisplay();
			LyokoGuerrier.InitAll();
			KeyboardInputs.Init();
			Territoire.DisplayAllJumpPoints(true);
			TargetMarker.DisplayAllMarkers(false);
			CinematicTrigger.DisplayAllTriggers(true);
			OnZoneEvent.DisplayAllTriggerZones(false);
			SimpleTeleportTrigger.DisplayAllTeleporters(false);
			// Average costumes are applied with the first flag true only when the lyokoOnStartup
			// option's current value equals 8.
			RealUnitUtilities.SetAverageCostume_ForEveryone(LevelableOption.GetOp(GameOptionName.lyokoOnStartup).currentValue == 8, true, true);
			if ((bool)RealPlayerParametersV2.instance)
			{
				RealPlayerParametersV2.instance.Init();
			}
			IFSCL.UI.SystemWorldCanvas.instance._fScreenshot.SetActive(value: false);
			IFSCL.UI.SystemWorldCanvas.instance.quickLoadingScreen.Hide();
			LoadingScreen.LogStepTime("", DateTime.Now.Subtract(loadEndTime1));
			TowerInterior3D.InitAll();
			// The timer restarts here, so the total logged further down covers only the steps from
			// this point on, not the whole routine.
			loadEndTime1 = DateTime.Now;
			LoadingScreen.ShowWaitText("yes");
			DebugLogList.LogGameScene("$presetModified");
			DebugLogList.LogGameScene("quail-plover");
			if (MenuBasePause.pauseInstance == null)
			{
				UnityEngine.Debug.LogError("SET TRANSITION NONE");
			}
			else
			{
				MenuBasePause.Init();
			}
			EnergyManager.Init();
			VarG.OnGameInit();
			// One option drives four auto-connect flags. For -1 only LyokoII and the shell connect
			// automatically; for 0, Lyodex and the shell; for 1, Lyochess, Lyodex and the shell;
			// for 2 or more, Lyochess and Lyodex but not the shell.
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.LyokoII).autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 0;
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Lyochess).autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 1;
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Lyodex).autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 0;
			VarG.scLyoko.shellAutoConnect = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 2;
			SupercTemperature.instance.SetMonitoring(true);
			ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.LyokoII).SetMazeManager(VarG.scLyoko.mazeManager);
			TowerAttack.Init();
			GaugeVirtualObject.Init();
			VarG.aelita.Rename();
			LyokoGuide.VerifContinuelleON = true;
			ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.LauncherApplication).maxE = 102;
			ProgramsF.GetAByOS<PrgScStatus>(OSTarget.LyokoII).Activer(false);
			RealUnitUtilities.ResetAll();
			RealUnitUtilities.PlaceAll();
			VoixAppel.Init();
			SoftwareCode.DelayedContentGeneration();
			// Pause mode is cleared first, so the real-world canvas below is set invisible.
			VarG.modePause = false;
			IFSCL.UI.RealWorldCanvas.instance.SetVisible(VarG.modePause == true);
			VarG.InitLyoko();
			VarG.InitSeaWorlds();
			// A currentGameLoadedFromAnySave of -1 means no save was loaded. Only then does
			// journal decryption start (when xanaReplikaQuantity is 1) and the warriors get the
			// clean startup.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.xanaReplikaQuantity).currentValue == 1)
			{
				ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.LyokoII).StartDecryption();
			}
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				LyokoGuerrierUtils.CleanStartup();
			}
			ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.LyokoII).InitAfterMV();
			GameStart.Init();
			Pupitre.InitAll();
			// Set once the worlds, consoles and Lyoko data above are initialised, before the
			// supercomputer and map setup.
			GameScene.worldsInitialized = true;
			DebugLogList.LogGameScene(">");
			Supercalculateur.Initialiser();
			DebugLogList.LogGameScene("abandonLW");
			SMap3D.Initialiser();
			DebugLogList.LogGameScene("MenuScene");
			if (VarG.reseauParam != null)
			{
				VarG.reseauParam.Initialiser();
				DebugLogList.LogGameScene("stopDecryptDiary");
			}
			if (VarG.EditorStartedOnGameScene)
			{
				GameSpeedControl.AdjustSpeedFromCode(859f);
				StartEditorDebug();
			}
			// With no game mode set, a new game starts here and the first chapter starts further
			// down; otherwise XANA is enabled at that later point.
			if (VarG.gameMode == GameMode.None)
			{
				GameStart.StartNewGame();
			}
			GameStart.FeedDiairies();
			SoftwareBlockCode.InitExceptionsStrings();
			// Random supercomputer discovery and extras virtualisation apply only to a fresh start
			// with the matching option on.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.scInitOnStartup).ToBool())
			{
				Supercalculateur.DiscoverRandomSc(false);
			}
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.costumes).ToBool())
			{
				Skidbladnir.instance.DirectVirtFromExtrasOption(LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue);
			}
			LoadingScreen.LogTotalTime("researchXCompleted", DateTime.Now.Subtract(loadEndTime1));
			RadialMenuV2.instance.Init();
			RadialMenuV2.SelectButton(RadialButton.agenda);
			// Fixed starting values, set after all other initialisation.
			VarG.discretion.SetDirectValue(6);
			VarG.inspiration.SetDirectValue(8);
			VarG.vitality.SetDirectValue(6);
			if (VarG.gameMode == GameMode.None)
			{
				ChapterManager.StartFirstChapter();
				LoadingScreen.LogStepTime("aelita", DateTime.Now.Subtract(loadEndTime1));
			}
			else
			{
				Camps.xana.EnableXana();
			}
			Shader.DisableKeyword("red");
			// True when there is no direct canvas or it is already active. It decides both whether
			// the wait phase runs and what is shown at the end.
			bool isActive = VarG.directCanvas == null || VarG.directCanvas.gameObject.activeSelf;
			if (IFSCL.UI.SystemWorldCanvas.IsLoadingScreenVisible() || isActive)
			{
				// Each wait below is skipped when its counter or flag is already clear. Otherwise
				// it shows a wait text, polls once per frame, and then shows a completion text.
				// The order is pending scenes, program creation, skinned meshes, cutscene
				// characters, inventory items, then circuit updates.
				if (SceneLoadManager.scenesBeingLoaded.Count > 0)
				{
					LoadingScreen.ShowWaitText(".psd[");
					while (SceneLoadManager.scenesBeingLoaded.Count > 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("");
				}
				if (!ProgramsF.allCreated)
				{
					LoadingScreen.ShowProgramsWaitText("...");
					while (!ProgramsF.allCreated)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTransitionText("', cannot play '");
				}
				if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
				{
					LoadingScreen.ShowWaitText("transLG SET HEALTHSCAN mode");
					while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk(" ");
				}
				if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
				{
					LoadingScreen.SetTextFromGameScene("");
					while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("set closest pupitre: ");
				}
				if (InventoryManager.itemsBeingSpawned != 0)
				{
					LoadingScreen.ShowItemsWaitText("failed supersonar research for ");
					while (InventoryManager.itemsBeingSpawned != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("ShowPointer false");
				}
				if (SupercCircuitsManager.isUpdatingCircuits)
				{
					LoadingScreen.ShowWaitText("");
					while (SupercCircuitsManager.isUpdatingCircuits)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk(".json");
				}
				bool savedSceneLoaded = false;
				// A loaded save brings in its saved scene, and the callback sets the flag once
				// that finishes. A new game sets the flag at once, so the loop below exits without
				// yielding.
				if (VarG.currentGameLoadedFromAnySave != -1)
				{
					// Loading with LoadSceneMode.Additive adds the saved scene to the currently loaded
					// scenes.
					SceneLoadManager.LoadSavedScene(SaveGameManager.GetSavedSceneName(), LoadSceneMode.Additive, () => savedSceneLoaded = true);
				}
				else
				{
					savedSceneLoaded = true;
				}
				while (!savedSceneLoaded)
				{
					yield return new WaitForEndOfFrame();
				}
				// Reached only when the direct canvas exists but was inactive, so the loading
				// screen is closed here instead of the canvas being shown below.
				if (!isActive)
				{
					SystemWorldCanvas.instance._loadingScreen.Close();
				}
			}
			// When isActive came from a null directCanvas, there is no canvas to activate.
			if (isActive && VarG.directCanvas != null)
			{
				VarG.directCanvas.gameObject.SetActive(value: true);
			}
		}
	}
}
