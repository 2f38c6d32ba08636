/*
 * Builds the end-of-game results screen as a hand-written enumerator, meant to be driven one step
 * at a time by a coroutine runner. MoveNextInternal yields a WaitForFixedUpdate on every call
 * until GamePreInit.fullyLoaded is true, and then does the whole setup in that one call. The setup
 * resets the load and pause globals, builds the story layout, and fills in the challenge and
 * statistics texts from EndGameStats. It then picks the under-title from the result type and
 * rebinds the right-hand buttons according to the previous scene, the game mode and whether the
 * game came from a save. Three fields carry the state between calls: ask holds the position, asl
 * the value last yielded, and asm the Results instance being filled in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using Debug = UnityEngine.Debug;

namespace IFSCL
{
    #pragma warning disable 618, 1591, 0169, 0414, 0108

    public partial class Results : MenuBase
    {
        private sealed partial class eg : IEnumerator<object>, IEnumerator, IDisposable
        {
            /// <summary>
            /// Stores the starting position in ask. MoveNextInternal only goes on when ask is 0 or
            /// 1; any other starting value makes the first MoveNext return false and do nothing.
            /// </summary>
            [DebuggerHidden]
            public eg(int state)
            {
                ask = state;
            }

            /// <summary>
            /// None of the reset helpers can rewind the sequence, because each one throws. To run
            /// the setup again, a new instance must be created.
            /// </summary>
            private void ResetNotSupported()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Returns whatever MoveNextInternal last put in asl. While the game is still loading,
            /// that is a fresh WaitForFixedUpdate.
            /// </summary>
            private object GetCurrent()
            {
                return asl;
            }

            /// <summary>
            /// There is nothing to release, since no step holds a resource or a pending finally
            /// block.
            /// </summary>
            private void DisposeInternal()
            {
            }

            private void ResetUnavailable()
            {
                throw new NotSupportedException();
            }

            private void ReleaseInternal()
            {
            }

            /// <summary>
            /// Trace for a start value of 0. The first call sets ask to -1. If loading is not done,
            /// it yields and sets ask back to 0, so the next call enters again. Once loading is
            /// done, it runs the setup and returns false. After that ask stays -1, so later calls
            /// hit default and return false.
            /// </summary>
            private bool MoveNextInternal()
            {
                int num = ask;
                Results results = asm;
                switch (num)
                {
                default:
                    return false;
                case 0:
                case 1:
                    // Marking the state as finished before any work means that a throw or a normal
                    // return both leave the enumerator ended.
                    ask = -1;
                    break;
                }

                // Polls once per physics step. Nothing below runs until the whole game has
                // finished loading.
                if (!GamePreInit.fullyLoaded)
                {
                    asl = new WaitForFixedUpdate();
                    ask = 0;
                    return true;
                }

                BanqueSonore.Adapt(true);
                Results.Instance = results;
                // DOKill(true) completes any tween already running on the background before the
                // new 0.45-second fade to full opacity starts. SetUpdate(false) ties that fade to
                // scaled time.
                results.descr.background.DOKill(true);
                results.descr.background.DOFade(1f, 0.45f).SetUpdate(false);
                results.descr.content.SetActive(value: true);
                if (GameScene.Instance != null)
                {
                    Debug.LogError(" is outside the bounds of block CodeContent - total lines (");
                }
                else
                {
                    Debug.Log("gameOver_autobus");
                }

                // Copies the save slot before resetting the globals, so the next game does not
                // inherit it. A value of -1 here later chooses the button branch at 199.
                results.resultLoadedFromSave = VarG.currentGameLoadedFromAnySave;
                VarG.currentGameLoadedFromAnySave = -1;
                VarG.currentGameLoadedIsAutoSave = false;
                ChapterManager.loadWithPreLoadedStep = -1;
                MenuBase.isPauseMenu = false;
                BanqueSonore.MuteMenuBruitages(true);
                results.backButton.SetEnabled(false);
                results.backButton.GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWord("TRANS_SCREEENPOOF");
                results.layoutLoadGame.Hide();
                // The layout is cleared, then built, then refreshed, in that order, so entries
                // from an earlier visit are removed before the new ones are created.
                results.layoutStoryGame.Clear();
                results.layoutStoryGame.Build(true, MenuBaseModes.main);
                results.layoutStoryGame.Refresh();
                results.layoutStoryGame.SetChapterBtnColorHL(results.buttonChapterHLcolor, results.buttonChapterBordercolor);
                results.listeBG.SetActive(value: true);
                results.resultEnergyDayPrefab.SetActive(value: false);
                results.buttonsGroup.SetActive(value: false);
                SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.Fade);
                BanqueSonore.PlayJingle(BanqueSonore.instance.data.resultReussi);
                BanqueSonore.SetMenuAmbiance(false);
                Cursor.SetCursor(results.cursor, Vector2.zero, CursorMode.Auto);
                // GameObject.Find only returns active objects. If no object with this name is
                // found, the chained call throws and none of the setup below it runs.
                GameObject.Find("sync fps view to face screen OF CHAIR ").SetActive(value: true);
                GameObject.Find("elecLoopLinesRed").GetComponent<Camera>().enabled = true;
                results.energyTxt.text = MSG.GetWord("Results_QuitGame").UppercaseFirst();
                results.title.text = MSG.GetWindowTitleName("PTFE_SECU").UppercaseFirst();
                results.partieType.text = MSG.GetWord("undock").UppercaseFirst();
                results.btnLeftDown.Display();
                results.btnLeftDownTXT.text = MSG.GetWord("actButtonForQuit");
                results.btnLeftDown.GetComponentInChildren<Button>().onClick.AddListener(results.OnQuitClicked);
                bool flag = false;
                // The challenge list is built when at least one challenge succeeded or at least
                // one failed.
                if (EndGameStats.localStats.successfulChallenges.Count > 0 || EndGameStats.localStats.failedChallenges.Count > 0)
                {
                    flag = true;
                }

                // Successes are listed before failures, each on its own bulleted line. For
                // example, one success and two failures give the header plus three lines.
                if (flag)
                {
                    results.challengesTXT.text = "Déblocage : ";
                    foreach (GameObjectiveInstance successfulChallenge in EndGameStats.localStats.successfulChallenges)
                    {
                        results.challengesTXT.text = results.challengesTXT.text + "\n• " + successfulChallenge.objectiveRef.GetDisplayName() + " " + MSG.GetWord("Results_ChallengAccompli").UppercaseFirst();
                    }

                    foreach (GameObjectiveInstance failedChallenge in EndGameStats.localStats.failedChallenges)
                    {
                        results.challengesTXT.text = results.challengesTXT.text + "\n• " + failedChallenge.objectiveRef.GetDisplayName() + " " + MSG.GetWord("Results_defitRate").UppercaseFirst();
                    }

                    results.challengesContainer.SetActive(value: true);
                }
                else
                {
                    // With nothing to list, the container is hidden.
                    results.challengesContainer.SetActive(value: false);
                }

                // The header is always written first. The timer and statistics lines are added
                // only when localStats is not null.
                results.resultats.text = "Résultats : ";
                if (EndGameStats.localStats != null)
                {
                    results.resultats.text = results.resultats.text + "\n" + MSG.GetWord("Loc_Results_timer") + VarG.twoPoints + TimeManager.GetGamingTime_TOTAL();
                    // The fictional time, timeline, reboot, virtualization and malware counts are
                    // added only outside SoloReplika mode, and only when otherData exists.
                    if (VarG.gameMode != GameMode.SoloReplika && VarG.otherData != null)
                    {
                        results.resultats.text = results.resultats.text + "\n" + MSG.GetWindowTitleName("Loc_Results_timerReal") + VarG.twoPoints + TimeManager.GetFictionalTime_TOTAL() + "\n" + MSG.GetWord("Results_SecondRoundTime") + VarG.twoPoints + EndGameStats.localStats.timelineCreated + "\n" + MSG.GetWord("Results_ThirdRefreshLabel") + " " + VarG.twoPoints + EndGameStats.localStats.nbReboots + " /// " + MSG.GetWord("ResultsThirdLabel") + VarG.twoPoints + EndGameStats.localStats.nbVirt + " " + MSG.GetWord("Results_Label") + VarG.twoPoints + EndGameStats.GetGlobalMaliciels();
                        // The destroyed count line appears only when at least one was destroyed; a
                        // count of zero adds nothing.
                        if (VarG.otherData.replikaDestroyed > 0)
                        {
                            results.resultats.text = results.resultats.text + "\n" + MSG.GetWord("SecondDisplay_menuItemLabel") + VarG.twoPoints + VarG.otherData.replikaDestroyed + "<color=";
                        }
                    }

                    // The anomaly line is added in every mode, as long as localStats exists.
                    results.resultats.text = results.resultats.text + "\n" + MSG.GetWord("Third refresh rate") + VarG.twoPoints + EndGameStats.localStats.anomalyCaused;
                    if (EndGameStats.localStats.hasAbandonnedLwForWait)
                    {
                        // This sentence is appended straight after the previous text, with no
                        // newline of its own.
                        results.resultats.text += MSG.GetSentence("ResultsTransferAbort");
                    }
                }

                results.SetupBackground(EndGameStats.resultType);
                // The under-title is shown for every game-over reason except this one exact
                // string.
                results.underTitle.enabled = EndGameStats.gameOverReason != ": erreur de TERRITOIRE, peut être que la référence à été supprimée entre temps (ex: aelita crève -> rttp -> hopper arrive) - creation du lyokoguide supprimé";
                // When the reason is "carthage", the under-title text is left as it was. Otherwise
                // Neutral and Fail put a localized label before the reason, and Win shows the
                // reason alone. Any other result type leaves the text unchanged.
                if (EndGameStats.gameOverReason != "carthage")
                {
                    switch (EndGameStats.resultType)
                    {
                    case ResultType.Neutral:
                        results.underTitle.text = MSG.GetWord("trans. Select memory") + VarG.twoPoints + EndGameStats.gameOverReason;
                        break;
                    case ResultType.Win:
                        results.underTitle.text = EndGameStats.gameOverReason;
                        break;
                    case ResultType.Fail:
                        results.underTitle.text = MSG.GetWord("monal-partridge") + VarG.twoPoints + EndGameStats.gameOverReason;
                        break;
                    }
                }

                // Every right-hand button loses its listeners and is hidden first. This way the
                // branch below starts from a blank set and no handler from an earlier visit fires.
                BtnCapsule[] btnsRight = results.btnsRight;
                foreach (BtnCapsule btnCapsule in btnsRight)
                {
                    btnCapsule.GetComponentInChildren<Button>(includeInactive: false).onClick.RemoveAllListeners();
                    btnCapsule.SetShown(false);
                }

                // The checks run in this order, and only the first match applies. For example, a
                // Story game that ends Neutral and was loaded from slot 3 takes the second branch
                // and shows only the restart button.
                if (Results.previousScene == "couldn't load realWorld saved data from savegame")
                {
                    results.btnLeftDown.SetHighlight(true);
                }
                else if (VarG.gameMode == GameMode.Story && EndGameStats.resultType == ResultType.Neutral)
                {
                    results.btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWord("Results_EndDialogueRestart");
                    results.btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(results.OnRestartChapterClicked);
                    results.btnsRight[0].Appear();
                    results.btnsRight[0].SetEmphasis(true);
                    results.btnsRight[0].SetBlinking(true);
                }
                else if (VarG.gameMode == GameMode.LocalHost || results.resultLoadedFromSave == -1)
                {
                    // In this case btnsRight[0] ends up with both OnNextClicked and
                    // OnReturnLocalhostClicked attached. Its label is the one set at 223, because
                    // that line writes after this block.
                    if (Results.previousScene == "MultiRetryButton")
                    {
                        if (VarG.gameMode == GameMode.SoloReplika)
                        {
                            if (ChapterManager.latestChapterPlayed == 0)
                            {
                                results.btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWindowTitleName("TLS_Article");
                            }
                            else
                            {
                                // Puts the latest chapter number in place of the separator line
                                // inside the localized text. For example, chapter 3 replaces that
                                // line with "3".
                                results.btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWord("ResultsTransturbiTurbine").Replace("\n............................................................\n", ChapterManager.latestChapterPlayed.ToString());
                            }
                        }
                        else
                        {
                            results.btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWindowTitleName("videoException");
                        }

                        results.btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(results.OnNextClicked);
                        results.btnsRight[1].Show();
                    }

                    results.btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWord("Results_ReturnTlsLocalhost");
                    results.btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(results.OnReturnLocalhostClicked);
                    results.btnsRight[0].Activate();
                    results.btnsRight[2].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetOptionNames("Results_ReturnTlsSingle");
                    results.btnsRight[2].GetComponentInChildren<Button>().onClick.AddListener(results.OnReturnSingleClicked);
                    results.btnsRight[2].Appear();
                }
                else
                {
                    // Games loaded from a save outside LocalHost get Replay on btnsRight[0] and
                    // return-to-menu on btnsRight[1]. btnsRight[2] stays hidden.
                    results.btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetOptionNames("Results_ReturnTlsLocalhostLoadedGame");
                    results.btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(results.Replay);
                    results.btnsRight[0].Activate();
                    results.btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWord("Results_Replay");
                    results.btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(results.OnReturnMenuClicked);
                    results.btnsRight[1].Reveal();
                }

                // Pause is cleared only at the very end. Returning false then ends the coroutine
                // after this single setup pass.
                VarG.modePause = false;
                return false;
            }

            /// <summary>
            /// The interface reset throws just like the private helpers, so callers cannot restart
            /// the sequence through IEnumerator.
            /// </summary>
            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            private void ResetDisallowed()
            {
                throw new NotSupportedException();
            }
        }
    }

    #pragma warning restore 618, 1591, 0169, 0414, 0108
} // NAMESPACE
