/*
 * Receives Timeline notifications on this GameObject and passes character-control markers on to
 * MegaReceiver.
 */
using IFSCL.Cutscenes;
using UnityEngine.Playables;
using UnityEngine;

namespace IFSCL.Cutscenes
{
    public class CharacterControlReceiver : MonoBehaviour, INotificationReceiver
    {
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            var data = notification as CharacterControlMarker;
            // The as-cast yields null for any other notification type, so those are ignored.
            if(data == null) return;
            MegaReceiver.OnCharacterControlAction(data);
        }
    }
}
