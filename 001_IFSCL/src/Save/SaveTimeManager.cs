/*
 * Copies clock state into plain save objects. TimeManagerData turns the static TimeManager's
 * current and start abstract times into nested records through GenerateSave, and it stores the
 * total play seconds and the real-time countdown timestamp. MainTimerSubSaveData and
 * TimeUnitDateSubSaveData each capture one timer or one dated time unit.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;

namespace IFSCL.Save
{
    /// <summary>
    /// Contains TimeManager format and data of copied original TimeManager Data class that contain
    /// MainTimerSubSaveData | TimeUnitDateSubSaveData
    /// 
    /// No method except constructors there
    /// </summary>
    public class TimeManagerData
    {
        public TimeUnitDateSubSaveData abstractTime;
        public TimeUnitDateSubSaveData abstractTimeStart;
        public int totalGameTime;

        /// <summary>
        /// DateTime is a value type, so this holds the timestamp as it was when the constructor
        /// ran.
        /// </summary>
        public DateTime REALTIME_countdowns;

        public TimeManagerData()
        {
            abstractTime = TimeManager.ABSTRACT_TIME.GenerateSave();
            abstractTimeStart = TimeManager.ABSTRACT_TIME_START.GenerateSave();
            totalGameTime = TimeManager.GetGamingTime_TOTAL_seconds();
            REALTIME_countdowns = TimeManager.REALTIME_countdowns;
        }
    }

    public class MainTimerSubSaveData
    {
        public int state;
        public float tickCount;
        public float tickTime;

        public MainTimerSubSaveData(MainTimer t)
        {
            state = (int)t.state;
            tickCount = t.GetTickCount();
            tickTime = t.tickTime;
        }
    }

    public class TimeUnitDateSubSaveData
    {
        public DateTime dateTime;
        public int timeUnitDate;

        public TimeUnitDateSubSaveData(TimeUnitDate t)
        {
            // A null source still gives a record, with a default DateTime and unit 0.
            if (t == null)
            {
                dateTime = new DateTime();
                timeUnitDate = 0;
            }
            else
            {
                dateTime = t.dateTime;
                timeUnitDate = (int)t.GetCurrentUnit();
            }
        }
    }
}
