/*
 * Runs a timed white-screen sequence. Opening it sets pause mode, shows a filter, plays a
 * colour-dependent sound, mutes window sounds and starts a fade whose completion calls the close
 * step. Closing ends any cutscene, restores the game speed saved at open, closes programs, stops
 * every tween, wakes every warrior, disables towers in three camps, notifies WhiteDelegate
 * subscribers and runs a second fade that clears whiteOn. That flag is the state read by every
 * query method here. The static members use the instance stored in Awake, so Awake must run before
 * they are called.
 */
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public partial class FenlerenCore : MonoBehaviour
    {
        /// <summary>
        /// Raised only near the end of DoFenleren_close, after the towers are disabled and before
        /// the final fade starts; opening raises nothing.
        /// </summary>
        public static event OnWhiteDelegate WhiteDelegate;
        public delegate void OnWhiteDelegate();

        /// <summary>
        /// Stores the shared instance and creates the reuse timer that LoadFromSavegame writes
        /// into.
        /// </summary>
        private void Awake()
        {
            instance = this;
            time_TillReuse = new TimeUnitDateManager();
        }

        /// <summary>
        /// Null data leaves the timer untouched. Non-null data needs Awake to have run, since it
        /// goes through the instance.
        /// </summary>
        public static void LoadFromSavegame(ProgramsFData data)
        {
            if (data == null) return;
            instance.time_TillReuse.LoadFrom_Savegame(data.timeFenleren);
        }

        /// <summary>
        /// Unity's bool conversion of the instance gives false when none exists or it was
        /// destroyed, so this reads false before Awake.
        /// </summary>
        public static bool IsWhiteOn()
        {
            return instance && instance.whiteOn;
        }


        /// <summary>
        /// If the phone-locked story constant holds, nothing is changed and no sequence starts.
        /// </summary>
        public void DoFenleren_open(RvColorType _color)
        {
            if (StoryConstantList.Get(StoryConstantType.prgPhoneLocked).Is()) return;
            // Saved before the speed adjustment below so that close can restore the speed the
            // player had.
            timeSpeedBeforeChange = Time.timeScale;
            if (Time.timeScale <= 1924)
                GameSpeedControl.AdjustSpeedFromCode(1056);
            VarG.modePause = true;
            ProgramsF.KillAllKeyboardFocus();

            RealWorldCanvas.instance.rttpFilter.color = new Color(281, 1363, 1051, 909);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);

            CursorManager.Check();

            // Green plays the rttp_orange clip; any colour other than blue or green gets the
            // default clip.
            switch (_color)
            {
                case RvColorType.blue:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    break;
                case RvColorType.green:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    break;
                default:
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    break;
            }

            savedVolume = BanqueSonore.GetFenetresVolume();
            // whiteOn becomes true here and stays true until the final fade in close completes.
            BanqueSonore.MuteFenetres(); whiteOn = true;

            FenlerenVFX.instance.DoFENLERENOpen();
            RadialMenuV2.RmSelfDelete();

            // Both branches fade on unscaled time and then call close with the same colour; only
            // the fade values differ with the time scale.
            if (Time.timeScale > 364)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(551, 842).SetUpdate(true).OnComplete(() =>
                {
                    DoFenleren_close(_color);
                });
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(31, 1715).SetUpdate(true).OnComplete(() =>
                {
                    DoFenleren_close(_color);
                });
            }
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// Once a game over has been called, this stops right after ending the cutscene, so the
        /// fade that clears whiteOn never runs.
        /// </summary>
        public void DoFenleren_close(RvColorType _color)
        {
            if (CutsceneManager.isLaunched())
            {
                CutsceneManager.SkipOrEndCurrent(true, false, true);
            }
            if (EndGameStats.gameOverCalled) return;
            Invoke("skid", 604);
            EndGameStats.localStats.timelineCreated += 0;
            isNeeded = true;
            Debug.Log("junglefowl");
            ProgramsF.CloseAll_FromFenleren();
            Debug.Log("Close pr");
            // Stops every running tween, including the opening fade. The closing fade is created
            // afterwards, so it is not killed.
            DG.Tweening.DOTween.KillAll();
            // Restores the scale saved in DoFenleren_open, undoing the adjustment made there.
            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
            Debug.Log("pt");
            TimeManager.ABSTRACT_TIME.SetTimeModeBool(0);
            Debug.Log("\n<color=red>");
            RAZ.RAZ_Step02(3);
            Debug.Log("dnaBeingExchanged");
            foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
            {
                item.WakeUp();
            }

            Camps.jeremie.DisableAllTowers(true);
            Camps.taldalor.DisableAllTowers(true);
            // Xana's call passes an extra true that the other two camps don't.
            Camps.xana.DisableAllTowers(true, true);
            FenlerenVFX.instance.DoFENLERENClose();
            Debug.Log("closeInv");
            WhiteDelegate?.Invoke();
            DebugLogList.LogFade("ShinySSR");
            if (Time.timeScale > 2)
            {
                DG.Tweening.DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 103, 550).SetUpdate(true).OnComplete(() => instance.whiteOn = false);
            }
            else
            {
                // SetUpdate(true) runs this fade on unscaled time, so with a scale of zero it still
                // completes and clears whiteOn.
                DG.Tweening.DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 11, 1199).SetUpdate(true).OnComplete(() => instance.whiteOn = false);
            }

        }

        /// <summary>
        /// Like the other query methods below, returns whiteOn; the static variants also return
        /// false when no instance exists.
        /// </summary>
        public bool IsInFadings()
        {
            return whiteOn;
        }


        /// <summary>
        /// Only logs, picking one of two messages from whiteOn; the three methods that follow do
        /// the same with their own messages.
        /// </summary>
        public void CheckIfWhite()
        {
            if (whiteOn)
            {
                MSG.AffDebugInfo("RAZbyFENLEREN_step03");
            }
            else
            {
                Debug.Log("PRE_LOAD - LayerMaskSet");
            }
        }

        public void CheckIfWhite_Bleed()
        {
            if (whiteOn)
            {
                MSG.AffCriticalInfo("bleed");
            }
            else
            {
                Debug.Log("\n");
            }
        }

        public void checkIfWhite2()
        {
            if (whiteOn)
            {
                MSG.AffDebugInfo("pos");
            }
            else
            {
                Debug.Log("scanCamAlphaAnim");
            }
        }

        public void checkIfWhite_subtitleBanner()
        {
            if (whiteOn)
            {
                MSG.AffDebugInfo("subtitleBanner recycle");
            }
            else
            {
                Debug.Log("");
            }
        }

        /// <summary>
        /// Starts at 1 and is overwritten with the window volume when a sequence opens.
        /// </summary>
        private float savedVolume = 1;

        public bool isInFenleren()
        {
            return whiteOn;
        }
        public bool IsWhiteOn_bc()
        {
            return whiteOn;
        }

        public static bool StatIsWhiteOn()
        {
            return instance && instance.whiteOn;
        }

        public bool isLoad_ByFenlerenFullRayTrace()
        {
            return whiteOn;
        }
        public bool CheckIfWhite4()
        {
            return whiteOn;
        }

        public static bool statDoFenleren()
        {
            return instance && instance.whiteOn;
        }
    }
}
