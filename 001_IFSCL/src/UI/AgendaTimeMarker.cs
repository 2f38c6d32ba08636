/*
 * Places small icon markers on the agenda's per-day planning bars, one per event at a given time
 * unit, and shows a tooltip for each on hover. Markers are pooled in
 * AgendaDisplay.instance.timeMarkersGenerated. CreateNew reuses a hidden (recyclable) marker or
 * instantiates the prefab, then Setup parents it under the matching day bar and unit slot. Hide
 * returns a marker to the pool. After a batch of CreateNew calls, OnceAllMarkersGenerated must run
 * so that Xana reattack markers that follow another Xana marker in the previous time unit are
 * blanked out.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static DebugLogList;
using static UnityEngine.UI.Image;

namespace IFSCL.UI
{
    public class AgendaTimeMarker : MonoBehaviour
    {

        #region STATIC

        /// <summary>
        /// Public entry point: it passes the TimeUnitDate held by the manager to the private
        /// overload, which does all the checks.
        /// </summary>
        public static void CreateNew(AgendaTimeMarkerType _markerType, CharacterBase _portrait, TimeUnitDateManager _timeUnitTarget, string _programInfo = "")
        {
            CreateNew(_markerType, _portrait, _timeUnitTarget.timeUnitDate, _programInfo);
        }

        /// <summary>
        /// Rejects a null time or a none type. It returns with only a plain log for any day that no
        /// current planning bar shows, so markers only exist for visible days. The first recyclable
        /// marker in the pool is reused, and a new prefab instance is spawned only when none is
        /// free. The icon and tooltip colour come from AgendaDisplay, based on both the marker type
        /// and the portrait character.
        /// </summary>
        static void CreateNew(AgendaTimeMarkerType _markerType, CharacterBase _portrait, TimeUnitDate _timeUnitTarget, string _programInfo = "")
        {
            if (_timeUnitTarget == null)
            {
                Debug.LogError("cannot create  marker with null _timeUnit value");
                return;
            }

            if (_markerType == AgendaTimeMarkerType.none)
            {
                Debug.LogError("cannot create none marker");
                return;
            }

            bool check_day_found = false;

            // Matches on DayOfYear only, so the year of the target is not compared.
            foreach (var instance in AgendaDisplay.instance.planningBars)
            {
                if (instance.dayOfYear == _timeUnitTarget.dateTime.DayOfYear)
                {
                    check_day_found = true;
                    break;
                }
            }

            if (check_day_found == false)
            {
                Debug.Log("AgendaTimeMarker day can't find in currently displayed planning bars (DayOfYear =" + _timeUnitTarget.dateTime.DayOfYear + ") " + _markerType + " - first day of current list being " + AgendaDisplay.instance.planningBars[0].dayOfYear);

                return;
            }

            LogAgenda("GENERATE NEW TIME MARKER : " + _markerType.ToString());

            // Reusing a marker keeps the pool from growing: a marker hidden earlier is set up
            // again in place, and the method returns before any instantiation.
            foreach (var instance in AgendaDisplay.instance.timeMarkersGenerated)
            {
                if (instance.recyclable == true)
                {
                    instance.Setup(_markerType, AgendaDisplay.instance.GetMarkerIcon(_markerType, _portrait), AgendaDisplay.instance.GetMarkerTooltipColor(_markerType, _portrait), _timeUnitTarget, _portrait, _programInfo);

                    return;
                }

            }
            // Setup adds the new instance to timeMarkersGenerated, so the next pooled search will
            // see it and can recycle it once hidden.
            var newInstance = Instantiate(AgendaDisplay.instance.timeMarkerPrefab, AgendaDisplay.instance.spawnContainer);
            newInstance.Setup(_markerType, AgendaDisplay.instance.GetMarkerIcon(_markerType, _portrait), AgendaDisplay.instance.GetMarkerTooltipColor(_markerType, _portrait), _timeUnitTarget, _portrait, _programInfo);
        }

        /// <summary>
        /// True when some live (non-recyclable) Xana-type marker sits in the time unit just before
        /// this marker's. The unit-type comparison ignores the day, so
        /// IsTimeDateA_InPreviousUnitSlotOf_TimeDateB then checks the weekday. For example, for a
        /// dawn marker on Monday, a Xana marker qualifies only if it is in the unit returned by
        /// GetPrevUnit and falls on Sunday.
        /// </summary>
        public bool DoesPreviousUnitContain_XanaTypeMarker(bool log = false)
        {
            foreach (var instance in AgendaDisplay.instance.timeMarkersGenerated)
            {
                if (instance.markerType == AgendaTimeMarkerType.xanaCanReattack ||
                    instance.markerType == AgendaTimeMarkerType.xanaCanReattackAfter ||
                    instance.markerType == AgendaTimeMarkerType.xanaCanReattackBefore ||
                    instance.markerType == AgendaTimeMarkerType.xanaIsAttacking)
                {
                    // Hidden pool entries keep their old type and time, so they must be excluded
                    // or a hidden marker would still count.
                    if (instance.recyclable == false)
                    {
                        if (instance.TUT.GetCurrentUnit() == this.TUT.GetPrevUnit())

                        {
                            if (log)
                            {
                                Debug.Log("timeMarker.TUT.GetCurrentUnit() = " + instance.TUT.GetCurrentUnit());
                                Debug.Log("this.TUT.GetPrevUnit() = " + this.TUT.GetPrevUnit());
                            }

                            if (IsTimeDateA_InPreviousUnitSlotOf_TimeDateB(instance.TUT, this.TUT))
                            {
                                return true;
                            }
                        }


                    }
                }

            }

            return false;
        }

        /// <summary>
        /// When B is in the dawn unit (the first of the day), its previous slot is on the day before, so A must fall
        /// one weekday earlier; otherwise both must share a weekday. Only the weekday is compared,
        /// not the full date.
        /// </summary>
        public static bool IsTimeDateA_InPreviousUnitSlotOf_TimeDateB(TimeUnitDate _tmA, TimeUnitDate _tmB)
        {
            if (_tmB.GetCurrentUnit() == TimeUnitType.dawn)
            {
                if (_tmB.dateTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    return _tmA.dateTime.DayOfWeek == DayOfWeek.Saturday;
                }

                return _tmA.dateTime.DayOfWeek == (_tmB.dateTime.DayOfWeek - 1);
            }

            else
            {
                return _tmA.dateTime.DayOfWeek == _tmB.dateTime.DayOfWeek;
            }

        }

        #endregion

        [SerializeField] public AgendaTimeMarkerType markerType;
        [SerializeField] private TooltipColor tooltipColor;
        public bool recyclable;
        public Image icon;

        public CharacterBase character;

        public string programName;

        public Image bg;
        public LayoutElement layoutElement;
        public TimeUnitDate TUT;

        /// <summary>
        /// Sets up a pooled or new marker. Because instances are reused, anything not assigned here
        /// keeps its value from the marker's previous use. The marker adds itself to the pool list
        /// once, clears recyclable and activates its GameObject.
        /// </summary>
        void Setup(AgendaTimeMarkerType _markerType, Sprite _icon, TooltipColor _tooltipColor, TimeUnitDate _timeUnitTarget, CharacterBase characterBase = CharacterBase.none, string _programInfo = "")
        {

            character = characterBase;

            name = "agenda_timeMarker_Instance";

            // The Contains check avoids a duplicate entry when a recycled marker, already in the
            // list, is set up again.
            if (!AgendaDisplay.instance.timeMarkersGenerated.Contains(this))
                AgendaDisplay.instance.timeMarkersGenerated.Add(this);

            this.markerType = _markerType;
            recyclable = false;
            icon.sprite = _icon;
            gameObject.SetActive(true);

            TUT = _timeUnitTarget;

            //Couleur bg
            Color bgColor = Color.black;

            // bgColor starts black, and only lwRecoverEnds, lwTiredEnds and lwExhaustedEnds
            // replace it with their own hex colour.
            switch (_markerType)
            {
                case AgendaTimeMarkerType.lwRecoverEnds:
                    ColorUtility.TryParseHtmlString("#E3D764", out bgColor);
                    break;
                case AgendaTimeMarkerType.lwTiredEnds:
                    ColorUtility.TryParseHtmlString("#D46D43", out bgColor);
                    break;
                case AgendaTimeMarkerType.lwExhaustedEnds:
                    ColorUtility.TryParseHtmlString("#DC3C46", out bgColor);
                    break;
            }

            //Texte program si installed/burned
            programName = _markerType == AgendaTimeMarkerType.programBurned || _markerType == AgendaTimeMarkerType.programInstalled ? _programInfo : "";

            bg.color = bgColor;
            tooltipColor = _tooltipColor;

            // Moves the marker into the unit slot of its day's planning bar. In the shown code,
            // Setup is only reached from CreateNew, after that day was found among the displayed
            // bars.
            gameObject.transform.SetParent(AgendaDisplay.instance.GetPlanningBar(_timeUnitTarget.dateTime.DayOfYear).GetUnitSlot(_timeUnitTarget.GetCurrentUnit()));

            // Xana-type markers leave layout control and are pinned at a fixed local offset inside
            // the slot, so they overlay it instead of taking a layout cell. Other types go back to
            // normal layout, which matters when a pooled Xana marker is reused for another type.
            switch (_markerType)
            {
                case AgendaTimeMarkerType.xanaCanReattack:
                case AgendaTimeMarkerType.xanaCanReattackAfter:
                case AgendaTimeMarkerType.xanaCanReattackBefore:
                case AgendaTimeMarkerType.xanaIsAttacking:
                    layoutElement.ignoreLayout = true;
                    layoutElement.GetComponent<RectTransform>().localPosition = new Vector2(99.28f, 19f);
                    break;

                default:
                    layoutElement.ignoreLayout = false;
                    break;
            }

            // SetParent keeps world scale by default, which can change the local scale. Resetting
            // it to one keeps markers the same size in every slot.
            gameObject.transform.localScale = Vector3.one;

            // The newest marker goes last among the slot's children, so it is laid out and drawn
            // after those already present.
            gameObject.transform.SetAsLastSibling();
        }

        /// <summary>
        /// Sorts the pool by time, then disables the bg and icon of the three reattack types when
        /// the previous unit already holds a Xana marker. xanaIsAttacking and every other type fall
        /// through the switch and are re-enabled, since the continue skips the enabling lines only
        /// for the reattack cases.
        /// </summary>
        public static void OnceAllMarkersGenerated()
        {
            AgendaDisplay.instance.timeMarkersGenerated = AgendaDisplay.instance.timeMarkersGenerated.OrderBy(x => x.TUT.dateTime).ToList();

            foreach (var TMinstance in AgendaDisplay.instance.timeMarkersGenerated)
            {
                if (TMinstance.DoesPreviousUnitContain_XanaTypeMarker())
                {
                    switch (TMinstance.markerType)
                    {
                        case AgendaTimeMarkerType.xanaCanReattack:
                        case AgendaTimeMarkerType.xanaCanReattackAfter:
                        case AgendaTimeMarkerType.xanaCanReattackBefore:

                            TMinstance.bg.enabled = false;
                            TMinstance.icon.enabled = false;
                            continue;

                    }
                }

                // Setup never re-enables these images, so this step undoes a hide left from an
                // earlier pass on a reused marker.
                TMinstance.bg.enabled = true;
                TMinstance.icon.enabled = true;

            }

        }

        public void SetLocPos(Vector2 _local)
        {
            layoutElement.GetComponent<RectTransform>().localPosition = _local;
        }

        /// <summary>
        /// Forces an immediate layout pass on this marker's RectTransform instead of waiting for
        /// the normal layout update.
        /// </summary>
        public void SetLayoutRebuilder()
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.GetComponent<RectTransform>());
        }

        /// <summary>
        /// Returns the marker to the pool: CreateNew may now reuse it, and
        /// DoesPreviousUnitContain_XanaTypeMarker ignores it.
        /// </summary>
        public void Hide()
        {
            recyclable = true;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Builds the tooltip text from localisation keys. The default is the 'endedTM' text
        /// followed by the type's own 'tm_' text. Xana types use only their own text.
        /// lwXanafiedReuse, lwFreed, lwTiredBegins and lwExhaustedBegins capitalise the text and
        /// replace the [X] placeholder with the character's name.
        /// </summary>
        public void OnPointerEnter()
        {
            ReadmeCat catToSet = ReadmeCat.ready;

            string tooltipToSet = MSG.GetTooltip("endedTM") + " " + MSG.GetTooltip("tm_" + markerType.ToString());

            switch (markerType)
            {

                case AgendaTimeMarkerType.xanaCanReattack:

                case AgendaTimeMarkerType.xanaCanReattackBefore:
                case AgendaTimeMarkerType.xanaCanReattackAfter:
                case AgendaTimeMarkerType.xanaIsAttacking:

                    tooltipToSet = MSG.GetTooltip("tm_" + markerType.ToString());
                    break;

                case AgendaTimeMarkerType.lwXanafiedReuse:

                    catToSet = ReadmeCat.ready;
                    tooltipToSet = tooltipToSet.UppercaseFirst().Replace("[X]", character.ToString().UppercaseFirst());
                    break;

                case AgendaTimeMarkerType.lwFreed:
                case AgendaTimeMarkerType.lwTiredBegins:
                case AgendaTimeMarkerType.lwExhaustedBegins:

                    catToSet = ReadmeCat.item_combat4;
                    tooltipToSet = tooltipToSet.UppercaseFirst().Replace("[X]", character.ToString().UppercaseFirst());
                    break;

            }

            // Program markers append the programName captured in Setup on a new line, between
            // dashes.
            switch (markerType)
            {

                case AgendaTimeMarkerType.xanaIsAttacking:
                case AgendaTimeMarkerType.xanaCanReattack:
                    catToSet = ReadmeCat.xana_eye0_salle;
                    break;

                case AgendaTimeMarkerType.programBurned:
                case AgendaTimeMarkerType.programInstalled:

                    tooltipToSet = tooltipToSet + "\n- " + programName + " -";

                    break;
            }

            catToSet = ReadmeCat.ready;

            // The tooltip anchors to this marker's RectTransform, offset 20 units upward.
            MenuBasePause.pauseInstance.commonTooltip.Display(GetComponent<RectTransform>(), Vector3.up * 20, tooltipToSet, tooltipColor, catToSet, true);
        }

        public void OnPointerExit()
        {
            // Hides the shared tooltip that every marker uses.
            MenuBasePause.pauseInstance.commonTooltip.Hide(true);
        }

    }

}
