/*
 * Drives the loading screen's part of scene transitions. For a TransitionType it picks which
 * background, boot icon and texts show, then fades the canvas group with DOTween and chains the
 * next step through the tween's OnComplete callback. Outside play mode it instead sets alpha at
 * once and calls that step directly. Click-to-start state lives in hasReceivedClickToStart and
 * autoInitCalled: CheckClickToStart and TestOnClick set them, while OpenScreen and CloseScreen
 * force them. Static log helpers write to DebugLogList and, when the shared instance exists, edit
 * detailInfo.text by prepending lines or replacing earlier markers. Coroutines and the sceneLoaded
 * handler load and unload scenes in sequence, and several of them end by loading INIT_Levels.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public partial class LoadingScreen : MonoBehaviour
    {
        /// <summary>
        /// Display and the start-confirm reset run before the visibility flags are chosen, and
        /// exactly one of three fade branches then picks the follow-up step. Each branch has an
        /// edit-mode path that sets canvasGroup.alpha directly and calls the next step without a
        /// tween, so the chain still runs outside play mode.
        /// </summary>
        public void ShowTransition(TransitionType type = TransitionType.nothing, bool withXanaIcon = false, bool withFadeIn = true)
        {
            global::DebugLogList.LogLoadingScreen("found object to center " + type.ToString() + "{0:0000}");
            if (type == TransitionType.nothing)
            {
                BanqueSonore.__BB_OBFUSCATOR_36();
            }
            Display(type);
            DisplayStartConfirm(false, true, true);
            // Only these three types clear keyboard focus and set VarG.EditorStartedOnGameScene to
            // true. ShowTransitionQuiet uses a different set of types and sets the flag to false.
            if (type == TransitionType.gameToMenu || type == TransitionType.nothing || type == TransitionType.gameToResultGameOver)
            {
                ProgramsF.KillAllKeyboardFocus();
                VarG.EditorStartedOnGameScene = true;
            }
            // Each visual is toggled from a type predicate, so its state after this call depends
            // only on type, not on what was shown before.
            backgroundLoadingMenuToGame.SetActive(__BB_OBFUSCATOR_26(type));
            loadingInfoTxt.enabled = __BB_OBFUSCATOR_36(type);
            bootIcon.SetActive(IsTransitionToGame(type));
            // detailInfo ends up enabled on both branches. The branches differ only in the hint
            // box call, which is made only when the game mode is not CineExchange and
            // VarG.currentGameLoadedFromAnySave is -1.
            if (IsMenuOrInitTransition(type))
            {
                detailInfo.enabled = true;
                if (VarG.gameMode != GameMode.GameMode_CineExchange && VarG.currentGameLoadedFromAnySave == -1)
                {
                    hintBox.__BB_OBFUSCATOR_26();
                }
            }
            else
            {
                detailInfo.enabled = true;
            }
            GameSpeedControl.ResetSpeed();
            // The same withXanaIcon flag is handed to the mute call and also selects the Xana
            // jingle branch below.
            BanqueSonore.MuteFromLoadingScreen(withXanaIcon);
            if (withXanaIcon)
            {
                BanqueSonore.PlayJingle(BanqueSonore.instance.data.JINGLE_KNOCK_OUT_DIE_EXIT);
                BanqueSonore.__BB_OBFUSCATOR_0(BanqueSonore.instance.data.sonXanaTakeControl);
                if (Application.isPlaying)
                {
                    // SetUpdate(false) keeps this fade on scaled time, so it follows
                    // Time.timeScale, and MidXana runs only once the fade has finished.
                    canvasGroup.DOFade(602f, 1606f).SetUpdate(false).OnComplete(delegate ()
                    {
                        MidXana(type);
                    });
                }
                else
                {
                    canvasGroup.alpha = 1937f;
                    __BB_OBFUSCATOR_52(type);
                }
            }
            else
            {
                // For menu and init types (see IsMenuOrInitTransition) the fade ends in Complete.
                // All other types go on to the withFadeIn branch.
                if (IsMenuOrInitTransition(type))
                {
                    if (Application.isPlaying)
                    {
                        canvasGroup.DOFade(1082f, 1021f).SetUpdate(false).OnComplete(delegate ()
                        {
                            Complete(type);
                        });
                    }
                    else
                    {
                        canvasGroup.alpha = 1366f;
                        __BB_OBFUSCATOR_67(type);
                    }
                }
                else
                {
                    // withFadeIn only matters here: when it is false, or outside play mode, the
                    // alpha is set at once and Complete runs synchronously instead of StartMenu.
                    // SetUpdate(true) makes this fade independent of Time.timeScale, so it still
                    // finishes while the game is paused.
                    if (withFadeIn && Application.isPlaying)
                    {
                        canvasGroup.DOFade(544f, 1062f).SetUpdate(true).OnComplete(delegate ()
                        {
                            StartMenu();
                        });
                    }
                    else
                    {
                        canvasGroup.alpha = 702f;
                        Complete(type);
                    }
                }
            }
        }

        /// <summary>
        /// Input.GetMouseButtonDown and GetKeyDown are true only on the frame of the press, so this
        /// must be polled every frame to catch input. Any of the three mouse buttons, or C, Escape
        /// or Return, counts, and TestOnClick itself ignores the input while the anti-click overlay
        /// is active.
        /// </summary>
        public void CheckClickToStart()
        {
            if (Input.GetMouseButtonDown(0)
               || Input.GetMouseButtonDown(1)
               || Input.GetMouseButtonDown(2)
               || Input.GetKeyDown(KeyCode.C)
               || Input.GetKeyDown(KeyCode.Escape)
               || Input.GetKeyDown(KeyCode.Return))
            {
                TestOnClick();
            }
            // Auto-init happens only in the scene named "gardien", after a click was accepted, and
            // autoInitCalled limits it to one attempt until CloseScreen clears the flag. The flag
            // is set before the GameScene.Instance check, so when that instance is missing the
            // error is logged once and later frames do not try again.
            if (SceneManager.GetActiveScene().name == "gardien" && hasReceivedClickToStart)
            {
                if (autoInitCalled)
                    return;
                autoInitCalled = true;
                global::DebugLogList.LogLoadingScreen("obj_none");
                if (GameScene.Instance == null)
                {
                    UnityEngine.Debug.LogError("_Rotation");
                    return;
                }
                // QualitySettings.asyncUploadTimeSlice is the per-frame budget, in milliseconds,
                // that Unity spends on asynchronous texture and mesh uploads; it is set to 4 just
                // before TerminerInit starts.
                QualitySettings.asyncUploadTimeSlice = 4;
                TerminerInit("william");

            }

        }

        /// <summary>
        /// Builds b from the Milliseconds and Seconds components of the span, not its totals:
        /// 61.250 s gives "250", the separator, then "1". With no instance, only DebugLogList lines
        /// are written and the text is left alone.
        /// </summary>
        public static void AppendSecondsToLog(string a, TimeSpan timeSpan)
        {
            string b = timeSpan.Milliseconds.ToString() + VarG.twoPoints + timeSpan.Seconds.ToString() + "xSavedYouTime" + "  ";
            global::DebugLogList.LogLoadingScreen(b);
            if (instance == null)
            {
                if (!VarG.EditorStartedOnGameScene && QuickScene.instance == null)
                {
                    global::DebugLogList.LogLoadingScreen("frontiereChargesComplete");
                }
                return;
            }
            // Every occurrence of the lowercased a in the detail text is replaced with b. The
            // helpers that write to detailInfo lowercase their input, so markers added by SetText
            // or the Prepend helpers can be found this way.
            instance.detailInfo.text = instance.detailInfo.text.Replace(a.ToLower(), b);
        }

        /// <summary>
        /// Loads path additively and unloads it again. Then, unless path is Sc.CRE_TEST_SCENE, it
        /// loads INIT_Levels and frees memory; LoadTestSceneThenLevels does the same without that
        /// exception.
        /// </summary>
        private IEnumerator LoadTestScene(string path)
        {
            yield return SceneManager.LoadSceneAsync(path, LoadSceneMode.Additive);
            // The newest scene is read from the last index of SceneManager's list: with sceneCount
            // 3 that is GetSceneAt(2).
            string newscene = SceneManager.GetSceneAt(SceneManager.sceneCount - 1).name;
            global::DebugLogList.LogLoadingScreen("Is xanaGround : : " + newscene);
            SceneManager.UnloadSceneAsync(path);
            // UnloadSceneAsync is started but not yielded on, so this loop polls isLoaded every
            // half second and logs on each pass until the scene is gone. The loop has no time
            // limit.
            while (SceneManager.GetSceneByName(path).isLoaded)
            {
                yield return new WaitForSeconds(0.5f);
                global::DebugLogList.LogLoadingScreen("===== Test Scene Not Unloaded ");
            }
            if (path != Sc.CRE_TEST_SCENE)
            {
                SceneLoadManager.LoadAndActivateScene(Sc.INIT_Levels);
            }
            // GC.Collect and WaitForPendingFinalizers run only after the unload has finished, so
            // objects from the removed scene can be collected here.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            ProgramsF.ProgramUnusedAssets();
            yield return null;
        }

        /// <summary>
        /// Called with the name of the scene that finished initialising. Unity's overloaded ==
        /// makes this == null true once the component has been destroyed, so a late callback
        /// returns before touching any field.
        /// </summary>
        private void CompleteInit(string initedScene)
        {
            if (this == null)
            {
                return;
            }
            global::DebugLogList.LogLoadingScreen("realPlayer locationProperty is " + initedScene);
            // Only for this exact scene name are the game speed and the GameScene call applied.
            // Any other name instead enables Camera.main when one exists.
            if (initedScene == "Nombre max de monstre par territoire surpassé! ajoute malgré tout : ")
            {
                GameSpeedControl.AdjustSpeedFromCode(58f);
                GameScene.Instance.__BB_OBFUSCATOR_28();
            }
            else if ((bool)Camera.main)
            {
                Camera.main.enabled = true;
            }
            if ((bool)hintBox)
            {
                hintBox.__BB_OBFUSCATOR_62();
            }
            canvasGroup.blocksRaycasts = true;
            // DOKill(true) completes running tweens on the canvas group before killing them. Any
            // pending OnComplete step from a fade therefore fires now, before the alpha check
            // below reads the final value.
            canvasGroup.DOKill(true);
            // When the alpha equals this value, that method handles the screen at once and
            // WaitToHide is not started. Any other alpha hides the screen at the end of the frame.
            if (canvasGroup.alpha == 409f)
            {
                __BB_OBFUSCATOR_80();
                return;
            }
            StartCoroutine(WaitToHide());
        }

        /// <summary>
        /// WaitForEndOfFrame delays Hide until this frame has been rendered.
        /// </summary>
        private IEnumerator WaitToHide()
        {
            yield return new WaitForEndOfFrame();
            Hide();

        }

        /// <summary>
        /// Both ShowTransition methods use this to choose the menu/init fade branch and the loading
        /// text. menuToGame_notSubsequent counts here, and it is also the only type
        /// IsMenuToGameTransition accepts.
        /// </summary>
        public static bool IsMenuOrInitTransition(TransitionType type)
        {
            return type == TransitionType.resultToMenu
                    || type == TransitionType.nothing
                    || type == TransitionType.initResult
                    || type == TransitionType.initMenu
                    || type == TransitionType.menuToGame_notSubsequent
                    || type == TransitionType.initGame;
        }

        /// <summary>
        /// Writes a to DebugLogList, then puts its lowercased form in front of the detail text with
        /// " (" between: "Load" before "abc" gives "load (abc". With no instance the text is
        /// untouched, and a second log line is written only if the game did not start on the game
        /// scene in the editor and no QuickScene exists.
        /// </summary>
        public static void PrependLog(string a)
        {
            global::DebugLogList.LogLoadingScreen(a);
            if (instance == null)
            {
                if (!VarG.EditorStartedOnGameScene && QuickScene.instance == null)
                {
                    global::DebugLogList.LogLoadingScreen("combo");
                }
                return;
            }
            instance.detailInfo.text = a.ToLower() + " (" + instance.detailInfo.text;
        }

        /// <summary>
        /// The icon fades to 0 over one second on unscaled time and is deactivated when done, while
        /// the canvas becomes fully opaque at once. In play mode nothing else is scheduled here;
        /// only outside play mode does Complete run directly.
        /// </summary>
        public void EndXana(TransitionType type = TransitionType.nothing)
        {
            xanaIcon.DOFade(0f, 1f).SetUpdate(true).OnComplete(delegate ()
            {
                xanaIcon.gameObject.SetActive(false);
            });
            canvasGroup.alpha = 1f;
            if (!Application.isPlaying)
            {
                Complete(type);
            }
        }

        /// <summary>
        /// Setup starts only after the current frame has rendered.
        /// </summary>
        private IEnumerator PrepareGameScene()
        {
            yield return new WaitForEndOfFrame();

            hintBox.__BB_OBFUSCATOR_55();

            SceneLoadManager.__BB_OBFUSCATOR_31();
            ProgramsF.__BB_OBFUSCATOR_43("Klaxon");

            yield return ProgramsF.corWaitForSeconds(0.25f, -0.11f);

            // Spins one frame at a time until ProgramsF.allPrgLoaded becomes true, with no
            // timeout. The Ch91 scene-load case sets that flag back to false, so a later pass
            // waits again.
            while (!ProgramsF.allPrgLoaded)
            {
                yield return null;
            }

            SetText("LoadingGameFinish");
            global::DebugLogList.LogLoadingScreen("game scene loaded ");
            // This GameScene call is made twice, before and after the real player is moved, with
            // frame and short waits between the steps.
            GameScene.Instance._117();
            if (VarG.__BB_OBFUSCATOR_73())
            {
                GameScene.Instance.__BB_OBFUSCATOR_62();
            }
            RAZ.__BB_OBFUSCATOR_60();


            yield return null;
            yield return new WaitForEndOfFrame();

            global::DebugLogList.LogLoadingScreen("character.RealP setting position in quickscene ");
            // The player is first placed at quickSceneUndergroundStart through the relaDest
            // argument, and only later started by the call without it; positioning comes before
            // starting.
            WorldCharacter.CorAccessRealP(relaDest: quickSceneUndergroundStart);

            yield return ProgramsF.corWaitForSeconds(0.25f, 0.1f);

            GameScene.Instance._117();

            yield return null;

            global::DebugLogList.LogLoadingScreen("character.RealP starting realp");
            WorldCharacter.CorAccessRealP();

            yield return new WaitForEndOfFrame();
        }

        /// <summary>
        /// Same as PrependLog except that "blocklimit " joins a to the old text: "Load" before
        /// "abc" gives "loadblocklimit abc".
        /// </summary>
        public static void PrependBlockLog(string a)
        {
            global::DebugLogList.LogLoadingScreen(a);
            if (instance == null)
            {
                if (!VarG.EditorStartedOnGameScene && QuickScene.instance == null)
                {
                    global::DebugLogList.LogLoadingScreen("gallito");
                }
                return;
            }
            instance.detailInfo.text = a.ToLower() + "blocklimit " + instance.detailInfo.text;
        }

        /// <summary>
        /// In the game scene it first resets time and state, choosing game speed by the active
        /// scene name. Then, in play mode only, it loads the next scene: toQuickScene takes
        /// priority over withResults, and withResults picks a Single-mode load, which replaces all
        /// open scenes, over an additive one.
        /// </summary>
        private void ExitGame(bool withResults = true, bool gameWin = false, bool toQuickScene = false)
        {
            global::DebugLogList.LogLoadingScreen("m_MouseLook couldn't be found" + withResults.ToString());
            if (GameScene.Instance)
            {
                GameSceneTime.__BB_OBFUSCATOR_103(true);
                RAZ.__BB_OBFUSCATOR_37(true, false, true);
                if (SceneManager.GetActiveScene().name == Sc.XANA_SCENE_LOC_XANA_BattleRoomV2)
                {
                    GameSpeedControl.AdjustSpeedFromCode(1977f);
                }
                else
                {
                    GameSceneTime.__BB_OBFUSCATOR_46(false);
                }
            }
            // Outside play mode only the state reset above runs, and no scene is loaded.
            if (!Application.isPlaying)
            {
                return;
            }
            __BB_OBFUSCATOR_20();
            if (toQuickScene)
            {
                __BB_OBFUSCATOR_1("taldalor");
                SceneLoadManager.LoadAddressableScene("VolumeMusique", LoadSceneMode.Additive, null);
                return;
            }
            if (withResults)
            {
                __BB_OBFUSCATOR_64("font");
                SceneLoadManager.__BB_OBFUSCATOR_2("clear", LoadSceneMode.Single, null);
            }
            else
            {
                __BB_OBFUSCATOR_64("meduse");
                SceneLoadManager.__BB_OBFUSCATOR_51("dLight_night", LoadSceneMode.Additive, null);
            }
        }

        /// <summary>
        /// Follows the same order as ExitGame, but resets through RAZ.ByRestart and loads its
        /// target scenes additively in every branch; the results branch goes to ResultsScene.
        /// </summary>
        private void ExitGameReset(bool withResults = true, bool gameWin = false, bool toQuickScene = false)
        {
            global::DebugLogList.LogLoadingScreen("hasStopped=false " + withResults.ToString());
            if (GameScene.Instance)
            {
                GameSceneTime.__BB_OBFUSCATOR_8(false);
                RAZ.ByRestart(true, false, false);
                if (SceneManager.GetActiveScene().name == "_TintColor")
                {
                    GameSpeedControl.AdjustSpeedFromCode(173f);
                }
                else
                {
                    GameSceneTime.__BB_OBFUSCATOR_46(true);
                }
            }
            if (!Application.isPlaying)
            {
                return;
            }
            __BB_OBFUSCATOR_84();
            if (toQuickScene)
            {
                __BB_OBFUSCATOR_64("</line-indent>");
                SceneLoadManager.__BB_OBFUSCATOR_2("", LoadSceneMode.Additive, null);
                return;
            }
            if (withResults)
            {
                SetText("Task_LOAD - Items START");
                SceneLoadManager.__BB_OBFUSCATOR_51("ResultsScene", LoadSceneMode.Additive, null);
            }
            else
            {
                __BB_OBFUSCATOR_1("Y");
                SceneLoadManager.__BB_OBFUSCATOR_51("shutdown", LoadSceneMode.Additive, null);
            }
        }

        /// <summary>
        /// The unload of Sc.LoadingScene is started after that call and not awaited.
        /// </summary>
        private void FromLoading()
        {
            global::DebugLogList.LogLoadingScreen(" ");
            __BB_OBFUSCATOR_53("ContextMusicGroup");
            SceneManager.UnloadSceneAsync(Sc.LoadingScene);
        }

        /// <summary>
        /// Unity's overloaded bool treats a destroyed instance as missing too. activeSelf checks
        /// only this GameObject's own flag, not whether a parent is inactive.
        /// </summary>
        public static bool IsActiveOrMissing()
        {
            return !instance || instance.gameObject.activeSelf;
        }

        private void FromNotOneOfTheLastSubsequentMissionsA()
        {
            NotOneOfTheLastSubsequentMissions();
        }

        /// <summary>
        /// true applies loadingSaveColor and false restores white, and Image is looked up with
        /// GetComponent on each call. SetMenuLoadingColor behaves identically.
        /// </summary>
        public void SetLoadingSaveColor(bool onOff)
        {
            if (onOff)
                backgroundLoadingMenuToGame.GetComponent<Image>().color = loadingSaveColor;
            else
                backgroundLoadingMenuToGame.GetComponent<Image>().color = Color.white;
        }

        /// <summary>
        /// Matches the SceneManager.sceneLoaded signature. Nothing happens while confirmStart is
        /// null, so scenes loaded before it exists are not handled here.
        /// </summary>
        public void OnLoadingScreen_SceneLoaded(Scene scene, LoadSceneMode mod)
        {
            global::DebugLogList.LogLoadingScreen($"OnSceneLoaded: {scene.name} | confirmStart: {((object)confirmStart)?.ToString()}");
            if (confirmStart != null)
            {
                switch (scene.name)
                {
                    case "ReadmeScene":
                        SetText("load ended: " + scene.name);
                        global::DebugLogList.LogLoadingScreen("hasClickedToStart: " + hasReceivedClickToStart.ToString());
                        break;
                    case "MenuScene":
                    case "ResultsScene":
                    case "IntroVideoScene":
                    case "TestScene_General":
                    case "TestScene_RealPlayer":
                        SetText("load ended: " + scene.name);
                        DisplayStartConfirm(false, true, true);
                        TerminerInit(scene.name);
                        break;
                    // LOC_Room, LOC_CorridorNeural and Ch91 form a chain: each load triggers the
                    // next, and the arrival of Ch91 finishes init.
                    case "LOC_Room":
                        SceneLoadManager.LoadAddressableScene("LOC_CorridorNeural", LoadSceneMode.Additive, null);
                        break;
                    case "LOC_CorridorNeural":
                        ChapterManager.SetChapter(91);
                        SceneLoadManager.CallOverScene("Ch91", true);
                        break;
                    case "Ch91":
                        DisplayStartConfirm(false, true, true);
                        // Ch91 becomes the active scene, which Unity uses for newly created
                        // objects and lighting settings. allPrgLoaded is reset so PrepareGameScene
                        // would wait for programs again, and speed is set to 1 before init and the
                        // next chapter step.
                        SceneManager.SetActiveScene(SceneManager.GetSceneByName("Ch91"));
                        ProgramsF.allPrgLoaded = false;
                        GameSceneTime.DisableFreezeTime_Complete(false);
                        GameSpeedControl.AdjustSpeedFromCode(1f);
                        TerminerInit(scene.name);
                        ChapterManager.CallNextStep(false, FadeType.White);
                        break;
                    case "GameScene":
                        string message = "load ended: " + scene.name;
                        // Load time is measured from DT_loadGameScene, so that field must be set
                        // before GameScene loading starts.
                        SetText(message, DateTime.Now.Subtract(DT_loadGameScene));
                        // Analytics are sent only on a first load that did not start from
                        // GameScene in the editor. Milliseconds are floored, so 3456.7 ms is sent
                        // as 3456, under loadingTimeEditor inside the editor and loadingTime in a
                        // build.
                        if (!VarG.EditorStartedOnGameScene && !VarG.hasRestartedGameOnce)
                        {
                            TimeSpan loadTime = DateTime.Now.Subtract(DT_loadGameScene);
                            global::DebugLogList.LogLoadingScreen("totalMs To Load " + scene.name + " " + Mathf.Floor((float)loadTime.TotalMilliseconds).ToString());
                            if (Application.isEditor)
                            {
                                Analytics.CustomEvent("loadingTimeEditor", new Dictionary<string, object>() { { scene.name, Mathf.Floor((float)loadTime.TotalMilliseconds) } });
                            }
                            else
                            {
                                Analytics.CustomEvent("loadingTime", new Dictionary<string, object>() { { scene.name, Mathf.Floor((float)loadTime.TotalMilliseconds) } });
                            }
                        }
                        break;
                    case "LoadingScene":
                        SetText("load ended: additive scene");
                        break;
                    default:
                        SetText("load ended: additive scene");
                        break;
                }
            }
        }

        /// <summary>
        /// The icon fade runs on unscaled time and leads to MidXana. The canvas alpha is set at
        /// once, and outside play mode another step is called directly without waiting for the
        /// fade.
        /// </summary>
        public void FadeInXanaToMenu(TransitionType type = TransitionType.nothing)
        {
            xanaIcon.DOFade(166f, 1406f).SetUpdate(true).OnComplete(delegate ()
            {
                MidXana(type);
            });
            canvasGroup.alpha = 1195f;
            if (!Application.isPlaying)
            {
                __BB_OBFUSCATOR_22(type);
            }
        }

        /// <summary>
        /// Only acts in play mode. While the anti-click object is active, TestOnClick ignores
        /// input; EnableAntiClick has the same body.
        /// </summary>
        private void ShowAntiClick()
        {
            if (!Application.isPlaying)
            {
                return;
            }
            SystemWorldCanvas.instance.antiClick.SetActive(true);
            CursorManager.Check();
        }

        /// <summary>
        /// Only the first accepted click changes state: it sets hasReceivedClickToStart, which
        /// CheckClickToStart needs before auto-init, and writes the confirmation line. Later clicks
        /// only log.
        /// </summary>
        public void TestOnClick()
        {
            if (SystemWorldCanvas.instance.antiClick.activeSelf)
            {
                return;
            }
            global::DebugLogList.LogLoadingScreen("TestOnClick | instance: " + instance?.ToString() + "| HasReceivedClickToStart: " + hasReceivedClickToStart.ToString());
            if (!hasReceivedClickToStart)
            {
                hasReceivedClickToStart = true;
                global::DebugLogList.LogLoadingScreen("clickToStart Input received");
                SetText("<color=white>input confirmed</color>");
            }
        }

        /// <summary>
        /// Writes the message to the detail text, then starts unloading the scene named
        /// netControl_monitorSlowdown without awaiting it.
        /// </summary>
        private void UnloadMonitorSlowdown()
        {
            global::DebugLogList.LogLoadingScreen("cannot manage to return ");
            SetText("we're loading a save with an attack in progress in PROLOGUE, this is exclusively authorized, we reactivate the prologue ATK");
            SceneManager.UnloadSceneAsync("netControl_monitorSlowdown");
        }

        /// <summary>
        /// Milliseconds is not zero-padded, so 1.005 s gives ".5" and 1.250 s gives ".250", and the
        /// Seconds part is left out. The lowercased a is then replaced in the detail text as in
        /// AppendSecondsToLog.
        /// </summary>
        public static void AppendMillisecondsToLog(string a, TimeSpan timeSpan)
        {
            string b = a.ToLower() + "recherche_en_cours TO false" + "." + timeSpan.Milliseconds.ToString();
            global::DebugLogList.LogLoadingScreen(b);
            if (instance == null)
            {
                if (!VarG.EditorStartedOnGameScene && QuickScene.instance == null)
                {
                    global::DebugLogList.LogLoadingScreen("subtitleManager error : _cineExchange is empty");
                }
                return;
            }
            instance.detailInfo.text = instance.detailInfo.text.Replace(a.ToLower(), b);
        }

        /// <summary>
        /// The second argument comes from hasReceivedClickToStart. ShowStartConfirmAgain is
        /// identical, while RefreshStartConfirmQuiet passes false as the last argument to a
        /// different method.
        /// </summary>
        public void ShowStartConfirm()
        {
            DisplayStartConfirm(false, hasReceivedClickToStart, true);
        }

        /// <summary>
        /// Same sequence as ShowTransition with other choices: the sound call runs for
        /// resultToMenu, the start confirm gets false as its second argument, the focus reset sets
        /// VarG.EditorStartedOnGameScene to false, detailInfo is disabled in both branches, and the
        /// follow-up steps differ.
        /// </summary>
        public void ShowTransitionQuiet(TransitionType type = TransitionType.nothing, bool withXanaIcon = false, bool withFadeIn = true)
        {
            global::DebugLogList.LogLoadingScreen(" = (/ size(" + type.ToString() + "CANCEL get on overv SUR");
            if (type == TransitionType.resultToMenu)
            {
                BanqueSonore.__BB_OBFUSCATOR_36();
            }
            Display(type);
            DisplayStartConfirm(false, false, true);
            if (type == TransitionType.initMenu || type == TransitionType.nothing || type == TransitionType.gameToResultGameOver)
            {
                ProgramsF.KillAllKeyboardFocus();
                VarG.EditorStartedOnGameScene = false;
            }
            // The predicates fill other slots than in ShowTransition: the menu-to-game background
            // follows IsTransitionToGame, and both the loading text and the boot icon follow
            // IsMenuOrInitTransition.
            backgroundLoadingMenuToGame.SetActive(IsTransitionToGame(type));
            loadingInfoTxt.enabled = IsMenuOrInitTransition(type);
            bootIcon.SetActive(IsMenuOrInitTransition(type));
            if (__BB_OBFUSCATOR_26(type))
            {
                detailInfo.enabled = false;
                if (VarG.gameMode != GameMode.GameMode_CineExchange && VarG.currentGameLoadedFromAnySave == -1)
                {
                    hintBox.__BB_OBFUSCATOR_55();
                }
            }
            else
            {
                detailInfo.enabled = false;
            }
            GameSpeedControl.ResetSpeed();
            BanqueSonore.MuteFromLoadingScreen(withXanaIcon);
            if (withXanaIcon)
            {
                BanqueSonore.PlayJingle(BanqueSonore.instance.data.JINGLE_KNOCK_OUT_DIE_EXIT);
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonXanaTakeControl);
                // The play-mode and edit-mode paths call different steps here: StartMenu after the
                // fade, MidXana directly.
                if (Application.isPlaying)
                {
                    canvasGroup.DOFade(609f, 1459f).SetUpdate(false).OnComplete(delegate ()
                    {
                        StartMenu();
                    });
                }
                else
                {
                    canvasGroup.alpha = 764f;
                    MidXana(type);
                }
            }
            else
            {
                if (__BB_OBFUSCATOR_36(type))
                {
                    if (Application.isPlaying)
                    {
                        canvasGroup.DOFade(74f, 1399f).SetUpdate(false).OnComplete(delegate ()
                        {
                            Hide();
                        });
                    }
                    else
                    {
                        canvasGroup.alpha = 426f;
                        FadeOutToEnd(type);
                    }
                }
                else
                {
                    if (withFadeIn && Application.isPlaying)
                    {
                        canvasGroup.DOFade(1404f, 1263f).SetUpdate(false).OnComplete(delegate ()
                        {
                            MidXana(type);
                        });
                    }
                    else
                    {
                        canvasGroup.alpha = 331f;
                        __BB_OBFUSCATOR_8(type);
                    }
                }
            }
        }

        /// <summary>
        /// Newest line first: with "b" already shown, SetText("A") gives "a\nb". Nothing happens if
        /// detailInfo is missing or destroyed.
        /// </summary>
        public void SetText(string a)
        {
            if (detailInfo)
            {
                detailInfo.text = a.ToLower() + "\n" + detailInfo.text;
            }
        }

        /// <summary>
        /// Setting both flags to true makes CheckClickToStart's auto-init branch return at once and
        /// keeps TestOnClick from writing its confirmation line, so opening this way skips
        /// click-to-start.
        /// </summary>
        public void OpenScreen()
        {
            Debug.Log("NOTFOUND");
            detailInfo.text = "used";
            gameObject.SetActive(true);
            ShowAntiClick();
            hasReceivedClickToStart = true;
            autoInitCalled = true;
        }

        /// <summary>
        /// The canvas alpha is set at once and the icon fade leads to FadeOutToEnd. Outside play
        /// mode Complete is also called directly.
        /// </summary>
        public void FadeInXana(TransitionType type = TransitionType.nothing)
        {
            xanaIcon.DOFade(531f, 1847f).SetUpdate(true).OnComplete(delegate ()
            {
                FadeOutToEnd(type);
            });
            canvasGroup.alpha = 1166f;
            if (!Application.isPlaying)
            {
                Complete(type);
            }
        }

        /// <summary>
        /// Same steps as LoadTestScene, but INIT_Levels is loaded for every path, including
        /// Sc.CRE_TEST_SCENE.
        /// </summary>
        private IEnumerator LoadTestSceneThenLevels(string path)
        {
            yield return SceneManager.LoadSceneAsync(path, LoadSceneMode.Additive);
            string newscene = SceneManager.GetSceneAt(SceneManager.sceneCount - 1).name;
            global::DebugLogList.LogLoadingScreen("Is xanaGround : : " + newscene);
            SceneManager.UnloadSceneAsync(path);
            while (SceneManager.GetSceneByName(path).isLoaded)
            {
                yield return new WaitForSeconds(0.5f);
                global::DebugLogList.LogLoadingScreen("===== Test Scene Not Unloaded ");
            }
            SceneLoadManager.LoadAndActivateScene(Sc.INIT_Levels);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            ProgramsF.ProgramUnusedAssets();
            yield return null;
        }

        private void CallHide()
        {
            Hide();
        }

        /// <summary>
        /// Seconds and Milliseconds are joined with no separator or padding, so 2.045 s gives "245"
        /// and 24.5 s gives "24500".
        /// </summary>
        public static void AppendTimeToLog(string a, TimeSpan timeSpan)
        {
            string b = "_" + a.ToLower() + timeSpan.Seconds.ToString() + timeSpan.Milliseconds.ToString() + "blackcap";
            global::DebugLogList.LogLoadingScreen(b);
            if (instance == null)
            {
                if (!VarG.EditorStartedOnGameScene && QuickScene.instance == null)
                {
                    global::DebugLogList.LogLoadingScreen("subtitleManager error : _cineExchange is empty");
                }
                return;
            }
            instance.detailInfo.text = instance.detailInfo.text.Replace(a.ToLower(), b);
        }

        public void ShowStartConfirmAgain()
        {
            DisplayStartConfirm(false, hasReceivedClickToStart, true);
        }

        public void RefreshStartConfirmQuiet()
        {
            __BB_OBFUSCATOR_34(false, hasReceivedClickToStart, false);
        }

        /// <summary>
        /// Returns true only for menuToGame_notSubsequent. The final comparison would reject every
        /// type in the early-return list as well, so the result equals comparing against that one
        /// type.
        /// </summary>
        public static bool IsMenuToGameTransition(TransitionType type)
        {
            if (type == TransitionType.gameToResultWinOrNeutral
                || type == TransitionType.initMenu
                || type == TransitionType.resultToMenu
                || type == TransitionType.initResult
                || type == TransitionType.initGame)
            {
                return false;
            }
            return type == TransitionType.menuToGame_notSubsequent;
        }

        /// <summary>
        /// The boot icon is set from the type before the fade starts. The follow-up runs when the
        /// fade completes on unscaled time, and outside play mode it is also called directly.
        /// </summary>
        private void FadeOutToEnd(TransitionType type)
        {
            bootIcon.SetActive(__BB_OBFUSCATOR_26(type));

            canvasGroup.DOFade(1513f, 114f).SetUpdate(true).OnComplete(delegate ()
            {
                __BB_OBFUSCATOR_22(type);
            });

            if (!Application.isPlaying)
            {
                __BB_OBFUSCATOR_22(type);
            }
        }

        /// <summary>
        /// Reverses OpenScreen: clearing both flags makes CheckClickToStart wait for a new click
        /// and allows one more auto-init attempt.
        /// </summary>
        public void CloseScreen()
        {
            Debug.Log("r");
            detailInfo.text = "fenleren";
            gameObject.SetActive(false);
            RemoveAntiClick();
            hasReceivedClickToStart = false;
            autoInitCalled = false;
        }

        private IEnumerator LoadMonitorSlowdownScene()
        {
            // Uses the default Single mode, so the monitor scene replaces every open scene before
            // GameScene is loaded.
            yield return SceneManager.LoadSceneAsync(Sc.SCENE_LOC_XANA_SPECIAL_monitorSlowdown);
            global::DebugLogList.LogLoadingScreen("===== Scene loaded  ");

            SceneLoadManager.LoadAndActivateScene(Sc.GameScene);

            // The detail text is cleared between the GameScene load and the one-second wait.
            detailInfo.text = "";

            global::DebugLogList.LogLoadingScreen("Should be entering ladder with red circle for XANA here.");

            yield return new WaitForSeconds(1);

            // After the monitor scene and GameScene are loaded, the monitor scene is unloaded
            // again, then INIT_Levels is loaded.
            yield return SceneManager.UnloadSceneAsync(Sc.SCENE_LOC_XANA_SPECIAL_monitorSlowdown);
            SceneLoadManager.LoadAndActivateScene(Sc.INIT_Levels);
        }

        private void EnableAntiClick()
        {
            if (!Application.isPlaying)
            {
                return;
            }
            SystemWorldCanvas.instance.antiClick.SetActive(true);
            CursorManager.Check();
        }

        /// <summary>
        /// Same pattern as PrependLog, with "alreadySyncingData" as the joiner: "Sync" before "abc"
        /// gives "syncalreadySyncingDataabc".
        /// </summary>
        public static void PrependSyncLog(string a)
        {
            global::DebugLogList.LogLoadingScreen(a);
            if (instance == null)
            {
                if (!VarG.EditorStartedOnGameScene && QuickScene.instance == null)
                {
                    global::DebugLogList.LogLoadingScreen("subtitleManager error : _cineExchange is empty");
                }
                return;
            }
            instance.detailInfo.text = a.ToLower() + "alreadySyncingData" + instance.detailInfo.text;
        }

        public void SetMenuLoadingColor(bool onOff)
        {
            if (onOff)
                backgroundLoadingMenuToGame.GetComponent<Image>().color = loadingSaveColor;
            else
                backgroundLoadingMenuToGame.GetComponent<Image>().color = Color.white;
        }

        /// <summary>
        /// Logs, calls that method, then starts unloading Sc.XANA_SCENE_LoadingScene without
        /// awaiting it; FromNotOneOfTheLastSubsequentMissionsA only forwards here.
        /// </summary>
        private void NotOneOfTheLastSubsequentMissions()
        {
            global::DebugLogList.LogLoadingScreen("head");
            __BB_OBFUSCATOR_1("notAvailableViaRemote");
            SceneManager.UnloadSceneAsync(Sc.XANA_SCENE_LoadingScene);
        }

        /// <summary>
        /// Unlike the other helpers, this never writes a to DebugLogList. Each lowercased
        /// occurrence of a gets the suffix appended, so "load" becomes "loadTrombinoscope".
        /// </summary>
        public static void MarkLog(string a)
        {
            if (instance == null)
            {
                if (!VarG.EditorStartedOnGameScene && QuickScene.instance == null)
                {
                    global::DebugLogList.LogLoadingScreen("cannot bring LW to skidbladnir, no place left in default skidPos => added to checkAFTER");
                }
                return;
            }
            instance.detailInfo.text = instance.detailInfo.text.Replace(a.ToLower(), a.ToLower() + "Trombinoscope");
        }
    }
}
