using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

/// <summary>
/// A timeline notification that moves playback to its destination marker when reached.
/// </summary>
public class JumpMarker : Marker, INotification, INotificationOptionProvider
{
    public DestinationMarker destinationMarker;
    public bool emitOnce;
    public bool emitInEditor;

    public PropertyName id
    {
        get { return new PropertyName(); }
    }

    NotificationFlags INotificationOptionProvider.flags
    {
        get
        {
            return (emitOnce ? NotificationFlags.TriggerOnce : NotificationFlags.None) |
                   (emitInEditor ? NotificationFlags.TriggerInEditMode : NotificationFlags.None);
        }
    }
}
