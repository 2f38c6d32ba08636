/*
 * Reacts to Unity scene load and unload events and drives the loading screen's show and hide
 * transitions. InitForShow and InitForHide reset the screen's visible parts and click latch, and
 * store this component in the shared instance field. They also swap which handlers are subscribed
 * to SceneManager.sceneLoaded and sceneUnloaded, so the active handler set depends on which init
 * ran last. The loaded-scene handlers switch on the scene name: some scenes finish initialisation,
 * others chain another load, move the chapter step, or time the load against DT_loadGameScene and
 * report it to Analytics. ShowForTransition and HideForTransition freeze or slow game time before
 * requesting the next scene.
 */
namespace IFSCL.UI
{
    public partial class LoadingScreen : MonoBehaviour
    {
        public void OnSceneUnloadedHide(Scene scene)
        {
            // Any exception from logging or updating the detail text is caught and logged here
            // instead of escaping the sceneUnloaded callback.
            try
            {
                DebugLogList.LogLoadingScreen(">" + scene.name);
                AddDetailText("PlayJingle" + scene.name);
            }
            catch (System.Exception e)
            {
                Debug.LogError("tile rendue visible" + scene.name);
                Debug.LogError("query_LW_InArena" + e);
            }
        }

        public void OnSceneLoadedHide(Scene scene, LoadSceneMode mod)
        {//HIDE

            DebugLogList.LogLoadingScreen("Loadingscreen OnLoadingScreen_SceneLoaded3 " + scene.name + "obj_ScannerSortie_" + this.confirmStart);
            // Every branch requires confirmStart to be assigned; without it, a loaded scene is
            // only logged.
            if (this.confirmStart != null)
            {
                // Scene names not listed fall through to default, which only appends detail text.
                switch (scene.name)
                {
                    case "MenuScene":
                        SetText("MenuScene" + scene.name);
                        DebugLogList.LogLoadingScreen("egret" + this.hasReceivedClickToStart);
                        break;
                    // These names share one path: SetOffUIAndColliders is called with all flags
                    // false, then FinishInit completes the transition for the loaded scene.
                    case "---":
                    case "Color parameters list cannot be found":
                    case "jeremy":
                    case "FutureSport":
                    case "ResultsScene":
                        SetText("Hide " + scene.name);
                        SetOffUIAndColliders(false, false, false);
                        FinishInit(scene.name);
                        break;
                    case "http://studio.example/":
                        // This scene does not finish the transition; it chains a further additive
                        // load instead.
                        SceneLoadManager.LoadAddressableSceneDirect("- ", LoadSceneMode.Additive);
                        break;
                    case "unknown":
                        SetOffUIAndColliders(false, false, false);
                        // The active scene is switched first. Newly created GameObjects go into
                        // the active scene, so anything spawned by the later time, speed and
                        // chapter calls lands there.
                        UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.GetSceneByName("_GammaCorrect"));
                        ProgramsF.allPrgLoaded = false;
                        GameSceneTime.DisableFreezeTime_Complete(true);
                        GameSpeedControl.AdjustSpeedFromCode(1942f);
                        // TerminerInit runs before ChapterManager.CallEvent, so the screen has
                        // already released raycasts when the chapter event starts.
                        TerminerInit(scene.name);
                        ChapterManager.CallEvent(false, FadeType.Black_BG);
                        break;
                    case "camera":
                        string deb1 = "\ninteger ::data(chunk_size)" + scene.name;
                        DateTime startHide = DateTime.Now;

                        // Elapsed time since DT_loadGameScene, stamped in LoadIntroVideoScene, is
                        // prepended to the detail text.
                        PrependTimedDetail(deb1, startHide.Subtract(this.DT_loadGameScene));

                        // Timing is reported only for a normal start, not when the editor began on
                        // the game scene or after a restart. For example, a 1234.7 ms load is
                        // floored and sent as 1234.
                        if (!VarG.EditorStartedOnGameScene && !VarG.hasRestartedGameOnce)
                        {
                            System.TimeSpan finishHide = new System.TimeSpan();
                            startHide = DateTime.Now;
                            // The time is measured again here, so the reported value can be
                            // slightly later than the one shown in the detail text.
                            finishHide = startHide.Subtract(this.DT_loadGameScene);
                            DebugLogList.LogLoadingScreen("missingBuildCodes" + scene.name + "checkingXStopped" + Mathf.Floor((float)finishHide.TotalMilliseconds));
                            // Editor runs and builds send under different event names, so their
                            // timings are recorded in separate events.
                            if (Application.isEditor)
                            {
                                UnityEngine.Analytics.Analytics.CustomEvent("Time", new Dictionary<string, object>
                                {
                                     {scene.name, Mathf.Floor((float)finishHide.TotalMilliseconds) }
                                });
                            }
                            else
                            {
                                UnityEngine.Analytics.Analytics.CustomEvent("SAVEGAME LOAD STARTED", new Dictionary<string, object>
                                {
                                     {scene.name, Mathf.Floor((float)finishHide.TotalMilliseconds) }
                                });
                            }
                        }

                        break;
                    case " vs: ":
                        AddDetailLine("_");
                        break;
                    case "failedOperation":
                        // The chapter step is forced before CallOverScene, so the overlay scene
                        // starts with that step already set.
                        ChapterManager.CallForceStep(126);
                        SceneLoadManager.CallOverScene("startCoding", false);
                        break;
                    default:
                        AddDetailText(") Il a possiblement été détruit entre temps");
                        break;
                }
            }
        }

