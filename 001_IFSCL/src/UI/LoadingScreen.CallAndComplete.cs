/*
 * Drives the loading screen through every scene transition. Call shows the visuals for a
 * transition type, then picks a fade path that ends in Complete. Complete either asks
 * SceneLoadManager for the next scene, starts a loading coroutine, or tears down a running game.
 * The sceneLoaded handler registered in Awake finishes setup once the named scene arrives. Timing
 * lines pile up in detailInfo, and some load timings are also sent to Unity Analytics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Analytics;
using TMPro;
using UnityEngine.Playables;
using UnityEngine.Video;
using UnityEngine.Events;

namespace IFSCL.UI
{
    public partial class LoadingScreen : MonoBehaviour
    {
        // Set when the player is shown the content-not-visible state; stays DateTime.MinValue until then.
        private DateTime DT_contentEnnemieNotVisible;

        /// <summary>
        /// Tears down any running game, then loads one scene. toQuickScene is checked first and
        /// loads LOC_Room. Otherwise withResults true loads ResultsScene and false loads MenuScene.
        /// For example, gameToMenu passes (false, false, false) and ends in MenuScene.
        /// </summary>
        void DoEndGameTransition(bool withResults = true, bool gameWin = false, bool toQuickScene=false)
        {
            DebugLogList.LogLoadingScreen("Filtre End Transition called - withResults: " + withResults.ToString());
            // Teardown runs only when a game scene instance exists, and it finishes before any
            // load is requested.
            if (GameScene.Instance != null)
            { 
                GameSceneTime.EnablePauseAndFreeze(false);
                RAZ.ByRestart(true, true, false);
                // Only a scene named exactly "GameScene" gets speed 0 here; any other active scene
                // instead goes through DisableFreezeTime_Start(true).
                if (SceneManager.GetActiveScene().name == "GameScene")
                { 
                    GameSpeedControl.AdjustSpeedFromCode(0f);
                }
                else
                {
                    GameSceneTime.DisableFreezeTime_Start(true);
                }
            }
            // Outside play mode the method stops after teardown, so no anti-click is added and no
            // scene load is requested.
            if (!Application.isPlaying) { return; }
            AddAntiClick();
            if (toQuickScene)
            {
                SetText("load started: Room");
                SceneLoadManager.LoadAddressableScene("LOC_Room");
            }
            else if (withResults)
            {
                SetText("load started: ResultsScene");
                SceneLoadManager.LoadAddressableScene("ResultsScene");
            }
            else
            {
                SetText("load started: MenuScene");
                SceneLoadManager.LoadAddressableScene("MenuScene");
            }
        }

        /// <summary>
        /// Entry point for a transition. One of three fade paths applies. With withXanaIcon, the
        /// screen fades to 0 over 0.5s and then calls MidXana. On transitions into the game, it
        /// fades to 0.5 and then MidBoot fades to 1 and calls Complete. Every other type fades to 1
        /// over 0.8s and then calls Complete. Outside play mode, alpha is set directly and the next
        /// step runs at once. SetUpdate(true) runs each tween on unscaled time, so the fades still
        /// finish when Time.timeScale is 0.
        /// </summary>
        public void Call(TransitionType type = TransitionType.nothing, bool withXanaIcon = false, bool withFadeIn = true)
        {
            DebugLogList.LogLoadingScreen("<color=orange>Transition : " + type.ToString() + "</color>");

            // Jingles are faded out only for gameToMenu.
            if (type == TransitionType.gameToMenu) { BanqueSonore.FadeOutJingles(); }
            Display(type); // The big filter that may contains a video, or a list of stuff, or stuff if going to game, or quick display stuff 
            DisplayStartConfirm(false, false, true); // No clickToStart with the big filter (it contains auto init button)
            // Clearing EditorStartedOnGameScene for the three game-ending types matters later.
            // LoadGameScene and the GameScene load handler skip their analytics while that flag is
            // true, so the next game gets counted.
            if (type == TransitionType.gameToResultGameOver || type == TransitionType.gameToResultWinOrNeutral || type == TransitionType.gameToMenu)
            {
                ProgramsF.KillAllKeyboardFocus();
                VarG.EditorStartedOnGameScene = false;
            }


            // One IsTransitionToGame check drives the background, loading text, boot icon and
            // detailInfo, so all four appear only on transitions into the game.
            backgroundLoadingMenuToGame.SetActive(IsTransitionToGame(type));
            loadingInfoTxt.enabled = IsTransitionToGame(type); // "loading" below clickToStart

            bootIcon.SetActive(IsTransitionToGame(type));

            if (IsTransitionToGame(type))
            {
                detailInfo.enabled = true;
                // The hint appears only outside Story mode and only when
                // currentGameLoadedFromAnySave is -1.
                if (VarG.gameMode != GameMode.Story && VarG.currentGameLoadedFromAnySave == -1) 
                { 
                    hintBox.DisplayHint();
                }
            }
            else
            {

                detailInfo.enabled = false;

            }

            // Speed is reset on every Call, before any fade starts.
            GameSpeedControl.ResetSpeed();
            BanqueSonore.MuteFromLoadingScreen(withXanaIcon);
            if (withXanaIcon)
            {
                BanqueSonore.PlayJingle(BanqueSonore.instance.data.JINGLE_KNOCK_OUT_DIE_EXIT);

                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonXanaTakeControl);
                if (Application.isPlaying)
                {
                    canvasGroup.DOFade(0f, 0.5f).SetUpdate(true).OnComplete(() => {MidXana(type);});
                }
                else
                {
                    canvasGroup.alpha = 0f;
                    MidXana(type);
                }
            }
            else
            {

                if (IsTransitionToGame(type))
                {
                    if (Application.isPlaying)
                    {
                        // This is the first half of a two-stage fade: 0.5 here, then MidBoot takes
                        // it to 1.
                        canvasGroup.DOFade(0.5f, 0.5f).SetUpdate(true).OnComplete(() => {MidBoot(type);});
                    }
                    else
                    {
                        canvasGroup.alpha = 0.5f;
                        MidBoot(type);
                    }
                }
                else
                {
                    // withFadeIn only matters on this branch, which is neither withXanaIcon nor a
                    // transition into the game.
                    if (withFadeIn && Application.isPlaying)
                    {
                        canvasGroup.DOFade(1f, 0.8f).SetUpdate(true).OnComplete(() => {Complete(type);});
                    }
                    else
                    {
                        canvasGroup.alpha = 1f;
                        Complete(type);
                    }
                }
            }
        }

        /// <summary>
        /// Second stage of the boot fade, from 0.5 to fully opaque.
        /// </summary>
        void MidBoot(TransitionType type)
        {
            bootIcon.SetActive(IsTransitionToGame(type));
            // In play mode, Complete runs from the tween callback after CursorManager.Check.
            // Outside play mode the callback does nothing and the line below calls Complete, so
            // Complete runs once either way.
            canvasGroup.DOFade(1f, 0.5f).SetUpdate(true).OnComplete(() => { if (Application.isPlaying) { CursorManager.Check(); Complete(type); } });
            if (!Application.isPlaying) { Complete(type); }
        }

        /// <summary>
        /// Dispatches on the transition type once the screen is covered. Types with no case, such
        /// as nothing, do nothing here.
        /// </summary>
        public void Complete(TransitionType type)
        {
            DebugLogList.LogLoadingScreen("<color=orange>Complete transition : " + type.ToString() + "</color>");
            switch (type)
            {
                case TransitionType.introToMenu:
                    SetText("load started: MenuScene");
                    SceneLoadManager.LoadAddressableScene("MenuScene");
                    

                    // Version events are sent only from builds. For example, version "1.2.3"
                    // becomes "123", so cycleNumber is "12X" and fullVersionNumber is "123."
                    // followed by buildNumber.
                    if (!Application.isEditor)
                    {
                        Analytics.CustomEvent("playedCycle", new Dictionary<string, object> { { "cycleNumber", (Application.version.Replace(".", "")).Substring(0, 2) + "X" } });
                        Analytics.CustomEvent("playedVersion", new Dictionary<string, object> { { "fullVersionNumber", Application.version.Replace(".", "") + "." + VarG.buildNumber } });
                    }



                    break;
                case TransitionType.initMenu:
                    // A timeScale of 0 is set back to 1 before the screen is shown and init
                    // finishes.
                    if (Time.timeScale == 0)
                    {
                        Debug.LogWarning("fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)");
                        GameSpeedControl.AdjustSpeedFromCode(1f);
                    }


                    gameObject.SetActive(true);
                    canvasGroup.alpha = 1f;

                    TerminerInit("MenuScene");
                    break;

                case TransitionType.initResults:
                    if (Time.timeScale == 0)
                    {
                        Debug.LogWarning("fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)");
                        GameSpeedControl.AdjustSpeedFromCode(1f);
                    }

                    // Unlike initMenu, initResults also hides the start confirmation before
                    // finishing init.
                    DisplayStartConfirm(false, false, true);

                    gameObject.SetActive(true);
                    canvasGroup.alpha = 1f;
                    TerminerInit("ResultsScene");
                    break;

                // The three game-ending types differ only in the flags they pass: menu (false,
                // false), win or neutral results (true, true), game-over results (true, false).
                case TransitionType.gameToMenu:
                    DoEndGameTransition(false, false, false);
                    break;

                case TransitionType.gameToResultWinOrNeutral:
                    DoEndGameTransition(true, true, false);
                    break;

                case TransitionType.gameToResultGameOver:
                    DoEndGameTransition(true, false, false);
                    break;

                // Starts The Coroutine That Loads the Menu Scene (after fading in LoadingScreen)
                case TransitionType.resultToMenu:
                    // LoadingScene is requested first. LoadMenuScene then waits one frame before
                    // requesting MenuScene.
                    gameObject.SetActive(true);
                    canvasGroup.alpha = 1f;
                    SetText("load started: LoadingScene");
                    SceneLoadManager.LoadAddressableScene("LoadingScene");
                    StartCoroutine(LoadMenuScene());
                    break;

                // Starts The Coroutine That Loads the IntroVideoScene (after fading in LoadingScreen)
                case TransitionType.menuToIntroVideo:
                    gameObject.SetActive(true);
                    StartCoroutine(LoadIntroVideoScene());
                    break;

                //At least starts The Coroutine That Loads the GameScene (after fading in LoadingScreen)
                case TransitionType.menuToGame:
                // These three entry points share one path: request LoadingScene, then run
                // LoadGameScene.
                case TransitionType.resultToGame:
                case TransitionType.introVideoToGame:
                    gameObject.SetActive(true);

                    SetText("load started: LoadingScene");
                    SceneLoadManager.LoadAddressableScene("LoadingScene");
                    StartCoroutine(LoadGameScene());
                    break;

                case TransitionType.menuToTestScene_General:
                    gameObject.SetActive(true);

                    SetText("load started: LoadingScene");
                    SceneLoadManager.LoadAddressableScene("LoadingScene");
                    StartCoroutine(TEST_loadGameScene("TestScene_General"));
                    break;

                case TransitionType.menuToTestScene_Player:
                    gameObject.SetActive(true);

                    SetText("load started: LoadingScene");
                    SceneLoadManager.LoadAddressableScene("LoadingScene");
                    StartCoroutine(TEST_loadGameScene("TestScene_RealPlayer"));
                    break;

                // Application.Quit has no effect inside the editor.
                case TransitionType.menuToQuit:
                    Application.Quit();
                    break;

            }
        }

        /// <summary>
        /// The one-frame wait lets the LoadingScene request made in Complete go out before
        /// MenuScene is requested. The object is deactivated in the same step, before the menu load
        /// call.
        /// </summary>
        IEnumerator LoadMenuScene()
        {
            yield return null;

            gameObject.SetActive(false);
            SceneLoadManager.LoadAddressableScene("MenuScene");

        }

        /// <summary>
        /// Loads GameScene while part of the screen is hidden. It waits until every program reports
        /// loaded, then logs the elapsed time. For a game that did not just start, it also reports
        /// to analytics how long menu access was lost.
        /// </summary>
        IEnumerator LoadGameScene()
        {
            // Snapshots the flag before loading. It picks the log label and the userQuit value
            // sent to analytics.
            bool displayContentEnnemieNotVisible = DT_contentEnnemieNotVisible > DateTime.MinValue; // means it has been called
            // Start time read later by the GameScene case of the scene-loaded handler and by
            // SetTextFromGameSceneOk below.
            DT_loadGameScene = DateTime.Now;
            // This exact text is later found and replaced, lowercased, by SetTextFromGameSceneOk
            // with its timed "...OK" form, so both strings must match.
            SetText("start export mode");

            // Only child 0 is hidden while the game scene loads, so this object stays active and
            // this coroutine keeps running; the loop below waits on allPrgLoaded before showing
            // child 0 again.
            gameObject.transform.GetChild(0).gameObject.SetActive(false); // Hide while loading H2
            Display(TransitionType.nothing);

            SceneLoadManager.LoadAddressableScene("GameScene");

            // Polls once per frame. If allPrgLoaded never becomes true, the coroutine keeps
            // waiting and nothing after this point runs.
            while (!ProgramsF.allPrgLoaded)
            {
                yield return null;
            }

            SetTextFromGameSceneOk("start export mode", DateTime.Now - DT_loadGameScene);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);

            string label = !displayContentEnnemieNotVisible ? "userSlipped" : "userQuit";
            DebugLogList.LogLoadingScreen("<color=green>" + label + "> " + DateTime.Now.Subtract(VarG.DT_LostAccessMenus).TotalMilliseconds.ToString() + "</color>");

            // True when the game was started in the editor on GameScene or has been restarted at
            // least once.
            static bool GameHasJustStarted()
            {
                return VarG.EditorStartedOnGameScene || VarG.hasRestartedGameOnce;
            }
            // Loss-of-menu analytics are skipped for editor starts and restarts.
            if (GameHasJustStarted())
            {
                yield break;
            }


            // Time since menu access was lost, floored to whole milliseconds; for example, 1234.7
            // ms is sent as 1234.
            TimeSpan result = default;
            result = DateTime.Now.Subtract(VarG.DT_LostAccessMenus);

            DebugLogList.LogLoadingScreen("[SWITCH CREDIT2]" + VarG.ScreenName + "<color=grey> " + Mathf.Floor((float)result.TotalMilliseconds).ToString() + "</color>");
            // The editor sends a single MenuAccessLost event keyed by ScreenName. Builds send an
            // event named "MAL_" plus ScreenName, carrying the time, userQuit, scene and app
            // version.
            if (Application.isEditor)
            {
                Analytics.CustomEvent("MenuAccessLost", new Dictionary<string, object> { { VarG.ScreenName, Mathf.Floor((float)result.TotalMilliseconds) } });

            }
            else
            {

                Analytics.CustomEvent("MAL_" + VarG.ScreenName,
                new Dictionary<string, object>
                   {
                   { "msLostAccessMenu", Mathf.Floor((float)result.TotalMilliseconds) },
                   { "userQuit", displayContentEnnemieNotVisible },
                   { "Scene", VarG.ScreenName },
                   { "appVersion", Application.version }
                    });
            }
        }

        /// <summary>
        /// Finishes transitions when Unity reports a loaded scene, branching on the scene name.
        /// Nothing happens while confirmStart is null. Menu, results, intro and test scenes show
        /// the confirmation and finish init.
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
                    // LOC_Room, requested by the quick-scene path, starts a chain.
                    // LOC_CorridorNeural is added additively. Its arrival sets chapter 91 and
                    // calls Ch91 over it.
                    case "LOC_Room":
                        SceneLoadManager.LoadAddressableScene("LOC_CorridorNeural", LoadSceneMode.Additive, null);
                        break;
                    case "LOC_CorridorNeural":
                        ChapterManager.SetGameMode_AndChapter(91);
                        SceneLoadManager.CallOverScene("Ch91", true);
                        break;
                    // Ch91 becomes the active scene, and allPrgLoaded is cleared. Freeze and speed
                    // are restored before init finishes and the chapter starts with a white fade.
                    case "Ch91":
                        DisplayStartConfirm(false, true, true);
                        SceneManager.SetActiveScene(SceneManager.GetSceneByName("Ch91"));
                        ProgramsF.allPrgLoaded = false;
                        GameSceneTime.DisableFreezeTime_Complete(false);
                        GameSpeedControl.AdjustSpeedFromCode(1f);
                        TerminerInit(scene.name);
                        ChapterManager.StartChapter(false, FadeType.White);
                        break;
                    // The load time is always shown. It is sent to analytics only on a first start
                    // that did not begin in the editor, using a separate event name in the editor.
                    case "GameScene":
                        string message = "load ended: " + scene.name;
                        SetText(message, DateTime.Now.Subtract(DT_loadGameScene));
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
        /// Sets the static instance and resets every part of the screen to hidden.
        /// </summary>
        private void Awake()
        {
            instance = this;
            detailInfo.text = "";
            hintBox.gameObject.SetActive(false);
            autoInitCalled = false;
            hasReceivedClickToStart = false;
            confirmStart.SetActive(false);
            bootIcon.SetActive(false);
            backgroundLoadingMenuToGame.SetActive(false);
            xanaIcon.gameObject.SetActive(false);
            gameObject.SetActive(true);

            loadingInfoTxt.enabled = false;

            // Removing the handlers before adding them keeps a repeated Awake from registering
            // each handler twice.
            SceneManager.sceneUnloaded -= OnLoadingScreen_SceneUnloaded;
            SceneManager.sceneLoaded -= OnLoadingScreen_SceneLoaded;
            SceneManager.sceneUnloaded += OnLoadingScreen_SceneUnloaded;
            SceneManager.sceneLoaded += OnLoadingScreen_SceneLoaded;
        }

        /// <summary>
        /// Prepends a timed line, so the newest entry sits at the top. For example, 1.25s prints as
        /// "1.250s". Nothing happens if detailInfo is missing or destroyed.
        /// </summary>
        public void SetText(string a, TimeSpan timeSpan)
        {
            if (detailInfo)
            {
                detailInfo.text = a.ToLower() + VarG.twoPoints + timeSpan.Seconds.ToString() + "." + timeSpan.Milliseconds.ToString() + "s \n" + detailInfo.text;
            }
        }

        /// <summary>
        /// Static, so it can be called without a reference to the screen. It rewrites an earlier
        /// line in place instead of adding a new one. For example, with 2.5s, "start export mode"
        /// becomes that label plus twoPoints plus "2.500s...OK".
        /// </summary>
        public static void SetTextFromGameSceneOk(string a, TimeSpan timeSpan = default)
        {
            string result = a.ToLower() + VarG.twoPoints + timeSpan.Seconds.ToString() + "." + timeSpan.Milliseconds.ToString() + "s...OK";
            DebugLogList.LogLoadingScreen(result);
            // With no instance, nothing is rewritten. The red log appears only when the game did
            // not start in the editor and no QuickScene instance exists.
            if (instance == null)
            {
                if (!VarG.EditorStartedOnGameScene && QuickScene.instance == null)
                {
                    DebugLogList.LogLoadingScreen("<color=red>instance=null</color>");
                }
                return;
            }
            // Replaces every occurrence of the lowercased label in the text, not only the first.
            instance.detailInfo.text = instance.detailInfo.text.Replace(a.ToLower(), result);
        }
    }
}
