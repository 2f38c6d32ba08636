/*
 * Relays trigger enter, stay and exit events from this object's collider to a SneakingAgent,
 * passing that collider so the agent knows which one reported the contact.
 */
using UnityEngine;

namespace IFSCL
{
    public class SneakingColliderProxy : MonoBehaviour
    {
        [Header("This script requires a Collider")]
        [Space]
        public SneakingAgent snk;

        void OnTriggerExit(Collider other)
        {
            snk.OnTriggerExitFrom(other, GetComponent<Collider>());
        }

        void OnTriggerEnter(Collider other)
        {
            snk.OnTriggerEnterFrom(other, GetComponent<Collider>());
        }

        void OnTriggerStay(Collider other)
        {
            snk.OnTriggerStayFrom(other, GetComponent<Collider>());
        }
    }
}
