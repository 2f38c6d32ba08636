/*
 * Shows or hides an optional damage particle object. Init sets it from the instance's damaged
 * flag, OnDamage turns it on and OnRepair turns it off. With no particles assigned, every call
 * does nothing.
 */
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.RealWorld
{
    public class InteractiveElement_DamageInteractor : MonoBehaviour
    {
        public GameObject damageParticles;

        public void Init(bool instanceIsDamaged)
        {
            // The particles are cleared first, so Init leaves the same state whatever was shown
            // before.
            if (damageParticles)
            {
                damageParticles.SetActive(false);
            }
            
            if (instanceIsDamaged && damageParticles)
            {
                damageParticles.SetActive(true);
            }
        }

        public void OnRepair()
        {
            if (damageParticles)
            {
                damageParticles.SetActive(false);
            }
        }

        public void OnDamage()
        {
            if (damageParticles)
            {
                damageParticles.SetActive(true);
            }
        }
    }
}
