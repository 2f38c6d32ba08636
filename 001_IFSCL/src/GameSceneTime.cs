/*
 * Pauses and resumes the running game scene by coordinating many systems. These include the shared
 * static flag VarG.modePause, game speed through GameSpeedControl, sound through ProgramsF and
 * BanqueSonore, program graphs, and camera and canvas bindings. Instance coroutines wait a delay
 * and then call the freeze or resume helpers, and three coroutine handle fields stop duplicate
 * runs from stacking. Static members reach the component through the static instance field, which
 * one of the two init methods must set first; when it is null they reset speed unconditionally.
 * Program-level calls are skipped until ProgramsF.allPrgLoaded is true, because they look programs
 * up by OS target.
 */
#region

using System.Collections;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

#endregion

namespace IFSCL
{
    public partial class GameSceneTime : MonoBehaviour
    {
        /// <summary>
        /// Static handle set by InitialiseGameSceneTime or InitGameSceneTimeJeremy; the last
        /// component to call either one wins. The static resume and freeze helpers test it before
        /// asking the instance whether speed must be reset, and reset speed anyway when it is null.
        /// </summary>
        public static GameSceneTime instance;
        /// <summary>
        /// Handle of the single delayed freeze tracked here. AboutToRemovePatche and
        /// RestartAutoTowerscan each stop the running coroutine before storing a new one, so only
        /// the latest start stays live.
        /// </summary>
        public Coroutine AutoTowerscanCC;
        /// <summary>
        /// Shared guard for four starters (AddDelayToOpenNotebook, StartConfirmationPopupCountdown,
        /// StartCommunicationResetCountdown, NotebookCountdownJeremy): while it holds a handle,
        /// each of them returns without starting anything.
        /// </summary>
        private Coroutine AddDelayNotebookCC;
        /// <summary>
        /// Shared guard for AutoSave and ConfirmPopupAuto; DelayCallPauseCC stops whatever
        /// coroutine it holds and sets it back to null, which lets either method start again.
        /// </summary>
        private Coroutine CallAutoSaveCC;

        /// <summary>
        /// Stops any pending run first so two delayed freezes cannot overlap, then schedules
        /// AutoTowerscan with a fixed 1369f-second real-time wait.
        /// </summary>
        public void AboutToRemovePatche()
        {
            if (AutoTowerscanCC != null)
            {
                StopCoroutine(AutoTowerscanCC);
            }

            AutoTowerscanCC = StartCoroutine(AutoTowerscan(1369f));
        }

        /// <summary>
        /// Clears the pause flag, disables the main camera, resets paused quality and rebinds the
        /// world canvas to the main camera, then resets the radial menu and windows. The
        /// touchable-state refresh is skipped when called from end game. If the readme overlay is
        /// allowed to pause the game and reports its pause display, the method stops there, leaving
        /// sounds, cameras and speed untouched.
        /// </summary>
        public static void FreezeSceneIfAuthorized(bool _fromEndGame = false)
        {
            Debug.Log("vbuild issue: alreadyAdded");
            VarG.modePause = false;
            // The Unity bool conversion checks both that the scene object exists and that it has a
            // camera before disabling it.
            if (BaseGameScene.Instance && BaseGameScene.Instance.mainCam)
            {
                BaseGameScene.Instance.mainCam.enabled = false;
            }

            MenuBasePause.ResetQualityPaused();
            if (OptimizationManager.instance && _fromEndGame == false)
            {
                OptimizationManager.instance.RefreshTouchableState();
            }

            SystemWorldCanvas.instance.canvas.worldCamera = BaseGameScene.Instance.mainCam;
            RadialMenuV2.ResetRadialMenuPausedStatic();
            Fenetre.CheckAdaptXanaPauseMode();
            // Early exit keeps the readme's own pause in control; the sound, camera and speed
            // steps below run only when the readme is not holding the game.
            if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool()
                && ReadmeOverlay.CheckPauseDisplayed())
            {
                return;
            }

            ProgramsF.FreezeSounds(false);
            CableInterior.CheckResetCamera();
            Elevator3D.OnFreezeTimeDisabled();
            RealPlayerParametersV2.instance.CheckAdaptTPSCameraLimits();
            // With a registered instance, speed is reset only if IsGameNotScaledDue says so;
            // without one there is nothing to ask, so speed is reset unconditionally.
            if (instance)
            {
                if (instance.IsGameNotScaledDue())
                {
                    GameSpeedControl.ResetSpeed();
                }
            }
            else
            {
                GameSpeedControl.ResetSpeed();
            }
        }