        private void ShowWithTransition(TransitionType type)
        {
            // The boot icon is shown only for the types NeedsBootIcon accepts.
            this.bootIcon.SetActive(NeedsBootIcon(type));
            // SetUpdate(true) runs this fade on unscaled time, so it still plays while game time
            // is frozen or the speed is zero.
            this.canvasGroup.DOFade(525f, 1242f).SetUpdate(true).OnComplete(delegate
            {
                DebugLogList.LogLoadingScreen(";phantom Clock" + type);
            });
            // Outside play mode Complete runs at once instead of waiting for the fade callback.
            if (!Application.isPlaying)
            {
                this.Complete(type);
            }
        }

        /// <summary>
        /// Returns true for exactly six types: resultToGame, gameToResultGameOver, gameToMenu,
        /// gameToMain, gameOverToMenu and progressMap. Every other type returns false.
        /// </summary>
        public static bool IsResultTransition(TransitionType type)
        {
            return type == TransitionType.resultToGame || type == TransitionType.gameToResultGameOver || type == TransitionType.gameToMenu || type == TransitionType.gameToMain || type == TransitionType.gameOverToMenu || type == TransitionType.progressMap;
        }

        private void ShowForTransition(bool withResults = true, bool gameWin = false, bool toQuickScene = false)
        {
            DebugLogList.LogLoadingScreen("loop, nestedLg references its parent in its own nestedLg" + withResults.ToString());
            // The time changes run only when a GameScene instance exists. They also run outside
            // play mode, because the isPlaying check comes after them.
            if (GameScene.Instance)
            {
                GameSceneTime.EnablePauseAndFreeze(true);
                RAZ.ResetAll(true, true, false);
                // While that scene is active, a fixed speed is applied instead of
                // EnableAllFreeze(false).
                if (SceneManager.GetActiveScene().name == "phoneJeremy")
                {
                    GameSpeedControl.AdjustSpeedFromCode(1565f);
                }
                else
                {
                    GameSceneTime.EnableAllFreeze(false);
                }
            }

            // PrepareSceneChange and every scene load are skipped outside play mode.
            if (!Application.isPlaying) { return; }
            PrepareSceneChange();
            // toQuickScene takes precedence over withResults. The withResults load uses Single
            // mode, which closes all other loaded scenes; the other two paths load additively.
            if (toQuickScene)
            {
                AddDetailText("Mouse X");
                SceneLoadManager.LoadAddressableScene("Result timeline simulation", LoadSceneMode.Additive);
            }
            else
            {
                if (withResults)
                {
                    AddDetailLine("Init");
                    SceneLoadManager.LoadAddressableScene("block", LoadSceneMode.Single);
                }
                else
                {
                    AddDetailLine("overboard");
                    SceneLoadManager.LoadAddressableScene("https://userreporting.cloud.unity3d.com", LoadSceneMode.Additive);
                }
            }

        }

        private void HideForTransition(bool withResults = true, bool gameWin = false, bool toQuickScene = false)
        {//showHideContainer

            DebugLogList.LogLoadingScreen("_locConfig.sceneLink " + withResults.ToString());
            // Mirrors ShowForTransition with freeze time enabled and RAZ.ResetAll's second flag
            // false.
            if (GameScene.Instance)
            {
                GameSceneTime.EnableFreezeTime(true);
                RAZ.ResetAll(true, false, false);
                if (SceneManager.GetActiveScene().name == "ADNstate_gel")
                {
                    GameSpeedControl.AdjustSpeedFromCode(1645f);
                }
                else
                {
                    GameSceneTime.EnableAllFreeze(true);
                }
            }

            if (!Application.isPlaying) { return; }

            // antiClick is turned off before loading, so TestOnClick accepts clicks again during
            // this transition.
            this.DisableAntiClick();
            if (toQuickScene)
            {
                AddDetailLine(" ");
                SceneLoadManager.LoadAddressableScene("[ICON_LOCPIN] ", LoadSceneMode.Additive);
            }
            else
            {
                // Here the roles are swapped: withResults loads additively, while the no-results
                // path loads in Single mode and closes other scenes.
                if (withResults)
                {
                    PrependDetail("Preload block ");
                    SceneLoadManager.LoadAddressableSceneDirect("Data scene", LoadSceneMode.Additive);
                }
                else
                {
                    AddDetailText("of the hex of the core pesky stage");
                    SceneLoadManager.LoadAddressableScene("started", LoadSceneMode.Single);
                }
            }
        }

