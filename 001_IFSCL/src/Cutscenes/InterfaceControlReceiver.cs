/*
 * Receives Timeline notifications on a GameObject and passes interface-control markers on to
 * MegaReceiver.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public class InterfaceControlReceiver : MonoBehaviour, INotificationReceiver
    {
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            // Other notification types are dropped.
            if (notification as InterfaceControlMarker == null)
            {
                return;
            }
            MegaReceiver.NotifyEffect(origin, notification, context);
        }
    }
}
