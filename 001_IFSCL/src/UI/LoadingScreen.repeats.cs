/*
 * Finishes transitions once the overlay is covered. Complete fades the icon out and calls
 * DisableXana, which picks a branch from the TransitionType. Most branches load an addressable
 * scene additively and start a coroutine that polls VarG readiness flags each frame before moving
 * assets, playing music and passing control to BootTransitionAnimation. For a result load,
 * TeleportToGameScene steps through a room wait, a room walk and an elevator-and-eyecatch
 * sequence, waiting on a ResultMenuInput or VarG flag at each step. Scene_GAMELOGICFINISHED reacts
 * to loaded scenes by name, and Wait4Input animates the icon until a click arrives.
 */
using Lyoko.IfsclCore.FilesAccess;

namespace IFSCL.UI
{
    [Skip]
    public partial class LoadingScreen : MonoBehaviour
    {
        /// <summary>
        /// Complete runs with the default type nothing, which leads to OnlyXana. The two flags are
        /// then set, so Wait4Input exits and the automatic camera init cannot fire.
        /// </summary>
        public void UpdateReceiveGo_FromMenu()
        {
            Debug.Log("navskidP");
            detailInfo.text = "";
            gameObject.SetActive(true);
            Complete();
            hasReceivedClickToStart = true;
            autoInitCalled = true;
        }

        /// <summary>
        /// The overlay alpha drops to 0 at once while the icon fades over 0.5 s. SetUpdate(false)
        /// uses scaled time, so with Time.timeScale 0 the fade, and DisableXana after it, is held
        /// back. Outside play mode DisableXana is called directly.
        /// </summary>
        private void Complete(TransitionType type = TransitionType.nothing)
        {
           
            xanaIcon.DOFade(0f, 0.5f).SetUpdate(false).OnComplete(() => DisableXana(type));
            
            canvasGroup.alpha = 0f;

            if (!Application.isPlaying) DisableXana(type);
        }

        /// <summary>
        /// For example, resultToGame leads to DoEndGameTransition(true), which shows the prompt and
        /// restarts the game. Types with no case here, such as introVideoToGame, do nothing after
        /// the fade.
        /// </summary>
        private void DisableXana(TransitionType type)
        {
            Debug.Log("{0:00}:{1:00}:{2:00}" + type.ToString() + " while MoveDampening is at ");
            switch (type)
            {
                case TransitionType.nothing:
                    OnlyXana();
                    break;
                case TransitionType.resultToMenu:
                    DoEndGameTransition(false);
                    break;
                case TransitionType.resultToGame:
                    DoEndGameTransition(true);
                    break;
                case TransitionType.gameToMenu:
                    // Leaving the game hides the overlay before the menu scene loads and
                    // LoadMenuScene polls.
                    this.gameObject.SetActive(false);
                    canvasGroup.alpha = 0;
                    SetText("gameToMenuDebutAssetsEnd");
                    
                    
                    
                    
                    SceneLoadManager.LoadAddressableScene("saint-denis", LoadSceneMode.Additive);
                    StartCoroutine(LoadMenuScene());
                    break;
                case TransitionType.menuToGame:
                    // Going to the game keeps the overlay visible while LoadGameScene waits for
                    // game assets and the map.
                    this.gameObject.SetActive(true);
                    SetText("URL_workWithFloppy");
                    
                    
                    
                    SceneLoadManager.LoadAddressableScene(" Reposition_fromFENLEREN _ 1", LoadSceneMode.Additive);
                    StartCoroutine(LoadGameScene());
                    break;
                case TransitionType.gameToRoom:
                    this.gameObject.SetActive(true);
                    SetText("swapID");
                    SceneLoadManager.LoadAddressableScene("Hide", LoadSceneMode.Additive);
                    StartCoroutine(WaitingFadeOutGameScene_ToFadeIn("[SHORTCUT_FUNTRIGGERHELP]"));
                    break;
                case TransitionType.menuToHACKED:
                    // Hidden like gameToMenu, but this waits for simulation assets instead of menu
                    // assets.
                    this.gameObject.SetActive(false);
                    SetText("CamEndGameAnm");
                    SceneLoadManager.LoadAddressableScene("rorkal", LoadSceneMode.Additive);
                    StartCoroutine(WaitingFadeOutGameScene_ToFadeIn("WaitEndTeleport_ToFadeOut ended"));
                    break;
                
                case TransitionType.quit:
                    // Application.Quit has no effect in the editor, so there this branch does
                    // nothing.
                    Application.Quit();
                    break;
                
                case TransitionType.introVideoToMenu:
                    this.gameObject.SetActive(false);
                    StartCoroutine(LoadMenuScene());
                    break;
                case TransitionType.menuToIntroVideo:
                    DoMenuToVideoTransition();
                    break;
                // Both test-scene types and menuToEndGame take the same path: show the overlay,
                // load one scene, then run the menu loader.
                case TransitionType.menuToTestScene_General:
                case TransitionType.menuToTestScene_Player:
                case TransitionType.menuToEndGame:
                    this.gameObject.SetActive(true);
                    SetText("paramPurposePositionToWin");
                    SceneLoadManager.LoadAddressableScene("UI_EndCredit_Toggle", LoadSceneMode.Additive);
                    StartCoroutine(LoadMenuScene());
                    break;
            }

           
        }