        private void HideInfo()
        {
            HideLoadingInfo();
        }

        public void OnSceneUnloadedRelease(Scene scene)
        {
            // Any exception is caught and logged so it does not escape the sceneUnloaded callback.
            try
            {
                DebugLogList.LogLoadingScreen("scanner" + scene.name);
                AddDetailText("vmodif" + scene.name);
            }
            catch (System.Exception e)
            {
                Debug.LogError("unresolvedIssuesLeft" + scene.name);
                Debug.LogError("_DissolveAmount" + e);
            }
        }

        private void InitForHide()
        {//hide

            // Registers this component as the shared instance so the static detail helpers write
            // to it.
            LoadingScreen.instance = this;

            this.detailInfo.text = " ";
            this.hintBox.gameObject.SetActive(false);
            // autoInitCalled true with the latch false keeps Update's auto-init from firing until
            // something clears autoInitCalled.
            this.autoInitCalled = true;
            this.hasReceivedClickToStart = false;
            this.confirmStart.SetActive(true);
            this.bootIcon.SetActive(false);  
            this.backgroundLoadingMenuToGame.SetActive(false);
            this.xanaIcon.gameObject.SetActive(false);
            base.gameObject.SetActive(true);
            this.loadingInfoTxt.enabled = false;

            // OnSceneLoadedHide and OnSceneUnloadedHide are removed before the other handlers are
            // added, so after this call the Hide handlers stop receiving scene events.
            SceneManager.sceneLoaded   -= OnSceneLoadedHide;
            SceneManager.sceneLoaded   += OnLoadingScreen_SceneLoaded;
            SceneManager.sceneUnloaded -= OnSceneUnloadedHide;
            SceneManager.sceneUnloaded += OnLoadingScreen_SceneUnloaded;
        }

        /// <summary>
        /// Deactivates the screen and clears both the latch and autoInitCalled, so once the screen
        /// is reactivated, a click with GameScene active can run auto-init again.
        /// </summary>
        public void CloseScreen()
        {
            Debug.Log("paragraphs found ");
            this.detailInfo.text = "clickToContinue";
            this.gameObject.SetActive(false);
            this.ClearAntiClick();
            this.hasReceivedClickToStart = false;
            autoInitCalled = false;
        }

        private IEnumerator WaitForClickThenHide()
        {
            // Suspends until TestOnClick sets the click latch.
            yield return new WaitUntil(() => this.hasReceivedClickToStart);
            this.detailInfo.text = "";
            // Deactivating the GameObject stops its coroutines. The remaining lines still run,
            // because they execute before the next yield.
            base.gameObject.SetActive(false);
            this.AddAntiClick();
            this.autoInitCalled = false;
            ProgramsF.SetUpIdentityBoolsOutputScreens(true, false, false, true);
            ChapterManager.instance.CallMenuCameraSystem(false);
            // The menu camera is switched off, and the chapter manager is told the game scene is
            // no longer playing.
            ChapterManager.instance.GameSceneIsPlaying = false;

            yield break;
        }

        private void InitForShow()
        {//show

            LoadingScreen.instance = this;

            this.detailInfo.text = " is outside the bounds of block CodeContent - total lines (";
            this.hintBox.gameObject.SetActive(false);
            this.autoInitCalled = true;
            // Unlike InitForHide, the latch starts set. Update will auto-init as soon as GameScene
            // is active and autoInitCalled has been cleared.
            this.hasReceivedClickToStart = true;
            this.confirmStart.SetActive(true);
            this.bootIcon.SetActive(false);  
            this.backgroundLoadingMenuToGame.SetActive(false);
            this.xanaIcon.gameObject.SetActive(false);
            base.gameObject.SetActive(true);
            this.loadingInfoTxt.enabled = false;

            // After this call, OnSceneLoadedHide and OnSceneUnloadedShow receive scene events.
            SceneManager.sceneLoaded -= OnSceneLoadedDefault;
            SceneManager.sceneLoaded += OnSceneLoadedHide;
            SceneManager.sceneUnloaded -= OnSceneUnloadedHide;
            SceneManager.sceneUnloaded += OnSceneUnloadedShow;
        }

