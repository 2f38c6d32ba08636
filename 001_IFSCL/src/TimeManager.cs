/*
 * Tracks two clocks: a fictional in-game date held in ABSTRACT_TIME, set by day plus a time unit,
 * and real play time measured from gamingTime plus seconds carried over from a save. Every Set
 * overload goes through SetCurrentDateTime and then passes the unit to ABSTRACT_TIME. A change of
 * year or month also resets the TimeUnitDate managers. Initialiser seeds the date from the system
 * clock, and LoadFromSavegame later overwrites it.
 */
using IFSCL.RealWorld;
using IFSCL.Save;
using System;
using UnityEngine;

namespace IFSCL
{
    public static class TimeManager //time within the game (day, month, year)
    {
        public static int additionalSeconds_fromLoadedGame;
        public static TimeUnitDate ABSTRACT_TIME = new TimeUnitDate();
        public static TimeUnitDate ABSTRACT_TIME_START = new TimeUnitDate();
        public static DateTime gamingTime;
        public static DateTime REALTIME_countdowns;


        public static float GetCurrentTime()
        {
            return Time.time;
        }

        public static void SetGamingTime_NOW()
        {
            gamingTime = DateTime.Now;
        }
        public static void Initialiser()
        {
            // Countdown reference is midnight on 1 January of the current real year.
            REALTIME_countdowns = new DateTime(DateTime.Now.Year, 1, 1);
            additionalSeconds_fromLoadedGame = 0;

           

            TimeUnitType _timeUnit = TimeManagerUtilities.HourToUnit(DateTime.Now.Hour);
            TimeManager.Set(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, _timeUnit);
            // Runs after Set so the recorded start matches the date just set;
            // GetFictionalTime_TOTAL counts days from it.
            TimeManager.ABSTRACT_TIME_START = ABSTRACT_TIME;
        }

        public static void Set(StoryDateREF storyDateRef, TimeUnitType _timeUnit)
        {
            Set(storyDateRef.GetYear(), storyDateRef.GetMonth(), storyDateRef.GetDay(), _timeUnit);
        }
        /// <summary>
        /// Keeps the current year, month and day and changes only the time unit, which sets the
        /// hour.
        /// </summary>
        public static void Set(TimeUnitType _timeUnit)
        {
            SetCurrentDateTime(ABSTRACT_TIME.dateTime.Year, ABSTRACT_TIME.dateTime.Month, ABSTRACT_TIME.dateTime.Day, _timeUnit);
            ABSTRACT_TIME.SetCurrentUnit(_timeUnit, true);
        }
        public static void Set(int year, int month, int day, TimeUnitType _timeUnit)
        {
            DebugLogList.LogTime("set year = " + year + " | month = " + month + " | day = " + day + " | _timeUnit = " + _timeUnit);

            SetCurrentDateTime(year, month, day, _timeUnit);
            ABSTRACT_TIME.SetCurrentUnit(_timeUnit, true);
        }
        public static void SetNotYear(int month, int day, TimeUnitType _timeUnit)
        {
            DebugLogList.LogTime("set month = " + month + " | day = " + day + " | _timeUnit = " + _timeUnit);

            SetCurrentDateTime(ABSTRACT_TIME.dateTime.Year, month, day, _timeUnit);
            ABSTRACT_TIME.SetCurrentUnit(_timeUnit, true);
        }
        static void SetCurrentDateTime(int year, int month, int day, TimeUnitType _timeUnit)
        {
            // Captured before the overwrite so the comparison below sees the old date; 3 to 4
            // January causes no reset, while 31 January to 1 February does.
            int yearBEFORE = ABSTRACT_TIME.dateTime.Year;
            int monthBEFORE = ABSTRACT_TIME.dateTime.Month;

            // Minutes and seconds are always zero. DateTime throws on an impossible date such as
            // 30 February.
            ABSTRACT_TIME.dateTime = new DateTime(year, month, day, TimeManagerUtilities.UnitToHour(_timeUnit), 0, 0);

            //large change
            if (year != yearBEFORE || month != monthBEFORE)
            {
                TimeUnitDateManager.ResetAll_OnLargeAbstractTimeChange();
            }
        }


        public static void InitAmbiance()
        {
            AmbianceManager.OnTimeUnitChange_UpdateAmbiance(ABSTRACT_TIME.GetCurrentUnit(), true);
        }

        public static string GetGamingTime_TOTAL()
        {
            TimeSpan time = DateTime.Now.Subtract(gamingTime);
            // Uses the Hours component, so whole days are dropped: 25h 3m 4s shows as 01:03:04.
            // Saved seconds are not added here.
            return String.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
        }
        public static int GetGamingTime_TOTAL_seconds()
        {
            TimeSpan time = DateTime.Now.Subtract(gamingTime);
            // Adds seconds from the loaded save to this session's elapsed time.
            return ((int)time.TotalSeconds) + additionalSeconds_fromLoadedGame;
        }
        public static string GetFictionalTime_TOTAL()
        {
            // Compares dates only, so 23:00 on 10 March to 01:00 on 11 March counts as one day.
            // Zero or negative falls through to the "less than one day" text.
            int day = (int)(ABSTRACT_TIME.dateTime.Date - ABSTRACT_TIME_START.dateTime.Date).TotalDays;
            if (day > 0)
            {
                return day + " " + MSG.GetWord("day");
            }
            return MSG.GetSentence("lessThanOneDay");
        }


        public static void LoadFromSavegame(TimeManagerData data)
        {
            // With no save data, the current times stay as they are.
            if (data == null) { return; }

            ABSTRACT_TIME.LoadFrom_Savegame(data.abstractTime);
            ABSTRACT_TIME_START.LoadFrom_Savegame(data.abstractTimeStart);

            additionalSeconds_fromLoadedGame = data.totalGameTime;
            REALTIME_countdowns = data.REALTIME_countdowns;
        }

  
    }
}
