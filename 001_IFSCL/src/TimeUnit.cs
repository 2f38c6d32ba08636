using System;
using UnityEngine;

namespace IFSCL
{
	/// <summary>
	/// Handles the agenda cards and its array of activites
	/// </summary>
	public class AgendaDay
	{
		#region Variables
		/// <summary>
		/// The date of the time unit slot
		/// </summary>
		public DateTime date;

		/// <summary>
		/// The offset based on how many days after the current day it starts on
		/// </summary>
		private int dayOffset;

		/// <summary>
		/// The time unit
		/// </summary>
		public TimeUnitSlot timeUnitSlot = new TimeUnitSlot();
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="AgendaDay"/> class
		/// </summary>
		/// <param name="_dayOffset"> The offset based on how many days after the current day it starts on </param>
		public AgendaDay(int _dayOffset)
		{
			dayOffset = _dayOffset;

			// Fills the date and activities at once, so a new day never shows the empty starting
			// array.
			UpdateContent();
		}

		/// <summary>
		/// Updates the time unit slot
		/// </summary>
		/// <returns> Whether or not the time unit has been changed </returns>
		public bool UpdateContent()
		{
			// Drops the time of day, so the check below only fires when the calendar day changes,
			// not on every tick of in-game time.
			DateTime _date = new(TimeManager.ABSTRACT_TIME.dateTime.Year, TimeManager.ABSTRACT_TIME.dateTime.Month, TimeManager.ABSTRACT_TIME.dateTime.Day);

			// A negative offset gives a past day. An offset of 2 read on a Friday gives Sunday,
			// which gets empty slots.
			_date = _date.AddDays(dayOffset);

			// The date field starts at the DateTime default, so the first call from the
			// constructor always rebuilds the slots.
			if (date != _date)
			{
				date = _date;
				timeUnitSlot.RegenDefault(date);
				// True tells the caller the day moved and its slots were rebuilt.
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Represents a days events
	/// </summary>
	public class TimeUnitSlot
	{
		/// <summary>
		/// Holds no slots until RegenDefault runs. After that it always holds twelve, one per
		/// timetable slot.
		/// </summary>
		public AgendaActivityType[] activities = new AgendaActivityType[0];

		/// <summary>
		/// Regenerates the default time unit for that day
		/// </summary>
		/// <param name="date"> The date of the time slot </param>
		public void RegenDefault(DateTime date)
		{
			// Story mode is checked before the weekday, so every day is empty there, even a
			// weekday.
			if (VarG.gameMode == GameMode.Story)
			{
				activities = new AgendaActivityType[12];
				return;
			}

			switch (date.DayOfWeek)
			{
				// Covers Saturday and Sunday. A new array of twelve holds the enum's default value
				// in every slot.
				default:
					activities = new AgendaActivityType[12];
					break;
				case DayOfWeek.Monday:
					activities = new AgendaActivityType[]
					{
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.mathClass,
					AgendaActivityType.mathClass,
					AgendaActivityType.mathClass,
					AgendaActivityType.none,
					AgendaActivityType.sportClass,
					AgendaActivityType.sportClass,
					AgendaActivityType.sportClass,
					AgendaActivityType.none,
					AgendaActivityType.none,
					};
					break;
				case DayOfWeek.Tuesday:
					activities = new AgendaActivityType[]
					{
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.scienceClass,
					AgendaActivityType.scienceClass,
					AgendaActivityType.scienceClass,
					AgendaActivityType.none,
					AgendaActivityType.frenchClass,
					AgendaActivityType.frenchClass,
					AgendaActivityType.frenchClass,
					AgendaActivityType.none,
					AgendaActivityType.none,
					};
					break;
				case DayOfWeek.Wednesday:
					activities = new AgendaActivityType[]
					{
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.schoolTrip,
					AgendaActivityType.schoolTrip,
					AgendaActivityType.schoolTrip,
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.none,
					};
					break;
				case DayOfWeek.Thursday:
					activities = new AgendaActivityType[]
					{
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.englishClass,
					AgendaActivityType.englishClass,
					AgendaActivityType.englishClass,
					AgendaActivityType.none,
					AgendaActivityType.sportClass,
					AgendaActivityType.sportClass,
					AgendaActivityType.sportClass,
					AgendaActivityType.none,
					AgendaActivityType.none,
					};
					break;
				case DayOfWeek.Friday:
					// Civic class takes only two slots, unlike the three-slot blocks on other
					// days.
					activities = new AgendaActivityType[]
					{
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.geographyClass,
					AgendaActivityType.geographyClass,
					AgendaActivityType.geographyClass,
					AgendaActivityType.none,
					AgendaActivityType.civicClass,
					AgendaActivityType.civicClass,
					AgendaActivityType.none,
					AgendaActivityType.none,
					AgendaActivityType.none,
					};
					break;
			}
		}
	}
}