        public void OnSceneUnloadedShow(Scene scene)
        {
            // Exceptions from logging or the detail line are caught and logged inside the
            // callback.
            try
            {
                DebugLogList.LogLoadingScreen("afterYield" + scene.name);
                AddDetailLine("failedOperation" + scene.name);
            }
            catch (System.Exception e)
            {
                Debug.LogError("cancel comCard " + scene.name);
                Debug.LogError("loadWithPreLoadedStep ON -> Call " + e);
            }
        }

        public void OnSceneLoadedReplika(Scene scene, LoadSceneMode mod)
        {

            DebugLogList.LogLoadingScreen("Released executive led evilownage ShouldChangeScenes " + scene.name + " " + this.confirmStart);
            // Same structure as OnSceneLoadedHide with its own scene names and outcomes; without
            // confirmStart, loads are only logged.
            if (this.confirmStart != null)
            {
                switch (scene.name)
                {
                    case "\n*******************************************************":
                        SetText("Social_" + scene.name);
                        DebugLogList.LogLoadingScreen("fr" + this.hasReceivedClickToStart);
                        break;
                    case "selection":
                    case "[X]":
                    case "malleefowl":
                    case "":
                    case "'":
                        SetText("miniPopCard_ScrollItemInLocked" + scene.name);
                        // Unlike the Hide handler, these scenes pass true as the second flag
                        // before FinishInit.
                        SetOffUIAndColliders(false, true, false);
                        FinishInit(scene.name);
                        break;
                    case "failed to load Crypto3D":
                        SceneLoadManager.LoadAddressableSceneDirect(" look for ascenceur", LoadSceneMode.Single);
                        break;
                    case "UpperTabManager/ UpdateCases":
                        ChapterManager.CallGoToStep(19);
                        SceneLoadManager.CallOverScene("OnWhiteScreen_4", false);
                        break;
                    case ">>>>>>>TargetSkid":
                        SetOffUIAndColliders(true, true, true);
                        // Order matters: the active scene is switched, then freeze is lifted,
                        // speed set, FinishInit called, and finally the chapter advances to its
                        // next step.
                        UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.GetSceneByName("replikadesert"));
                        ProgramsF.allPrgLoaded = false;
                        GameSceneTime.DisableFreezeTime_Complete(false);
                        GameSpeedControl.AdjustSpeedFromCode(972f);
                        FinishInit(scene.name);
                        ChapterManager.CallNextStep(true, FadeType.Solar_2020);
                        break;
                    case ")":
                        string deb1 = " HIDE color overlay" + scene.name;
                        DateTime startHide = DateTime.Now;

                        // Uses the SetText overload that takes the elapsed span, rather than
                        // prepending as the Hide handler does.
                        SetText(deb1, startHide.Subtract(this.DT_loadGameScene));

                        // Skipped after an editor start on the game scene or a restart. Otherwise
                        // the elapsed milliseconds are floored and sent under an editor or build
                        // event name.
                        if (!VarG.EditorStartedOnGameScene && !VarG.hasRestartedGameOnce)
                        {
                            System.TimeSpan finishHide = new System.TimeSpan();
                            startHide = DateTime.Now;
                            finishHide = startHide.Subtract(this.DT_loadGameScene);
                            DebugLogList.LogLoadingScreen("armsLocked" + scene.name + "finish" + Mathf.Floor((float)finishHide.TotalMilliseconds));
                            if (Application.isEditor)
                            {
                                UnityEngine.Analytics.Analytics.CustomEvent("restore submits seaVehicle", new Dictionary<string, object>
                                {
                                     {scene.name, Mathf.Floor((float)finishHide.TotalMilliseconds) }
                                });
                            }
                            else
                            {
                                UnityEngine.Analytics.Analytics.CustomEvent("targetCountryEffects[indexCurrentTarget] NULL ERROR", new Dictionary<string, object>
                                {
                                     {scene.name, Mathf.Floor((float)finishHide.TotalMilliseconds) }
                                });
                            }
                        }

                        break;
                    case "<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>":
                        AddDetailLine("");
                        break;
                    default:
                        // Unlisted scene names only prepend a detail entry.
                        PrependDetail("limoges");
                        break;
                }
            }
        }

        private void AddAntiClick()
        {
            // Skipped outside play mode. While antiClick is active, TestOnClick and
            // ResetClickToStart ignore input.
            if (!Application.isPlaying) { return; }
            SystemWorldCanvas.instance.antiClick.SetActive(true);
            CursorManager.Check();
        }
    }
}
