/*
 * Records whether this object's position lies inside any given zone collider's bounds, stopping at
 * the first match.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld.Mara
{
    public class MaraZoneTester : MonoBehaviour
    {
        public bool isInsideZone;

        public void Test(List<AntiMaraZone> _triggers)
        {
            foreach (AntiMaraZone wantedZone in _triggers)
            {
                // Bounds form an axis-aligned box, so a rotated collider covers more space than
                // its shape. Null zones are skipped, and an empty list gives false.
                if (wantedZone != null && wantedZone.baseCollider.bounds.Contains(transform.position))
                {
                    isInsideZone = true;
                    return;
                }
            }

            isInsideZone = false;
            return;
        }
    }
}
