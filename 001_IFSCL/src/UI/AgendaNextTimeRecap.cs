/*
 * Fills a recap panel that shows the current abstract date and time unit beside those reached
 * after adding a given number of units, plus the agenda activity planned for that future slot.
 */
using UnityEngine;
using TMPro;

namespace IFSCL.UI
{
    public class AgendaNextTimeRecap : MonoBehaviour
    {
        public TextMeshProUGUI currentTimeDayTXT;
        public TextMeshProUGUI nextTimeDayTXT;
        public TextMeshProUGUI currentTimeUnitTXT;
        public TextMeshProUGUI nextTimeUnitTXT;
        public AgendaActivityUnit agendaNextTimeUnit;

        public void Start()
        {
        }
        /// <summary>
        /// unitAdded is used both as the time offset and as the index into agendaDays, so it must
        /// lie within that list's range.
        /// </summary>
        public void Setup(int unitAdded)
        {
            currentTimeDayTXT.text = TimeManager.ABSTRACT_TIME.dateTime.ToShortDateString();
            currentTimeUnitTXT.text = TimeManagerUtilities.GetTimeUnit_Translation(TimeManager.ABSTRACT_TIME.GetCurrentUnit(), false);

            TimeUnitDate futureTime = TimeUnitDate.CreateFromABSTRACT(
                unitAdded,
                IFSCL.AgendaTimeMarkerType.none,
                "");
            nextTimeDayTXT.text = futureTime.dateTime.ToShortDateString();
            nextTimeUnitTXT.text = TimeManagerUtilities.GetTimeUnit_Translation(futureTime.GetCurrentUnit(), false);
            // The activity is picked by casting the future time unit to an int slot index.
            agendaNextTimeUnit.Setup(PlayerAgenda.instance.agendaDays[unitAdded].timeUnitSlot.activities[(int)futureTime.GetCurrentUnit()], agendaNextTimeUnit.transform);
            // The panel is activated only after every text and the activity unit are filled.
            gameObject.SetActive(true);
        }
    }
}
