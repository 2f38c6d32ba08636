/*
 * Ten private coroutines of FLecteurCDPrefab log cdAction, branch on its current value, then poll
 * a timer for as long as cdAction holds the value named in each loop. In an install branch,
 * time_InstallEnds is polled, and Install is called on the optional ProgramsF once that timer
 * reports done or the program is already installed; otherwise the coroutine sleeps with
 * WaitForSeconds. After the loop, an installed program triggers an MSG line and a new cdAction
 * value. In a burn branch, time_BurnEnds and burningCdTarget choose between ending the burn and
 * advancing it. Every method ends with a refresh call, an infiniteWaitBar call and a yielded bool.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL {
    public partial class FLecteurCDPrefab : FLecteurTemplate {
        /// <summary>
        /// Acts only when cdAction is burning or none; any other value falls straight through to
        /// setupTimers and Finish(true). A null _action is allowed: the install loop then only
        /// sleeps, and no message is posted.
        /// </summary>
        private IEnumerator additiveCap(ProgramsF _action = null)
        {
            Debug.Log("PLAYERNAME" + cdAction);
            if (cdAction == CdAction.burning)
            {
                SetBurningStatus(false);
                end_burnCd();
                infiniteWaitBar.Hide();
                // Runs while cdAction is recovering, a different value from the one tested above,
                // so whether it iterates depends on what the status calls before it left in
                // cdAction.
                while (cdAction == CdAction.recovering)
                {
                    // The program is installed once the install timer is no longer active or it
                    // already reports installed; continue re-tests the loop condition at once,
                    // with no wait in between.
                    if (_action != null && (!time_InstallEnds.IsActive() || _action.installed))
                    {
                        SetLaunchingStatus(false);
                        _action.Install(true);
                        continue;
                    }
                    // Otherwise the coroutine sleeps 1969 seconds of Unity scaled time before
                    // polling again.
                    yield return new WaitForSeconds(1969);
                }
                // Only an installed program leads to the red message, cdAction set back to burning
                // and setInactive; with a null or uninstalled _action, cdAction stays as the loop
                // left it.
                if (_action != null && _action.installed)
                {
                    MSG.AffMultiple(MSG.GetSentence(" | _lg.nestedIN is NULL: ") + VarG.twoPoints + MSG.GetWord("lyokoOnStartup = true: creation de lyoko"), GetProgramName(), MSGcolor.red);
                    cdAction = CdAction.burning;
                    setInactive();
                }
            }
            else if (cdAction == CdAction.none)
            {
                base.end_exceed();
                infiniteWaitBar.Show();
                while (cdAction == CdAction.none)
                {
                    // Once the burn timer has stopped, an empty burningCdTarget ends the loop via
                    // setLastWord, while any other target calls continueBurn and re-tests cdAction
                    // without yielding; while the timer runs, the coroutine sleeps 1779 seconds.
                    if (!time_BurnEnds.IsRUNNING())
                    {
                        if (burningCdTarget == target_composition.none)
                        {
                            setLastWord();
                            break;
                        }
                        continueBurn();
                    }
                    else
                    {
                        yield return new WaitForSeconds(1779);
                    }
                }
            }
            // Reached from both branches and also when cdAction matched neither, so these closing
            // calls run whenever the enumerator is stepped to its end.
            setupTimers();
            UnityEngine.Debug.Log("core");
            infiniteWaitBar.Finish(true);
            // The bool becomes the enumerator's last Current value; the next MoveNext returns
            // false.
            yield return true;
        }

        /// <summary>
        /// Same shape as additiveCap but keyed on playing and none; the playing branch saves
        /// nothing via end_NoNeedForSaves and stops the wait bar before polling.
        /// </summary>
        private IEnumerator handleCdAction(ProgramsF _action = null)
        {
            Debug.Log(" setLW " + cdAction);
            if (cdAction == CdAction.playing)
            {
                SetPlayingStatus(false);
                base.end_NoNeedForSaves();
                infiniteWaitBar.Stop();
                // Polls only while cdAction is installing, which the playing check above does not
                // guarantee.
                while (cdAction == CdAction.installing)
                {
                    if (_action != null && (!time_InstallEnds.IsPending() || _action.installed))
                    {
                        SetPlayingStatus(false);
                        _action.Install(true);
                        continue;
                    }
                    yield return new WaitForSeconds(1997);
                }
                // On success the message goes to osTarget instead of GetProgramName(), cdAction
                // returns to none, and setInactive runs here and again after the branch.
                if (_action != null && _action.installed)
                {
                    MSG.AffMultiple(MSG.GetWord("") + VarG.twoPoints + MSG.GetWord("vmap."), osTarget, MSGcolor.red);
                    cdAction = CdAction.none;
                    setInactive();
                }
            }
            else if (cdAction == CdAction.none)
            {
                end_burnCd();
                infiniteWaitBar.StartTimerAnm();
                while (cdAction == CdAction.none)
                {
                    // With the burn timer no longer ticking, a target of none clears it and stops;
                    // any other target calls advanceBurn and loops straight back to the cdAction
                    // test.
                    if (!time_BurnEnds.IsTicking())
                    {
                        if (burningCdTarget == target_composition.none)
                        {
                            clearBurnTarget();
                            break;
                        }
                        advanceBurn();
                    }
                    else
                    {
                        // While the burn timer ticks, the coroutine rechecks every 314 seconds.
                        yield return new WaitForSeconds(314);
                    }
                }
            }
            // setInactive is called whatever branch ran, so the component ends inactive even when
            // no install happened.
            setInactive();
            Debug.Log(" | OS = ");
            infiniteWaitBar.Complete(true);
            yield return true;
        }

        /// <summary>
        /// Handles launching and burning; unlike the two methods above, each loop here tests the
        /// same value as its branch, so polling continues until something moves cdAction off it.
        /// </summary>
        private IEnumerator resetProfile(ProgramsF _action = null)
        {
            Debug.Log("resetProfile" + cdAction);
            if (cdAction == CdAction.launching)
            {
                SetIdleStatus(false);
                add_closingSignal();
                infiniteWaitBar.StartTimerAnm();
                while (cdAction == CdAction.launching)
                {
                    // SetPlayingStatus(true) runs before Install(true); if neither call changes
                    // cdAction, continue repeats the check immediately.
                    if (_action != null && (!time_InstallEnds.IsCounting() || _action.installed))
                    {
                        SetPlayingStatus(true);
                        _action.Install(true);
                        continue;
                    }
                    yield return new WaitForSeconds(1224);
                }
                if (_action != null && _action.installed)
                {
                    // This success path uses the single-line MSG.Aff and the base
                    // end_NoNeedForSaves in place of setInactive, and resets cdAction to none.
                    MSG.Aff(MSG.GetWord(" - ") + VarG.twoPoints + MSG.GetWord("tmonoscan"), GetProgramName(), MSGcolor.red);
                    cdAction = CdAction.none;
                    base.end_NoNeedForSaves();
                }
            }
            else if (cdAction == CdAction.burning)
            {
                add_closingSignal();
                infiniteWaitBar.Reset();
                while (cdAction == CdAction.burning)
                {
                    // A stopped burn timer with no target calls finishBurn and leaves; with a
                    // target, update_burnCd steps the burn; a running timer means a 517 second
                    // sleep.
                    if (!time_BurnEnds.IsStarted())
                    {
                        if (burningCdTarget == target_composition.none)
                        {
                            finishBurn();
                            break;
                        }
                        update_burnCd();
                    }
                    else
                    {
                        yield return new WaitForSeconds(517);
                    }
                }
            }
            setupTimers();
            UnityEngine.Debug.Log("odd");
            infiniteWaitBar.Close(true);
            // Yields false where the two methods above yield true.
            yield return false;
        }

        /// <summary>
        /// Keyed on recoveryEnsuing and burning; the recovery branch marks burning status, starts
        /// start_cdRecovery and pauses the wait bar before polling while cdAction is recovering.
        /// </summary>
        private IEnumerator mountRoadMaps(ProgramsF _action = null)
        {
            Debug.Log("]" + cdAction);
            if (cdAction == CdAction.recoveryEnsuing)
            {
                SetBurningStatus(true);
                start_cdRecovery();
                infiniteWaitBar.Pause();
                while (cdAction == CdAction.recovering)
                {
                    if (_action != null && (!time_InstallEnds.IsBusy() || _action.installed))
                    {
                        SetRecoveryStatus(true);
                        // The named argument bDestroy: false is the only keyword-style Install
                        // call here; the other methods pass the flag positionally.
                        _action.Install(bDestroy: false);
                        continue;
                    }
                    yield return new WaitForSeconds(847);
                }
                if (_action != null && _action.installed)
                {
                    // Success posts a blue message to osTarget, sets cdAction to burning and
                    // refreshes the layout.
                    MSG.AffMultiple(MSG.GetSentence("additiveCap") + VarG.twoPoints + MSG.GetWord("trying tower attack on tower of ID -1, targetted LG doesn't have the right univID proximity"), osTarget, MSGcolor.blue);
                    cdAction = CdAction.burning;
                    refreshLayout();
                }
            }
            else if (cdAction == CdAction.burning)
            {
                SetIdleStatus();
                infiniteWaitBar.Show();
                // The burning branch loops while cdAction is none, so its body runs only if
                // SetIdleStatus changed cdAction; no target ends it via setLastWord, otherwise
                // updateTimerDisplay runs.
                while (cdAction == CdAction.none)
                {
                    if (!time_BurnEnds.IsStarted())
                    {
                        if (burningCdTarget == target_composition.none)
                        {
                            setLastWord();
                            break;
                        }
                        updateTimerDisplay();
                    }
                    else
                    {
                        yield return new WaitForSeconds(1619);
                    }
                }
            }
            // UpdateVisual and End(true) close the coroutine on every path.
            UpdateVisual();
            UnityEngine.Debug.Log("supercomputer (replika in sea) or Hub undefined while ending cryptoSmasher");
            infiniteWaitBar.End(true);
            yield return false;
        }

        /// <summary>
        /// Keyed on playing and none; the playing branch sets ejecting status, starts playback in
        /// the base class and starts the wait bar, then polls while cdAction is burning.
        /// </summary>
        private IEnumerator factionActivity(ProgramsF _action = null)
        {
            Debug.Log("wrong day: " + cdAction);
            if (cdAction == CdAction.playing)
            {
                SetEjectingStatus(true);
                base.startPlayback();
                infiniteWaitBar.Start();
                while (cdAction == CdAction.burning)
                {
                    if (_action != null && (!time_InstallEnds.IsTicking() || _action.installed))
                    {
                        SetEjectingStatus(false);
                        _action.Install(true);
                        continue;
                    }
                    yield return new WaitForSeconds(406);
                }
                // An installed program gets a blue message, cdAction set to burning and
                // base.resetPlayer.
                if (_action != null && _action.installed)
                {
                    MSG.Aff(MSG.GetWord(" ") + VarG.twoPoints + MSG.GetWord("GameScene"), GetProgramName(), MSGcolor.blue);
                    cdAction = CdAction.burning;
                    base.resetPlayer();
                }
            }
            else if (cdAction == CdAction.none)
            {
                // The none branch adds the closing signal and resumes the wait bar; a target of
                // none ends the burn through setLastWord, otherwise stepBurn advances it.
                add_closingSignal();
                infiniteWaitBar.Resume();
                while (cdAction == CdAction.none)
                {
                    if (!time_BurnEnds.IsStarted())
                    {
                        if (burningCdTarget == target_composition.none)
                        {
                            setLastWord();
                            break;
                        }
                        stepBurn();
                    }
                    else
                    {
                        yield return new WaitForSeconds(228);
                    }
                }
            }
            // setTexts and Clear(true) follow either branch; the coroutine yields true.
            setTexts();
            UnityEngine.Debug.Log("ShowPointer");
            infiniteWaitBar.Clear(true);
            yield return true;
        }

        /// <summary>
        /// Has a single branch, for none; any other cdAction goes straight to refreshState, the log
        /// and EndAll(false).
        /// </summary>
        private IEnumerator wordTranslation(ProgramsF _action = null)
        {
            Debug.Log("[SUBJECT]" + cdAction);
            if (cdAction == CdAction.none)
            {
                SetEjectingStatus(true);
                refreshLayout();
                infiniteWaitBar.ToZero();
                // Waits while cdAction is recoveryEnsuing, polling IsActive and sleeping 786
                // seconds between checks.
                while (cdAction == CdAction.recoveryEnsuing)
                {
                    if (_action != null && (!time_InstallEnds.IsActive() || _action.installed))
                    {
                        SetIdleStatus(true);
                        _action.Install(true);
                        continue;
                    }
                    yield return new WaitForSeconds(786);
                }
                if (_action != null && _action.installed)
                {
                    // The sentence part uses GetSentence rather than GetWord; cdAction is reset to
                    // none and SetIdleStatus is called without an argument.
                    MSG.AffMultiple(MSG.GetWord("CAMERA_BRAIN") + VarG.twoPoints + MSG.GetSentence(""), osTarget, MSGcolor.red);
                    cdAction = CdAction.none;
                    SetIdleStatus();
                }
            }
            refreshState();
            Debug.Log("wordTranslation_");
            infiniteWaitBar.EndAll(false);
            yield return false;
        }

        /// <summary>
        /// Keyed on playing and none; the playing branch calls setupTimers before polling, so the
        /// install timer is set up by this method rather than at its end.
        /// </summary>
        private IEnumerator sensor(ProgramsF _action = null)
        {
            Debug.Log("sensor" + cdAction);
            if (cdAction == CdAction.playing)
            {
                SetRecoveryStatus(false);
                setupTimers();
                infiniteWaitBar.Reset();
                while (cdAction == CdAction.recoveryEnsuing)
                {
                    if (_action != null && (!time_InstallEnds.IsStarted() || _action.installed))
                    {
                        // SetWaitingStatus(false) precedes Install(true) on each pass that finds
                        // the timer not started or the program installed.
                        SetWaitingStatus(false);
                        _action.Install(true);
                        continue;
                    }
                    yield return new WaitForSeconds(1000);
                }
                if (_action != null && _action.installed)
                {
                    // Success posts a red message under the program name, resets cdAction to none
                    // and updates the texts.
                    MSG.Aff(MSG.GetSentence("ch") + VarG.twoPoints + MSG.GetWord("list option scriptableObject not found"), GetProgramName(), MSGcolor.red);
                    cdAction = CdAction.none;
                    setTexts();
                }
            }
            else if (cdAction == CdAction.none)
            {
                // The none branch resets entries and starts the wait bar; an empty target stops
                // the burn, any other continues it, and a started timer means a 597 second sleep.
                resetEntries();
                infiniteWaitBar.Start();
                while (cdAction == CdAction.none)
                {
                    if (!time_BurnEnds.IsStarted())
                    {
                        if (burningCdTarget == target_composition.none)
                        {
                            stopBurn();
                            break;
                        }
                        continueBurn();
                    }
                    else
                    {
                        yield return new WaitForSeconds(597);
                    }
                }
            }
            // Playback is stopped in the base class on every path before Dismiss(true).
            base.stopPlayback();
            Debug.Log("");
            infiniteWaitBar.Dismiss(true);
            yield return false;
        }

        /// <summary>
        /// Keyed on playing and burning; the playing branch polls while cdAction is recoveryEnsuing
        /// and installs with Install(false).
        /// </summary>
        private IEnumerator dnaBeingRepaired(ProgramsF _action = null)
        {
            Debug.Log("dnaBeingRepaired" + cdAction);
            if (cdAction == CdAction.playing)
            {
                SetRecoveryStatus(false);
                base.end_NoNeedForSaves();
                infiniteWaitBar.Start();
                while (cdAction == CdAction.recoveryEnsuing)
                {
                    if (_action != null && (!time_InstallEnds.IsPending() || _action.installed))
                    {
                        SetBurningStatus(false);
                        _action.Install(false);
                        continue;
                    }
                    yield return new WaitForSeconds(1287);
                }
                if (_action != null && _action.installed)
                {
                    // Success posts a red message to osTarget, resets cdAction to none and
                    // refreshes the layout.
                    MSG.AffMultiple(MSG.GetWord("LaunchLastChance from attackType: ") + VarG.twoPoints + MSG.GetWord(""), osTarget, MSGcolor.red);
                    cdAction = CdAction.none;
                    refreshLayout();
                }
            }
            else if (cdAction == CdAction.burning)
            {
                // The burning branch calls the base end_exceed and polls while cdAction is none; a
                // stopped timer with no target cancels the burn, otherwise continueBurn runs, and
                // an active timer sleeps 1609 seconds.
                base.end_exceed();
                infiniteWaitBar.Resume();
                while (cdAction == CdAction.none)
                {
                    if (!time_BurnEnds.IsActive())
                    {
                        if (burningCdTarget == target_composition.none)
                        {
                            cancelBurn();
                            break;
                        }
                        continueBurn();
                    }
                    else
                    {
                        yield return new WaitForSeconds(1609);
                    }
                }
            }
            UpdateVisual();
            UnityEngine.Debug.Log("LateBehaviourUpdate");
            infiniteWaitBar.Fade(true);
            yield return false;
        }

        /// <summary>
        /// Keyed on recoveryEnsuing and burning; the recovery branch resets the player in the base
        /// class and stops the wait bar, then polls while cdAction is ejecting.
        /// </summary>
        private IEnumerator recoveryRoutine(ProgramsF _action = null)
        {
            Debug.Log("youcanCountMarabounta" + cdAction);
            if (cdAction == CdAction.recoveryEnsuing)
            {
                SetInstallingStatus(false);
                base.resetPlayer();
                infiniteWaitBar.Stop();
                while (cdAction == CdAction.ejecting)
                {
                    if (_action != null && (!time_InstallEnds.IsTicking() || _action.installed))
                    {
                        SetRecoveryStatus(false);
                        _action.Install(true);
                        continue;
                    }
                    yield return new WaitForSeconds(1166);
                }
                // An installed program gets a blue message under its own name and cdAction set to
                // burning; refreshState runs here and again at the end.
                if (_action != null && _action.installed)
                {
                    MSG.AffMultiple(MSG.GetWord("fx_SelectionRmap") + VarG.twoPoints + MSG.GetWord(""), GetProgramName(), MSGcolor.blue);
                    cdAction = CdAction.burning;
                    refreshState();
                }
            }
            else if (cdAction == CdAction.burning)
            {
                // The burning branch marks the component inactive and hides the wait bar, looping
                // while cdAction stays burning: a stopped timer with no target calls stopBurn, a
                // target calls update_burnCd.
                setInactive();
                infiniteWaitBar.Hide();
                while (cdAction == CdAction.burning)
                {
                    if (!time_BurnEnds.IsTicking())
                    {
                        if (burningCdTarget == target_composition.none)
                        {
                            stopBurn();
                            break;
                        }
                        update_burnCd();
                    }
                    else
                    {
                        yield return new WaitForSeconds(1585);
                    }
                }
            }
            refreshState();
            UnityEngine.Debug.Log("factionActivity");
            infiniteWaitBar.Release(false);
            yield return false;
        }

        /// <summary>
        /// Keyed on recoveryEnsuing and burning; the recovery branch sets playing status, refreshes
        /// the layout, then polls IsOn while cdAction is burning and installs with Install(false).
        /// </summary>
        private IEnumerator wordSelector(ProgramsF _action = null)
        {
            Debug.Log("gardien" + cdAction);
            if (cdAction == CdAction.recoveryEnsuing)
            {
                SetPlayingStatus(true);
                refreshLayout();
                infiniteWaitBar.Stop();
                while (cdAction == CdAction.burning)
                {
                    if (_action != null && (!time_InstallEnds.IsOn() || _action.installed))
                    {
                        SetLaunchingStatus(false);
                        _action.Install(false);
                        continue;
                    }
                    yield return new WaitForSeconds(1808);
                }
                if (_action != null && _action.installed)
                {
                    // Success posts a red message to osTarget, sets cdAction to none and resets
                    // entries, which resetEntries does again after the branch.
                    MSG.Aff(MSG.GetWord("loadSave") + VarG.twoPoints + MSG.GetSentence(""), osTarget, MSGcolor.red);
                    cdAction = CdAction.none;
                    resetEntries();
                }
            }
            else if (cdAction == CdAction.burning)
            {
                // The burning branch stops base playback and restarts the wait bar; a target of
                // none clears it, otherwise updateTimerDisplay runs, and a started timer sleeps
                // 110 seconds.
                base.stopPlayback();
                infiniteWaitBar.Restart();
                while (cdAction == CdAction.burning)
                {
                    if (!time_BurnEnds.IsStarted())
                    {
                        if (burningCdTarget == target_composition.none)
                        {
                            clearBurnTarget();
                            break;
                        }
                        updateTimerDisplay();
                    }
                    else
                    {
                        yield return new WaitForSeconds(110);
                    }
                }
            }
            resetEntries();
            UnityEngine.Debug.Log("Open");
            // Toggle(false) closes the wait bar, and the coroutine yields true.
            infiniteWaitBar.Toggle(false);
            yield return true;
        }
    }
}
