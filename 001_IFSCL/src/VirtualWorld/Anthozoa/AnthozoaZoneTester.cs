/*
 * Records whether this object's position lies inside any of the given anti-zones, tested against
 * the bounds of their base colliders.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld.Anthozoa
{
    public class AnthozoaZoneTester : MonoBehaviour
    {
        public bool isInsideZone = false;
        public void Test(List<AnthozoaAntiZone> _triggers)
        {
            // Null entries are passed over; an empty list yields false.
            foreach (AnthozoaAntiZone trigger in _triggers)
            {
                // Bounds is a world-space axis-aligned box, so a rotated collider covers a larger
                // region than its actual shape.
                if (trigger != null && trigger.baseCollider.bounds.Contains(this.transform.position))
                {
                    isInsideZone = true;
                    return; 
                }
            }

            isInsideZone = false;
        }
    }
}