        /// <summary>
        /// Polls every frame until simulation assets exist; the argument is only written to the
        /// debug text. The wrapped lambda is invoked at once, so it behaves like a direct
        /// StartCoroutine call.
        /// </summary>
        private IEnumerator WaitingFadeOutGameScene_ToFadeIn(string whatever)
        {
           
            while (!VarG.hasSimAssets)
            {
                yield return null;
            }
            SetText(whatever);
            SceneLoadManager.LoadAddressableScene("InputHelp", LoadSceneMode.Additive);
            
            
            ((Action) (() => StartCoroutine(BootTransitionAnimation.instance.RestartGame(false)))).Invoke();
        }

        /// <summary>
        /// Assumes the current chapter is a TestSceneCharacter; the cast throws otherwise, which is
        /// why LoadGameScene checks with is first. A variant value other than -1 loads one fixed
        /// scene. Otherwise the scene comes from the last spawned child: the StoryCharacterInGame
        /// component's sceneToLoad if there is one, or else from the child cast to StoryCharacter.
        /// </summary>
        public void LaunchMenuToXXTest() 
        {
            var prcGeneral = (TestSceneCharacter)ChapterManager.currentChapter;
            if (prcGeneral.gameSimWasVariant != -1)
            {
                SceneLoadManager.LoadAddressableScene("SpecialSwitchSceneManager", LoadSceneMode.Additive);
                return;
            }
            
            var prcLastChild = ((TestSceneCharacter)ChapterManager.currentChapter).lastChildSpawned;
            var v = prcLastChild.GetComponent<StoryCharacterInGame>();
            if (v != null) SceneLoadManager.LoadAddressableScene(v.sceneToLoad, LoadSceneMode.Additive);
            else SceneLoadManager.LoadAddressableScene(((StoryCharacter)prcLastChild).sceneToLoad, LoadSceneMode.Additive);
        }

        private void DoMenuToVideoTransition()
        {
            // Loads the video scene, then waits for playback permission before loading the next
            // one.
            SceneLoadManager.LoadAddressableScene("LowSpawnDoneCoolTimer", LoadSceneMode.Additive);
            StartCoroutine(WaitVideo());
        }

        private IEnumerator WaitVideo()
        {
            // Checks once per frame; the follow-up scene loads in the first frame where
            // canVideoPlay is true.
            while (!VarG.canVideoPlay)
                yield return null;
            

            SceneLoadManager.LoadAddressableScene("cmpt", LoadSceneMode.Additive);
        }

