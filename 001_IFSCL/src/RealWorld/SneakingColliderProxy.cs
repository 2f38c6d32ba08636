/*
 * Forwards trigger enter, stay and exit events from this object's collider to the assigned
 * SneakingAgent. Passing its own collider lets the agent tell apart several proxies that report to
 * it.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class SneakingColliderProxy : MonoBehaviour
    {
        [Space]
        [Header("This script requires a Collider")]
        public SneakingAgent snk;

        void OnTriggerStay(Collider other)
        {
            snk.OnTriggerStayFrom(other, GetComponent<Collider>());
        }

        void OnTriggerEnter(Collider other)
        {
            snk.OnTriggerEnterFrom(other, GetComponent<Collider>());
        }

        void OnTriggerExit(Collider other)
        {
            snk.OnTriggerExitFrom(other, GetComponent<Collider>());
        }
    }
}
