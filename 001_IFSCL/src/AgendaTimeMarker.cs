/*
 * Places markers on the agenda's planning bars and shows a tooltip for each one. The static
 * CreateNew checks the target date against the days currently on display. It then reuses the first
 * marker flagged recyclable in AgendaDisplay.instance.timeMarkersGenerated, or instantiates the
 * prefab, and Setup fills the marker in and parents it to the matching unit slot. Hide flags a
 * marker for reuse instead of destroying it, so the shared list keeps it. After a batch of
 * CreateNew calls, OnceAllMarkersGenerated sorts that list by date and hides the icon and
 * background of any reattack marker whose previous unit slot holds a xana-type marker.
 */
using System;
using IFSCL.UI;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace IFSCL
{
	
	public class AgendaTimeMarker : MonoBehaviour
	{
		[SerializeField]
		public AgendaTimeMarkerType markerType;

		[SerializeField]
		private TooltipColor tooltipColor;

		/// <summary>
		/// True once Hide has run. CreateNew reuses such a marker, and
		/// DoesPreviousUnitContain_XanaTypeMarker ignores it.
		/// </summary>
		public bool recyclable;

		public Image icon;

		public CharacterBase character;

		public string programName;

		public OSTarget programOsTarget;

		public Image bg;

		public LayoutElement layoutElement;

		/// <summary>
		/// Date and unit of the slot the marker sits in. Setup sets it, and it drives both the
		/// sorting and the previous-slot checks.
		/// </summary>
		[SerializeField]
		public TimeUnitDate TUT;

		public void OnPointerEnter()
		{
			ReadmeCat tooltipAlign = ReadmeCat.leftAlign;
			// The default text puts the "endedTM" tooltip in front of the per-type tooltip, whose
			// key is "tm_" plus the enum name.
			string text = MSG.GetTooltip("endedTM") + " " + MSG.GetTooltip("tm_" + markerType);
			// The four xana types show only the per-type tooltip, without the ended prefix.
			if (markerType == AgendaTimeMarkerType.xanaCanReattack || markerType == AgendaTimeMarkerType.xanaCanReattackAfter || markerType == AgendaTimeMarkerType.xanaCanReattackBefore || markerType == AgendaTimeMarkerType.xanaIsAttacking)
			{
				text = MSG.GetTooltip("tm_" + markerType);
			}
			if (markerType == AgendaTimeMarkerType.lwRecoverEnds || markerType == AgendaTimeMarkerType.lwTiredEnds || markerType == AgendaTimeMarkerType.lwExhaustedEnds)
			{
				tooltipAlign = ReadmeCat.fadeTrigger;
				// For the lw end types, the "[X]" placeholder is replaced by the character's name
				// and the first letter is upper-cased.
				text = text.Replace("[X]", character.ToString()).UppercaseFirst();
			}
			if (markerType == AgendaTimeMarkerType.lwXanafiedReuse)
			{
				tooltipAlign = ReadmeCat.leftAlign;
				text = text.Replace("[X]", character.ToString()).UppercaseFirst();
			}
			if (markerType == AgendaTimeMarkerType.xanaCanReattack || markerType == AgendaTimeMarkerType.xanaCanReattackAfter || markerType == AgendaTimeMarkerType.xanaCanReattackBefore)
			{
				tooltipAlign = ReadmeCat.chiIzumi;
			}
			if (markerType == AgendaTimeMarkerType.programBurned || markerType == AgendaTimeMarkerType.programInstalled)
			{
				// Program markers add the program name, stored by Setup, on its own line.
				text = text + "\n- " + programName + " -";
			}
			tooltipAlign = ReadmeCat.leftAlign;
			// The tooltip is anchored to this marker's RectTransform, offset 20 units upward.
			MenuBasePause.pauseInstance.commonTooltip.Display(GetComponent<RectTransform>(), Vector3.up * 20f, text, tooltipColor, tooltipAlign, true, null, true, true, false);
		}

		public void OnPointerExit()
		{
			MenuBasePause.pauseInstance.commonTooltip.Hide(true);
		}

		public void SetLocPos(Vector2 _local)
		{
			layoutElement.GetComponent<RectTransform>().localPosition = _local;
		}

		public static void CreateNew(AgendaTimeMarkerType _markerType, CharacterBase _portrait, TimeUnitDateManager _timeUnitTarget, string _programInfo = "")
		{
			CreateNew(_markerType, _portrait, _timeUnitTarget.timeUnitDate, _programInfo);
		}

		public static void CreateNew(AgendaTimeMarkerType _markerType, CharacterBase _portrait, TimeUnitDate _timeUnitTarget, string _programInfo = "")
		{
			// A null date or the none type is logged as an error, and no marker is made.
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
			bool flag = false;
			PlanningBar[] planningBars = AgendaDisplay.instance.planningBars;
			// Markers are placed only on days that have a displayed planning bar, matched by
			// DayOfYear.
			foreach (PlanningBar planningBar in planningBars)
			{
				if (planningBar.dayOfYear == _timeUnitTarget.dateTime.DayOfYear)
				{
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				Debug.Log("AgendaTimeMarker day can't find in currently displayed planning bars (DayOfYear =" + _timeUnitTarget.dateTime.DayOfYear + ")");
				return;
			}
			DebugLogList.LogAgenda("GENERATE NEW TIME MARKER : " + _markerType);
			List<AgendaTimeMarker> timeMarkersGenerated = AgendaDisplay.instance.timeMarkersGenerated;
			// Reuses the first recyclable marker found. Only when none is recyclable is a new
			// prefab instance made under spawnContainer.
			foreach (AgendaTimeMarker item in timeMarkersGenerated)
			{
				if (item.recyclable)
				{
					item.Setup(_markerType, AgendaDisplay.instance.GetMarkerIcon(_markerType, _portrait), AgendaDisplay.instance.GetMarkerTooltipColor(_markerType, _portrait), _timeUnitTarget, _portrait, _programInfo);
					return;
				}
			}
			UnityEngine.Object.Instantiate(AgendaDisplay.instance.timeMarkerPrefab, AgendaDisplay.instance.spawnContainer).Setup(_markerType, AgendaDisplay.instance.GetMarkerIcon(_markerType, _portrait), AgendaDisplay.instance.GetMarkerTooltipColor(_markerType, _portrait), _timeUnitTarget, _portrait, _programInfo);
		}

		private void Setup(AgendaTimeMarkerType _markerType, Sprite _icon, TooltipColor _tooltipColor, TimeUnitDate _timeUnitTarget, CharacterBase characterBase = CharacterBase.none, string _programInfo = "")
		{
			character = characterBase;
			base.name = "agenda_timeMarker_Instance";
			// The Contains check keeps a reused marker from being added to the shared list twice.
			if (!AgendaDisplay.instance.timeMarkersGenerated.Contains(this))
			{
				AgendaDisplay.instance.timeMarkersGenerated.Add(this);
			}
			markerType = _markerType;
			recyclable = false;
			icon.sprite = _icon;
			base.gameObject.SetActive(value: true);
			TUT = _timeUnitTarget;
			// The background stays black except for the three lw end types, whose colors are
			// parsed from hex strings.
			Color color = Color.black;
			switch (_markerType)
			{
			case AgendaTimeMarkerType.lwRecoverEnds:
				ColorUtility.TryParseHtmlString("#E3D764", out color);
				break;
			case AgendaTimeMarkerType.lwTiredEnds:
				ColorUtility.TryParseHtmlString("#D46D43", out color);
				break;
			case AgendaTimeMarkerType.lwExhaustedEnds:
				ColorUtility.TryParseHtmlString("#DC3C46", out color);
				break;
			}
			if (_markerType == AgendaTimeMarkerType.programBurned || _markerType == AgendaTimeMarkerType.programInstalled)
			{
				// The program name is kept only for program markers and cleared for all others, so
				// a reused marker does not carry an old name.
				programName = _programInfo;
			}
			else
			{
				programName = "";
			}
			bg.color = color;
			tooltipColor = _tooltipColor;
			// Reparents the marker into the slot for the target day of year and current unit.
			// GetPlanningBar relies on that day being displayed, which CreateNew has already
			// checked.
			base.gameObject.transform.SetParent(AgendaDisplay.instance.GetPlanningBar(_timeUnitTarget.dateTime.DayOfYear).GetUnitSlot(_timeUnitTarget.GetCurrentUnit()));
			switch (_markerType)
			{
			case AgendaTimeMarkerType.xanaCanReattack:
			case AgendaTimeMarkerType.xanaCanReattackAfter:
			case AgendaTimeMarkerType.xanaCanReattackBefore:
			case AgendaTimeMarkerType.xanaIsAttacking:
				// Xana markers leave the layout group and sit at a fixed local position in the
				// slot. Other markers are laid out with their siblings.
				layoutElement.ignoreLayout = true;
				layoutElement.GetComponent<RectTransform>().localPosition = new Vector2(99.28f, 19f);
				break;
			default:
				layoutElement.ignoreLayout = false;
				break;
			}
			// Scale is reset after reparenting. Moving to the last sibling places the marker after
			// the existing ones in the slot.
			base.gameObject.transform.localScale = Vector3.one;
			base.gameObject.transform.SetAsLastSibling();
		}

		public void SetLayoutRebuilder()
		{
			UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
		}

		public void Hide()
		{
			// The marker is deactivated rather than destroyed, so the next CreateNew can pick it
			// up.
			recyclable = true;
			base.gameObject.SetActive(value: false);
		}

		public static void OnceAllMarkersGenerated()
		{
			// Replaces the shared list with a copy sorted by each marker's date.
			AgendaDisplay.instance.timeMarkersGenerated = AgendaDisplay.instance.timeMarkersGenerated.OrderBy((AgendaTimeMarker x) => x.TUT.dateTime).ToList();
			foreach (AgendaTimeMarker item in AgendaDisplay.instance.timeMarkersGenerated)
			{
				if (item.DoesPreviousUnitContain_XanaTypeMarker())
				{
					// A reattack marker whose previous slot holds any xana-type marker has its
					// icon and background hidden. Every other marker, including xanaIsAttacking,
					// is shown again.
					if (item.markerType == AgendaTimeMarkerType.xanaCanReattack || item.markerType == AgendaTimeMarkerType.xanaCanReattackAfter || item.markerType == AgendaTimeMarkerType.xanaCanReattackBefore)
					{
						item.bg.enabled = false;
						item.icon.enabled = false;
						continue;
					}
				}
				item.bg.enabled = true;
				item.icon.enabled = true;
			}
		}

		public static bool IsTimeDateA_InPreviousUnitSlotOf_TimeDateB(TimeUnitDate _tmA, TimeUnitDate _tmB)
		{
			// When B's unit is six, A must fall on the weekday before B; otherwise the two must
			// share a weekday. Example: B on Monday (DayOfWeek 1) at six matches A on Sunday (0).
			if (_tmB.GetCurrentUnit() == AgendaWeekHour.six)
			{
				// Sunday is 0, so 0 − 1 would give −1 and match nothing; Sunday therefore wraps to
				// Saturday.
				if (_tmB.dateTime.DayOfWeek == DayOfWeek.Sunday)
				{
					return _tmA.dateTime.DayOfWeek == DayOfWeek.Saturday;
				}
				return (int)_tmA.dateTime.DayOfWeek == (int)_tmB.dateTime.DayOfWeek - 1;
			}
			// Only weekdays are compared here, not full dates.
			return _tmA.dateTime.DayOfWeek == _tmB.dateTime.DayOfWeek;
		}

		public bool DoesPreviousUnitContain_XanaTypeMarker(bool log = false)
		{
			List<AgendaTimeMarker> timeMarkersGenerated = AgendaDisplay.instance.timeMarkersGenerated;
			foreach (AgendaTimeMarker item in timeMarkersGenerated)
			{
				// Only the four xana types count as a match.
				if (item.markerType != AgendaTimeMarkerType.xanaCanReattack && item.markerType != AgendaTimeMarkerType.xanaCanReattackAfter && item.markerType != AgendaTimeMarkerType.xanaCanReattackBefore && item.markerType != AgendaTimeMarkerType.xanaIsAttacking)
				{
					continue;
				}
				// Skips hidden markers and those whose unit is not this marker's previous unit.
				// The weekday check below then confirms the day.
				if (!item.recyclable && item.TUT.GetCurrentUnit() == TUT.GetPrevUnit())
				{
					if (log)
					{
						Debug.Log("timeMarker.TUT.GetCurrentUnit() = " + item.TUT.GetCurrentUnit());
						Debug.Log("this.TUT.GetPrevUnit() = " + TUT.GetPrevUnit());
					}
					if (IsTimeDateA_InPreviousUnitSlotOf_TimeDateB(item.TUT, TUT))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
