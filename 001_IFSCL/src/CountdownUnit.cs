/*
 * Runs a countdown stored in a Vector4 (hours, minutes, seconds, hundredths) and pushes each
 * change to the Countdown displays registered with it. OnUpdate is the per-frame entry: it lets
 * Decrement run only when MainTimer.IncrementReach() reports true. Decrement either borrows from a
 * higher field or drains hundredths through UpdateZ, which scales by Time.deltaTime. SetTimer
 * loads a time and can record it as the starting point for the ratio getters. Launch, Complete,
 * Stop and Reset start or stop the MainTimer, end the countdown through EndAll and invoke the
 * optional callbacks; CreateNew also registers the unit with CountdownsManager.
 */
using System;
using System.Collections.Generic;
using IFSCL.Programs;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL
{
    [Serializable]
    public class CountdownUnit
    {
        /// <summary>
        /// Field order is w = hours, x = minutes, y = seconds, z = hundredths (0 to 99);
        /// GetTimerString prints them in that order.
        /// </summary>
        public Vector4 timer = Vector4.zero;

        /// <summary>
        /// Copied from timer by SetTimer when setAsStartingPoint is true, and used as the
        /// denominator of the span ratios.
        /// </summary>
        public Vector4 timerStartingPoint = Vector4.zero;

        /// <summary>
        /// Stepped by UpdateZ as 99, 96, …, 3, 0 and then back to 99; SetTimer resets it to 0, so
        /// the first UpdateZ sets it to 99.
        /// </summary>
        public float nanosecondes = 0;
        /// <summary>
        /// Re-rolled in SetTimer and UpdateZ; Random.Range with int bounds excludes the maximum, so
        /// values run from 100000 to 400000 inclusive.
        /// </summary>
        public int blueSec;
        private readonly List<Countdown> displayedCountdowns = new List<Countdown>();

        private MainTimer mainTimer;
        public string identifiant = "unknown";

        /// <summary>
        /// While true, both OnUpdate and Decrement return at once, but the MainTimer keeps its
        /// running state.
        /// </summary>
        public bool pauseStillRunning;
        private Action OnLaunch;
        private Action OnComplete;
        private Action OnReset;
        private Action OnStop;

        public float GetCurrentMSecondsLeft()
        {
            return timer.z;
        }

        public float GetCurrentSecondsLeft()
        {
            return timer.y;
        }

        public float GetCurrentMinutesLeft()
        {
            return timer.x;
        }

        /// <summary>
        /// Both totals leave out the hundredths field z and are rounded up to whole numbers.
        /// </summary>
        public float GetTotalSecondsLeft()
        {
            return GetTotalSeconds_CurrentPoint();
        }

        public float GetTotalMiliSecondsLeft()
        {
            return GetTotalMiliSeconds_CurrentPoint();
        }

        #region Time

        #region OnUpdate

        /// <summary>
        /// Performs at most one borrow or one hundredths drain per call. Example: (0,1,0,0) has no
        /// hundredths or seconds, so a minute is borrowed and the result is (0,0,59,99).
        /// </summary>
        public void Decrement()
        {
            if (pauseStillRunning) return;


            if (timer.z <= 0)
            {
                if (timer.y <= 0)
                {
                    if (timer.x <= 0)
                    {
                        // All four fields are at or below zero, so the countdown ends with isEND
                        // true, which also zeroes the starting point.
                        if (timer.w <= 0) EndAll(true);
                        else
                        {
                            timer.w--;
                            timer.x = 59;
                            timer.y = 59;
                            timer.z = 99;
                        }
                    }
                    else
                    {
                        timer.x--;
                        timer.y = 59;
                        timer.z = 99;
                    }
                }
                else
                {
                    timer.y--;
                    timer.z = 99;
                }
            }
            else
            {
                // Hundredths drain only while z is above zero; the borrow branches run on the call
                // after z reaches 0.
                UpdateZ();
            }

            foreach (var countdown in displayedCountdowns) countdown.UpdateText();
        }

        /// <summary>
        /// Rebuilds hours, minutes and seconds from a total. Example: 3725 gives w = 1, x = 125 /
        /// 60 → 2, y = 5.
        /// </summary>
        public void AfterManualDecrement(int totalSec)
        {
            // Hours are capped at 999; a negative total leaves every field at 0 because of the
            // clamps.
            timer.w = Mathf.Clamp(Mathf.FloorToInt(totalSec / 3600f), 0, 999);
            timer.x = Mathf.Clamp(Mathf.FloorToInt(totalSec % 3600 / 60f), 0, 59);
            timer.y = Mathf.Clamp(Mathf.FloorToInt(totalSec % 60f), 0, 59);
            // A drained z is refilled to 99; otherwise the hundredths keep draining as usual.
            if (timer.z <= 0)
                timer.z = 99;
            else
                UpdateZ();

            foreach (var displayFX in displayedCountdowns) displayFX.UpdateText();
        }

        #endregion

        #region SetTimer

        /// <summary>
        /// Example: 90.5 gives w = 0, x = 1 and y = floor(30.5) = 30; hundredths always start at 0.
        /// </summary>
        public void SetTimer(float totalSec, bool isEND = false, bool setAsStartingPoint = true)
        {
            nanosecondes = 0;

            timer.w = Mathf.FloorToInt(totalSec / 3600f);
            timer.x = Mathf.FloorToInt((totalSec % 3600) / 60);
            timer.y = Mathf.FloorToInt(totalSec % 60);
            timer.z = 0;
            if (setAsStartingPoint)
                timerStartingPoint = timer;
            blueSec = Random.Range(100_000, 400_001);

            foreach (var displayFX in displayedCountdowns) displayFX.OnTimerSet(totalSec, isEND);
        }

        #endregion

        #endregion

        #region Time Getters

        /// <summary>
        /// Hours, minutes and seconds are summed; the hundredths field z is not included.
        /// </summary>
        public float GetTotalSeconds_StartingPoint()
        {
            return Mathf.CeilToInt(timerStartingPoint.w * 3600 + timerStartingPoint.x * 60 + timerStartingPoint.y);
        }

        public float GetTotalSeconds_CurrentPoint()
        {
            return Mathf.CeilToInt(timer.w * 3600 + timer.x * 60 + timer.y);
        }

        /// <summary>
        /// Counts a second as 99 units and a minute as 60 × 99; the hour field w is not part of
        /// this sum. Example: x = 1, y = 2, z = 50 gives 5940 + 198 + 50 = 6188.
        /// </summary>
        public float GetTotalMiliSeconds_StartingPoint()
        {
            return Mathf.CeilToInt(
                timerStartingPoint.x * 60 * 99 +
                timerStartingPoint.y * 99 +
                timerStartingPoint.z);
        }

        public float GetTotalMiliSeconds_CurrentPoint()
        {
            return Mathf.CeilToInt(
                timer.x * 60 * 99 +
                timer.y * 99 +
                timer.z);
        }

        /// <summary>
        /// Float division: current over starting, so it is 1 at the start and approaches 0. A
        /// starting total of 0 gives NaN or infinity.
        /// </summary>
        public float GetSpanTimeSinceStartupPoint()
        {
            return GetTotalSeconds_CurrentPoint() / GetTotalSeconds_StartingPoint();
        }

        public float GetSpanTimeSinceStartupPoint_ms()
        {
            return GetTotalMiliSeconds_CurrentPoint() / GetTotalMiliSeconds_StartingPoint();
        }

        public string GetTimerString()
        {
            return string.Format("{0:00}:{1:00}:{2:00}:{3:00}", timer.w, timer.x, timer.y, timer.z);
        }

        #endregion

        /// <summary>
        /// Subtracts elapsed frame time in hundredths; for example, a 0.02 s frame removes 2, and
        /// the clamp keeps z at or above 0.
        /// </summary>
        public void UpdateZ()
        {
            timer.z -= Time.deltaTime * 100;
            timer.z = Mathf.Clamp(timer.z, 0, 99);
            if (nanosecondes >= 3f)
                nanosecondes -= 3f;
            else
                nanosecondes = 99f;
            blueSec = Random.Range(100_000, 400_001);
            foreach (var displayFX in displayedCountdowns) displayFX.OnUpdateZ();
        }

        #region DisplayFXs Managing

        /// <summary>
        /// Adding the same display twice does not duplicate it, but the display's unit is set to
        /// this unit either way.
        /// </summary>
        public void AddDynamicDisplay(Countdown c)
        {
            if (!displayedCountdowns.Contains(c))
                displayedCountdowns.Add(c);
            c.unit = this;
        }

        /// <summary>
        /// The display's unit is cleared even if it was not in the list.
        /// </summary>
        public void RemoveDynamicDisplay(Countdown c)
        {
            if (displayedCountdowns.Contains(c))
                displayedCountdowns.Remove(c);
            c.unit = null;
        }

        #endregion

        #region Easing

        /// <summary>
        /// Ends the timer and notifies every display
        /// </summary>
        /// <param name="isEND">
        /// Optional. This parameter is a hint for updating displays.
        /// It can says it's the end of timer
        /// </param>
        /// <param name="forceTo0">Optional. force 0</param>
        public void EndAll(bool isEND = false, bool forceTo0 = true)
        {
            // SetTimer(0) with its default also sets the starting point to zero, so the span
            // ratios divide by zero afterwards.
            if (forceTo0)
                SetTimer(0, isEND);

            foreach (var displayInformation in displayedCountdowns) displayInformation.OnEndAll();
        }

        #endregion

        #region Instanciators

        /// <summary>
        /// Builds the unit exactly as the constructor does and then registers it with
        /// CountdownsManager before returning it.
        /// </summary>
        public static CountdownUnit CreateNew(string _identifiant, Countdown _display, Action _onComplete = null, Action _onStop = null, Action _onLaunch = null, Action _onReset = null)
        {
            CountdownUnit newUnit = new CountdownUnit(_identifiant, _display, _onComplete, _onStop, _onLaunch, _onReset);
            CountdownsManager.AddCountdownUnit(newUnit);

            return newUnit;
        }

        #endregion

        #region CountdownUnit class

        public CountdownUnit(string _identifiant, Countdown _display, Action _onComplete = null, Action _onStop = null, Action _onLaunch = null, Action _onReset = null)
        {
            identifiant = _identifiant;

            if (_display != null)
                AddDynamicDisplay(_display);

            mainTimer = new MainTimer(0);

            OnComplete = _onComplete;
            OnStop = _onStop;
            OnLaunch = _onLaunch;
            OnReset = _onReset;
        }

        #region Timer

        /// <summary>
        /// Displays get StartTimerAnm before OnLaunch runs.
        /// </summary>
        public void Launch()
        {
            mainTimer.Start();
            foreach (var countdown in displayedCountdowns)
            {
                countdown.StartTimerAnm();
            }
            OnLaunch?.Invoke();
        }

        public void Complete()
        {
            // Stopping the MainTimer first keeps OnUpdate from decrementing again, and
            // EndAll(true) then tells the displays that the countdown reached its end.
            mainTimer.Stop();
            EndAll(true);
            OnComplete?.Invoke();
        }

        /// <summary>
        /// Identical to Reset except for which callback is invoked.
        /// </summary>
        public void Stop()
        {
            mainTimer.Stop();
            EndAll(false);
            OnStop?.Invoke();
        }

        public void Reset()
        {
            mainTimer.Stop();
            EndAll(false);
            OnReset?.Invoke();
        }

        public bool IsRunning()
        {
            return mainTimer.IsRunning();
        }

        /// <summary>
        /// To use when object is disabled but countdown still needed for communicating to other objects
        /// </summary>
        public void PauseButStillRunning()
        {
            pauseStillRunning = true;
        }

        /// <summary>
        /// To use when object is disabled but countdown still needed for communicating to other objects
        /// </summary>
        public void UnPauseButStillRunning()
        {
            pauseStillRunning = false;
        }

        #endregion

        #region OnUpdate

        /// <summary>
        /// Decrement may clamp the last hundredths to 0 on this call; the zero check then runs
        /// Complete within the same OnUpdate.
        /// </summary>
        public void OnUpdate()
        {
            if (pauseStillRunning) return;


            if (mainTimer.IncrementReach())
            {
                Decrement();
                if (timer == Vector4.zero)
                    Complete();
            }
        }

        #endregion

        #endregion
    }
}
