/*
 * Unity component that only holds a collider reference assigned in the inspector.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld.Anthozoa
{
    public class AnthozoaAntiZone : MonoBehaviour
    {
        public Collider baseCollider;
    }
}
