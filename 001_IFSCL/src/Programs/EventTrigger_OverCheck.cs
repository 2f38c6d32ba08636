/*
 * Relays pointer enter and exit events that the EventSystem reports for this object to two
 * UnityEvents set in the inspector, so hover reactions can be wired without code.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace IFSCL.Programs
{
	public class EventTrigger_OverCheck : MonoBehaviour, IPointerExitHandler, IEventSystemHandler, IPointerEnterHandler
	{
		public UnityEvent pointerEnter;

		public UnityEvent pointerExit;

		void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
		{
			pointerEnter.Invoke();
		}

		void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
		{
			pointerExit.Invoke();
		}
	}
}
