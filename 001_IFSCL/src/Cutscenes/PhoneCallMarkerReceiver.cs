/*
 * Notification receiver that ignores every notification except a PhoneCallMarker and passes those
 * to MegaReceiver.NotifyEffect with the same arguments.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public class PhoneCallMarkerReceiver : MonoBehaviour, INotificationReceiver
    {
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            if (notification as PhoneCallMarker == null) return;
            MegaReceiver.NotifyEffect(origin, notification, context);
        }
    }
}