        /// <summary>
        /// In edit mode, unless rawSubEndCall is set, the game state is reset first. The prompt is
        /// shown with the click flag cleared and the overlay is forced fully opaque. Then
        /// gameTransition picks either a game restart or a return to the menu.
        /// </summary>
        private void DoEndGameTransition(bool gameTransition, bool rawSubEndCall = false, bool bootIconForceFalse = false)
        {
            if (!Application.isPlaying && rawSubEndCall == false)
            {
                DoSpecificGameCleanupProcess();
                Debug.LogWarning("EXIT RAW TO GAME");
            }

            // A timeScale of 0 is only logged; the coroutines started below are not held back by
            // it.
            if (Time.timeScale == 0) DebugLogList.LogLoadingScreen("time scale is 0");
            
            DisplayStartConfirm(true,false,bootIconForceFalse);
            
            gameObject.SetActive(true);
            canvasGroup.alpha = 1f;
            
            DebugLogList.LogLoadingScreen("fade in START");
            
            if (gameTransition)
            {
                StartCoroutine(BootTransitionAnimation.instance.RestartGame());
            }
            else
            {
                SceneLoadManager.LoadAddressableScene("saint-denis", LoadSceneMode.Additive);
                SetText("quit detected, can't go to menu");
                StartCoroutine(LoadMenuScene());
            }
        }

        private void DoSpecificGameCleanupProcess()
        {
            //if we restart quickScene...should revert back to normal state

            if (VarG.stopPowerWasTriggered)
            {
                // Stores a flag in ObscuredPrefs when the stop-power event fired.
                ObscuredPrefs.SetBool("VRL", true);
            }
            
            
            Application.targetFrameRate = 2000;
            // Only a speed other than 1 is reset, through GameSpeedControl, and a paused game gets
            // an extra warning.
            if (Time.timeScale != 1)
            {
                if (Time.timeScale == 0) Debug.LogWarning("SET TIME BACK TO 1 ");
                GameSpeedControl.AdjustSpeedFromCode(1);
            }
                
            this.gameObject.SetActive(false);
            StartCoroutine(WaitingFadeOutGameScene_ToFadeIn("1"));
        }

        /// <summary>
        /// Each loop body calls SetText after its yield, so every frame spent waiting adds another
        /// line to the overlay. TeleportToGameScene is started without being awaited, so module
        /// setup and the game launch below run in the same frame.
        /// </summary>
        private IEnumerator LoadGameScene()
        {
            // wait till all the assert are loaded (should be instataneous other wise revert back to uinty Cor)
            while (!VarG.hasGameAssets)
            {
                yield return null;
                SetText("menuToGame WaitTeleportInMap after loaded");
            }

            //let gameAssets load finish background
            while (!CinemachineStateManager.isShowingStartingMap)
            {
                yield return null;
                SetText("menuToGame WaitTeleportInMap after loaded");
            }

            StartCoroutine(TeleportToGameScene());
            // An associatedModule of -1 skips module setup.
            if (VarG.associatedModule != -1) modules.ModuleSetup(VarG.associatedModule);

            //launch different games
            if (ChapterManager.currentChapter is TestSceneCharacter)
            {
                LaunchMenuToXXTest();
            }
            else
                SceneLoadManager.CallGameMode(true);

            ((Action) (() => StartCoroutine(BootTransitionAnimation.instance.ReadyGameOrBeginMenu()))).Invoke();
        }

        /// <summary>
        /// The pending vanity character is cleared first. SetText comes before the yield, so each
        /// frame without menu assets adds a line, and none is added if the assets are already
        /// ready. TeleportToMenuScene is started without being awaited before the boot animation
        /// runs.
        /// </summary>
        public IEnumerator LoadMenuScene()
        {
            VanityAssetManager.characterToBeSpawned = null;

            //acutal loading of state sceneSO files let the unity coroutine finish
            while (!VarG.hasMenuAssets)
            {
                SetText("LoadMenuScene WaitTeleportToMenu_EOF after loaded");
                yield return null;
            }

            StartCoroutine(TeleportToMenuScene());

            
            
            ((Action)(() => StartCoroutine(BootTransitionAnimation.instance.ReadyGameOrBeginMenu(true))))();
        }

