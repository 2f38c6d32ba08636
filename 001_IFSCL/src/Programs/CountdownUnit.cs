/*
 * Counts a time span down by hundredths of a second and pushes each change to the displays
 * registered on it. The remaining time sits in timer as hours (w), minutes (x), seconds (y) and
 * hundredths (z). SetTimer fills it and records the starting point, Launch starts the inner
 * MainTimer, and OnFastUpdate, called once per frame, turns elapsed frame time into
 * whole-hundredth ticks. Reaching zero calls Complete. Stop, Reset and Complete all zero the time
 * before running their callback, which is skipped during a restart or while quitting.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.Programs;

public class CountdownUnit
{
    public Vector4 timer = Vector4.zero;
    public Vector4 timerStartingPoint = Vector4.zero;

    /// <summary>
    /// Goes down by 3 on each UpdateZ and wraps to 99 below 3; it is only read for display.
    /// </summary>
    public float nanosecondes;
    /// <summary>
    /// Random value picked anew on each SetTimer and UpdateZ and read by displays.
    /// </summary>
    public int blueSec;

    private readonly MainTimer mainTimer;
    private readonly List<ICountdownDisplay> displayedCountdowns = new();
    public readonly string identifiant = "unknown";

    /// <summary>
    /// Carries the fraction of a hundredth left over between frames. A 0.016 s frame adds 1.6, so
    /// one tick runs and 0.6 waits for the next frame.
    /// </summary>
    private float accumulatedCentiSeconds;

    /// <summary>
    /// While true, the MainTimer keeps running but no hundredths are taken off, and displays keep
    /// their sound muted.
    /// </summary>
    public bool pauseStillRunning = false;

    private Action OnLaunch;
    private Action OnComplete;
    private Action OnReset;
    private Action OnStop;

    /// <summary>
    /// Adding a display twice keeps one entry. The display's unit is pointed here either way, so a
    /// display still listed on another unit keeps receiving that unit's calls.
    /// </summary>
    public void AddDynamicDisplay(ICountdownDisplay c)
    {
        if (!displayedCountdowns.Contains(c))
            displayedCountdowns.Add(c);
        c.unit = this;
    }

    /// <summary>
    /// Clears the display's unit even when it was not registered here.
    /// </summary>
    public void RemoveDynamicDisplay(ICountdownDisplay c)
    {
        if (displayedCountdowns.Contains(c))
            displayedCountdowns.Remove(c);
        c.unit = null;
    }

    public static CountdownUnit CreateNew(string _identifiant, Action _onComplete = null, Action _onStop = null, Action _onLaunch = null,
        Action _onReset = null)
    {
        var newUnit = new CountdownUnit(_identifiant, _onComplete, _onStop, _onLaunch, _onReset);
        CountdownsManager.AddCountdownUnit(newUnit);
        return newUnit;
    }


    /// <summary>
    /// A countdown shown on a display (a Countdown or any other ICountdownDisplay) from its
    /// creation; registered with CountdownsManager like the other form.
    /// </summary>
    public static CountdownUnit CreateNew(string _identifiant, ICountdownDisplay _display, Action _onComplete = null, Action _onStop = null,
        Action _onLaunch = null, Action _onReset = null)
    {
        var newUnit = new CountdownUnit(_identifiant, _onComplete, _onStop, _onLaunch, _onReset);
        if (_display != null)
            newUnit.AddDynamicDisplay(_display);
        CountdownsManager.AddCountdownUnit(newUnit);
        return newUnit;
    }

    public CountdownUnit(string _identifiant, Action _onComplete = null, Action _onStop = null, Action _onLaunch = null,
        Action _onReset = null)
    {
        identifiant = _identifiant;
        mainTimer = new MainTimer(0);
        OnComplete = _onComplete;
        OnStop = _onStop;
        OnLaunch = _onLaunch;
        OnReset = _onReset;
    }

    public void Launch()
    {
        // Displays start their run animations even during a restart; only the callback is skipped.
        mainTimer.Start();
        foreach (var c in displayedCountdowns)
            c?.StartTimerAnm();

        if (RAZ.restarting || VarG.isQuittingApplication)
            return;
        OnLaunch?.Invoke();
    }

    public void Reset()
    {
        mainTimer.Stop();
        // EndAll with forceTo0 calls SetTimer(0), which also resets the starting point to zero.
        EndAll(false, true);

        if (RAZ.restarting || VarG.isQuittingApplication)
            return;
        OnReset?.Invoke();
    }

    public void Stop()
    {
        mainTimer.Stop();
        EndAll(false, true);

        if (RAZ.restarting || VarG.isQuittingApplication)
            return;
        OnStop?.Invoke();
    }

    public void Complete()
    {
        mainTimer.Stop();
        EndAll(true, true);

        if (RAZ.restarting || VarG.isQuittingApplication)
            return;
        OnComplete?.Invoke();
    }


    public float GetSpanTimeSinceStartupPoint()
    {
        // Ratio of remaining to starting time; it divides by zero when the starting point was
        // zero.
        return GetTotalSeconds_CurrentPoint() / GetTotalSeconds_StartingPoint();
    }

    public float GetSpanTimeSinceStartupPoint_ms()
    {
        return GetTotalMiliSeconds_CurrentPoint() / GetTotalMiliSeconds_StartingPoint();
    }


    public void OnFastUpdate()
    {
        if (!mainTimer.IsRunning() || pauseStillRunning)
            return;

        accumulatedCentiSeconds += Time.deltaTime * 100;

        // IsRunning is checked again because a tick that reaches zero calls Complete, which stops
        // the timer. Without this check, leftover accumulated time would keep ticking after the
        // end.
        while (accumulatedCentiSeconds >= 1 && mainTimer.IsRunning())
        {
            accumulatedCentiSeconds -= 1;
            DecrementOneCentieme();
        }
    }

    public void EndAll(bool isEND = false, bool forceTo0 = true)
    {
        if (forceTo0)
            SetTimer(0, isEND);
        foreach (var c in displayedCountdowns)
            c?.OnEndAll();
    }

    public void SetTimer(float totalSec, bool isEND = false, bool setAsStartingPoint = true)
    {
        nanosecondes = 0;
        // Example: 3725 s gives w = 1, x = floor(125 / 60) = 2, y = 5 and z = 0; any fraction of a
        // second is dropped.
        timer.w = Mathf.FloorToInt(totalSec / 3600f);
        timer.x = Mathf.FloorToInt((totalSec % 3600) / 60f);
        timer.y = Mathf.FloorToInt(totalSec % 60f);
        timer.z = 0;
        if (setAsStartingPoint)
            timerStartingPoint = timer;
        
        // Random.Range with ints excludes the upper bound, so the value runs from 100000 to
        // 400000.
        blueSec = UnityEngine.Random.Range(100000, 400001);
        foreach (var c in displayedCountdowns)
            c?.OnTimerSet(totalSec, isEND);
    }

    public void PauseButStillRunning()
    {
        pauseStillRunning = true;
    }
    
    public void UnPauseButStillRunning()
    {
        pauseStillRunning = false;
    }

    /// <summary>
    /// One tick driven by the owner's own timer (Skidbladnir's finalization countdown): a hundredth
    /// less, unless paused.
    /// </summary>
    public void Decrement()
    {
        if (pauseStillRunning) return;
        DecrementOneCentieme();
    }

    private void DecrementOneCentieme()
    {
        // Borrows like a clock. At 0:01:00.00, the hundredths wrap to 99; seconds are 0, so a
        // minute is taken and seconds are set to 59, giving 0:00:59.99.
        if (timer.z > 0)
            timer.z--;

        else
        {
            timer.z = 99;

            if (timer.y > 0)
                timer.y--;

            else if (timer.x > 0)
            {
                timer.x--;
                timer.y = 59;
            }
            else if (timer.w > 0)
            {
                timer.w--;
                timer.x = 59;
                timer.y = 59;
            }
            else
            {
                //END REACHED
                Complete();
                // Returns before the display update because Complete's EndAll has already zeroed
                // the time and redrawn the displays.
                return;
            }
        }

        foreach (var c in displayedCountdowns)
            c?.UpdateText();
    }

    public void UpdateZ()
    {
        // Takes this frame's time off the hundredths only, clamped to 0–99, without borrowing from
        // the seconds.
        timer.z -= Time.deltaTime * 100;
        timer.z = Mathf.Clamp(timer.z, 0, 99);

        if (nanosecondes >= 3)
            nanosecondes -= 3;
        else
            nanosecondes = 99;

        blueSec = UnityEngine.Random.Range(100000, 400001);

        foreach (var c in displayedCountdowns)
            c?.OnUpdateZ();
    }

    public void AfterManualDecrement(int totalSec)
    {
        // Rebuilds hours, minutes and seconds from an outside total, clamped to 999, 59 and 59;
        // the starting point is left as it was. Hundredths at 0 restart at 99; otherwise this
        // frame's time is taken off them.
        timer.w = Mathf.Clamp(Mathf.FloorToInt(totalSec / 3600f), 0, 999);
        timer.x = Mathf.Clamp(Mathf.FloorToInt((totalSec % 3600) / 60f), 0, 59);
        timer.y = Mathf.Clamp(Mathf.FloorToInt(totalSec % 60f), 0, 59);
        if (timer.z <= 0)
            timer.z = 99;
        else
            UpdateZ();

        foreach (var c in displayedCountdowns)
            c?.UpdateText();
    }




    public float GetTotalSeconds_StartingPoint()
    {
        return Mathf.CeilToInt(timerStartingPoint.w * 3600 + timerStartingPoint.x * 60 + timerStartingPoint.y);
    }

    public float GetTotalMiliSeconds_StartingPoint()
    {
        // Counts 99 hundredths per second and leaves hours out, so the ms ratio ignores the hours
        // field; a starting point of one minute gives 5940.
        return Mathf.CeilToInt(timerStartingPoint.x * 60 * 99 + timerStartingPoint.y * 99 + timerStartingPoint.z);
    }

    public float GetTotalMiliSeconds_CurrentPoint()
    {
        return Mathf.CeilToInt(timer.x * 60 * 99 + timer.y * 99 + timer.z);
    }

    public float GetTotalSeconds_CurrentPoint()
    {
        // Hundredths are not included, so 0:00:00.50 gives 0.
        return Mathf.CeilToInt(timer.w * 3600 + timer.x * 60 + timer.y);
    }

    public float GetTotalMiliSecondsLeft()
    {
        return GetTotalMiliSeconds_CurrentPoint();
    }
    
    public float GetTotalSecondsLeft()
    {
        return GetTotalSeconds_CurrentPoint();
    }

    public float GetCurrentSecondsLeft()
    {
        return timer.y;
    }

    public float GetCurrentMSecondsLeft()
    {
        return timer.z;
    }

    public float GetCurrentMinutesLeft()
    {
        return timer.x;
    }

    public string GetTimerString()
    {
        // Float fields formatted with 00 are rounded, not floored as on the display, so a
        // hundredths value of 49.6 prints as 50.
        return $"{timer.w:00}:{timer.x:00}:{timer.y:00}:{timer.z:00}";
    }


    public bool IsRunning()
    {
        return mainTimer.IsRunning();
    }
}
