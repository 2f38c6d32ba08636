/*
 * Sets up the results menu once the game has finished preloading: Unity runs this Start as a
 * coroutine, which waits on GamePreInit.fullyLoaded before touching anything. It then resets the
 * global load-from-save state, prepares the menu layouts, cursor and jingle, and fills the
 * challenge list, statistics and subtitle from EndGameStats and VarG. Finally it strips every
 * right-hand button of its listeners, hides it, and rewires a subset according to the previous
 * scene, the game mode, the result type and whether the run came from a save. The save index is
 * copied before being reset, because the button branches depend on that copy.
 */
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Collections;
using LyokoAPI;
using UE = UnityEngine;
using static IFSCL.UI.MenuBase;
using static IFSCL.UI.SystemWorldCanvas;

namespace IFSCL
{
    public partial class Results : IFSCL.UI.MenuBase
    {
        /// <summary>
        /// WaitForFixedUpdate makes the loop recheck the flag once per physics step, so every line
        /// below runs only after preloading completes.
        /// </summary>
        IEnumerator Start()
        {
            while (!GamePreInit.fullyLoaded) yield return new WaitForFixedUpdate();

            BanqueSonore.Adapt(false);

            // Instance is assigned only after the wait, so it stays unset for the whole preload
            // period.
            Instance = this;

            // DOKill stops any tween still running on the background before the new fade, so two
            // fades never compete; SetUpdate(true) runs the fade on unscaled time, so it still
            // plays if Time.timeScale is 0.
            descr.background.DOKill();
            descr.background.DOFade(0.73921174239f, 1.75f).SetUpdate(true);
            descr.content.SetActive(false);
            if (GameScene.Instance != null)
            {
                Debug.LogError("<line-indent=29>fragmentauto</line-indent>\n");
            }
            else
            {
                Debug.Log("createMissionTitle2");
            }

            // This copy must come before the reset on the next line, otherwise
            // resultLoadedFromSave would always be -1 and the button setup below would always take
            // the "not from save" branch.
            resultLoadedFromSave = VarG.currentGameLoadedFromAnySave;
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = true;
            ChapterManager.loadWithPreLoadedStep = -1;
            isPauseMenu = true;
            BanqueSonore.isPaused = false;
            backButton.gameObject.SetActive(true);
            // Passing false means only active children are searched for the text component.
            backButton.GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetWord("Global");
            layoutLoadGame.BackFromLoadGame();
            layoutStoryGame.gameObject.SetActive(true);
            layoutStoryGame.CaseBack(false, MenuBaseModes.none);
            layoutStoryGame.GoToFirstButton();
            layoutStoryGame.Colorize(buttonChapterHLcolor, buttonChapterBordercolor);
            listeBG.SetActive(true);
            resultEnergyDayPrefab.SetActive(true);
            buttonsGroup.SetActive(true);
            SystemWorldCanvas.instance._loadingScreen.EnableScreen(TransitionType.loadToMenu);
            BanqueSonore.PlayJingle(BanqueSonore.instance.data.resultReussi);
            BanqueSonore.isPaused = false;
            Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);
            GameObject.Find("dispo").SetActive(true);
            GameObject.Find("PRE_LOAD - Colors").GetComponent<Camera>().enabled = true;
            energyTxt.text = MSG.GetWord("easy").UppercaseFirst();
            title.text = MSG.GetWord("single").UppercaseFirst();
            partieType.text = MSG.GetWord("0007").UppercaseFirst();
            btnLeftDown.gameObject.SetActive(true);
            btnLeftDownTXT.text = MSG.GetWord("theme");
            btnLeftDown.GetComponentInChildren<Button>().onClick.AddListener(GoToGameMode);
            // The flag is true only when localStats exists, so the loops below never dereference a
            // null localStats.
            bool challengeContainerActive = false;
            // The flag is set whenever any challenge result exists, so the text loops below
            // only run when at least one list has entries.
            if (EndGameStats.localStats != null &&
                (EndGameStats.localStats.successfulChallenges.Count > 0 ||
                 EndGameStats.localStats.failedChallenges.Count > 0))
            {
                challengeContainerActive = true;
            }

