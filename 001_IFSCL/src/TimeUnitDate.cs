/*
 * Stores an in-game date as a DateTime plus a time unit of two hours, twelve to a day, for saving
 * and for timing. One shared instance, TimeManager.ABSTRACT_TIME, is the game clock. Other
 * instances are timers measured against it: copied from it with an offset by CreateFromABSTRACT,
 * reset to it by DESACTIVER, and tested by IsRUNNING. Moving ABSTRACT_TIME shifts
 * REALTIME_countdowns too. Moving it back also shifts sector, warrior, program, vehicle and
 * creature timers. Changes to ABSTRACT_TIME refresh the ambiance and the clock programs through
 * OnAbstractChange.
 */
using System.Linq;
using UnityEngine;
using System;
using IFSCL.Save;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    // handful class that serves only saving date based on TimeManager time unit type
    public class TimeUnitDate
    {
        #region time date properties
        /// <summary>
        /// Holds the time of day to the second; the time unit below is stored on its own and is
        /// re-derived from this hour whenever units are added or removed.
        /// </summary>
        public DateTime dateTime; // current day-level date

        /// <summary>
        /// Starts at morning until a setter or a save load replaces it.
        /// </summary>
        TimeUnitType unit = TimeUnitType.morning; // current time-unit-level date
        #endregion


        #region time date setters
        /// <summary>
        /// The change event fires only on the shared clock and only when updateIfAbstract is true;
        /// other instances just store the unit.
        /// </summary>
        public void SetCurrentUnit(TimeUnitType _newUnit, bool updateIfAbstract = true)
        {
            unit = _newUnit;

            if (this == TimeManager.ABSTRACT_TIME && updateIfAbstract)
                OnAbstractChange();
        }
        public TimeUnitType GetCurrentUnit()
        {
            return unit;
        }
        #endregion

        #region time date methods
        /// <summary>
        /// Builds a timer from the clock rebuilt field by field, which drops any sub-second ticks.
        /// A negative offset is passed to RemoveTimeUnits as a positive count. An offset of zero
        /// still runs AddTimeUnits, which re-derives the unit from the copied hour.
        /// </summary>
        public static TimeUnitDate CreateFromABSTRACT(int offsetTimeUnits,
            AgendaTimeMarkerType pushNotifType = AgendaTimeMarkerType.none, string additionalParam = "")
        {
            TimeUnitDate copy = new TimeUnitDate();
            copy.dateTime = new DateTime(TimeManager.ABSTRACT_TIME.dateTime.Year, TimeManager.ABSTRACT_TIME.dateTime.Month, TimeManager.ABSTRACT_TIME.dateTime.Day,
                TimeManager.ABSTRACT_TIME.dateTime.Hour, TimeManager.ABSTRACT_TIME.dateTime.Minute, TimeManager.ABSTRACT_TIME.dateTime.Second);

            copy.SetCurrentUnit(TimeManager.ABSTRACT_TIME.unit);
            if (offsetTimeUnits < 0)
                copy.RemoveTimeUnits(-offsetTimeUnits);
            else
                copy.AddTimeUnits(offsetTimeUnits);

            // The agenda notifier is shown only when a marker type is given; the copy is returned
            // either way.
            if (pushNotifType != AgendaTimeMarkerType.none)
                RealWorldCanvas.instance.DisplayTimeMarkerNotifier((UI.AgendaTimeMarkerType)pushNotifType, additionalParam);

            return copy;
        }

        /// <summary>
        /// Copies the clock into this timer without firing any event, so IsRUNNING then returns
        /// false: same day, same hour.
        /// </summary>
        public void DESACTIVER()
        {
            dateTime = new DateTime(TimeManager.ABSTRACT_TIME.dateTime.Year, TimeManager.ABSTRACT_TIME.dateTime.Month, TimeManager.ABSTRACT_TIME.dateTime.Day,
                TimeManager.ABSTRACT_TIME.dateTime.Hour, TimeManager.ABSTRACT_TIME.dateTime.Minute, TimeManager.ABSTRACT_TIME.dateTime.Second);
            unit = TimeManager.ABSTRACT_TIME.GetCurrentUnit();
        }

        /// <summary>
        /// Each unit is two hours, so _num 3 moves the date back 6 hours, for example 14:00 to
        /// 08:00.
        /// </summary>
        public void RemoveTimeUnits(int _num)
        {
            // dateTime not set yet: nothing to remove
            if (dateTime == default(DateTime))
            {
                return;
            }

            // A count of zero or less is logged as critical but processing continues; zero leaves
            // every date unchanged.
            if (_num <= 0)
                MSG.AffCriticalInfo("Remove timeUnits value is inferior to 0 and shouldn't");
            else
                DebugLogList.LogTime("RemoveTimeUnits " + _num.ToString());
            // a TimeUnit is basically 2 hours (12 timeUnits in one day)
            try
            {
                // If the result falls below DateTime.MinValue, the exception is caught and
                // dateTime keeps its old value.
                dateTime = dateTime.AddHours((-_num) * 2);
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("Issue addingHours (" + (-_num * 2).ToString() + ") to dateTime: " + e);
            }

            try
            {
                DebugLogList.LogTime("Remove_Continue_TimeUnits " + _num.ToString());
                // Uses the default updateIfAbstract, so on the shared clock OnAbstractChange fires
                // here, before the dependent timers below have moved.
                SetCurrentUnit(TimeManagerUtilities.HourToUnit(dateTime.Hour));
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("Issue SetCurrentUnit to dateTime Hour: " + dateTime.Hour.ToString() + " " + e);
            }
            // Only the shared clock drags the dependent timers back with it; their own calls to
            // RemoveTimeUnits are on other instances and do not come back here.
            if (this == TimeManager.ABSTRACT_TIME)
            {
                DebugLogList.LogTime("Remove ABSTRACT_TIME " + _num.ToString() + " TimeUnits");
                TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddHours((-_num) * 2);

                // tower
                DebugLogList.LogTime("Remove Time to sectors");
                // Network-type territories are skipped; each other sector has its next-status
                // window moved back.
                foreach (Territoire t in Territoire.listeAllTerritoires.Where(t => t.tType != TerritoireType.reseau))
                {
                    DebugLogList.LogTime("t : " + t.tType.ToString());
                    // A sector with no dates set gets both set to the clock, which has already
                    // been moved back, and then shifted back again by the loop body.
                    if (t.dateTime_StartNextStatus == null || t.dateTime_StartNextStatus.Equals(DateTime.MinValue) ||
                        t.dateTime_ReachNextStatus == null || t.dateTime_ReachNextStatus.Equals(DateTime.MinValue))
                    {
                        MSG.AffDebugInfo("dateTimes doesn't exists for sector (game was started without them in the first place?) " + t.nom + " we create those dates now");

                        t.dateTime_StartNextStatus = TimeManager.ABSTRACT_TIME.dateTime;
                        t.dateTime_ReachNextStatus = TimeManager.ABSTRACT_TIME.dateTime;
                    }

                    t.dateTime_ReachNextStatus = t.dateTime_ReachNextStatus.Subtract(new TimeSpan(_num * 2, 0, 0));
                    t.dateTime_StartNextStatus = t.dateTime_StartNextStatus.Subtract(new TimeSpan(_num * 2, 0, 0));
                }

                // A single try covers every timer below, so an exception stops the shift for all
                // timers after the one that failed. Timers whose date was never set return early
                // and stay unset.
                try
                {
                    // lg
                    DebugLogList.LogTime("Remove lg TimeUnits");
                    foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                        lg.time_tillRevirt.RemoveTimeUnits(_num);

                    // all prg
                    DebugLogList.LogTime("Remove programs TimeUnits");
                    ProgramsF.GetA_SC<PrgHyperscan>().time_ResearchEnds.RemoveTimeUnits(_num);

                    ProgramsF.GetA_SC<PrgMegascan>().time_TillReuse.RemoveTimeUnits(_num);
                    ProgramsF.GetA_SC<PrgReboot>().time_TillReuse.RemoveTimeUnits(_num);
                    ProgramsF.GetA_SC<PrgNetControl>().time_TillReuse.RemoveTimeUnits(_num);

                    DebugLogList.LogTime("Remove lecteur TimeUnits");
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.time_InstallEnds.RemoveTimeUnits(_num);
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC_J).graph.time_InstallEnds.RemoveTimeUnits(_num);
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LP).graph.time_InstallEnds.RemoveTimeUnits(_num);

                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.time_BurnEnds.RemoveTimeUnits(_num);
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC_J).graph.time_BurnEnds.RemoveTimeUnits(_num);
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LP).graph.time_BurnEnds.RemoveTimeUnits(_num);

                    DebugLogList.LogTime("Remove overv TimeUnits");
                    VarG.overbike.time_TillReuse.RemoveTimeUnits(_num);
                    VarG.overboard.time_TillReuse.RemoveTimeUnits(_num);
                    VarG.overwing.time_TillReuse.RemoveTimeUnits(_num);

                    DebugLogList.LogTime("Remove overv CreatureUnique");
                    foreach (CreatureUnique s in CreatureUnique.liste)
                        s.time_TillReuse.RemoveTimeUnits(_num);
                }
                catch (Exception e)
                {
                    MSG.AffCriticalInfo("Issue RemoveTimeUnits " + e);
                }
            }
        }

        /// <summary>
        /// Moves the date forward by two hours per unit and re-derives the unit with the event held
        /// back. Unlike RemoveTimeUnits, it has no unset-date guard and shifts only
        /// REALTIME_countdowns along with the clock.
        /// </summary>
        public void AddTimeUnits(int _num, bool updateIfAbstract = true)
        {
            Debug.Log("before timeUnit added : day = " + dateTime.Day.ToString() + " | hour = " + dateTime.Hour.ToString());

            dateTime = dateTime.AddHours((_num) * 2);
            SetCurrentUnit(TimeManagerUtilities.HourToUnit(dateTime.Hour), false);

            Debug.Log("after timeUnit added : day = " + dateTime.Day.ToString() + " | hour = " + dateTime.Hour.ToString());

            if (this == TimeManager.ABSTRACT_TIME)
            {
                TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddHours((_num) * 2);

                // Firing after the countdown shift lets listeners see both values already updated.
                if (updateIfAbstract)
                    OnAbstractChange();
            }
        }

        /// <summary>
        /// True for the three evening units only.
        /// </summary>
        public bool IsCurrentTimeForKadicSneaking()
        {
            TimeUnitType t = GetCurrentUnit();
            return t == TimeUnitType.evening || t == TimeUnitType.lateEvening || t == TimeUnitType.earlyEvening;
        }

        /// <summary>
        /// Walks the twelve units backward in a cycle, so dawn steps back to lateEvening. Any other
        /// value logs an error and falls back to earlyEvening.
        /// </summary>
        public TimeUnitType GetPrevUnit()
        {
            switch (GetCurrentUnit())
            {
                case TimeUnitType.evening:
                    return TimeUnitType.earlyEvening;
                case TimeUnitType.lateEvening:
                    return TimeUnitType.evening;
                case TimeUnitType.dawn:
                    return TimeUnitType.lateEvening;
                case TimeUnitType.earlyMorning:
                    return TimeUnitType.dawn;
                case TimeUnitType.morning:
                    return TimeUnitType.earlyMorning;
                case TimeUnitType.lateMorning:
                    return TimeUnitType.morning;
                case TimeUnitType.midday:
                    return TimeUnitType.lateMorning;
                case TimeUnitType.earlyAfternoon:
                    return TimeUnitType.midday;
                case TimeUnitType.afternoon:
                    return TimeUnitType.earlyAfternoon;
                case TimeUnitType.lateAfternoon:
                    return TimeUnitType.afternoon;
                case TimeUnitType.dusk:
                    return TimeUnitType.lateAfternoon;
                case TimeUnitType.earlyEvening:
                    return TimeUnitType.dusk;
                default:
                    Debug.LogError("couldn't find prev unit");
                    return TimeUnitType.earlyEvening;
            }
        }
        #endregion

        #region time date events
        /// <summary>
        /// The ambiance is updated each time. The clock programs on all three OS targets are
        /// notified only while the application is playing and after every program has loaded.
        /// </summary>
        private void OnAbstractChange()
        {
            AmbianceManager.OnTimeUnitChange_UpdateAmbiance(GetCurrentUnit(), true);

            if (Application.isPlaying && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgHorloge>(OSTarget.SC).OnAbstractDateChanged();
                ProgramsF.GetAByOS<PrgHorloge>(OSTarget.PC_J).OnAbstractDateChanged();
                ProgramsF.GetAByOS<PrgHorloge>(OSTarget.LP).OnAbstractDateChanged();
            }
        }

        /// <summary>
        /// Entry point for firing the clock's change event from outside, once a wait ends.
        /// </summary>
        public static void OnWaitTimeEnded()
        {
            TimeManager.ABSTRACT_TIME.OnAbstractChange();
        }
        #endregion

        #region time date comparisons
        /// <summary>
        /// True when this date is later than the clock. The year is compared first, then the day of
        /// year, and on the same day only the hour: 14:xx against 12:xx is true, and an equal hour
        /// is false. Minutes and units are ignored.
        /// </summary>
        public bool IsRUNNING()
        {
            if (dateTime.Year < TimeManager.ABSTRACT_TIME.dateTime.Year)
                return false;
            else if (dateTime.Year > TimeManager.ABSTRACT_TIME.dateTime.Year)
                return true;
            else if (dateTime.DayOfYear < TimeManager.ABSTRACT_TIME.dateTime.DayOfYear)
                return false;
            else if (dateTime.DayOfYear == TimeManager.ABSTRACT_TIME.dateTime.DayOfYear)
            {
                if (dateTime.Hour > TimeManager.ABSTRACT_TIME.dateTime.Hour)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }
        #endregion


        #region time date converters (to strings)
        public string Print()
        {
            // The year is zero-padded to four digits, so year 5 prints as 0005.
            string unitStr = String.Format("year={0:0000}, month={1}, day={2}, timeUnit={3}",
                dateTime.Year, dateTime.Month, dateTime.Day, unit.ToString());
            return unitStr;
        }
        #endregion

        /// <summary>
        /// Maps the unit to the odd hour in its two-hour slot: an enum value of 4 gives 4*2+1 = 9.
        /// A call on any other instance logs an error but still returns the value.
        /// </summary>
        public int GetHourEquivalent()
        {
            if (this != TimeManager.ABSTRACT_TIME)
                Debug.LogError("should only be called on ABSTRACT_TIME");
            return (int)GetCurrentUnit() * 2 + 1;
        }


        public IFSCL.Save.TimeUnitDateSubSaveData GenerateSave()
        {
            return new IFSCL.Save.TimeUnitDateSubSaveData(this);
        }

        public void LoadFrom_Savegame(IFSCL.Save.TimeUnitDateSubSaveData subSave)
        {
            // A null save leaves the current date and unit as they are.
            if (subSave == null)
                return;

            dateTime = subSave.dateTime;
            // Uses the default updateIfAbstract, so loading into the shared clock fires
            // OnAbstractChange.
            SetCurrentUnit((TimeUnitType)subSave.timeUnitDate);
        }

    }
}
