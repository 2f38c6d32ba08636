/*
 * A Timeline marker that sends a sky and weather choice as a playable notification, with its
 * trigger behaviour set by two inspector booleans.
 */
using System.ComponentModel;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Object = UnityEngine.Object;

namespace IFSCL.Cutscenes
{
    [CustomStyle("AmbianceControl")]
    [DisplayName("IFSCL/AmbianceControl")]
    public class AmbianceControlMarker : Marker, INotification, INotificationOptionProvider
    {
        public bool emitOnce;
        public bool emitInEditor;
        public SkyType skyType;
        public WeatherType weatherType;
        private readonly PropertyName m_Id;
        public PropertyName id => m_Id;
        UnityEngine.Playables.NotificationFlags UnityEngine.Playables.INotificationOptionProvider.flags {
            get {
                // Each boolean adds its own flag. Both true gives TriggerOnce | TriggerInEditMode,
                // and both false gives no flags.
                return (emitOnce ? NotificationFlags.TriggerOnce : default(NotificationFlags)) | (emitInEditor ? NotificationFlags.TriggerInEditMode : default(NotificationFlags));
            }
        }
    }
}
