/*
 * Relays a collider whose name contains "player" entering or leaving this trigger to the linked
 * NpcPatrol, with triggerType picking which display it toggles.
 */
using UnityEngine;
namespace IFSCL.RealWorld
{
    public class NpcPatrolTrigger : MonoBehaviour
    {
        public NpcPatrol npc;

        /// <summary>
        /// 0 toggles the detection radius, 1 the alert icon, 2 fails the escape on entry only;
        /// other values do nothing.
        /// </summary>
        public int triggerType;
        void OnTriggerEnter(Collider c)
        {
            // Case-insensitive substring test, so a name like "PlayerBody" also matches.
            if (c.gameObject.name.ToLower().Contains("player"))
            {
                if (triggerType == 0)
                    npc.DisplayDetectionRadius(true, false);
                if (triggerType == 1)
                    npc.DisplayAlertIcon(true);
                if (triggerType == 2)
                    npc.FailEscape();
            }
        }
        void OnTriggerExit(Collider c)
        {
            if (c.gameObject.name.ToLower().Contains("player"))
            {
                if (triggerType == 0)
                    npc.DisplayDetectionRadius(false, false);
                if (triggerType == 1)
                    npc.DisplayAlertIcon(false);
            }
        }
    }
}
