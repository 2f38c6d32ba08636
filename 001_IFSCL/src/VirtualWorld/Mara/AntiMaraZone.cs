/*
 * Marks a zone by its collider, whose bounds testers check positions against.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld.Mara
{
    public class AntiMaraZone : MonoBehaviour
    {
        public Collider baseCollider;
    }
}
