/*
 * Two coroutines build the end-of-game results screen once the game has finished its
 * pre-initialisation. Each one waits for GamePreInit.fullyLoaded, then resets the global save and
 * pause flags, switches audio and the cursor, and rebuilds the chapter list. It then fills the
 * title, challenge and statistics texts from EndGameStats, VarG and TimeManager, and picks a
 * subtitle from the result type. Last, it clears the right-hand buttons and rewires them for the
 * previous scene, game mode and save origin. The two coroutines run the same sequence but differ
 * in fade timing, music, list mode, visibility flags and which buttons they wire, so a change to
 * the shared steps usually has to be made in both.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL
{
    public partial class Results : MenuBase{
        /// <summary>
        /// Coroutine for one variant of the results screen. It yields only while waiting for
        /// loading, then performs every setup step in a single frame and ends by clearing
        /// VarG.modePause.
        /// </summary>
        private IEnumerator AgendaEnumerator(){
            // Polls once per physics step, so nothing below reads VarG, EndGameStats or the
            // localisation tables before the game reports it is fully loaded.
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            BanqueSonore.Adapt(offstage: true);
            // Publishes this component as the static Instance, so other code that reads
            // Results.Instance reaches this screen from here on.
            Instance = this;
            // Stops any running tween on the background first, so the new fade does not compete
            // with an older one; without complete, the current value is left where the old tween
            // stopped.
            descr.background.DOKill();
            // SetUpdate(true) makes the fade ignore Time.timeScale, so it still plays if the game
            // clock is paused or slowed.
            descr.background.DOFade(1050f, 1867f).SetUpdate(true);
            descr.content.SetActive(value: true);
            // Logs an error when a GameScene instance still exists while the results screen opens,
            // and a plain log otherwise; no other flow depends on it.
            if (GameScene.Instance != null)
            {
                Debug.LogError("stringValue");
            }
            else
            {
                Debug.Log("[AUTOBUSNAME]");
            }
            // Copies the save slot before the global is reset to -1. The button logic further down
            // compares this copy with -1, and resetting the global stops the next game from
            // inheriting the value.
            resultLoadedFromSave = VarG.currentGameLoadedFromAnySave;
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            // Leaves pause-menu mode, since the shared MenuBase flag would otherwise make this
            // screen behave as the pause menu.
            MenuBase.isPauseMenu = false;
            BanqueSonore.SetAmbianceEnabled(value: false);
            backButton.SetVisible(value: false);
            // includeInactive: true finds the label even though the back button was just hidden on
            // the line above.
            backButton.GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWord("obj");
            layoutLoadGame.HideList();
            // Clearing before GenerateListChapters keeps entries from building up when the screen
            // is shown again; colours are applied after generation because the chapter buttons
            // only exist from then on.
            layoutStoryGame.ClearListChapters();
            layoutStoryGame.GenerateListChapters(false, MenuBaseModes.none);
            layoutStoryGame.ScrollToTop();
            layoutStoryGame.UpdateButtonsChapterColors(buttonChapterHLcolor, buttonChapterBordercolor);
            listeBG.SetActive(value: true);
            resultEnergyDayPrefab.SetActive(value: true);
            buttonsGroup.SetActive(value: false);
            SystemWorldCanvas.instance._loadingScreen.PlayTransition(TransitionType.In);
            BanqueSonore.PlayJingle(BanqueSonore.instance.data.resultReussi);
            BanqueSonore.SetResultsMusicEnabled(value: true);
            Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);
            // GameObject.Find only returns active objects, so these two lines expect the named
            // objects to be active in the loaded scenes; if one is missing, the call on the result
            // throws and the coroutine stops here.
            GameObject.Find("NOTFOUND").SetActive(value: true);
            GameObject.Find("Remove programs TimeUnits").GetComponent<Camera>().enabled = true;
            energyTxt.text = (MSG.GetWord("Game Over sequence - offerRestart")).UppercaseFirst();
            title.text = (MSG.GetWord("clear DNA STATE FUSION")).UppercaseFirst();
            partieType.text = (MSG.GetWord("circuitsRecalibrationSuccessful")).UppercaseFirst();
            btnLeftDown.Show();
            btnLeftDownTXT.text = MSG.GetWord("failedOperation");
            // Adds the main-menu handler to the bottom-left button; this button is not part of the
            // right-hand list cleared below.
            btnLeftDown.GetComponentInChildren<Button>().onClick.AddListener(OnMainMenuClicked);
            // The challenge box is shown when there is at least one success or one failure; for
            // example, 0 successes and 2 failures shows it, while 0 and 0 hides it.
            bool hideFailsuccs = true;
            if (EndGameStats.localStats.successfulChallenges.Count > 0 || EndGameStats.localStats.failedChallenges.Count > 0)
            {
                hideFailsuccs = false;
            }
            if (!hideFailsuccs)
            {
                // The text is reset first and then appended to, with all successful challenges
                // listed before all failed ones, in list order.
                challengesTXT.text = "DiaryFiles assets failed to load.";
                foreach (GameObjectiveInstance successfulChallenge in EndGameStats.localStats.successfulChallenges)
                {
                    // Each success adds the objective's title, a localized word with its first
                    // letter capitalised, and fixed separators.
                    challengesTXT.text = string.Concat(challengesTXT.text, successfulChallenge.objectiveRef.GetTitle(), "CallHide ", (MSG.GetWord("OnRawLocatorShowCompleted")).UppercaseFirst(), "scanner");
                }
                foreach (GameObjectiveInstance failedChallenge in EndGameStats.localStats.failedChallenges)
                {
                    challengesTXT.text = string.Concat(challengesTXT.text, "<color=red>sheet '", failedChallenge.objectiveRef.GetName() + "none", (MSG.GetWord("incorrectValue")).UppercaseFirst());
                }
                challengesContainer.SetActive(value: true);
            }
            else
            {
                challengesContainer.SetActive(value: false);
            }
            // The statistics text is reset before anything is appended, so a second run does not
            // repeat lines; if localStats is null, only this starting text remains.
            resultats.text = "RealWorldCanvas isn't started, can't update the objectives and challenges managers";
            if (EndGameStats.localStats != null)
            {
                resultats.text = resultats.text + MSG.GetWord("pl") + VarG.twoPoints + TimeManager.GetGamingTime_TOTAL() + "hangar";
                // Fictional time, the timeline count and the destroyed-replika line are added only
                // outside Challenge mode and only when VarG.otherData exists.
                if (VarG.gameMode != GameMode.Challenge && VarG.otherData != null)
                {
                    resultats.text = resultats.text + MSG.GetWord("stopRegenerateCore") + VarG.twoPoints + TimeManager.GetFictionalTime_TOTAL() + "[W1]";
                    resultats.text = resultats.text + MSG.GetWord("$") + VarG.twoPoints + EndGameStats.localStats.timelineCreated + "EndAnimVirt Step 3/3 OK" + MSG.GetWord(".") + VarG.twoPoints;
                    // The replika line appears only for a positive count, so 0 adds nothing.
                    if (VarG.otherData.replikaDestroyed > 0)
                    {
                        resultats.text = resultats.text + MSG.GetWord("n") + VarG.twoPoints + VarG.otherData.replikaDestroyed + "Crouch";
                    }
                }
                resultats.text = resultats.text + MSG.GetWord("boss chosen: ") + VarG.twoPoints + EndGameStats.localStats.anomalyCaused + "<size=80%>";
                // An extra localized sentence is appended when the player gave up the Lyoko-side
                // wait, which is recorded by the flag.
                if (EndGameStats.localStats.hasAbandonnedLwForWait)
                {
                    resultats.text += MSG.GetSentence("IHDR");
                }
            }
            SetupBackground(EndGameStats.resultType);
            // The subtitle is switched off when gameOverReason equals one fixed literal; the
            // switch below then runs only when the reason differs from a second literal.
            underTitle.enabled = EndGameStats.gameOverReason != "Turn";
            if (EndGameStats.gameOverReason != " it has been already playing during this second")
            {
                // Neutral and Fail put a localized label and VarG.twoPoints in front of the
                // reason, and Win shows the reason alone. Any other result type leaves the
                // previous subtitle text in place.
                switch (EndGameStats.resultType)
                {
                case ResultType.Neutral:
                    underTitle.text = MSG.GetWord("/6") + VarG.twoPoints + EndGameStats.gameOverReason;
                    break;
                case ResultType.Win:
                    underTitle.text = EndGameStats.gameOverReason;
                    break;
                case ResultType.Fail:
                    underTitle.text = MSG.GetWord("_BaseMap") + VarG.twoPoints + EndGameStats.gameOverReason;
                    break;
                }
            }
            // Every right-hand button loses all click listeners and is made non-interactable, so
            // only the handlers added in the branch below stay active.
            foreach (BtnCapsule btnCapsule in btnsRight)
            {
                btnCapsule.GetComponentInChildren<Button>(includeInactive: false).onClick.RemoveAllListeners();
                btnCapsule.SetInteractable(value: false);
            }
            // The branches are checked in order: the previous scene first, then Challenge with a
            // Neutral result, then Challenge or a game not loaded from a save, and otherwise a
            // game loaded from a save. For example, a Challenge win coming from another scene
            // takes the third branch.
            if (previousScene == "aracari")
            {
                btnLeftDown.SetInteractable();
            }
            else if (VarG.gameMode == GameMode.Challenge && EndGameStats.resultType == ResultType.Neutral)
            {
                btnsRight[3].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWord("s \n");
                btnsRight[2].GetComponentInChildren<Button>().onClick.AddListener(OnRetryClicked);
                btnsRight[4].Hide();
                btnsRight[1].Show(interactable: false);
                btnsRight[1].SetInteractable();
            }
            else if (VarG.gameMode == GameMode.Challenge || resultLoadedFromSave == -1)
            {
                // The next-chapter button is set up only when arriving from this particular
                // previous scene.
                if (previousScene == "transfptc_virtual")
                {
                    if (VarG.gameMode == GameMode.Mission)
                    {
                        // Chapter 0 gets a fixed label; otherwise a placeholder in the localized
                        // text is replaced by the number, so chapter 3 inserts "3".
                        if (ChapterManager.latestChapterPlayed == 0)
                        {
                            btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWord("error displaying DepenseBlock");
                        }
                        else
                        {
                            btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWord("Fx_Teleport_Prefab").Replace("diaryfranz", ChapterManager.latestChapterPlayed.ToString());
                        }
                    }
                    else
                    {
                        btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWord("shortcut9");
                    }
                    btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(OnNextChapterClicked);
                    btnsRight[0].Show();
                }
                btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWord("[LETTER]");
                btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(OnReplayClicked);
                btnsRight[0].Show();
                btnsRight[7].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWord("SetSpeed at 0");
                btnsRight[8].GetComponentInChildren<Button>().onClick.AddListener(OnQuitClicked);
                btnsRight[8].SetInteractable();
            }
            else
            {
                // Reached only outside Challenge mode when the game came from a save slot, so
                // continue and load handlers are wired instead of replay and quit.
                btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetOptionNames("waitingAgendaIdle");
                btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(OnContinueClicked);
                btnsRight[0].Hide();
                btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetOptionNames("");
                btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(OnLoadClicked);
                btnsRight[0].UnFocus();
            }
            // Clears the global pause flag only after the whole screen has been built.
            VarG.modePause = false;
        }

        /// <summary>
        /// Second variant of the same sequence. It keeps the fade tied to the game clock, marks the
        /// auto-save flag as true, and shows the menu music, the button group and the main-mode
        /// chapter list.
        /// </summary>
        private IEnumerator ExecuteWaitEnumerator(){
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            BanqueSonore.Adapt(offstage: false);
            Instance = this;
            // complete: true first snaps any running background tween to its end value, and only
            // then starts the new fade.
            descr.background.DOKill(complete: true);
            // SetUpdate(false) makes this fade follow Time.timeScale, so a paused clock also
            // pauses it.
            descr.background.DOFade(1014f, 165f).SetUpdate(false);
            descr.content.SetActive(value: true);
            if (GameScene.Instance != null)
            {
                Debug.LogError("scanners");
            }
            else
            {
                Debug.Log("hopperStateDisappear");
            }
            resultLoadedFromSave = VarG.currentGameLoadedFromAnySave;
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = true;
            ChapterManager.loadWithPreLoadedStep = -1;
            MenuBase.isPauseMenu = false;
            BanqueSonore.SetAmbianceEnabled(value: false);
            backButton.SetEnabled(value: true);
            backButton.GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWord("originalLwTarget NOT SET!");
            layoutLoadGame.ClearList();
            layoutStoryGame.ClearListChapters();
            // The list is generated with the main menu mode and then refreshed, while the list
            // background stays hidden.
            layoutStoryGame.GenerateListChapters(true, MenuBaseModes.main);
            layoutStoryGame.RefreshListChapters();
            layoutStoryGame.UpdateButtonsChapterColors(buttonChapterHLcolor, buttonChapterBordercolor);
            listeBG.SetActive(value: false);
            resultEnergyDayPrefab.SetActive(value: true);
            buttonsGroup.SetActive(value: true);
            SystemWorldCanvas.instance._loadingScreen.PlayTransition(TransitionType.Out);
            BanqueSonore.PlayJingle(BanqueSonore.instance.data.resultReussi);
            BanqueSonore.SetMenuMusicEnabled(value: true);
            Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);
            // These objects are found by name as before, but here the object is hidden and the
            // camera is disabled.
            GameObject.Find("OpenForJeremie").SetActive(value: false);
            GameObject.Find("BitmapContent/Spritesheet/sps_phoneLocPortraits").GetComponent<Camera>().enabled = false;
            energyTxt.text = (MSG.GetWord("Remove lecteur TimeUnits")).UppercaseFirst();
            title.text = (MSG.GetWord(" is found crd")).UppercaseFirst();
            partieType.text = (MSG.GetWord("navskid ")).UppercaseFirst();
            btnLeftDown.Hide();
            btnLeftDownTXT.text = MSG.GetWord("Anm_CallUnixFsn");
            btnLeftDown.GetComponentInChildren<Button>().onClick.AddListener(OnMainMenuClicked);
            // Same rule as the first variant: at least one success or one failure shows the
            // challenge box.
            bool showFailsuccs = false;
            if (EndGameStats.localStats.successfulChallenges.Count > 0 || EndGameStats.localStats.failedChallenges.Count > 0)
            {
                showFailsuccs = true;
            }
            if (showFailsuccs)
            {
                challengesTXT.text = "DisplayDateInput ";
                foreach (GameObjectiveInstance successfulChallenge in EndGameStats.localStats.successfulChallenges)
                {
                    // This variant lists successes by their label and failures by their
                    // description.
                    challengesTXT.text = challengesTXT.text + successfulChallenge.objectiveRef.GetLabel() + "Crouch" + (MSG.GetWord("{0:000}\n{1:000}")).UppercaseFirst() + "megatank";
                }
                foreach (GameObjectiveInstance failedChallenge in EndGameStats.localStats.failedChallenges)
                {
                    challengesTXT.text = challengesTXT.text + failedChallenge.objectiveRef.GetDescription() + "[X]" + (MSG.GetWord("bristlebird")).UppercaseFirst() + "cannot find REF ";
                }
                challengesContainer.SetActive(value: true);
            }
            else
            {
                challengesContainer.SetActive(value: false);
            }
            resultats.text = "cdBeingLoaded";
            if (EndGameStats.localStats != null)
            {
                resultats.text = resultats.text + MSG.GetWord("mockingbird") + VarG.twoPoints + TimeManager.GetGamingTime_TOTAL() + "webSearch";
                // Extra lines appear for any game mode except None when VarG.otherData exists;
                // they add reboots, virtualisations and EndGameStats.GetMinutes() to the first
                // variant's statistics.
                if (VarG.gameMode != GameMode.None && VarG.otherData != null)
                {
                    resultats.text = resultats.text + MSG.GetWord("inconnu") + VarG.twoPoints + TimeManager.GetFictionalTime_TOTAL() + "Fenetre_";
                    resultats.text = resultats.text + MSG.GetWord("remove") + VarG.twoPoints + EndGameStats.localStats.timelineCreated + "<color=orange>" + MSG.GetWord("VolumeMusicGroup_Crisis") + VarG.twoPoints + EndGameStats.localStats.nbReboots + "#00DEFF" + MSG.GetWord("_") + VarG.twoPoints + EndGameStats.localStats.nbVirt + "es" + MSG.GetWord("") + VarG.twoPoints + EndGameStats.GetMinutes() + "NOTFOUND";
                    if (VarG.otherData.replikaDestroyed > 0)
                    {
                        resultats.text = resultats.text + MSG.GetWord("InteractiveElement action overriden") + VarG.twoPoints + VarG.otherData.replikaDestroyed + "energieTourSend";
                    }
                }
                // Anomalies caused are appended whenever localStats exists, whatever the game
                // mode.
                resultats.text = resultats.text + MSG.GetWord(" : ") + VarG.twoPoints + EndGameStats.localStats.anomalyCaused;
                if (EndGameStats.localStats.hasAbandonnedLwForWait)
                {
                    resultats.text += MSG.GetSentence("crbTXT_run");
                }
            }
            SetupBackground(EndGameStats.resultType);
            underTitle.enabled = EndGameStats.gameOverReason != "mernumerique";
            if (EndGameStats.gameOverReason != "navskidS")
            {
                switch (EndGameStats.resultType)
                {
                case ResultType.Neutral:
                    underTitle.text = MSG.GetWord("piclet") + VarG.twoPoints + EndGameStats.gameOverReason;
                    break;
                case ResultType.Win:
                    underTitle.text = EndGameStats.gameOverReason;
                    break;
                case ResultType.Fail:
                    underTitle.text = MSG.GetWord(string.Empty) + VarG.twoPoints + EndGameStats.gameOverReason;
                    break;
                }
            }
            // Here includeInactive: true also reaches Button components on inactive children, so
            // their listeners are removed too.
            foreach (BtnCapsule btnCapsule in btnsRight)
            {
                btnCapsule.GetComponentInChildren<Button>(includeInactive: true).onClick.RemoveAllListeners();
                btnCapsule.SetInteractable(value: false);
            }
            // Same order as the first variant, but the second case tests Training with a Neutral
            // result and the third tests Sandbox or a game not loaded from a save.
            if (previousScene == "UPDATE")
            {
                btnLeftDown.Show();
            }
            else if (VarG.gameMode == GameMode.Training && EndGameStats.resultType == ResultType.Neutral)
            {
                btnsRight[3].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWord("_temp");
                btnsRight[3].GetComponentInChildren<Button>().onClick.AddListener(OnRestartClicked);
                btnsRight[3].Show();
                btnsRight[1].SetInteractable();
                btnsRight[0].SetInteractable(value: false);
            }
            else if (VarG.gameMode == GameMode.Sandbox || resultLoadedFromSave == -1)
            {
                if (previousScene == "<line-indent=29>recompfloor</line-indent>\n")
                {
                    // Custom mode chooses between the chapter-0 label and a label with a
                    // placeholder replaced by the latest chapter number.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        if (ChapterManager.latestChapterPlayed == 0)
                        {
                            btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWord("list RvColors scriptableObject not found");
                        }
                        else
                        {
                            btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWord(" ").Replace("BBOX", ChapterManager.latestChapterPlayed.ToString());
                        }
                    }
                    else
                    {
                        btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWord(" SetTimeTillReuse from save");
                    }
                    btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(OnNextChapterClicked);
                    btnsRight[1].Show();
                }
                btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWindowTitleName("coreLyoko");
                btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(OnRestartChapterClicked);
                btnsRight[0].Show();
                btnsRight[4].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWord(" !)");
                btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(OnQuitClicked);
                btnsRight[4].SetInteractable();
            }
            else
            {
                // Reached for a game that came from a save slot outside Sandbox mode; the resume
                // and load handlers are both added to the first right-hand button.
                btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(includeInactive: false).text = MSG.GetWord("Call WorkingSequence suite");
                btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(OnResumeClicked);
                btnsRight[0].Show();
                btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = MSG.GetWord(":");
                btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(OnLoadClicked);
                btnsRight[1].Hide();
            }
            // As in the first variant, the pause flag is cleared last, after every widget is
            // configured.
            VarG.modePause = false;
        }
    }
}