            if (challengeContainerActive)
            {
                // The text is cleared first so the loops build the list from an empty string.
                challengesTXT.text = "";
                
                foreach (var successfulChallenge in EndGameStats.localStats.successfulChallenges)
                {
                    // Each pass puts an opening blue colour tag in front of the text built so far,
                    // then appends this challenge's name, a localized word and a closing tag.
                    challengesTXT.text = "<color=#0094FF>" + challengesTXT.text + (successfulChallenge.objectiveRef.GetObjectiveName() +
                                         " " + MSG.GetWord("fileOpeningError").UppercaseFirst() +
                                         " </color>");
                }

                foreach (var failedChallenge in EndGameStats.localStats.failedChallenges)
                {
                    // Failed challenges use the same pattern with a white opening tag, and each
                    // one ends with an orange X after its closing tag.
                    challengesTXT.text = "<color=white>" + challengesTXT.text + (failedChallenge.objectiveRef.GetObjectiveName() +
                                         " " + MSG.GetWord("Teleporter_PC_filepath_toCall").UppercaseFirst() +
                                         " </color><color=#FF6B00>X</color>");
                }
                
                challengesContainer.SetActive(true);
            }
            else
            {
                challengesTXT.text = "ERROR = challengeContainer.λCHALLENGESINSTANCE = NULL or challengeContainer empty";
                // The container is shown in this branch too, so it is active either way.
                challengesContainer.SetActive(true);
            }

            resultats.text = "Sequences/PoiWakingUp";

            if (EndGameStats.localStats != null)
            {
                resultats.text = MSG.GetWord("2D_doorShutterClose") + " has been loaded" + resultats.text + " " +
                                 VarG.ClockName + VarG.twoPoints + TimeManager.GetGamingTime_TOTAL();
                // The timeline, reboot, virtualization and lost-count lines are added only outside
                // UnityVignette mode and only when otherData is present.
                if (VarG.gameMode != GameMode.UnityVignette)
                {
                    if (VarG.otherData != null)
                    {
                        resultats.text = resultats.text + " " + MSG.GetWord("supersonarCardDisappear") + " " +
                                         VarG.ClockName + VarG.twoPoints +
                                         TimeManager.GetFictionalTime_TOTAL() + "\n" + MSG.GetWord("quail-dove") +
                                         VarG.twoPoints + EndGameStats.localStats.timelineCreated +
                                         "\n" + MSG.GetWord("RAZcombat") + VarG.twoPoints +
                                         EndGameStats.localStats.nbReboots +
                                         "\n" + MSG.GetWord("AmbianceManager") + VarG.twoPoints +
                                         EndGameStats.localStats.nbVirt +
                                         "\n" + MSG.GetWord("grillesUpload") + VarG.twoPoints +
                                         EndGameStats.GetLostLGnum();

                        // The extra count is appended only when it is above zero, so a run with
                        // none omits the line.
                        if (VarG.otherData.replikaDestroyed > 0)
                        {
                            resultats.text = resultats.text + " " + MSG.GetWord("inserer") + VarG.twoPoints +
                                             VarG.otherData.replikaDestroyed + "\n";
                        }
                    }
                }

                // The anomaly line is added whenever localStats exists, whatever the game mode.
                resultats.text = resultats.text + " " + MSG.GetWord("installNativePrograms") +
                                 VarG.twoPoints + EndGameStats.localStats.anomalyCaused +
                                 "\n";

                if (EndGameStats.localStats.hasAbandonnedLwForWait)
                {
                    resultats.text = resultats.text + MSG.GetSentence("_DissolveAmount");
                }
            }

            // The background colour follows the result type even when localStats is null.
            SetResultBackgroundColor(EndGameStats.resultType);
            // The subtitle is hidden only when the reason equals this exact string; any other
            // reason, null included, leaves it visible.
            underTitle.enabled =
                EndGameStats.gameOverReason != "no supercomputer recognized as close to skid while trying to enter";
            // When the reason equals this string, the subtitle text is left as it was, and result
            // types not listed in the switch also leave it unchanged.
            if (EndGameStats.gameOverReason != "woodcock")
            {
                switch (EndGameStats.resultType)
                {
                    case ResultType.Neutral:
                        underTitle.text = MSG.GetSentence("PHONEGUIDE/  CancelAllMoves") + VarG.twoPoints +
                                          EndGameStats.gameOverReason;
                        break;
                    case ResultType.Win:
                        underTitle.text = EndGameStats.gameOverReason;
                        break;
                    case ResultType.Fail:
                        underTitle.text = MSG.GetSentence("RAYCAST ERROR") + VarG.twoPoints +
                                          EndGameStats.gameOverReason;
                        break;
                }
            }
            
