/*
 * Abstract base that gives derived objects an optional reboot sphere: Part1 activates it, and
 * Part2 restarts its outward wave state on layer 0 from the beginning; both do nothing when no
 * sphere is assigned.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public abstract class Holo3DObj : MonoBehaviour
    {
        public GameObject rebootSphere;
        public void RebootSphere_PlayPart1()
        {
            if (rebootSphere != null) { rebootSphere.SetActive(true);  }
        }
        public void RebootSphere_PlayPart2()
        {
            if (rebootSphere != null) { rebootSphere.GetComponent<Animator>().Play("rebootWaveSphericalOut", 0, 0f); }
        }
    }
}
