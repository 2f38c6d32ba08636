/*
 * Receives timeline notifications and forwards only AmbianceControlMarker ones, unchanged, to
 * MegaReceiver.NotifyEffect.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public class AmbianceControlReceiver : MonoBehaviour, INotificationReceiver
    {
        public void OnNotify(UnityEngine.Playables.Playable origin, UnityEngine.Playables.INotification notification, object context)
        {
            // The as-cast gives null for a null notification and for any other marker type, so
            // both are ignored.
            if ((notification as AmbianceControlMarker) == null)
            {
                return;
            }
            MegaReceiver.NotifyEffect(origin, notification, context);
        }
    }
}
