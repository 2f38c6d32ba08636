using System;
using System.Globalization;
using UnityEngine;

namespace IFSCL
{
	public static class TimeManagerUtilities
	{
		/// <summary>
		/// Applies GetNextUnit b times, feeding each result back in, so the cycle of twelve wraps
		/// around; for example evening with b = 3 gives lateEvening, then dawn, then earlyMorning.
		/// Zero or a negative b returns fromUnit unchanged.
		/// </summary>
		public static TimeUnitType GetNextUnitIn(TimeUnitType fromUnit, int b)
		{
			TimeUnitType result = fromUnit;
			for (int i = 0; i < b; i++)
			{
				result = GetNextUnit(fromUnit);
				fromUnit = result;
			}
			return result;
		}

		/// <summary>
		/// Steps one unit forward through a closed cycle of twelve, where earlyEvening wraps back
		/// to evening.
		/// </summary>
		public static TimeUnitType GetNextUnit(TimeUnitType unit)
		{
			switch (unit)
			{
				case TimeUnitType.evening     : return TimeUnitType.lateEvening;
				case TimeUnitType.lateEvening : return TimeUnitType.dawn;
				case TimeUnitType.dawn        : return TimeUnitType.earlyMorning;
				case TimeUnitType.earlyMorning: return TimeUnitType.morning;
				case TimeUnitType.morning    : return TimeUnitType.lateMorning;
				case TimeUnitType.lateMorning: return TimeUnitType.midday;
				case TimeUnitType.midday     : return TimeUnitType.earlyAfternoon;
				case TimeUnitType.earlyAfternoon: return TimeUnitType.afternoon;
				case TimeUnitType.afternoon   : return TimeUnitType.lateAfternoon;
				case TimeUnitType.lateAfternoon: return TimeUnitType.dusk;
				case TimeUnitType.dusk        : return TimeUnitType.earlyEvening;
				case TimeUnitType.earlyEvening: return TimeUnitType.evening;
				// A value outside the twelve cases is logged and falls back to earlyEvening
				// instead of throwing.
				default: Debug.LogError("couldn't find next unit"); return TimeUnitType.earlyEvening;
			}
		}
		/// <summary>
		/// Nested comparisons split the day into two-hour buckets. Each unit covers the odd hour
		/// before its UnitToHour value and that value itself; for example, 13 and 14 both give
		/// earlyAfternoon. So HourToUnit(UnitToHour(u)) returns u for every unit.
		/// </summary>
		public static TimeUnitType HourToUnit(int hour)
		{
			if (hour < 9)
			{
				if (hour < 5)
				{
					if (hour < 1) return TimeUnitType.evening;
					if (hour < 3) return TimeUnitType.lateEvening;
					return TimeUnitType.dawn;
				}
				if (hour < 7) return TimeUnitType.earlyMorning;
				return TimeUnitType.morning;
			}
			if (hour < 17)
			{
				if (hour < 13)
				{
					if (hour < 11) return TimeUnitType.lateMorning;
					return TimeUnitType.midday;
				}
				if (hour < 15) return TimeUnitType.earlyAfternoon;
				return TimeUnitType.afternoon;
			}
			if (hour < 21)
			{
				if (hour < 19) return TimeUnitType.lateAfternoon;
				return TimeUnitType.dusk;
			}
			if (hour < 23) return TimeUnitType.earlyEvening;
			// Reached for 23 and above, including out-of-range hours; negative hours end up as
			// evening at the first branch.
			return TimeUnitType.evening;
		}
		public static int UnitToHour(TimeUnitType timeUnitType)
		{
			switch (timeUnitType)
			{
				case TimeUnitType.evening     : return 0;
				case TimeUnitType.lateEvening : return 2;
				case TimeUnitType.dawn        : return 4;
				case TimeUnitType.earlyMorning: return 6;
				case TimeUnitType.morning     : return 8;
				case TimeUnitType.lateMorning : return 10;
				case TimeUnitType.midday      : return 12;
				case TimeUnitType.earlyAfternoon: return 14;
				case TimeUnitType.afternoon     : return 16;
				case TimeUnitType.lateAfternoon : return 18;
				case TimeUnitType.dusk        : return 20;
				case TimeUnitType.earlyEvening: return 22;
			}
			// Values outside the twelve cases give 0, which is the same hour as evening.
			return 0;
		}
		public static String GetDayName_Translation(DateTime dt)
		{
			// Languages not listed fall back to US English.
			string localization = "en-US";
			switch (VarG.langage)
			{
				case "fr": localization = "fr-FR"; break;
				case "it": localization = "it"; break;
				case "es": localization = "es"; break;
				case "pl": localization = "pl"; break;
				case "pt": localization = "pt"; break;
			}
			var culture = CultureInfo.CreateSpecificCulture(localization);
			// "dddd" formats the full weekday name in the chosen culture.
			return dt.ToString("dddd", culture);
		}
		/// <summary>
		/// Looks up the enum's own name as the message key, and appends "SHORT" to that key for the
		/// short form.
		/// </summary>
		public static string GetTimeUnit_Translation(this TimeUnitType _timeUnit, bool SHORTversion = false)
		{
			if(!SHORTversion)
				return MSG.GetWord(_timeUnit.ToString());
			return MSG.GetWord(_timeUnit.ToString() + "SHORT");
		}
	}
}
