/*
 * Fills one day's row of an agenda view from an AgendaDay. It writes the date and a title-cased
 * translated day name, places each activity into a unit slot in order, then refreshes every slot.
 * It also resolves neighbouring slots: the slot before Hour1 comes from the previous day's bar
 * through AgendaDisplay.instance, wrapping Sunday back to Saturday. Slot lookups assume the
 * TimeUnitType value equals the slot index.
 */
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class PlanningBar : MonoBehaviour
    {
        public TextMeshProUGUI dayNumTxt;
        public TextMeshProUGUI monthNumTxt;
        public TextMeshProUGUI dayNameTxt;
        public AgendaDisplay link;


        public DayOfWeek dayOfWeek;
        public AgendaUnitSlot[] unitSlots;
        public int dayOfYear;

        public void SetInfoFromAgendaDay(AgendaDay _agendaDay)
        {
            // The two-digit form comes from the "dd" format; the outer format receives a string
            // and passes it through unchanged.
            dayNumTxt.text = string.Format("{0:00}", _agendaDay.date.ToString("dd"));
            monthNumTxt.text = string.Format("/{0:00}", _agendaDay.date.ToString("MM"));
            dayOfWeek = _agendaDay.date.DayOfWeek;
            dayOfYear = _agendaDay.date.DayOfYear;

            TextInfo _textInfo = new CultureInfo("fr-FR", false).TextInfo;
            dayNameTxt.text = _textInfo.ToTitleCase(TimeManagerUtilities.GetDayName_Translation(_agendaDay.date));

            int _slotIndex = 0;
            // Activities fill slots by position, so more activities than unitSlots entries throws
            // IndexOutOfRangeException.
            foreach (AgendaActivityType _activity in _agendaDay.timeUnitSlot.activities)
            {
                AgendaActivityUnit.CreateNewActivitySlot(_activity, unitSlots[_slotIndex]);
                _slotIndex++;
            }

            // Runs after all placements, so every slot is refreshed, including those that received
            // no activity.
            foreach (AgendaUnitSlot _slot in unitSlots)
            {
                _slot.UpdateOverflowAndColor();
            }
        }

        public AgendaUnitSlot GetPreviousUnitSlot(TimeUnitType _unitType)
        {
            if (_unitType != TimeUnitType.Hour1)
            {
                return unitSlots[(int)_unitType - 1];
            }
            else
            {
                PlanningBar _previousDayPlanningBar = null;
                // Sunday is 0, so subtracting one would give -1; Saturday (6) is used instead.
                if (dayOfWeek == DayOfWeek.Sunday)
                {
                    _previousDayPlanningBar = AgendaDisplay.instance.GetPlanningBar(DayOfWeek.Saturday);
                }
                else
                {
                    _previousDayPlanningBar = AgendaDisplay.instance.GetPlanningBar(dayOfWeek - 1);
                }

                // Null when the display has no bar for that day.
                if (_previousDayPlanningBar == null)
                {
                    return null;
                }
                else
                {
                    return _previousDayPlanningBar.unitSlots[11];
                }

            }
        }


        public RectTransform GetUnitSlot(TimeUnitType _unitType)
        {
            // An out-of-range _unitType throws; the catch logs it and returns null.
            try
            {
                return unitSlots[(int)_unitType].GetComponent<RectTransform>();
            }
            catch
            {
                Debug.LogError("_unitType " + _unitType + " is higher than unitSlots number (" + (int)_unitType + ")");
                return null;
            }
        }
    }
}