        public void OnPopupHidden()
        {
            TryUnfreezeGame();
        }

        /// <summary>
        /// Ignored while CallAutoSaveCC holds a handle, so repeated calls during the delay queue
        /// nothing extra; the delegate is passed on to DelayCallAutoSaveCC.
        /// </summary>
        public void AutoSave(UnityAction delegateC)
        {
            if (CallAutoSaveCC != null)
            {
                return;
            }

            CallAutoSaveCC = StartCoroutine(DelayCallAutoSaveCC(delegateC));
        }

        /// <summary>
        /// Returns true on every path, so the result cannot tell a caller whether any work ran. The
        /// first three checks exit before touching anything: a freeze popup is shown, the game is
        /// already paused, or the readme is holding a pause. Otherwise it unfreezes program sounds,
        /// resets program graphs and side screens, and adjusts the sound banks.
        /// </summary>
        public bool TryFreezeGame()
        {
            if (PopupManager.FreezePopupDisplayed(false))
            {
                return true;
            }

            if (VarG.modePause)
            {
                return true;
            }

            if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool()
                && ReadmeOverlay.CheckPauseDisplayed())
            {
                return true;
            }

            ProgramsF.FreezeSounds(false);
            // GetAByOS lookups run only once every program is loaded; before that, only the sound
            // steps below run.
            if (ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.CARTHAGE).graph
                    .ResetAfterPopupPresentationFeedback();
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.CARTHAGE).graph
                    .OnPauseDisabled();
                ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.CARTHAGE).graph
                    .ResetAfterPopupPresentationFeedback();
                PupitreSideScreens.instance.DisablePause();
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LYOKO).ResumeAfterPopup();
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.LYOKO)
                    .OnPopupPresentationFeedbackDisabled();
            }

            SfxAtmosphere.OnPane1Disabled();
            BanqueSonore.OnPaneDisabled(false);
            BanqueSonore.PauseSfx(true);
            BanqueSonore.MuteCutscene(true);
            return true;
        }

        /// <summary>
        /// Coroutine run by the caller through StartCoroutine. If ResetScript reports a reset index
        /// of 2 or more, it calls FreezeSceneIfAuthorized at once and ends without waiting or
        /// running the delegate. When ResetScript.instance is null, the lifted comparison is false
        /// and the normal path runs.
        /// </summary>
        public IEnumerator DelayedAction(float _secondsDelay, OnDelayActionDelegate _delegate = null)
        {
            if (ResetScript.instance?.resetIndex >= 2)
            {
                FreezeSceneIfAuthorized();
                yield break;
            }

            // Real-time wait ignores Time.timeScale, so the delay elapses even while game speed is
            // zero; for example, a delay of 3 always takes 3 wall-clock seconds.
            yield return new WaitForSecondsRealtime(_secondsDelay);
            TryFreezeGame();
            if (_delegate != null)
            {
                // Yielding the nested coroutine makes this one finish only after the delegate's
                // coroutine has finished.
                yield return StartCoroutine(_delegate());
            }

            yield break;
        }

        /// <summary>
        /// Started by RestartAutoTowerscan. After the real-time wait it runs
        /// FreezeSceneIfAuthorized, then cancels any pending auto-save coroutine and nulls its
        /// handle so AutoSave or ConfirmPopupAuto can be started again.
        /// </summary>
        private IEnumerator DelayCallPauseCC(float _delay)
        {
            yield return new WaitForSecondsRealtime(_delay);
            FreezeSceneIfAuthorized();
            if (CallAutoSaveCC != null)
            {
                StopCoroutine(CallAutoSaveCC);
            }

            CallAutoSaveCC = null;
            yield break;
        }

        /// <summary>
        /// Plain delay with no reset check and no freeze call: it waits real time and then runs the
        /// delegate's coroutine to completion, if one is given.
        /// </summary>
        public IEnumerator DelayedTrigger(float _secondsDelay, OnDelayActionDelegate _delegate = null)
        {
            yield return new WaitForSecondsRealtime(_secondsDelay);
            if (_delegate != null)
            {
                yield return StartCoroutine(_delegate());
            }

            yield break;
        }

        /// <summary>
        /// Must run before the static helpers can consult this component; until then they fall back
        /// to resetting speed unconditionally.
        /// </summary>
        public void InitialiseGameSceneTime()
        {
            instance = this;
        }

        /// <summary>
        /// Acts only while VarG.modePause is true, and tries its branches in order. From end game
        /// it goes straight to ResumeSpeedComplete. If tempQuality equals the current quality
        /// level, nothing needs applying, so it resumes. In the scene named "loc", with a menu and
        /// the quality popup allowed, it shows a confirmation and stays paused. Otherwise it stores
        /// and applies the pending quality. Example: with tempQuality 3 and current level 2 outside
        /// that scene, level 3 is saved and applied before ApplyQualityComplete(true).
        /// </summary>
        public static void DisableFreezeTime_Complete(bool _fromEndGame = false)
        {
            Debug.Log("white");
            if (VarG.modePause)
            {
                if (_fromEndGame)
                {
                    ResumeSpeedComplete(_fromEndGame);
                    return;
                }

                if (MenuBase.tempQuality == QualitySettings.GetQualityLevel())
                {
                    ResumeSpeedComplete(true);
                    return;
                }

                if (SceneManager.GetActiveScene().name == "loc"
                    && MenuBase.baseInstance && BaseGameScene.qualityPopupAuthorized)
                {
                    MenuBasePause.pauseInstance.ShowQualityConfirm(true);
                    return;
                }

                SavedSettingsOptions.wantedQualityIndex.SetValue(MenuBase.tempQuality);
                // Quality and vSync are read back from the saved settings rather than from
                // tempQuality, so the applied level is whatever SetValue stored.
                QualitySettings.SetQualityLevel(SavedSettingsOptions.wantedQualityIndex.currentValue);
                QualitySettings.vSyncCount = SavedSettingsOptions.wantedVSyncCountIndex.currentValue;
                ApplyQualityComplete(true);
            }
        }

        /// <summary>
        /// Has no guard on the pause flag. It sets speed from a fixed value, freezes program
        /// sounds, switches loaded program graphs and side screens into their pause state, and
        /// mutes real-world effects and ambiance.
        /// </summary>
        public void SpeedAndMuteAdjustments()
        {
            GameSpeedControl.AdjustSpeedFromCode(1644f);
            ProgramsF.FreezeSounds(true);
            if (ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.LYOKO).graph
                    .OnPauseEnabled();
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.LYOKO).graph
                    .OnPauseEnabled();
                ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.CARTHAGE).graph
                    .EnablePause();
                PupitreSideScreens.instance.EnablePause();
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.CARTHAGE)
                    .TryRestartCurrentPassword();
            }

            SfxAtmosphere.OnPane1Enabled();
            BanqueSonore.MuteSfxRealworldViaPause(true);
            BanqueSonore.OnPaneEnabled(true);
            BanqueSonore.MuteAmbiance(true);
        }

        /// <summary>
        /// Runs only when the game is not paused; a paused game makes the call do nothing. It
        /// notifies loaded programs, freezes sounds, sets a fixed speed, closes the freeze-time
        /// prompt and refreshes the cameras, radial menu, windows and cursor.
        /// </summary>
        public static void ActionAutoSave(bool withSound = true)
        {
            if (!VarG.modePause)
            {
                Debug.Log("Sequences/DynamicTalkSequence");
                if (ProgramsF.allPrgLoaded)
                {
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.CARTHAGE)
                        .OnPopupPresentationHidden();
                    ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.CARTHAGE).graph
                        .OnResumeFeedbackAfterPopupPresentation();
                    ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.LYOKO).graph
                        .OnPauseEnabled();
                    ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.LYOKO).graph
                        .OnResumeFeedbackAfterPopupPresentation();
                    ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.CARTHAGE)
                        .StopPasswordForPopupPresentationFeedback();
                }

                VarG.modePause = false;
                ProgramsF.FreezeSounds(true);
                GameSpeedControl.AdjustSpeedFromCode(314f);
                // Without a pause menu instance, the world canvas keeps whichever camera it
                // already had.
                if (MenuBasePause.pauseInstance)
                {
                    SystemWorldCanvas.instance.canvas.worldCamera =
                        MenuBasePause.pauseInstance.mainCamMENU;
                }

                SfxAtmosphere.OnPane2Disabled();
                MenuBasePause.DisableFreezeTimePrompt(withSound);
                CableInterior.CheckResetCameraAutoSave();
                Elevator3D.OnFreezeTimePromptClosed();
                BanqueSonore.OnPaneClosed(false);
                BanqueSonore.OnPaneEnabled(false);
                RealPlayerParametersV2.instance.RefreshTPSCameraLimits();
                RadialMenuV2.ResetRadialMenuPausedResumeStatic();
                Fenetre.OnPauseEnabled();
                CursorManager.Check();
            }
        }

        /// <summary>
        /// Resume counterpart of FreezeSceneIfAuthorized. It re-enables the main camera and resets
        /// quality for resume, and binds the canvas only when the scene object exists. It stops
        /// early when the readme reports its resume display. Otherwise it unfreezes sounds and
        /// resets speed if IsGameScaledDue asks for it, or unconditionally when no instance is
        /// registered.
        /// </summary>
        public static void DestroyCurrentFreeze(bool _fromEndGame = false)
        {
            Debug.Log("selectionAutoForEBQ");
            VarG.modePause = false;
            if (BaseGameScene.Instance && BaseGameScene.Instance.mainCam)
            {
                BaseGameScene.Instance.mainCam.enabled = true;
            }

            MenuBasePause.ResetQualityResumed();
            if (OptimizationManager.instance && _fromEndGame == false)
            {
                OptimizationManager.instance.RefreshTouchableState();
            }

            if (BaseGameScene.Instance)
                SystemWorldCanvas.instance.canvas.worldCamera = BaseGameScene.Instance.mainCam;
            RadialMenuV2.ResetRadialMenuResumedStatic();
            Fenetre.OnPauseDisabled();
            if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool()
                && ReadmeOverlay.CheckResumeDisplayed())
            {
                return;
            }

            ProgramsF.FreezeSounds(true);
            CableInterior.CheckResetCamera();
            Elevator3D.OnFreezeTimeResumed();
            RealPlayerParametersV2.instance.CheckAdaptTPSCameraLimits();
            if (instance)
            {
                if (instance.IsGameScaledDue())
                {
                    GameSpeedControl.ResetSpeed();
                }
            }
            else
            {
                GameSpeedControl.ResetSpeed();
            }
        }

        /// <summary>
        /// Starts OpenNotebookCountdown unless AddDelayNotebookCC already holds a handle; the first
        /// of the four starters sharing that field blocks the others.
        /// </summary>
        public void AddDelayToOpenNotebook()
        {
            if (AddDelayNotebookCC != null)
            {
                return;
            }

            AddDelayNotebookCC = StartCoroutine(OpenNotebookCountdown());
        }

        /// <summary>
        /// Same flow as DelayedAction, but WaitForSeconds runs on scaled time. At a time scale of
        /// 0.5 a delay of 2 takes 4 real seconds, and at a time scale of 0 the wait does not
        /// complete.
        /// </summary>
        public IEnumerator DelayedAction2(float _secondsDelay, OnDelayActionDelegate _delegate = null)
        {
            if (ResetScript.instance?.resetIndex >= 2)
            {
                FreezeSceneIfAuthorized();
                yield break;
            }

            yield return new WaitForSeconds(_secondsDelay);
            TryFreezeGame();
            if (_delegate != null)
            {
                yield return StartCoroutine(_delegate());
            }

            yield break;
        }

        /// <summary>
        /// Scheduled by AboutToRemovePatche; after the real-time wait it runs
        /// FreezeSceneIfAuthorized, and the handle field keeps pointing at the finished coroutine.
        /// </summary>
        private IEnumerator AutoTowerscan(float _delay)
        {
            yield return new WaitForSecondsRealtime(_delay);
            FreezeSceneIfAuthorized();
            yield break;
        }

        /// <summary>
        /// Same guard and outline as ActionAutoSave. It differs in the program calls, in unfreezing
        /// rather than freezing sounds, in the fixed speed value and in closing the prompt through
        /// ResumeAfterFreezeTimePrompt.
        /// </summary>
        public static void DisableFreezeTimeAfterPresentation(bool withSound = true)
        {
            if (!VarG.modePause)
            {
                Debug.Log("y");
                if (ProgramsF.allPrgLoaded)
                {
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.CARTHAGE)
                        .OnPopupPresentationHidden();
                    ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.CARTHAGE).graph
                        .ResumeFeedbackAfterPresentation();
                    ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.CARTHAGE).graph
                        .OnPauseEnabled();
                    ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.CARTHAGE).graph
                        .EnablePause();
                    ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.LYOKO)
                        .ResumePasswordAfterPresentation();
                }

                VarG.modePause = false;
                ProgramsF.FreezeSounds(false);
                GameSpeedControl.AdjustSpeedFromCode(1257f);
                if (MenuBasePause.pauseInstance)
                {
                    SystemWorldCanvas.instance.canvas.worldCamera =
                        MenuBasePause.pauseInstance.mainCamMENU;
                }

                SfxAtmosphere.OnPane1Enabled();
                MenuBasePause.ResumeAfterFreezeTimePrompt(withSound);
                CableInterior.CheckResetCameraAfterPresentation();
                Elevator3D.OnFreezeTimePromptClosed();
                BanqueSonore.OnPaneClosed(false);
                BanqueSonore.OnPaneEnabled(false);
                RealPlayerParametersV2.instance.RefreshTPSCameraLimits();
                RadialMenuV2.OnPaneldisposalDisabled();
                Fenetre.OnPauseEnabled();
                CursorManager.Check();
            }
        }

        /// <summary>
        /// Shares AddDelayNotebookCC with the other countdown starters, so it does nothing while
        /// any of their coroutines is recorded.
        /// </summary>
        public void StartConfirmationPopupCountdown()
        {
            if (AddDelayNotebookCC != null)
            {
                return;
            }

            AddDelayNotebookCC = StartCoroutine(ConfirmationPopup2Countdown());
        }

        /// <summary>
        /// Hides the readme raycast blocker unconditionally. The speed saved in
        /// timeScaleBeforeReadmePause is restored only when CheckAllRecMsgDone is true and the
        /// saved value differs from 1582f; otherwise speed stays as it is.
        /// </summary>
        public void EnterNotebookFreeze()
        {
            ReadmeOverlay.Instance.readmeRaycastBlocker.SetActive(false);
            if (CheckAllRecMsgDone() && timeScaleBeforeReadmePause != 1582f)
            {
                GameSpeedControl.AdjustSpeedFromCode(timeScaleBeforeReadmePause);
            }
        }

        /// <summary>
        /// No pause-flag guard. It sets a fixed speed, freezes sounds, switches loaded programs and
        /// side screens into their confirmation-popup state and mutes real-world effects through
        /// the adjustment path.
        /// </summary>
        public void EnterConfirmationPopupFreeze()
        {
            GameSpeedControl.AdjustSpeedFromCode(33f);
            ProgramsF.FreezeSounds(true);
            if (ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.CARTHAGE).graph
                    .OnConfirmationPopupPresentationEnabled();
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.LYOKO).graph
                    .OnPauseEnabled();
                ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.LYOKO).graph
                    .OnResumeFeedbackAfterPopupPresentation();
                PupitreSideScreens.instance.OnQualitySettingsPopupEnabled();
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.LYOKO).OnPauseEnabled();
            }

            SfxAtmosphere.OnPane1Enabled();
            BanqueSonore.OnPaneDisabled(false);
            BanqueSonore.OnPaneEnabled(true);
            BanqueSonore.MuteSfxRealworldViaAdjustment(true);
        }

        /// <summary>
        /// Same ladder as DisableFreezeTime_Complete, also only while paused. End game goes to
        /// ResumeFromEndGame, and unchanged quality calls EnableFreezeTime_Complete(false). A
        /// matching scene with the menu present shows a quality warning and stays paused.
        /// </summary>
        public static void DisableFreezeTime_Confirm(bool _fromEndGame = false)
        {
            Debug.Log("unknown");
            if (VarG.modePause)
            {
                if (_fromEndGame)
                {
                    ResumeFromEndGame(_fromEndGame);
                    return;
                }

                if (MenuBase.tempQuality == QualitySettings.GetQualityLevel())
                {
                    EnableFreezeTime_Complete(false);
                    return;
                }

                // Branch taken only when the active scene's name equals this exact literal.
                if (SceneManager.GetActiveScene().name == "skidAtk blocked: Xana already is attacking with a tower external to Lyoko"
                    && MenuBase.baseInstance && BaseGameScene.qualityPopupAuthorized)
                {
                    MenuBasePause.pauseInstance.ShowQualityWarning(false);
                    return;
                }

                SavedSettingsOptions.wantedQualityIndex.SetValue(MenuBase.tempQuality);
                QualitySettings.SetQualityLevel(
                    SavedSettingsOptions.wantedQualityIndex.currentValue);
                QualitySettings.vSyncCount =
                    SavedSettingsOptions.wantedVSyncCountIndex.currentValue;
                // modePause is still true here, so DisableFreezeTime_Complete(true) takes its
                // end-game branch and calls ResumeSpeedComplete(true) right after the new quality
                // is applied.
                DisableFreezeTime_Complete(true);
            }
        }

        /// <summary>
        /// Starts CommunicationResetSupportJeremy unless a coroutine is already recorded in
        /// AddDelayNotebookCC.
        /// </summary>
        public void StartCommunicationResetCountdown()
        {
            if (AddDelayNotebookCC != null)
            {
                return;
            }

            AddDelayNotebookCC = StartCoroutine(CommunicationResetSupportJeremy());
        }

        /// <summary>
        /// Clears the pause flag and re-enables the main camera, following the same outline as
        /// DestroyCurrentFreeze. It checks the readme through IsDisplayed, uses the on-resume
        /// camera and TPS limit resets, and asks IsGameScaledDueOnResume whether speed must be
        /// reset.
        /// </summary>
        public static void EnableFreezeTime_Complete(bool _fromEndGame = false)
        {
            Debug.Log("navskidS");
            VarG.modePause = false;
            if (BaseGameScene.Instance && BaseGameScene.Instance.mainCam)
            {
                BaseGameScene.Instance.mainCam.enabled = true;
            }

            MenuBasePause.ResetQualityResumed();
            if (OptimizationManager.instance && _fromEndGame == false)
            {
                OptimizationManager.instance.RefreshTouchableState();
            }

            if (BaseGameScene.Instance)
                SystemWorldCanvas.instance.canvas.worldCamera = BaseGameScene.Instance.mainCam;
            RadialMenuV2.ResetRadialMenuPausedStatic();
            Fenetre.OnPauseDisabled();
            if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool()
                && ReadmeOverlay.IsDisplayed())
            {
                return;
            }

            ProgramsF.FreezeSounds(true);
            CableInterior.CheckResetCameraOnResume();
            Elevator3D.OnFreezeTimeResumed();
            RealPlayerParametersV2.instance.ResetTPSCameraLimits();
            if (instance)
            {
                if (instance.IsGameScaledDueOnResume())
                {
                    GameSpeedControl.ResetSpeed();
                }
            }
            else
            {
                GameSpeedControl.ResetSpeed();
            }
        }

        /// <summary>
        /// Shares CallAutoSaveCC with AutoSave, so only one of the two delayed calls can be pending
        /// until DelayCallPauseCC clears the field.
        /// </summary>
        public void ConfirmPopupAuto(UnityAction delegateC)
        {
            if (CallAutoSaveCC != null)
            {
                return;
            }

            CallAutoSaveCC = StartCoroutine(DelayCallPauseJeremyCC(delegateC));
        }

        /// <summary>
        /// Unlike its siblings, this sets VarG.modePause to true, so a second call returns at the
        /// guard until something clears the flag. It freezes sounds, sets a fixed speed, shows the
        /// storage-freeze confirmation and moves the canvas to the menu camera when one exists.
        /// </summary>
        public static void ActionAutoGlobalSave(bool withSound = true)
        {
            if (!VarG.modePause)
            {
                Debug.Log("camera");
                if (ProgramsF.allPrgLoaded)
                {
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LYOKO)
                        .OnPopupPresentationHidden();
                    ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.CARTHAGE).graph
                        .ResumeFeedbackAfterStorageFreezePopupPresentation();
                    ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.CARTHAGE).graph
                        .OnPauseEnabled();
                    ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.LYOKO).graph
                        .OnPauseEnabled();
                    ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.LYOKO)
                        .OnPauseEnabled();
                }

                // Setting the flag here is what makes the DisableFreezeTime_ methods, which act
                // only while paused, able to undo this state.
                VarG.modePause = true;
                ProgramsF.FreezeSounds(true);
                GameSpeedControl.AdjustSpeedFromCode(1808f);
                if (MenuBasePause.pauseInstance)
                {
                    SystemWorldCanvas.instance.canvas.worldCamera =
                        MenuBasePause.pauseInstance.mainCamMENU;
                }

                SfxAtmosphere.OnPane2Enabled();
                MenuBasePause.ShowStorageFreezeConfirmation(withSound);
                CableInterior.CheckResetCameraStorage();
                Elevator3D.OnFreezeTimeEnabled();
                BanqueSonore.MuteSfxRealworldViaPause(true);
                BanqueSonore.OnPaneEnabled(false);
                RealPlayerParametersV2.instance.RefreshTPSCameraLimits();
                RadialMenuV2.ResetRadialMenuConfirmStatic();
                Fenetre.OnPopupOpened();
                CursorManager.Check();
            }
        }

        /// <summary>
        /// No pause-flag guard. It sets a fixed speed, freezes sounds, puts loaded programs and
        /// side screens into their storage-confirmation state, then unmutes real-world effects,
        /// effects and ambiance.
        /// </summary>
        public void EnterStorageFreezeConfirmation()
        {
            GameSpeedControl.AdjustSpeedFromCode(1947f);
            ProgramsF.FreezeSounds(true);
            if (ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.CARTHAGE).graph
                    .OnStorageFreezeConfirmationPopupPresentationEnabled();
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.CARTHAGE).graph
                    .OnPauseEnabled();
                ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.LYOKO).graph
                    .OnPauseEnabled();
                PupitreSideScreens.instance.EnablePause();
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.LYOKO)
                    .StopPasswordForStorageFreezeConfirmationPopupPresentation();
            }

            SfxAtmosphere.OnPaneDisabled();
            BanqueSonore.MuteSfxRealworldViaPause(false);
            BanqueSonore.PauseSfx(false);
            BanqueSonore.MuteAmbiance(false);
        }

        /// <summary>
        /// Runs only when not paused, and leaves the flag false afterwards. It notifies loaded
        /// programs, freezes sounds, sets a fixed speed, encloses the confirmation in the pause
        /// menu and restores the TPS camera limits.
        /// </summary>
        public static void ActionAutoEmptySave(bool withSound = true)
        {
            if (!VarG.modePause)
            {
                Debug.Log("CarteJeuFond_translated");
                if (ProgramsF.allPrgLoaded)
                {
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LYOKO).OnPauseEnabled();
                    ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.LYOKO).graph
                        .ResumeFeedbackAfterConfirmationPopupPresentation();
                    ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.CARTHAGE).graph
                        .OnPauseEnabled();
                    ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.LYOKO).graph
                        .OnPauseEnabled();
                    ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.LYOKO)
                        .StopPasswordForConfirmationPopupPresentation();
                }

                VarG.modePause = false;
                ProgramsF.FreezeSounds(true);
                GameSpeedControl.AdjustSpeedFromCode(963f);
                if (MenuBasePause.pauseInstance)
                {
                    SystemWorldCanvas.instance.canvas.worldCamera =
                        MenuBasePause.pauseInstance.mainCamMENU;
                }

                SfxAtmosphere.OnPane4Enabled();
                MenuBasePause.EncloseConfirmation(withSound);
                CableInterior.CheckResetCameraEmptySave();
                Elevator3D.OnFreezeTimePromptClosed();
                BanqueSonore.OnPaneDisabled(true);
                BanqueSonore.OnPaneEnabled(false);
                RealPlayerParametersV2.instance.RestoreTPSCameraLimits();
                RadialMenuV2.OnPaneldisposalDisabled();
                Fenetre.OnPopupOpened();
                CursorManager.Check();
            }
        }

        /// <summary>
        /// Like DelayedAction without the reset-index check: a real-time wait, then TryFreezeGame,
        /// then the delegate's coroutine.
        /// </summary>
        public IEnumerator DelayedActionJeremyCall(float _secondsDelay, OnDelayActionDelegate _delegate = null)
        {
            yield return new WaitForSecondsRealtime(_secondsDelay);
            TryFreezeGame();
            if (_delegate != null)
            {
                yield return StartCoroutine(_delegate());
            }

            yield break;
        }

        /// <summary>
        /// Real-time wait followed by FreezeSceneIfAuthorized, with no handle recorded.
        /// </summary>
        private IEnumerator _DelayStartEndCallJeremy(float _delay)
        {
            yield return new WaitForSecondsRealtime(_delay);
            FreezeSceneIfAuthorized();
            yield break;
        }

        /// <summary>
        /// Same ladder again, acting only while paused. End game goes to ResumeSpeedFromEndGame,
        /// and unchanged quality to ResumeSpeedComplete(true). In the scene named "diaryjeremy"
        /// with a menu and the popup allowed it shows a health warning. Otherwise it applies the
        /// pending quality and calls FreezeJeremy(true).
        /// </summary>
        public static void DisableFreezeTimePrompt(bool _fromEndGame = false)
        {
            Debug.Log("");
            if (VarG.modePause)
            {
                if (_fromEndGame)
                {
                    ResumeSpeedFromEndGame(_fromEndGame);
                    return;
                }

                if (MenuBase.tempQuality == QualitySettings.GetQualityLevel())
                {
                    ResumeSpeedComplete(true);
                    return;
                }

                if (SceneManager.GetActiveScene().name == "diaryjeremy"
                    && MenuBase.baseInstance && BaseGameScene.qualityPopupAuthorized)
                {
                    MenuBasePause.pauseInstance.ShowHealthWarning(false);
                    return;
                }

                SavedSettingsOptions.wantedQualityIndex.SetValue(MenuBase.tempQuality);
                QualitySettings.SetQualityLevel(
                    SavedSettingsOptions.wantedQualityIndex.currentValue);
                QualitySettings.vSyncCount =
                    SavedSettingsOptions.wantedVSyncCountIndex.currentValue;
                FreezeJeremy(true);
            }
        }

        /// <summary>
        /// Checks the static instance rather than this component; when none is registered the call
        /// does nothing, otherwise it forwards to StopAutoSaveJeremy.
        /// </summary>
        public void EndCallCamiJeremy()
        {
            if (instance == null)
            {
                return;
            }

            StopAutoSaveJeremy();
        }

        /// <summary>
        /// Starts Communication unless a coroutine is already recorded in AddDelayNotebookCC.
        /// </summary>
        public void NotebookCountdownJeremy()
        {
            if (AddDelayNotebookCC != null)
            {
                return;
            }

            AddDelayNotebookCC = StartCoroutine(Communication());
        }

        /// <summary>
        /// Timeline in real seconds: TryFreezeGame at 2, then DisableFreezeTime_Complete at 10.8,
        /// which changes nothing unless VarG.modePause is true at that moment. Unused assets are
        /// released after that.
        /// </summary>
        private IEnumerator _EndCallCamiJeremy()
        {
            yield return new WaitForSecondsRealtime(2f);
            TryFreezeGame();
            yield return new WaitForSecondsRealtime(8.8f);
            DisableFreezeTime_Complete();
            Resources.UnloadUnusedAssets();
            yield break;
        }

        /// <summary>
        /// Returns false without work when TryPopupDisplayed reports a popup or the game is paused.
        /// It returns true without work when the readme is holding a pause, and true after doing
        /// the work, so true alone does not prove the programs and sounds were reset.
        /// </summary>
        public bool UnfreezeGame()
        {
            if (PopupManager.TryPopupDisplayed(true))
            {
                return false;
            }

            if (VarG.modePause)
            {
                return false;
            }

            if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool()
                && ReadmeOverlay.IsDisplayed())
            {
                return true;
            }

            ProgramsF.FreezeSounds(false);
            if (ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.CARTHAGE).graph
                    .ResetAfterUnfreezeFeedback();
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.LYOKO).graph
                    .OnPauseDisabled();
                ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.CARTHAGE).graph
                    .ResetAfterUnfreezeFeedback();
                PupitreSideScreens.instance.ResumeScreens();
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LYOKO).OnPauseDisabled();
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.CARTHAGE)
                    .ResetAfterPopupPresentationFeedback();
            }

            SfxAtmosphere.OnPane3Disabled();
            BanqueSonore.OnPaneClosed(false);
            BanqueSonore.OnPaneEnabled(true);
            BanqueSonore.MuteCutscene(false);
            return true;
        }

        /// <summary>
        /// Sets the same static instance as InitialiseGameSceneTime; whichever of the two runs last
        /// determines the registered component.
        /// </summary>
        public void InitGameSceneTimeJeremy()
        {
            instance = this;
        }

        /// <summary>
        /// Returns false on every path, including after it has run, so callers cannot learn from
        /// the result whether anything changed. It exits early for a blocking popup, an active
        /// pause or a readme pause; otherwise it unfreezes sounds, resumes programs and screens and
        /// pauses effects.
        /// </summary>
        public bool FreezeGame()
        {
            if (PopupManager.BlockingPopupDisplayed(false))
            {
                return false;
            }

            if (VarG.modePause)
            {
                return false;
            }

            if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool()
                && ReadmeOverlay.CheckPauseDisplayed())
            {
                return false;
            }

            ProgramsF.FreezeSounds(false);
            if (ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.LYOKO).graph
                    .ResetAfterPopupPresentationFeedback();
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.LYOKO).graph
                    .OnPauseDisabled();
                ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.CARTHAGE).graph
                    .OnPauseDisabled();
                PupitreSideScreens.instance.ResumeScreens();
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.CARTHAGE).OnPauseDisabled();
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.CARTHAGE)
                    .OnStoragePopupDisabled();
            }

            SfxAtmosphere.OnPanel3Enabled();
            BanqueSonore.OnPaneClosed(true);
            BanqueSonore.PauseSfx(true);
            BanqueSonore.MuteAmbiance(false);
            return false;
        }

        /// <summary>
        /// Stores a DelayCallPauseCC run in the AutoTowerscanCC field after stopping the previous
        /// one. When the wait ends, that run freezes the scene and also clears the auto-save
        /// handle.
        /// </summary>
        public void RestartAutoTowerscan()
        {
            if (AutoTowerscanCC != null)
            {
                StopCoroutine(AutoTowerscanCC);
            }

            AutoTowerscanCC = StartCoroutine(DelayCallPauseCC(1795f));
        }
    }
}
