/*
 * Builds the results screen once the game has finished loading. It runs as a coroutine, polling
 * each physics step until the preload flag is set. It then copies and clears the globals that mark
 * a game as loaded from a save, and fills in the stats text, the challenge list and the game-over
 * subtitle. Last, it sets up the main-menu button and the right-hand buttons. Which right-hand
 * buttons appear depends on the previous scene, the game mode, the result type and the save slot
 * copied at the start. Every exit button registers its quit callback on the loading screen before
 * starting the fade, so the scene switch happens when the fade ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Debug = UnityEngine.Debug;
using DG.Tweening;
using IFSCL.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using IFSCL.QuestSystem;
using DG.Tweening.Plugins.Options;

namespace IFSCL
{
    public partial class Results : MenuBase
    {
        /// <summary>
        /// Unity runs an IEnumerator Start as a coroutine, so none of the setup below happens until
        /// the preload loop exits.
        /// </summary>
        IEnumerator Start()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            BanqueSonore.Adapt(true);
            Instance = this;
            descr.background.DOKill();
            // DOKill first stops any tween still running on the background, so it cannot override
            // this zero-duration fade to transparent. SetUpdate(true) lets the fade run regardless
            // of Time.timeScale.
            descr.background.DOFade(0f, 0f).SetUpdate(true);
            descr.content.SetActive(false);
            // This check only logs: nothing here destroys a leftover game scene.
            if (GameScene.Instance != null)
            {
    			Debug.LogError("GameScene.Instance.gameObject STILL EXISTS");
            }
            else
            {
    			Debug.Log("GameScene.Instance.gameObject DOESNT EXIST ANYMORE as Expected");
            }
            // The slot is copied before the global is reset to -1. The copy later picks the
            // right-hand button branch, and -1 there means the game did not come from a save.
            resultLoadedFromSave = VarG.currentGameLoadedFromAnySave;
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;

            isPauseMenu = false;

            BanqueSonore.MuteMenuBruitages(false);

            backButton.Hide(true);
    		// The true argument makes the lookup include inactive children, since the button was
    		// hidden just above.
    		backButton.GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetWord("back");
            layoutLoadGame.Hide();
            layoutStoryGame.Init();
            layoutStoryGame.Display(false, MenuBaseModes.none);
            layoutStoryGame.InitButtonsTabs();
            layoutStoryGame.SetChapterBtnColorHL(buttonChapterHLcolor, buttonChapterBordercolor);
    
            listeBG.SetActive(true);
            resultEnergyDayPrefab.SetActive(false);
            buttonsGroup.SetActive(true);

            // Tells the loading screen that the results transition has finished.
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.initResults);
            
            BanqueSonore.PlayJingle(BanqueSonore.instance.data.resultReussi);
            BanqueSonore.MuteCutscene(false);
            Cursor.SetCursor(cursor, Vector2.zero, CursorMode.Auto);

            GameObject.Find("MainCameraMENU").SetActive(true);
            GameObject.Find("MainCameraMENU").GetComponent<Camera>().enabled = true;

            energyTxt.text = MSG.GetWord("energyAllocation").UppercaseFirst();
            title.text = MSG.GetWord("resultats").UppercaseFirst();
            partieType.text = MSG.GetWord("resultats").UppercaseFirst();
            btnLeftDown.Show();
            btnLeftDownTXT.text = MSG.GetWord("menuprincipal");
            // Main-menu exit. Before leaving, each challenge is settled by its recorded status:
            // FailureT, Failure or Success. A challenge with any other status is left as it is.
            // Cutscene sequences are then unregistered, and the screen quits through the fade.
            btnLeftDown.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                QuickSaveManager.save.nextLoadedGameWillForceLoadCheckpoint = false;
                List<GameObjectiveInstance> challenges = GameObjectiveList.listeLoaded.challengesGameListe;
                foreach (GameObjectiveInstance ch in challenges)
                {
                    if (ch.status == GameObjectiveInstance.Status.FailureT)
                        ch.FailT();
                    else if (ch.status == GameObjectiveInstance.Status.Failure)
                        ch.Fail();
                    else if (ch.status == GameObjectiveInstance.Status.Success)
                        ch.Complete();
                }

                Replika.CutScene.Sequencer.UnregisterAll();

                // The callback must be registered before FadeIn so that the quit runs when the
                // fade completes.
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreen.OnFadeEnd(() => CurrentScreen.Quit(EFrom.RESULT));
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreen.FadeIn();
            });

            // The challenge panel appears if at least one success or failure was recorded. For
            // example, 0 successes and 2 failures show two red "failed" lines.
            bool challengesCompleted = false;
            if (EndGameStats.localStats.successfulChallenges.Count > 0 || EndGameStats.localStats.failedChallenges.Count > 0)
            {
                challengesCompleted = true;
            }

            if (challengesCompleted)
            {
                challengesTXT.text = "";
                foreach (GameObjectiveInstance o in EndGameStats.localStats.successfulChallenges)
                {
                    // Each challenge gets its own line, with its status word coloured through
                    // TextMeshPro rich-text tags.
                    challengesTXT.text += o.objectiveRef.GetTranslatedName() + ": <color=#7CFBBD>" + MSG.GetWord("completed").UppercaseFirst() + "</color>\n";
                }
                foreach (GameObjectiveInstance o in EndGameStats.localStats.failedChallenges)
                {
                    challengesTXT.text += o.objectiveRef.GetTranslatedName() + ": <color=#EA6E62>" + MSG.GetWord("failed").UppercaseFirst() + "</color>\n";
                }
                challengesContainer.SetActive(true);
            }
            else
            {
                challengesContainer.SetActive(false);
            }

            resultats.text = "";
            // The stats block is written only when localStats exists; otherwise resultats stays
            // empty.
            if (EndGameStats.localStats != null)
            {
                resultats.text += MSG.GetWord("totalTime") + VarG.twoPoints + TimeManager.GetGamingTime_TOTAL() + "\n";
                // Only non-story modes with otherData present get fictional time, timelines,
                // reboots, virtualizations and lostLG counts. The destroyed-replika line is added
                // only when its count is above zero.
                if (!(VarG.gameMode == GameMode.Story) && VarG.otherData != null)
                {
                    resultats.text += MSG.GetWord("totalFictionalTime") + VarG.twoPoints + TimeManager.GetFictionalTime_TOTAL() + "\n";
                    resultats.text +=
                        MSG.GetWord("timelineCreated") + VarG.twoPoints + EndGameStats.localStats.timelineCreated + "\n"
                        + MSG.GetWord("rebootCaused") + VarG.twoPoints + EndGameStats.localStats.nbReboots + "\n\n"
                        + MSG.GetWord("virtTotal") + VarG.twoPoints + EndGameStats.localStats.nbVirt + "\n"
                        + MSG.GetWord("lostLG") + VarG.twoPoints + EndGameStats.GetLostLGnum() + "\n\n";
                    if (VarG.otherData.replikaDestroyed > 0)
                        resultats.text += MSG.GetWord("destroyedReplikas") + VarG.twoPoints + VarG.otherData.replikaDestroyed + "\n";
                }
                resultats.text +=
                    MSG.GetWord("anomalyCaused") + VarG.twoPoints + EndGameStats.localStats.anomalyCaused + "\n";
                // This sentence is appended last and without a trailing newline.
                if (EndGameStats.localStats.hasAbandonnedLwForWait)
                    resultats.text += MSG.GetSentence("sociopathAbandonLw");
            }

            SetupBackground(EndGameStats.resultType);

            // The subtitle is hidden when the reason is empty. Neutral and Fail put the game-over
            // word before the reason, and Win shows the reason alone.
            underTitle.enabled = EndGameStats.gameOverReason != "";
            if (EndGameStats.gameOverReason != "")
            {
                switch (EndGameStats.resultType)
                {
                    case ResultType.Neutral:
                        underTitle.text = MSG.GetWord("gameOver") + VarG.twoPoints + EndGameStats.gameOverReason;
                        break;
                    case ResultType.Win:
                        underTitle.text = EndGameStats.gameOverReason;
                        break;
                    case ResultType.Fail:
                        underTitle.text = MSG.GetWord("gameOver") + VarG.twoPoints + EndGameStats.gameOverReason;
                        break;
                }
            }

            // Clearing listeners and hiding every right-hand button gives each branch below a
            // blank set. It also keeps handlers from stacking if this setup runs again.
            foreach (BtnCapsule c in btnsRight)
            {
                c.GetComponentInChildren<Button>(true).onClick.RemoveAllListeners();
                c.Hide(true);
            }


            // Coming from Ch91 hides even the main-menu button and leaves every right-hand button
            // hidden.
            if (previousScene == "Ch91")
            {
                btnLeftDown.Hide(true);
            }
            else if (VarG.gameMode == GameMode.Story && EndGameStats.resultType == ResultType.Win)
            {
                // A story win shows only the chapter-selection button, at index 2.
                btnsRight[2].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetWord("chapter_selection");
                btnsRight[2].GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    // Before quitting, this pauses the quest system and clears every
                    // load-from-save flag and the preloaded step.
                    IFSCL.QuestSystem.QuestSystem.Instance.IsPaused = true;

                    ChapterManager.loadWithPreLoadedStep = -1;
                    VarG.currentGameLoadedFromSave = false;
                    VarG.currentGameLoadedFromAnySave = -1;
                    VarG.currentGameLoadedIsAutoSave = false;
                    VarG.reloadedFromSave = false;

                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreen.OnFadeEnd(() => CurrentScreen.Quit(EFrom.RESULT));
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreen.FadeIn();
                });
                btnsRight[2].Show();
                btnsRight[1].Hide(true);
                btnsRight[0].Hide(true);
            }
            else if (VarG.gameMode == GameMode.Story || resultLoadedFromSave == -1)
            {
                if (previousScene == "GameScene")
                {
                    if (VarG.gameMode == GameMode.Story)
                    {
                        // Chapter 0 gets the prologue label. Otherwise the [CHAPTER_ID]
                        // placeholder is replaced, so chapter 3 puts "3" in its place.
                        if (ChapterManager.latestChapterPlayed == 0)
                            btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetWord("game_restartPrologue");
                        else
                            btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetWord("game_restartChapter").Replace("[CHAPTER_ID]",ChapterManager.latestChapterPlayed.ToString());
                    }
                    else
                        btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetWord("game_restart");

                    // Restart runs the same fade-then-Quit(EFrom.RESULT) sequence as the main-menu
                    // button, with no flags changed here.
                    btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(() =>
                    {
                        IFSCL.UI.SystemWorldCanvas.instance._loadingScreen.OnFadeEnd(() => CurrentScreen.Quit(EFrom.RESULT));
                        IFSCL.UI.SystemWorldCanvas.instance._loadingScreen.FadeIn();
                    });
                    btnsRight[0].Show();
                }
                btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetOptionNames("loadSave");
                btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    // The order here is show, Init, list the save files, then Display in load-only
                    // mode, and finally make this the active layout.
                    layoutLoadGame.Show(true);
                    layoutLoadGame.Init();
                    layoutLoadGame.LoadGameFiles(false);
                    layoutLoadGame.Display(false, MenuBaseModes.loadOnly);
                    SetMenuLayout(layoutLoadGame);
                });
                btnsRight[1].Show();
                btnsRight[2].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetOptionNames("loadAutosave");
                btnsRight[2].GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    layoutLoadGame.Show(true);
                    layoutLoadGame.Init();
                    // Same sequence as the load-save button, except the listing step selects
                    // autosave files instead of loading all save files.
                    layoutLoadGame.SelectAutoSaveFiles();
                    layoutLoadGame.Display(false, MenuBaseModes.loadOnly);
                    SetMenuLayout(layoutLoadGame);
                });
                btnsRight[2].Show();
            }
            else
            {
                btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetOptionNames("loadSave");
                btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    layoutLoadGame.Show(true);
                    layoutLoadGame.Init();
                    // Passing resultLoadedFromSave ties the save listing to the slot the finished
                    // game was loaded from.
                    layoutLoadGame.LoadGameFiles(false, resultLoadedFromSave);
                    layoutLoadGame.Display(false, MenuBaseModes.loadOnly);
                    SetMenuLayout(layoutLoadGame);
                });
                btnsRight[0].Show();
                btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetOptionNames("loadAutosave");
                btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    layoutLoadGame.Show(true);
                    layoutLoadGame.Init();
                    layoutLoadGame.SelectAutoSaveFiles();
                    layoutLoadGame.Display(false, MenuBaseModes.loadOnly);
                    SetMenuLayout(layoutLoadGame);
                });
                btnsRight[1].Show();
            }

            // The pause flag is cleared only after all the results UI has been built.
            VarG.modePause = false;
        }
    }
}