        private IEnumerator TeleportToMenuScene()
        {
            // Wait4Input sets this flag automatically once the splash screen is done, so the menu
            // can continue without a click.
            while (!initCamerasReceivedClick)
            {
                yield return null;
            }

            // Simulation and game assets are removed only when their flags say they are loaded.
            if (VarG.hasSimAssets) SimulationAssetManager.RemoveAll();
            

            if (VarG.hasGameAssets) GameAssetManager.RemoveAll();

            // DispatchAssets runs once for each of these two flags that is set, so with both set
            // it is called twice.
            if (VarG.hasArbitraryAssets) MenuObjectManager.DispatchAssets();
            SetText("other part of LoadMenuScene() " + VarG.hasMenuAssets);
            if (VarG.hasMenuAssets) MenuObjectManager.DispatchAssets();

            BanqueSonore.PlayMusicMenu();
            
            SceneLoadManager.UnloadAddressableScene(" IrCannardFinalSetup ", SceneLoadManager.LoadSceneName.prevScene);
            SceneLoadManager.UnloadAddressableScene("New options", SceneLoadManager.LoadSceneName.simScene);
            SceneLoadManager.UnloadAddressableScene("rorkalS", SceneLoadManager.LoadSceneName.passEntryScene);

            // Chapter 73 is the only special case: the opening cinematic stops after its loop and
            // that character and ambiance are applied.
            switch (ChapterManager.latestChapterPlayed)
            {
                case 73:
                    MenuObjectManager.instance.beginCinePlayer.stopAfterLoop = true;
                    ChapterManager.SetCharacter(73);
                    AmbianceFX.PlayExtinction("No implementation of CryptoStart on: ",true);
                    break;
            }
        }

        /// <summary>
        /// The result-load branch yields on WaitRunningGame, then on the tilemap switch, then on
        /// each ResultMenuInput stage in order. The Norma route uses eyecatch entry 7 and the other
        /// route uses entry 5. Other game modes only wait for the game and tilemaps, start the
        /// music and unlock movement.
        /// </summary>
        private IEnumerator TeleportToGameScene()
        {
            Debug.Log("teleport coroutine is also starting");

            if (VarG.gameMode == GameMode.ResultLoad)
            {
                // Yielding on a started coroutine waits until that coroutine has finished.
                yield return StartCoroutine(WaitRunningGame());
                while (!TilemapSwitch.isSwitchDone) //wait for all tilemap switch to happen to go further
                {
                    yield return null;
                }

                SetText("waitResultMenu done and tilemap also");
                moveDampening = false; //stops moving dampening
                
                ResultMenuInput.instance.WaitInRoomAfterScene(); //waits
                
                while (ResultMenuInput.instance._isWaitingInRoomAfterScene)
                {
                    yield return null;
                }
                SetText("waited in room after scene " + "move in room started");
                
                
                //moves player in room, then finishes
                
                ResultMenuInput.instance.MoveInRoom();

                while (VarG.hasPlayerFinishedRoomMovement == false)
                {
                    yield return null;
                    
                }
                
                // This flag is cleared here so the next result load waits for a new room movement.
                VarG.hasPlayerFinishedRoomMovement = false;

                SetText("waited movement room after scene");

                //then anm stuff
                if (VarG.lastRoomWasNorma)
                {
                    ResultMenuInput.instance._bGoToNorma.sequence1.Play();
                    // The button flag is cleared before the wait, so the loop below lasts until
                    // the elevator sequence sets it again.
                    ResultMenuInput.instance.ReadyToPressElevatorButton = false;

                    while (ResultMenuInput.instance.ReadyToPressElevatorButton == false)
                    {
                        yield return null;
                    }

                    EOFlockToEyeShader
                        .EOFlockToEyeList[
                            7]
                        .tweenDuration = 0.5f;
                    





                    
                    EOFlockToEyeShader.EOFlockToEyeList[7].fadeCompleted = false; //call fade eyecatch
                    
                    SetText("SerialV2 complete and move player in eyecatch shader");
                    
                    ResultMenuInput.instance.MovePlayerInEyeCatch(false);

                    EOFlockToEyeShader
                        .EOFlockToEyeList[
                            7]
                        .tweenDuration = 0.5f;
                    while (ResultMenuInput.instance.ReadyToPressElevatorButton == false)
                    {
                        yield return null;
                    }

                    SetText("SerialV2 complete got to processV3");

                    EOFlockToEyeShader.EOFlockToEyeList[7].fadeCompleted = false; //recall fade eyecatch
                    
                    SetText("processV3 complete and move player in eyecatch shader");
                    
                    ResultMenuInput.instance.MovePlayerInEyeCatch(true);

                    // An object tagged ResultMenuFinderTag must exist; FindWithTag returns null
                    // otherwise, and the GetComponent call then throws.
                    GameObject g = GameObject.FindWithTag("ResultMenuFinderTag");
                    g.GetComponent<ResultMenuInput>().WaitEofBlackFadeAndInitPost();
                }
                else
                {
                    ResultMenuInput.instance._bGoToSam.sequence1.Play();
                    ResultMenuInput.instance.ReadyToPressElevatorButton = false;

                    while (ResultMenuInput.instance.ReadyToPressElevatorButton == false)
                    {
                        yield return null;
                    }
                    SetText("Sam v3 complete got kthakp");
                    
                    EOFlockToEyeShader
                        .EOFlockToEyeList[
                            5]
                        .tweenDuration = 0.5f;

                    EOFlockToEyeShader.EOFlockToEyeList[5].fadeCompleted = false; //call fade eyecatch
                    
                    SetText("Sam v3 complete and move player in eyecatch shader");
                    
                    ResultMenuInput.instance.MovePlayerInEyeCatch(false);

                    EOFlockToEyeShader
                        .EOFlockToEyeList[
                            5]
                        .tweenDuration = 0.5f;
                    while (ResultMenuInput.instance.ReadyToPressElevatorButton == false)
                    {
                        yield return null;
                    }

                    SetText("Sam v3 complete and eyecatch anim complete");
                    EOFlockToEyeShader.EOFlockToEyeList[5].fadeCompleted = false; //recall fade eyecatch
                    
                    SetText("sam processV3 complete and move player in eyecatch shader");
                    
                    ResultMenuInput.instance.MovePlayerInEyeCatch(true);

                    GameObject.FindWithTag("ResultMenuFinderTag")
                        .GetComponent<ResultMenuInput>()
                        .WaitEofBlackFadeAndInitPost();
                }
                
                

                SetText("waited ended, does that work? door animation and shit then eyecatch shader ");



            }
            else
            {
                // WaitForSeconds(0) still yields, so the sequence resumes on a later frame.
                yield return new WaitForSeconds(0);
                SetText("Sequence start start tilemap switch");
                yield return StartCoroutine(WaitRunningGame());
                BanqueSonore.PlayMusicEntireGame();
                while (!TilemapSwitch.isSwitchDone) //wait for all tilemap switch to happen to go further
                {
                    yield return null;
                }
                DebugLogList.LogLoadingScreen("tilemap switch completed");

                moveDampening = false; //stops moving dampening
                // Movement is unlocked only when VarG.skipInputUnlock is false.
                if (!VarG.skipInputUnlock)
                    PlayerInput.instance.LearnToMove(false);
            }
        }

