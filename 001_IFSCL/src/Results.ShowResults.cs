/*
 * Coroutine that builds the end-of-game results screen once the game has finished loading. It
 * waits for the preload flag, then resets the audio, the save-loading state and the menu layout.
 * It fills localized text fields from EndGameStats, TimeManager and VarG. It then picks which
 * right-hand buttons to show and which handlers they call, based on the previous scene, the game
 * mode and whether the game came from a save. It ends by switching the game into pause mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Resources = UnityEngine.Resources;

namespace IFSCL
{
    public partial class Results : MenuBase
    {
        /// <summary>
        /// Runs as a coroutine, so the code after the wait loop may run several physics steps after
        /// the coroutine is started.
        /// </summary>
        IEnumerator ShowResults()
        {
            // Polls on every fixed update until GamePreInit reports it is fully loaded, so the
            // sound banks and UI objects used below exist before they are touched.
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            BanqueSonore.MuteAmbiance(true);
            // Sets the static Instance so that other code reaching Results through it gets this
            // screen.
            Instance = this;

            // Kills any running tweens on the background first so that the 1.5 second fade to
            // transparent is not fought by an earlier tween. SetUpdate(true) runs the fade on
            // unscaled time, so it still plays when timeScale is zero.
            descr.background.DOKill();
            descr.background.DOFade(0, 1.5f).SetUpdate(true);
            descr.content.SetActive(false);

            if (GameScene.Instance != null)
            {
                Debug.LogError("gameScene");
            }
            else
            {
                Debug.Log("previous = " + previousScene);
            }

            // The save index is copied before it is reset to -1 on the next line. The button
            // branch further down tests resultLoadedFromSave == -1 to treat the game as one not
            // loaded from a save.
            resultLoadedFromSave = VarG.currentGameLoadedFromAnySave;
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = true;
            ChapterManager.loadWithPreLoadedStep = -1;

            isPauseMenu = true;
            BanqueSonore.MuteMenuBruitages(false);
            backButton.SetVisible(true);
            backButton.GetComponentInChildren<TextMeshProUGUI>().text = MSG.GetWord("547");
            layoutLoadGame.Hide();
            layoutStoryGame.Init();
            layoutStoryGame.SetMode(false, MenuBaseModes.none);
            layoutStoryGame.Refresh();
            layoutStoryGame.SetColors(buttonChapterHLcolor, buttonChapterBordercolor);

            listeBG.SetActive(true);
            resultEnergyDayPrefab.SetActive(true);

            buttonsGroup.SetActive(true);
            SystemWorldCanvas.instance._loadingScreen.Hide(TransitionType.none);
            BanqueSonore.PlayJingle(BanqueSonore.instance.data.resultReussi);
            BanqueSonore.MuteChoix(false);

            Cursor.SetCursor(cursor, Vector2.zero, CursorMode.Auto);
            // GameObject.Find only returns active objects, so "skid_commandsOrder1" must already
            // be active here or Find returns null and SetActive throws.
            GameObject.Find("skid_commandsOrder1").SetActive(true);
            GameObject.Find("white").GetComponent<Camera>().enabled = false;

            energyTxt.text = MSG.GetWord("416").UppercaseFirst();
            title.text = MSG.GetWord("389").UppercaseFirst();
            partieType.text = MSG.GetWord("386").UppercaseFirst();

            btnLeftDown.Show();
            btnLeftDownTXT.text = MSG.GetWord("421");
            btnLeftDown.GetComponentInChildren<Button>().onClick.AddListener(OnLeftDownClick);

            // The challenge list is shown only when at most one challenge succeeded and at most
            // one failed. For example, two successes hide it, while one success plus one failure
            // shows both lines.
            bool cheatfunction = true;
            if (EndGameStats.localStats.successfulChallenges.Count > 1 ||
                EndGameStats.localStats.failedChallenges.Count > 1)
            {
                cheatfunction = false;
            }

            if (cheatfunction)
            {
                // Starts with a header line, then adds each successful challenge's display name on
                // its own line, then each failed one followed by a suffix word.
                challengesTXT.text = MSG.GetWord("275");
                // reussi
                foreach (GameObjectiveInstance g in EndGameStats.localStats.successfulChallenges)
                    challengesTXT.text += "\n" + g.objectiveRef.GetDisplayName();
                // rate
                foreach (GameObjectiveInstance g in EndGameStats.localStats.failedChallenges)
                    challengesTXT.text += "\n" + g.objectiveRef.GetDisplayName() + " " +
                                          MSG.GetWord("324").UppercaseFirst();

                challengesContainer.SetActive(true);
            }
            else
            {
                challengesContainer.SetActive(false);
            }

            // Cleared before the stats are appended, so running this again does not stack old
            // text.
            resultats.text = "";

            if (EndGameStats.localStats != null)
            {
                resultats.text += MSG.GetWord("235") + VarG.twoPoints + TimeManager.GetGamingTime_TOTAL();
                // Fictional time and the per-game counters appear only outside Custom mode and
                // only when VarG.otherData is set. The replika line also needs a count above zero.
                if (VarG.gameMode != GameMode.Custom && VarG.otherData != null)
                {
                    resultats.text += "\n" + MSG.GetWord("420") + VarG.twoPoints +
                                      TimeManager.GetFictionalTime_TOTAL();
                    resultats.text += "\n" + MSG.GetWord("545") + VarG.twoPoints + EndGameStats.localStats.timelineCreated
                                      + "\n" + MSG.GetWord("118") + VarG.twoPoints + EndGameStats.localStats.nbReboots
                                      + "\n" + MSG.GetWord("370") + VarG.twoPoints + EndGameStats.localStats.nbVirt
                                      + "\n" + MSG.GetWord("288") + VarG.twoPoints + EndGameStats.GetNbDevirt();

                    if (VarG.otherData.replikaDestroyed > 0)
                    {
                        resultats.text += "\n" + MSG.GetWord("201") + VarG.twoPoints +
                                          VarG.otherData.replikaDestroyed;
                    }
                }

                resultats.text += "\n" + MSG.GetWord("79") + VarG.twoPoints + EndGameStats.localStats.anomalyCaused;
                if (EndGameStats.localStats.hasAbandonnedLwForWait)
                {
                    // Appended without a newline, so this word continues the anomaly line.
                    resultats.text += MSG.GetWord("387");
                }
            }

            ResultStyle(EndGameStats.resultType);
            // When the reason is "askedToStartGame", the subtitle is disabled and keeps its
            // previous text. Otherwise Neutral and Fail put a label word before the reason, and
            // Win shows the reason alone.
            underTitle.enabled = EndGameStats.gameOverReason != "askedToStartGame";
            if (EndGameStats.gameOverReason != "askedToStartGame")
            {
                switch (EndGameStats.resultType)
                {
                    case ResultType.Neutral:
                        underTitle.text = MSG.GetWord("3") + VarG.twoPoints +
                                          EndGameStats.gameOverReason;
                        break;
                    case ResultType.Win:
                        underTitle.text = EndGameStats.gameOverReason;
                        break;
                    case ResultType.Fail:
                        underTitle.text = MSG.GetWord("289") + VarG.twoPoints + EndGameStats.gameOverReason;
                        break;
                }
            }

            // Removes all listeners and hides every right-hand button so that handlers from an
            // earlier showing do not pile up. Each branch below then adds only its own.
            foreach (BtnCapsule b in btnsRight)
            {
                b.GetComponentInChildren<Button>().onClick.RemoveAllListeners();
                b.SetVisible(false);
            }

            // Branch order matters. Coming from Config beats everything, then Custom-mode neutral
            // results, then Story mode or games not loaded from a save, and anything else falls to
            // the last branch.
            if (previousScene == "Config")
            {
                btnLeftDown.SetVisible(false);
            }
            else if (VarG.gameMode == GameMode.Custom &&
                     EndGameStats.resultType == ResultType.Neutral)
            {
                btnsRight[5]
                        .GetComponentInChildren<TextMeshProUGUI>(true)
                    .text = MSG.GetWord("11");
                btnsRight[2].GetComponentInChildren<Button>().onClick.AddListener(GoToCustomMenu);

                btnsRight[6].Show();

                btnsRight[0].SetHighlighted(true);
                btnsRight[1].SetInteractable(true);
            }
            else if (VarG.gameMode == GameMode.Story ||
                     resultLoadedFromSave == -1)
            {
                // Only when coming from "meduse" does index 0 get a chapter label first. In Story
                // mode, chapter 0 uses a single word, while higher chapters put their number into
                // "Insert0"; chapter 3 turns Insert0 into "3".
                if (previousScene == "meduse")
                {
                    if (VarG.gameMode == GameMode.Story)
                    {
                        if (ChapterManager.latestChapterPlayed == 0)
                        {
                            btnsRight[0]
                                .GetComponentInChildren<TextMeshProUGUI>(true).text =
                                MSG.GetWord("214");
                        }
                        else
                        {
                            btnsRight[0]
                                .GetComponentInChildren<TextMeshProUGUI>().text = MSG.GetWord("353")
                                .Replace("Insert0", ChapterManager.latestChapterPlayed.ToString());
                        }
                    }
                    else
                    {
                        btnsRight[0]
                            .GetComponentInChildren<TextMeshProUGUI>().text = "";
                    }

                    btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(NextChapter);
                    btnsRight[1].Show();
                }

                btnsRight[0]
                        .GetComponentInChildren<TextMeshProUGUI>().text =
                    MSG.GetWord("543");
                btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(LoadScene);
                btnsRight[1].SetInteractable(true);

                btnsRight[1]
                        .GetComponentInChildren<TextMeshProUGUI>()
                    .text = MSG.GetWord("534");
                btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(GoToShelter);
                btnsRight[1].Show();

                btnsRight[6]
                    .GetComponentInChildren<TextMeshProUGUI>().text = MSG.GetWord("305");
                btnsRight[6].GetComponentInChildren<Button>().onClick.AddListener(ClassSelect);

                btnsRight[8].Show();
            }
            else
            {
                // Reached only by non-Story games loaded from a save that did not come from
                // Config. Index 1 leads to the shelter and index 0 calls NextChapter.
                btnsRight[1]
                        .GetComponentInChildren<TextMeshProUGUI>()
                    .text = MSG.GetWord("379");
                btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(GoToShelter);
                btnsRight[1].Show();

                btnsRight[0]
                        .GetComponentInChildren<TextMeshProUGUI>()
                    .text = MSG.GetWord("32");
                btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(NextChapter);
                btnsRight[0].Show();
            }

            // Set last, after every text and button on the screen has been filled.
            VarG.modePause = true;
        }
    }
}
