/*
 * Receives timeline notifications and forwards only CommonMarker ones, unchanged, to
 * MegaReceiver.NotifyEffect.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public class CommonMarkerReceiver : MonoBehaviour, INotificationReceiver
    {
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            // The cast yields null for a null notification or any other type, so both are dropped.
            if (notification as CommonMarker == null)
                return;

            MegaReceiver.NotifyEffect(origin, notification, context);
        }
    }
}
