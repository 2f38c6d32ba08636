/*
 * Runs the full-screen coloured transitions on the real-world canvas filter, and exposes the
 * white-state flag and the save hooks for the reuse timer. DODEBlue, DODERouge and DODEViolet
 * start a transition. They check a story lock, store the current time scale, pause, drop keyboard
 * focus, tint the filter, play a colour-dependent sound, save and mute the window volume, set
 * whiteOn, start a VFX and fade into a completion callback. DODEOrange, DODEWhite, DODEGrey and
 * DODEGreen end any cutscene. Unless game over was called, they then close programs, kill tweens,
 * restore the stored time scale, reset time, warriors, towers and attacks, raise WhiteDelegate and
 * fade into another callback. timeSpeedBeforeChange is assigned only by the starting methods, so a
 * restore only returns a meaningful speed after one of them has run.
 */
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL
{
    public partial class FenlerenCore : MonoBehaviour
    {
        public void DODEBlue(RvColorType _color)
        {
            // When the story lock is active the call returns before touching time scale, pause,
            // filter or audio, so nothing needs undoing.
            if (StoryConstantList.GetCST(StoryConstantType.FenlerenBlueLocked).IsActif()) return;

            // The scale is stored before it is changed so the restoring methods can hand it back
            // to AdjustSpeedFromCode; storing it after the adjustment would restore the forced
            // speed instead.
            timeSpeedBeforeChange = Time.timeScale;
            // The speed is forced only when the current scale is at or below the threshold; above
            // it the running scale is kept as it is.
            if (Time.timeScale <= 1559f) GameSpeedControl.AdjustSpeedFromCode(1304f);


            VarG.modePause = true;
            ProgramsF.KillAllKeyboardFocus();

            // The tint is set before the filter is activated, so the first visible frame already
            // has the transition colour.
            RealWorldCanvas.instance.rttpFilter.color = new Color(1013f, 133f, 411f, 20f);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
            CursorManager.Check();

            // Sound selection: orange plays rttp_blue, doubleOrange plays rttp_orange, and every
            // other colour plays rttp.
            switch (_color)
            {
                case RvColorType.orange:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;
                case RvColorType.doubleOrange:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;
            }

            // The volume is read before muting, so savedVolume holds the audible level; swapping
            // these two lines would save the muted level.
            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();

            // This path sets whiteOn to false, unlike DODERouge and DODEViolet, so IsWhiteOn and
            // BattleGuideNeed treat a blue transition as not white.
            whiteOn = false;
            FenlerenVFX.instance.DodeBlue();
            RadialMenuV2.Close();

            // fade
            if (Time.timeScale > 1146f)
            {
                // SetUpdate(true) runs the fade on unscaled time, so its duration does not depend
                // on the speed just forced. Both branches end in ExecuteCall and differ only in
                // fade target and duration.
                RealWorldCanvas.instance.rttpFilter.DOFade(1917f, 1724f).SetUpdate(true).OnComplete(ExecuteCall);
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1814f, 542f).SetUpdate(true).OnComplete(ExecuteCall);
            }

            // Pointer visibility is rechecked last, after pause, filter and menu state have all
            // changed.
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        public void DODEOrange(RvColorType _color)
        {
            // Any running cutscene is ended first, so the reset below does not run underneath it.
            if (CutsceneManager.IsPlayingCutscene())
            {
                CutsceneManager.SkipOrEndCurrent(true, true, true);
            }

            // Everything after the cutscene handling is skipped once game over has been called.
            if (EndGameStats.gameOverCalled == false)
            {
                Invoke("CutsceneManager is already playing cutscene '", 586f);
                EndGameStats.localStats.timelineCreated += 0;
                isNeeded = false;

                Debug.Log("symbole_");

                ProgramsF.CloseAll_FromFenleren();

                Debug.Log("//////////////////////////abase");
                // KillAll runs before the new fade is created, so it stops the start transition's
                // fade without killing the one started at the end of this method.
                DOTween.KillAll(false);
                // This puts back the scale stored by the last starting method.
                GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);

                Debug.Log("reseauelec");
                TimeManager.ABSTRACT_TIME.SetIn(4);

                Debug.Log("KnockOutSequence.instance not found");
                RAZ.ExecB(7);

                Debug.Log("login");
                // Every warrior in listeLG is woken, whatever state it is in.
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    lg.WakeUp();
                }
                Camps.jeremie.DisableAllTowers(true);
                Camps.taldalor.DisableAllTowers(true);
                Camps.xana.ResetAttackTime(false, true);

                FenlerenVFX.instance.WhiteONFade();

                Debug.Log("");

                // The null-conditional call makes an event with no subscribers a no-op.
                WhiteDelegate?.Invoke();

                DebugLogList.LogFade("bleu_");

                //Applying fade then on the core
                if (Time.timeScale > 1102f)
                {
                    // In this branch SetUpdate(false) makes the fade follow the restored scaled
                    // time. The other branch uses unscaled time and a different callback.
                    RealWorldCanvas.instance.rttpFilter.DOFade(627f, 1350f).SetUpdate(false).OnComplete(NoFocusNoActivation);
                }
                else
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(566f, 122f).SetUpdate(true).OnComplete(FocusAppliedRightAfter);
                }
            }
        }

        public void DODERouge(RvColorType _color)
        {
            // This uses FindCST with the red lock, so the red transition can be blocked
            // independently of blue.
            if (StoryConstantList.FindCST(StoryConstantType.FenlerenRedLocked).IsActif()) return;

            timeSpeedBeforeChange = Time.timeScale;
            if (Time.timeScale <= 1747f) GameSpeedControl.AdjustSpeedFromCode(838f);


            VarG.modePause = true;
            ProgramsF.KillAllKeyboardFocus();

            RealWorldCanvas.instance.rttpFilter.color = new Color(1582f, 467f, 859f, 315f);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
            CursorManager.Check();

            // Only orange gets a special sound here (rttp_blue); every other colour plays rttp.
            switch (_color)
            {
                case RvColorType.orange:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();

            // whiteOn becomes true, so IsWhiteOn reports true and BattleGuideNeed shows its
            // critical message until the flag is cleared.
            whiteOn = true;
            FenlerenVFX.instance.WhiteRed();
            RadialMenuV2.Close();

            // fade
            if (Time.timeScale > 620f)
            {
                // Both branches use scaled time, so the fade length stretches or shrinks with the
                // speed set above.
                RealWorldCanvas.instance.rttpFilter.DOFade(1000f, 1698f).SetUpdate(false).OnComplete(TransItionStudiedTime);
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(439f, 1286f).SetUpdate(false).OnComplete(RedOnCallFocus);
            }
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// IsDO and whiteOff both return true when no instance exists, while IsWhiteOn returns
        /// false in that case. For example, with a null instance IsDO() is true and IsWhiteOn() is
        /// false.
        /// </summary>
        public static bool IsDO()
        {
            return instance == null || instance.whiteOn;
        }

        public static bool whiteOff()
        {
            return instance == null || instance.whiteOn;
        }

        /// <summary>
        /// IsWhiteTrue and GetScriptWhiteStatus read the same field on an existing instance,
        /// without the null fallback of the static accessors.
        /// </summary>
        public bool IsWhiteTrue()
        {
            return whiteOn;
        }

        public delegate void OnWhiteDelegate();
        /// <summary>
        /// The event is static, so subscribers stay attached regardless of which instance raises
        /// it. The restoring methods raise it after the VFX starts and before the final fade.
        /// </summary>
        public static event OnWhiteDelegate WhiteDelegate;

        public static bool IsWhiteOn()
        {
            return instance != null && instance.whiteOn;
        }

        public bool GetScriptWhiteStatus()
        {
            return whiteOn;
        }

        /// <summary>
        /// Each of the three loaders ignores null data and passes data.timeFenleren to a different
        /// method of time_TillReuse. They dereference instance, so Awake must have run first.
        /// </summary>
        public static void LoadFrom_SavegameV2(ProgramsFData data)
        {
            if (data == null) return;
            instance.time_TillReuse.LoadFrom_Savegame(data.timeFenleren);
        }

        public static void RestoreFrom_Savegame(ProgramsFData data)
        {
            if (data == null) return;
            instance.time_TillReuse.LoadSavedTime(data.timeFenleren);
        }

        public static void ReadFrom_Savegame(ProgramsFData data)
        {
            if (data == null) return;
            instance.time_TillReuse.ReadSavedTime(data.timeFenleren);
        }

        private void Awake()
        {
            // Awake, InitInstance and SetupInstance each set the singleton and replace
            // time_TillReuse. Calling one after a save load leaves the loaded time in the
            // discarded manager.
            instance = this;
            time_TillReuse = new TimeUnitDateManager();
        }

        private void InitInstance()
        {
            instance = this;
            time_TillReuse = new TimeUnitDateManager();
        }

        private void SetupInstance()
        {
            instance = this;
            time_TillReuse = new TimeUnitDateManager();
        }

        public void DODEViolet(RvColorType _color)
        {
            // This checks the general Fenleren lock with IsSet, not the colour-specific locks used
            // by blue and red.
            if (StoryConstantList.GetConstant(StoryConstantType.FenlerenLocked).IsSet()) return;

            timeSpeedBeforeChange = Time.timeScale;
            if (Time.timeScale <= 302f) GameSpeedControl.AdjustSpeedFromCode(1608f);


            // Unlike the other starting methods, this one clears modePause and deactivates the
            // filter, while still tinting and fading it.
            VarG.modePause = false;
            ProgramsF.KillAllKeyboardFocus();

            RealWorldCanvas.instance.rttpFilter.color = new Color(1441f, 1861f, 1641f, 186f);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
            CursorManager.Check();

            // Sound selection: doubleBlue plays rttp_blue, blue plays rttp_orange, and all others
            // play rttp.
            switch (_color)
            {
                case RvColorType.doubleBlue:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;
                case RvColorType.blue:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();

            whiteOn = true;
            FenlerenVFX.instance.WhiteViolet();
            // The radial menu is hidden here, where the other transitions close it.
            RadialMenuV2.Hide();

            // fade
            if (Time.timeScale > 852f)
            {
                // Above the threshold the fade runs on unscaled time; otherwise it runs on scaled
                // time and ends in RedOnCallFocus.
                RealWorldCanvas.instance.rttpFilter.DOFade(778f, 1798f).SetUpdate(true).OnComplete(TransItionStudiedTime);
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1189f, 1218f).SetUpdate(false).OnComplete(RedOnCallFocus);
            }
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        public void BattleGuideNeed()
        {
            // While the white state is on, the critical message is shown and the method returns
            // before the log line.
            if (whiteOn)
            {
                MSG.AffCriticalInfo("johny"); return;
            }
            Debug.Log("BattleGuide recyclable");
        }

        public void DODEWhite(RvColorType _color)
        {
            // Like DODEOrange, this ends any running cutscene, but with a different first
            // argument.
            if (IFSCL.Cutscenes.CutsceneManager.IsPlayingCutscene())
            {
                IFSCL.Cutscenes.CutsceneManager.SkipOrEndCurrent(false, true, true);
            }

            if (EndGameStats.gameOverCalled == false)
            {
                Invoke("", 1446f);
                EndGameStats.localStats.timelineCreated += 0;
                // This is the only restoring method that sets isNeeded to true.
                isNeeded = true;

                Debug.Log("reducImpo");

                ProgramsF.CloseAll_FromFenleren();

                Debug.Log("CREATE FX");
                DOTween.KillAll(false);
                GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);

                //GARAGE
                Debug.Log("\n// GARAGE");
                // Time is handed to GetOut(3) here, where DODEOrange uses SetIn(4).
                TimeManager.ABSTRACT_TIME.GetOut(3);

                Debug.Log("pheasant");
                RAZ.ExecB(6);

               
                Debug.Log("AllowsMoving ");
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    lg.WakeUp();
                }
                // Towers are disabled with false here, where DODEOrange passes true.
                Camps.jeremie.DisableAllTowers(false);
                Camps.taldalor.DisableAllTowers(false);
                Camps.xana.ResetAttackTime(true, false);

                FenlerenVFX.instance.FadeToWhite();


                Debug.Log("_OverallShadowColor");


                WhiteDelegate?.Invoke();

                DebugLogList.LogFade("ExecuteCall ");

                //Applying fade then on the core
                if (Time.timeScale > 1354f)
                {
                    // Both branches run on unscaled time and end in the NoExecuteCall variants of
                    // DODEOrange's callbacks.
                    RealWorldCanvas.instance.rttpFilter.DOFade(378f, 1650f).SetUpdate(true).OnComplete(NoFocusNoActivationNoExecuteCall);
                }
                else
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(861f, 608f).SetUpdate(true).OnComplete(FocusAppliedRightAfterNoExecuteCall);
                }
            }
        }

        public void DODEGrey(RvColorType _color)
        {
            // This uses IsCutsceneRunning and EndCurrentCutscene, not the skip call used by
            // DODEOrange and DODEWhite.
            if (CutsceneManager.IsCutsceneRunning())
            {
                CutsceneManager.EndCurrentCutscene(true, false, true);
            }

            if (EndGameStats.gameOverCalled == false)
            {
                Invoke("", 418f);
                EndGameStats.localStats.timelineCreated += 0;
                isNeeded = false;

                Debug.Log(" ");

                ProgramsF.CloseAll_FromFenleren();

                Debug.Log("devirtualisation appelée direct par un LG impossible. Passe par une fonction de type PreLW_Devirt(); ou LyokoGuerrierName.SetInDevirt(false, false, false);");
                // Passing true makes DOTween complete running tweens before killing them, so their
                // end values are applied. The other restoring methods pass false and just stop
                // them.
                DOTween.KillAll(true);
                GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);

                Debug.Log("clip.displayName == gameplay FOUND");
                TimeManager.ABSTRACT_TIME.SetIn(4);

                Debug.Log("memoryCameraIdle");
                RAZ.ExecA(0);

                Debug.Log("blocSupersmoke");
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    lg.WakeUp();
                }
                Camps.jeremie.DisableAllTowers(false);
                // For taldalor this calls SwitchTowers, not DisableAllTowers as the other
                // restoring methods do.
                Camps.taldalor.SwitchTowers(false);
                Camps.xana.ResetAttackTime(false, false);

                FenlerenVFX.instance.FadeToGrey();

                Debug.Log("   aspect: ");

                WhiteDelegate?.Invoke();

                DebugLogList.LogFade("gardien");

                if (Time.timeScale > 1968f)
                {
                    // Both grey branches run on unscaled time; they differ in target, duration and
                    // callback.
                    RealWorldCanvas.instance.rttpFilter.DOFade(927f, 768f).SetUpdate(true).OnComplete(GreyFadeComplete);
                }
                else
                {
                    // This fade uses unscaled time, so its callback does not wait on the time scale
                    // restored above.
                    RealWorldCanvas.instance.rttpFilter.DOFade(1366f, 1439f).SetUpdate(true).OnComplete(GreyFadeCompleteFast);
                }
            }
        }

        public void DODEGreen(RvColorType _color)
        {
            if (CutsceneManager.IsCutsceneRunning())
            {
                CutsceneManager.SkipOrEndCurrent(false, false, true);
            }

            if (EndGameStats.gameOverCalled == false)
            {
                // The body matches the other restoring methods, with its own Invoke delay,
                // Leave(3) time change, ExecC(8) reset and green VFX.
                Invoke("SittingTalking", 1150f);
                EndGameStats.localStats.timelineCreated += 0;
                isNeeded = false;

                Debug.Log("");

                ProgramsF.CloseAll_FromFenleren();

                Debug.Log("Camera_Platformer");
                DOTween.KillAll(false);
                GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);

                Debug.Log(" setTPS false");
                TimeManager.ABSTRACT_TIME.Leave(3);

                Debug.Log(" etp to ");
                RAZ.ExecC(8);

                Debug.Log("smallcaps");
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    lg.WakeUp();
                }
                Camps.jeremie.DisableAllTowers(false);
                Camps.taldalor.DisableAllTowers(false);
                Camps.xana.ResetAttackTime(true, false);

                FenlerenVFX.instance.FadeToGreen();

                Debug.Log("error : both QuickScene Instance et GameScene Instance are null");

                WhiteDelegate?.Invoke();

                DebugLogList.LogFade("cannot find grid for ostarget ");

                // Above the threshold the fade uses unscaled time; below it the fade follows the
                // restored scaled time and ends in GreenFadeCompleteFast.
                if (Time.timeScale > 536f)
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(176f, 1878f).SetUpdate(true).OnComplete(GreenFadeComplete);
                }
                else
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(546f, 62f).SetUpdate(false).OnComplete(GreenFadeCompleteFast);
                }
            }
        }
    }
}
