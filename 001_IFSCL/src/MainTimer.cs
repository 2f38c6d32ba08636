using IFSCL.Save;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// Main timer used for the delta time.
    /// 
    /// Use to pause, stop or start the delta time required to count up to a max value.
    /// </summary>
    public class MainTimer
    {
        public enum MainTimerState
        {
            Stopped    = 0,
            Paused     = 1,
            Running    = 2

        }
        public MainTimerState state;

        //time of the timer
        float tickCount; 

        [HideInInspector]
        public float tickTime;

        
        /// <summary>
        /// MainTimer Constructor
        /// </summary>
        /// <param name="TICKTIME">max time the timer counts up to</param>
        public MainTimer(float TICKTIME = 999f)
        {
            // Leaving the default of 999 makes the timer inert until SetTickingTime gives another
            // limit.
            tickTime = TICKTIME;
        }

        /// <summary>
        /// Named form, as Generic_PrgDataFlux and gaugeVirtualObject build their timers: the name only
        /// labels the timer; TICKTIME works as above.
        /// </summary>
        public MainTimer(string name, float TICKTIME) : this(TICKTIME)
        {
            timerName = name;
        }

        public string timerName;

        /// <summary>
        /// Returns true when incrementation to tickTime state it reached
        /// </summary>
        public bool IncrementReach()
        {
            // A tickTime of exactly 999 keeps the timer from counting or firing even while
            // running, so the default constructor gives a timer that never reports.
            if (IsRunning() && tickTime != 999)
            {
                // Counting happens only inside this call, so the timer advances only on frames
                // where the caller polls it.
                tickCount += Time.deltaTime;

                if (tickCount >= tickTime)
                {
                    // The count restarts at zero instead of carrying the overshoot, so with
                    // tickTime 1 a count of 1.02 becomes 0 and the extra 0.02 is dropped.
                    tickCount = 0;
                    return true;
                }

                else
                {
                    return false;
                }

            }
            else { return false; }
        }

        public bool IsPaused()
        {
            return state == MainTimer.MainTimerState.Paused;
        }

        public bool IsRunning()
        {
            return state == MainTimer.MainTimerState.Running;
        }

        /// <summary>
        /// Pause Main Timer
        /// </summary>
        public void Pause()
        {
            // Only a running timer can be paused, so pausing a stopped timer leaves it stopped.
            if (state == MainTimer.MainTimerState.Running)
            {
                state = MainTimer.MainTimerState.Paused;
            }
        }

        /// <summary>
        /// Stop Main Timer
        /// </summary>
        public void Stop()
        {
            state = MainTimer.MainTimerState.Stopped;
            tickCount = 0;
        }


        /// <summary>
        /// Save Game
        /// </summary>
        public IFSCL.Save.MainTimerSubSaveData GenerateSave()
        {
            return new IFSCL.Save.MainTimerSubSaveData(this);
        }



        /// <summary>
        /// Get the current Time (state incrementation)
        /// </summary>
        public float GetTickCount()
        {
            return tickCount;
        }

        /// <summary>
        /// Reset the timer
        /// </summary>
        public void Reset()
        {
            // Stop zeroes the count first, so the timer restarts from zero in the running state.
            Stop();
            Start();
        }

        /// <summary>
        /// Load Game
        /// </summary>
        /// <param name="subSave">saved timer data</param>
        public void LoadFrom_Savegame(IFSCL.Save.MainTimerSubSaveData subSave)
        {
            // A null save leaves the count, limit and state unchanged.
            if (subSave != null)
            {
                tickCount = subSave.tickCount;
                tickTime = subSave.tickTime;

                // The saved state is restored as saved: a paused timer loads paused, whatever state
                // this timer was in, so UnPause resumes it.
                switch ((MainTimer.MainTimerState)subSave.state)
                {
                    case MainTimer.MainTimerState.Paused:
                        state = MainTimer.MainTimerState.Paused;
                        break;

                    case MainTimer.MainTimerState.Stopped:
                        Stop();
                        break;

                    case MainTimer.MainTimerState.Running:
                        Start();
                        break;
                }
            }
        }

        /// <summary>
        /// Start the timer
        /// </summary>
        public void Start()
        {
            state = MainTimer.MainTimerState.Running;
        }


        /// <summary>
        /// Unpause the timer
        /// </summary>
        public void UnPause()
        {
            // Only a paused timer resumes, so this never starts a stopped timer.
            if (state == MainTimer.MainTimerState.Paused)
            {
                state = MainTimer.MainTimerState.Running;
            }
        }


        /// <summary>
        /// Set ticking time in specific case (max time)
        /// </summary>
        /// <param name="a">max time</param>
        public void SetTickingTime(float a)
        {
            tickTime = a;
        }
    }
}
