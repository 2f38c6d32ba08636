using System;
using System.Collections;
using System.Collections.Generic;
using Beebyte.Obfuscator;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using Lyoko.IfsclCore.FilesAccess;
using TMPro;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.UI
{
    [Skip]
    public partial class LoadingScreen : MonoBehaviour
    {
        public static LoadingScreen instance;

        public TextMeshProUGUI detailInfo;
        public Image xanaIcon;
        public GameObject bootIcon, backgroundLoadingMenuToGame;
        
        public Image bgSprite;
        public Image chapterPic;
        public TextMeshProUGUI loadingInfoTxt;
        public HintBox hintBox;
        public GameObject confirmStart;
        public CanvasGroup canvasGroup;
       
        public Text[] clickToContinue;

        private DateTime DT_loadGameScene;
        public Color loadingSaveColor;// blue, specific for loadingScreen gameScene

        public RectTransform anchorBoot;
        public GameObject chapterTitleCard;
        public TextMeshProUGUI chapterTitleTXT;
        public TextMeshProUGUI chapterNumTXT;
        public GameObject loadingSaveCard;
        public TextMeshProUGUI loadingSaveCardTXT;
        public TextMeshProUGUI loadingSaveInfoTXT;
        
        [SerializeField]
        public bool hasReceivedClickToStart;//needs to be serializable

        public static TransitionType lastTransitionType;

        private bool autoInitCalled;

        /// <summary>
        /// Enabling the screen always clears the click blocker. Display adds it back through
        /// AddAntiClick.
        /// </summary>
        private void OnEnable()
        {if (!Application.isPlaying) return;
            SystemWorldCanvas.instance.antiClick.SetActive(false);
            CursorManager.Check();
        }
        public void ReceiveGo_FromMenu()
        {
            DisplayStartConfirm(true, hasReceivedClickToStart, true);
        }

        public void UpdateReceiveGo_FromMenu()
        {
            Debug.Log("navskidP");
            detailInfo.text = "";
            gameObject.SetActive(true);
            Complete();
            // The flags are set after Complete, so the waits see the click only once the screen
            // has been closed.
            hasReceivedClickToStart = true;
            autoInitCalled = true;
        }

        private void RemoveAntiClick()
        {if (!Application.isPlaying) return;
            SystemWorldCanvas.instance.antiClick.SetActive(false);
            CursorManager.Check();
        }

        public void ReceiveGo_FromGameScene()
        {
            DisplayStartConfirm(true, hasReceivedClickToStart, false);
        }

        public void OnLoadingScreen_SceneUnloaded(Scene scene)
        {
            // This is a sceneUnloaded callback. Text errors are logged here instead of being
            // thrown into the scene manager.
            try
            {
                DebugLogList.LogLoadingScreen("OnLoadingScreen_SceneUnloaded " + scene.name);
                SetText("unload ended: " + scene.name);
            }
            catch (Exception e)
            {
                Debug.LogError("error setting text about unload ended ?" + scene.name);
                Debug.LogError("error exception: " + e);
            }
        }
        #region Transition processes

        private void Display(TransitionType type)
        {
            // The static instance is re-pointed on every Display, so the static text helpers
            // always write to the screen shown last.
            instance = this;
            gameObject.SetActive(true);

            lastTransitionType = type;

            if (Application.isPlaying)
            {
                DebugLogList.LogRealCanvas("CANVAS GROUP DIRECT-TO 0");
                // Start fully transparent in play mode. MidXana fades the group back in.
                canvasGroup.alpha = 0f;
            }

            autoInitCalled = false;
            // Reset both click flags, so a click from an earlier transition cannot skip the
            // confirm step of this one.
            hasReceivedClickToStart = false;
            canvasGroup.blocksRaycasts = true;

            detailInfo.text = "";
            AddAntiClick();
            bgSprite.sprite = GameSceneData.instance.loadingBG;

            // A game loaded from a save takes this branch ahead of the story and chapter checks.
            // It returns early, so the chapter card, hint box and later anchor positions are never
            // touched for saves.
            if ((type == TransitionType.menuToGame || type == TransitionType.resultToGame) && VarG.currentGameLoadedFromAnySave !=-1)
            {
                //if its a loading save mode...
                chapterTitleCard.SetActive(false); 
                hintBox.gameObject.SetActive(false);
                loadingSaveCard.SetActive(true); 
                ColorUtility.TryParseHtmlString("#FF9E7A", out Color color);
                bgSprite.color = color;
                anchorBoot.anchoredPosition = new Vector2(-343, -70);
                if (VarG.gameMode == GameMode.Story)
                    loadingSaveCardTXT.text = MSG.GetOptionNames("storyMode");
                else
                    loadingSaveCardTXT.text = MSG.GetOptionNames("customMode");
                // The "000" format pads the slot to three digits: slot 7 shows as "save 007". Slot
                // 12 shows as "save 012".
                loadingSaveInfoTXT.text = MSG.GetWord("save") + " " + String.Format("{0:000}",VarG.currentGameLoadedFromAnySave);
                return; 
            }

            loadingSaveCard.SetActive(false);

            if (VarG.gameMode == GameMode.Story && (type == TransitionType.menuToGame || type == TransitionType.resultToGame|| type == TransitionType.introVideoToGame)) //gameMode story and we wanna go on the game scene
            {
                // Coming back from a result room, the latest played chapter is restored first,
                // because the card below reads ChapterManager.currentChapter.
                if (type == TransitionType.resultToGame) ChapterManager.SetChapter(ChapterManager.latestChapterPlayed);
                
                hintBox.gameObject.SetActive(false); 
                chapterTitleCard.SetActive(true); 
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.chapterTitle);
                chapterPic.sprite = ChapterManager.currentChapter.GetLoadingSprite();
                chapterTitleTXT.text = ChapterManager.currentChapter.GetTranslatedName();
                // The id is padded to two digits with a trailing dot: chapter 3 shows as "03.".
                chapterNumTXT.text = String.Format("{0:00}", ChapterManager.currentChapter.id) + ".";
                bgSprite.color = ColorParameterList.instance.chapterTitleColor;
                anchorBoot.anchoredPosition = new Vector2(-343, -45);
            }
            else if(type == TransitionType.menuToIntroVideo)
            {
                SceneLoadManager.CallIntroVideo();
                chapterTitleCard.SetActive(false);
                hintBox.gameObject.SetActive(false);
                bgSprite.color = Color.black;
            }
            else
            {
                hintBox.gameObject.SetActive(true); 
                chapterTitleCard.SetActive(false); 
                bgSprite.color = Color.white;
                anchorBoot.anchoredPosition = new Vector2(-217, -113);
            }
        }

        private void MidXana(TransitionType type)
        {
            xanaIcon.gameObject.SetActive(true);
            // Kill any running tweens on the icon first. This includes a Complete fade whose
            // OnComplete would otherwise still fire DisableXana in the middle of a new transition.
            xanaIcon.DOKill();
            // A zero-length fade snaps the icon to fully transparent, so the 1 second fade below
            // always starts from 0 and ends at half opacity.
            xanaIcon.DOFade(0f, 0f).SetUpdate(true);
            xanaIcon.DOFade(0.5f, 1f).SetUpdate(true);
            canvasGroup.DOFade(1f, 0.5f).SetUpdate(true);
            // Outside play mode the tweens above do nothing, so the values are set by hand.
            if (!Application.isPlaying) canvasGroup.alpha = 0.5f;
            if (!Application.isPlaying) xanaIcon.SetTransparency(1);
        }

        private void Complete(TransitionType type = TransitionType.nothing)
        {
           
            // DisableXana runs only from this fade's OnComplete. SetUpdate(false) puts the tween
            // on scaled time, so while Time.timeScale is 0 the fade does not advance and the next
            // step of the transition waits.
            xanaIcon.DOFade(0f, 0.5f).SetUpdate(false).OnComplete(() => DisableXana(type));
            
            // The group is hidden at once rather than faded, so the screen disappears while the
            // icon is still fading out.
            canvasGroup.alpha = 0f;

            // Outside play mode the tween never ticks, so the follow-up step is called directly
            // instead of from OnComplete.
            if (!Application.isPlaying) DisableXana(type);
        }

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
                    this.gameObject.SetActive(false);
                    canvasGroup.alpha = 0;
                    SetText("gameToMenuDebutAssetsEnd");
                    
                    
                    
                    
                    SceneLoadManager.LoadAddressableScene("saint-denis", LoadSceneMode.Additive);
                    StartCoroutine(LoadMenuScene());
                    break;
                case TransitionType.menuToGame:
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
                    this.gameObject.SetActive(false);
                    SetText("CamEndGameAnm");
                    SceneLoadManager.LoadAddressableScene("rorkal", LoadSceneMode.Additive);
                    StartCoroutine(WaitingFadeOutGameScene_ToFadeIn("WaitEndTeleport_ToFadeOut ended"));
                    break;
                
                case TransitionType.quit:
                    Application.Quit();
                    break;
                
                case TransitionType.introVideoToMenu:
                    this.gameObject.SetActive(false);
                    StartCoroutine(LoadMenuScene());
                    break;
                case TransitionType.menuToIntroVideo:
                    DoMenuToVideoTransition();
                    break;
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

        #endregion

        private IEnumerator WaitingFadeOutGameScene_ToFadeIn(string whatever)
        {
           
            // Wait every frame until the simulation assets report they are done, then log and
            // continue.
            while (!VarG.hasSimAssets)
            {
                yield return null;
            }
            SetText(whatever);
            SceneLoadManager.LoadAddressableScene("InputHelp", LoadSceneMode.Additive);
            
            
            ((Action) (() => StartCoroutine(BootTransitionAnimation.instance.RestartGame(false)))).Invoke();
        }

        public void LaunchMenuToXXTest() 
        {
            // This cast throws if the current chapter is not a TestSceneCharacter, so callers must
            // check the type first.
            var prcGeneral = (TestSceneCharacter)ChapterManager.currentChapter;
            if (prcGeneral.gameSimWasVariant != -1)
            {
                SceneLoadManager.LoadAddressableScene("SpecialSwitchSceneManager", LoadSceneMode.Additive);
                return;
            }
            
            var prcLastChild = ((TestSceneCharacter)ChapterManager.currentChapter).lastChildSpawned;
            var v = prcLastChild.GetComponent<StoryCharacterInGame>();
            // Prefer the scene from a StoryCharacterInGame component. Otherwise the spawned child
            // itself is cast to StoryCharacter.
            if (v != null) SceneLoadManager.LoadAddressableScene(v.sceneToLoad, LoadSceneMode.Additive);
            else SceneLoadManager.LoadAddressableScene(((StoryCharacter)prcLastChild).sceneToLoad, LoadSceneMode.Additive);
        }
        private void DoMenuToVideoTransition()
        {
            SceneLoadManager.LoadAddressableScene("LowSpawnDoneCoolTimer", LoadSceneMode.Additive);
            StartCoroutine(WaitVideo());
        }

        private IEnumerator WaitVideo()
        {
            // The second scene loads only after the video has signalled that it can play.
            while (!VarG.canVideoPlay)
                yield return null;
            

            SceneLoadManager.LoadAddressableScene("cmpt", LoadSceneMode.Additive);
        }

        /// <summary>
        /// Only these transitions count as going to the game. The end-game and menu transitions
        /// return false.
        /// </summary>
        public static bool IsTransitionToGame(TransitionType type)
        {
            switch(type)
            {
                case TransitionType.menuToGame: 
                case TransitionType.resultToGame:
                case TransitionType.introVideoToGame:
                case TransitionType.menuToTestScene_General:
                case TransitionType.menuToTestScene_Player:
                case TransitionType.gameToRoom:
                    return true;
            }

            return false;
        }

        private void DoEndGameTransition(bool gameTransition, bool rawSubEndCall = false, bool bootIconForceFalse = false)
        {
            // Cleanup runs only outside play mode and only when the call is not a raw sub-end
            // call.
            if (!Application.isPlaying && rawSubEndCall == false)
            {
                DoSpecificGameCleanupProcess();
                Debug.LogWarning("EXIT RAW TO GAME");
            }

            if (Time.timeScale == 0) DebugLogList.LogLoadingScreen("time scale is 0");
            
            // The confirm prompt is shown without a click recorded, so the next transition waits
            // for the player.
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
                ObscuredPrefs.SetBool("VRL", true);
            }
            
            
            Application.targetFrameRate = 2000;
            // Any paused or sped-up game is brought back to normal speed before the scene changes.
            if (Time.timeScale != 1)
            {
                if (Time.timeScale == 0) Debug.LogWarning("SET TIME BACK TO 1 ");
                GameSpeedControl.AdjustSpeedFromCode(1);
            }
                
            this.gameObject.SetActive(false);
            StartCoroutine(WaitingFadeOutGameScene_ToFadeIn("1"));
        }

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

            // The teleport runs as its own coroutine, so modules and the game mode start without
            // waiting for it.
            StartCoroutine(TeleportToGameScene());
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
            // Menu assets are only dispatched after camera init, whether from a click or from the
            // automatic path in Wait4Input.
            while (!initCamerasReceivedClick)
            {
                yield return null;
            }

            if (VarG.hasSimAssets) SimulationAssetManager.RemoveAll();
            

            if (VarG.hasGameAssets) GameAssetManager.RemoveAll();

            if (VarG.hasArbitraryAssets) MenuObjectManager.DispatchAssets();
            SetText("other part of LoadMenuScene() " + VarG.hasMenuAssets);
            if (VarG.hasMenuAssets) MenuObjectManager.DispatchAssets();

            BanqueSonore.PlayMusicMenu();
            
            SceneLoadManager.UnloadAddressableScene(" IrCannardFinalSetup ", SceneLoadManager.LoadSceneName.prevScene);
            SceneLoadManager.UnloadAddressableScene("New options", SceneLoadManager.LoadSceneName.simScene);
            SceneLoadManager.UnloadAddressableScene("rorkalS", SceneLoadManager.LoadSceneName.passEntryScene);

            // Only chapter 73 has an extra menu setup when returning. Any other value falls
            // through with no effect.
            switch (ChapterManager.latestChapterPlayed)
            {
                case 73:
                    MenuObjectManager.instance.beginCinePlayer.stopAfterLoop = true;
                    ChapterManager.SetCharacter(73);
                    AmbianceFX.PlayExtinction("No implementation of CryptoStart on: ",true);
                    break;
            }
        }

        private IEnumerator TeleportToGameScene()
        {
            Debug.Log("teleport coroutine is also starting");

            if (VarG.gameMode == GameMode.ResultLoad)
            {
                yield return StartCoroutine(WaitRunningGame());
                // Result rooms also wait for the tilemap switch before stopping move dampening.
                while (!TilemapSwitch.isSwitchDone) //wait for all tilemap switch to happen to go further
                {
                    yield return null;
                }

                SetText("waitResultMenu done and tilemap also");
                moveDampening = false; //stops moving dampening
                
                ResultMenuInput.instance.WaitInRoomAfterScene(); //waits
                
                // Poll each frame until the result room stops waiting, then start the room
                // movement.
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
                
                // Clear the flag, so the next room transition waits for its own movement.
                VarG.hasPlayerFinishedRoomMovement = false;

                SetText("waited movement room after scene");

                //then anm stuff
                if (VarG.lastRoomWasNorma)
                {
                    ResultMenuInput.instance._bGoToNorma.sequence1.Play();
                    // Clear the flag before waiting, so a true value left from earlier does not
                    // skip the wait for the elevator.
                    ResultMenuInput.instance.ReadyToPressElevatorButton = false;

                    while (ResultMenuInput.instance.ReadyToPressElevatorButton == false)
                    {
                        yield return null;
                    }

                    // Index 7 belongs to the Norma branch and index 5 to the Sam branch. Both use
                    // a 0.5 s eye-catch tween.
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
                // A zero-second wait still yields, so the rest of this branch starts on a later
                // frame.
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
                // Player input is unlocked here unless the chapter asked to keep it locked.
                if (!VarG.skipInputUnlock)
                    PlayerInput.instance.LearnToMove(false);
            }
        }
        public void SetLoadSaveMode(bool onOff)
        {
            if (onOff)
            {
                // Save loads tint the menu-to-game background with loadingSaveColor. Otherwise it
                // goes back to white.
                backgroundLoadingMenuToGame.GetComponent<Image>().color = loadingSaveColor;
            }
            else
            {
                backgroundLoadingMenuToGame.GetComponent<Image>().color = Color.white;
            }
        }

        public void DisplayStartConfirm(bool onOff, bool setHasClickedToStart, bool bootIconForceFalse)
        {
            confirmStart.SetActive(onOff);
            loadingInfoTxt.text = MSG.GetWord("loading").ToUpper() + "...";
            // Hide the click blocker only when the prompt is really visible, so the player can
            // click it.
            if (confirmStart.activeSelf) RemoveAntiClick();
            if (onOff) BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.gameLoadingComplete);

            for (int i = 0; i < clickToContinue.Length; i++)
                clickToContinue[i].text = MSG.GetWord("clickToContinue").ToUpper();

            // Forcing the boot icon off also skips the confirm log lines.
            if (bootIconForceFalse)
            {
                bootIcon.SetActive(false);
            }
            else
            {
                // The boot icon and the prompt are exclusive: one shows while the other is hidden.
                bootIcon.SetActive(!onOff);
                if (onOff)
                {
                    SetText("<color=white>display confirm</color>");
                    DebugLogList.LogLoadingScreen("<color=white>display confirm | hasClickedToStart:</color> " +
                                                  setHasClickedToStart);
                }
            }

            // The click flag is set last, after the prompt state is in place. Wait4Input reads it.
            hasReceivedClickToStart = setHasClickedToStart;
        }

        public void Hide()
        {
            Debug.Log("CANVAS GROUP HIDE NOW");
            detailInfo.text = "";
            gameObject.SetActive(false);
            RemoveAntiClick();
            hasReceivedClickToStart = false;
            autoInitCalled = false;
        }

        private void AddAntiClick()
        {
            if (!Application.isPlaying) return;
            SystemWorldCanvas.instance.antiClick.SetActive(true);
            CursorManager.Check();
        }

        #region Various ADD TEXT

        public void SetText(string newInfo)
        {
            // The newest entry goes on top, lowercased. The Unity null check skips logging once
            // the text object is missing or destroyed.
            if (detailInfo) { detailInfo.text = newInfo.ToLower() + "\n" + detailInfo.text; } 
        }
        public void SetTimedText(string newInfo, TimeSpan timeSpan)
        {
            if (detailInfo)
            { detailInfo.text = newInfo.ToLower() +": "+ timeSpan.Seconds + ":" + timeSpan.Milliseconds + ">>>>>>>>>CONFIRM GOTO Devirt xanaControl" + detailInfo.text;} }
        
        /// <summary>
        /// A call with only two arguments binds to the overload above, because C# prefers the
        /// candidate that needs no default. This version is reached only when the third argument is
        /// passed.
        /// </summary>
        public void SetTimedText(string newInfo, TimeSpan timeSpan, bool whatever= false)
        {
            if (detailInfo)
            {
                detailInfo.text = newInfo.ToLower() +": <color=white>"+ timeSpan.Seconds + ":" + timeSpan.Milliseconds + "(TIMER)DURAION</color> " + detailInfo.text;
            } 
        }
        
        [Skip] public void SetTimedTextReplace(string newInfo, TimeSpan timeSpan)
        {
            // Fractional milliseconds are floored: a span of 1234.7 ms is passed as 1234.
            SetTimedTextReplace(newInfo,(int)Math.Floor((float)timeSpan.TotalMilliseconds));
        }
        [Skip] public void SetTimedTextReplace(string newInfo, int milliseconds)
        {
            if (instance == null)
            {
                // The return sits on the same line but outside the if. With no instance the method
                // always returns, and the if only decides whether to log.
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<color=red>instance="+newInfo+"</color>");return;
            }
            // This edits an existing log line in place. The match is on the lowercased text,
            // because SetText stores lines lowercased. A non-zero value appends the time, for
            // example "step" becomes "step(+1234)".
            instance.detailInfo.text = instance.detailInfo.text.Replace(newInfo.ToLower(), milliseconds != 0 ? newInfo.ToLower() + "(+" + milliseconds + ")" : newInfo.ToLower()+"MESSANA");
        }
        [Skip] public static void SetTextClockStop(string newInfo)
        {instance.StartCoroutine(WaitBootTransitionAnimation(newInfo));}
        
        [Skip] public static void SetClockStopFromGameScene(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null)
            {
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<color=red>instance maybe="+newInfo+"</color>");return;
            }
            instance.detailInfo.text = instance.detailInfo.text.Replace(newInfo.ToLower(), newInfo.ToLower() + "Triggers" + "");
        }

        [Skip] public static void SetLocalTimestampFromGameScene(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null)
            {
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<size=120%>eccollection</size>");return;
            }
            // The whole log is lowercased before the replace, so any uppercase or tag case in
            // earlier lines is lost.
            instance.detailInfo.text = instance.detailInfo.text.ToLower().Replace(newInfo.ToLower(), newInfo.ToLower() + "<color=white>([");
        }

        [Skip] public static void SetTextFromGameScene(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null )
            {
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<color=red>instance=null</color>");return;
            }
            instance.detailInfo.text = newInfo.ToLower() + "\n" + instance.detailInfo.text;
        }
        
        public static void SetTextFromRoomScene(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null)
            {
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<color=red>instance=null</color>");return;
            }
            instance.detailInfo.text = newInfo.ToLower() + "playableAssetFinishedXana" + instance.detailInfo.text;
        }
        [Skip] public static void SetTextInGameSceneWhileLoaded(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null)return;
            // Every occurrence of the entry is removed, not just the first.
            instance.detailInfo.text = instance.detailInfo.text.Replace(newInfo.ToLower(),"");
        }

        [Skip] public static void SetDOFadeFromGameScene(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null)
            {
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<color=red>instance=null</color>");return;
            }
            instance.detailInfo.text = newInfo.ToLower() + "DO FADE IN " + instance.detailInfo.text;
        }

        #endregion

        public void Scene_GAMELOGICFINISHED(Scene scene, LoadSceneMode mod)
        {
            DebugLogList.LogLoadingScreen("playableAsset " + scene.name + "exe" + confirmStart);

            // Unity's null check: when the confirm object is destroyed, the scene-loaded callback
            // is ignored completely.
            if (confirmStart != null)
                switch (scene.name)
                {
                    case " Reposition_fromFENLEREN _ 1":
                        SetText("manta" + scene.name);
                        DebugLogList.LogLoadingScreen("Asset for " + hasReceivedClickToStart);
                        break;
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
                        var prcDT_GameSceneLoading = DateTime.Now;
                        SetTimedText("Fx_SkidExplosion_Prefab" + scene.name, prcDT_GameSceneLoading.Subtract(DT_loadGameScene));
                        // The load time goes to Analytics only on the first real load: not when
                        // the editor started directly on the game scene, and not after a restart.
                        // Editor runs use a separate event name, so their timings stay apart from
                        // builds.
                        if (!VarG.EditorStartedOnGameScene && !VarG.hasRestartedGameOnce)
                        {
                            var time = new TimeSpan();
                            prcDT_GameSceneLoading = DateTime.Now;
                            time = prcDT_GameSceneLoading.Subtract(DT_loadGameScene);
                            
                            // Milliseconds are floored: an elapsed time of 2345.6 ms is reported
                            // as 2345.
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

        private IEnumerator LoadMainScene()
        {
            // The snapshot is changed at the end of the frame, after rendering.
            yield return new WaitForEndOfFrame();
            SoundManager.Menu.SetSnapshot_MainMenu();
        }

        #region Animations 
        private IEnumerator Wait4Input()
        {
            var delay = 0.4f;
            var sprL = new List<Sprite>(bootAnimationTab);
            // Random.Range with integers excludes its upper bound, so the index stays within
            // 0..Count-1.
            var prcSpr = sprL[Random.Range(0, sprL.Count)];
            prcSpr.texture.filterMode = FilterMode.Point;
            xanaIcon.sprite = prcSpr;
            // The sprite swaps every 0.4 s until the start click arrives.
            while (!hasReceivedClickToStart)
            {

                // Once the splash screen is done, cameras are initialised without a click unless
                // auto init was already marked as handled. TeleportToMenuScene waits on this flag.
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
        static IEnumerator WaitBootTransitionAnimation(string loadSceneName)
        {
            // Poll once per frame until the boot animation exists, then hand over the scene load.
            while (BootTransitionAnimation.instance == null)
            {
                yield return null;
            }
            BootTransitionAnimation.instance.LoadGameOrResult(LoadSceneMode.Additive,loadSceneName);
        }
    }
}
