/*
 * A Timeline marker that is also a notification carrying a CommonMarkerEvent, with two options for
 * whether it fires only once and whether it fires in edit mode.
 */
using System.ComponentModel;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [CustomStyle("CommonMarker")]
	[DisplayName("IFSCL/CommonMarker")]
	public class CommonMarker : Marker , INotification, INotificationOptionProvider
	{
		public bool      emitOnce;
		[SerializeField] public bool      emitInEditor;

		public CommonMarkerEvent eventType;

		readonly PropertyName m_Id;
		public PropertyName id
		{
			get
			{
				return m_Id;
			}
		}

		NotificationFlags INotificationOptionProvider.flags
		{
			get
			{
				// Each enabled option adds its flag and a disabled one adds None, so setting both
				// gives TriggerOnce | TriggerInEditMode.
				return (emitOnce ? NotificationFlags.TriggerOnce : NotificationFlags.None) |
				       (emitInEditor ? NotificationFlags.TriggerInEditMode : NotificationFlags.None);
			}
		}
	}
}
