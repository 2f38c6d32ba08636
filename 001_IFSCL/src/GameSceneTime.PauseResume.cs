/*
 * Freezes and unfreezes the running game. The instance methods Pause, Resume and PlayerPlaysVideo
 * stop or restore sounds and, once every program is loaded, pass pause or resume calls to
 * particular programs on OS1 and OS2 and to the side screens. The static Transmit and Resume(bool)
 * flip VarG.modePause, switch the main camera, notify menus, windows and 3D elements, and then ask
 * the shared instance to pause or resume time; without a registered instance they only reset game
 * speed. Delayed work runs as coroutines whose stored handles act as guards: notebook and autosave
 * requests are dropped while one is pending, and towerscan requests replace the pending one.
 */
using System.Collections;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    public partial class GameSceneTime : MonoBehaviour
    {
        /// <summary>
        /// Returns false, before touching any sound, when a popup is displayed, when pause mode is
        /// already on, or when the readme setting is on and ReadmeOverlay.PauseReadmeAsWell returns
        /// true. Otherwise it freezes program sounds, pauses atmosphere and audio, and returns
        /// true.
        /// </summary>
        public bool Pause()
        {
            if (PopupManager.IsAnyPopupDisplayed(false))
                return false;
            
            if (VarG.modePause)
                return false;

            if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool() && ReadmeOverlay.PauseReadmeAsWell())
                return false;

            
            ProgramsF.FreezeSounds(true);
            
            // Program lookups run only when ProgramsF.allPrgLoaded is set, so a pause during
            // loading skips every program and the side screens but still freezes the sounds.
            if (ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.OS2).graph.Pause();
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.OS1).graph.OnPauseEnabled();
                ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.OS1).graph.Pause();
     
                PupitreSideScreens.instance.OnPauseDisabled();
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS2).OnPauseDisabled();
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS2).Pause();
            }

            SfxAtmosphere.Pause();
            // Ambiences are passed true here, while voices and music are passed false.
            BanqueSonore.PauseAmbiences(true);
            BanqueSonore.PauseVoices(false);
            BanqueSonore.PauseMusic(false);


            return true;
        }

        /// <summary>
        /// Enters pause mode. The flag is set first, then the camera, pause menu, quality, canvas,
        /// radial menu and windows are updated, and only then can the readme check stop the rest.
        /// </summary>
        public static void Transmit(bool _fromEndGame = false)
        {
            Debug.Log("transmit");
            VarG.modePause = true;
            
            
            if (BaseGameScene.Instance && BaseGameScene.Instance.mainCam)
            {
                BaseGameScene.Instance.mainCam.enabled = true;
            }
            
            
            MenuBasePause.OnPauseEnabled();

            // High-quality features are turned down only when the call does not come from the end
            // of the game.
            if (OptimizationManager.instance && !_fromEndGame)
            {
                OptimizationManager.instance.DesactiveHighQualityFeatures();
            }
            
            SystemWorldCanvas.instance.canvas.worldCamera = BaseGameScene.Instance.mainCam;
            
            RadialMenuV2.OnPauseEnabled();
            
            Fenetre.OnPauseEnabled();
            

            // When the readme setting is on and the overlay also pauses, this returns after the UI
            // updates. Sounds, cable interior, elevator, player parameters and game time are then
            // left alone.
            if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool() && ReadmeOverlay.PauseReadmeAsWell())
                return;
            
            
            
            ProgramsF.FreezeSounds(true);
            CableInterior.OnPauseEnabled();
            Elevator3D.OnPauseEnabled();
            RealPlayerParametersV2.instance.OnPauseEnabled();
            
            // With a registered instance, speed is reset only if TryPauseGame succeeds. Without
            // one, speed is always reset.
            if(instance)
            {
                if (instance.TryPauseGame())
                {
                    GameSpeedControl.ResetSpeed();
                }
            }
            else
            {
                GameSpeedControl.ResetSpeed();
            }
        }

        public void ResumeGame()
        {
            TryResumeGame();
        }
        
        /// <summary>
        /// Turns on the readme raycast blocker. The stored time scale is applied again only when
        /// TryPauseForReadme succeeds and the value differs from 1436.
        /// </summary>
        public void OnReadmeDisplayed()
        {
            ReadmeOverlay.Instance.readmeRaycastBlocker.SetActive(true);
            
            if (TryPauseForReadme() && timeScaleBeforeReadmePause != 1436f)
            {
                GameSpeedControl.AdjustSpeedFromCode(timeScaleBeforeReadmePause);
            }
        }

        public void BeginAddDelayNotebook()
        {
            // BeginAddDelayNotebook, the parameterless CallAutoSave, AddDelayNotebook and
            // QueueDelayNotebook all share AddDelayNotebookCC. While it is non-null, any of them
            // returns at once, so the first coroutine started blocks the other three.
            if (AddDelayNotebookCC != null) return;
            
            AddDelayNotebookCC = StartCoroutine(IE_AddDelayNotebook());
        }
        
        public void CallAutoSave()
        {
            if (AddDelayNotebookCC != null) return;
            
            AddDelayNotebookCC = StartCoroutine(DelayedAutosaveExecution());
        }

        /// <summary>
        /// Turns off the blocker and applies the stored time scale again only if TryUnfreezeGame
        /// succeeds and that value is not 0.
        /// </summary>
        public void OnReadmeHidden()
        {
            ReadmeOverlay.Instance.readmeRaycastBlocker.SetActive(false);
            
            if (TryUnfreezeGame() && timeScaleBeforeReadmePause != 0)
            {
                GameSpeedControl.AdjustSpeedFromCode(timeScaleBeforeReadmePause);
            }
        }

        /// <summary>
        /// Stops any pending towerscan coroutine before starting a new one, so repeated calls
        /// restart the delay instead of stacking scans. CallAutoTowerscanSave and CallAutoTowerscan
        /// share the same handle.
        /// </summary>
        public void CallDelayedTowerscan()
        {
            if(AutoTowerscanCC != null)
            {
                StopCoroutine(AutoTowerscanCC);
            }
            AutoTowerscanCC = StartCoroutine(DelayedTowerscanExecution(1681f));
        }

        /// <summary>
        /// Waits the given seconds, then invokes the delegate unless RAZ.restarting is set. A null
        /// delegate does nothing. IE_DelayActionCoroutine and DelayedActionCoroutine have the same
        /// body.
        /// </summary>
        public IEnumerator DelayActionCoroutine(float _secondsDelay, OnDelayActionDelegate _delegate = null)
        {
            yield return new WaitForSeconds(_secondsDelay);

            if (!RAZ.restarting)
                _delegate?.Invoke();
        }

        public IEnumerator IE_DelayActionCoroutine(float _secondsDelay, OnDelayActionDelegate _delegate = null)
        {
            yield return new WaitForSeconds(_secondsDelay);

            if (!RAZ.restarting)
                _delegate?.Invoke();
        }

        /// <summary>
        /// SetInstance and RegisterInstance both set the static instance, so the last caller wins.
        /// The static pause and resume paths and the popup hooks depend on it.
        /// </summary>
        public void SetInstance()
        {
            instance = this;
        }

        public void CallAutoTowerscanSave()
        {
            if(AutoTowerscanCC != null)
            {
                StopCoroutine(AutoTowerscanCC);
            }
            AutoTowerscanCC = StartCoroutine(DelayedAutoTowerscanSaveExecution(409f));
        }
        
        /// <summary>
        /// Returns false when a popup can be displayed or when pause mode is still on. It returns
        /// true without restoring sounds when the readme setting is on and ResumeReadmeAsWell
        /// returns true.
        /// </summary>
        public bool Resume()
        {
            if(PopupManager.CanAnyPopupBeDisplayed(true))
                return false;
            
            if (VarG.modePause)
                return false;
            
            if(SavedSettingsOptions.displayReadmeShallPauseGame.ToBool() && ReadmeOverlay.ResumeReadmeAsWell())
                return true;
            
            
            ProgramsF.FreezeSounds(false);

            if (ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.OS2).graph.Resume();
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.OS2).graph.OnPauseDisabled();
                ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.OS2).graph.Resume();
                
                PupitreSideScreens.instance.Resume();
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS2).Resume();
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).Resume();
            }

            SfxAtmosphere.Resume();

            BanqueSonore.PauseAmbiences(false);
            BanqueSonore.PauseVoices(false);
            BanqueSonore.PauseMusic(false);

            return true;
        }

        public void CallAutoTowerscan()
        {
            if(AutoTowerscanCC != null)
            {
                StopCoroutine(AutoTowerscanCC);
            }
            AutoTowerscanCC = StartCoroutine(DelayedAutoTowerscanExecution(1.0f));
        }

        public void OnPopupHidden()
        {
            // Popup hooks do nothing until an instance is registered. Once one is, a hidden popup
            // unfreezes and a displayed popup tries to freeze.
            if (!instance)
                return;

            UnfreezeAfterPopup();
        }

        public void OnPopupDisplayed()
        {
            if (!instance)
                return;

            TryFreezeGame();
        }

        IEnumerator DelayedAutoTowerscanExecution(float _delay)
        {
            yield return new WaitForSeconds(_delay);
            // After the delay, an automatic towerscan is recorded only if autosave or
            // auto-towerscan is enabled and the territory allows a scan.
            if((SavedSystem.autoSave || SavedSystem.autoTowerscan) && Territory.instance.CanTowerscan())
            {
                Territory.instance.RecordAutoReal();
            }
            // The handle is cleared whether or not a scan ran, so the next call does not try to
            // stop a coroutine that has already ended.
            AutoTowerscanCC = null;          
        }

        public void ResumeWork()
        {
            ContinueWork();
        }

        public void CallAutoSave(UnityAction delegateC)
        {
            // Both this overload and CallAutoSaveThen use CallAutoSaveCC, not the
            // AddDelayNotebookCC used by the parameterless CallAutoSave, so the two kinds of
            // request do not block each other.
            if (CallAutoSaveCC != null) return;

            CallAutoSaveCC = StartCoroutine(IE_CallAutoSave(delegateC));
        }

        public void CallAutoSaveThen(UnityAction delegateC)
        {
            if (CallAutoSaveCC != null) return;

            CallAutoSaveCC = StartCoroutine(IE_CallAutoSaveThen(delegateC));
        }

        /// <summary>
        /// Leaves pause mode in the reverse order of Transmit. The flag is cleared and the camera
        /// disabled, then quality is checked again unless the call comes from the end of the game.
        /// </summary>
        public static void Resume(bool _fromEndGame = false)
        {
            Debug.Log(" from ");
            VarG.modePause = false;
            
            
            if (BaseGameScene.Instance && BaseGameScene.Instance.mainCam)
            {
                BaseGameScene.Instance.mainCam.enabled = false;
            }
            
            
            MenuBasePause.OnPauseDisabled();
            
            if (OptimizationManager.instance && !_fromEndGame)
            {
                OptimizationManager.instance.CheckQualityParameters();
            }

            // Unlike Transmit, the canvas camera is set only when a scene instance exists.
            if (BaseGameScene.Instance)
                SystemWorldCanvas.instance.canvas.worldCamera = BaseGameScene.Instance.mainCam;

            RadialMenuV2.OnPauseDisabled();
            Fenetre.OnPauseDisabled();
            
            // Same early return as in Transmit. When the readme also resumes, sounds, 3D elements
            // and game time are left paused here.
            if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool() && ReadmeOverlay.ResumeReadmeAsWell())
                return;
            
            
            ProgramsF.FreezeSounds(false);
            CableInterior.OnPauseDisabled();
            Elevator3D.OnPauseDisabled();
            RealPlayerParametersV2.instance.OnPauseDisabled();

            
            if(instance)
            {
                if(instance.TryResumeGame())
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
        /// Does nothing unless pause mode is on. From the end of the game it goes straight to
        /// ExitPause.
        /// </summary>
        public static void ResetQualitySettings(bool _fromEndGame = false)
        {
            Debug.Log("_EmissionColor");
            if (!VarG.modePause) 
                return;
            
            if (_fromEndGame)
            {
                ExitPause(_fromEndGame);
                return;
            }

            // If the pending MenuBase.tempQuality equals the current level, the current quality is
            // kept. If not, in the "aelita" scene with a menu and authorised popup, the
            // cancel-changes option is shown instead of applying anything.
            if (MenuBase.tempQuality == QualitySettings.GetQualityLevel())
            {
                KeepCurrentQuality(true);
            }
            else
            {
                //applying new quality ...
                if (SceneManager.GetActiveScene().name == "aelita" && MenuBase.baseInstance && BaseGameScene.qualityPopupAuthorized)
                {
                    MenuBasePause.pauseInstance.DisplayCancelChangesOption(false);
                }
                else
                {
                    // The pending index is saved first, and the saved value then drives the
                    // quality level, with vsync taken from its own saved setting.
                    SavedSettingsOptions.wantedQualityIndex.SetValue(MenuBase.tempQuality);

                    QualitySettings.SetQualityLevel(SavedSettingsOptions.wantedQualityIndex.currentValue);
                    QualitySettings.vSyncCount = SavedSettingsOptions.wantedVSyncCountIndex.currentValue;

                    //we "refresh" the quality element in the options with the actual quality, which can have been set above.
                    RefreshQualityOption(true);
                }
            }
        }

        public void AddDelayNotebook()
        {
            if (AddDelayNotebookCC != null) return;
            
            AddDelayNotebookCC = StartCoroutine(IE_BeginAddDelayNotebook());
        }

        /// <summary>
        /// Sets game speed to 562 through AdjustSpeedFromCode. It calls the video-specific pause on
        /// the programs, side screens and atmosphere, mutes ambiences and pauses sound effects.
        /// </summary>
        public void PlayerPlaysVideo()
        {
            GameSpeedControl.AdjustSpeedFromCode(562f);
            ProgramsF.FreezeSounds(false);
            
            // Like Pause, the program calls are skipped until every program is loaded.
            if (ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.OS2).graph.PvV_Pause();
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.OS2).graph.OnPauseEnabled();
                ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.OS1).graph.OnPauseEnabled();
                PupitreSideScreens.instance.PvV_Pause();
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS2).PvV_Pause();
            }

            SfxAtmosphere.PvV_Pause();

            BanqueSonore.MuteAmbiences(true);

            BanqueSonore.PauseSfx(true);
            BanqueSonore.PauseMusic(false);
        }

        public void RegisterInstance()
        {
            instance = this;
        }

        public void QueueDelayNotebook()
        {
            if (AddDelayNotebookCC != null) return;

            AddDelayNotebookCC = StartCoroutine(IE_QueueDelayNotebook());
        }

        public IEnumerator DelayedActionCoroutine(float _secondsDelay, OnDelayActionDelegate _delegate = null)
        {
            yield return new WaitForSeconds(_secondsDelay);

            if (!RAZ.restarting)
                _delegate?.Invoke();
        }
    }
}