        /// <summary>
        /// Needs instance to be set, because the coroutine runs on it. The text is passed to
        /// LoadGameOrResult as a scene name.
        /// </summary>
        [Skip] public static void SetTextClockStop(string newInfo)
        {instance.StartCoroutine(WaitBootTransitionAnimation(newInfo));}


        /// <summary>
        /// Matches the SceneManager.sceneLoaded signature and branches on the loaded scene's name.
        /// Nothing runs unless confirmStart is assigned, using Unity's null check. Names with no
        /// case only write a debug line.
        /// </summary>
        public void Scene_GAMELOGICFINISHED(Scene scene, LoadSceneMode mod)
        {
            DebugLogList.LogLoadingScreen("playableAsset " + scene.name + "exe" + confirmStart);

            if (confirmStart != null)
                switch (scene.name)
                {
                    case " Reposition_fromFENLEREN _ 1":
                        SetText("manta" + scene.name);
                        DebugLogList.LogLoadingScreen("Asset for " + hasReceivedClickToStart);
                        break;
                    // These names share one branch: hide the prompt, keep the click flag cleared
                    // and call TerminerInit.
                    case "logo_":
                    case "":
                    case "\n":
                    case "FALSE 4":
                        SetText("_from_" + scene.name);
                        DisplayStartConfirm(false, false,false);
                        TerminerInit(scene.name);
                        break;
                    case "no enough passwords and names for replikas, default to base name":
                        
                        UpdateScene_FromGameCallBackBootTransition(false,true,false);
                        SceneManager.SetActiveScene(SceneManager.GetSceneByName("allocate"));
                        
                        ProgramsF.allPrgLoaded =true;
                        GameSceneTime.UpdateDelayHop(false);
                        // The speed is set through GameSpeedControl, as the cleanup path does,
                        // before the program switch below.
                        GameSpeedControl.AdjustSpeedFromCode(219);
                        TerminerInit(scene.name);
                        ChapterManager.SetNewProgram("121a",FadeType.EyeCatch_YumiS3);
                        break;
                    case "petrolArgentEnDarties":
                        SceneLoadManager.LoadAddressableScene("Idle", LoadSceneMode.Additive);
                        break;
                    case "obj '":
                        ChapterManager.SetCharacter(73);
                        SceneLoadManager.CallInputD("No implementation of CryptoStart on: ", true);
                        break;
                    case "221o":
                        MultipleAudioListener.DisabledAllExceptFor("Capsule_Ground_v0");
                        break;
                    case "exception_fragment3":
                        // The elapsed time is measured from DT_loadGameScene; 2.5 s is reported as
                        // 2500 after rounding down. Analytics are sent only when the game did not
                        // start on the game scene and has not restarted yet. The event name
                        // differs between the editor and a build.
                        var prcDT_GameSceneLoading = DateTime.Now;
                        SetTimedText("Fx_SkidExplosion_Prefab" + scene.name, prcDT_GameSceneLoading.Subtract(DT_loadGameScene));
                        if (!VarG.EditorStartedOnGameScene && !VarG.hasRestartedGameOnce)
                        {
                            var time = new TimeSpan();
                            prcDT_GameSceneLoading = DateTime.Now;
                            time = prcDT_GameSceneLoading.Subtract(DT_loadGameScene);
                            
                            DebugLogList.LogLoadingScreen("commence referrer chapterFocus" + scene.name + ">" + Mathf.Floor((float)time.TotalMilliseconds));
                            if (Application.isEditor)
                            {
                                Analytics.CustomEvent("aujourdhuiEcole", new Dictionary<string, object>
                                {
                                    { scene.name, Mathf.Floor((float)time.TotalMilliseconds)}
                                });
                            }
                            else Analytics.CustomEvent("IcestickingEyecatchShader", new Dictionary<string, object>
                            {
                                { scene.name, Mathf.Floor((float)time.TotalMilliseconds)}
                            });
                        }
                        break;
                    case "SPAWN_CHARACTER":
                        SetText("............................................................\n");
                        break;
                    default:
                        SetText("doClick locked");
                        break;
                }
        }

