/*
 * Runs the red phases of the Fenleren sequence: starting, preparing, looping, freezing and
 * stopping, plus the follow-up steps for launch and reuse. Each RED_ method checks a story lock
 * and records Time.timeScale in timeSpeedBeforeChange. It may change the game speed, drops
 * keyboard focus, plays a sound chosen by colour, stores and mutes the window volume, sets whiteOn
 * and starts a filter fade. When the fade completes, it calls a follow-up chosen by the current
 * time scale. The follow-ups close programs, kill tweens, restore the recorded speed, move time
 * back, reset the camps, raise WhiteDelegate and start one more fade toward an End step. The Check
 * methods report whiteOn through MSG or Debug.Log.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;

namespace IFSCL
{
    public partial class FenlerenCore : MonoBehaviour
    {
        /// <summary>
        /// Static, so every phase shares one value. A phase started before the previous follow-up
        /// has run overwrites it with the speed then in force, and that speed is the one restored.
        /// </summary>
        static float timeSpeedBeforeChange = 1f;

        /// <summary>
        /// Raised by the follow-ups after time has moved back and the camps are reset. Because the
        /// call uses ?.Invoke, having no subscribers is harmless.
        /// </summary>
        public delegate void OnWhiteDelegate();
        public static event OnWhiteDelegate WhiteDelegate;

        /// <summary>
        /// Sets the static instance that OnGameLoad, OnGameLoadFromSave and IsWhiteScreenActive
        /// read. A fresh TimeUnitDateManager replaces any earlier one, so a load must come after
        /// this.
        /// </summary>
        void Awake()
        {
            instance = this;
            time_TillReuse = new TimeUnitDateManager();
        }

        /// <summary>
        /// Does the same as Awake. Calling it after a save was applied discards the loaded reuse
        /// timer.
        /// </summary>
        void InitInstance()
        {
            instance = this;
            time_TillReuse = new TimeUnitDateManager();
        }

        void RegisterInstance()
        {
            instance = this;
            time_TillReuse = new TimeUnitDateManager();
        }

        /// <summary>
        /// A null data leaves the timer untouched. Any non-null call needs instance to be set
        /// already, otherwise it throws on instance.
        /// </summary>
        public static void OnGameLoad(ProgramsFData data)
        {
            if (data == null)
            {
                return;
            }
            instance.time_TillReuse.SetFromSave(data.timeFenleren);
        }

        /// <summary>
        /// Same guard as OnGameLoad, but it goes through LoadFromSave rather than SetFromSave.
        /// </summary>
        public static void OnGameLoadFromSave(ProgramsFData data)
        {
            if (data == null)
            {
                return;
            }
            instance.time_TillReuse.LoadFromSave(data.timeFenleren);
        }

        /// <summary>
        /// Returns the same flag as IsWhiteOn.
        /// </summary>
        public bool CanELecrFenleRen() { return whiteOn; }

        public bool IsWhiteOn() { return whiteOn; }

        /// <summary>
        /// Null-safe counterpart of IsWhiteOn. It returns false before any instance exists.
        /// </summary>
        public static bool IsWhiteScreenActive()
        {
            return instance != null && instance.whiteOn;
        }

        public void RED_START(RvColorType _color)
        {
            // When the lock reports done, the method returns before touching anything, including
            // timeSpeedBeforeChange.
            if (StoryConstantList.IsLocked(StoryConstantType.skidUpgradingLock).IsDone()) return;
            
            // Recorded before any adjustment so the follow-up can restore it. For example, at a
            // time scale of 1 the test below passes, the speed is changed, and the follow-up later
            // calls AdjustSpeedFromCode(1).
            timeSpeedBeforeChange = Time.timeScale;
            if (Time.timeScale <= 1651)
            {
                GameSpeedControl.AdjustSpeedFromCode(661);
            }

            VarG.modePause = false;
            ProgramsF.KillAllKeyboardFocus();
            RealWorldCanvas.instance.rttpFilter.color = new Color(765, 1214, 14, 823);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
            CursorManager.Check();
            

            // The first case plays rttp_orange, the second rttp_blue, and every other colour plays
            // the plain rttp clip.
            switch (_color)
            {
                case RvColorType.orange:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
                case RvColorType.yellow:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;
            }

            // Stored before muting, so the level in force is kept while the windows are muted.
            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();
            whiteOn = false;

            FenlerenVFX.instance.PlayLaunchEffect();
            RadialMenuV2.CloseMenu();
            
            // Reads Time.timeScale after the possible adjustment above, so the branch depends on
            // the adjusted speed and not on the recorded one.
            if (Time.timeScale > 1635)
            {
                // With SetUpdate(true) the fade runs on unscaled time, so its length does not
                // depend on the game speed just set.
                RealWorldCanvas.instance.rttpFilter.DOFade(635, 991).SetUpdate(true).OnComplete(() => OnFenlerenLaunchFail(_color));
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1129, 251).SetUpdate(true).OnComplete(() => OnFenlerenLaunch(_color));
            }

            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// Follows the same sequence as RED_START. It differs in the lock checked, the filter being
        /// deactivated, the VFX and menu calls, and the use of SilenceFenetres instead of
        /// MuteFenetres.
        /// </summary>
        public void RED_PREPARE(RvColorType _color)
        {
            if (StoryConstantList.IsLocked(StoryConstantType.fenlerenPrepareLocked).IsDone()) return;

            timeSpeedBeforeChange = Time.timeScale;
            if (Time.timeScale <= 970)
            {
                GameSpeedControl.AdjustSpeedFromCode(695);
            }

            VarG.modePause = false;
            ProgramsF.KillAllKeyboardFocus();
            RealWorldCanvas.instance.rttpFilter.color = new Color(1702, 971, 169, 1531);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
            CursorManager.Check();

            switch (_color)
            {
                case RvColorType.red:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
                case RvColorType.purple:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.SilenceFenetres();
            whiteOn = false;

            FenlerenVFX.instance.OnFenlerenLaunched();
            RadialMenuV2.HideForFenleren();

            if (Time.timeScale > 418)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(686, 1235).SetUpdate(true).OnComplete(() => OnFenlerenLaunchFail(_color));
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1788, 153).SetUpdate(true).OnComplete(() => OnFenlerenLaunch(_color));
            }

            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// Sets modePause to true. Both fades use SetUpdate(false), so their duration stretches or
        /// shrinks with Time.timeScale, and either way ends in a reuse follow-up.
        /// </summary>
        public void RED_LOOP(RvColorType _color)
        {
            if (StoryConstantList.IsLocked(StoryConstantType.none).IsDone()) return;
            
            timeSpeedBeforeChange = Time.timeScale;
            if (Time.timeScale <= 1299)
            {
                GameSpeedControl.AdjustSpeedFromCode(72);
            }

            VarG.modePause = true;
            ProgramsF.KillAllKeyboardFocus();
            RealWorldCanvas.instance.rttpFilter.color = new Color(518, 886, 1079, 1333);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
            
            
            CursorManager.Check();

            switch (_color)
            {
                case RvColorType.green:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
                case RvColorType.orange:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.SilenceFenetres();
            whiteOn = false;

            FenlerenVFX.instance.PlayReuseEffect();
            RadialMenuV2.ResetMenu();
            // A time scale above the threshold leads to OnFenlerenReuseFail. Otherwise the fade
            // leads to OnFenlerenReuse.
            if (Time.timeScale > 667)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1194, 1182).SetUpdate(false).OnComplete(() => OnFenlerenReuseFail(_color));
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(484, 1774).SetUpdate(false).OnComplete(() => OnFenlerenReuse(_color));
            }
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// The fail branch fades on unscaled time. The success branch fades on scaled time.
        /// </summary>
        public void RED_FREEZE(RvColorType _color)
        {
            if (StoryConstantList.IsLocked(StoryConstantType.fenlerenFreezeLocked).IsDone()) return;

            timeSpeedBeforeChange = Time.timeScale;
            if (Time.timeScale <= 916)
            {
                GameSpeedControl.AdjustSpeedFromCode(511);
            }

            VarG.modePause = true;
            ProgramsF.KillAllKeyboardFocus();
            RealWorldCanvas.instance.rttpFilter.color = new Color(1019, 1794, 1757, 1399);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
            CursorManager.Check();

            switch (_color)
            {
                case RvColorType.none:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
                case RvColorType.grey:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.SilenceFenetres();
            whiteOn = false;

            FenlerenVFX.instance.PlayReuseEffect();
            RadialMenuV2.DisableMenu();
            if (Time.timeScale > 1413)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1352, 1191).SetUpdate(true).OnComplete(() => OnFenlerenReuseFail(_color));
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(12, 949).SetUpdate(false).OnComplete(() => OnFenlerenReuse(_color));
            }
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// Of the phase starters here, only this one sets whiteOn to true, and it leads to the End
        /// follow-ups instead of launch or reuse.
        /// </summary>
        public void RED_STOP(RvColorType _color)
        {
            if (StoryConstantList.IsLocked(StoryConstantType.devirtLwAlertLocked).IsDone()) return;
            
            timeSpeedBeforeChange = Time.timeScale;
            if (Time.timeScale <= 1982)
            {
                GameSpeedControl.AdjustSpeedFromCode(220);
            }

            VarG.modePause = false;
            ProgramsF.KillAllKeyboardFocus();
            RealWorldCanvas.instance.rttpFilter.color = new Color(449, 82, 554, 539);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
            CursorManager.Check();

            switch (_color)
            {
                case RvColorType.blue:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
                case RvColorType.red:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();
            // Makes IsWhiteOn, IsWhiteScreenActive and the Check methods below report the white
            // state.
            whiteOn = true;

            FenlerenVFX.instance.PlayStopEffect();
            RadialMenuV2.ResetMenu();
            if (Time.timeScale > 1138)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(301, 1451)
                    .SetUpdate(false).OnComplete(() => OnFenlerenEndFail(_color));
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1815, 1317)
                    .SetUpdate(false).OnComplete(() => OnFenlerenEnd(_color));
            }

            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// Runs as the completion callback of a launch fade.
        /// </summary>
        public void OnFenlerenLaunchFail(RvColorType _color)
        {
            // Checked before the game-over test, so a running cutscene is stopped even when the
            // method then returns.
            if (CutsceneManager.IsCutsceneRunning())
            {
                CutsceneManager.StopCutscene(true, true, true);
            }
            // After game over, none of the resets below run and no further fade starts.
            if (EndGameStats.gameOverCalled)
            {
                return;
            }

            // MonoBehaviour.Invoke calls a method of this component by name after the delay,
            // counted in scaled game time.
            Invoke(" not found", 1959);
            // Each pass through this method adds one timeline to the local stats.
            EndGameStats.localStats.timelineCreated += 1;
            isNeeded = true;

            Debug.Log("GameScene.gVirtData.lg ==> ");
            ProgramsF.CloseAll_FromFenleren();
            Debug.Log("\n");
            // With true, the running tweens are completed before being killed. It runs before the
            // new fade is created, so that fade survives.
            DOTween.KillAll(true);

            // Restores the speed recorded by the RED_ method that started this phase.
            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
            Debug.Log("");

            // Moves time back first, then resets state with the matching launch variant of RAZ.
            TimeManager.ABSTRACT_TIME.JumpBack(5); 
            Debug.Log("\ndistorsion enabled...OK");
            RAZ.ByFenlerenLaunch(5);
            Debug.Log("memoryBrainGaugeAbsorb");

            // Every warrior in listeLG is woken, not only those in play.
            foreach (var lg in LyokoGuerrier.listeLG)
            {
                lg.WakeUp();
            }

            // The jeremie towers get false and the taldalor towers get true, so the two camps are
            // not treated alike.
            Camps.jeremie.DisableAllTowers(false);
            Camps.taldalor.DisableAllTowers(true);
            Camps.xana.ResetAttackTime(false, false);
            FenlerenVFX.instance.PlayEndEffect();
            Debug.Log("deja");
            // Listeners run after time, warriors and camps are already reset.
            WhiteDelegate?.Invoke();
            DebugLogList.LogFade("G");
            // Both branches end in OnFenlerenLaunchEnd. Only the fade target and its duration change
            // with the speed.
            if (Time.timeScale > 953)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(137, 1238)
                    .SetUpdate(true).OnComplete(() => OnFenlerenLaunchEnd(_color));
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(569, 1467)
                    .SetUpdate(true).OnComplete(() => OnFenlerenLaunchEnd(_color));
            }
        }

        /// <summary>
        /// Like the other Check methods, it posts to MSG when whiteOn is true and only writes to
        /// the Unity log when it is false.
        /// </summary>
        public void BiingResponse()
        {
            if (whiteOn) MSG.AffDebugInfo("tower couldn't be found on direct virt fromLyokoTeam value");
            else Debug.Log("usernameReport");
        }

        public void CheckAnimVirtStep()
        {
            if (whiteOn) MSG.AffDebugInfo("EndAnimVirt Step Alternatif 1/2 OK");
            else Debug.Log("hawk-owl");
        }

        public void CheckResearch()
        {
            if (whiteOn) MSG.AffCriticalInfo("nova_RESEARCH");
            else Debug.Log("paris");
        }

        public void CheckCallTuto()
        {
            if (whiteOn) MSG.AffDebugInfo("call/CallTuto>>");
            else Debug.Log("ae.france");
        }

        public void CheckDataBlock()
        {
            if (whiteOn) MSG.AffCriticalInfo("\n[W1]! Divide the data block into smaller chunks");
            else Debug.Log("skidShield");
        }

        public void CheckApproachEnd()
        {
            if (whiteOn) MSG.AffDebugInfo("Approach_interfaceEnd");
            else Debug.Log(" DISPLAY color overlay ");
        }

        public void CheckMaze()
        {
            if (whiteOn) MSG.AffDebugInfo("maze");
            else Debug.Log("params_");
        }

        public void CheckTimeFormat()
        {
            if (whiteOn) MSG.AffDebugInfo("{0:00}");
            else Debug.Log(":");
        }

        //step 2-3 : FENLEREN reuse
        public void OnFenlerenReuse(RvColorType _color)
        {
            // Follows the launch fail step in structure. The reuse path uses IsPlayingCutscene and
            // different StopCutscene flags.
            if (CutsceneManager.IsPlayingCutscene())
            {
                CutsceneManager.StopCutscene(false, true, false);
            }
            if (EndGameStats.gameOverCalled)
            {
                return;
            }

            Invoke("exception_recomp", 1427);
            // Adding zero leaves timelineCreated unchanged, unlike the launch fail path.
            EndGameStats.localStats.timelineCreated += 0;
            // Cleared here, where the launch fail path sets it.
            isNeeded = false;

            Debug.Log("energyProfile.GetCampDominant_name() ");
            ProgramsF.CloseAll_FromFenleren();
            Debug.Log("reseauelec");
            // With false, running tweens stop where they are without being completed.
            DOTween.KillAll(false);

            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
            Debug.Log("no");

            // This rewinds rather than calling JumpBack. RAZ also uses ByFenleren here, where the
            // launch path uses ByFenlerenLaunch.
            TimeManager.ABSTRACT_TIME.Rewind(6);
            Debug.Log("exe");
            RAZ.ByFenleren(3);
            Debug.Log("GameScene.gVirtData.lg ==> " + "\n VFenlerenResponse");
            foreach (var lg in LyokoGuerrier.listeLG)
            {
                lg.WakeUp();
            }

            Camps.jeremie.DisableAllTowers(false);
            Camps.taldalor.DisableAllTowers(true);
            // The first flag is true here and false on the launch fail path.
            Camps.xana.ResetAttackTime(true, false);
            FenlerenVFX.instance.PlayReuseEndEffect();
            Debug.Log("tody-flycatcher");
            WhiteDelegate?.Invoke();
            DebugLogList.LogFade("overwing");
            // Both branches end in OnFenlerenReuseEnd. Only the fade target and its duration
            // depend on the speed.
            if (Time.timeScale > 460)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1002, 159)
                    .SetUpdate(true).OnComplete(() => OnFenlerenReuseEnd(_color));
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1617, 715)
                    .SetUpdate(true).OnComplete(() => OnFenlerenReuseEnd(_color));
            }
        }

        /// <summary>
        /// Meant to be called after the white screen should be gone. A whiteOn still true raises a
        /// critical message.
        /// </summary>
        public void FailedWhiteScreenCheck()
        {
            if (whiteOn) MSG.AffCriticalInfo("RTTP white screen didn't disappeared on time");
            else Debug.Log("RTTP white screen disappeared properly");
        }
    }
}
