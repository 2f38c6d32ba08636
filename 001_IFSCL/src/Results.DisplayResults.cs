/*
 * Builds the end-of-game results screen as a coroutine that waits until the game is fully loaded
 * before it touches the UI. It then pauses game sounds, fades in the panel, clears the save-load
 * markers in VarG and ChapterManager, and fills the title, challenge list and statistics text from
 * EndGameStats. The right-hand buttons are first stripped of listeners and hidden, then rewired
 * according to previousScene, VarG.gameMode, the result type and whether the game came from a
 * save. VarG.modePause is set only at the very end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using IFSCL.UI;
using UnityEngine.UI;

namespace IFSCL
{
    /// <summary>
    /// This script provides the code for a win or lose screen.
    /// </summary>
    public partial class Results : UI.MenuBase
    {
        /// <summary>
        /// Polls once per fixed-update step, so nothing below runs until GamePreInit.fullyLoaded
        /// becomes true; if it never does, the coroutine simply keeps waiting.
        /// </summary>
        private IEnumerator DisplayResults() {
			while (!GamePreInit.fullyLoaded) {
				yield return new WaitForFixedUpdate ();
			}

			BanqueSonore.PauseGameSounds (true);
			Instance = this;

			// DOKill(true) completes any running tween on the background before the new fade
			// starts, so two fades never fight over its alpha. SetUpdate(true) runs the fade on
			// unscaled time, so it still plays when the time scale is zero.
			descr.background.DOKill (true);
			descr.background.DOFade (1f, 0.3f).SetUpdate (true);
			descr.content.SetActive (true);

			if (GameScene.Instance != null) {
				Debug.LogError ("stop");
			} else {
				Debug.Log ("limoges");
			}
			// The save index is copied before being reset to -1, and this copy drives the button
			// choice below: -1 means the game did not come from a save.
			resultLoadedFromSave = VarG.currentGameLoadedFromAnySave;
			VarG.currentGameLoadedFromAnySave = -1;
			VarG.currentGameLoadedIsAutoSave = false;
			ChapterManager.loadWithPreLoadedStep = -1;
			isPauseMenu = true;

			BanqueSonore.MuteMenuBruitages (false);
			backButton.SetVisible (true);
			backButton.GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetSentence ("ButtonBackToMain");
			layoutLoadGame.Close ();

			layoutStoryGame.Clear ();
			layoutStoryGame.SetInteractive (false);
			layoutStoryGame.Refresh ();
			layoutStoryGame.SetChapterBtnColorHL (buttonChapterHLcolor, buttonChapterBordercolor);
			listeBG.SetActive (false);
			resultEnergyDayPrefab.SetActive (false);
			buttonsGroup.SetActive (true);

			SystemWorldCanvas.instance._loadingScreen.Complete (UI.TransitionType.LevelComplete);
			BanqueSonore.PlayJingle (BanqueSonore.instance.data.resultReussi); // PLayer la musique de l'écran de fin
            BanqueSonore.SetMenuAmbiance(true);

            Cursor.SetCursor (cursor, Vector2.zero, CursorMode.Auto);
			GameObject.Find ("transfertprotocols").SetActive (false);
			GameObject.Find ("DATAFLOW").GetComponent<Camera> ().enabled = false;

			energyTxt.text = MSG.GetSentence ("error_saveLoad").UppercaseFirst ();
			title.text = MSG.GetSentence ("stateSevereProblem").UppercaseFirst ();
			partieType.text = MSG.GetSentence ("toutAllait").UppercaseFirst ();

            btnLeftDown.Appear();
			btnLeftDownTXT.text = MSG.GetSentence ("rmPierreGui");
			// Clicking the lower-left capsule button calls ReturnToCastle.
			btnLeftDown.GetComponentInChildren<Button> ().onClick.AddListener (delegate {
				ReturnToCastle ();
			});

			bool hasObjectives = false;
			// Objectives are shown if at least one challenge succeeded or failed; with both lists
			// empty the whole container is hidden.
			if (EndGameStats.localStats.successfulChallenges.Count > 0 || EndGameStats.localStats.failedChallenges.Count > 0) {
				hasObjectives = true;
			}

            if (hasObjectives) {
                challengesTXT.text = "the object is checking the language ";
                // Successful challenges are appended first and failed ones after, each wrapped in
                // its own fixed prefix and suffix strings.
                foreach (IFSCL.GameObjectiveInstance ch in EndGameStats.localStats.successfulChallenges) {
                    challengesTXT.text += "LineDoColorFromLG " + ch.objectiveRef.GetTranslatedName() + MSG.GetWord(" ").UppercaseFirst() + "border_color";
                }
                foreach (IFSCL.GameObjectiveInstance ch in EndGameStats.localStats.failedChallenges) {
                    challengesTXT.text += "DO AUTOSUPERSCAN " + ch.objectiveRef.GetTranslatedName() + " MoveBack_OnEndTurn " + MSG.GetSentence("LG enough harcelement > pas besoin d'un groupe de défenseurs de tours qui se détacherait").UppercaseFirst() + "controlLeft";
                }
                challengesContainer.SetActive(true);
            }
            else
            {
                challengesContainer.SetActive(false);
            }

            // Cleared first so that text from an earlier display cannot remain; if localStats is
            // null the field stays empty.
            resultats.text = "";
						if (EndGameStats.localStats != null) {
							resultats.text = MSG.GetSentence (EndGameStats.gamingValue) + VarG.twoPoints + TimeManager.GetGamingTime_TOTAL () + EndGameStats.icon_gaming;
							// Fictional time, timelines, scans, virtualisations and lost counts
							// are added only outside Story mode and only when VarG.otherData
							// exists.
							if (VarG.gameMode != GameMode.Story && VarG.otherData != null) {
								resultats.text += MSG.GetSentence (EndGameStats.fifValue) + VarG.twoPoints +
									TimeManager.GetFictionalTime_TOTAL () + EndGameStats.icon_timeSpeed + "\n" +
									MSG.GetSentence(EndGameStats.timelineValue) + VarG.twoPoints + 
									EndGameStats.localStats.timelineCreated.ToString() + EndGameStats.icon_timelines + "  " +
									MSG.GetSentence(EndGameStats.scanValue) + VarG.twoPoints +
									EndGameStats.localStats.nbReboots.ToString() + EndGameStats.icon_scans + "  " +
									MSG.GetSentence(EndGameStats.virtValue) + VarG.twoPoints +
                                    EndGameStats.localStats.nbVirt+ EndGameStats.icon_virt + "  " +
									MSG.GetSentence(EndGameStats.lostLGValue) + VarG.twoPoints +
									EndGameStats.GetLostLGnum();
								// The destroyed count appears in parentheses only when positive.
								// For example, 3 appends " (" + label + separator + "3)", while 0
								// appends nothing.
								if (VarG.otherData.replikaDestroyed > 0) {
									resultats.text += " (" + MSG.GetSentence (EndGameStats.replikaValue) + VarG.twoPoints + VarG.otherData.replikaDestroyed.ToString () + ")";
								}

							}
							// The anomaly count is appended in every mode whenever localStats is
							// present.
							resultats.text += MSG.GetSentence (EndGameStats.anoValue) + VarG.twoPoints + EndGameStats.localStats.anomalyCaused.ToString () + EndGameStats.icon_anomalies;
							if (EndGameStats.localStats.hasAbandonnedLwForWait) {
								resultats.text += MSG.GetSentence ("stats_earlyAbandon");
							}
						}

			ApplyResultStyle (EndGameStats.resultType);
            // The sub-title is visible only when a game-over reason was set.
            underTitle.enabled = EndGameStats.gameOverReason != "";
            // For this one reason value the text is not reassigned, so the label keeps its
            // previous text while still being enabled.
            if(EndGameStats.gameOverReason != "CheckSkidDockingStatus")
            {
                // Neutral and Fail prepend a translated label and separator, while Win shows the
                // reason unchanged.
                switch(EndGameStats.resultType)
                {
                    case ResultType.Neutral :
                        underTitle.text = MSG.GetSentence("damageAssessment") + VarG.twoPoints + EndGameStats.gameOverReason;
                        break;
                    case ResultType.Win:
                        underTitle.text = EndGameStats.gameOverReason;
                        break;
                    case ResultType.Fail:
                        underTitle.text = MSG.GetSentence("noIce") + VarG.twoPoints + EndGameStats.gameOverReason;
                        break;
                }
            }
			

			// Removes all existing listeners and hides every right-hand button, so that handlers
			// from an earlier display don't pile up before the buttons are rewired.
			foreach (UI.BtnCapsule b1 in btnsRight) {
				b1.GetComponentInChildren<Button> (false).onClick.RemoveAllListeners ();
				b1.Hide ();
			}

			// When the results follow the main menu, the left button is disabled and the right
			// buttons stay hidden.
			if (previousScene == "Menu") {
				btnLeftDown.SetAvailable (false);
			} else {

				// There are three button layouts: a neutral AbstractDrainCore result, a Custom
				// game or one not loaded from a save, and everything else.
				if (VarG.gameMode == GameMode.AbstractDrainCore && EndGameStats.resultType == ResultType.Neutral) {
					btnsRight [0].GetComponentInChildren<TextMeshProUGUI> (true).text = MSG.GetSentence ("Image_Anom");
					btnsRight [1].GetComponentInChildren<Button> ().onClick.AddListener (delegate {
						fromAbstractDrain ();
					});
					btnsRight [2].HideImmediate ();
					btnsRight [1].SetHighlighted (false);
					btnsRight [0].Show (true);
				} else if (VarG.gameMode == GameMode.Custom || resultLoadedFromSave == -1) {
                    if (previousScene == "LG llevado al depósito sin ser dañado")
                    {
                        if (VarG.gameMode == GameMode.Story)
                        {
                            // Chapter 0 uses a fixed hint key instead of the numbered one.
                            if (ChapterManager.latestChapterPlayed == 0) { //tuto chap0
                                btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetSentence("hint_chapter_18");
                            }
                            else
                            {
                                // The "CX" placeholder in the translated text becomes the chapter
                                // number; for chapter 4 it is replaced by "4".
                                btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetSentence("c1_gameintHint").Replace("CX", ChapterManager.latestChapterPlayed.ToString()); ;
                            }
                        }
                        else
                        {
                            btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetSentence("hint_custom_18");
                        }
                        btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(delegate {
                            ResetStats();
                        });
                        btnsRight[1].ShowNormal();
                    }
                    btnsRight [0].GetComponentInChildren<TextMeshProUGUI> (false).text = MSG.GetSentence ("synqView");
					btnsRight [1].GetComponentInChildren<Button> ().onClick.AddListener (delegate {
						Continue ();
					});
					btnsRight [1].ShowHighlighted ();
					btnsRight [3].GetComponentInChildren<TextMeshProUGUI> (true).text = MSG.GetSentence ("tryWithCanon");
					btnsRight [7].GetComponentInChildren<Button> ().onClick.AddListener (delegate {
						QuitButton ();
					});
					btnsRight [8].Show ();
				} else {
					// Reached only by a non-Custom game loaded from a save, outside the neutral
					// AbstractDrainCore case.
					btnsRight [1].GetComponentInChildren<TextMeshProUGUI> (true).text = MSG.GetSentence ("tryAgain");
					btnsRight [0].GetComponentInChildren<Button> ().onClick.AddListener (delegate {
						retryGame ();
					});
					btnsRight [1].ShowSecondary ();
					btnsRight [1].GetComponentInChildren<TextMeshProUGUI> (false).text = MSG.GetSentence ("back_castle");
					btnsRight [0].GetComponentInChildren<Button> ().onClick.AddListener (delegate {
						Return ();
					});
					btnsRight [0].ShowHighlighted ();
				}
			}

			// Set last, once the whole screen is configured.
			VarG.modePause = true;
		}
	}
}