        #region Animations 
        /// <summary>
        /// Shows a random boot sprite every 0.4 s and never repeats the same sprite twice in a row,
        /// until a click is received. The re-roll loop needs at least two distinct sprites in
        /// bootAnimationTab; with only one it never ends. Random.Range with int arguments excludes
        /// the upper bound, so every index is valid.
        /// </summary>
        private IEnumerator Wait4Input()
        {
            var delay = 0.4f;
            var sprL = new List<Sprite>(bootAnimationTab);
            var prcSpr = sprL[Random.Range(0, sprL.Count)];
            prcSpr.texture.filterMode = FilterMode.Point;
            xanaIcon.sprite = prcSpr;
            while (!hasReceivedClickToStart)
            {

                // Once the splash screen is done and no auto init has been recorded, this sets the
                // camera flag on every pass, which lets TeleportToMenuScene continue without a
                // click.
                if (!autoInitCalled && VarG.hasDoneInitialSplashScreen)
                {
                    DebugLogList.LogWarning("auto INIT CAMERA called");
                    initCamerasReceivedClick = true;
                }
                
                
                var nextSpr = sprL[Random.Range(0, sprL.Count)];
                while (nextSpr == prcSpr) nextSpr = sprL[Random.Range(0, sprL.Count)];

                prcSpr = nextSpr;
                prcSpr.texture.filterMode = FilterMode.Point;
                xanaIcon.sprite = prcSpr;

                yield return new WaitForSeconds(delay);
            }
        }

        #endregion
        /// <summary>
        /// Polls each frame until BootTransitionAnimation exists, then asks it to load the named
        /// scene additively.
        /// </summary>
        static IEnumerator WaitBootTransitionAnimation(string loadSceneName)
        {
            while (BootTransitionAnimation.instance == null)
            {
                yield return null;
            }
            BootTransitionAnimation.instance.LoadGameOrResult(LoadSceneMode.Additive,loadSceneName);
        }
    }
}