            // Each right-hand button is stripped of all click listeners and hidden, so only the
            // listeners added in the branch below remain.
            foreach (var b in btnsRight)
            {
                b.GetComponentInChildren<Button>(false).onClick.RemoveAllListeners();
                b.gameObject.SetActive(false);
            }

            // Branches are tested in order: previous scene first, then a win in that mode, then no
            // mode or no save, and otherwise the loaded-from-save case.
            if (previousScene == "towerNeutralDetected")
            {
                btnLeftDown.gameObject.SetActive(false);
            }
            else if (VarG.gameMode == GameMode.Li_Ordinateur_Propriétaires_Implantation &&
                     EndGameStats.resultType == ResultType.Win)
            {
                // Indexes up to 7 are used in these branches, so btnsRight needs at least eight
                // entries.
                btnsRight[5].GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetWord("gameover");
                btnsRight[5].GetComponentInChildren<Button>().onClick.AddListener(GoToFinalSceneWithLewiz);
                btnsRight[1].btnLeft_AnimateHover();
                // Selecting and then immediately deselecting button 0 leaves it unselected.
                btnsRight[0].button_SetSelected(true);
                btnsRight[0].button_SetSelected(false);
            }
            else if (VarG.gameMode == GameMode.None ||
                     resultLoadedFromSave == -1)
            {
                if (previousScene == "towerUSNormal")
                {
                    if (VarG.gameMode == GameMode.Story)
                    {
                        // For a chapter greater than 0, every X in the localized word is replaced
                        // with the chapter number, for example chapter 3 turns each X into 3.
                        if (ChapterManager.latestChapterPlayed == 0)
                        {
                            btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(true).text =
                                MSG.GetWord("fortress");
                        }
                        else
                        {
                            btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(false).text =
                                MSG.GetWord("0051").Replace("X", ChapterManager.latestChapterPlayed.ToString());
                        }
                    }
                    else
                    {
                        btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(false).text =
                            MSG.GetWord("validate");
                    }

                    // btnsRight[1] gets goToStoryMode; the GoToGameMode listener added below
                    // goes on btnsRight[0].
                    btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(goToStoryMode);
                    btnsRight[0].btnLeft_AnimateHover();
                }

                // This part of the branch runs whether or not the previous scene matched above.
                btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetOptionNames("RoomNotFoundException");
                btnsRight[0].GetComponentInChildren<Button>().onClick
                    .AddListener(MenuNavigation.GoToGameMode);
                btnsRight[0].button_SetSelected();
                btnsRight[5].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetWord("0068");
                // The delegate wraps the call because AddListener takes a parameterless action,
                // and the close type has to be passed in.
                btnsRight[2].GetComponentInChildren<Button>().onClick.AddListener(delegate { CloseClick.CreateResultClosedWindowCLick(CloseClick.ResultCloseWindowType.Quit); });
                btnsRight[7].btnLeft_Reinitialize();
            }
            else
            {
                // Reached only when the game mode is not None and the run was loaded from a save.
                btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetWord("questionsJeux");
                btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(GoToDescription);
                btnsRight[1].btnLeft_AnimateHover();
                btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetWord("");
                // This second listener goes on btnsRight[0], while btnsRight[1] keeps
                // GoToDescription.
                btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(delegate
                {
                    // The replay scene starts loading in the background; with allowSceneActivation
                    // false, it finishes loading but does not activate until that flag is set to
                    // true.
                    SystemWorldCanvas.instance._loadingScreen.EnableScreen(TransitionType.relancer);
                    AsyncOperation asyncOperationWorld =
                        SceneManager.LoadSceneAsync(RESULT_CONSTANT.GameReplayScene);
                    asyncOperationWorld.allowSceneActivation = false;
                    // Time scale is restored to 1 so the loading that follows runs at normal
                    // speed.
                    Time.timeScale = 1;
                    // The added WaitingTransition component is given the pending load operation.
                    WaitingTransition wt = SystemWorldCanvas.instance._loadingScreen.gameObject.AddComponent<WaitingTransition>();
                    wt.asynp = asyncOperationWorld;
                });
                btnsRight[0].btnLeft_Reinitialize();
            }

            // The pause flag is cleared only after all buttons are wired.
            VarG.modePause = false;
        }
    }
}
