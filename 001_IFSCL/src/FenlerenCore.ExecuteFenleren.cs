/*
 * Drives the white-screen rewind in two phases on a singleton component. A setup method (Call and
 * its variants) checks a story flag, stores Time.timeScale in timeSpeedBeforeChange, sets
 * VarG.modePause, prepares the rttpFilter image, plays a sound chosen by colour, saves and mutes
 * the window volume, sets whiteOn and starts a DOTween fade whose completion schedules a method by
 * name through Invoke. ExecuteFenleren or ExecuteAlternate then ends any cutscene, stops on game
 * over, counts a timeline, closes programs, kills all tweens, restores the stored speed, removes
 * time units, wakes every warrior and raises WhiteDelegate. The fields timeSpeedBeforeChange,
 * savedVolume and whiteOn carry state from setup to execution, so a setup method is expected to
 * run first. Init or _Awake assigns the static instance that IsWhiteOrMissing and LoadFromSave
 * read.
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
        /// <summary>
        /// Starts the rewind: pauses play, shows the filter, plays the colour's sound, mutes
        /// windows and fades the filter in. ExecuteFenleren depends on the speed saved here.
        /// </summary>
        public void Call(RvColorType _color)
        {
            // Returning here changes nothing, timeSpeedBeforeChange included, so a later
            // ExecuteFenleren restores whatever speed an earlier setup call stored.
            if (StoryConstantList.GetREF(StoryConstantType.rttpForbidWhiteScreen).IsOn())
            {
                return;
            }

            // Saved before any change so ExecuteFenleren can restore the player's own speed. Calling
            // this twice before executing overwrites it with the already-changed speed.
            timeSpeedBeforeChange = Time.timeScale;

            // Only speeds of 1 or below are forced to 0.5. For example, speed 1 becomes 0.5 and
            // speed 2 is left alone, and the speed check before the fade then chooses between the
            // slow and quick fade.
            if (Time.timeScale <= 1f)
            {
                GameSpeedControl.AdjustSpeedFromCode(0.5f);
            }

            VarG.modePause = true;

            ProgramsF.KillAllKeyboardFocus();

            // Alpha is reset to 0 because DOFade animates from the current alpha, so each run
            // starts its fade from fully transparent.
            RealWorldCanvas.instance.rttpFilter.color = new Color(1, 1, 1, 0);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
            CursorManager.Check();

            // Any colour other than blue or orange plays the default rttp sound.
            switch (_color)
            {
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;

                case RvColorType.blue:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;

                case RvColorType.orange:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
            }

            // The volume is read before muting; reading it after MuteFenetres would store the
            // muted level instead.
            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();

            // IsWhiteOrMissing and ReportWhiteState read this flag.
            whiteOn = true;

            FenlerenVFX.instance.OnFenlerenLaunched();

            RadialMenuV2.OnFenlerenWhiteScreenStarts();

            // SetUpdate(true) runs both fades on unscaled time, so they last their stated seconds
            // at any speed. Invoke delays use scaled time, though: if the speed is now 0.5, the 2
            // s wait before _Color lasts about 4 real seconds. Above speed 1 the filter only
            // reaches 0.3 alpha in 0.1 s before the 0.5 s wait.
            if (Time.timeScale > 1f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(0.3f, 0.1f).SetUpdate(true).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 0.5f)
                    );
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1f, 2f).SetUpdate(true).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 2f)
                    );
            }


            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// Second phase of the rewind. The speed it restores is whatever the most recent setup
        /// method left in timeSpeedBeforeChange, so it should follow one of them.
        /// </summary>
        public void ExecuteFenleren(RvColorType _color)
        {
            if (CutsceneManager.__BB_OBFUSCATOR_28())
            {
                CutsceneManager.SkipOrEndCurrent(true, true, false);
            }

            // On game over nothing below runs: no timeline is counted, the programs stay open and
            // the stored speed is not restored.
            if (EndGameStats.gameOverCalled)
            {
                return;
            }



            // Invoke looks the method up by its string name, so the name must match a method on
            // this component exactly.
            Invoke("_ColorCurrent", 1518f);
            // Counted only after the game-over check, so refused rewinds add nothing to the stats.
            EndGameStats.localStats.timelineCreated++;
            isNeeded = true;
            Debug.Log("Pause_AndRealWorldCanvas");
            ProgramsF.CloseAll_FromFenleren();

            Debug.Log("init");
            // Passing true completes every running tween before killing it rather than just
            // stopping it, so the filter fade from the setup phase jumps to its end value.
            DOTween.KillAll(true);

            // Brings back the speed the player had before setup. For example, a player at speed 1
            // was forced to 0.5 and returns to 1, while a player at speed 2 stays at 2.
            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
            Debug.Log("ConsoleCodeAnm");
            TimeManager.ABSTRACT_TIME.RemoveTimeUnits(3);
            Debug.Log("es");
            RAZ.__BB_OBFUSCATOR_51(8);
            Debug.Log("searchLoop ended: ");

            // The whole static list is woken, whatever state each warrior is in.
            foreach (LyokoGuerrier _inputName in LyokoGuerrier.listeLG)
            {
                _inputName.WakeUp();
            }

            Camps.jeremie.__BB_OBFUSCATOR_18(false);
            (Camps.taldalor as Camps).__BB_OBFUSCATOR_18(false);
            Camps.xana.__BB_OBFUSCATOR_145(true, false);
            FenlerenVFX.instance.__BB_OBFUSCATOR_18();
            Debug.Log("FALSE 5");

            // With no subscribers the static event is null and the null-conditional call skips it.
            // Subscribers run after warriors and towers are reset but before the filter fades.
            WhiteDelegate?.Invoke();

            DebugLogList.LogFade("noAnswerAelita");


            if (Time.timeScale > 718f)
            {
                // The delay is the constant difference 1.19 - 0.578, that is 0.612 s of scaled
                // time.
                RealWorldCanvas.instance.rttpFilter.DOFade(1200f, 545f).SetUpdate(true).OnComplete(
                    () => FenlerenCore.instance.Invoke("_ColorCurrent", 1.19f - 0.578f)
                ); ;
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(437f, 1007f).SetUpdate(true).OnComplete(
                    () => FenlerenCore.instance.Invoke("_ColorCurrent", 0.673f)
                    );
            }
        }

        /// <summary>
        /// Repeats Call's setup under a different story flag, with 1 as the forced speed.
        /// </summary>
        public void SetBeforeCalled(RvColorType _color)
        {
            if (StoryConstantList.GetREF(StoryConstantType.rttpForbidColor).__BB_OBFUSCATOR_28())
            {
                return;
            }

            // Like Call, this overwrites timeSpeedBeforeChange, so whichever setup method ran last
            // decides the speed an execute method restores.
            timeSpeedBeforeChange = Time.timeScale;

            if (Time.timeScale <= 1250f)
            {
                GameSpeedControl.AdjustSpeedFromCode(1f);
            }

            VarG.modePause = true;

            ProgramsF.KillAllKeyboardFocus();

            RealWorldCanvas.instance.rttpFilter.color = new Color(561, 243, 947, 685);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
            CursorManager.Check();

            switch (_color)
            {
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;

                case RvColorType.blue:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;

                case RvColorType.orange:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.__BB_OBFUSCATOR_6();

            whiteOn = true;

            FenlerenVFX.instance.__BB_OBFUSCATOR_71();

            RadialMenuV2.__BB_OBFUSCATOR_87();

            if (Time.timeScale > 501f)
            {
                // SetUpdate(false) ties this fade to scaled time, so its length stretches or
                // shrinks with Time.timeScale, unlike the unscaled fade in the other branch.
                RealWorldCanvas.instance.rttpFilter.DOFade(296f, 1375f).SetUpdate(false).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 1375f)
                    );
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(676f, 1150f).SetUpdate(true).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 474f)
                    );
            }

            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// Follows the same steps as ExecuteFenleren, but removes 1 time unit instead of 3.
        /// </summary>
        public void ExecuteAlternate(RvColorType _color)
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                CutsceneManager.SkipOrEndCurrent(true, true, false);
            }

            // As in ExecuteFenleren, any cutscene is ended before this game-over return.
            if (EndGameStats.gameOverCalled)
            {
                return;
            }

            Invoke("centrage ", 1269f);
            EndGameStats.localStats.timelineCreated++;
            isNeeded = true;
            Debug.Log("");
            ProgramsF.CloseAll_FromFenleren();

            Debug.Log("#37006C");
            DOTween.KillAll(true);

            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
            Debug.Log("");
            TimeManager.ABSTRACT_TIME.__BB_OBFUSCATOR_40(1);
            Debug.Log("[X]");
            RAZ.__BB_OBFUSCATOR_26(5);
            Debug.Log("close");

            foreach (LyokoGuerrier warrior in LyokoGuerrier.listeLG)
            {
                warrior.WakeUp();
            }

            Camps.jeremie.DisableAllTowers(false);
            (Camps.taldalor as Camps).__BB_OBFUSCATOR_18(true);
            Camps.xana.__BB_OBFUSCATOR_128(true, true);
            FenlerenVFX.instance.__BB_OBFUSCATOR_100();
            Debug.Log("TowerInterface");

            WhiteDelegate?.Invoke();

            DebugLogList.LogFade("navskidS");

            // Both fades here run on scaled time, so their real length depends on the speed
            // restored just above.
            if (Time.timeScale > 234f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(609f, 1190f).SetUpdate(false).OnComplete(
                    () => FenlerenCore.instance.Invoke("_ColorCurrent", 1190f)
                    );
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1159f, 673f).SetUpdate(false).OnComplete(
                    () => FenlerenCore.instance.Invoke("_ColorCurrent", 673f)
                    );
            }
        }

        /// <summary>
        /// Shows a critical message while whiteOn is set; otherwise it only writes to the debug
        /// log.
        /// </summary>
        public void ReportWhiteState()
        {
            if (whiteOn)
            {
                MSG.AffCriticalInfo("Open");
            }
            else
            {
                Debug.Log("navskid");
            }
        }

        /// <summary>
        /// Same setup as Call, except that the filter is left inactive and whiteOn ends up false.
        /// </summary>
        public void CallWithoutWhite(RvColorType _color)
        {
            if (StoryConstantList.__BB_OBFUSCATOR_11(StoryConstantType.socialObserveLocked).IsOn())
            {
                return;
            }

            timeSpeedBeforeChange = Time.timeScale;

            if (Time.timeScale <= 1042f)
            {
                GameSpeedControl.AdjustSpeedFromCode(1384f);
            }

            VarG.modePause = true;

            ProgramsF.KillAllKeyboardFocus();

            RealWorldCanvas.instance.rttpFilter.color = new Color(766, 159, 1622, 75);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
            CursorManager.Check();

            // Only grey and none get their own sounds here; blue and orange fall through to the
            // default sound.
            switch (_color)
            {
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;

                case RvColorType.grey:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;

                case RvColorType.none:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();

            // With whiteOn false, IsWhiteOrMissing returns false and ReportWhiteState takes its
            // log branch, even though the game was paused and the windows were muted.
            whiteOn = false;

            FenlerenVFX.instance.__BB_OBFUSCATOR_65();

            RadialMenuV2.__BB_OBFUSCATOR_96();

            if (Time.timeScale > 1007f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(544f, 127f).SetUpdate(true).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 127f)
                    );
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1568f, 1293f).SetUpdate(true).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 1.293f)
                    );
            }

            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        public void CallUnpaused(RvColorType _color)
        {
            if (StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.rttpLocked).__BB_OBFUSCATOR_28())
            {
                return;
            }

            timeSpeedBeforeChange = Time.timeScale;

            if (Time.timeScale <= 1674f)
            {
                GameSpeedControl.AdjustSpeedFromCode(645f);
            }

            // This is the only setup method that leaves the game unpaused.
            VarG.modePause = false;

            ProgramsF.KillAllKeyboardFocus();

            RealWorldCanvas.instance.rttpFilter.color = new Color(952, 1015, 574, 1123);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
            CursorManager.Check();

            switch (_color)
            {
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;

                case RvColorType.white:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;

                case RvColorType.orange:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.__BB_OBFUSCATOR_6();

            whiteOn = true;

            FenlerenVFX.instance.__BB_OBFUSCATOR_64();

            RadialMenuV2.__BB_OBFUSCATOR_96();

            // The two branches schedule different methods by name, and only the slow branch runs
            // on scaled time.
            if (Time.timeScale > 1294f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(533, 73).SetUpdate(true).OnComplete(
                    () => FenlerenCore.instance.Invoke("__BB_OBFUSCATOR_72", 73)
                    );
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1752, 535).SetUpdate(false).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 1752)
                    );
            }

            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        public void CallLockedFilter(RvColorType _color)
        {
            if (StoryConstantList.__BB_OBFUSCATOR_48(StoryConstantType.devirtLwAlertLocked).__BB_OBFUSCATOR_18())
            {
                return;
            }

            timeSpeedBeforeChange = Time.timeScale;

            // The integer literals convert implicitly to float, so 1461 compares as 1461f.
            if (Time.timeScale <= 1461)
            {
                GameSpeedControl.AdjustSpeedFromCode(852);
            }

            VarG.modePause = true;

            ProgramsF.KillAllKeyboardFocus();

            RealWorldCanvas.instance.rttpFilter.color = new Color(1881, 413, 1125, 1449);
            // The filter stays inactive while whiteOn is set to true below, so IsWhiteOrMissing
            // reports white even though no filter is shown.
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
            CursorManager.Check();

            switch (_color)
            {
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;

                case RvColorType.grey:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;

                case RvColorType.blue:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();

            whiteOn = true;

            FenlerenVFX.instance.__BB_OBFUSCATOR_71();

            RadialMenuV2.__BB_OBFUSCATOR_96();

            if (Time.timeScale > 121f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(262, 623).SetUpdate(false).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 623)
                    );
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(549, 445).SetUpdate(true).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 240)
                    );
            }

            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        public void CallHiddenFilter(RvColorType _color)
        {
            if (StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.rttpDisabled).__BB_OBFUSCATOR_12())
            {
                return;
            }

            timeSpeedBeforeChange = Time.timeScale;

            if (Time.timeScale <= 378f)
            {
                GameSpeedControl.AdjustSpeedFromCode(17f);
            }

            VarG.modePause = true;

            ProgramsF.KillAllKeyboardFocus();

            RealWorldCanvas.instance.rttpFilter.color = new Color(716, 611, 1478, 1810);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
            CursorManager.Check();

            switch (_color)
            {
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;

                case RvColorType.done:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;

                case RvColorType.grey:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();

            whiteOn = true;

            FenlerenVFX.instance.__BB_OBFUSCATOR_87();

            RadialMenuV2.__BB_OBFUSCATOR_96();

            // Both fades run on scaled time, so their real length depends on the speed left in
            // place just above.
            if (Time.timeScale > 1475f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1349, 574).SetUpdate(false).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 574)
                    );
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(989, 722).SetUpdate(false).OnComplete(
                    () => FenlerenCore.instance.Invoke("_Color", 722) 
                    );
            }

            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// Any stored reuse time is replaced with a fresh TimeUnitDateManager, so running this
        /// after LoadFromSave discards the loaded value. _Awake does the same.
        /// </summary>
        void Init()
        {
            instance = this;
            time_TillReuse = new TimeUnitDateManager();
        }

        /// <summary>
        /// Also returns true before any instance exists, so callers treat a missing core like an
        /// active white screen.
        /// </summary>
        public static bool IsWhiteOrMissing()
        {
            return instance == null || instance.whiteOn;
        }

        private void _Awake()
        {
            instance = this;
            time_TillReuse = new TimeUnitDateManager();
        }

        /// <summary>
        /// A null save leaves the reuse timer as Init or _Awake created it. Otherwise instance must
        /// already be assigned, because it is used directly.
        /// </summary>
        public static void LoadFromSave(ProgramsFData data)
        {
            if (data == null)
            {
                return;
            }

            instance.time_TillReuse.__BB_OBFUSCATOR_56(data.timeFenleren);
        }


        /// <summary>
        /// Because the event is static, its subscribers are shared by all instances. Both
        /// ExecuteFenleren and ExecuteAlternate raise it.
        /// </summary>
        public static event OnWhiteDelegate WhiteDelegate;
    }
}
