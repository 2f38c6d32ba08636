/*
 * Holds the near-term agenda as a singleton: five AgendaDay entries, for the date of
 * TimeManager.ABSTRACT_TIME and the four days after it, each with twelve activity slots.
 * Initialiser creates the instance once. Later UpdateAgendaDays calls move each day to its offset
 * from the abstract time and rebuild its slots only when that date changed. Slots hold default
 * values in story mode and follow a fixed weekly class timetable in other modes.
 */
using Beebyte.Obfuscator;
using Sirenix.OdinInspector;
using System;
using TMPro;
using UnityEngine;

namespace IFSCL.UI
{
    public class PlayerAgenda
    {
        public static PlayerAgenda instance;
        public AgendaDay[] agendaDays;

        /// <summary>
        /// Creates the singleton only when none exists. The constructor assigns instance itself, so
        /// the result of new is not stored here.
        /// </summary>
        public static void Initialiser()
        {
            if (instance == null)
            {
                new PlayerAgenda();
            }
        }

        /// <summary>
        /// instance must be set before UpdateAgendaDays runs, because that method reads and writes
        /// instance.agendaDays rather than this.
        /// </summary>
        public PlayerAgenda()
        {
            instance = this;
            UpdateAgendaDays();
        }

        /// <summary>
        /// The first call builds the five days (offsets 0 to 4), each computing its date in its
        /// constructor, and reports true. Later calls refresh every day and return true if any
        /// day's date moved.
        /// </summary>
        public bool UpdateAgendaDays()
        {

            if (instance.agendaDays == null)
            {

                instance.agendaDays = new AgendaDay[5] { new AgendaDay(0), new AgendaDay(1), new AgendaDay(2), new AgendaDay(3), new AgendaDay(4) };
                return true;
                
            }

            bool somethingChanged = false;

            foreach (AgendaDay day in instance.agendaDays)
            {

                // Assigning the result on every day would let a later false overwrite an earlier
                // true. Once a change is seen, the remaining days are still updated, but their
                // results are not kept.
                if (somethingChanged)
                {
                    day.UpdateContent();
                }
                else
                {
                    somethingChanged = day.UpdateContent();
                }

            }

            return somethingChanged;


        }

    }

    /// <summary>
    /// One agenda day at a fixed offset from the current abstract time, with its activity slots.
    /// </summary>
    public class AgendaDay
    {
        public DateTime date;
        public TimeUnitSlot timeUnitSlot = new TimeUnitSlot();
        /// <summary>
        /// Number of days after the abstract time's date; 0 is that date itself.
        /// </summary>
        int dayOffset;

        public AgendaDay(int _dayOffset)
        {
            dayOffset = _dayOffset;
            UpdateContent();
        }

        /// <summary>
        /// Takes the date part of ABSTRACT_TIME, dropping the time of day, adds dayOffset, and
        /// regenerates the slots only if the result differs from the stored date. For example, with
        /// a time of 18:00 and offset 2, the result is midnight two days later. date starts as
        /// default(DateTime), so the first call from the constructor normally sees a change.
        /// </summary>
        public bool UpdateContent()
        {
            DateTime updatedDate = new DateTime(TimeManager.ABSTRACT_TIME.dateTime.Year, TimeManager.ABSTRACT_TIME.dateTime.Month, TimeManager.ABSTRACT_TIME.dateTime.Day);
            updatedDate = updatedDate.AddDays(dayOffset);


            if (date != updatedDate)
            {

                date = updatedDate;
                timeUnitSlot.RegenDefault(date);

                return true;
            }

            return false;

        }
    }

    /// <summary>
    /// The activity slots of one day. activities is an empty array until RegenDefault runs.
    /// </summary>
    public class TimeUnitSlot
    {
        public AgendaActivityType[] activities = new AgendaActivityType[0];

        /// <summary>
        /// Replaces the activities array for the given date. Story mode gets twelve default
        /// entries, and other modes get a fixed timetable by weekday. Every DayOfWeek value has a
        /// case, so the default branch, which would keep the previous array, is not reached for a
        /// valid date.
        /// </summary>
        public void RegenDefault(DateTime date)
        {
            if(VarG.gameMode == GameMode.Story)
            {
                activities = new AgendaActivityType[12];
            }
            else
            {
                switch (date.DayOfWeek)
                {
                    default:
                        break;

                    // Weekday pattern: slots 0–2, 6 and 10–11 are free. One class fills slots 3–5
                    // and another fills 7–9; Friday's civic class takes only 7–8. Wednesday has
                    // only the school trip in 3–5, and weekends are all none.
                    case DayOfWeek.Monday:

                        activities = new AgendaActivityType[12]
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

                        activities = new AgendaActivityType[12]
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

                        activities = new AgendaActivityType[12]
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

                        activities = new AgendaActivityType[12]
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

                        activities = new AgendaActivityType[12]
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


                    case DayOfWeek.Saturday:
                    case DayOfWeek.Sunday:

                        activities = new AgendaActivityType[12]
                        {
                    AgendaActivityType.none,
                    AgendaActivityType.none,
                    AgendaActivityType.none,
                    AgendaActivityType.none,
                    AgendaActivityType.none,
                    AgendaActivityType.none,

                    AgendaActivityType.none,
                    AgendaActivityType.none,
                    AgendaActivityType.none,
                    AgendaActivityType.none,
                    AgendaActivityType.none,
                    AgendaActivityType.none
                        };
                        break;


                }

            }

          


        }

    }
}
