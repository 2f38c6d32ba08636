using System.ComponentModel;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// Adds a notification at the time of the marker, whenever it is hit by the timeline. The notification will be sent
    /// to any receivers of the PlayableDirector.
    /// </summary>
    /// <remarks>
    /// Copied & modified from Unity's SignalEmitter
    /// </remarks>
    [DisplayName("IFSCL/PhoneCallMarker")]
    [CustomStyle("PhoneCallMarker")]
    public class PhoneCallMarker : UnityEngine.Timeline.Marker, INotification, INotificationOptionProvider
    {
        /// <summary>
        /// Never assigned, so every marker carries the default id.
        /// </summary>
        public PropertyName id { get; }

        public bool emitOnce;
        [SerializeField]
        public bool emitInEditor;

        /// <summary>
        /// TriggerOnce only when emitOnce is set; TriggerInEditMode lets the signal fire while
        /// scrubbing in the editor.
        /// </summary>
        NotificationFlags INotificationOptionProvider.flags =>
            ((emitOnce || false ? NotificationFlags.TriggerOnce : default) |
             (emitInEditor ? NotificationFlags.TriggerInEditMode : default));

        /// <summary>
        /// Built from the marker time, so two markers at the same time get the same identifier.
        /// </summary>
        public string GetCustomIdentifier()
        {
            return "phoneMarker" + time;
        }
    }
}
