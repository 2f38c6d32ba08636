using System;
using System.Collections.Generic;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// a <see cref="TimeUnitDate"/> but bundles it into a manager  that is connected to pushNotifications (see TimeManager.cs event logic)
    /// </summary>
    public class TimeUnitDateManager
    {
        /// <summary>
        /// Every constructed manager registers itself here and stays until RAZ_ALL clears the whole
        /// list; there is no per-manager removal.
        /// </summary>
        public static readonly List<TimeUnitDateManager> managers = new List<TimeUnitDateManager>();

        public TimeUnitDate timeUnitDate;

        public TimeUnitDateManager()
        {
            timeUnitDate = TimeUnitDate.CreateFromABSTRACT(0, AgendaTimeMarkerType.none, "");

            // A new instance is never already in the list, so each constructor call adds exactly
            // one entry.
            if (!managers.Contains(this))
                managers.Add(this);
        }
        
        
        /// <summary>
        /// sets an object in the scene so that it's date is equal to an offset from ABSTRACT time.<br></br>
        /// <c>backwards = -offset</c>
        /// </summary>
        /// <param name="offsetTimeUnits_FromABSTRACT">0 means equal to current ABSTRACT Date.
        /// <c>-offsetTimeUnits_FromABSTRACT</c> to get into the past</param>
        public void Set(int offsetTimeUnits_FromABSTRACT, AgendaTimeMarkerType pushNotifType = AgendaTimeMarkerType.none, string additionalParam = "")
        {
            timeUnitDate = TimeUnitDate.CreateFromABSTRACT(offsetTimeUnits_FromABSTRACT, pushNotifType, additionalParam);
        }
        
        
        /// <summary>
        /// for Batch Purpose - 'Set All as a manager that is time-laspting'
        /// </summary>
        /// <param name="TimeUnitDateManagerCOPY"></param>
        public void Set(TimeUnitDate TimeUnitDateManagerCOPY)
        {
            // The date and the current unit are copied separately; the date must be set before
            // SetCurrentUnit so both describe the same moment.
            timeUnitDate.dateTime = TimeUnitDateManagerCOPY.dateTime;
            timeUnitDate.SetCurrentUnit(TimeUnitDateManagerCOPY.GetCurrentUnit(), true);
        }

        public IFSCL.Save.TimeUnitDateSubSaveData GenerateSave()
        {
            return timeUnitDate.GenerateSave();
        }

        /// <summary>
        /// OVERRIDES TOTALLY ANY INFO PUT IN IT
        /// </summary>
        /// <param name="subSave"></param>
        public void LoadFrom_Savegame(IFSCL.Save.TimeUnitDateSubSaveData subSave)
        {

            // A null sub-save leaves the current date and unit untouched.
            if (subSave == null) return;

            // The default check looks at the saved date; a save still at DateTime.MinValue is
            // aligned to ABSTRACT time instead of being loaded as-is.
            if (subSave.dateTime == default(System.DateTime))
            {
                MSG.AffDebugInfo("loadingTimeUnit that is default");
                timeUnitDate.dateTime = TimeManager.ABSTRACT_TIME.dateTime;
                timeUnitDate.SetCurrentUnit(TimeManager.ABSTRACT_TIME.GetCurrentUnit(), true);
            }
            else
            {

                timeUnitDate.dateTime = subSave.dateTime;
                // The saved unit is stored as a number and cast back, so its value must still
                // match a TimeUnitType member.
                timeUnitDate.SetCurrentUnit((TimeUnitType)subSave.timeUnitDate, true);
            }
        }


        public void AddTimeUnits(int _num)
        {
            timeUnitDate.AddTimeUnits(_num, true);
        }

        public void RemoveTimeUnits(int _num)
        {
            timeUnitDate.RemoveTimeUnits(_num);
        }
        public DateTime GetDateTime()
        {
            return timeUnitDate.dateTime;
        }


        public void DESACTIVER()
        {
            timeUnitDate.DESACTIVER();
        }


        public bool IsRUNNING()
        {
            return timeUnitDate.IsRUNNING();
        }

        // RESET ALL
        public static void RAZ_ALL()
        {
            // Only empties the registry; the dates held by existing managers are not changed.
            managers.Clear();
        }

        public static void ResetAll_OnLargeAbstractTimeChange()
        {
            MSG.AffDebugInfo("large month/year timeJump detected (likely story bound) - resetting all countdown / timeTillReuse");
            // Every registered manager is snapped to ABSTRACT time, which sets its offset to zero.
            foreach (var manager in managers)
            {
                manager.Set(TimeManager.ABSTRACT_TIME);
            }
        }
    }
}
