/*
 * Runs the game scene's start-up as a coroutine that spreads its work over several frames. It
 * first starts the additive scene loads, program creation and data checks, then waits until
 * pending scene loads have finished and the sound bank has started. Next it resets and
 * reinitialises save data and the world, character, program and UI subsystems in a fixed order,
 * applying game options and branching on the game mode and on whether a save was loaded (a value
 * of -1 means none was). Finally, if a loading screen or the direct canvas is showing, it waits
 * for several spawn counters to reach zero and for any saved location scene to load before closing
 * the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld.Inventory;
using Translations;
using IFSCL.Save;
using UnityEngine.SceneManagement;
using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Cutscenes;
using IFSCL.Skid;
using LanvoVo;

namespace IFSCL
{
    public partial class GameScene : BaseGameScene
    {
        /// <summary>
        /// Only yields Unity wait objects, so whatever drives it as a coroutine resumes it after an
        /// end of frame, a fixed step or a real-time delay, and the statements between yields run
        /// in the order written.
        /// </summary>
        protected override IEnumerator<object> _Start()
        {
            TimeManager.Initialiser();
            LoadingScreen.SetTextFromGameScene("CheckDataSource : has monitor with no item -> display red");

            // startLoad may be unassigned, so it is checked before use; the data source check runs
            // either way.
            if (startLoad != null)
                startLoad.LoadStuff();
            DataLoader.CheckDataSource();

            // Each scene load is skipped when the named scene is already loaded, so returning to
            // this scene does not start it a second time.
            if (!SceneManager.GetSceneByName("force rebuild from anim").isLoaded)
                SceneLoadManager.LoadAPP_SCAKygo();

            if (!SceneManager.GetSceneByName("fd_securityBoot").isLoaded)
                SceneLoadManager.LoadAddressableScene("_ka_mapWithGuy_", LoadSceneMode.Additive); 

            // Copies each LOAD-suffixed reference into the field of the same name without the
            // suffix, which the rest of the scene reads.
            targetTextureBattleCam = targetTextureBattleCamLOAD;
            targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
            flecheLaserAnm = flecheLaserAnmLOAD;
            combatScenesContainer = combatScenesContainerLOAD;

            ProgramsF.CreateAll();

            // Waits one frame at a time until no scene load is pending, so the circuit
            // initialisation and the camera link below run only after every load started above has
            // completed.
            while (!SceneLoadManager.scenesBeingLoaded.Count.Equals(0))
                yield return new WaitForEndOfFrame();

            RealWorld.SupercCircuitsManager.Instance.Init();
            ProgramsF.GetA_SC<PrgCarthageSensors>().LinkCamToAbstract();
            
            LoadingScreen.SetTextFromGameScene(Environment.NewLine + "tourArrivee.transform.localPosition");


            // The sound bank sets startCalled itself; the noise check and resume below are held
            // until that flag is true.
            while (!BanqueSonore.startCalled)
                yield return new WaitForEndOfFrame();

            BanqueSonore.CheckSuperC_noise();
            BanqueSonore.tryResume();

            bool canPassNextTimeStep = true;
            Debug.Log("none");
            while (!canPassNextTimeStep)
            {
                canPassNextTimeStep = false;
                yield return new WaitForFixedUpdate();
            }

            LoadingScreen.SetTextFromGameScene(@"TV presentator (debug) -> updateRAZ");
            // startTime measures this block for the "json" timing report further down; it is reset
            // afterwards to time the next block.
            DateTime startTime = DateTime.Now;

            LoadingScreen.SetTextFromGameScene(Environment.NewLine + "TODO 46X");

            EndGameStats.gameOverCalled = false;

            GlobalMapLocationTarget.ApplyAllMapRepair();

            PrgScStatus.confirmCalibrationRequired = true;
            Camps.xana.utils.PrepareNextStepScan();

            if (System5 != null)
                System52 = System5.text;

            // All savable data is reset and reinitialised here, before the diary flags and restart
            // flag are set and the result is saved with SaveLatest.
            SaveGameManager.RAZ_All(true); VarG.InitSavableData();

            DebugLogList.LogGameScene("reloadAP_DESCR");
            if (ReadmeOverlay.Instance)
                ReadmeOverlay.Instance.OnGameSceneLoad();


            VarG.restartCutscene = false;

            VarG.otherData.diaryF_possessed = false;
            VarG.otherData.diaryLockState = 1;

            SaveGameManager.SaveLatest(thumbnail: false);

            VarG.OnLangageChanged();

            LocationPropertyInfo.InitAllBannedList(); LocationPropertyInfo.InitAllNormalSearchFilter();

            Results.AutoLightPreparation();

            ReadmeOverlay.authorized = true;
            qualityPopupAuthorized = true;
            EndGameStats.gameOverOffer_CalledOnce = true;

            DesktopFolderDB.Initialiser();

            PlayerAgenda.UpdateAgenda();

            // Needs an active object with this name that carries a Camera; GameObject.Find returns
            // null otherwise and the chained GetComponent call would throw, ending the coroutine
            // at this point.
            SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find(NomInteractif.AppelInterlocuteur.GetNom()).GetComponent<Camera>();

            currentRect = GetComponent<RectTransform>();

            Cursor.lockState = CursorLockMode.None;

            if (MenuBasePause.pauseInstance)
                MenuBasePause.pauseInstance.gameObject.SetActive(true);

            mainCam.enabled = false;
            stageRef = gameObject;

            AbstractWorldStage.instance.OnSceneLoaded();
            AbstractVirtualWorld.instance.OnSceneLoaded();

            // GameObject.Find only returns active objects, so the wait-flash object is hidden only
            // when the cancel object is active and the wait-flash object itself is still active.
            if (GameObject.Find("DelayedLaunch CANCEL") != null)
                GameObject.Find("Action_WaitFlashAnm").SetActive(false);
            if (GameObject.Find("_Verif") != null)
                GameObject.Find("_Verif").SetActive(true);

            gVirtData = new GestionnaireVirtData();

            DamCorridorLocManager.Initialiser();
            RefLyokoLife.ResetToDefault();
            PresentateurTV.Initialiser();
            RefLyokoLife.CheckLyokoLife();

            LyokoGuerrier.Initialiser();


            KeyboardInputs.ResetAllKeybords();

            TowerFloorManager.HandleTowerColliders();
            TargetMarker.ShowPointerCollectorMarkerOrHide(false);
            CinematicTrigger.SetAllActive(false);
            OnZoneEvent.SetAllActive(false);
            SimpleTeleportTrigger.SetAllActive(false);
            // Other characters are hidden only when the costumes option is set to 5.
            RealUnitUtilities.HideOtherCaracters(LevelableOption.GetOp(GameOptionName.costumes).currentValue == 5);


            if (RealPlayerParametersV2.instance)
                RealPlayerParametersV2.instance.SetFootColliders();


            SystemWorldCanvas.instance._fScreenshot.SetActive(true);
            SystemWorldCanvas.instance.quickLoadingScreen.Open();

            LoadingScreen.SetTextFromGameSceneOk("json", DateTime.Now.Subtract(startTime));

            TowerInterior3D.RefreshA(false);

            startTime = DateTime.Now;
            LoadingScreen.SetTextFromGameScene("ulrich");

            DebugLogList.LogGameScene("");
            DebugLogList.LogGameScene("retrieve");

            // Without a pause instance this only logs an error and carries on; lite mode is closed
            // only when the instance exists.
            if (MenuBasePause.pauseInstance == null)
            {
                Debug.LogError(Environment.NewLine + Environment.NewLine + "Error : find pause object or dont init it !" + Environment.NewLine);
            }
            else
                MenuBasePause.CloseLiteMode();

            EnergyManager.Initialiser();
            VarG.OnGameInit();

            // One option value drives three settings: the Virtual connection auto-connects at 0 or
            // more, the Carthage one at 1 or more, and shell auto-connect stays on below 5. For
            // example, a value of 0 gives Virtual on, Carthage off and shell on, and a value of 5
            // turns both connections on and shell off.
            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Virtual).autoConnexion = !(LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 0);
            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Carthage).autoConnexion = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 1);
            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Carthage).autoConnexion = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 1);
            VarG.scLyoko.shellAutoConnect = !(LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 5);

            SupercTemperature.instance.SetTemp(false);

            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.Virtual).SetMazeManager(VarG.scLyoko.mazeManager);
            TowerAttack.ResetTowerAttack();
            GaugeVirtualObject.DesactiveEmergencyMode();

            VarG.aelita.Rename();

            LyokoGuide.IASystemCreation();
            LyokoGuide.VerifContinuelleON = true;

            ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.Virtual).maxE = -199;
            ProgramsF.GetAByOS<PrgScStatus>(OSTarget.Virtual).SetActiveReplikaProgram(true);
            SimpleTeleportTrigger.SearchForAll();

            DestinationManager.Reset();
            RealUnitUtilities.PlaceCharacterOnReturnPt(); // before the reset of vehicle
            VoixAppel.Initialisation();
            SoftwareCode.DelayedContentGeneration();
            // Pause mode is switched on first, so the expression passed to the 3D canvas is false
            // and the canvas is made inactive.
            VarG.modePause = true;
            RealWorldCanvas.instance.SetCanvas3DActiveOrInactive(VarG.modePause == false);
            VarG.InitLyoko();
            VarG.InitSeaWorlds();
            // Only for a new game (-1): the default series are discovered unless the option
            // disables it, and the character start-up cleanup then runs.
            if (VarG.currentGameLoadedFromAnySave == -1 && !LevelableOption.GetOp(GameOptionName.DisableJD).ToBool())
                ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Virtual).MakeDefaultSeriesDiscovered();
            if (VarG.currentGameLoadedFromAnySave == -1)
                LyokoGuerrierUtils.CleanStartup();

            ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.Virtual).SetActiveEnergyAnm();

            GameStart.Almanach();
            Pupitre.AjouterDevant(false);

            // The flag is set only once the Lyoko and sea worlds have been initialised above.
            GameScene.worldsInitialized = true;

            DebugLogList.LogGameScene("timeScale should be at " + Time.timeScale.ToString_0() + " (currently=" + Time.timeScale.ToString_0() + ")");

            Supercalculateur.Initialiser();

            DebugLogList.LogGameScene("AP INIT" + Environment.NewLine);

            SMap3D.Initialiser();

            DebugLogList.LogGameScene("only the tower part from g2 at that time has different values, verify if it includes everything in other places g1 and below is empty but G3 is filled");


            // OnCloseStarted is called only when network parameters exist; either way the outcome
            // is written to the game scene log.
            if (VarG.reseauParam != null)
            {
                VarG.reseauParam.OnCloseStarted();
                DebugLogList.LogGameScene("--- OnCloseStarted --");
            }
            else
                DebugLogList.LogGameScene("--- is null --");

            // Only when the editor started directly on this scene: the game speed is set to 50 and
            // the game is stopped.
            if (VarG.EditorStartedOnGameScene)
            {
                GameSpeedControl.AdjustSpeedFromCode(50f);
                StopGame();
            }

            if (VarG.gameMode == GameMode.Custom)
                GameStart.CharacterizeCustomMode();
            
            GameStart.PatchCaractersNonLambert();
            SoftwareBlockCode.InitExceptionsStrings();

            // False only for a loaded save outside the KankOlok and Surprise modes. For example, a
            // save loaded in Custom mode gives false, so the base programs are marked discovered
            // and every zip-code program ready for discovery is discovered.
            bool _continue = VarG.currentGameLoadedFromAnySave == -1 || VarG.gameMode == GameMode.KankOlok || VarG.gameMode == GameMode.Surprise;

            DebugLogList.LogGameScene("delayed");

            if (_continue == false)
            {
                VarG.otherData.discoveredPrograms.menuPrincipal = true;
                VarG.otherData.discoveredPrograms.portableP = true;
                VarG.otherData.discoveredPrograms.@virtual = true;

                VarG.otherData.discoveredPrograms.PortableP_CSV = true;
                VarG.otherData.discoveredPrograms.zipCode = true;
                VarG.otherData.discoveredPrograms.scLyoko = true;

                VarG.otherData.zipCodeProg.DiscoverAllReadyToDiscoverPrograms();
            }

            // Surprise mode with the replika option on discovers one random supercomputer, whether
            // or not a save was loaded.
            if (VarG.gameMode == GameMode.Surprise && LevelableOption.GetOp(GameOptionName.replikaDiscovered).ToBool())
            {
                Supercalculateur.DiscoverRandomSc();
            }

            // Passes the raw auto-connection option value through, so the same setting that
            // controls the connections above is used here.
            if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.replikaDiscovered).ToBool())
                Skidbladnir.instance.DirectVirtFromExtrasOption(LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue); // for debug quick test

            // Reports the time since the reset of startTime; c then starts timing the radial menu
            // and arcade block.
            LoadingScreen.SetTextFromGameSceneOk("redimensionneIndispo", DateTime.Now.Subtract(startTime));
            DateTime c = DateTime.Now;

            RadialMenuV2.instance.Init();
            RadialMenuV2.InitIndexedList(RadialButton.commandsList);
           
            // Diff utiliser pour ceux selectionnables dans le menu radial xana
            VarG.discretion.SetDirectValue(3 + VarG.excaliburEquipped);
            VarG.inspiration.SetDirectValue(2);
            VarG.vitality.SetDirectValue(4);


            // Arcade mode checks chapter rewards and reports the elapsed time since c; every other
            // mode enables Xana instead.
            if (VarG.gameMode == GameMode.Arcade)
            {
                ChapterManager.CheckRewardStatus();

                LoadingScreen.SetTextFromGameSceneOk("programInstalableDESCR", DateTime.Now.Subtract(c)); 
            }
                
            else
            {
                Camps.xana.EnableXana();
            }


            backIsLoaded = false;

            Shader.DisableKeyword("classified");

            // True only when the direct canvas exists and its own GameObject is active.
            bool hasCanvasAlreadyBlank = VarG.directCanvas && VarG.directCanvas.gameObject.activeSelf;

            // When neither the loading screen nor the direct canvas is showing, all of the waiting
            // below is skipped and the coroutine goes straight to its end.
            if (SystemWorldCanvas.IsLoadingScreenActive() || hasCanvasAlreadyBlank)
            {
                // Waits while any scene is still loading.
                while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                {
                    LoadingScreen.SetTextFromGameScene("setPilot_");
                    yield return new WaitForEndOfFrame();
                }

                LoadingScreen.SetTextFromGameScene("virtualBuilder_Finished");
                // Each loop checks its flag or counter again after every frame and shows a status
                // text meanwhile; none of them has a time limit.
                while (!ProgramsF.allCreated)
                {
                    LoadingScreen.SetTextFromGameScene("Scanner initiated, id " + ProgramsF.id.ToString_0());
                    yield return new WaitForEndOfFrame();
                }
                LoadingScreen.SetTextFromGameScene("J");
                while (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
                {
                    LoadingScreen.SetTextFromGameScene("");
                    yield return new WaitForEndOfFrame();
                }

                LoadingScreen.SetTextFromGameScene("skid");
                // Polls every 0.1 seconds of real time, so a zero or slowed timeScale does not
                // lengthen the wait.
                while (CutsceneCharacterSpawner.charactersBeingSpawned > 0)
                {
                    LoadingScreen.SetTextFromGameScene("charactersBeingSpawned");
                    yield return new WaitForSecondsRealtime(0.1f);
                }

                LoadingScreen.SetTextFromGameScene("route");
                while (InventoryManager.itemsBeingSpawned > 0)
                {
                    LoadingScreen.SetTextFromGameScene("is RAZ.restarting " + InventoryManager.itemsBeingSpawned.ToString_0());
                    yield return new WaitForEndOfFrame();
                }

                LoadingScreen.SetTextFromGameSceneOk("");

                while (SupercCircuitsManager.isUpdatingCircuits)
                {
                    LoadingScreen.SetTextFromGameScene("");
                    yield return new WaitForEndOfFrame();
                }

                LoadingScreen.SetTextFromGameScene(")");

                bool canAskForStep2 = false;

                // For a loaded save, the saved location scene is loaded additively (Additive mode),
                // and the callback releases the wait below. If the callback never fires, the loop
                // waits forever.
                if (VarG.currentGameLoadedFromAnySave != -1)
                {
                    SceneLoadManager.LoadAddressableScene(SaveGameManager.LoadLocData().unlockedLocation, LoadSceneMode.Additive, () => canAskForStep2 = true);
                }
                else
                    canAskForStep2 = true;

                // Polls every 0.05 seconds of real time until the flag is set, either at once for
                // a new game or by the scene load callback.
                while (!canAskForStep2)
                    yield return new WaitForSecondsRealtime(.05f);

                // When the direct canvas was already active, the loading screen is not closed
                // here; the canvas is set active again below instead.
                if (!hasCanvasAlreadyBlank)
                    SystemWorldCanvas.instance._loadingScreen.Close();
            }


            if (hasCanvasAlreadyBlank)
                VarG.directCanvas.gameObject.SetActive(true);

            // Ends the coroutine; nothing runs after this point.
            yield break;
        }
    }
}
