/*
 * A Timeline marker that holds one OS interface event, chosen by eventType, along with the
 * parameters that event may use, and is sent as a notification when playback reaches it. The Show
 * predicates each test eventType to tell whether a parameter group (direct, valueInt, programs,
 * location, osTarget) applies to that event. The notification flags come from emitOnce and
 * emitInEditor.
 */
using System.ComponentModel;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [CustomStyle("InterfaceControl")]
    [DisplayName("IFSCL/InterfaceControl")]
    public class InterfaceControlMarker : Marker, INotification, INotificationOptionProvider
    {
        /// <summary>
        /// Builds a default PropertyName on every read, so all markers report the same id.
        /// </summary>
        public PropertyName id => new PropertyName();
        NotificationFlags INotificationOptionProvider.flags
        {
            get
            {
                // Each bool adds one flag: emitOnce alone gives TriggerOnce, both set give
                // TriggerOnce | TriggerInEditMode, and neither gives None.
                return (this.emitOnce ? NotificationFlags.TriggerOnce : NotificationFlags.None) | (this.emitInEditor ? NotificationFlags.TriggerInEditMode : NotificationFlags.None);
            }
        }
        public bool ShowDirect()
        {
            // The nine window-movement, input, elevator, location and blueRttp events do not use
            // direct; every other event does.
            if(eventType == OsEventType.moveWindow || eventType == OsEventType.pushFront || eventType == OsEventType.inputEnter || eventType == OsEventType.cdReaderBtnAction || eventType == OsEventType.setElevatorLevel || eventType == OsEventType.forceShowLocation || eventType == OsEventType.forceHideLocation || eventType == OsEventType.blueRttpFreeze || eventType == OsEventType.blueRttpSetSeconds)
            {
                return false;
            }
            return true;
        }
        public bool ShowValueInt() => eventType == OsEventType.openScanographe || eventType == OsEventType.closeScanographe || eventType == OsEventType.setElevatorLevel || eventType == OsEventType.blueRttpSetSeconds;
        public bool ShowPrograms()
        {
            if(eventType == OsEventType.openWindow || eventType == OsEventType.closeWindow || eventType == OsEventType.moveWindow || eventType == OsEventType.pushFront)
            {
                return true;
            }
            return false;
        }
        public bool ShowLocation() => eventType == OsEventType.forceShowLocation || eventType == OsEventType.forceHideLocation;
        public bool ShowOsTarget()
        {
            // Scanographe, elevator, location and blueRttp events carry no osTarget; window and
            // input events do.
            if(eventType == OsEventType.openScanographe || eventType == OsEventType.closeScanographe || eventType == OsEventType.setElevatorLevel || eventType == OsEventType.forceShowLocation || eventType == OsEventType.forceHideLocation || eventType == OsEventType.blueRttpFreeze || eventType == OsEventType.blueRttpSetSeconds)
            {
                return false;
            }
            return true;
        }
        public bool emitOnce;
        public bool emitInEditor;
        public OsEventType eventType;
        public OSTarget osTarget;
        public ProgramConfigName programC;
        public int valueInt;
        public CallType callType;
        public LocationProperty location;
        public bool direct;
        public Vector2 anchorPos = Vector2.zero;
    }
}
