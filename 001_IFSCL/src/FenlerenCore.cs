/*
 * Runs a timed full-screen filter transition that rolls the game state back and restores sound,
 * speed and input afterwards. A first-half method (Call, rev4 or OnFenlerenRollback) stores the
 * game speed and the window volume, mutes the windows and fades the filter in. When that fade
 * completes, it hands off to its second half (OnWhiteScreen, rev4White or
 * OnFenlerenRollbackWhite). The second half closes programs, kills tweens, restores speed, removes
 * time units, resets the world, raises WhiteDelegate and fades the filter out. SMRollBack and
 * Invert do only the second-half work, using whatever a first half last stored. All static queries
 * read whiteOn through the shared instance, so a first half must run before its second half for
 * the restored values to be meaningful.
 */
using System;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL
{
    public partial class FenlerenCore : MonoBehaviour
    {
        /// <summary>
        /// Raised by every second-half and single-step method after the world reset and before the
        /// fade-out starts. Because it is static, subscribers stay referenced until they
        /// unsubscribe, whichever instance raised it.
        /// </summary>
        public static event FenlerenCore.OnWhiteDelegate WhiteDelegate;

        /// <summary>
        /// Loads the reuse timer from save data into the manager that Awake created. Null data
        /// leaves that fresh manager untouched. It dereferences instance, so it must run after
        /// Awake, or it throws a NullReferenceException.
        /// </summary>
        public static void GameSpecificAwake(ProgramsFData data)
        {
            if (data == null)
            {
                return;
            }
            instance.time_TillReuse.LoadFrom_Savegame(data.timeFenleren);
        }

        /// <summary>
        /// Has the same body as GameSpecificAwake, so the same null and ordering rules apply.
        /// </summary>
        public static void GameSpecificAwakeAlt(ProgramsFData data)
        {
            if (data == null)
            {
                return;
            }
            instance.time_TillReuse.LoadFrom_Savegame(data.timeFenleren);
        }

        /// <summary>
        /// Registers this component as the shared instance. Every static helper and every rewind
        /// step reads state through it, so a second FenlerenCore in the scene replaces the first one,
        /// and the last to wake wins.
        /// </summary>
        private void Awake()
        {
            instance = this;
            // A new manager replaces the old one on every Awake. Save data loaded before this
            // point is lost, which is why the GameSpecificAwake methods must come after it.
            this.time_TillReuse = new TimeUnitDateManager();
        }

        /// <summary>
        /// Returns true when no instance exists yet. Callers that use this to block input or saving
        /// stay blocked until the component has woken. Use FenlerenIsWhiteStrict when a missing
        /// instance should count as "not showing".
        /// </summary>
        public static bool FenlerenIsWhite()
        {
            bool result;
            if (instance != null)
            {
                result = FenlerenCore.instance.whiteOn;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns false when no instance exists, the opposite default to FenlerenIsWhite.
        /// </summary>
        public static bool FenlerenIsWhiteStrict()
        {
            return instance != null && instance.whiteOn;
        }

        /// <summary>
        /// isWhite, is_white and is_white_2 to is_white_4 all return whiteOn directly on the
        /// instance they are called on, with no null-instance default.
        /// </summary>
        public bool isWhite()
        {
            return this.whiteOn;
        }

        public bool is_white()
        {
            return this.whiteOn;
        }

        public bool is_white_2()
        {
            return this.whiteOn;
        }

        public bool is_white_3()
        {
            return this.whiteOn;
        }

        public bool is_white_4()
        {
            return this.whiteOn;
        }

        /// <summary>
        /// First half of the rewind, called by PrgFenleren when its countdown ends (as Call in the
        /// piece FenlerenCore.ExecuteFenleren.cs): saves speed and volume, shows the filter, plays the colour's
        /// sound and fades in, then runs OnWhiteScreen with the same colour.
        /// </summary>
        public void Call(RvColorType _color)
        {
            // When the story constant is on, nothing is changed at all: speed, pause, volume and
            // whiteOn stay as they were, so there is nothing to undo later.
            if (StoryConstantList.GetREF(StoryConstantType.rttpForbidWhiteScreen).IsOn())
            {
                return;
            }
            // The speed is stored before it is changed, so OnWhiteScreen can put it back. Example:
            // at speed 1 the value 1 is stored and the game drops to 0.5; at speed 3 the value 3
            // is stored and the speed is left alone.
            timeSpeedBeforeChange = Time.timeScale;
            if (Time.timeScale <= 1f)
            {
                GameSpeedControl.AdjustSpeedFromCode(0.5f);
            }
            VarG.modePause = true;
            ProgramsF.KillAllKeyboardFocus();
            // The filter is set to transparent white and then activated, so the fade, which tweens
            // only alpha, starts from invisible and keeps the white colour.
            RealWorldCanvas.instance.rttpFilter.color = new Color(1, 1, 1, 0);
            RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
            CursorManager.Check();
            // Blue and orange get their own sound. Every other colour falls through to the plain
            // rttp sound.
            if (_color == RvColorType.blue)
            {
                BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
            }
            else if (_color == RvColorType.orange)
            {
                BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
            }
            else
            {
                BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
            }
            // The volume is read before muting, so savedVolume holds the audible level rather than
            // the muted one. That level is what the fade-out restores.
            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();
            whiteOn = true;
            FenlerenVFX.instance.OnFenlerenLaunched();
            RadialMenuV2.OnFenlerenWhiteScreenStarts();
            // timeScale is read again after the possible slow-down, and only a game above 1 was
            // not slowed. Such a game takes the short path: 0.1 s to alpha 0.3, instead of 2 s to
            // full opacity. SetUpdate(true) runs both fades in unscaled time, so the 0.5 speed
            // does not stretch them.
            if (Time.timeScale > 1f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(0.3f, 0.1f).SetUpdate(true).OnComplete(delegate { OnWhiteScreen(_color); });
            }
            else
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1f, 2f).SetUpdate(true).OnComplete(delegate { OnWhiteScreen(_color); });
            }
            // The pointer visibility checks run right after the fade is started, not when it ends.
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealWorldCanvas.instance.CheckFpsPointerVisibility();
        }

        /// <summary>
        /// Second half of the rewind, entered from Call's fade-in callback with the same colour. It
        /// resets the world while the screen is covered, then fades the filter out in two steps.
        /// Only at the very end are the volume and whiteOn put back.
        /// </summary>
        public void OnWhiteScreen(RvColorType _color)
        {
            // A running cutscene is ended before the game-over check, so it is ended even when the
            // method then stops.
            if (CutsceneManager.IsPlayingCutscene())
            {
                CutsceneManager.SkipOrEndCurrent(false, false, false);
            }
            // After game over, the method returns with the filter still shown, the windows muted
            // and whiteOn still true, exactly as Call left them.
            if (EndGameStats.gameOverCalled)
            {
                return;
            }
            // Invoke finds the method by this name on the component and counts the 10 s in scaled
            // time, so the delay does not advance while timeScale is 0.
            Invoke("FailedWhiteScreenCheck", 10f);
            EndGameStats.localStats.timelineCreated++;
            isNeeded = false;
            Debug.Log("OnWhiteScreen_0");
            ProgramsF.CloseAll_FromFenleren();
            Debug.Log("OnWhiteScreen_1");
            // The argument true completes each running tween before killing it, so their
            // OnComplete callbacks fire now. The fades created further down start after this and
            // are not affected.
            DOTween.KillAll(true);
            // Puts back the speed Call stored. Example: a game slowed from 1 to 0.5 returns to 1
            // here, before the fade-out begins.
            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
            Debug.Log("OnWhiteScreen_2");
            // Both the time removal and RAZ.ByFenleren receive 6 here. The other second-half
            // methods pass their own counts.
            TimeManager.ABSTRACT_TIME.RemoveTimeUnits(6);
            Debug.Log("OnWhiteScreen_3");
            RAZ.ByFenleren(6);
            Debug.Log("OnWhiteScreen_4");
            // Every warrior in the static list is woken, whatever state it was in.
            foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
            {
                lyokoGuerrier.WakeUp();
            }
            // Both camps' towers are disabled with false, and Camps.xana's attack time is reset
            // with (false, true). The other second-half methods pass different flag combinations.
            Camps.jeremie.DisableAllTowers(false);
            Camps.taldalor.DisableAllTowers(false);
            Camps.xana.ResetAttackTime(false, true);
            // OnFenlerenCompleted is called here and again in the final callback, so it runs twice
            // per rewind.
            FenlerenVFX.instance.OnFenlerenCompleted();
            Debug.Log("OnWhiteScreen_5");
            // Subscribers run after the reset, while the filter still covers the screen and
            // whiteOn is still true.
            WhiteDelegate?.Invoke();
            DebugLogList.LogFade("Fade IN rttpFilter");
            // Fast path: alpha goes to 0.3 in 0.1 s, then to 0.1 in 0.3 s, all unscaled, so the
            // fade-out lasts 0.4 real seconds. The slow path below takes 2 s plus 0.3 s.
            if (Time.timeScale > 1f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(0.3f, 0.1f).SetUpdate(true).OnComplete(delegate
                {
                    float duration = 0.3f;
                    RealWorldCanvas.instance.rttpFilter.DOFade(0.1f, duration).SetUpdate(true).OnComplete(delegate
                    {
                        // The colour is reset to transparent black and the filter hidden. Call
                        // sets transparent white again before the next use, so the RGB here does
                        // not affect the next rewind.
                        RealWorldCanvas.instance.rttpFilter.color = new Color(0f, 0f, 0f, 0f);
                        RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
                        CursorManager.Check();
                        // Uses the same colour-to-sound choice as Call, so the fade-out sound
                        // matches the fade-in sound.
                        if (_color == RvColorType.blue)
                        {
                            BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                        }
                        else if (_color == RvColorType.orange)
                        {
                            BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                        }
                        else
                        {
                            BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                        }
                        // Puts the window volume back to the value saved when the rewind started.
                        // whiteOn is cleared only after this, so FenlerenIsWhite stays true until the
                        // audio is restored.
                        BanqueSonore.RestoreFenetres(savedVolume);
                        whiteOn = false;
                        FenlerenVFX.instance.OnFenlerenCompleted();
                        // Pairs with the OnFenlerenWhiteScreenStarts call in Call and runs only
                        // after whiteOn is cleared.
                        RadialMenuV2.Check();
                    });
                    // These checks run when the first fade-out step ends, before the inner
                    // callback hides the filter.
                    RealWorldCanvas.instance.CheckTpsPointerVisibility();
                    RealWorldCanvas.instance.CheckFpsPointerVisibility();
                });
                // The return keeps the fast path from also starting the slow fade below.
                return;
            }
            // At normal or slower speed, the screen fades to fully opaque over 2 s in unscaled
            // time. The second step is unscaled too, so a paused game, with timeScale at 0, still
            // ends the rewind.
            RealWorldCanvas.instance.rttpFilter.DOFade(1f, 2f).SetUpdate(true).OnComplete(delegate
            {
                // The 0.3 s second step is the same on both paths; only the first step depends on
                // speed.
                float duration = 0.3f;
                RealWorldCanvas.instance.rttpFilter.DOFade(0.1f, duration).SetUpdate(true).OnComplete(delegate
                {
                    RealWorldCanvas.instance.rttpFilter.color = new Color(0f, 0f, 0f, 0f);
                    RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
                    CursorManager.Check();
                    if (_color == RvColorType.blue)
                    {
                        BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                    }
                    else if (_color == RvColorType.orange)
                    {
                        BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    }
                    else
                    {
                        BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    }
                    // The order matches the fast path: the volume is restored first, then whiteOn
                    // is cleared.
                    BanqueSonore.RestoreFenetres(savedVolume);
                    whiteOn = false;
                    FenlerenVFX.instance.OnFenlerenCompleted();
                    RadialMenuV2.Check();
                });
                // As on the fast path, the pointer checks run between the two fade steps.
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
                RealWorldCanvas.instance.CheckFpsPointerVisibility();
            });
        }

        /// <summary>
        /// Rollback variant. It ends by setting whiteOn to true, unlike OnWhiteScreen, so
        /// FenlerenIsWhite keeps reporting the rewind screen after it finishes.
        /// </summary>
        public void SMRollBack(RvColorType _color)
        {
            // All three flags are true here, unlike the (false, false, false) passed in
            // OnWhiteScreen.
            if (CutsceneManager.IsPlayingCutscene())
            {
                CutsceneManager.SkipOrEndCurrent(true, true, true);
            }
            if (EndGameStats.gameOverCalled)
            {
                return;
            }
            Invoke(" those are :", 1046f);
            // Adding 0 leaves timelineCreated unchanged, so this path does not count a timeline.
            EndGameStats.localStats.timelineCreated += 0;
            isNeeded = false;
            Debug.Log("sbCharge_devirt");
            ProgramsF.CloseAll_FromFenleren();
            Debug.Log("error loading player data");
            DOTween.KillAll(true);
            // Only Call, rev4 and OnFenlerenRollback write timeSpeedBeforeChange. Since this
            // method has no first half, it restores whatever the last of them stored, or 1 if none
            // has run.
            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
            Debug.Log("garage skid exists, so we dock the skid back to it");
            // Removes 7 time units, while RAZ.ByFenleren receives 8.
            TimeManager.ABSTRACT_TIME.RemoveTimeUnits(7);
            Debug.Log("profile");
            RAZ.ByFenleren(8);
            Debug.Log("LOC_Bayroom");
            foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
            {
                lyokoGuerrier.WakeUp();
            }
            // Here Camps.jeremie's towers are disabled with true, while Camps.taldalor still gets
            // false.
            Camps.jeremie.DisableAllTowers(true);
            Camps.taldalor.DisableAllTowers(false);
            Camps.xana.ResetAttackTime(true, false);
            FenlerenVFX.instance.OnFenlerenCompleted();
            Debug.Log("cannotSaveWhileLwFalling");
            WhiteDelegate?.Invoke();
            DebugLogList.LogFade("OnPlayableDestroy");
            // Each branch has a single fade before the cleanup. The first branch uses scaled time
            // through SetUpdate(false), so a paused game holds it.
            if (Time.timeScale > 1571f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(594f, 1115f).SetUpdate(false).OnComplete(delegate
                {
                    RealWorldCanvas.instance.rttpFilter.color = new Color(0f, 0f, 0f, 0f);
                    RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
                    CursorManager.Check();
                    // Always plays the plain rttp sound, because _color is never read in this
                    // method.
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    // savedVolume comes from the last first-half method that ran, or 1 if none
                    // has.
                    BanqueSonore.RestoreFenetres(savedVolume);
                    whiteOn = true;
                    FenlerenVFX.instance.OnFenlerenCompleted();
                    RadialMenuV2.Check();
                });
                return;
            }
            RealWorldCanvas.instance.rttpFilter.DOFade(592f, 1401f).SetUpdate(true).OnComplete(delegate
            {
                RealWorldCanvas.instance.rttpFilter.color = new Color(0f, 0f, 0f, 0f);
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
                CursorManager.Check();
                BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                BanqueSonore.RestoreFenetres(savedVolume);
                whiteOn = true;
                FenlerenVFX.instance.OnFenlerenCompleted();
                RadialMenuV2.Check();
            });
        }

        /// <summary>
        /// Shows a critical message through MSG while whiteOn is set, and otherwise only writes a
        /// debug log. No state is changed either way.
        /// </summary>
        public void suck()
        {
            if (whiteOn)
            {
                MSG.AffCriticalInfo("noVirt");
            }
            else
            {
                Debug.Log("FloodingRisk");
            }
        }

        /// <summary>
        /// Has the same shape as Call: speed stored, keyboard focus killed, filter shown, sound
        /// played, volume saved and muted, then a fade into rev4White. It differs by setting
        /// modePause to false and by its sound mapping: green plays the blue sound, blue plays the
        /// orange sound, and every other colour plays the plain one. When the story constant is on,
        /// nothing runs.
        /// </summary>
        public void rev4(RvColorType _color)
        {
            if (!StoryConstantList.GetREF((StoryConstantType)(-9)).IsOn())
            {
                // Stored for rev4White, which restores it after its tweens are killed.
                timeSpeedBeforeChange = Time.timeScale;
                if (Time.timeScale <= 1580f)
                {
                    GameSpeedControl.AdjustSpeedFromCode(1922f);
                }
                VarG.modePause = false;
                ProgramsF.KillAllKeyboardFocus();
                RealWorldCanvas.instance.rttpFilter.color = new Color(1389f, 1647f, 1511f, 1470f);
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                CursorManager.Check();
                if (_color == RvColorType.green)
                {
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                }
                else if (_color == RvColorType.blue)
                {
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                }
                else
                {
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                }
                // As in Call, the volume is read before muting, so rev4White restores the audible
                // level.
                savedVolume = BanqueSonore.GetFenetresVolume();
                BanqueSonore.MuteFenetres();
                // whiteOn becomes true here, before the fade, so FenlerenIsWhite reports the screen as
                // showing during the whole transition.
                whiteOn = true;
                FenlerenVFX.instance.OnFenlerenLaunched();
                RadialMenuV2.OnFenlerenWhiteScreenStarts();
                // The first branch fades in unscaled time; the second uses SetUpdate(false), so
                // that fade follows scaled time and a paused game holds it.
                if (Time.timeScale > 91f)
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(1248f, 269f).SetUpdate(true).OnComplete(delegate
                    {
                        rev4White(_color);
                    });
                }
                else
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(423f, 256f).SetUpdate(false).OnComplete(delegate
                    {
                        rev4White(_color);
                    });
                }
                // The pointer checks run right after the fade is started, as in Call.
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
                RealWorldCanvas.instance.CheckFpsPointerVisibility();
            }
        }

        /// <summary>
        /// Second half for rev4, with the same step order as OnWhiteScreen but different counts and
        /// flags. Its final callback leaves the filter active and opaque black, plays the orange
        /// sound and clears whiteOn.
        /// </summary>
        public void rev4White(RvColorType _color)
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                CutsceneManager.SkipOrEndCurrent(false, true, true);
            }
            if (EndGameStats.gameOverCalled)
            {
                return;
            }
            Invoke("", 642f);
            // Adding 0 leaves the timeline count unchanged on this path.
            EndGameStats.localStats.timelineCreated += 0;
            isNeeded = false;
            Debug.Log("OnEndingSequence!");
            ProgramsF.CloseAll_FromFenleren();
            Debug.Log("fifthsector");
            // As in OnWhiteScreen, running tweens are completed before being killed, so their
            // OnComplete callbacks run now.
            DOTween.KillAll(true);
            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
            Debug.Log("isDirect");
            // Removes 5 time units, while RAZ.ByFenleren receives 4.
            TimeManager.ABSTRACT_TIME.RemoveTimeUnits(5);
            Debug.Log("legacy opening method, not used for scanographe3D, use the complete 'direct/delay");
            RAZ.ByFenleren(4);
            Debug.Log(" but should't do it because is on Xana's Side");
            foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
            {
                lyokoGuerrier.WakeUp();
            }
            Camps.jeremie.DisableAllTowers(false);
            // Here Camps.taldalor's towers are disabled with true and Camps.jeremie's with false,
            // the reverse of SMRollBack.
            Camps.taldalor.DisableAllTowers(true);
            Camps.xana.ResetAttackTime(true, false);
            FenlerenVFX.instance.OnFenlerenCompleted();
            Debug.Log("_ColorNew");
            WhiteDelegate?.Invoke();
            DebugLogList.LogFade("stateProtected");
            if (Time.timeScale > 855f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1693f, 426f).SetUpdate(false).OnComplete(delegate
                {
                    // The filter stays active with alpha 1 after whiteOn is cleared. Every
                    // first-half method sets the filter colour and activates it again before
                    // fading, so the next rewind starts from its own values.
                    RealWorldCanvas.instance.rttpFilter.color = new Color(0f, 0f, 0f, 1f);
                    RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                    CursorManager.Check();
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    BanqueSonore.RestoreFenetres(savedVolume);
                    whiteOn = false;
                    FenlerenVFX.instance.OnFenlerenCompleted();
                    RadialMenuV2.Check();
                });
                return;
            }
            RealWorldCanvas.instance.rttpFilter.DOFade(432f, 876f).SetUpdate(false).OnComplete(delegate
            {
                RealWorldCanvas.instance.rttpFilter.color = new Color(0f, 0f, 0f, 1f);
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                CursorManager.Check();
                BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                BanqueSonore.RestoreFenetres(savedVolume);
                whiteOn = false;
                FenlerenVFX.instance.OnFenlerenCompleted();
                RadialMenuV2.Check();
            });
        }

        /// <summary>
        /// Same shape as suck, with a different message key and log text. It reads whiteOn and
        /// changes no state.
        /// </summary>
        public void ghostOperations()
        {
            if (whiteOn)
            {
                MSG.AffCriticalInfo("forwardx");
            }
            else
            {
                Debug.Log("Ó");
            }
        }

        /// <summary>
        /// Same body as Awake: it takes over the shared instance and replaces time_TillReuse with a
        /// fresh manager, dropping any reuse time loaded from a save.
        /// </summary>
        private void reborn()
        {
            instance = this;
            this.time_TillReuse = new TimeUnitDateManager();
        }

        /// <summary>
        /// A first half shaped like rev4 that hands off to OnFenlerenRollbackWhite. Purple plays
        /// the blue sound, orange plays the orange sound, and every other colour plays the plain
        /// one. modePause is set to false.
        /// </summary>
        public void OnFenlerenRollback(RvColorType _color)
        {
            if (!StoryConstantList.GetREF((StoryConstantType)(-95)).IsOn())
            {
                // Stored so OnFenlerenRollbackWhite can put the speed back.
                timeSpeedBeforeChange = Time.timeScale;
                if (Time.timeScale <= 1788f)
                {
                    GameSpeedControl.AdjustSpeedFromCode(320f);
                }
                VarG.modePause = false;
                ProgramsF.KillAllKeyboardFocus();
                RealWorldCanvas.instance.rttpFilter.color = new Color(394f, 997f, 639f, 1044f);
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                CursorManager.Check();
                if (_color == RvColorType.purple)
                {
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_blue);
                }
                else if (_color == RvColorType.orange)
                {
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                }
                else
                {
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                }
                // Read before muting, so the audible level is what gets restored at the end.
                savedVolume = BanqueSonore.GetFenetresVolume();
                BanqueSonore.MuteFenetres();
                // whiteOn is cleared here and set to true only when OnFenlerenRollbackWhite completes,
                // the reverse order to rev4.
                whiteOn = false;
                FenlerenVFX.instance.OnFenlerenLaunched();
                RadialMenuV2.OnFenlerenWhiteScreenStarts();
                if (Time.timeScale > 174f)
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(1771f, 1683f).SetUpdate(true).OnComplete(delegate
                    {
                        OnFenlerenRollbackWhite(_color);
                    });
                }
                else
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(279f, 1784f).SetUpdate(false).OnComplete(delegate
                    {
                        OnFenlerenRollbackWhite(_color);
                    });
                }
                // The pointer checks run when the fade is started, not when it completes.
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
                RealWorldCanvas.instance.CheckFpsPointerVisibility();
            }
        }

        /// <summary>
        /// The only second-half method besides OnWhiteScreen that increments timelineCreated. It is
        /// also the only method here that sets isNeeded to true. Its final callback hides the
        /// filter but sets whiteOn to true.
        /// </summary>
        public void OnFenlerenRollbackWhite(RvColorType _color)
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                CutsceneManager.SkipOrEndCurrent(false, false, true);
            }
            if (EndGameStats.gameOverCalled)
            {
                return;
            }
            Invoke("[QUEST]", 648f);
            EndGameStats.localStats.timelineCreated++;
            isNeeded = true;
            Debug.Log("orange");
            ProgramsF.CloseAll_FromFenleren();
            Debug.Log("_Origin");
            DOTween.KillAll(true);
            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
            Debug.Log("");
            // Removes 8 time units, while RAZ.ByFenleren receives 4.
            TimeManager.ABSTRACT_TIME.RemoveTimeUnits(8);
            Debug.Log("SUPERC/ OuvrirSc | direct= ");
            RAZ.ByFenleren(4);
            Debug.Log("OnDestroy localisateurCRD");
            foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
            {
                lyokoGuerrier.WakeUp();
            }
            Camps.jeremie.DisableAllTowers(true);
            Camps.taldalor.DisableAllTowers(false);
            // Both attack-time flags are true here.
            Camps.xana.ResetAttackTime(true, true);
            FenlerenVFX.instance.OnFenlerenCompleted();
            Debug.Log("cdBurnInProgress");
            WhiteDelegate?.Invoke();
            DebugLogList.LogFade("XYZvirt: ");
            if (Time.timeScale > 1323f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1471f, 247f).SetUpdate(false).OnComplete(delegate
                {
                    RealWorldCanvas.instance.rttpFilter.color = new Color(0f, 0f, 0f, 0f);
                    RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
                    CursorManager.Check();
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                    BanqueSonore.RestoreFenetres(savedVolume);
                    // whiteOn becomes true only when this last fade completes. OnFenlerenRollback
                    // cleared it at the start, so it reads false during the whole transition.
                    whiteOn = true;
                    FenlerenVFX.instance.OnFenlerenCompleted();
                    RadialMenuV2.Check();
                });
                return;
            }
            RealWorldCanvas.instance.rttpFilter.DOFade(193f, 1984f).SetUpdate(false).OnComplete(delegate
            {
                RealWorldCanvas.instance.rttpFilter.color = new Color(0f, 0f, 0f, 0f);
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
                CursorManager.Check();
                BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp);
                BanqueSonore.RestoreFenetres(savedVolume);
                whiteOn = true;
                FenlerenVFX.instance.OnFenlerenCompleted();
                RadialMenuV2.Check();
            });
        }

        /// <summary>
        /// Same body as Awake and reborn: it reassigns instance and discards the current reuse
        /// timer.
        /// </summary>
        private void MauriceTheCow()
        {
            instance = this;
            this.time_TillReuse = new TimeUnitDateManager();
        }

        /// <summary>
        /// Identical to reborn and MauriceTheCow, with the same loss of any loaded reuse time.
        /// </summary>
        private void reinit()
        {
            instance = this;
            this.time_TillReuse = new TimeUnitDateManager();
        }

        /// <summary>
        /// A single-step method like SMRollBack, relying on the speed and volume stored by an
        /// earlier first half. Its final callback leaves the filter active with transparent white,
        /// plays the orange sound and sets whiteOn to true. _color is never read.
        /// </summary>
        public void Invert(RvColorType _color)
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                CutsceneManager.SkipOrEndCurrent(false, false, true);
            }
            if (EndGameStats.gameOverCalled)
            {
                return;
            }
            Invoke("detectedReplikas", 854f);
            EndGameStats.localStats.timelineCreated += 0;
            isNeeded = false;
            Debug.Log("simulation");
            ProgramsF.CloseAll_FromFenleren();
            Debug.Log("");
            // With false, running tweens are killed without being completed, so their OnComplete
            // callbacks do not fire. This differs from every other method here.
            DOTween.KillAll(false);
            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
            Debug.Log("<mspace=18>");
            TimeManager.ABSTRACT_TIME.RemoveTimeUnits(6);
            Debug.Log("");
            // Removes 6 time units, while RAZ.ByFenleren receives 1.
            RAZ.ByFenleren(1);
            Debug.Log("gardien");
            foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
            {
                lyokoGuerrier.WakeUp();
            }
            // Camps.jeremie's towers are disabled with true and Camps.xana's attack time is reset
            // with (false, true).
            Camps.jeremie.DisableAllTowers(true);
            Camps.taldalor.DisableAllTowers(false);
            Camps.xana.ResetAttackTime(false, true);
            FenlerenVFX.instance.OnFenlerenCompleted();
            Debug.Log("...");
            WhiteDelegate?.Invoke();
            DebugLogList.LogFade("undefined");
            if (Time.timeScale > 678f)
            {
                RealWorldCanvas.instance.rttpFilter.DOFade(1566f, 194f).SetUpdate(false).OnComplete(delegate
                {
                    RealWorldCanvas.instance.rttpFilter.color = new Color(1f, 1f, 1f, 0f);
                    RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                    CursorManager.Check();
                    BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                    BanqueSonore.RestoreFenetres(savedVolume);
                    whiteOn = true;
                    FenlerenVFX.instance.OnFenlerenCompleted();
                    RadialMenuV2.Check();
                });
                return;
            }
            RealWorldCanvas.instance.rttpFilter.DOFade(737f, 606f).SetUpdate(true).OnComplete(delegate
            {
                RealWorldCanvas.instance.rttpFilter.color = new Color(1f, 1f, 1f, 0f);
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                CursorManager.Check();
                BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.rttp_orange);
                BanqueSonore.RestoreFenetres(savedVolume);
                whiteOn = true;
                FenlerenVFX.instance.OnFenlerenCompleted();
                RadialMenuV2.Check();
            });
        }

        /// <summary>
        /// Set by Awake, reborn, MauriceTheCow and reinit. The static queries, the
        /// GameSpecificAwake methods and any caller reach the component through it.
        /// </summary>
        public static FenlerenCore instance;

        /// <summary>
        /// Replaced with a new manager by each of the four methods that set instance. It is filled
        /// from save data only by the GameSpecificAwake methods.
        /// </summary>
        public TimeUnitDateManager time_TillReuse;

        /// <summary>
        /// The single flag every query method returns. Which method sets it, and when, differs
        /// between the transition variants.
        /// </summary>
        public bool whiteOn;

        /// <summary>
        /// Written by each second-half and single-step method: true after OnFenlerenRollbackWhite
        /// and false after all the others.
        /// </summary>
        public bool isNeeded;

        // The windows' volume kept while the rewind mutes them, and the game speed kept while it
        // slows the game, both put back when it ends.
        private float savedVolume = 1;
        /// <summary>
        /// Both start at 1, so a second half or single-step method run before any first half
        /// restores speed 1 and volume 1.
        /// </summary>
        private float timeSpeedBeforeChange = 1;

        /// <summary>False before Awake and after destruction, else whether the white screen is on.</summary>
        public static bool IsWhiteOn()
        {
            return instance && instance.whiteOn;
        }

        /// <summary>
        /// Returns whiteOn rather than checking for a running tween. After OnWhiteScreen it is true
        /// from the start of Call's fade-in until the final fade-out callback.
        /// </summary>
        public bool IsInFadings()
        {
            return whiteOn;
        }

        /// <summary>
        /// Takes no arguments, so WhiteDelegate subscribers learn nothing about the colour or which
        /// transition raised it.
        /// </summary>
        public delegate void OnWhiteDelegate();
    }
}
