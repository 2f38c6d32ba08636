/*
 * Answers whether an agenda activity is available at the current in-game time. IsTimeForType
 * dispatches by KAgendaType to one check per activity, and each check reads the current time unit
 * and date from TimeManager.ABSTRACT_TIME. The soccer, infirmary and bakery checks first consult a
 * story constant. In Story mode with that constant off, or when its runtime value is 1 or -1, the
 * constant gives the answer instead of the clock. The none type returns false.
 */
using UnityEngine;
namespace IFSCL
{
    public class KadicAgenda
    {
        public enum KAgendaType
        {
            none,
            sneaking,
            infirmaryOpen,
            medicalCheckup,
            soccerMatch,
            bakeryOpen
        }
        public static System.DateTime dateMedicalCheckup = new System.DateTime(2000, 2, 10);
        public static bool IsTimeForType(KAgendaType k)
        {
            switch (k)
            {
                case KAgendaType.sneaking:
                    return IsTimeForKadicSneaking();
                case KAgendaType.infirmaryOpen:
                    return IsInfirmaryOfficeOpen();
                case KAgendaType.medicalCheckup:
                    return IsTimeForMedicalCheckup();
                case KAgendaType.soccerMatch:
                    return IsTimeForSoccerMatch();
                case KAgendaType.bakeryOpen:
                    return IsTimeForBakeryOpen();
                default:
                    return false;

            }
        }
        /// <summary>
        /// Sneaking is allowed only at dawn, early evening and night.
        /// </summary>
        static bool IsTimeForKadicSneaking()
        {
            TimeUnitType timeType = TimeManager.ABSTRACT_TIME.GetCurrentUnit();
            if (timeType == TimeUnitType.dawn
                || timeType == TimeUnitType.night
                || timeType == TimeUnitType.earlyEvening)
            {
                return true;
            }
            return false;
        }

        static bool IsTimeForSoccerMatch()
        {
            // When the story constant governs this activity, its result replaces the schedule
            // check entirely.
            if (DealtByStoryConstant(StoryConstantType.kAgendaForced_soccer))
                return GetStoryConstantResult(StoryConstantType.kAgendaForced_soccer);

            TimeUnitType timeType = TimeManager.ABSTRACT_TIME.GetCurrentUnit();
            // A match needs morning or early afternoon on a Monday, Wednesday or Friday, so a
            // Tuesday morning or a Monday afternoon returns false.
            if (timeType == TimeUnitType.morning || timeType == TimeUnitType.earlyAfternoon)
            {
                if ((TimeManager.ABSTRACT_TIME.dateTime.DayOfWeek == System.DayOfWeek.Monday) ||
                    (TimeManager.ABSTRACT_TIME.dateTime.DayOfWeek == System.DayOfWeek.Wednesday) ||
                    (TimeManager.ABSTRACT_TIME.dateTime.DayOfWeek == System.DayOfWeek.Friday))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        static bool IsInfirmaryOfficeOpen()
        {
            if (DealtByStoryConstant(StoryConstantType.kAgendaForced_infirmaryOpen))
                return GetStoryConstantResult(StoryConstantType.kAgendaForced_infirmaryOpen);

            // Open in the six listed units, from early afternoon through night, on every day of
            // the week.
            TimeUnitType timeType = TimeManager.ABSTRACT_TIME.GetCurrentUnit();
            if (timeType == TimeUnitType.earlyAfternoon || timeType == TimeUnitType.afternoon
                || timeType == TimeUnitType.earlyEvening
                || timeType == TimeUnitType.evening
                || timeType == TimeUnitType.earlyNight
                || timeType == TimeUnitType.night)
            {
                return true;
            }
            return false;
        }

        static bool IsTimeForBakeryOpen()
        {
            if (DealtByStoryConstant(StoryConstantType.kAgendaForced_bakeryOpen))
                return GetStoryConstantResult(StoryConstantType.kAgendaForced_bakeryOpen);

            TimeUnitType timeType = TimeManager.ABSTRACT_TIME.GetCurrentUnit();
            if (timeType == TimeUnitType.earlyAfternoon || timeType == TimeUnitType.afternoon
                || timeType == TimeUnitType.earlyEvening
                || timeType == TimeUnitType.evening
                || timeType == TimeUnitType.earlyNight
                || timeType == TimeUnitType.night)
            {
                // Same hours as the infirmary, but closed on Mondays.
                if (TimeManager.ABSTRACT_TIME.dateTime.DayOfWeek != System.DayOfWeek.Monday)
                {
                    return true;
                }
            }
            return false;
        }
        static bool IsTimeForMedicalCheckup()
        {
            // The checkup never happens in Story mode.
            if (VarG.gameMode == GameMode.Story)
            {
                return false;
            }
            TimeUnitType timeType = TimeManager.ABSTRACT_TIME.GetCurrentUnit();
            if (timeType == TimeUnitType.earlyAfternoon || timeType == TimeUnitType.afternoon
                || timeType == TimeUnitType.earlyEvening
                || timeType == TimeUnitType.evening
                || timeType == TimeUnitType.earlyNight
                || timeType == TimeUnitType.night)
            {
                // Only month and day are compared, so the checkup falls on 10 February of any
                // in-game year.
                if (TimeManager.ABSTRACT_TIME.dateTime.Month == dateMedicalCheckup.Month
                && TimeManager.ABSTRACT_TIME.dateTime.Day == dateMedicalCheckup.Day)
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// True when the constant should override the schedule: in Story mode while the constant is
        /// off, or when its runtime value is 1 or -1. Any other value leaves the decision to the
        /// clock.
        /// </summary>
        static bool DealtByStoryConstant(StoryConstantType c)
        {
            if (VarG.gameMode == GameMode.Story && !StoryConstantREF.GetByEnum(c).IsOn())
            {
                return true;
            }
            if (StoryConstantREF.GetByEnum(c).runtimeValue == 1)
            {
                return true;
            }
            if (StoryConstantREF.GetByEnum(c).runtimeValue == -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives the overriding answer: false for the Story-mode off case, true for runtime value 1
        /// and false for -1. The shown callers reach it only after DealtByStoryConstant returned
        /// true, so the final fallback reports a critical message and returns false.
        /// </summary>
        static bool GetStoryConstantResult(StoryConstantType c)
        {
            if (VarG.gameMode == GameMode.Story && !StoryConstantREF.GetByEnum(c).IsOn())
            {
                return false;
            }
            if (StoryConstantREF.GetByEnum(c).runtimeValue == 1)
            {
                return true;
            }
            if (StoryConstantREF.GetByEnum(c).runtimeValue == -1)
            {
                return false;
            }
            MSG.AffCriticalInfo("cantfindreturn");
            return false;
        }
    }
}
