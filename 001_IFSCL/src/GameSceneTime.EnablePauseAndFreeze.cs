/*
 * Pauses and resumes the game. EnablePauseAndFreeze runs once per pause: it notifies the loaded
 * programs, sets the pause flag, drops game speed to zero, moves the world canvas onto the
 * pause-menu camera and freezes sounds and real-world systems. Resuming takes two steps:
 * DisableFreezeTime_Start deals with a quality level changed during the pause, and
 * DisableFreezeTime_Complete clears the flag and restores cameras, menus and time. The instance
 * set in Awake also hosts the delay coroutines for actions, the towerscan follow-up and the
 * autosave.
 */
using System.Collections;
using IFSCL;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace IFSCL
{
public partial class GameSceneTime : MonoBehaviour
{
    /// <summary>
    /// Assigned in each Awake, so the most recently awoken component is the one the static methods
    /// use.
    /// </summary>
    public static GameSceneTime instance;
    private Coroutine CallAutoSaveCC;

    public void Awake()
    {
        instance = this;
    }

    // AddDelayNotebook: the copy that builds stands in GameSceneTime.NotebookAndLifePulse.cs (this piece's copy named
    // a BottemMenu class that no file writes).

    public static void EnablePauseAndFreeze (bool withSound = true)
    {
        // While already paused, a second call does nothing, so no listener is notified twice.
        if (!VarG.modePause)
        {
            Debug.Log("EnablePauseAndFreeze");

            // Skipped before all programs are loaded, so early pauses notify none of these five.
            if (ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.CA).OnPauseEnabled();
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.SC).graph.OnPauseEnabled();
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).graph.OnPauseEnabled();
                ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.SC).graph.OnPauseEnabled();
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.SC).OnPauseEnabled();
            }

            VarG.modePause = true;

            ProgramsF.FreezeSounds(true);

            // Zero speed stops game time; DisableFreezeTime_Complete restores it through
            // ResetSpeed.
            GameSpeedControl.AdjustSpeedFromCode(0f);

            if (MenuBasePause.pauseInstance)
                SystemWorldCanvas.instance.canvas.worldCamera = MenuBasePause.pauseInstance.mainCamMENU;

            SfxAtmosphere.OnPauseEnabled();

            MenuBasePause.OnPauseEnabled (withSound);

            CableInterior.OnFreezeTimeEnabled();

            Elevator3D.OnFreezeTimeEnabled();

            BanqueSonore.MuteSfxRealworldViaPause(true);

            BanqueSonore.PauseSfx(true);

            RealPlayerParametersV2.instance.OnFreezeTimeEnabled();

            RadialMenuV2.OnPauseEnabled();

            Fenetre.OnPauseEnabled();

            CursorManager.Check();

        }
    }

    public static void DisableFreezeTime_Start (bool _fromEndGame = false)
    {
        Debug.Log("DisableFreezeTime_Start");

        if (VarG.modePause)
        {
            // The end-game path skips the quality comparison and passes true, which makes
            // DisableFreezeTime_Complete skip CheckQualityParameters.
            if (_fromEndGame)
            {
                DisableFreezeTime_Complete(_fromEndGame);
            }
            else
            {
                // When the level chosen in the menu equals the current level, nothing changed
                // during the pause and play resumes at once.
                if (MenuBase.tempQuality == QualitySettings.GetQualityLevel())
                {
                    DisableFreezeTime_Complete (false);
                }
                else
                {
                    // Here the quality-change popup is shown, and this branch does not call
                    // DisableFreezeTime_Complete itself.
                    if (SceneManager.GetActiveScene().name == "GameScene" && MenuBase.baseInstance && BaseGameScene.qualityPopupAuthorized)
                        MenuBasePause.pauseInstance.DisplayQualityChange (true);
                    else
                    {
                        // Outside that case, the chosen level is stored, then applied together
                        // with the saved vsync count, and only then does play resume.
                        Save.SavedSettingsOptions.wantedQualityIndex.SetValue(MenuBase.tempQuality);

                        QualitySettings.SetQualityLevel(Save.SavedSettingsOptions.wantedQualityIndex.currentValue);
                        QualitySettings.vSyncCount = Save.SavedSettingsOptions.wantedVSyncCountIndex.currentValue;

                        DisableFreezeTime_Complete (false);
                    }
                }
            }
        }
    }

    public static void DisableFreezeTime_Complete (bool _fromEndGame = false)
    {
        Debug.Log("DisableFreezeTime_Complete");

        // The flag is cleared before the readme check below, so that early return leaves the game
        // unpaused by flag while sounds and speed stay frozen.
        VarG.modePause = false;

        if (BaseGameScene.Instance && BaseGameScene.Instance.mainCam)
            BaseGameScene.Instance.mainCam.enabled = true;

        MenuBasePause.OnPauseDisabled();

        if (OptimizationManager.instance && !_fromEndGame)
            OptimizationManager.instance.CheckQualityParameters();

        if (BaseGameScene.Instance)
            SystemWorldCanvas.instance.canvas.worldCamera = BaseGameScene.Instance.mainCam;

        RadialMenuV2.OnPauseDisabled();

        Fenetre.OnPauseDisabled();

        // With the readme-pauses-game setting on and the readme open, only the menus and cameras
        // are restored.
        if (Save.SavedSettingsOptions.displayReadmeShallPauseGame.ToBool() && ReadmeOverlay.IsDisplayed())
            return;

        ProgramsF.FreezeSounds(false);

        CableInterior.OnFreezeTimeDisabled();

        Elevator3D.OnFreezeTimeDisabled();

        RealPlayerParametersV2.instance.OnFreezeTimeDisabled();

        // With an instance, speed comes back only if TryUnfreezeGame returns true; without one, it
        // is reset unconditionally.
        if (instance)
        {
            if (instance.TryUnfreezeGame())
                GameSpeedControl.ResetSpeed();
        }
        else
            GameSpeedControl.ResetSpeed();
    }

    /// <summary>
    /// Waits _secondsDelay, then calls _action unless the game is restarting; a null action makes
    /// it a plain wait. Written from its callers (PrgReboot, ScreenshotTool), which start it as a
    /// coroutine.
    /// </summary>
    public IEnumerator DelayedAction(float _secondsDelay, UnityAction _action = null)
    {
        yield return new WaitForSeconds(_secondsDelay);

        if (!RAZ.restarting)
            _action?.Invoke();
    }

    /// <summary>
    /// Second step of Generic_PrgTowerscan.ExecuteWithPreAlarm: once the superscan pre-alarm has
    /// played for a second, the superscan opens; a newer call replaces a pending one. Written from
    /// its caller (helper progA).
    /// </summary>
    public void CallAutoTowerscan()
    {
        if (autoTowerscanDelayCC != null)
            StopCoroutine(autoTowerscanDelayCC);
        autoTowerscanDelayCC = StartCoroutine(DelayedAction(1.0f, () => ProgramsF.GetA_SC<PrgSuperscan>().Execution()));
    }

    /// <summary>
    /// Handle of the pending superscan delay, kept so a newer call can stop it.
    /// </summary>
    Coroutine autoTowerscanDelayCC;

    public void CallAutoSaveDelayed (UnityAction delegateC)
    {
        // Unlike the towerscan delay, a pending autosave is kept and new requests are dropped:
        // calls at 0 s and 1 s run only the first delegate, at 3 s.
        if (CallAutoSaveCC != null) return;

        CallAutoSaveCC = StartCoroutine ( CallAutoSave (delegateC));
    }

    IEnumerator CallAutoSave (UnityAction delegateC)
    {
        yield return new WaitForSeconds (3.0f);

        delegateC?.Invoke();

        // Clearing the handle after the delegate runs lets the next request start a fresh 3-second
        // wait.
        CallAutoSaveCC = null;
    }
}
}
